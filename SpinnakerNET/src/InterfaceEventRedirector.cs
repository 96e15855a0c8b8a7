/*
 * Callback delegates for device and interface events, plus a struct whose size is fixed at 104
 * bytes.
 */
using System;
using System.Runtime.InteropServices;

namespace SpinnakerNET
{
    /// <summary>
    /// Device callbacks pass a UInt64 serial number, while interface callbacks pass a string ID.
    /// </summary>
    delegate void OnDeviceArrivalDelegate(UInt64 serialNumber);
    delegate void OnDeviceRemovalDelegate(UInt64 serialNumber);
    delegate void OnInterfaceArrivalDelegate (String interfaceID);
    delegate void OnInterfaceRemovalDelegate (String interfaceID);
    unsafe delegate void OnDeviceEventDelegate( Spinnaker.GenICam.gcstring* eventName);

    [StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 104)]
    unsafe struct InterfaceEventRedirector
    {
        private Int64 _data;
    }
}
