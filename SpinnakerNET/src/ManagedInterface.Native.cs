/*
 * Wraps one native interface of the system. The native object is held through a NativeHeap handle
 * and looked up again by native() on each call, which throws ObjectDisposedException once the
 * handle no longer resolves. Camera listing, the change check, action commands and the in-use test
 * each work on a copy of the native camera list taken under that list's lock. Managed camera
 * objects come from the owning system, which caches one per native camera.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Spinnaker;
using SpinnakerNET.GenApi;

namespace SpinnakerNET
{
    public partial class ManagedInterface
    {
        private ManagedSystem m_pSystem;
        private readonly List<ManagedEventHandler> m_lstEventHandlers = new List<ManagedEventHandler>();

        internal unsafe ManagedInterface(ManagedSystem pSystem, NativeInterface pInterface) : this()
        {
            m_pSystem = pSystem;
            m_pNativeSystemPtr = pSystem.GetNativeSystemPtr();
            m_pNativeInterface = NativeHeap.Wrap<InterfacePtr>(pInterface);
            m_pNodeMap = new NodeMap(pInterface.TLMap);
            m_genTLInterfaceInfo = new ManagedTransportLayerInterface(m_pNodeMap);
        }

        private unsafe NativeInterface native()
        {
            NativeInterface pInterface = (NativeInterface)NativeHeap.Target(m_pNativeInterface);
            if (pInterface == null)
                throw new ObjectDisposedException(ToString());
            return pInterface;
        }

        private List<NativeCamera> nativeCameras()
        {
            NativeInterface pInterface = native();
            // The copy is made while holding the list's own lock, so callers can enumerate it
            // after the lock is released.
            lock (pInterface.Cameras)
                return new List<NativeCamera>(pInterface.Cameras);
        }

        public virtual ManagedCameraList GetCameras(bool updateCameras)
        {
            if (updateCameras)
                UpdateCameras();
            ManagedCameraList cameras = new ManagedCameraList();
            foreach (NativeCamera pCamera in nativeCameras())
                cameras.Add(m_pSystem.getCamera(pCamera));
            return cameras;
        }

        /// <summary>True when the cameras on the interface changed since the last update (and on the first).</summary>
        public virtual bool UpdateCameras()
        {
            NativeInterface pInterface = native();
            List<string> serials = nativeCameras().Select(c => c.Serial).ToList();
            // The first call is dirty because no serials are stored yet. SequenceEqual compares in
            // order, so stored [A,B] against current [B,A] also counts as a change.
            bool isDirty = pInterface.KnownSerials == null || !serials.SequenceEqual(pInterface.KnownSerials);
            // KnownSerials lives on the native interface, so every wrapper of that native
            // interface shares one baseline.
            pInterface.KnownSerials = serials;
            m_bFirstIteration = false;
            return isDirty;
        }

        public virtual void RegisterEventHandler(ManagedEventHandler eventHandler)
        {
            eventHandler.RegisterIn(m_lstEventHandlers);
        }

        public virtual void UnregisterEventHandler(ManagedEventHandler eventHandler)
        {
            eventHandler.UnregisterFrom(m_lstEventHandlers);
        }

        /// <summary>
        /// Sends the action command to the interface's cameras; each one whose device key, group key
        /// and group mask match answers.
        /// </summary>
        public virtual List<ActionCommandResult> SendActionCommand(uint deviceKey, uint groupKey, uint groupMask, ulong? actionTime)
        {
            List<ActionCommandResult> results = new List<ActionCommandResult>();
            List<NativeCamera> cameras = nativeCameras();
            for (int i = 0; i < cameras.Count; i++)
            {
                if (cameras[i].Action(deviceKey, groupKey, groupMask))
                    results.Add(new ActionCommandResult { DeviceAddress = (uint)(i + 1), Status = 0 });
            }
            return results;
        }

        public virtual bool IsInUse()
        {
            // Returns false for an interface with no cameras.
            return nativeCameras().Any(c => c.Initialized);
        }

        public virtual unsafe bool IsValid()
        {
            NativeInterface pInterface = (NativeInterface)NativeHeap.Target(m_pNativeInterface);
            // Unlike native(), this does not throw. It is valid only while the handle resolves and
            // the native system still lists this interface.
            return pInterface != null && NativeSystem.Instance.Interfaces.Contains(pInterface);
        }

        /// <summary>Releases the native interface.</summary>
        private unsafe void ReleaseUnmanaged()
        {
            NativeHeap.free(m_pNativeInterface);
            m_pNativeInterface = null;
        }
    }
}
