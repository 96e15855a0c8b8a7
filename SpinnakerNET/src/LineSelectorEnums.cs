/*
 * Line0 to Line3 map to 0 to 3; NUM_LINESELECTOR is implicitly 4.
 */
namespace SpinnakerNET
{
    public enum LineSelectorEnums
    {
        Line0 = 0,
        Line1 = 1,
        Line2 = 2,
        Line3 = 3,
        NUM_LINESELECTOR,
    }
}
