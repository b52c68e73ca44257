/*
 * Drives an older shelter device through an ExProtocol link. Start opens the link on a given
 * device number and starts a 300 ms timer that sends GetStatus on every tick. Each light, sound
 * and electric send method bumps that channel's byte counter, puts it last in the payload and
 * stores the caller's handler instead of passing it to the link. Replies come through DevEvRecData
 * into AnalizeSheltorCommand, which decodes status frames and hands them to AnaliseState.
 * AnaliseState calls a stored handler once the device reports that channel's current counter with
 * state 2, so completion is learned from polling rather than from the send call.
 */
using System;
using System.Windows.Threading;

namespace GardeVex.FTDI.OldShelter
{
    public class Shelter:Common.ShelterBase
    {
        /// <summary>
        /// Carries the string read back from EEPROM to the GetSN handler in Obj.
        /// </summary>
        public class MyEvArgs:EventArgs
        {
            public Object Obj;
        }
        /// <summary>
        /// One decoded status frame: BufStat keeps the raw bytes, and the five Task objects hold
        /// each channel's echoed index and state.
        /// </summary>
        public class DevStatus
        {
            /// <summary>
            /// Index is compared with the counter byte last sent on that channel; State 2 is the
            /// value AnaliseState treats as finished.
            /// </summary>
            public class Task 
            {
                public byte State, Index;
            }
            public int MainWrk;
            public byte[] BufStat;
            public Task LeftSound,RightSound,LeftLight,RightLight,Electric;

            /// <summary>
            /// Creates all five Task objects so the parser can write their fields directly, leaving
            /// them zero when the frame is short.
            /// </summary>
            public DevStatus()
            {
                LeftSound = new Task();RightSound = new Task();LeftLight = new Task();RightLight = new Task();Electric = new Task();
            }
        }
        public delegate void ChangeStatus(object sender, ExProtocol.StatusConnect scStat);
        /// <summary>
        /// Byte codes cast to byte for sending and cast back from the code of each reply; GetStatus
        /// is both the timer's poll and the reply the parser decodes.
        /// </summary>
        public enum CommandName
        {
            Start = 0x06,
            Stop = 0x07,
            COM_GetScript = 33,    // дополнительные команды для контроллера стендов
            COM_SendScript = 55,

            GetStatus=0x01,
            ComSetting = 111,
            ComNewSetting = 112,      // прибор с расширенным набором параметров
            // новые и старой версии одно и то же
            COM_SynhroSetting = 68, // команда для установки синхронизации вращения многоярусника
            // стимуляция
            Command_Color = 0x33,
            Command_SecondColor = 0x34,
            Command_Both = 0x35,
            ComElectricPWM = 0x29,
            ComElectricBolt = 0x28,
            ComSoundSignal = 0x27,
            ComLightSignal = 0x26,
            ComSoundOff = 0x25,
            ComLightOff = 0x24,
            ComElectricOff = 0x23,
            // интерфейс EEprom памяти
            Com_ReadInEEPROM = 206,       // Команда считать данные из встроенной EEPROM памяти
            Com_WriteInEEPROM = 207
 
        }
        public delegate void StatusDev(object sender, DevStatus ds);
        /// <summary>
        /// Raised with every decoded status frame, after AnaliseState has run on it.
        /// </summary>
        public event StatusDev EStatus;
        /// <summary>
        /// Forwards connection changes from ExProtocol with this Shelter as sender.
        /// </summary>
        public event ChangeStatus eChangeStatus;

