/*
 * Exchanges data with a rotarod controller over an ExProtocol link on device 0. Start opens the
 * link and a 100 ms timer that polls GetStatus, each poll carrying the bytes DirCorSp and
 * CorrSpeed. Replies arrive through DevEvRecData and are decoded by AnalizeRotCommand, which
 * checks each section of a status frame against its length, fills a DevStatus and raises eStatus;
 * a frame cut short at a checked section raises nothing. Other commands go out through the
 * TaskCommand overloads, which need Start to have run first.
 */
using System;
using System.Windows.Threading;

namespace GardeVex.FTDI
{
    public class RotarodDevExchange
    {
        /// <summary>
        /// Created in Start before DeviceRotarod, so Close can stop it whenever DeviceRotarod is
        /// set.
        /// </summary>
        private DispatcherTimer TimExch;
        private ExProtocol DeviceRotarod;
        public byte CorrSpeed;
        public byte DirCorSp;

        public delegate void ChangeStatus(ExProtocol.StatusConnect scStat);
        /// <summary>
        /// Start and DevStartStop share 0x06, so they are one value and the switch cannot tell them
        /// apart.
        /// </summary>
        public enum CommandName
        {
            Start = 0x06,
            Stop = 0x07,

            ComStartPWM = 0x16,      // Включить ШИМ на определённый процент
            ComStopPWM = 0x17,
            ComSetSetting = 0x50,
            ComTestElectr = 0x51,
            // Установочные параметры
            ComStartComplCalib = 0x61,   // Запуск полной калибровки
            LightRed = 0x40,             // включение красной подсветки
            LightWhite = 0x41,           // включение белой подсветки
            LightSetting = 0x49,         // подсветка установка параметров
            SoundCom =  0x60,
            SoundSetting = 0x69,
            BalanceIzm = 0x70,
            BalanceSetting = 0x79,      

            GetStatus = 0x01,
            ComSetting = 111,    // Настройка параметров контроллера
            DevStartStop = 0x06,   // Включение или выключение прибора
            CreanComand = 8,
            Com_Mouse = 222,     // Посылка 16 битовой маски, значение флага 1 соответствует нахождению мыши на участке
            DriverSw = 192,
            TimerWrkCom = 0x0A,    // Установка времени работы таймера
            SendAcceler = 0x10,    // Установка параметров ротора ускорение и скорость вращения
            SendCalibration = 0x11,// Переслать в контроллер параметры отдельного сегмента для калибровки (время старта)
            SendChannelCal = 0x12,
            ComSendScript = 57,     //команда посылки сценария
            // коррекция ускорения ротора
            ComCalibRotor = 0x14,

            // управление электростимуляцией
            ComElectroStart = 0x81,      // запустить электро стимуляцию
            ComElectricOff = 0x23,       // выключить электро стимуляцию
            ComElectroSetting = 0x83,   // установить параметры электро стимуляции
            ComElectroImp = 0x84,       //  выполнить одиночный импульс
            ComElectricBolt = 0x28       //  выполнить разряд заданной длительности (воздействие с заданной длительностью) Второй байт передачи 1- без вращения 
           }
        /// <summary>
        /// Value type filled by the GetStatus decoder; each eStatus call passes a copy, but the
        /// arrays inside are shared references and stay null when their section is absent.
        /// </summary>
        public struct DevStatus
        {
            public byte MainWrk;
            public bool FlagWrk;
            public int CurSpeed;
            public int CurAccel;
            public long CurTickCount;
            public byte NumMeas;
            public int[] BufMeas;
            public bool[] MouseSit;
            public long[] MouseDistance;
            public int[] MouseTime;
            public int iTimeUp;
            public int iTimeDown;
            public int iTimeFreqDown;
            public int iTimeRoll;
            public int[] iBufTime;
            public int diTimeUp;
            public int diTimeDown;
            public int diTimeFreqDown;
            public int diTimeRoll;
            public int[] diBufTime;
            public int[][] fBufTime;
            public byte[] MouseData;
            public int MouseSData;
            public bool bFlagRotStop;
            public byte bFlagElectric;
        }
        public delegate void StatusDev(DevStatus ds);
        public event ChangeStatus eChangeStatus;
        public event StatusDev eStatus;

        public void Start()
        {
            // A second Start first gives up the link and the timer of the first.
            Close();
            TimExch = new DispatcherTimer
            {
                Interval = TimeSpan.FromMilliseconds(100),
            };
            TimExch.Tick += TimExch_Tick;
            TimExch.Start();

            DeviceRotarod = new ExProtocol();
            DeviceRotarod.evRecData += DevEvRecData;
            DeviceRotarod.eChangeStatus += DeviceRotarod_eChangeStatus;
            // The device number is fixed at 0 here.
            DeviceRotarod.Connect2Device(0);
        }

        void DeviceRotarod_eChangeStatus(ExProtocol.StatusConnect scStat)
        {
            if (eChangeStatus!= null)
            {
                eChangeStatus(scStat);
            }
        }

