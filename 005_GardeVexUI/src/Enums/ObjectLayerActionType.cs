namespace GardeVex.UI.Enums
{
    /// <summary>
    /// The order of the values does not follow z-order: SendToBack is listed first and BringToFront
    /// last, with forward before backward in between.
    /// </summary>
    public enum ObjectLayerActionType
    {
        /// <summary>
        /// Moves a selected object to the bottom
        /// </summary>
        SendToBack,
        /// <summary>
        /// Moves a selected object forward in the z-order
        /// </summary>
        BringForward,
        /// <summary>
        /// Moves a selected object backward in the z-order
        /// </summary>
        BringBackward,
        /// <summary>
        /// Moves a selected object to the top in the z-order
        /// </summary>
        BringToFront

    }
}