        /// <summary>
        /// Created in Start and null until then, so the TaskCommand overloads need Start to have
        /// run first.
        /// </summary>
        private ExProtocol _dev;
        /// <summary>
        /// Writes str to EEPROM as a length byte followed by one byte per char, capped at 64 chars;
        /// for "AB12" the payload is 4, 'A', 'B', '1', '2'. A null str sends nothing.
        /// </summary>
        public void SendSN(String str,EventHandler evH)
        {
            if (str == null)
            {
                return;
            }
            byte ll = (byte)((str.Length < 64)?str.Length:64);
            byte[] Buf = new byte[ll+1];
            char[] cBuf = str.ToCharArray();
            Buf[0] = ll;
            for (int i = 0; i < ll; i++)
            {
                // The cast keeps only the low 8 bits of each UTF-16 char, so chars above 255 lose
                // their high byte.
                Buf[1 + i] = (byte)cBuf[i];
            }
            TaskCommand(CommandName.Com_WriteInEEPROM, Buf, null);
        }
        /// <summary>
        /// Set by GetSN and called when a Com_ReadInEEPROM reply is decoded; nothing clears it, so
        /// later replies call it again.
        /// </summary>
        private EventHandler _eHGetSN;
        public void GetSN(EventHandler evH)
        {
            _eHGetSN = evH;
            // The request carries a single zero byte; the reply is decoded in
            // AnalizeSheltorCommand.
            TaskCommand(CommandName.Com_ReadInEEPROM, new byte[1], null);
        }
        private EventHandler _eHElectric;
        /// <summary>
        /// The value this counter holds now is the index AnaliseState expects the device to echo on
        /// the electric channel.
        /// </summary>
        private byte _saveElectricIndex = 0;
        /// <summary>
        /// Packs four 16-bit values big-endian and then the new counter, 9 bytes; numStimul 300
        /// becomes 0x01, 0x2C.
        /// </summary>
        public void SendElectricBolt(byte directionStimul, int numStimul,int ampStimul,int durationSignal,int durationDelay, EventHandler evH)
        {
            // A byte increment wraps from 255 to 0 in the default unchecked context, so every
            // counter here cycles through 256 values.
            _saveElectricIndex++;
            byte[] Buf = { (byte)((numStimul >> 8)&0xFF), (byte)(numStimul&0xFF), (byte)((ampStimul>> 8)&0xFF), (byte)(ampStimul & 0xFF),
                         (byte)((durationSignal >> 8)&0xFF),(byte)(durationSignal & 0xFF),
                         (byte)((durationDelay >>8)&0xFF),(byte)(durationDelay & 0xFF),_saveElectricIndex};
            _eHElectric = evH;

            TaskCommand(CommandName.ComElectricBolt, Buf, null);
        }
        /// <summary>
        /// Bumping the counter means a pending bolt's report no longer matches, and the replaced
        /// handler fires only for the off command.
        /// </summary>
        public void SendOffElectricBolt(EventHandler evH)
        {
            _saveElectricIndex++;
            _eHElectric = evH;
            TaskCommand(CommandName.ComElectricOff, new byte[] { _saveElectricIndex }, null);
        }
        private EventHandler _eHSound;
        private byte _saveSoundIndex = 0;
        /// <summary>
        /// Same big-endian layout as the electric bolt but led by directionStimul, 10 bytes with
        /// the counter last.
        /// </summary>
        public void SendSoundStimul(byte directionStimul,int numStimul,int toneStimul,int durationSignal,int durationDelay,EventHandler evH)
        {
            _saveSoundIndex++;
            byte[] Buf = {directionStimul, (byte)((numStimul>> 8)&0xFF), (byte)(numStimul&0xFF), (byte)((toneStimul>>8)&0xFF), (byte)(toneStimul&0xFF),
                         (byte)((durationSignal>> 8)&0xFF ),(byte)(durationSignal&0xFF),
                         (byte)((durationDelay>> 8)&0xFF),(byte)(durationDelay&0xFF),_saveSoundIndex};
            _eHSound = evH;
            TaskCommand(CommandName.ComSoundSignal, Buf, null);
        }

        /// <summary>
        /// Sends direction and the bumped counter; evH replaces any sound handler still waiting.
        /// </summary>
        public void SendOffSound(byte directionStimul,EventHandler evH)
        {
            _saveSoundIndex++;
            _eHSound = evH;
            TaskCommand(CommandName.ComSoundOff, new byte[]{directionStimul,_saveSoundIndex}, null);
        }

        private byte _saveLightIndex = 0;
        private EventHandler _eHLight;
        /// <summary>
        /// Light payload: direction, 16-bit count, the r, g, b bytes, two 16-bit durations and the
        /// counter, 11 bytes in all.
        /// </summary>
        public void SendColorStimul(byte directionStimul,int numStimul,byte r,byte g,byte b,int durationSignal,int durationDelay,EventHandler evH)
        {
            _saveLightIndex++;
            byte[] Buf = { directionStimul, (byte)((numStimul >> 8)&0xFF), (byte)(numStimul&0xFF), (byte)(r&0xFF), (byte)(g&0xFF),
                         (byte)(b&0xFF),(byte)((durationSignal >> 8)&0xFF),(byte)(durationSignal&0xFF),
                         (byte)((durationDelay >> 8)&0xFF),(byte)(durationDelay&0xFF),_saveLightIndex};

            _eHLight = evH;
            TaskCommand(CommandName.ComLightSignal, Buf, null);
        }
        public void SendOffLight(byte directionStimul,EventHandler evH)
        {
            _saveLightIndex++;
            _eHLight = evH;
            TaskCommand(CommandName.ComLightOff, new byte[] { directionStimul, _saveLightIndex }, null);
        }

