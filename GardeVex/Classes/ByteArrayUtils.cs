namespace GardeVex.Classes
{
    public static class ByteArrayUtils
    {
        /// <summary>
        /// Index of the first occurrence of needle that lies wholly within count bytes of array from
        /// start, or -1.
        /// </summary>
        public static int Find(byte[] array, byte[] needle, int start, int count)
        {
            int last = start + count - needle.Length;
            for (int i = start; i <= last; i++)
            {
                int j = 0;
                while (j < needle.Length && array[i + j] == needle[j])
                    j++;
                if (j == needle.Length)
                    return i;
            }
            return -1;
        }
    }
}
