using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace SpinnakerNET
{
    /// <summary>
    /// Root object that enumerates interfaces and cameras and routes logging events.
    /// </summary>
    public interface IManagedSystem
    {
        /// <summary>
        /// Retrieves the list of interfaces on the system.
        /// </summary>
        /// <param name="updateInterface">Specify whether or not it requeries interfaces</param>
        ManagedInterfaceList GetInterfaces([MarshalAs(UnmanagedType.U1)] Boolean updateInterface);
        /// <summary>
        /// Returns the interface list without the explicit requery flag.
        /// </summary>
        ManagedInterfaceList GetInterfaces();

        /**
         *   @param updateInterfaces                update interfaces
         *   @param updateCameras                   update cameras on all interfaces
         */
        ManagedCameraList GetCameras([MarshalAs(UnmanagedType.U1)] Boolean updateInterfaces, [MarshalAs(UnmanagedType.U1)] Boolean updateCameras );
        /// <summary>
        /// Returns the camera list without the explicit update flags.
        /// </summary>
        ManagedCameraList GetCameras();

        /// <summary>
        /// It is good practice to call these methods if there is suspicion that
        /// there are new cameras available on system/interface
        /// </summary>
        /// <param name="updateInterfaces">Specify wheter or not it requeries interfaces</param>
        [return: MarshalAs(UnmanagedType.U1)]
        Boolean UpdateCameras([MarshalAs(UnmanagedType.U1)]Boolean updateInterfaces);

        /// <summary>
        /// Updates cameras without the explicit interface flag.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        Boolean UpdateCameras();

        /// <summary>
        /// Raw native pointer for interop. It is valid only while this object is alive.
        /// </summary>
        unsafe Spinnaker.SystemPtr* GetNativeSystemPtr ();

        /// <summary>
        /// Transport layer node map of the system.
        /// </summary>
        GenApi.INodeMap GetTLNodeMap();

        /// <summary>
        /// Releases the interfaces held in the given list.
        /// </summary>
        void DisposeInterfaces(ManagedInterfaceList interfaceList);

        /// <summary>
        /// Update the list of Managed Interfaces
        /// This method will retrieve a new list of camera interfaces and discard old list.
        /// </summary>
        void UpdateInterfaceList();

        #region event handling methods

        /// <summary>
        /// Registers event handling of log messages.
        /// </summary>
        /// <param name="loggingCallback">A method that contains an event handling code.</param>
        /// <remarks> <para>Register a log event handler to handle log messages.</para></remarks>
        void RegisterLoggingEventHandler( ManagedLoggingEventHandler loggingCallback);

        /// <summary>
        /// Removes the logging handler registered through RegisterLoggingEventHandler.
        /// </summary>
        void UnregisterLoggingEventHandler();
        #endregion

        /// <summary>
        /// Send ACTION Command
        /// </summary>
        List<ActionCommandResult> SendActionCommand(UInt32 deviceKey,
                                        UInt32 groupKey,
                                        UInt32 groupMask,
                                        [Optional] UInt64? actionTime );


        #region properties
        /// <summary>
        /// Returns Library Version.
        /// </summary>
        LibraryVersion GetLibraryVersion();

        /// <summary>
        ///  The transport layer system.
        /// </summary>
        ManagedTransportLayerSystem TLSystem { get; }

        #endregion

    }
} // namespace SpinnakerNET
