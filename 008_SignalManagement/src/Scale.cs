/*
 * Turns a chart scale given in millimetres into a pixel factor using the static Dpi, and keeps a
 * display label for it. Dpi is shared by all instances and is read only when a Scale is
 * constructed.
 */
namespace SignalManagement
{
    using System.Globalization;

    public class Scale
    {
        public const double MmPerInch = 25.4;
        public static double Dpi = 96.0;

        public double Value { get; private set; }

        public string Label { get; private set; }

        public enum ScaleTypeEnum
        {
            Horizontal,
            Vertical
        }

        public Scale(double value, ScaleTypeEnum typeEnum)
        {
            switch (typeEnum)
            {
                case ScaleTypeEnum.Horizontal:
                {
                    Label = value.ToString(CultureInfo.CurrentCulture) + " mm/sec";
                    // Example: 25 mm/sec at 96 dpi gives 25*96/25.4, about 94.49.
                    Value = (value*Dpi)/MmPerInch;
                    break;
                }

                case ScaleTypeEnum.Vertical:
                {
                    Label = value.ToString(CultureInfo.CurrentCulture) + " mm/mV";
                    // Equals value*Dpi/25400. Example: 10 mm/mV at 96 dpi gives about 0.0378.
                    Value = Dpi/((1000.0*MmPerInch)/value);
                    break;
                }
            }
        }

        public override string ToString()
        {
            return Label;
        }
    }
}
