/*
 * Wraps a native interface pointer and a native system pointer, held as unsafe pointer fields,
 * together with a managed node map and transport-layer info object, and follows the dispose
 * pattern over them. Dispose() takes the managed path through ReleaseManaged, which in turn calls
 * ReleaseUnmanaged; the finalizer calls ReleaseUnmanaged alone. The constructor leaves every field
 * null, so GetTLNodeMap throws and TLInterface returns null until those fields are set.
 */
using System;
using System.Runtime.ExceptionServices;
using Spinnaker;
using SpinnakerNET.GenApi;

namespace SpinnakerNET
{
    public partial class ManagedInterface : IManagedInterface
    {
        private NodeMap m_pNodeMap;

        private unsafe InterfacePtr* m_pNativeInterface;

        private unsafe SystemPtr* m_pNativeSystemPtr;

        private bool m_bFirstIteration;

        private ManagedTransportLayerInterface m_genTLInterfaceInfo;

        public unsafe ManagedInterface()
        {
            m_pNativeSystemPtr = null;
            m_bFirstIteration = true;
            m_pNativeInterface = null;
            m_genTLInterfaceInfo = null;
            m_pNodeMap = null;
        }

        ~ManagedInterface()
        {
            Dispose(false);
        }

        /// <summary>
        /// Drops the managed references before calling ReleaseUnmanaged. The same ReleaseUnmanaged
        /// call also runs on the finalizer path, which cannot touch the managed references.
        /// </summary>
        private void ReleaseManaged()
        {
            m_genTLInterfaceInfo = null;
            m_pNodeMap = null;
            ReleaseUnmanaged();
        }

        public virtual ManagedCameraList GetCameras()
        {
            return GetCameras(true);
        }

        public virtual INodeMap GetTLNodeMap()
        {
            // Reads the field once into a local so the null check and the return use the same
            // reference.
            NodeMap pNodeMap = m_pNodeMap;
            if (pNodeMap != null)
            {
                return pNodeMap;
            }
            throw new NullReferenceException("ManagedTransportLayerInterface pointer is null.");
        }

        public virtual unsafe InterfacePtr* GetNativeInterfacePtr()
        {
            return m_pNativeInterface;
        }

        public virtual ManagedTransportLayerInterface TLInterface
        {
            get { return m_genTLInterfaceInfo; }
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            // The early return matters: ReleaseManaged already ends in ReleaseUnmanaged, so
            // falling through would release the native side twice.
            if (disposing)
            {
                ReleaseManaged();
                return;
            }
            ReleaseUnmanaged();
        }

        public void Dispose()
        {
            Dispose(true);
            // Stops the finalizer from calling ReleaseUnmanaged again after an explicit Dispose.
            GC.SuppressFinalize(this);
        }
    }
}
