/*
 * Wraps the process-wide native system instance in a NativeHeap handle and hands out interface and
 * camera wrappers over it. Interface IDs from the last update are kept so that UpdateInterfaceList
 * can tell registered system event handlers which interfaces arrived or left. Cameras are cached
 * per native camera under m_cameraListLock, so interface wrappers return the same managed camera
 * while it is valid. Logging handlers are bridged by redirect delegates that subscribe to the
 * native Logged event. These delegates are held in heap handles until
 * UnregisterLoggingEventHandler or disposal removes them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Spinnaker;
using SpinnakerNET.GenApi;

namespace SpinnakerNET
{
    /// <summary>
    /// The system over the native library: its interfaces and cameras, logging and system events.
    /// </summary>
    public partial class ManagedSystem
    {
        /// <summary>
        /// Maps each registered logging handler to the heap handle of its redirect delegate.
        /// Unregistering needs this handle to find the exact delegate, unsubscribe it and free it.
        /// </summary>
        private readonly Dictionary<ManagedLoggingEventHandler, IntPtr> m_mapLoggingRedirectors = new Dictionary<ManagedLoggingEventHandler, IntPtr>();
        private readonly List<ManagedEventHandler> m_lstEventHandlers = new List<ManagedEventHandler>();
        /// <summary>
        /// Cache of managed cameras keyed by native camera, read and written in getCamera under
        /// m_cameraListLock.
        /// </summary>
        private readonly Dictionary<NativeCamera, ManagedCamera> m_mapCameras = new Dictionary<NativeCamera, ManagedCamera>();
        /// <summary>
        /// Interface IDs as of the last update. It is seeded in the constructor, so the first
        /// UpdateInterfaceList reports only changes made since construction.
        /// </summary>
        private List<string> m_lstInterfaceIDs;

        public unsafe ManagedSystem()
        {
            m_pNativeSystemPtr = NativeHeap.Wrap<SystemPtr>(NativeSystem.Instance);
            m_callbackList = new List<ManagedLoggingEventHandler>();
            m_interfaceListLock = new object();
            m_cameraListLock = new object();
            m_pSysNodeMap = new NodeMap(NativeSystem.Instance.TLMap);
            m_genTLSystemInfo = new ManagedTransportLayerSystem(m_pSysNodeMap);
            // This relies on native(), which needs m_pNativeSystemPtr, so the handle must be set
            // first.
            m_lstInterfaceIDs = nativeInterfaces().Select(i => i.ID).ToList();
            NativeSystem.Instance.Log(ManagedLoggingLevel.LOG_LEVEL_INFO, "System created");
        }

        ~ManagedSystem()
        {
            // Finalizer path, so only unmanaged state is released and disposing is false.
            Dispose(false);
        }

        private unsafe NativeSystem native()
        {
            NativeSystem pSystem = (NativeSystem)NativeHeap.Target(m_pNativeSystemPtr);
            if (pSystem == null)
                throw new ObjectDisposedException(ToString());
            return pSystem;
        }

        private List<NativeInterface> nativeInterfaces()
        {
            NativeSystem pSystem = native();
            // The copy is made under the list's own lock, so callers iterate it outside the lock.
            lock (pSystem.Interfaces)
                return new List<NativeInterface>(pSystem.Interfaces);
        }

        /// <summary>The one camera object of a native camera, kept while it is valid.</summary>
        internal ManagedCamera getCamera(NativeCamera pCamera)
        {
            lock (m_cameraListLock)
            {
                ManagedCamera camera;
                // A new wrapper replaces an entry that is missing or whose IsValid returns false,
                // and it is stored for later calls.
                if (!m_mapCameras.TryGetValue(pCamera, out camera) || !camera.IsValid())
                {
                    camera = new ManagedCamera(pCamera);
                    m_mapCameras[pCamera] = camera;
                }
                return camera;
            }
        }

        public virtual ManagedInterfaceList GetInterfaces(bool updateInterface)
        {
            if (updateInterface)
                UpdateInterfaceList();
            lock (m_interfaceListLock)
            {
                ManagedInterfaceList list = new ManagedInterfaceList();
                foreach (NativeInterface pInterface in nativeInterfaces())
                    list.Add(new ManagedInterface(this, pInterface));
                return list;
            }
        }

        public virtual ManagedCameraList GetCameras(bool updateInterfaces, bool updateCameras)
        {
            ManagedInterfaceList interfaces = GetInterfaces(updateInterfaces);
            ManagedCameraList cameras = new ManagedCameraList();
            foreach (IManagedInterface iface in interfaces)
                cameras.Append(iface.GetCameras(updateCameras));
            // Disposing the interfaces here is possible because the cameras come from the system's
            // cache, not from the interface wrappers.
            DisposeInterfaces(interfaces);
            return cameras;
        }

        /// <summary>
        /// Takes the native interface list again; registered system event handlers hear of each
        /// interface that arrived or left since the last update.
        /// </summary>
        public virtual void UpdateInterfaceList()
        {
            List<string> current;
            List<string> arrived, removed;
            lock (m_interfaceListLock)
            {
                current = nativeInterfaces().Select(i => i.ID).ToList();
                // Differences are taken in both directions. With previous [A,B] and current [B,C],
                // arrived is [C] and removed is [A]. Duplicate IDs are reported once.
                arrived = current.Except(m_lstInterfaceIDs).ToList();
                removed = m_lstInterfaceIDs.Except(current).ToList();
                m_lstInterfaceIDs = current;
            }
            // Handlers run outside the lock on a snapshot of the handler list, so a handler can
            // register or unregister without breaking the loop. For each handler, removals are
            // reported before arrivals.
            foreach (ManagedSystemEventHandler handler in m_lstEventHandlers.OfType<ManagedSystemEventHandler>().ToList())
            {
                foreach (string id in removed)
                    handler.CallOnInterfaceRemoval(id);
                foreach (string id in arrived)
                    handler.CallOnInterfaceArrival(id);
            }
        }

        public virtual void RegisterEventHandler(ManagedEventHandler eventHandler)
        {
            eventHandler.RegisterIn(m_lstEventHandlers);
        }

        public virtual void UnregisterEventHandler(ManagedEventHandler eventHandler)
        {
            eventHandler.UnregisterFrom(m_lstEventHandlers);
        }

        public virtual unsafe void RegisterLoggingEventHandler(ManagedLoggingEventHandler loggingCallback)
        {
            ManagedLogEventCallback callback = loggingCallback.OnLogEvent;
            // Each native log event gets a heap handle for the duration of the callback. The
            // handle is freed afterwards, even if the callback throws.
            Action<NativeLogEvent> redirect = e =>
            {
                LoggingEventDataPtr* pEvent = NativeHeap.Wrap<LoggingEventDataPtr>(e);
                try { callback(new ManagedLoggingEventData(pEvent)); }
                finally { NativeHeap.free(pEvent); }
            };
            lock (m_callbackList)
            {
                m_callbackList.Add(loggingCallback);
                // Storing the redirect's handle lets UnregisterLoggingEventHandler later
                // unsubscribe the same delegate instance that is added below.
                m_mapLoggingRedirectors[loggingCallback] = (IntPtr)NativeHeap.Wrap<LoggingEventRedirector>(redirect);
            }
            native().Logged += redirect;
        }

        /// <summary>Unregisters every logging event handler.</summary>
        public virtual unsafe void UnregisterLoggingEventHandler()
        {
            lock (m_callbackList)
            {
                foreach (IntPtr pRedirector in m_mapLoggingRedirectors.Values)
                {
                    // Each stored delegate is resolved and unsubscribed from the native Logged
                    // event before its handle is freed, because resolving needs the live handle.
                    NativeSystem.Instance.Logged -= (Action<NativeLogEvent>)NativeHeap.Target((void*)pRedirector);
                    NativeHeap.free((void*)pRedirector);
                }
                m_mapLoggingRedirectors.Clear();
                m_callbackList.Clear();
            }
        }

        public void SetLoggingEventPriorityLevel(ManagedLoggingLevel level)
        {
            // Sets the level on the shared logger instance, not on this system object.
            ManagedLogger.Instance.SetLoggingCallbackPriority(level);
        }

        public virtual List<ActionCommandResult> SendActionCommand(uint deviceKey, uint groupKey, uint groupMask, ulong? actionTime)
        {
            List<ActionCommandResult> results = new List<ActionCommandResult>();
            // Uses the current interface list without updating it. Results from all interfaces are
            // concatenated in interface order.
            ManagedInterfaceList interfaces = GetInterfaces(false);
            foreach (IManagedInterface iface in interfaces)
                results.AddRange(iface.SendActionCommand(deviceKey, groupKey, groupMask, actionTime));
            DisposeInterfaces(interfaces);
            return results;
        }

        private unsafe void DisposeUnmanaged()
        {
            // The null check makes a second call do nothing. Logging handlers are removed before
            // the system handle is freed.
            if (m_pNativeSystemPtr != null)
            {
                UnregisterLoggingEventHandler();
                NativeHeap.free(m_pNativeSystemPtr);
                m_pNativeSystemPtr = null;
            }
        }
    }
}
