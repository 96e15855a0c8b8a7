/*
 * Holds interface wrappers in a List and exposes a uint size and uint index accessor, turning any
 * indexing failure into a SpinnakerException.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using Spinnaker;

namespace SpinnakerNET
{
    [DefaultMember("Item")]
    public class ManagedInterfaceList : List<IManagedInterface>, IManagedInterfaceList
    {
        public virtual uint GetSize()
        {
            return (uint)Count;
        }

        public virtual IManagedInterface GetByIndex(uint index)
        {
            IManagedInterface item;
            try
            {
                item = this[(int)index];
            }
            catch (Exception ex)
            {
                // Keeps the caught exception's message and inner exception, not the caught
                // exception itself. An index above int.MaxValue, such as 4294967295, also fails
                // here.
                throw new SpinnakerException(ex.Message, ex.InnerException);
            }
            return item;
        }
    }
}
