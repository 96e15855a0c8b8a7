/*
 * Exposes the camera system as a managed object. Interfaces are fetched and updated through it,
 * each interface rescans its cameras, and the combined result reports whether anything changed. It
 * also hands out the transport-layer node map, its typed wrapper (both held in fields) and a
 * pointer to the native system. Disposal with disposing true first drops the managed references
 * and then releases unmanaged state. From the finalizer path only the unmanaged step runs.
 */
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;

using Spinnaker;
using SpinnakerNET.GenApi;

namespace SpinnakerNET
{
    public partial class ManagedSystem : IManagedSystem, IDisposable
    {
        unsafe Spinnaker.SystemPtr* m_pNativeSystemPtr;
        List<ManagedLoggingEventHandler> m_callbackList;
        object m_interfaceListLock;
        object m_cameraListLock;
        NodeMap m_pSysNodeMap;

        ManagedTransportLayerSystem m_genTLSystemInfo;

        private void DisposeManaged()
        {
            m_genTLSystemInfo = null;
            m_pSysNodeMap = null;
            DisposeUnmanaged();
        }

        public virtual ManagedInterfaceList GetInterfaces()
        {
            return GetInterfaces(true);
        }

        /// <summary>
        /// Every interface is updated even after one reports a change, because |= does not
        /// short-circuit. For example, results false, true, false give true, and all three are
        /// called. The fetched interfaces are disposed before returning, so the caller gets only
        /// the flag.
        /// </summary>
        public virtual bool UpdateCameras(bool updateInterfaces)
        {
            ManagedInterfaceList interfaceList = GetInterfaces(updateInterfaces);

            bool isDirty = false;
            for (int index = 0; index < interfaceList.Count; ++index)
            {
                isDirty |= interfaceList[index].UpdateCameras();
            }

            DisposeInterfaces(interfaceList);

            return isDirty;
        }

        public virtual bool UpdateCameras()
        {
            return UpdateCameras(true);
        }

        public virtual ManagedCameraList GetCameras()
        {
            return GetCameras(true, true);
        }

        public virtual void DisposeInterfaces(ManagedInterfaceList interfaceList)
        {
            foreach (IManagedInterface iface in interfaceList)
            {
                if (iface != null) iface.Dispose();
            }
        }

        public ManagedLoggingLevel GetLoggingEventPriorityLevel()
        {
            return ManagedLogger.Instance.GetLoggingCallbackPriority();
        }

        /// <summary>
        /// Built from constant fields rather than queried at run time, so every call returns the
        /// same values.
        /// </summary>
        public virtual LibraryVersion GetLibraryVersion()
        {
            LibraryVersion version = new LibraryVersion();
            version.major = 2;
            version.minor = 6;
            version.type = 0;
            version.build = 156;
            return version;
        }

        /// <summary>
        /// Throws instead of returning null, so callers need no null check. They must expect the
        /// exception once disposal has cleared the node map, because DisposeManaged sets it to
        /// null.
        /// </summary>
        public virtual INodeMap GetTLNodeMap()
        {
            NodeMap nodemap = m_pSysNodeMap;
            if (nodemap != null)
            {
                return nodemap;
            }
            else
            {
                throw new NullReferenceException("ManagedTransportLayerSystem pointer is null.");
            }
        }

        public virtual unsafe Spinnaker.SystemPtr* GetNativeSystemPtr()
        {
            return m_pNativeSystemPtr;
        }

        public virtual ManagedTransportLayerSystem TLSystem
        {
            get
            {
                return m_genTLSystemInfo;
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                DisposeManaged();
            }
            else
            {
                DisposeUnmanaged();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

    }
}
