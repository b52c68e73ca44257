using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace GardeVex.LanExchange.HttpServer
{
    /// <summary>
    /// A small HTTP/1.0 server: a TcpListener on the port, one request per connection, each read
    /// and answered on its own thread by HandleGetRequest or HandlePostRequest.
    /// </summary>
    public abstract class HttpServer
    {
        private TcpListener _listener;

        protected HttpServer(int port)
        {
            Port = port;
            ContentType = "text/html; charset=UTF-8";
        }

        /// <summary>The port listened on; a server made with 0 gets a free one when it starts.</summary>
        public int Port { get; private set; }

        /// <summary>The Content-Type of every answer.</summary>
        public string ContentType { get; set; }

        /// <summary>Starts listening on every network interface and serving on a background thread.</summary>
        public void Listen()
        {
            if (_listener != null) return;
            var listener = new TcpListener(IPAddress.Any, Port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            _listener = listener;
            new Thread(() =>
            {
                while (true)
                {
                    TcpClient client;
                    try
                    {
                        client = listener.AcceptTcpClient();
                    }
                    catch (Exception e) when (e is SocketException || e is ObjectDisposedException || e is InvalidOperationException)
                    {
                        return;
                    }
                    new Thread(new HttpProcessor(client, this).Process) { IsBackground = true }.Start();
                }
            }) { Name = "HTTP server", IsBackground = true }.Start();
        }

        public void Stop()
        {
            _listener?.Stop();
            _listener = null;
        }

        public abstract void HandleGetRequest(HttpProcessor p);

        public abstract void HandlePostRequest(HttpProcessor p, StreamReader inputData);
    }
}
