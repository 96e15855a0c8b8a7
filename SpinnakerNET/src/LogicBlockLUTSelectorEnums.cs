/*
 * Value is 0, Enable 1; NUM_LOGICBLOCKLUTSELECTOR is implicitly 2.
 */
namespace SpinnakerNET
{
    public enum LogicBlockLUTSelectorEnums
    {
        Value = 0,
        Enable = 1,
        NUM_LOGICBLOCKLUTSELECTOR,
    }

}
