/*
 * Frames commands for a device reached through an IDevice (an FTDI_Device here), queues them, and
 * runs one background thread that opens the device, sends queued commands, gathers reply bytes and
 * parses them. Callers add commands with SendCommand or SendTypeCommand from any thread under a
 * lock on CommandArr. The thread sends the head of the queue only on a pass that read no data and
 * holds no unparsed bytes, and keeps commands that carry a callback in waitingAnswer until a reply
 * with the same command code arrives. A reply is parsed once a read comes back empty after data,
 * and its payload goes to HiddenAnalise, evRecData and the matched callback, all on the receive
 * thread. The firmware update is a chain of such callbacks that streams a file in 256-byte pages;
 * Connect2Device starts the thread and Close stops it.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.IO;

namespace GardeVex.FTDI
{
    //custom exchange protocol
    public class ExProtocol
    {
        /// <summary>
        /// Device index handed to Device.Open on each connection attempt; Connect2Device sets it.
        /// </summary>
        private uint _numConDev = 0;

        /// <summary>
        /// Values travel as the single command byte of a frame and are matched against it in
        /// replies; a GetStatus reply's first payload byte is kept in ReadyToUpdate.
        /// </summary>
        public enum CommandName : int
        {
            GetStatus = 0x01,
            COM_FIRM_START = 0xD5,
            COM_FIRM_PAGE = 0xD3,
            COM_FIRM_END = 0xFB,
        };

        //event recive message
        public delegate void ReceiveData(byte com, byte[] bBuf);
        //create event
        public event ReceiveData evRecData;

        //hamming encoding of a 4-bit value
        private byte HemmingEncoding3(byte val)
        {
            byte i;
            bool[] outB = new bool[8];

            // Bits 3 down to 0 of val go to outB[1], [3], [5], [7], and the higher bits of val are
            // ignored. outB[0], [2] and [4] hold the inverted parity of three data bits each, and
            // outB[6] holds the inverted parity of the other seven bits. outB[0] becomes the top
            // bit of the result. Example: val 0 leaves all data bits false, so outB[0], [2] and
            // [4] are true and outB[6] is false, giving 0xA8.
            for (i = 0; i < 4; i++) outB[i * 2 + 1] = ((val >> (3-i)) & 1) == 1 ? true : false;
            outB[0] = !(outB[1] ^ outB[5] ^ outB[7]);
            outB[2] = !(outB[1] ^ outB[3] ^ outB[7]);
            outB[4] = !(outB[1] ^ outB[3] ^ outB[5]);
            outB[6] = !(outB[0] ^ outB[1] ^ outB[2] ^ outB[3] ^ outB[4] ^ outB[5] ^ outB[7]);

            byte bOut = 0;
            for (i = 0; i < 8; i++)
            {
                byte bV = (byte)(outB[7-i] ? 1 : 0); bOut |= (byte)(bV << i);
            }
            return bOut;
        }


        //decoding input value
        private unsafe bool HemmingDecodingL(byte val, byte* outB)
        {
            int i;
            bool[] bB = new bool[8];
            bool[] OUT_3 = new bool[4];

            // bB uses the same bit order as HemmingEncoding3, with bB[0] as the top bit; each
            // OUT_3 entry is a check that comes out false for a valid code word, so 0xA8 gives
            // syndrome 0 and decodes to 0.
            for (i = 0; i < 8; i++) bB[7 - i] = ((val >> i) & 1) == 1 ? true : false;
            OUT_3[0] = !(bB[0] ^ bB[1] ^ bB[5] ^ bB[7]);
            OUT_3[1] = !(bB[1] ^ bB[2] ^ bB[3] ^ bB[7]);
            OUT_3[2] = !(bB[1] ^ bB[3] ^ bB[4] ^ bB[5]);
            OUT_3[3] = true;
            for (i = 0; i < 8; i++) OUT_3[3] = OUT_3[3] ^ bB[i];

            byte bOut = 0;
            for (i = 0; i < 4; i++) bOut |= (byte)((OUT_3[i] ? 1 : 0) << (3 - i));
            // Bit 0 of bOut is the overall parity check and bits 3..1 point at a position. The
            // values 3, 5, 6 and 7 name data bits bB[3], bB[5], bB[7] and bB[1], which are flipped
            // back. A syndrome naming a check bit, or a failed check with even overall parity (two
            // errors), returns true with nothing written.
            if (bOut != 0)
            {
                if ((bOut & 1) == 1)
                {
                    byte bt = (byte)(bOut >> 1);
                    switch (bt)
                    {
                        case 0x3: bB[3] = bB[3] ? false : true; break;
                        case 0x5: bB[5] = bB[5] ? false : true; break;
                        case 0x6: bB[7] = bB[7] ? false : true; break;
                        case 0x7: bB[1] = bB[1] ? false : true; break;
                        default: return true;
                    }
                }
                else
                    return true;
            }
            // The four data bits are ORed into *outB with bB[7] as bit 0, so the caller must clear
            // *outB first; false means the byte decoded.
            for (i = 0; i < 4; i++)
            {
                byte B5 = (byte)(bB[7 - i * 2] ? 1 : 0);
                *outB |= (byte)(B5 << i);
            }

            return false;
        }

        //calculate control summ
        private unsafe Int32 ControlSumm(byte* buf_in, int size)
        {
            // Plain sum of size bytes into an Int32; both callers keep only its low 16 bits.
            int i; Int32 res = 0;
            for (i = 0; i < size; i++)
            {
                res += *(buf_in + i);
            }
            return res;
        }

        //calculate control byte for header
        private unsafe byte CalcCRC(byte* buf_in, int size)
        {
            // Each byte is subtracted from zero with byte wraparound, so the result plus the sum
            // of the bytes is 0 mod 256; example: 01 00 00 00 00 gives 0xFF. The byte loop counter
            // needs size below 256, and both callers pass 5.
            byte b_ret = 0;
            for (byte i = 0; i < size; i++)
            {
                b_ret -= *(buf_in + i);
            }
            return b_ret;
        }


        //recive thread
        Thread ReceiveDataTh = null;
        /// <summary>
        /// Set by Close and read by the receive thread at the top of each pass; volatile so the
        /// loop sees the change.
        /// </summary>
        private volatile bool _closing;

        //connect to device
        public int Connect2Device(int NumDev)
        {
            // Only the first call creates and starts the receive thread, since ReceiveDataTh is
            // never cleared; later calls only change the index used by the next Open. Returns 0
            // whatever happens, and thread start errors are swallowed.
            _numConDev = (uint)NumDev;
            try
            {
                if (ReceiveDataTh == null)
                {
                    ReceiveDataTh = new Thread(new ThreadStart(FuncRecD)); ReceiveDataTh.Name = "ReceiveDataTh";
                    ReceiveDataTh.Start();
                }
            }
            catch (Exception) { }
            return 0;
        }

        /// <summary>
        /// Blocks until the receive thread returns; does nothing if Connect2Device never started
        /// it.
        /// </summary>
        public void Close()
        {
            if (ReceiveDataTh != null)
            {
                // The receive thread ends at its next pass and closes the device.
                _closing = true;
                ReceiveDataTh.Join();
            }
        }



        /// <summary>
        /// First payload byte of the latest GetStatus reply; the firmware update waits until it
        /// reaches 0x80 or more.
        /// </summary>
        private byte ReadyToUpdate = 0;
        //hidden analisator
        private void HiddenAnalise(CommandName CurCommand, byte[] bBuf)
        {
            int iCurP = 0;
            // Runs before evRecData and before the waiting callback, so a GetStatus callback
            // already sees the new ReadyToUpdate. An empty GetStatus payload makes the index
            // throw, which FastAnalizBuf catches.
            if (CurCommand == CommandName.GetStatus)
            {
                ReadyToUpdate = bBuf[iCurP++];
            }
        }



        //protocol analisator
        private unsafe void FastAnalizBuf(byte[] bBuf)
        {
            // Frame layout, as FormComand builds it: two start bytes (not read here), header check
            // byte, command, 16-bit big-endian payload length, 16-bit big-endian payload sum, then
            // payload. Checks run in that order, and the first failure sets b_eror to 2, 3 or 4
            // and drops the buffer without any event. Only the first frame in the buffer is read,
            // and bytes after its payload are ignored.
            if (bBuf == null) return;
            if (bBuf.Length < 8) return;
            byte b_eror = 0;
            byte bHeaderCRC = bBuf[2];
            byte bCommand = bBuf[3];
            int nL = bBuf[4]; nL <<= 8; nL |= bBuf[5];
            int nControlSumm = bBuf[6]; nControlSumm <<= 8; nControlSumm |= bBuf[7];
            byte bCRCControl;
            // Bytes 3..7 (command, length, sum) must give the same CalcCRC value as byte 2 holds.
            fixed (byte* ptr = &bBuf[3])
            { bCRCControl= CalcCRC(ptr, 5); }
            if (bCRCControl != bHeaderCRC) b_eror = 2; else
                if (nL > (bBuf.Length - 8)) b_eror = 3; else
                {
                    Int32 nControlSummBufer;
                    // The payload is reached from the array's start, so a reply without payload,
                    // eight bytes long, is taken too.
                    fixed (byte* ptr = bBuf)
                    { nControlSummBufer = ControlSumm((ptr + 8), nL); }
                    // Only the low 16 bits of the sum travel in the frame, so only those are
                    // compared.
                    if ((nControlSummBufer & 0xFFFF) != (nControlSumm&0xFFFF)) b_eror=4; else
                    {
                        fixed (byte* ptr = bBuf)
                        {
                            byte[] bB = new byte[nL];
                            for (int i = 0; i < nL; i++)
                            {
                                bB[i] = ptr[8 + i];
                            }
                            try
                            {
                                // HiddenAnalise errors are swallowed so the event and the callback
                                // still run.
                                HiddenAnalise((CommandName)bCommand, bB);
                            }
                            catch (Exception) { }
                            if (evRecData != null)
                                evRecData(bCommand, bB);
                            // The oldest command of this code that waits for its reply gets its callback.
                            CommandExch cW = waitingAnswer.Find(c => c._com_name == bCommand);
                            if (cW != null)
                            {
                                waitingAnswer.Remove(cW);
                                // The callback runs on the receive thread after its entry is
                                // removed, so it may queue further commands through SendCommand,
                                // as FuncEvUpdateFirm does.
                                cW.evHand(this, EventArgs.Empty);
                            }
                        }
                        return;
                    }
                }
        }


        /// <summary>
        /// Bytes read since the last empty read; FuncRecD appends every chunk and treats the next
        /// empty read as the end of one reply.
        /// </summary>
        private byte[] SaveBufer;

        //exchange protocol
        private IDevice Device;

        public enum StatusConnect : int
        {
            Initial = 0,
            NotConnect = 1,
            Connected = 2,
            Worked = 3,
            Connecting=4,
        };
        public delegate void ChangeStatus(StatusConnect scStat);
        public event ChangeStatus eChangeStatus;

        private StatusConnect _statCon = StatusConnect.Initial;
        public StatusConnect StatCon
        {
            get { return _statCon; }
            set {
                // The event fires only on a real change, on whichever thread sets the value, which
                // in this code is the receive thread.
                if (_statCon == value) return;
                _statCon = value;
                if (eChangeStatus != null) eChangeStatus(_statCon);
        }
        }

        public enum TypeDevice: int
        {
            UnType=0,
            ElectricBarred=1,
            Rotarod=2,
        }
        public TypeDevice DeviceToConnect = TypeDevice.UnType;

        /// <summary>
        /// Time of the last send; before the first send it holds DateTime's default, so the 3.5 s
        /// check passes at once.
        /// </summary>
        private DateTime dt_StartEx;
        private bool bFlagAnswerCommand = false;

        /// <summary>
        /// Commands not yet sent, in order; guarded by lock(CommandArr) because callers add from
        /// other threads.
        /// </summary>
        List<CommandExch> CommandArr = new List<CommandExch>();
        /// <summary>
        /// Sent commands that have a callback and await a reply with their code; only the receive
        /// thread touches it, so it is not locked.
        /// </summary>
        List<CommandExch> waitingAnswer = new List<CommandExch>();

        public ExProtocol()
        {
            // Only creates the device object; nothing is opened until Connect2Device starts the
            // thread.
            Device = new FTDI_Device();
        }




        //data recive function
        private void FuncRecD()
        {
            // Each pass does one of three things: try to open (when Initial or NotConnect), append
            // a chunk of received data, or, on an empty read, parse what was gathered or else send
            // the next queued command. Chunks are read every 3 ms while data flows and empty reads
            // pace the loop at 60 ms, so at most one command goes out per quiet pass.
            while (!_closing)
            {
                if (StatCon == StatusConnect.NotConnect || StatCon==StatusConnect.Initial)
                {
                    // Open returning true is treated as failure: the state stays NotConnect and
                    // the attempt repeats after the one-second wait, while false means Connected.
                    if (Device.Open((int)_numConDev)) StatCon = StatusConnect.NotConnect; else
                    {
                        StatCon = StatusConnect.Connected;
                    }
                    Thread.Sleep(1000);
                    continue;
                }
                byte[] b = Device.ReadData();
                if (b == null)
                {
                    if (SaveBufer == null)
                    {
                        // Once 3.5 s have passed since the last send and this pass holds no data,
                        // a Worked link is set to NotConnect and reopened on the next pass,
                        // whether or not the last command was answered. A link therefore stays
                        // Worked only while commands go out at least that often; in Connected the
                        // check only resets bFlagAnswerCommand.
                        if (((DateTime.Now - dt_StartEx).TotalMilliseconds > 3500))
                        {
                            if (StatCon == StatusConnect.Worked)
                            {
                                StatCon = StatusConnect.NotConnect;
                                // Replies lost with the link never come: their callbacks are dropped.
                                waitingAnswer.Clear();
                                continue;
                            }
                            bFlagAnswerCommand = false;
                        }
                    }
                    if (SaveBufer != null)
                    {
                        // The first gathered reply promotes Connected to Worked before it is
                        // parsed, so even a frame that fails its checks counts.
                        if (StatCon == StatusConnect.Connected) StatCon = StatusConnect.Worked;
                        FastAnalizBuf(SaveBufer);
                    }
                    else if (CommandArr.Count > 0) 
                    {
                        lock (CommandArr)
                        {
                            try
                            {
                                CommandExch cEx = CommandArr[0];
                                //flag start exchange
                                dt_StartEx = DateTime.Now;
                                sCommand(cEx._com_name, cEx._bufCom);
                                if (cEx.evHand != null) waitingAnswer.Add(cEx);
                                // The entry leaves the queue only after the send, so a send that
                                // throws leaves it at the head to be tried again on the next quiet
                                // pass.
                                CommandArr.RemoveAt(0);
                            }
                            catch (Exception ex) { Console.WriteLine(ex.Data); }
                        }
                    }
                    // Cleared on every empty read, whether bytes were parsed or none were held.
                    SaveBufer = null;
                    Thread.Sleep(60);
                }
                else
                {
                    // Data is still arriving, so this pass neither parses nor sends.
                    if (SaveBufer == null)
                        SaveBufer = b;
                    else
                    {
                        byte[] bBuf = new byte[SaveBufer.Length + b.Length];
                        SaveBufer.CopyTo(bBuf, 0);
                        b.CopyTo(bBuf, SaveBufer.Length);
                        SaveBufer = bBuf;
                    }

                    Thread.Sleep(3);
                }
                // Device.Assert returning true drops the link and its pending callbacks whichever
                // branch ran.
                if (Device.Assert())
                {
                    StatCon = StatusConnect.NotConnect;
                    waitingAnswer.Clear();
                    continue;
                }

            }//while (true)
            // Reached once the loop sees _closing, on the receive thread.
            Device.Close();
        }

        /// <summary>
        /// One queued command: code, payload (null for none) and an optional callback run when a
        /// reply with the same code arrives.
        /// </summary>
        private class CommandExch
        {
            public byte _com_name;
            public byte[] _bufCom;
            public EventHandler evHand;
        }
        //send command
        private int sCommand(byte bCommand, byte[] option)
        {
            // Called only from the receive thread while it holds the CommandArr lock.
            byte[] b;
            FormComand(bCommand, option, out b);
            Device.SendData(b);
            return 0;
        }


        //send command
        public void SendCommand(byte bCommand)
        {
            // These overloads only append to the queue; the receive thread sends later, in order.
            lock (CommandArr)
            {
                CommandArr.Add(new CommandExch() { _com_name = bCommand, _bufCom = null });
            }
        }
        public void SendCommand(byte bCommand, byte[] option)
        {
            lock (CommandArr)
            {
                CommandArr.Add(new CommandExch() { _com_name = bCommand, _bufCom = option });
            }
        }
        public void SendCommand(byte bCommand, byte[] option, EventHandler evH)
        {
            lock (CommandArr)
            {
                CommandArr.Add(new CommandExch() { _com_name = bCommand, _bufCom = option, evHand = evH });
            }
        }
        public void SendCommand(byte bCommand, EventHandler evH)
        {
            lock (CommandArr)
            {
                CommandArr.Add(new CommandExch() { _com_name = bCommand, _bufCom = null, evHand= evH });
            }
        }
        public enum TypeCommand:int 
        {
            Normal=0,
            ReplacmentOld=1,
        }
        /// <summary>
        /// With ReplacmentOld, every queued and not yet sent command of the same code is removed
        /// along with its callback, and the new one, which has no callback, goes to the end;
        /// already sent commands are untouched. Example: queue [A1, B, A2] plus a new A gives [B,
        /// A].
        /// </summary>
        public void SendTypeCommand(byte Cn, byte[] bufOpt, TypeCommand tc)
        {
            lock (CommandArr)
            {
                CommandExch ceNew = new CommandExch() { _bufCom = bufOpt, _com_name = Cn};
                if (tc == TypeCommand.ReplacmentOld)
                {
                    for (int i = 0; i < CommandArr.Count;i++ )
                        if (ceNew._com_name == CommandArr[i]._com_name)
                        {
                            CommandArr.RemoveAt(i);
                            // i-- keeps the index on the element that moved into the removed slot.
                            i--;
                        }
                }
                CommandArr.Add(ceNew);
            }
        }
        /// <summary>
        /// Parts are joined in order into one payload, and a null or empty array gives no payload.
        /// Example: parts {00 03} and 256 page bytes make a 258-byte payload.
        /// </summary>
        public void SendCommand(byte Cn, byte[][] BufOpt, EventHandler evHadler)
        {
            byte[] bOpt = null;
            if (BufOpt != null)
            {
                int k=0;
                for (int i = 0; i < BufOpt.Length; i++)
                    k += BufOpt[i].Length;
                bOpt = new byte[k];
                int j=0;
                for (int i = 0; i < BufOpt.Length; i++)
                    for (int i2 = 0; i2 < BufOpt[i].Length; i2++)
                        bOpt[j++] = BufOpt[i][i2];
            }
            lock (CommandArr)
            {
                CommandArr.Add(new CommandExch() { _com_name = Cn, _bufCom = bOpt, evHand = evHadler });
            }
        }

        //form command
        private unsafe void FormComand(byte Comand, byte[] option, out byte[] ObufComand)
        {
            // Builds the frame in a buffer with 100 spare bytes and copies out just the iB bytes
            // used. Example: GetStatus with no payload gives CB 34 FF 01 00 00 00 00, since length
            // and sum are zero and the check byte is 0 - 1 = 0xFF.
            int iB = 0;
            byte[] bBuf = new byte[100 + (option != null ? option.Length : 0)];
            bBuf[iB++] = 0xCB;
            bBuf[iB++] = 0x34;
            int i_crc = iB++;
            bBuf[iB++] = Comand;
            int i_L = iB++;
            bBuf[iB++] = 0;
            int i_controlSumm = iB++;
            // Skips the low sum byte, filled in below; the payload starts at index 8 (iBufPoz).
            iB++;
            int iBufPoz = iB;

            int iSizeBuf=0;
            if (option != null) iSizeBuf += option.Length;

            byte[] boption = new byte[iSizeBuf];

            if (option != null)
            {
                for (int i = 0; i < option.Length; i++)
                {
                    boption[i] = option[i];

                }
            }
            if (boption != null)
                for (int i = 0; i < boption.Length; i++)
                {
                    bBuf[iB++] = boption[i];
                }

            // Length and sum are written big-endian, and the sum is cut to its low 16 bits.
            bBuf[i_L++] = (byte)((iB - iBufPoz) >> 8);
            bBuf[i_L++] = (byte)((iB - iBufPoz));
            int iSummControl;
            fixed (byte* ptr = &bBuf[iBufPoz])
            { iSummControl = ControlSumm(ptr, (iB - iBufPoz)); }
            bBuf[i_controlSumm++] = (byte)(iSummControl >> 8);
            bBuf[i_controlSumm++] = (byte)(iSummControl);
            // The header check covers bytes 3..7, so it is computed only after length and sum are
            // in place.
            fixed (byte* ptr = &bBuf[i_crc + 1])
            { bBuf[i_crc] = CalcCRC(ptr, 5); }

            ObufComand = new byte[iB];
            for (int i = 0; i < iB; i++)
            {
                ObufComand[i] = bBuf[i];
            }
        }


        //
        //firmware update
        //

        public delegate void StatusFirm(double Progress);
        /// <summary>
        /// Gets pages sent over total pages, from 0 up to 1, then 0 once the device answers the end
        /// command; raised on the receive thread.
        /// </summary>
        public event StatusFirm evFirm;

        //update firmware stages
        private enum TaskWrk : int
        {
            EMPTY=0,
            UPDATE_FIRMWARE = 1,
            TASK_STAGE_WAIT = 1,
            TASK_STAGE_INIT = 100,
        };


        /// <summary>
        /// Each call is the callback for the previous command's reply, so stages advance one reply
        /// at a time. Stage 1 follows COM_FIRM_START and polls GetStatus, stage 2 repeats GetStatus
        /// until ReadyToUpdate is at least 0x80, stage 3 sends one page per reply, and stage 4
        /// ends; sender and arguments are not read.
        /// </summary>
        private void FuncEvUpdateFirm(object sender, EventArgs evArgs)
        {
            //this func for update firmware
            switch (TaskStage)
            {
                case 1://command for change programm sector
                    TaskStage = 2;
                    SendCommand((byte)CommandName.GetStatus, FuncEvUpdateFirm);
                    break;
                case 2:
                    // ReadyToUpdate was set by HiddenAnalise from this same reply before the
                    // callback ran.
                    if (ReadyToUpdate>=0x80)
                    {
                        TaskCurPage = 0;
                        TaskStage = 3;
                        // Direct call with no reply to wait for, so page 0 is queued at once.
                        FuncEvUpdateFirm(null,null);
                    }
                    else
                    {
                        SendCommand((byte)CommandName.GetStatus, FuncEvUpdateFirm);
                    }
                    break;
                case 3:
                    if (evFirm != null)
                        evFirm((double)TaskCurPage / (double)TaskNumPage);
                    // Example: a 600-byte file has 3 pages, so progress goes 0, 1/3, 2/3, then 1
                    // on the reply to page 2, when COM_FIRM_END with page count 00 03 is queued.
                    // An empty file has 0 pages and goes straight to the end command.
                    if (TaskCurPage >= TaskNumPage)
                    {
                        TaskStage = 4;
                        // end of load firmware
                        SendCommand((byte)CommandName.COM_FIRM_END,  
                            new byte[][]{
                                new byte[] { (byte)((TaskNumPage >> 8) & 0xFF), (byte)(TaskNumPage & 0xFF) }}, 
                            FuncEvUpdateFirm);
                            TaskBR.Close();
                            break;
                    }
 
                    // Page n starts at byte n*256, and a short last page is padded with 0xFF up to
                    // 256 bytes.
                    TaskBR.BaseStream.Position = TaskCurPage * 256;
                    byte[] bi =  TaskBR.ReadBytes(256);
                    if (bi.Length < 256)
                    {
                        byte[] bi0 = new byte[256];
                        for (int i = 0; i < bi.Length; i++)
                            bi0[i] = bi[i];
                        for (int i = bi.Length; i < 256; i++)
                            bi0[i] = 0xFF;
                        bi = bi0;
                    }
                    // command to load next frame
                SendCommand((byte)CommandName.COM_FIRM_PAGE,  
                    new byte[][]{
                        new byte[] { (byte)((TaskCurPage >> 8) & 0xFF), (byte)(TaskCurPage & 0xFF) },bi}, 
                    FuncEvUpdateFirm);
                    TaskCurPage++;
                    break;
                case 4:
                    // The stage is reset before the handler hears of the end, so an upload it
                    // starts at once is not stopped.
                    TaskStage = 0;
                    if (evFirm != null)
                        evFirm(0);
                    break;
            }//switch (TaskStage)
        }//private void FuncEvUpdateFirm(object sender, EventArgs evArgs)

        /// <summary>
        /// Returns without a word if the file is missing or cannot be opened. The page count rounds
        /// up: 600 bytes give 2 full pages plus a remainder, so 3. The reader stays open until
        /// stage 3 queues the end command.
        /// </summary>
        public void FuncUpdateFirmware(string sPathFile)
        {
            if (!(File.Exists(sPathFile))) return;
            try
            {
                TaskBR = new BinaryReader(File.OpenRead(sPathFile));
            }
            catch { return; }
            TaskNumPage = (int)(TaskBR.BaseStream.Length / 256);
            if (TaskBR.BaseStream.Length % 256 != 0) TaskNumPage++;
            // The chain starts when the device answers COM_FIRM_START.
            TaskStage = 1;//run task
            SendCommand((byte)CommandName.COM_FIRM_START, FuncEvUpdateFirm);
        }






        //task
        //for load firmware
        //binary reader file
        //programm file
        private BinaryReader TaskBR = null;

        //number of pages
        private int TaskNumPage;

        //current page number
        private int TaskCurPage;

        //current task
        private TaskWrk CurTask = TaskWrk.EMPTY;

        //stage task
        private int TaskStage;

        //task options
        private List<object> TaskOptions = null;
    };
}
