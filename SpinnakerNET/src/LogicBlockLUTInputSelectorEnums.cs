/*
 * Input selector codes 0 to 3; the NUM member is implicitly 4.
 */
namespace SpinnakerNET
{
    public enum LogicBlockLUTInputSelectorEnums
    {
        Input0 = 0,
        Input1 = 1,
        Input2 = 2,
        Input3 = 3,
        NUM_LOGICBLOCKLUTINPUTSELECTOR,
    }
}
