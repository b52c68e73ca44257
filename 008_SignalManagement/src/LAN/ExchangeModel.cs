namespace SignalManagement.LAN
{
    /// <summary>
    /// The program's network links. PortalExchange sends the portal's results as JSON text to the
    /// client application at PortalAddress:PortalPort, set before the first use of Instance.
    /// </summary>
    public class ExchangeModel
    {
        public static string PortalAddress = "127.0.0.1";
        public static int PortalPort = 8878;

        private static ExchangeModel _instance;

        private ExchangeModel()
        {
            PortalExchange = new TypicalExchange(PortalAddress, PortalPort);
        }

        public static ExchangeModel Instance
        {
            get { return _instance ?? (_instance = new ExchangeModel()); }
        }

        public TypicalExchange PortalExchange { get; private set; }
    }
}
