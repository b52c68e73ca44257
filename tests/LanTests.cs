using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading;
using SignalManagement.LAN;
using Xunit;

namespace GardeVex.Tests
{
    public class LanTests
    {
        /// <summary>Answers a GET on the server's port: the response's JSON and its Content-Type.</summary>
        internal static JsonElement Get(int port, string path, out string contentType)
        {
            using (var http = new HttpClient { Timeout = TimeSpan.FromSeconds(5) })
            {
                var response = http.GetAsync("http://127.0.0.1:" + port + path).Result;
                Assert.Equal(HttpStatusCode.OK, response.StatusCode);
                contentType = response.Content.Headers.ContentType?.ToString();
                return JsonDocument.Parse(response.Content.ReadAsStringAsync().Result).RootElement;
            }
        }

        internal static JsonElement Get(int port, string path)
        {
            return Get(port, path, out _);
        }

        /// <summary>The next connection to the listener; fails after 5 s rather than waiting for ever.</summary>
        internal static Socket Accept(TcpListener listener)
        {
            var accept = listener.AcceptSocketAsync();
            Assert.True(accept.Wait(5000), "no connection within 5 s");
            return accept.Result;
        }

        internal static void WaitFor(Func<bool> condition)
        {
            var clock = Stopwatch.StartNew();
            while (!condition() && clock.ElapsedMilliseconds < 5000) Thread.Sleep(20);
            Assert.True(condition());
        }

        /// <summary>Reads from the socket until the text has come, or 5 s have passed; gives all that came.</summary>
        internal static string Receive(Socket socket, string expected)
        {
            socket.ReceiveTimeout = 5000;
            var text = "";
            var buffer = new byte[1024];
            while (!text.Contains(expected))
            {
                var count = socket.Receive(buffer);
                if (count == 0) break;
                text += Encoding.UTF8.GetString(buffer, 0, count);
            }
            return text;
        }

        [Fact]
        public void CyborgHttpServerAnswersEachRouteWithTheJsonItBuilds()
        {
            var server = new CyborgHttpServer(0);
            server.Listen();
            try
            {
                var port = server.Port;
                // Without parameters the info route has nothing to say.
                Assert.Equal("false", Get(port, "/getinfo", out var contentType).GetProperty("result").GetString());
                Assert.Equal("text/json; charset=UTF-8", contentType);
                Assert.Equal("false", Get(port, "/whatever").GetProperty("result").GetString());

                server.SetParams(250, new[] { "C3", "C4" }, 1);
                var info = Get(port, "/getparams");
                Assert.Equal("true", info.GetProperty("result").GetString());
                Assert.Equal((250.0).ToString("F2"), info.GetProperty("frequency").GetString());
                Assert.Equal("2", info.GetProperty("channelAmount").GetString());
                Assert.Equal(new[] { "C3", "C4" }, info.GetProperty("channels").EnumerateArray().Select(c => c.GetProperty("name").GetString()));

                Assert.Equal("-1", Get(port, "/getlaststate").GetProperty("state").GetString());
                server.UpdatePortalState(1);
                server.UpdatePortalState(2);
                Assert.Equal("2", Get(port, "/getlaststate").GetProperty("state").GetString());
                var states = Get(port, "/getstate").GetProperty("states").EnumerateArray().ToArray();
                Assert.Equal(new[] { "1", "2" }, states.Select(s => s.GetProperty("state").GetString()));
                Assert.True(long.Parse(states[0].GetProperty("t").GetString()) <= long.Parse(states[1].GetProperty("t").GetString()));
                Assert.Empty(Get(port, "/getstate").GetProperty("states").EnumerateArray());

                server.AddData(new[] { new[] { 1e-6, -2e-6 }, new[] { 3e-6, 0 } });
                server.AddData(new[] { new[] { 5e-8 }, new[] { -1e-8 } });
                var data = Get(port, "/getdata");
                Assert.Equal("1", data.GetProperty("samples").GetString());
                var chunks = data.GetProperty("data").EnumerateArray().Select(c => c.GetProperty("d").EnumerateArray()
                    .Select(ch => ch.EnumerateArray().Select(v => v.GetInt32()).ToArray()).ToArray()).ToArray();
                Assert.Equal(new[] { new[] { 100, -200 }, new[] { 300, 0 } }, chunks[0]);
                Assert.Equal(new[] { new[] { 5 }, new[] { -1 } }, chunks[1]);
                var drained = Get(port, "/getdata");
                Assert.Equal("-1", drained.GetProperty("samples").GetString());
                Assert.Empty(drained.GetProperty("data").EnumerateArray());

                server.SetGenericValue("Alpha", 1.5);
                Assert.Equal("1.500", Get(port, "/?get=alpha").GetProperty("value").GetString());
                Assert.Equal("0", Get(port, "/?get=beta").GetProperty("value").GetString());
            }
            finally
            {
                server.Stop();
            }
        }

        internal static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        [Fact]
        public void TypicalExchangeSendsJsonToThePortItWasGivenAndDropsWhatComesWhileDisconnected()
        {
            var port = FreePort();
            var exchange = new TypicalExchange("127.0.0.1", port);
            Assert.False(exchange.Connected);
            exchange.SendJsonized("lost", "0");

            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            var other = new TcpListener(IPAddress.Loopback, 0);
            other.Start();
            try
            {
                using (var socket = Accept(listener))
                {
                    WaitFor(() => exchange.Connected);
                    exchange.SendJsonized("title", "value");
                    exchange.Send("{\"raw\":\"1\"}");
                    Assert.Equal("{\"title\":\"value\"}{\"raw\":\"1\"}", Receive(socket, "{\"raw\":\"1\"}"));
                }
                listener.Stop();

                // A later port takes the link there.
                exchange.Port = ((IPEndPoint)other.LocalEndpoint).Port;
                using (var socket = Accept(other))
                {
                    WaitFor(() => exchange.Connected);
                    exchange.SendJsonized("moved", "yes");
                    Assert.Equal("{\"moved\":\"yes\"}", Receive(socket, "}"));
                }
            }
            finally
            {
                exchange.Exchanger.Disconnect();
                listener.Stop();
                other.Stop();
            }
        }
    }
}
