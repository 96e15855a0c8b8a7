/*
 * Moves strings between managed and native memory. A context keeps objects to clean up, and the
 * marshaler and buffer classes each free one native allocation when disposed. A second part keeps
 * a process-wide stack of event handlers and invokes them under one lock when the domain unloads
 * or the process exits. Native memory here is freed only on the disposal path, so callers must
 * dispose the marshaling objects.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Security;
using System.Threading;

using Spinnaker;

namespace msclr.interop
{
    internal class context_node_base
    {
        public static bool _Needs_Context = true;
    }

    internal class marshal_context : IDisposable
    {
        /// <summary>
        /// Holds objects whose cleanup is tied to this context. Entries that do not implement
        /// IDisposable are kept but ignored at disposal.
        /// </summary>
        internal readonly LinkedList<object> _clean_up_list = new LinkedList<object>();

        protected virtual void Dispose(bool disposing)
        {
            // With disposing false nothing is released, so items are disposed only through an
            // explicit Dispose call.
            if (disposing)
            {
                // Free any other managed objects here
                foreach (Object o in _clean_up_list)
                {
                    // some objects may not derive from IDisposable
                    IDisposable item = o as IDisposable;
                    if (item != null)
                        item.Dispose();
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
    internal class NativeStringBuffer : context_node_base, IDisposable
    {
        private unsafe sbyte* _ptr;

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            unsafe
            {
                NativeHeap.freeString(_ptr);
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
    internal class UnmanagedStringMarshaler : context_node_base, IDisposable
    {
        private IntPtr _ip;
        /// <summary>
        /// StringToHGlobalUni allocates a null-terminated UTF-16 copy, and the pointer is written
        /// through _to_object, which must point to writable storage. For a null string it returns
        /// IntPtr.Zero, so the caller receives a null pointer and ReleaseString later frees
        /// nothing. The written pointer is valid only until this object is disposed.
        /// </summary>
        public unsafe UnmanagedStringMarshaler(char** _to_object, String _from_object)
        {
            _ip = Marshal.StringToHGlobalUni(_from_object);
            *_to_object = (char*)_ip;
        }

        private void ReleaseString()
        {
            // The zero check covers the null-string case, where nothing was allocated.
            if (_ip != IntPtr.Zero)
                Marshal.FreeHGlobal(_ip);
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            ReleaseString();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}

namespace CrtImplementationDetails
{
    /// <summary>objects held alive for the DomainUnload event</summary>
    internal class ModuleUninitializer : Stack
    {
        /// <summary>synchronize access to each instance and continuously notify the same object</summary>
        private static Object _lock;

        /// <summary>objects remaining alive</summary>
        internal static ModuleUninitializer _ModuleUninitializer;

        /// <summary>associate the event handler with this singleton and invoke on DomainUnload</summary>
        /// <param name="handler">an event handler that should outlive the AppDomain unloading</param>
        [SecuritySafeCritical]
        internal void AddHandler(EventHandler handler)
        {
            // lockTaken becomes true only once Enter has actually acquired the lock, so the
            // finally releases it only in that case.
            bool lockTaken = false;
            System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
                try
                {
                    Monitor.Enter(_lock, ref lockTaken);
                }
                finally
                {
                }
                // Prepares the handler for a constrained execution region before it is stored, so
                // it is ready to run during unload.
                System.Runtime.CompilerServices.RuntimeHelpers.PrepareDelegate(handler);
                Push(handler);
            }
            finally
            {
                if (lockTaken) Monitor.Exit(_lock);
            }
        }

        [SecurityCritical]
        static ModuleUninitializer()
        {
            // The lock is created before the singleton, so it exists for any AddHandler call on
            // that instance.
            _lock = new Object();
            _ModuleUninitializer = new ModuleUninitializer();
        }

        [SecuritySafeCritical]
        private ModuleUninitializer()
        {
            // Subscribing to both events means the stored handlers are invoked on domain unload
            // and also on process exit.
            EventHandler uninitialize = this.SingletonDomainUnload;
            AppDomain.CurrentDomain.DomainUnload += uninitialize;
            AppDomain.CurrentDomain.ProcessExit += uninitialize;
        }

        [SecurityCritical]
        [PrePrepareMethod]
        private void SingletonDomainUnload(Object source, EventArgs arguments)
        {
            bool lockTaken = false;
            System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                // acquire mutual exclusion to safely modify and prevent duplication of calls
                System.Runtime.CompilerServices.RuntimeHelpers.PrepareConstrainedRegions();
                try
                {
                    Monitor.Enter(_lock, ref lockTaken);
                }
                finally
                {
                }
                // Stack enumeration starts at the top, so handlers run in reverse order of
                // registration: adding A then B runs B before A. An exception from one handler
                // ends the loop and leaves later handlers uncalled, while the finally still
                // releases the lock.
                IEnumerator getEventHandlers = GetEnumerator();
                using (getEventHandlers as IDisposable)
                {
                    while (getEventHandlers.MoveNext())
                    {
                        EventHandler dispose = ((EventHandler)getEventHandlers.Current);
                        dispose(source, arguments);
                    }
                }
            }
            finally
            {
                if (lockTaken) Monitor.Exit(_lock);
            }
        }
    }
}
