/*
 * Contract for data objects that move between memory and local storage under one ID. Load and
 * Flush carry the data in opposite directions, and Reset removes it.
 */
namespace CloudOnce.Internal
{
    /// <summary>
    /// Load's force parameter defaults to false, so a bare Load() call passes false and does not
    /// force the read from disk.
    /// </summary>
    public interface IPersistent
    {
        /// <summary>
        /// Writes the contents of the Data class to its given ID.
        /// This means that any data previously stored in that variable will be overwritten.
        /// You may call this function as many times as you like for the same data, each time overwriting the previous call.
        /// </summary>
        void Flush();

        /// <summary>
        /// Fill the data class with data with a certain ID.
        /// </summary>
        /// <param name="force">If set to <c>true</c> force makes CloudOnce read loaded data from disk.</param>
        void Load(bool force = false);

        /// <summary>
        /// Deletes the data saved with this ID from PlayerPrefs and clears the Data-class.
        /// </summary>
        void Reset();
    }
}