        void DevEvRecData(byte com, byte[] bBuf)
        {
            AnalizeRotCommand((CommandName)com,bBuf);
        }
        /// <summary>
        /// Does nothing before Start; DeviceRotarod is kept after Close.
        /// </summary>
        public void Close()
        {
            if (DeviceRotarod != null)
            {
                TimExch.Stop();
                DeviceRotarod.Close();
            }
        }
        private void TimExch_Tick(object sender, EventArgs e)
        {
            // Every GetStatus poll carries the speed-correction direction and value,
            // so setting DirCorSp or CorrSpeed takes effect on the next tick. A poll still queued is
            // replaced, since the link sends a command in about 120 ms and polls would pile up.
            DeviceRotarod.SendTypeCommand((byte)CommandName.GetStatus,new byte[]{DirCorSp,CorrSpeed},ExProtocol.TypeCommand.ReplacmentOld);
        }

        /// <summary>
        /// Both overloads throw NullReferenceException before Start, since DeviceRotarod is still
        /// null.
        /// </summary>
        public void TaskCommand(CommandName Cn)
        {
            DeviceRotarod.SendCommand((byte)Cn);
        }
        public void TaskCommand(CommandName Cn, byte[] bufOpt)
        {
            DeviceRotarod.SendCommand((byte)Cn, bufOpt);
        }
        /// <summary>
        /// max is the payload length, 0 for null, and each section is checked against it before
        /// being read.
        /// </summary>
        private void AnalizeRotCommand( CommandName CurCommand, byte[] bBuf )
        {
            int i = 0;
            int max = 0;
            if (bBuf != null)
            {
                max = bBuf.Length;
            }
            switch (CurCommand)
            {
                // Layout: a command byte, a count Num, then Num pairs of big-endian 16-bit values;
                // Num 2 needs 2 + 2 * 4 = 10 bytes.
                case CommandName.ComSendScript:  // запрос скрипта выполнения
                    if (max < 2)
                    {
                        break;
                    }
                    byte Com = bBuf[i++];
                    byte Num = bBuf[i++];
                    if (i + Num * 4 > max)
                    {
                        break;
                    }
                    int[][] Buf = new int[Num][]; 
                    for (int j = 0; j < Num; j++)
                    {
                        Buf[j] = new int[2];
                        Buf[j][0] = bBuf[i++];
                        Buf[j][0] <<= 8;
                        Buf[j][0] |= bBuf[i++];
                        Buf[j][1] = bBuf[i++];
                        Buf[j][1] <<= 8;
                        Buf[j][1] |= bBuf[i++];
                    }
                    break;
                case CommandName.SendCalibration:
                    // Needs the command byte plus eleven big-endian 16-bit values, 23 bytes in
                    // all.
                    if (max < 1 + 11 * 2)
                    {
                        break;
                    }
                    Com = bBuf[i++];
                    int [] CalbBuf = new int[11];
                    for (int j = 0; j < 11; j++)
                    {
                        CalbBuf[j] = bBuf[i++];
                        CalbBuf[j] <<= 8;
                        CalbBuf[j] |= bBuf[i++];
                    }

                    break;
                case CommandName.GetStatus:
                    // The fixed header is 12 bytes: MainWrk, the work flag, speed and acceleration
                    // as 16-bit big-endian, bLngTmr, a 16-bit tick count, NumMeas, lenTmStat and
                    // the mouse bitmask.
                    if (max < 12)
                    {
                        break;
                    }
                    byte MainWrk = bBuf[i++];
                    bool TestWrk = bBuf[i++] !=0;
                    DevStatus dState  = new DevStatus();
                    dState.FlagWrk = TestWrk;
                    dState.MainWrk = MainWrk;
                    // Speed bytes 0x01, 0x2C give 300; acceleration is built the same way.
                    dState.CurSpeed = bBuf[i++];
                    dState.CurSpeed <<= 8;
                    dState.CurSpeed |= bBuf[i++];
                    dState.CurAccel = bBuf[i++];
                    dState.CurAccel <<= 8;
                    dState.CurAccel |= bBuf[i++];
                    byte bLngTmr = bBuf[i++];
                    // CurTickCount is only 16 bits wide here; bytes 0x12, 0x34 give 4660.
                    long lTmCnt = bBuf[i++]<<8;
                    lTmCnt |= bBuf[i++];
                    dState.CurTickCount = lTmCnt;
                    dState.NumMeas = bBuf[i++];
                    byte lenTmStat = bBuf[i++];
                    dState.MouseSit = new bool[dState.NumMeas];
                    dState.MouseDistance = new long[dState.MouseSit.Length];
                    // Bit j of MouseInfo, lowest first, sets MouseSit[j]; with NumMeas 3 and
                    // MouseInfo 0x05 the result is true, false, true. Sensors past the eighth read
                    // false because the shifted byte has run out of bits.
                    byte MouseInfo = bBuf[i++];
                    for (int j = 0; j < dState.MouseSit.Length; j++)
                    {
                        if ((MouseInfo & 0x01) != 0)
                        {
                            dState.MouseSit[j] = true;
                        }
                        MouseInfo >>= 1;
                    }
                    // Each sensor takes 8 bytes and one more byte holds bLenTime; with NumMeas 2
                    // the frame needs at least 12 + 16 + 1 = 29 bytes, and a shorter one is
                    // dropped without eStatus.
                    if (i + dState.NumMeas * 8 + 1 > max)
                    {
                        break;
                    }
                    // измерения с датчиков
                    if (dState.NumMeas != 0)
                    {
                        // Per sensor: a 16-bit BufMeas, a 32-bit MouseDistance and a 16-bit
                        // MouseTime, all big-endian. With NumMeas 0 these two arrays stay null
                        // while MouseSit and MouseDistance are empty.
                        dState.BufMeas = new int[dState.NumMeas];
                        dState.MouseTime = new int[dState.NumMeas];
                        for (int j = 0; j < dState.BufMeas.Length; j++)
                        {
                            dState.BufMeas[j] = bBuf[i++];
                            dState.BufMeas[j] <<= 8;
                            dState.BufMeas[j] |= bBuf[i++];
                            long ll = bBuf[i++];
                            ll <<= 8;
                            ll |= bBuf[i++];
                            ll <<= 8;
                            ll |= bBuf[i++];
                            ll <<= 8;
                            ll |= bBuf[i++];
                            dState.MouseDistance[j] = ll;
                            dState.MouseTime[j] = bBuf[i++];
                            dState.MouseTime[j] <<= 8;
                            dState.MouseTime[j] |= bBuf[i++];

                        }
                    }
                    byte bLenTime = bBuf[i++];
                    // Accepted only for 1 to 30 groups of three single-byte values that fit in the
                    // frame; otherwise fBufTime stays null.
                    if (bLenTime != 0 && bLenTime <= 30 && i + bLenTime * 3 <= max )
                    {
                      dState.fBufTime = new int[bLenTime][];
                      for (int j = 0; j < bLenTime; j++)
                      {
                          dState.fBufTime[j] = new int[3];
                          for (int h = 0; h < 3;h++ )
                          {
                              dState.fBufTime[j][h]  =  bBuf[i++];
                          }
                      }
                    }

                    // Eleven coefficient bytes follow, and the eleventh gives the count of 16-bit
                    // calibration times after them.
                    if (i + 11 > max)
                    {
                        break;
                    }
                    byte[] CoefBufMouse = new byte[11];
                    for (int j = 0; j < 11; j++)
                    {
                        CoefBufMouse[j] = bBuf[i++];
                    }
                    // CoefBufMouse[10] of 4 needs 8 more bytes, or the frame is dropped without
                    // eStatus.
                    if (i + CoefBufMouse[10] * 2 > max)
                    {
                        break;
                    }
                    int[] CalibTime = new int[CoefBufMouse[10]];
                    for (int j = 0; j < CalibTime.Length; j++)
                    {
                        CalibTime[j] = bBuf[i++];
                        CalibTime[j] <<= 8;
                        CalibTime[j] |= bBuf[i++];
                    }
                     if (CalibTime.Length > 0)
                     {
                         System.Console.WriteLine(CalibTime[0].ToString());
                     }
                    // The two trailing flags are read when both bytes are in the frame.
                    if (i + 2 <= max)
                    {
                        // Only 0xFF counts as a stopped rotor; bFlagElectric is kept as the raw
                        // byte.
                        dState.bFlagRotStop = (bBuf[i++] == 0xFF) ? true : false;
                        dState.bFlagElectric = bBuf[i++];
                    }
                    // Bytes left after the parsed sections are logged as three-digit decimals, 7
                    // becoming "007 ".
                    var sIn = "";
                    for (int j = i; j < max; j++)
                    {
                        sIn += bBuf[j].ToString("D3") + " ";
                    }

                    System.Console.WriteLine("getInfo:" + sIn);


                    // Reached only when the frame passed every length check up to the calibration
                    // times.
                    if (eStatus != null)
                    {
                        eStatus(dState);
                    }

                    break;
                // Replies to these codes carry nothing this exchange decodes.
                case CommandName.TimerWrkCom:
                case CommandName.ComCalibRotor:
                case CommandName.ComSetting:
                case CommandName.Com_Mouse:

                    break;
                default:
                    {
                        String sOut = "";
                        // A frame with no payload arrives as an empty array (ExProtocol never
                        // passes null), so BufOut is then empty.
                        var BufOut = new byte[bBuf.Length - i];
                        for (int j = 0; j < BufOut.Length; j++)
                        {
                            BufOut[j] = bBuf[i++];
                        }
                        for (int j = 0; j < BufOut.Length; j++)
                        {
                            sOut += BufOut[j] + " ";
                        }
                    }
                    break;
            }
        }
    }
}
