namespace GardeVex.Mathematics.Filters
{
    /// <summary>
    /// A stateful filter: each call goes on from the state the previous call left, so a stream
    /// filtered block by block gives the same samples as the whole stream filtered at once.
    /// </summary>
    public interface IFilter
    {
        /// <summary>Filters data in place.</summary>
        void Process(ref double[] data);

        /// <summary>
        /// Filters the first count samples of input into output (made when null); a count of -1
        /// means the whole input.
        /// </summary>
        void Process(ref double[] input, ref double[] output, int count);
    }
}
