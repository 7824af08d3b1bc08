namespace GameItems
{
    /// <summary>
    /// The interactables' icon paths, each by its name.
    /// </summary>
    public enum IconPath
    {
        SleepIcon,
    }
}
