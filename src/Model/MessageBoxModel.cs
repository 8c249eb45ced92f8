namespace PilnujGwarancji.Model
{
    /// <summary>
    /// Kind of message box the program shows.
    /// </summary>
    internal enum MessageBoxModel
    {
        /// <summary>
        /// Basic normal message
        /// </summary>
        Info = 0,
        YesNo = 1
    }
}
