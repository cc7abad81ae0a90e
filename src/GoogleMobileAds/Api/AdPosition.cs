namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the position of an ad view.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// The ad view is positioned at the top of the screen.
        /// </summary>
        Top = 0,

        /// <summary>
        /// The ad view is positioned at the bottom of the screen.
        /// </summary>
        Bottom,

        /// <summary>
        /// The ad view is positioned at the top left of the screen.
        /// </summary>
        TopLeft,

        /// <summary>
        /// The ad view is positioned at the top right of the screen.
        /// </summary>
        TopRight,

        /// <summary>
        /// The ad view is positioned at the bottom left of the screen.
        /// </summary>
        BottomLeft,

        /// <summary>
        /// The ad view is positioned at the bottom right of the screen.
        /// </summary>
        BottomRight
    }
}
