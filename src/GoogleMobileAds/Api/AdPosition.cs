namespace GoogleMobileAds.Api
{
    /// <summary>
    ///  Represents the positions that are available for displaying banners on screen.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Represents the top position of the screen.
        /// </summary>
        Top = 0,

        /// <summary>
        /// Represents the bottom position of the screen.
        /// </summary>
        Bottom = 1
    }
}
