/*
 * Holds a native camera pointer alongside three GenApi node maps and the transport-layer device
 * and stream objects, and frees the native block held in m_ppUserNonContiguousBuffer on dispose.
 * The getters for the device and stream node maps and the native pointer throw while their backing
 * field is null, so those fields must be set before these getters are called.
 */
using System;

namespace SpinnakerNET
{
	public partial class ManagedCameraBase : IManagedCameraBase, IDisposable
	{
		private unsafe Spinnaker.CameraBase* m_pNativeCameraBase;

		private unsafe byte** m_ppUserNonContiguousBuffer;

		protected GenApi.NodeMap m_pNodeMap;

		protected GenApi.NodeMap m_pGenTLNodeMap;

		protected GenApi.NodeMap m_pStreamNodeMap;

		public ManagedTransportLayerDevice m_genTLDeviceInfo;

		public ManagedTransportLayerStream m_genTLDataStreamInfo;

		private unsafe void ReleaseUserNonContiguousBuffers()
		{
			// Frees only when the block is set, then clears the field so a second Dispose call
			// does nothing.
			byte** ptr = this.m_ppUserNonContiguousBuffer;
			if (ptr != null)
			{
				NativeHeap.free(ptr);
				this.m_ppUserNonContiguousBuffer = null;
			}
		}

		public virtual GenApi.INodeMap GetTLDeviceNodeMap()
		{
			GenApi.NodeMap nodeMap = this.m_pGenTLNodeMap;
			if (nodeMap != null)
			{
				return nodeMap;
			}
			// A null map throws instead of returning null.
			throw new SpinnakerException("Parameter m_pGenTLNodeMap is not initialized");
		}

		public virtual GenApi.INodeMap GetTLStreamNodeMap()
		{
			GenApi.NodeMap nodeMap = this.m_pStreamNodeMap;
			if (nodeMap != null)
			{
				return nodeMap;
			}
			throw new SpinnakerException("Parameter m_pStreamNodeMap is not initialized");
		}

		internal unsafe ManagedCameraBase()
		{
			this.m_pGenTLNodeMap = null;
			this.m_pStreamNodeMap = null;
			this.m_genTLDeviceInfo = null;
			this.m_genTLDataStreamInfo = null;
			this.m_pNativeCameraBase = null;
			this.m_ppUserNonContiguousBuffer = null;
		}

		internal unsafe Spinnaker.CameraBase* GetNativeCameraPtrBase()
		{
			Spinnaker.CameraBase* pNativeCameraBase = this.m_pNativeCameraBase;
			if (pNativeCameraBase == null)
			{
				// A null native pointer is reported as disposal, whether or not it was ever set.
				throw new ObjectDisposedException(this.ToString());
			}
			return pNativeCameraBase;
		}

		public virtual ManagedTransportLayerDevice TLDevice
		{
			get
			{
				return this.m_genTLDeviceInfo;
			}
		}

		public virtual ManagedTransportLayerStream TLStream
		{
			get
			{
				return this.m_genTLDataStreamInfo;
			}
		}

		protected virtual void Dispose(bool disposing)
		{
			// When disposing is false, nothing is freed.
			if (disposing)
			{
				this.ReleaseUserNonContiguousBuffers();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
