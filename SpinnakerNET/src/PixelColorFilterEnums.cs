/*
 * None is 0, the Bayer filters 1 to 4, and the count member 5.
 */
namespace SpinnakerNET
{
    public enum PixelColorFilterEnums
    {
        None = 0,
        BayerRG = 1,
        BayerGB = 2,
        BayerGR = 3,
        BayerBG = 4,
        NUM_PIXELCOLORFILTER = 5,
    }
}
