namespace UT
{
    /// <summary>
    /// Small array helpers of the utility namespace.
    /// </summary>
    public static class Common
    {
        /// <summary>Exchanges the entries at i and j.</summary>
        public static void Swap(int[] array, int i, int j)
        {
            int tmp = array[i];
            array[i] = array[j];
            array[j] = tmp;
        }
    }
}
