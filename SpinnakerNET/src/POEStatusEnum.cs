/*
 * Power status codes 0 to 2; NUMPOESTATUS holds the count, 3.
 */
namespace SpinnakerNET
{
    public enum POEStatusEnum
    {
        NotSupported = 0,
        PowerOff = 1,
        PowerOn =  2,
        NUMPOESTATUS = 3,
    }
}
