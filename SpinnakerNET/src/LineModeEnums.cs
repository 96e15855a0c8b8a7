/*
 * Input is 0, Output 1; NUM_LINEMODE takes the implicit value 2.
 */
namespace SpinnakerNET
{
    public enum LineModeEnums
    {
        Input = 0,
        Output = 1,
        NUM_LINEMODE,
    }
}
