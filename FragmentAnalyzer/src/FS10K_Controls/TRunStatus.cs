namespace FragmentAnalyzer.FS10K_Controls
{
    /// <summary>
    /// State of the run control: Pending is a queued automation request.
    /// </summary>
    public enum TRunStatus { Ready, Pending, Running, Error }
}
