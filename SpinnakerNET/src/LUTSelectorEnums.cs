/*
 * A single LUT selector, LUT1 at 0; the count member is 1.
 */
namespace SpinnakerNET
{
    public enum LUTSelectorEnums
    {
        LUT1 = 0,
        NUM_LUTSELECTOR = 1,
    }

}
