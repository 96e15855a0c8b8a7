/*
 * Compression mode codes: Off is 0, Lossless 1, and the NUM member counts them as 2.
 */
namespace SpinnakerNET
{
    public enum ImageCompressionModeEnums
    {
        Off = 0,
        Lossless = 1,
        NUM_IMAGECOMPRESSIONMODE = 2,
    }
}
