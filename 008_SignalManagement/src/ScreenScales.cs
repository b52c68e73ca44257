namespace SignalManagement
{
    /// <summary>
    /// How a signal view maps signals to the screen: pixels per second and pixels per microvolt,
    /// as Scale converts them (25 mm/s and 10 mm/mV to start with).
    /// </summary>
    public class ScreenScales
    {
        public ScreenScales()
        {
            HorizontalScale = new Scale(25, Scale.ScaleTypeEnum.Horizontal).Value;
            VerticalScale = new Scale(10, Scale.ScaleTypeEnum.Vertical).Value;
        }

        public double HorizontalScale { get; set; }
        public double VerticalScale { get; set; }
    }
}
