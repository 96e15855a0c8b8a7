/*
 * Values are implicit, NoConnect 0 to NUM_LINEFORMAT 7, so reordering changes them.
 */
namespace SpinnakerNET
{
    public enum LineFormatEnums
    {
        NoConnect,
        TriState,
        TTL,
        LVDS,
        RS422,
        OptoCoupled,
        OpenDrain,
        NUM_LINEFORMAT,
    }
}
