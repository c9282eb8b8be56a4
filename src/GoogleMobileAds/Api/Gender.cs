namespace GoogleMobileAds.Api
{
    // Types for gender parameter.
    /// <summary>
    /// Explicit values keep each gender's number fixed regardless of declaration order.
    /// </summary>
    public enum Gender
    {
        Unknown = 0,
        Male = 1,
        Female = 2
    }
}
