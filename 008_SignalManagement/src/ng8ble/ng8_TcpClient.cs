using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace ng8ble
{
    /// <summary>
    /// TCP link to the NG8 helper program (QtNp8g) on this machine. From its construction the
    /// client keeps connecting to Port on loopback until the helper answers, and again after the
    /// helper goes away. The lines "START rate" and "STOP" switch the stream; the helper answers
    /// with one line per block: the channels separated by ';', each channel's samples in volts
    /// separated by spaces.
    /// </summary>
    public class ng8_TcpClient : IDisposable
    {
        /// <summary>The port the helper listens on.</summary>
        public static int Port = 5810;

        private readonly object _lock = new object();
        private TcpClient _client;
        private StreamWriter _writer;
        private int _rate;
        private volatile bool _disposed;

        public ng8_TcpClient()
        {
            new Thread(Run) { Name = "ng8", IsBackground = true }.Start();
        }

        public bool _IsConnected { get; private set; }

        public event SamplesEventHandler samplesEvent;

        /// <summary>Asks for samples at the rate in Hz, now or as soon as the helper answers.</summary>
        public void Start(int rate)
        {
            _rate = rate;
            Send("START " + rate);
        }

        public void Stop()
        {
            _rate = 0;
            Send("STOP");
        }

        public void Dispose()
        {
            _disposed = true;
            lock (_lock)
                _client?.Close();
        }

        private void Send(string line)
        {
            lock (_lock)
            {
                try
                {
                    _writer?.WriteLine(line);
                }
                catch (Exception e) when (e is IOException || e is ObjectDisposedException)
                {
                }
            }
        }

        private void Run()
        {
            while (!_disposed)
            {
                try
                {
                    using (var client = new TcpClient())
                    {
                        client.Connect("127.0.0.1", Port);
                        var stream = client.GetStream();
                        lock (_lock)
                        {
                            if (_disposed) return;
                            _client = client;
                            _writer = new StreamWriter(stream, Encoding.ASCII) { AutoFlush = true, NewLine = "\n" };
                        }
                        _IsConnected = true;
                        if (_rate > 0) Send("START " + _rate);
                        var reader = new StreamReader(stream, Encoding.ASCII);
                        string line;
                        while ((line = reader.ReadLine()) != null)
                            samplesEvent?.Invoke(this, Parse(line));
                    }
                }
                catch (Exception e) when (e is SocketException || e is IOException || e is ObjectDisposedException)
                {
                }
                lock (_lock)
                {
                    _client = null;
                    _writer = null;
                }
                _IsConnected = false;
                if (!_disposed) Thread.Sleep(500);
            }
        }

        private static double[][] Parse(string line)
        {
            return line.Split(';')
                .Select(channel => channel.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(value => double.Parse(value, CultureInfo.InvariantCulture)).ToArray())
                .ToArray();
        }
    }
}
