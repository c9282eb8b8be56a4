namespace GoogleMobileAds.Api
{
    // Types for gender parameter.
    public enum Gender
    {
        /// <summary>
        /// Explicit values keep each gender's number fixed regardless of declaration order.
        /// </summary>
        Unknown = 0,
        Male = 1,
        Female = 2
    }
}
