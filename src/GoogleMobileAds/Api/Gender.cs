/*
 * Maps Unknown, Male and Female to 0, 1 and 2, with Unknown as zero.
 */
namespace GoogleMobileAds.Api
{
    /// <summary>
    ///  Represents the user's gender.
    /// </summary>
    public enum Gender
    {
        Unknown = 0,

        Male = 1,

        Female = 2
    }
}
