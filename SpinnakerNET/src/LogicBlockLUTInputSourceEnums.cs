/*
 * Input source codes; Zero takes 0, so line codes are shifted by one, e.g. Line0 is 1 here but 0
 * in LineSelectorEnums. The NUM member is implicitly 19.
 */
namespace SpinnakerNET
{
    public enum LogicBlockLUTInputSourceEnums
    {
        Zero = 0,
        Line0 = 1,
        Line1 = 2,
        Line2 = 3,
        Line3 = 4,
        UserOutput0 = 5,
        UserOutput1 = 6,
        UserOutput2 = 7,
        UserOutput3 = 8,
        Counter0Start = 9,
        Counter1Start = 10,
        Counter0End = 11,
        Counter1End = 12,
        LogicBlock0 = 13,
        LogicBlock1 = 14,
        ExposureStart = 15,
        ExposureEnd = 16,
        FrameTriggerWait = 17,
        AcquisitionActive = 18,
        NUM_LOGICBLOCKLUTINPUTSOURCE,
    }
}
