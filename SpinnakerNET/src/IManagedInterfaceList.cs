using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace SpinnakerNET
{
    /// <summary>
    /// The default member is the IList indexer. GetByIndex is the uint overload.
    /// </summary>
    [DefaultMember("Item")]
	public interface IManagedInterfaceList : System.Collections.Generic.IList<IManagedInterface>
    {
        /// <summary>
        /// Returns the size of the list.
        /// </summary>
        UInt32 GetSize();

        /// <summary>
        /// Retrieves an interface from the list by index.
        /// 
        /// Note:
        /// Index is not the unique device ID but index within the list.
        /// </summary>

        IManagedInterface GetByIndex(UInt32 index);
    }
}
