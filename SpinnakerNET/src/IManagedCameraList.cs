using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace SpinnakerNET
{
    /// <summary>
    /// DefaultMember("Item") makes the IList indexer the default member for COM and reflection
    /// callers. GetByIndex is the uint overload of the same lookup.
    /// </summary>
    [DefaultMember("Item")]
	public interface IManagedCameraList : System.Collections.Generic.IList<IManagedCamera>
    {
        /// <summary>
        /// Retrieves a camera from the list by index. Index is not the unique device ID but index within the list.
        /// </summary>
        IManagedCamera GetByIndex(uint index);

        /// <summary>
        /// Retrieves a camera from the list by unique serial number.
        /// </summary>
        IManagedCamera GetBySerial(string serialNumber);

        /// <summary>
        /// Removes a camera from the list by index.
        /// </summary>
        void RemoveByIndex(uint index);

        /// <summary>
        /// Removes a camera from the list by unique serial number.
        /// </summary>
        void RemoveBySerial(string serialNumber);

        /// <summary>
        /// Appends cameras from another list onto this list.
        /// </summary>
        void Append(IManagedCameraList otherList);
    }
}
