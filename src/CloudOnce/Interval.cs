namespace CloudOnce
{
    /// <summary>
    /// Specifies which intervals CloudOnce should push new data to the cloud provider.
    /// </summary>
    public enum Interval
    {
        /// <summary>
        /// Automatic sync is disabled. Only manual sync is performed when calling
        /// CloudOnce.Save.
        /// </summary>
        Disabled = 0,

        /// <summary>
        /// Automatically push CloudOnce data to the cloud every 30 seconds
        /// </summary>
        Every30Seconds = 30,

        /// <summary>
        /// Automatically push CloudOnce data to the cloud every 60 seconds
        /// </summary>
        Every60Seconds = 60,

        /// <summary>
        /// Automatically push CloudOnce data to the cloud every 90 seconds
        /// </summary>
        Every90Seconds = 90,

        /// <summary>
        /// Automatically push CloudOnce data to the cloud every 120 seconds
        /// </summary>
        Every120Seconds = 120,

        /// <summary>
        /// Automatically push CloudOnce data to the cloud every 300 seconds
        /// </summary>
        Every300Seconds = 300,

        /// <summary>
        /// Automatically push CloudOnce data to the cloud every 600 seconds
        /// </summary>
        Every600Seconds = 600
    }
}
