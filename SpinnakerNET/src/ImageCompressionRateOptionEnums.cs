/*
 * Rate option codes 0 and 1; the last member records their count, 2.
 */
namespace SpinnakerNET
{
    public enum ImageCompressionRateOptionEnums
    {
        FixBitrate = 0,
        FixQuality = 1,
        NUM_IMAGECOMPRESSIONRATEOPTION = 2,
    }
}
