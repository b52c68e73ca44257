using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using GardeVex.Classes.EventArguments;

namespace GardeVex.LanExchange
{
    /// <summary>
    /// A TCP link that sends text to one peer. As a client it keeps trying IP:Port until a server
    /// answers, and again after the link is lost; as a server it listens on Port and takes one
    /// client at a time. Changing IP or Port drops the link, which then comes back at the new
    /// address. What the peer sends is read only to notice when it goes away.
    /// </summary>
    public class LanTextExchanger
    {
        private const int RetryMs = 500;
        private readonly object _lock = new object();
        private readonly int _bufferSize;
        private string _ip;
        private int _port;
        private Thread _thread;
        private TcpListener _listener;
        private TcpClient _client;
        private bool _connected;

        public LanTextExchanger(string ip, int port, int bufferSize)
        {
            _ip = ip;
            _port = port;
            _bufferSize = bufferSize;
            DefautEncoding = Encoding.UTF8;
        }

        /// <summary>Raised when a client has reached its server.</summary>
        public event EventHandler GotServer;
        public event EventHandler OnConnectedChanged;

        public bool IsServer { get; set; }
        public Encoding DefautEncoding { get; set; }

        public string IP
        {
            get { return _ip; }
            set
            {
                if (value == _ip) return;
                _ip = value;
                DropLink();
            }
        }

        public int Port
        {
            get { return _port; }
            set
            {
                if (value == _port) return;
                _port = value;
                DropLink();
            }
        }

        public bool Connected
        {
            get { return _connected; }
            private set
            {
                if (value == _connected) return;
                _connected = value;
                EventHelper.Call(OnConnectedChanged, this);
            }
        }

        /// <summary>Starts the link in the background; with wait, returns once it is connected.</summary>
        public void Connect(bool wait)
        {
            lock (_lock)
            {
                if (_thread == null)
                {
                    _thread = new Thread(Run) { Name = "LAN text link", IsBackground = true };
                    _thread.Start(_thread);
                }
            }
            while (wait && !Connected && _thread != null) Thread.Sleep(10);
        }

        /// <summary>Ends the link; Connect starts it again.</summary>
        public void Disconnect()
        {
            lock (_lock) _thread = null;
            DropLink();
        }

        /// <summary>Sends the text in the given encoding, or DefautEncoding; without a link it is dropped.</summary>
        public void Send(string text, Encoding encoding)
        {
            var bytes = (encoding ?? DefautEncoding).GetBytes(text);
            lock (_lock)
            {
                try
                {
                    _client?.GetStream().Write(bytes, 0, bytes.Length);
                }
                catch (Exception e) when (e is SocketException || e is System.IO.IOException || e is ObjectDisposedException || e is InvalidOperationException)
                {
                }
            }
        }

        private bool Running(object thread)
        {
            lock (_lock) return _thread == thread;
        }

        private void DropLink()
        {
            lock (_lock)
            {
                _client?.Close();
                _listener?.Stop();
            }
        }

        private void Run(object thread)
        {
            var buffer = new byte[_bufferSize];
            while (Running(thread))
            {
                TcpClient client = null;
                try
                {
                    if (IsServer)
                    {
                        var listener = new TcpListener(IPAddress.Any, _port);
                        lock (_lock) _listener = listener;
                        listener.Start();
                        try
                        {
                            client = listener.AcceptTcpClient();
                        }
                        finally
                        {
                            listener.Stop();
                        }
                    }
                    else
                    {
                        client = new TcpClient();
                        client.Connect(_ip, _port);
                    }
                    lock (_lock)
                    {
                        if (_thread != thread) continue;
                        _client = client;
                    }
                    Connected = true;
                    if (!IsServer) EventHelper.Call(GotServer, this);
                    var stream = client.GetStream();
                    while (stream.Read(buffer, 0, buffer.Length) > 0)
                    {
                    }
                }
                catch (Exception e) when (e is SocketException || e is System.IO.IOException || e is ObjectDisposedException || e is InvalidOperationException || e is ArgumentException)
                {
                    // An address or port that can't be used is retried like a server that does not answer.
                }
                finally
                {
                    bool current;
                    lock (_lock)
                    {
                        client?.Close();
                        current = _client == client;
                        if (current) _client = null;
                    }
                    // A link replaced in the meantime keeps its own state.
                    if (current) Connected = false;
                }
                if (Running(thread)) Thread.Sleep(RetryMs);
            }
        }
    }
}
