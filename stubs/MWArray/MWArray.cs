// Replacement for the MATLAB Runtime's .NET arrays (MathWorks.MATLAB.NET.Arrays), written for this
// program: only the members the PortalEngine façade and its wrapper use. The arrays hold real data;
// MWMCR.cs is the stand-in for the runtime itself.
using System;

namespace MathWorks.MATLAB.NET.Arrays
{
    /// <summary>A MATLAB array: a two-dimensional block of numbers or characters, indexed from 1.</summary>
    public class MWArray
    {
        protected readonly Array Data;

        protected MWArray(Array data)
        {
            Data = data;
        }

        public static implicit operator MWArray(string text)
        {
            var chars = new char[1, text.Length];
            for (int i = 0; i < text.Length; i++) chars[0, i] = text[i];
            return new MWArray(chars);
        }

        public static implicit operator MWArray(int value)
        {
            return new MWNumericArray(new double[,] { { value } });
        }

        /// <summary>
        /// The element at (row, column), or at a column-major linear index, both from 1, as a
        /// 1x1 array.
        /// </summary>
        public MWArray this[params int[] indices]
        {
            get
            {
                int rows = Data.GetLength(0);
                int row, column;
                if (indices.Length == 1)
                {
                    row = (indices[0] - 1) % rows;
                    column = (indices[0] - 1) / rows;
                }
                else
                {
                    row = indices[0] - 1;
                    column = indices[1] - 1;
                }
                var element = Array.CreateInstance(Data.GetType().GetElementType(), 1, 1);
                element.SetValue(Data.GetValue(row, column), 0, 0);
                return element is double[,] numbers ? new MWNumericArray(numbers) : new MWArray(element);
            }
        }

        /// <summary>A copy of the data: double[,] for numbers, char[,] for text.</summary>
        public Array ToArray()
        {
            return (Array)Data.Clone();
        }
    }

    /// <summary>A MATLAB array of doubles.</summary>
    public class MWNumericArray : MWArray
    {
        internal MWNumericArray(double[,] data) : base((double[,])data.Clone())
        {
        }

        /// <summary>A row vector.</summary>
        public static implicit operator MWNumericArray(double[] row)
        {
            var data = new double[1, row.Length];
            for (int i = 0; i < row.Length; i++) data[0, i] = row[i];
            return new MWNumericArray(data);
        }

        public static implicit operator MWNumericArray(double[,] data)
        {
            return new MWNumericArray(data);
        }
    }
}
