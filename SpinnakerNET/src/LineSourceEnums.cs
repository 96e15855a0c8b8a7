/*
 * Line source codes; Off takes 0, so each line code is its index plus one, e.g. Line2 is 3 here
 * but 2 in LineSelectorEnums.
 */
namespace SpinnakerNET
{
    public enum LineSourceEnums
    {
        Off = 0,
        Line0 = 1,
        Line1 = 2,
        Line2 = 3,
        Line3 = 4,
        UserOutput0 = 5,
        UserOutput1 = 6,
        UserOutput2 = 7,
        UserOutput3 = 8,
        Counter0Active = 9,
        Counter1Active = 10,
        LogicBlock0 = 11,
        LogicBlock1 = 12,
        ExposureActive = 13,
        FrameTriggerWait = 14,
        SerialPort0 = 15,
        PPSSignal = 16,
        AllPixel = 17,
        AnyPixel = 18,
        NUM_LINESOURCE,
    }

}
