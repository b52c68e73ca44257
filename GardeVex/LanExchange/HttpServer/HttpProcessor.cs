using System;
using System.IO;
using System.Net.Sockets;
using System.Text;

namespace GardeVex.LanExchange.HttpServer
{
    /// <summary>
    /// One connection of an HttpServer: reads the request line and headers, hands GET and POST
    /// requests (with a reader at the body) to the server, and sends what the handler wrote to
    /// outputStream.
    /// </summary>
    public class HttpProcessor
    {
        private readonly TcpClient _client;
        private readonly HttpServer _server;

        public string http_method;
        public string http_url;
        public StreamWriter outputStream;

        public HttpProcessor(TcpClient client, HttpServer server)
        {
            _client = client;
            _server = server;
        }

        public void Process()
        {
            using (_client)
            {
                try
                {
                    var stream = _client.GetStream();
                    var input = new StreamReader(stream, Encoding.UTF8);
                    outputStream = new StreamWriter(stream, new UTF8Encoding(false));
                    var request = (input.ReadLine() ?? "").Split(' ');
                    if (request.Length < 3) return;
                    http_method = request[0].ToUpperInvariant();
                    http_url = request[1];
                    while (!string.IsNullOrEmpty(input.ReadLine()))
                    {
                    }
                    if (http_method == "GET")
                        _server.HandleGetRequest(this);
                    else if (http_method == "POST")
                        _server.HandlePostRequest(this, input);
                    else
                        outputStream.Write("HTTP/1.0 501 Not Implemented\r\nConnection: close\r\n\r\n");
                    outputStream.Flush();
                }
                catch (Exception e)
                {
                    // One failed request ends its own connection only.
                    if (!(e is IOException)) Console.WriteLine(e);
                }
            }
        }

        /// <summary>Writes the header of a successful answer, with the server's ContentType.</summary>
        public void WriteSuccess()
        {
            outputStream.Write("HTTP/1.0 200 OK\r\nContent-Type: " + _server.ContentType + "\r\nConnection: close\r\n\r\n");
        }
    }
}
