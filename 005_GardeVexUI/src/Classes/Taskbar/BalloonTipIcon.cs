namespace GardeVex.UI.Classes.Taskbar
{
    /// <summary>
    /// Selects which icon is shown with a notification balloon; None shows no icon.
    /// </summary>
    public enum BalloonTipIcon
    {
        /// <summary>No icon is displayed.</summary>
        None,
        /// <summary>An information icon is displayed.</summary>
        Info,
        /// <summary>A warning icon is displayed.</summary>
        Warning,
        /// <summary>An error icon is displayed.</summary>
        Error
    }
}
