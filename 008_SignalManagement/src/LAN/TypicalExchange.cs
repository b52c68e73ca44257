/*
 * Keeps a client-side UTF-8 text link to a LAN address and re-raises its connection changes as
 * ConnectedChanged. The constructor sets the port field and then the IP property, so the exchanger
 * is created and started during construction. Later IP or Port assignments move the existing
 * exchanger to the new address.
 */
using System;
using System.Net.Sockets;
using System.Text;
using GardeVex.Classes;
using GardeVex.Classes.EventArguments;
using GardeVex.LanExchange;

namespace SignalManagement.LAN
{
    /// <summary>
    /// Класс обмена типовой (осуществляет обмен с приложениями клиента и предметной области)
    /// </summary>
    public class TypicalExchange
    {
        private LanTextExchanger _exchanger;
        private int _port = 8878;
        private string _ip = "127.0.0.1";

        public TypicalExchange(string ip, int port)
        {
            // Set on the field before IP so that the rebuild triggered by the IP setter already
            // uses the given port.
            _port = port;
            IP = ip;
        }

        public event EventHandler<CustomEventArgs<bool>> ConnectedChanged;

        public LanTextExchanger Exchanger
        {
            get { return _exchanger; }
            set
            {
                // Detaches from a replaced exchanger so that its connection events no longer reach
                // this object.
                if (_exchanger != null) _exchanger.OnConnectedChanged -= _exchanger_OnConnectedChanged;

                _exchanger = value;

                if (_exchanger != null) _exchanger.OnConnectedChanged += _exchanger_OnConnectedChanged;
            }
        }

        private void _exchanger_OnConnectedChanged(object sender, EventArgs e)
        {
            // Reports false when no exchanger is present.
            EventHelper.Call(ConnectedChanged, this, new CustomEventArgs<bool>(Exchanger?.Connected ?? false));
        }

        public string IP
        {
            get { return _ip; }
            set
            {
                _ip = value;
                RebuildExchange();
            }
        }

        public int Port
        {
            get { return _port; }
            set
            {
                _port = value;
                RebuildExchange();
            }
        }

        public bool Connected
        {
            get { return Exchanger != null && Exchanger.Connected; }
        }

        private void RebuildExchange()
        {
            if (Exchanger == null)
            {
                // Created once, on the first IP or Port assignment, at the address and port given.
                Exchanger = new LanTextExchanger("127.0.0.1", 1000, 1024) { IP = _ip, Port = _port, IsServer = false };
                Exchanger.DefautEncoding = Encoding.UTF8;
                Exchanger.GotServer += Exchanger_GotServer;
                Exchanger.Connect(false);
            }
            else
            {
                // Later changes update the existing exchanger's address; it reconnects there.
                Exchanger.Port = Port;
                Exchanger.IP = IP;
            }
        }

        public void Send(string str)
        {
            // Messages sent while disconnected are dropped without error.
            if(Exchanger.Connected)
                Exchanger.Send(str, null);
        }

        /// <summary>
        /// Отправить в формате json title:value
        /// </summary>
        /// <param name="title"></param>
        /// <param name="value"></param>
        public void SendJsonized(string title, string value)
        {
            // For title "state" and value "on" this builds {"state":"on"}.
            var str = "{\"" + title + "\":\"" + value + "\"}";
            Send(str);
        }

        /// <summary>
        /// Only logs the server connection to the project console. Connection state reaches
        /// subscribers through ConnectedChanged instead.
        /// </summary>
        private static void Exchanger_GotServer(object sender, EventArgs e)
        {
            ProjectConsole.AddEntry("Connected to server", "LAN");
        }
    }
}
