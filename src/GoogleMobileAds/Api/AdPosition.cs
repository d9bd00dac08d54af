namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents banner ad position on screen.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Aligns the top edge of the ad to the top of the screen.
        /// </summary>
        Top,

        /// <summary>
        /// Aligns the bottom edge of the ad to the bottom of the screen.
        /// </summary>
        Bottom,

        /// <summary>
        /// Aligns the left edge of the ad to the left of the screen.
        /// </summary>
        TopLeft,

        /// <summary>
        /// Aligns the right edge of the ad to the right of the screen.
        /// </summary>
        TopRight,

        /// <summary>
        /// Aligns the left edge of the ad to the left of the screen and the
        /// bottom edge to the bottom of the screen.
        /// </summary>
        BottomLeft,

        /// <summary>
        /// Aligns the right edge of the ad to the right of the screen and the
        /// bottom edge of the bottom of the screen.
        /// </summary>
        BottomRight
    }
}
