namespace Data
{
    /// <summary>
    /// What kind of entry a ProcessInfo describes.
    /// </summary>
    public enum ProcessInfoTypeEnum
    {
        Process
    }
}
