/*
 * Adds to the partial camera class one private handler that does nothing but call
 * RefreshNodesForNewDevices.
 */
using SpinnakerNET.GenApi;
using SpinnakerNET.Types;

namespace SpinnakerNET
{
    public partial class ManagedCamera : ManagedCameraBase, IManagedCamera
    {
        private void OnDevicesAppearingOnBus()
        {
            RefreshNodesForNewDevices();
        }
    }
}
