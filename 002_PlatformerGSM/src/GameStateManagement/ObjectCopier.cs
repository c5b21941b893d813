namespace GameStateManagement
{
    /// <summary>
    /// For reference types Clone returns null, and for value types a zeroed value, never a copy of
    /// source.
    /// </summary>
    public static class ObjectCopier
    {
        /// <summary>
        /// Returns the default value of the type; no copy is made.
        /// </summary>
        /// <typeparam name="T">The type of object being copied.</typeparam>
        /// <param name="source">The object instance to copy.</param>
        /// <returns>The default value of T.</returns>
        public static T Clone<T>(T source)
        {
            return default(T);
        }     

    }
}
