/*
 * Interface type codes 0 to 5; NUMINTERFACETYPE equals that count, 6.
 */
namespace SpinnakerNET
{
    public enum InterfaceTypeEnum
    {
        GigEVision = 0,
        CameraLink = 1,
        CameraLinkHS = 2,
        CoaXPress = 3,
        USB3Vision = 4,
        Custom = 5,
        NUMINTERFACETYPE = 6,
    }
}
