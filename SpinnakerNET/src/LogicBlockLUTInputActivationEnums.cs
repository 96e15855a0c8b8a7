/*
 * Activation codes run from LevelLow 0 to AnyEdge 4; the count is implicitly 5.
 */
namespace SpinnakerNET
{
    public enum LogicBlockLUTInputActivationEnums
    {
        LevelLow = 0,
        LevelHigh = 1,
        FallingEdge = 2,
        RisingEdge = 3,
        AnyEdge = 4,
        NUM_LOGICBLOCKLUTINPUTACTIVATION,
    }
}
