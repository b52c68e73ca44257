/*
 * Wraps a native recorder library reached over IP. The constructor opens the recorder, stores its
 * handle in ID and reads its parameters, from which the sample rate and the byte size of one frame
 * are derived. InitReceiving allocates the receive buffer and starts monitoring. AcheiveData then
 * drains what the library has buffered and splits the interleaved frames into one scaled array per
 * channel, and StopReceiving stops and drops the buffer. Native status codes are assigned to
 * ecode, which reports them through the static ExEvent, and Dispose or the finalizer stops
 * streaming and closes the handle.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;

namespace SignalManagement.Devices.Kardi3
{
    public class KARDI3 : IDisposable
    {


        #region EntryPoints

        /// <summary>
        /// Native entry points: their int results are status codes, and the ones this class keeps
        /// are routed through ecode.
        /// </summary>
        [DllImport("KARDI3.dll")]
        internal static extern unsafe int K3DeviceOpenIp([MarshalAs(UnmanagedType.LPStr)]StringBuilder Address, uint* Id);

        [DllImport("KARDI3.dll")]
        internal static extern unsafe int K3DeviceClose(uint* Id);

        [DllImport("KARDI3.dll")]
        internal static extern unsafe int K3GetDeviceParam(uint Id, t_K3DeviceParam* DeviceParam);

        [DllImport("KARDI3.dll")]
        internal static extern unsafe int K3GetTime(uint Id, uint* Status, SYSTEMTIME* Time);

        [DllImport("KARDI3.dll")]
        internal static extern unsafe int K3SetTime(uint Id, SYSTEMTIME* Time);

        [DllImport("KARDI3.dll")]
        internal static extern unsafe int K3MonitorStart(uint Id, uint Hpf);

        [DllImport("KARDI3.dll")]
        internal static extern int K3Stop(uint Id);

        /// <summary>
        /// Size works both ways: AcheiveData passes the buffer capacity in bytes and reads back the
        /// byte count the library wrote.
        /// </summary>
        [DllImport("KARDI3.dll")]
        internal static extern unsafe int K3GetData(uint Id, void* Data, uint* Size);

        [DllImport("KARDI3.dll")]
        internal static extern unsafe int K3GetEvent(uint Id, t_K3Event* Event, uint* Size);

        [DllImport("KARDI3.dll")]
        internal static extern unsafe int K3GetStatus(uint Id, t_K3Status* Status);

        [DllImport("KARDI3.dll")]
        internal static extern int K3VibStart(uint Id);

        [DllImport("KARDI3.dll")]
        internal static extern int K3VibStop(uint Id);

        [DllImport("KARDI3.dll")]
        internal static extern unsafe int K3AudioGetFreeSpace(uint Id, uint* Size);

        [DllImport("KARDI3.dll")]
        internal static extern unsafe int K3AudioDeleteSound(uint Id, char* SndName);

        [DllImport("KARDI3.dll")]
        internal static extern unsafe int K3AudioSaveSound(uint Id, char* SndName, void* Source, uint Size);

        [DllImport("KARDI3.dll")]
        internal static extern unsafe int K3AudioPlaySound(uint Id, char* SndName);

        #endregion
        #region Properties

        /// <summary>
        /// Filled by K3GetDeviceParam in the constructor; ChannelsCount, DiscrTime and Resolution
        /// drive all later size and scaling math.
        /// </summary>
        private t_K3DeviceParam properties;
        /// <summary>
        /// Bytes per frame: one 4-byte int per channel plus one more int.
        /// </summary>
        private readonly uint frameSize;
        /// <summary>
        /// Null until InitReceiving runs, and null again after StopReceiving.
        /// </summary>
        private int[] receiveBuffer;
        /// <summary>
        /// Handle written by K3DeviceOpenIp and passed to every later native call.
        /// </summary>
        public uint ID;

        #endregion
        #region Constants

        /// <summary>
        /// Non-positive values are the general status codes; ecode names only OK, NO, FAIL and
        /// PARAM and reports any other code by its number.
        /// </summary>
        private const int K3_ERR_OK = 0;
        private const int K3_ERR_FAIL = -1;
        private const int K3_ERR_PROCESS = -2;
        private const int K3_ERR_NO = -3;
        private const int K3_ERR_BUSY = -4;
        private const int K3_ERR_TIMEOUT = -5;
        private const int K3_ERR_PARAM = -6;
        private const int K3_ERR_BUF_OVR = -7;
        private const int K3_AUDIO_ERR_SOUND_NOT_FOUND = 2;
        private const int K3_AUDIO_ERR_SOUND_EXISTS = 3;
        private const int K3_AUDIO_ERR_NO_FREE_SPACE = 4;
        private const int K3_AUDIO_ERR_WRONG_FORMAT = 5;
        private const int K3_AUDIO_ERR_LARGE_FILE_SIZE = 7;
        private const int K3_AUDIO_ERR_LONG_FILE_NAME = 8;
        private const uint K3_EVENT_BUTTON = 3;
        private const uint K3_EVENT_ACTIVITY = 7;
        private const uint K3_EVENT_BAT_LOW = 10;
        private const uint K3_EVENT_BAT_STATE = 17;
        private const uint K3_EVENT_VIBRATION = 20;
        private const int K3_MON_BUF_LEN = 10;
        private const int K3_TRANS_RATE_TIME = 1;

        #endregion
        #region Exception events
        /// <summary>
        /// Boxing error and send to
        /// </summary>
        public static event Action<KARDI3, string> ExEvent = (kardi3, info) => { };

        /// <summary>
        /// Write-only sink for status codes: each assignment raises ExEvent once, success included,
        /// which is reported as "0k". Because ExEvent starts with an empty handler, raising it
        /// needs no null check.
        /// </summary>
        private int ecode
        {
            set
            {
                switch (value)
                {
                    case K3_ERR_OK:
                        ExEvent(this, "0k");
                        break;
                    case K3_ERR_NO:
                        ExEvent(this, "Invalid Device");
                        break;
                    case K3_ERR_FAIL:
                        ExEvent(this, "Function fail (internal error)");
                        break;
                    case K3_ERR_PARAM:
                        ExEvent(this, "Invalid function parameter(s)");
                        break;
                    default:
                        ExEvent(this, value.ToString());
                        break;
                }
            }
        }
        #endregion
        #region Ctor

        public double FrequencyEEG { get; private set; }

        public uint NumberEEG { get { return properties.ChannelsCount; } }

        /// <summary>
        /// Order matters here. The handle must be in ID before K3GetDeviceParam uses it, and
        /// properties must be filled before FrequencyEEG and frameSize are derived. ID and
        /// properties are pinned with fixed so the library can write straight into the fields.
        /// </summary>
        public unsafe KARDI3(string ipadress)
        {
            fixed (uint* pID = &ID)
                K3DeviceOpenIp(new StringBuilder(ipadress), pID);
            fixed (t_K3DeviceParam* ptrParam = &properties)
                ecode = K3GetDeviceParam(ID, ptrParam);

            // Example: a DiscrTime of 2,000,000 gives 1E9 / 2,000,000 = 500.
            FrequencyEEG = 1E9F / properties.DiscrTime;
            // Example: 8 channels give (8 + 1) << 2 = 36 bytes per frame; the shift keeps
            // frameSize a multiple of 4.
            frameSize = (((properties.ChannelsCount + 1) << 2));

        }

        /// <summary>
        /// The finalizer stops streaming and releases the handle of a recorder that was not
        /// disposed.
        /// </summary>
        ~KARDI3()
        {
            // Runs only when Dispose was not called first, since Dispose suppresses finalization.
            Dispose();
        }

        /// <summary>
        /// Stops streaming and releases the handle, so the recorder can be opened again.
        /// </summary>
        public unsafe void Dispose()
        {
            // Streaming is stopped before the handle is closed, and each result goes through
            // ecode.
            ecode = K3Stop(ID);
            fixed (uint* pID = &ID)
                ecode = K3DeviceClose(pID);
            // Keeps the finalizer from closing the handle a second time.
            GC.SuppressFinalize(this);
        }

        #endregion

        /// <summary>
        /// Requires InitReceiving first, because it pins receiveBuffer; the result holds one double
        /// array per channel with the rows delivered in this call.
        /// </summary>
        public unsafe Array[] AcheiveData(double duration)
        {
            // Capacity in bytes, four per int.
            uint size = (uint)(receiveBuffer.Length * 4);
            fixed (int* pBuffer = receiveBuffer)
            {
                ecode = K3GetData(ID, pBuffer, &size);
                // A reported size of uint.MaxValue is treated as no data, and null is returned.
                if (size == uint.MaxValue) return null;
                double[][] array = new double[properties.ChannelsCount][];
                var columns = 0;
                // Rows are the whole frames received, size / frameSize truncated: 3,600 bytes with
                // 36-byte frames give 100 rows, and 3,610 bytes also give 100.
                var rows = (int)(1.0 / frameSize * size);
                for (; columns < properties.ChannelsCount; columns++)
                {
                    array[columns] = new double[rows];
                    // Frames are interleaved, so channel c starts at int offset c of the first
                    // frame and then moves one frame per row; the extra int at the end of each
                    // frame is never read.
                    int* pArray = pBuffer + columns;
                    for (int row = 0; row < rows; ++row)
                    {
                        // A slot holding int.MaxValue becomes 0; any other raw value is multiplied
                        // by Resolution.
                        array[columns][row] = ((*pArray) == int.MaxValue) ? 0 : (*pArray * properties.Resolution);
                        // Steps one whole frame forward: frameSize/4 ints, re-expressed in bytes.
                        pArray = (int*)((byte*)pArray + (frameSize >> 2) * 4);
                    }
                }
                return array;
            }
        }



        /// <summary>
        /// Transmission start
        /// </summary>
        public void InitReceiving()
        {
            // Capacity in ints is rate × frameSize, four seconds of frames: 500 Hz and 36-byte
            // frames give 18,000 ints, 72,000 bytes, room for 2,000 frames.
            receiveBuffer = new int[(int)(1E9 / properties.DiscrTime * frameSize)];
            // Monitoring starts only after the buffer exists, so AcheiveData called after this has
            // somewhere to copy data.
            ecode = K3MonitorStart(ID, 0);
        }

        /// <summary>
        /// Transmission stop
        /// </summary>
        public void StopReceiving()
        {
            // Once the buffer is dropped, AcheiveData needs another InitReceiving before it can be
            // called.
            ecode = K3Stop(ID);
            receiveBuffer = null;
        }
    }
}
