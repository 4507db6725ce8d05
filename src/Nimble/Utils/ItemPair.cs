namespace Nimble.Utils
{
    /// <summary>
    /// Two values kept together.
    /// </summary>
    public sealed class ItemPair<T1, T2>
    {
        private readonly T1 first;
        private readonly T2 second;

        public ItemPair(T1 first, T2 second)
        {
            this.first = first;
            this.second = second;
        }

        /// <summary>
        /// Returns the first value.
        /// </summary>
        public T1 GetFirst() { return first; }

        /// <summary>
        /// Returns the second value.
        /// </summary>
        public T2 GetSecond() { return second; }
    }
}
