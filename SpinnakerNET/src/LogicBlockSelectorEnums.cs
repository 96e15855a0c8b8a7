/*
 * LogicBlock0 and LogicBlock1 are 0 and 1; the count is implicitly 2.
 */
namespace SpinnakerNET
{
    public enum LogicBlockSelectorEnums
    {
        LogicBlock0 = 0,
        LogicBlock1 = 1,
        NUM_LOGICBLOCKSELECTOR,
    }
}
