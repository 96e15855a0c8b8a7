/*
 * Four JPEG format option codes, 0 to 3; the NUM member holds the count.
 */
namespace SpinnakerNET
{
    public enum ImageCompressionJPEGFormatOptionEnums
    {
        Lossless = 0,
        BaselineStandard = 1,
        BaselineOptimized = 2,
        Progressive = 3,
        NUM_IMAGECOMPRESSIONJPEGFORMATOPTION = 4,
    }
}
