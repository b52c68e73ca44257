/*
 * Holds the selectable chart scales and converts their values from millimetres to screen pixels at
 * 96 pixels per inch: horizontal entries become pixels per second and vertical entries pixels per
 * microvolt. Both arrays are public and are indexed by the choice numbers passed to
 * EDFData.UpdateVisualData.
 */
namespace edfLib
{
    /// <summary>
    /// Контейнер, содержащий вертикальные и горизонтальные шкалы для построения графика
    /// </summary>
    public class ScalesContainer
    {
        public struct ScaleDefinition
        {
            public string Label;
            public double Value;

            public ScaleDefinition(string label, double scale)
            {
                Label = (string)label.Clone();
                this.Value = scale;
            }
        }
        public ScaleDefinition[] VerticalScales;
        public ScaleDefinition[] HorizontalScales;

        public ScalesContainer()
        {
            HorizontalScales = new ScaleDefinition[]{
                new ScaleDefinition("2 мм/сек",2.0),
                new ScaleDefinition("5 мм/сек",5.0),
                new ScaleDefinition("10 мм/сек",10.0),
                new ScaleDefinition("15 мм/сек",15.0),
                new ScaleDefinition("30 мм/сек",30.0),
                new ScaleDefinition("60 мм/сек",60.0),
                new ScaleDefinition("120 мм/сек",120.0),
                new ScaleDefinition("240 мм/сек",240.0)
            };
            VerticalScales = new ScaleDefinition[]{
                new ScaleDefinition("0.1 мкВ/мм",0.1),
                new ScaleDefinition("0.01 мкВ/мм",0.01),
                new ScaleDefinition("1 мкВ/мм",1.0),
                new ScaleDefinition("2 мкВ/мм",2.0),
                new ScaleDefinition("5 мкВ/мм",5.0),
                new ScaleDefinition("7 мкВ/мм",7.0),
                new ScaleDefinition("10 мкВ/мм",10.0),
                new ScaleDefinition("20 мкВ/мм",20.0),
                new ScaleDefinition("50 мкВ/мм",50.0),
                new ScaleDefinition("70 мкВ/мм",70.0),
                new ScaleDefinition("100 мкВ/мм",100.0),
                new ScaleDefinition("200 мкВ/мм",200.0),
                new ScaleDefinition("500 мкВ/мм",500.0),
                new ScaleDefinition("700 мкВ/мм",700.0)
            };
            for (int i = 0; i < HorizontalScales.Length; i++)
            {
                // Millimetres per second divided by 25.4 mm per inch, then times 96: 10 mm/s
                // becomes about 37.8 px/s. Each struct element is changed in place in the array.
                HorizontalScales[i].Value /= 25.4;
                HorizontalScales[i].Value *= 96.0;
            }
            for (int i = 0; i < VerticalScales.Length; i++)
            {
                // A µV/mm scale is first inverted to inches per µV: 10 µV/mm gives 1/254, and
                // times 96 that is about 0.378 px/µV. The entries keep the order listed above,
                // which is not sorted, so a choice index maps to that order.
                VerticalScales[i].Value = 1.0 / (VerticalScales[i].Value * 25.4);
                VerticalScales[i].Value *= 96.0;

            }
        }
    }
}
