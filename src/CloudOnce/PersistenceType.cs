namespace CloudOnce
{
    /// <summary>
    /// Persistence types for variables.
    /// </summary>
    public enum PersistenceType : short
    {
        /// <summary>
        /// The persist latest type will lock the data to the last loaded data,
        /// causing CloudOnce to ignore cloud value and keep the current local value.
        /// </summary>
        Latest = 0,
        /// <summary>
        /// The highest persist type will choose the value which is highest between cloud and local.
        /// </summary>
        Highest,
        /// <summary>
        /// The lowest persist type will choose the value which is lowest between cloud and local.
        /// </summary>
        Lowest
    }
}
