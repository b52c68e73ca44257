using System.Windows.Forms;
using System.Drawing;

namespace edfLib
{
    /// <summary>
    /// Класс, хранящий параметры графика
    /// </summary>
    public struct ViewParams
    {
        /// <summary>
        /// 96 - соответственно мера 96 точек на дюйм
        /// </summary>
        public double HorizontalScale, //96 - соответственно мера 96 точек на дюйм
               VerticalScale;
        /// <summary>
        /// стартовая позиция кривой
        /// </summary>
        public int PositionOfSignal; 
        public double CorrectionFactor;
        public double SamplesPerScreen;
        public Color Color;
        public ViewParams(double correctionFactor, double horScale, double vertScale, int posSig, double samplesPerScreen, Color color)
        {
            this.CorrectionFactor = correctionFactor;
            // CorrectionFactor is applied here and in SetScales. UpdateVisualData assigns both
            // fields directly, without it.
            HorizontalScale = horScale * this.CorrectionFactor;
            VerticalScale = (vertScale) * this.CorrectionFactor;
            PositionOfSignal = posSig;
            SamplesPerScreen = samplesPerScreen;
            this.Color = color;
        }
        /// <summary>
        /// Метод, обновляющий размер экрана
        /// </summary>
        /// <param name="screenWidth"></param>
        public void UpdateScreenWidth(double screenWidth)
        {
            // For example, 1000 px at 0.227 px per sample gives about 4400 samples. This is a
            // struct, so calling it on a copy leaves the array element unchanged.
            SamplesPerScreen = screenWidth / HorizontalScale;
        }
        /// <summary>
        /// Метод, обнолвяющий шкалы
        /// </summary>
        /// <param name="horizontal">Значение ГОРИЗОНТАЛЬНОЙ шкалы - в МИРОВЫХ координатах</param>
        /// <param name="vertical">Значение ВЕРТИКАЛЬНОЙ шкалы - в МИРОВЫХ координатах</param>
        public void SetScales(double horizontal, double vertical)
        {
            HorizontalScale = horizontal * CorrectionFactor;
            VerticalScale = vertical * CorrectionFactor;
        }
    }
}
