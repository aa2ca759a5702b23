namespace Google.Play.Games.InstallerTools
{
    /// <summary>
    /// Plain data record with public fields and no validation, so any task name and any progress
    /// value are accepted as given; a default instance has a null TaskName and zero progress.
    /// </summary>
    public struct ProgressReport
    {
        public string TaskName;
        /// <summary>
        /// Completed fraction of the task named in TaskName, 1 when it is done; nothing here bounds
        /// it to a 0 to 1 range.
        /// </summary>
        public double ProgressCompleted;
    }
}
