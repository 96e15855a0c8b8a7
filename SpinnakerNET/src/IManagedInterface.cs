using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace SpinnakerNET
{
    /// <summary>
    /// A camera interface such as a network adapter or USB controller, which enumerates the cameras
    /// reachable through it.
    /// </summary>
    public interface IManagedInterface : System.IDisposable
    {
        #region Definitions: getters
        /// <summary>
        /// updateCameras requeries the interface before returning the list.
        /// </summary>
        ManagedCameraList GetCameras([MarshalAs(UnmanagedType.U1)] Boolean updateCameras);
        /// <summary>
        /// Returns the camera list without the explicit update flag.
        /// </summary>
        ManagedCameraList GetCameras();
        #endregion

        /// <summary>
        /// It is good practice to call this method if there is suspicion that
        /// there are new cameras available on this interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        Boolean UpdateCameras();

        /// <summary>
        /// Raw native pointer for interop. It is valid only while this object is alive.
        /// </summary>
        unsafe Spinnaker.InterfacePtr* GetNativeInterfacePtr();

        /// <summary>
        /// Transport layer node map of the interface.
        /// </summary>
        GenApi.INodeMap GetTLNodeMap();

        /// <summary>
        /// Registers an event using ManagedEventHandler.
        /// </summary>
        /// <param name="eventHandler">The handler to register.</param>
        void RegisterEventHandler(ManagedEventHandler eventHandler);
        /// <summary>
        /// Deregister an event handler.
        /// </summary>
        /// <param name="eventHandler">The handler that was registered.</param>
        void UnregisterEventHandler(ManagedEventHandler eventHandler);

        /// <summary>
        /// Sends an action command to devices matching the keys and group mask. actionTime is
        /// optional, and when it is null no scheduled time is passed. The returned list holds one
        /// ActionCommandResult per reply.
        /// </summary>
        List<ActionCommandResult> SendActionCommand( UInt32 deviceKey,
                                            UInt32 groupKey, 
                                            UInt32 groupMask,
                                            [Optional] UInt64? actionTime );


        /// <summary>
        /// Transport layer view of the interface.
        /// </summary>
        ManagedTransportLayerInterface TLInterface
        {
            get;
        }


        #region properties

        /// <summary>
        /// Retrieves whether the interface object is in use.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        Boolean IsInUse();

        /// <summary>
        /// Determines if the managed interface is valid.
        /// </summary>
        /// <returns>True if the interface is valid, false otherwise.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        Boolean IsValid();
        #endregion
    }
} // namespace SpinnakerNET
