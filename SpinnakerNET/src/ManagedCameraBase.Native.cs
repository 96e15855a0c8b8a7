/*
 * Implements the camera base's operations on a native camera reached through a heap handle. Attach
 * wires up the transport-layer device and stream maps, and InitBase and DeInitBase build and drop
 * the feature node map. Most other members forward to the native camera, some after checking the
 * state first. Port access copies between a caller's buffer and the native port memory after a
 * range check. User buffers can only be set while not streaming: the block overload cuts one
 * region into PayloadSize pieces and passes them to the array overload, which stores the pointers
 * both natively and in an unmanaged array.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using Spinnaker;
using SpinnakerNET.GenApi;

namespace SpinnakerNET
{
    public partial class ManagedCameraBase
    {
        /// <summary>
        /// A shared list that event handlers add themselves to through RegisterIn and remove
        /// themselves from through UnregisterFrom.
        /// </summary>
        private readonly List<ManagedEventHandler> m_lstEventHandlers = new List<ManagedEventHandler>();

        /// <summary>Binds the wrapper to a native camera: its transport-layer device and stream maps.</summary>
        internal unsafe void Attach(NativeCamera pCamera)
        {
            // The device and stream maps and their info objects exist from attachment, before
            // Init. Only the feature map waits for InitBase.
            m_pNativeCameraBase = NativeHeap.Wrap<Spinnaker.CameraBase>(pCamera);
            m_pGenTLNodeMap = new GenApi.NodeMap(pCamera.TLDevice);
            m_pStreamNodeMap = new GenApi.NodeMap(pCamera.TLStream);
            m_genTLDeviceInfo = new ManagedTransportLayerDevice(m_pGenTLNodeMap);
            m_genTLDataStreamInfo = new ManagedTransportLayerStream(m_pStreamNodeMap);
        }

        internal unsafe NativeCamera Native
        {
            get { return (NativeCamera)NativeHeap.Target(GetNativeCameraPtrBase()); }
        }

        public virtual INodeMap InitBase()
        {
            NativeCamera pCamera = Native;
            // The flag is set before the map is built; GetAccessMode and IsInitialized both read
            // it.
            pCamera.Initialized = true;
            // Each InitBase builds a new map with new wrappers. Handlers or imposed modes on an
            // earlier map's nodes do not carry over.
            m_pNodeMap = new GenApi.NodeMap(pCamera.Features);
            pCamera.Log(ManagedLoggingLevel.LOG_LEVEL_INFO, "initialized");
            return m_pNodeMap;
        }

        public virtual void DeInitBase()
        {
            NativeCamera pCamera = Native;
            // A running stream is stopped before the camera is marked uninitialized.
            if (pCamera.Streaming)
                NativeCall.Call(pCamera.EndAcquisition);
            pCamera.Initialized = false;
            // From here on, GetNodeMap throws SPINNAKER_ERR_NOT_INITIALIZED until InitBase runs
            // again.
            m_pNodeMap = null;
            pCamera.Log(ManagedLoggingLevel.LOG_LEVEL_INFO, "deinitialized");
        }

        public virtual INodeMap GetNodeMap()
        {
            if (m_pNodeMap == null)
                throw new SpinnakerException("Camera is not initialized", Error.SPINNAKER_ERR_NOT_INITIALIZED);
            return m_pNodeMap;
        }

        public virtual AccessMode GetAccessMode()
        {
            return Native.Initialized ? AccessMode.RW : AccessMode.RO;
        }

        public virtual string GetUniqueID()
        {
            return Native.Serial;
        }

        private byte[] checkPort(ulong address, byte[] buffer, ulong length)
        {
            byte[] memory = Native.PortMemory;
            // length must fit the caller's buffer, and address plus length must fit the port
            // memory. With 256 bytes, address 250 and length 8 reach 258 and throw.
            if (length > (ulong)buffer.Length || address + length > (ulong)memory.Length)
                throw new SpinnakerException("Port address out of range", Error.SPINNAKER_ERR_INVALID_ADDRESS);
            return memory;
        }

        public virtual void ReadPort(ulong address, byte[] buffer, ulong length)
        {
            // Fills the caller's buffer starting at its first byte; WritePort likewise reads from
            // the buffer's start.
            Array.Copy(checkPort(address, buffer, length), (long)address, buffer, 0, (long)length);
        }

        public virtual void WritePort(ulong address, byte[] buffer, ulong length)
        {
            Array.Copy(buffer, 0, checkPort(address, buffer, length), (long)address, (long)length);
        }

        public virtual void BeginAcquisition()
        {
            NativeCall.Call(Native.BeginAcquisition);
        }

        public virtual void EndAcquisition()
        {
            NativeCall.Call(Native.EndAcquisition);
        }

        public virtual bool IsStreaming()
        {
            return Native.Streaming;
        }

        public virtual BufferOwnership GetBufferOwnership()
        {
            return Native.UserBuffersOwned ? BufferOwnership.SPINNAKER_BUFFER_OWNERSHIP_USER : BufferOwnership.SPINNAKER_BUFFER_OWNERSHIP_SYSTEM;
        }

        public virtual void SetBufferOwnership(BufferOwnership mode)
        {
            // Ownership can change only while the stream is stopped.
            checkNotStreaming();
            Native.UserBuffersOwned = mode == BufferOwnership.SPINNAKER_BUFFER_OWNERSHIP_USER;
        }

        public virtual ulong GetUserBufferCount()
        {
            return (ulong)Native.UserBuffers.Length;
        }

        public virtual ulong GetUserBufferSize()
        {
            return (ulong)Native.UserBufferSize;
        }

        public virtual ulong GetUserBufferTotalSize()
        {
            // The product of buffer count and per-buffer size, with no gaps counted between
            // buffers.
            return GetUserBufferCount() * GetUserBufferSize();
        }

        private void checkNotStreaming()
        {
            if (Native.Streaming)
                throw new SpinnakerException("Stream is running", Error.SPINNAKER_ERR_RESOURCE_IN_USE);
        }

        /// <summary>Frames go into these buffers, one after the other; the array of pointers is kept natively.</summary>
        public virtual unsafe void SetUserBuffers(nint[] ppMemBuffers, ulong bufferCount, ulong bufferSize)
        {
            checkNotStreaming();
            // Rejects a count of zero, a size of zero, or a count larger than the array. Array
            // entries beyond the count are ignored.
            if (bufferCount == 0 || bufferCount > (ulong)ppMemBuffers.Length || bufferSize == 0)
                throw new SpinnakerException("Invalid user buffers", Error.SPINNAKER_ERR_INVALID_PARAMETER);
            // Frees the unmanaged pointer array from any earlier call before allocating a new one.
            ReleaseUserNonContiguousBuffers();
            m_ppUserNonContiguousBuffer = (byte**)Marshal.AllocHGlobal((int)bufferCount * sizeof(byte*));
            IntPtr[] buffers = new IntPtr[bufferCount];
            for (ulong i = 0; i < bufferCount; i++)
            {
                m_ppUserNonContiguousBuffer[i] = (byte*)ppMemBuffers[i];
                buffers[i] = ppMemBuffers[i];
            }
            // The native camera receives a managed copy of the same pointers that the unmanaged
            // array holds.
            Native.UserBuffers = buffers;
            Native.UserBufferSize = (long)bufferSize;
        }

        /// <summary>One block cut into buffers of the current payload size.</summary>
        public virtual void SetUserBuffers(nint pMemBuffers, ulong totalSize)
        {
            // Each buffer gets the current PayloadSize. A PayloadSize of 0 or below yields a count
            // of 0, which leads to the error below.
            long nPayload = Native.Features["PayloadSize"].Int;
            // Example: 10,000,000 bytes with PayloadSize 3,000,000 gives 3 buffers at offsets 0,
            // 3,000,000 and 6,000,000, and the last 1,000,000 bytes stay unused.
            ulong count = nPayload > 0 ? totalSize / (ulong)nPayload : 0;
            if (count == 0)
                throw new SpinnakerException("User buffer is smaller than the payload", Error.SPINNAKER_ERR_BUFFER_TOO_SMALL);
            nint[] buffers = new nint[count];
            for (ulong i = 0; i < count; i++)
                buffers[i] = pMemBuffers + (nint)(i * (ulong)nPayload);
            SetUserBuffers(buffers, count, (ulong)nPayload);
        }

        public virtual IManagedImage GetNextImage(ulong timeout)
        {
            NativeCamera pCamera = Native;
            // The frame comes back marked as in use, so it is handed back with Release.
            return new ManagedImage(NativeCall.Call(() => pCamera.NextImage(timeout)));
        }

        public virtual IManagedImage GetNextImage()
        {
            // Passes ulong.MaxValue as the timeout.
            return GetNextImage(ulong.MaxValue);
        }

        /// <summary>A GenICam GUI description of the camera's features.</summary>
        public virtual string GetGuiXml()
        {
            StringBuilder xml = new StringBuilder("<RegisterDescription ModelName=\"" + Native.Model + "\">");
            foreach (NativeNode node in Native.Features.Nodes)
                xml.AppendFormat("<{0} Name=\"{1}\"/>", node.Kind, node.Name);
            return xml.Append("</RegisterDescription>").ToString();
        }

        public virtual bool IsInitialized()
        {
            return Native.Initialized;
        }

        public virtual unsafe bool IsValid()
        {
            return m_pNativeCameraBase != null;
        }

        public virtual void RegisterEventHandler(ManagedEventHandler eventHandler, string eventName)
        {
            // A null name skips the check. Otherwise the name must be ExposureEnd or a name the
            // feature map returns a node for.
            if (eventName != null && Native.Features[eventName] == null && eventName != "ExposureEnd")
                throw new SpinnakerException("No event " + eventName, Error.SPINNAKER_ERR_INVALID_PARAMETER);
            eventHandler.RegisterIn(m_lstEventHandlers);
        }

        public virtual void RegisterEventHandler(ManagedEventHandler eventHandler)
        {
            RegisterEventHandler(eventHandler, null);
        }

        public virtual void UnregisterEventHandler(ManagedEventHandler eventHandler)
        {
            eventHandler.UnregisterFrom(m_lstEventHandlers);
        }

        /// <summary>USB cameras have no packet size to discover.</summary>
        public virtual uint DiscoverMaxPacketSize()
        {
            return 0;
        }

        public virtual void ForceIP()
        {
            throw new SpinnakerException("ForceIP needs a GigE camera", Error.SPINNAKER_ERR_NOT_AVAILABLE);
        }
    }
}
