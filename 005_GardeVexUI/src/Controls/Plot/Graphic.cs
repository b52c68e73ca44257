/*
 * Holds one plotted series: its points kept sorted by X, its running Y and X bounds, and the pen,
 * hair pen and brush derived from its colour and thickness. AddPoint inserts or replaces a point
 * in X order, widens the bounds and can raise PointAdded; Clear empties the points and resets the
 * bounds. Every property setter raises PropertyChanged through EventHelper.Call, and Color and
 * Thickness also rebuild the drawing objects.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows;
using GardeVex.Classes;
using GardeVex.Classes.EventArguments;
using Brush = System.Drawing.Brush;
using Color = System.Drawing.Color;
using Pen = System.Drawing.Pen;
using Image = System.Drawing.Image;
using Point = System.Windows.Point;

namespace GardeVex.UI.Controls.Plot
{
    /// <summary>Класс для хранения информации о графике</summary>
    public class Graphic : INotifyPropertyChanged
    {
        #region Доступ к членам для быстроты доступа

        private bool _showGraphic = true;
        /// <summary>Отображать ли график</summary>
        public bool ShowGraphic
        {
            get { return _showGraphic; }
            set
            {
                _showGraphic = value;
                ChangedProperty("ShowGraphic");
            }
        }

        private bool _showPoints = true;
        /// <summary>Отображать ли точки</summary>
        public bool ShowPoints
        {
            get { return _showPoints; }
            set
            {
                _showPoints = value;
                ChangedProperty("ShowPoints");
            }
        }

        private Color _color = Color.Blue;
        /// <summary>Цвет линии</summary>
        public Color Color
        {
            get { return _color; }
            set
            {
                _color = value;
                ChangedProperty("Color");
                RecalcColor();
            }
        }

        private int _thickness = 1;
        /// <summary>Толщина линии</summary>
        public int Thickness
        {
            get { return _thickness; }
            set
            {
                // Thickness is clamped to 1..100 before the pen is rebuilt.
                if (value < 1) { value = 1; }
                if (value > 100) { value = 100; }
                _thickness = value;
                ChangedProperty("Thickness");
                RecalcColor();
            }
        }

        /// <summary>Пересчитать цвет и перо</summary>
        internal void RecalcColor()
        {
            // Pen uses the current Thickness, HairPen the default one-pixel width, and Brush the
            // plain colour; new objects replace the old ones on every Color or Thickness change.
            Pen = new Pen(Color, Thickness);
            HairPen = new Pen(Color);
            Brush = new SolidBrush(Color);
        }

        public Pen Pen;
        public Pen HairPen;
        public Brush Brush;

        private string _name;
        /// <summary>Текст, отображаемый в легенде</summary>
        public string Name
        {
            get { return _name; }
            set
            {
                _name = value;
                ChangedProperty("Name");
            }
        }
        /// <summary>Стиль точек на графике</summary>
        public enum PointTipStyle
        {
            None,
            EmptyCircle,
            FilledCircle,
            Square,
            EmptySquare,
            Cross,
            Dot,
        }

        private PointTipStyle _pointStyle;
        /// <summary>Стиль точек на графике</summary>
        public PointTipStyle PointStyle
        {
            get { return _pointStyle; }
            set
            {
                _pointStyle = value;
                ChangedProperty("PointStyle");
            }
        }

        /// <summary>
        /// Point list kept in ascending X order by AddPoint; assigning Points directly skips that
        /// ordering and leaves the bounds unchanged.
        /// </summary>
        List<Point> _points = new List<Point>();

        /// <summary>Точки графика</summary>
        public List<Point> Points
        {
            get { return _points; }
            set
            {
                _points = value;
                ChangedProperty("Points");
            }
        }

        /// <summary>
        /// Raised by AddPoint when callEvent is true, carrying the point that was added or that
        /// replaced an existing one.
        /// </summary>
        public event EventHandler<CustomEventArgs<Point>> PointAdded;

        /// <summary>
        /// The Y bounds start at opposite extremes so the first AddPoint sets both of them to its
        /// y.
        /// </summary>
        double _yMinimum = double.MaxValue;
        double _yMaximum = double.MinValue;

        /// <summary>
        /// XMinimum is only ever set by Clear, to 0; AddPoint never changes it.
        /// </summary>
        double _xMaximum = 0;
        double _xMinimum = 0;
        #endregion

        #region Конструкторы

        /// <summary>Создает новый график</summary>
        /// <param name="color">Цвет</param>
        /// <param name="name">Имя (будет в легенде)</param>
        /// <param name="thickness">Толщина линии</param>
        /// <param name="style">Стиль точки</param>
        public Graphic(Color color, string name = "", int thickness = 1, PointTipStyle style = PointTipStyle.None)
        {
            // The Color setter builds the drawing objects with the default thickness of 1; setting
            // Thickness then rebuilds them at the given width, and Clear starts the series with no
            // points and reset bounds.
            Color = color;
            Name = name;
            Thickness = thickness;
            PointStyle = style;
            RecalcColor();
            Clear();
        }

        #endregion

        #region Методы

        /// <summary>Добавляет точку графика</summary>
        /// <param name="x">координата x</param>
        /// <param name="y">координата y</param>
        public void AddPoint(double x, double y, bool callEvent = true)
        {
            // Scans from the last point backwards for the last point with X <= x: an equal X gets
            // its Y replaced, otherwise the new point is inserted right after it. Example: with X
            // values 1, 3, 5, x = 4 is inserted at index 2, giving 1, 3, 4, 5; x = 0 finds no such
            // point and goes to the front.
            int count = Points.Count;
            Point p = new Point(x, y);
            if (count > 0)
            {
                int position = count;
                bool added = false;
                for (int i = count - 1; i >= 0; i--)
                {
                    Point point = Points[i];
                    if (point.X <= x)
                    {
                        if (point.X == x)
                        {
                            Points[i] = new Point(x, y);
                        }
                        else
                        {
                            Points.Insert(position, p);
                        }
                        added = true;
                        break;
                    }
                    else
                    {
                        position = i;
                    }
                }
                if (!added)
                {
                    Points.Insert(0, p);
                }
            }
            else
            {
                Points.Add(p);
            }
            // Bounds only widen: a replaced point's old y still counts, and only Clear resets
            // them.
            if (YMinimum > y) { YMinimum = y; }
            if (YMaximum < y) { YMaximum = y; }
            if (XMaximum < x) { XMaximum = x; }
            if (callEvent)
            {
                if (PointAdded != null)
                {
                    PointAdded(this, new CustomEventArgs<Point>(p));
                }
            }
        }
        #endregion

        #region INotifyPropertyChanged Members

        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        public void ChangedProperty(string name)
        {
            EventHelper.Call(PropertyChanged, this, new PropertyChangedEventArgs(name));
        }


        /// <summary>
        /// Resets the Y bounds to opposite extremes and the X bounds to 0 so the next AddPoint sets
        /// them afresh.
        /// </summary>
        public void Clear()
        {
            Points.Clear();
            YMaximum = Double.MinValue;
            YMinimum = Double.MaxValue;
            XMinimum = 0;
            XMaximum = 0;
        }
        #endregion

        #region Публичные члены
        public double YMinimum
        {
            get { return _yMinimum; }
            set
            {
                _yMinimum = value;
                ChangedProperty("YMinimum");
            }
        }

        public double YMaximum
        {
            get { return _yMaximum; }
            set
            {
                _yMaximum = value;
                ChangedProperty("YMaximum");
            }
        }

        public double XMaximum
        {
            get { return _xMaximum; }
            set
            {
                _xMaximum = value;
                ChangedProperty("XMaximum");
            }
        }

        public double XMinimum
        {
            get { return _xMinimum; }
            set
            {
                _xMinimum = value;
                ChangedProperty("XMinimum");
            }
        }
        #endregion
    }
}
