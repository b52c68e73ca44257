/*
 * Static shortcut to the portal exchange held by the ExchangeModel singleton. It sends plain text
 * or a key/value pair as JSON and exposes the underlying text exchanger.
 */
using GardeVex.LanExchange;

namespace SignalManagement.LAN
{
    public static class PortalExchange
    {
        public static void Send(string value)
        {
            ExchangeModel.Instance.PortalExchange.Send(value);
        }

        /// <summary>
        /// Отправить в формате json title:value
        /// </summary>
        /// <param name="key"></param>
        /// <param name="value"></param>
        public static void Send(string key, string value)
        {
            ExchangeModel.Instance.PortalExchange.SendJsonized(key, value);
        }

        public static LanTextExchanger Exchanger
        {
            get { return ExchangeModel.Instance.PortalExchange.Exchanger; }
        }
    }
}