        public void Start(int num)
        {
            // A second Start first gives up the link and the timer of the first.
            Close();
            // Every tick sends GetStatus, and only those replies drive the completion handlers.
            _timExch = new DispatcherTimer
            {
                Interval = TimeSpan.FromMilliseconds(300),
            };
            _timExch.Tick +=TimExchTick;
            _timExch.Start();

            _dev = new ExProtocol();
            _dev.evRecData += DevEvRecData;
            _dev.eChangeStatus += DevEChangeStatus;
            // num picks which device ExProtocol connects to.
            _dev.Connect2Device(num);
        }
        private void DevEChangeStatus(ExProtocol.StatusConnect scStat)
        {
            if (eChangeStatus != null)
            {
                eChangeStatus(this,scStat);
            }
        }

        /// <summary>
        /// NotConnect before Start; afterwards whatever the link reports, also after Close since
        /// _dev is kept.
        /// </summary>
        public ExProtocol.StatusConnect StatusCon
        {
            get
            {
                if (_dev != null)
                {
                    return _dev.StatCon;
                }
                else
                {
                    return ExProtocol.StatusConnect.NotConnect;
                }
            }
        }
        private void DevEvRecData(byte com, byte[] bBuf)
        {
            AnalizeSheltorCommand((CommandName)com, bBuf);
        }
        /// <summary>
        /// Does nothing before Start; otherwise stops the poll timer and then closes the link.
        /// </summary>
        public void Close()
        {
         if (_dev != null)   
         {
             _timExch.Stop();
             _dev.Close(); 
         }   
        }
        /// <summary>
        /// Every overload forwards straight to _dev and throws NullReferenceException if Start has
        /// not run.
        /// </summary>
        public void TaskCommand(CommandName cn)
        {
            _dev.SendCommand((byte)cn);
        }
        public void TaskCommand(CommandName cn, byte[] bufOpt)
        {
            _dev.SendCommand((byte)cn, bufOpt);
        }
        public void TaskCommand(CommandName cn, byte[] bufOpt, EventHandler evH)
        {
            _dev.SendCommand((byte)cn, bufOpt, evH);
        }
        /// <summary>
        /// Passes tc to SendTypeCommand, which selects how the command is queued on the link.
        /// </summary>
        public  void TaskCommand(CommandName cn, byte[] bufOpt,ExProtocol.TypeCommand tc)
        {
            _dev.SendTypeCommand((byte)cn, bufOpt,tc);
        }
        public void TaskCommand(CommandName cn, char[] bufOpt)
        { }

