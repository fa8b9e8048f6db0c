namespace SharedStructures.API
{
    /// <summary>
    /// Settings of the current user.
    /// </summary>
    public static class userSettings
    {
        /// <summary>
        /// True when the user works in metric units; convertNumberFromString then converts from
        /// the counterpart unit.
        /// </summary>
        public static bool metricMode = false;
    }
}
