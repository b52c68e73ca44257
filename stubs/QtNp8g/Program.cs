// Stand-in for QtNp8g, the helper program that links the NG8 amplifier to the Portal (Ng8Items
// starts it from a QtNp8g folder beside the program). No amplifier is attached: it listens on
// loopback (port from the first argument, else the client's default) and, between "START rate"
// and "STOP" from the client, sends 8 channels of sines (channel k at k Hz, 20 µV) at that rate,
// one line per block in the form ng8_TcpClient reads.
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace QtNp8g
{
    public static class Program
    {
        public const int Channels = 8;
        public const int BlockMs = 40;

        public static void Main(string[] args)
        {
            var listener = new TcpListener(IPAddress.Loopback, args.Length > 0 ? int.Parse(args[0]) : 5810);
            listener.Start();
            Serve(listener);
        }

        /// <summary>Serves one client after another until the listener is stopped.</summary>
        public static void Serve(TcpListener listener)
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
                using (client)
                {
                    try
                    {
                        ServeClient(client.GetStream());
                    }
                    catch (IOException)
                    {
                    }
                }
            }
        }

        private static void ServeClient(NetworkStream stream)
        {
            var gate = new object();
            var rate = 0;
            var open = true;
            long sent = 0;
            var clock = new Stopwatch();
            var reader = new StreamReader(stream, Encoding.ASCII);
            var writer = new StreamWriter(stream, Encoding.ASCII) { AutoFlush = true, NewLine = "\n" };
            new Thread(() =>
            {
                try
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        var words = line.Split(' ');
                        lock (gate)
                        {
                            rate = words[0] == "START" ? int.Parse(words[1]) : 0;
                            sent = 0;
                            clock.Restart();
                        }
                    }
                }
                catch (IOException)
                {
                }
                lock (gate) open = false;
            }) { IsBackground = true }.Start();

            while (true)
            {
                Thread.Sleep(BlockMs);
                string block = null;
                lock (gate)
                {
                    if (!open) return;
                    if (rate <= 0) continue;
                    var due = (long)(clock.Elapsed.TotalSeconds * rate);
                    if (due > sent)
                    {
                        var first = sent;
                        block = string.Join(";", Enumerable.Range(1, Channels).Select(hz => string.Join(" ",
                            Enumerable.Range(0, (int)(due - first)).Select(i =>
                                (20e-6 * Math.Sin(2 * Math.PI * hz * (first + i) / rate)).ToString("R", CultureInfo.InvariantCulture)))));
                        sent = due;
                    }
                }
                if (block != null) writer.WriteLine(block);
            }
        }
    }
}
