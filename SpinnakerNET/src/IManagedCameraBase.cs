using System;
using System.Runtime.InteropServices;

namespace SpinnakerNET
{
    /// <summary>
    /// Camera lifecycle contract: InitBase must complete before the node maps or acquisition calls
    /// are used, and DeInitBase undoes it. IsInitialized and IsValid report that state.
    /// </summary>
    public interface IManagedCameraBase
    {
        #region general control methods

        /// <summary>
        /// Initialize the camera base. The method will suspend the thread until the
        /// camera has been initialized.
        /// </summary>
        SpinnakerNET.GenApi.INodeMap InitBase();

        /// <summary>
        /// Deinitializes the camera base.
        /// </summary>
        void DeInitBase();

        #endregion

        #region pseudoProperty's

        /// <summary>
        /// The Genicam root nodemap of the camera.
        /// </summary>
        SpinnakerNET.GenApi.INodeMap GetNodeMap();
        /// <summary>
        /// The Genicam root nodemap of the logical device.
        /// </summary>
        SpinnakerNET.GenApi.INodeMap GetTLDeviceNodeMap();
        /// <summary>
        /// The Genicam root nodemap of the stream.
        /// </summary>
        SpinnakerNET.GenApi.INodeMap GetTLStreamNodeMap();
        /// <summary>
        /// The accessmode of the camera.
        /// </summary>
        SpinnakerNET.GenApi.AccessMode GetAccessMode();
        /// <summary>
        /// A unique id for the camera.
        /// </summary>
        string GetUniqueID();
        /// <summary>
        /// Read the contents of the port.
        /// </summary>
        /// <param name="address">The address to read from.</param>
        /// <param name="buffer">The buffer to store the data that is read.</param>
        /// <param name="length">The number of characters to read.</param>
        void ReadPort(ulong address, byte[] buffer, ulong length);
        /// <summary>
        /// Write contents to the port.
        /// </summary>
        /// <param name="address">The address to write to.</param>
        /// <param name="buffer">The buffer to send to the camera.</param>
        /// <param name="length">The number of characters to write.</param>
        void WritePort(ulong address, byte[] buffer, ulong length);
        /// <summary>
        /// Begin acquiring images.
        /// </summary>
        void BeginAcquisition();
        /// <summary>
        /// End acquiring images.
        /// </summary>
        void EndAcquisition();

        /// <summary>
        /// Current mode of buffer handling mechanism.
        /// <i><b>Note:</b> This only affects streams using managed
        /// buffers. By default, the camera uses transport layer (DMA) buffers.</i>
        /// </summary>
        BufferOwnership GetBufferOwnership();

        /// <summary>
        /// Sets the camera's buffer handling mechanism.
        /// <i><b>Note:</b> This only affects streams using managed
        /// buffers. By default, the camera uses transport layer (DMA) buffers.</i>
        /// </summary>
        void SetBufferOwnership(BufferOwnership mode);

        /**
         * Camera stream buffer count
         *
         * <i><b>Note:</b> Returned for use by managed buffer count
         * for device to allocate for streaming.</i>
         */
        ulong GetUserBufferCount();

        /**
         * Individual camera stream buffer size
         *
         * <i><b>Note:</b> Returned for use by managed buffer size
         * for device to allocate to buffers for streaming.</i>
         */
        ulong GetUserBufferSize();

        /**
         * Camera stream buffer total size
         *
         * <i><b>Note:</b> Returned for use by managed buffer total
         * size for device to allocate to buffers, combining division of
         * bufferCount and bufferSize</i>
         */
        ulong GetUserBufferTotalSize();

        /// <summary>
        /// Supplies caller-owned memory for streaming as one pointer per buffer, with bufferCount
        /// entries of bufferSize bytes each. Sizes can be taken from GetUserBufferCount and
        /// GetUserBufferSize.
        /// </summary>
        void SetUserBuffers( nint[] ppMemBuffers, ulong bufferCount, ulong bufferSize );
        /// <summary>
        /// Supplies one contiguous block that is split into stream buffers. totalSize can be taken
        /// from GetUserBufferTotalSize, which combines the count and the per-buffer size.
        /// </summary>
        void SetUserBuffers(nint pMemBuffers, ulong totalSize);

        /// <summary>
        /// Retrieves an image from the device's buffer.
        /// </summary>
        IManagedImage GetNextImage(UInt64 timout);
        /// <summary>
        /// Retrieves an image from the device's buffer.
        /// </summary>
        IManagedImage GetNextImage();

        /// <summary>
        /// Determines if the camera is streaming.
        /// </summary>
        /// <returns>True if the camera is streaming, false otherwise.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        bool IsStreaming();
        #endregion

        /// <summary>
        /// Returns XML describing camera nodes.
        /// </summary>
        string GetGuiXml();


        /// <summary>
        /// Determines if the camera is initialized.
        /// </summary>
        /// <returns>True if the camera is initialized, false otherwise.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        bool IsInitialized();

        /// <summary>
        /// Determines if the camera is valid.
        /// </summary>
        /// <returns>True if the camera is valid, false otherwise.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        bool IsValid();

        #region eventhandler

        /// <summary>
        /// Registers an event handler for the named event.
        /// </summary>
        /// <param name="eventHandler">The handler to register.</param>
        /// <param name="eventName">The name of the event to register for.</param>
        void RegisterEventHandler( ManagedEventHandler eventHandler, String eventName);

        /// <summary>
        /// Registers an event handler.
        /// </summary>
        /// <param name="eventHandler">The handler to register.</param>
        void RegisterEventHandler(ManagedEventHandler eventHandler);

        /// <summary>
        /// Deregister an event handler.
        /// </summary>
        /// <param name="eventHandler">The handler that was registered.</param>
        void UnregisterEventHandler(ManagedEventHandler eventHandler);
        #endregion

        /// <summary>
        /// Discovers maximum packet size. This can only be done on GigE Vision cameras.
        /// </summary>
        /// <returns>Max packet size in bytes</returns>
        uint DiscoverMaxPacketSize();

        /// <summary>
        /// Forces the IP of the camera.
        /// </summary>
        void ForceIP();

        /// <summary>
        /// Transport layer view of the device. It is read-only and exposed alongside the node map
        /// getters.
        /// </summary>
        ManagedTransportLayerDevice TLDevice
        {
            get ;
        }

        /// <summary>
        /// Transport layer view of the stream. It is read-only and pairs with GetTLStreamNodeMap.
        /// </summary>
        ManagedTransportLayerStream TLStream
        {
            get ;
        }

    }
}