        /// <summary>
        /// This initial timer is replaced in Start before being started, so it never ticks.
        /// </summary>
        private DispatcherTimer _timExch = new DispatcherTimer();
        private void TimExchTick(object sender, EventArgs e)
        {
            // A bare GetStatus with no payload; the reply arrives later through DevEvRecData.
            _dev.SendCommand((byte)CommandName.GetStatus);
        }
        /// <summary>
        /// Previous decoded status; it is never reset, so only the first frame this object receives
        /// skips AnaliseState.
        /// </summary>
        private DevStatus _saveStatus;
        /// <summary>
        /// For each channel a match needs the reported Index to equal the current counter and State
        /// to be 2; the stored handler is then called once with null sender and args, cleared, and
        /// the counter bumped so the same report cannot match again. Example: after SendColorStimul
        /// sets _saveLightIndex to 5, a frame with LeftLight Index 5 and State 2 calls the light
        /// handler and moves the counter to 6.
        /// </summary>
        private void AnaliseState(DevStatus ds)
        {

            if (ds.LeftLight.Index == _saveLightIndex)
            {

                if (ds.LeftLight.State == 2)
                {
                    // реверс признака
                    if (_eHLight != null)
                    {
                        _eHLight(null, null);
                        _eHLight = null;
                    }
                    _saveLightIndex++;
                }
            }

            // Right is compared after left, so if left has just matched, right must report the
            // bumped value to match.
            if (ds.RightLight.Index == _saveLightIndex)
            {

                if (ds.RightLight.State == 2)
                {
                    // реверс признака
                    if (_eHLight != null)
                    {
                        _eHLight(null, null);
                        _eHLight = null;
                    }
                    _saveLightIndex++;
                }
            }

            if (ds.LeftSound.Index == _saveSoundIndex)
            {

                if (ds.LeftSound.State == 2)
                {
                    // реверс признака
                    if (_eHSound != null)
                    {
                        _eHSound(null, null);
                        _eHSound = null;
                    }
                    _saveSoundIndex++;
                }
            }
            // Sound follows the same left-then-right rule against the shared sound counter.
            if (ds.RightSound.Index == _saveSoundIndex)
            {

                if (ds.RightSound.State == 2)
                {
                    if (_eHSound != null)
                    {
                        _eHSound(null, null);
                        _eHSound = null;
                    }
                    _saveSoundIndex++;
                }
            }

            // Electric has a single Task, so it needs one check.
            if (ds.Electric.Index == _saveElectricIndex)
            {
                if (ds.Electric.State == 2)
                {
                    if (_eHElectric != null)
                    {
                        _eHElectric(null, null);
                        _eHElectric = null;
                    }
                    _saveElectricIndex++;
                }
            }
        }
        private void AnalizeSheltorCommand( CommandName curCommand, byte[] bBuf )
        {
            int i = 0;
            switch (curCommand)
            {
                case CommandName.Com_ReadInEEPROM:
                    string st = "";
                    // A null or empty reply ends here without calling the handler.
                    if (bBuf == null || bBuf.Length < 1)
                    {
                        break;
                    }
                    // The first byte is the length; the loop also stops at the buffer end, so a
                    // length larger than the data gives a shorter string.
                    byte ll = bBuf[i++];
                    for (int j = 0; j < ll && i < bBuf.Length; j++)
                    {
                        st += (char)bBuf[i++];
                    }
                    if (_eHGetSN != null)
                    {
                        _eHGetSN(this, new MyEvArgs { Obj = st });
                    }
                    break;
                case CommandName.GetStatus:
                    {
                        // BufStat keeps a full copy of the raw frame alongside the decoded channel
                        // fields.
                        var dState = new DevStatus {BufStat = new byte[bBuf.Length]};
                        for (int j = 0; j < bBuf.Length; j++)
                        {
                            dState.BufStat[j] = bBuf[i++];
                        }

                        // время метка
                        long lTmCnt = 0;
                        if (bBuf.Length > 13)
                        {
                            lTmCnt = bBuf[11]<<8;
                            lTmCnt |= bBuf[12];
                            lTmCnt <<= 8;
                            lTmCnt |= bBuf[13];
                        }
                        // Channel pairs start at offset 18, index then state, in the order left
                        // light, right light, left sound, right sound, electric.
                        i = 18;
                        // A frame shorter than 28 bytes throws at the first missing byte; the
                        // catch keeps the pairs read so far and leaves the rest zero.
                        try
                        {
                            dState.LeftLight.Index = bBuf[i++];
                            dState.LeftLight.State = bBuf[i++];
                            dState.RightLight.Index = bBuf[i++];
                            dState.RightLight.State = bBuf[i++];
                            dState.LeftSound.Index = bBuf[i++];
                            dState.LeftSound.State = bBuf[i++];
                            dState.RightSound.Index = bBuf[i++];
                            dState.RightSound.State = bBuf[i++];
                            dState.Electric.Index = bBuf[i++];
                            dState.Electric.State = bBuf[i++];
                        }
                        catch (Exception)
                        {
                        }


                        // AnaliseState runs before EStatus, so completion handlers fire before
                        // status subscribers see the frame.
                        if (_saveStatus != null)
                        {
                            AnaliseState(dState);
                        }
                        _saveStatus = dState;
                        if (EStatus != null)
                        {
                            EStatus(this, dState);
                        }
                    }
                    break;
                // Replies to Start and ComLightOff need no handling.
                case CommandName.Start:
                case CommandName.ComLightOff:
                    break;
                default:
                    {
                        String sOut = "";
                        for (int j = 0; j < bBuf.Length; j++)
                        {
                            sOut += bBuf[j] +" ";
                        }
                    }
                    break;
            }
        }
    }
}
