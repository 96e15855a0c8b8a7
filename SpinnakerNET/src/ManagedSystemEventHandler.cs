/*
 * Base for system-level handlers that are told when an interface appears or disappears. Subclasses
 * override the two empty hooks, and internal callers reach them through the forwarding methods,
 * which drop the event while the native event pointer is null. Dispose always runs Cleanup,
 * whatever the disposing flag.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

using Spinnaker;

namespace SpinnakerNET
{
    public abstract partial class ManagedSystemEventHandler : ManagedEventHandler, IDisposable
    {
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            Cleanup();
        }

        protected virtual void OnInterfaceArrival(String interfaceID)
        {
        }

        protected virtual void OnInterfaceRemoval(String interfaceID)
        {
        }

        /// <summary>
        /// With a null native event the hook is skipped silently, and no error is raised.
        /// </summary>
        internal void CallOnInterfaceArrival(String interfaceID)
        {
            unsafe
            {
                if (m_pNativeEvent != null)
                {
                    OnInterfaceArrival(interfaceID);
                }
            }
        }

        internal void CallOnInterfaceRemoval(String interfaceID)
        {
            unsafe
            {
                if (m_pNativeEvent != null)
                {
                    OnInterfaceRemoval(interfaceID);
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
