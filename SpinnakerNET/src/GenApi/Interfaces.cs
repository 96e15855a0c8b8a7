using System;
using System.Collections.Generic;

using System.Runtime.InteropServices;
using System.ComponentModel;

namespace SpinnakerNET.GenApi
{
    /// <summary>
    /// Members have implicit values starting at 0 (NI is 0, RW is 4). A default-initialized
    /// AccessMode is therefore NI, not RW.
    /// </summary>
    public enum AccessMode
    {
        NI,
        NA,
        WO,
        RO,
        RW
    }

    /// <summary>
    /// NoCache is 0, so a default-initialized CachingMode turns caching off.
    /// </summary>
    public enum CachingMode
    {
        NoCache,
        WriteThrough,
        WriteAround
    }

    /// <summary>
    /// Raised with the node that changed. Handlers receive the node itself, not its new value.
    /// </summary>
    public delegate void NodeEventHandler(INode node);

    public enum NameSpace
    {
        Custom,
        Standard
    }

    /// <summary>
    /// Linear is 0 and becomes the default value of this enum.
    /// </summary>
    public enum Representation
    {
        Linear,
        Logarithmic,
        Boolean,
        PureNumber,
        HexNumber
    }

    /// <summary>
    /// The order from Beginner (0) to Invisible (3) runs from least to most restricted. Comparisons
    /// against a reference visibility depend on this numeric order.
    /// </summary>
    public enum Visibility
    {
        Beginner,
        Expert,
        Guru,
        Invisible
    }

    /// <summary>
    /// Interface that represents a method for accessing/controlling/defining a camera property.
    /// </summary>
    public interface IBase
    {
        /// <summary>
        /// Returns the access mode of the node. If the access mode is not readable/writable/available/implemented,
        /// the node is said to be non-readable/non-writable/non-available/non-implemented.
        /// </summary>
        AccessMode AccessMode { get; }
    }

    /// <summary>
    /// The boolean is marshalled as a one-byte value (U1) in both directions, matching the native
    /// one-byte bool. Without this attribute, interop would default to a four-byte BOOL.
    /// </summary>
    public interface IBool : IValue
    {
        /// <summary>
        /// Boolean value. Returns true if the value is true. Returns false if the value is false.
        /// </summary>
        bool Value { [return: MarshalAs(UnmanagedType.U1)]get; [param: MarshalAs(UnmanagedType.U1)]set; }
        
    }

    /// <summary>
    /// Category node.
    /// </summary>
    public interface ICategory : IValue
    {
        /// <summary>
        /// Subfeatures (children) of the node.
        /// </summary>
        IValue[] Features { get; }
    }

    /// <summary>
    /// Command node.
    /// </summary>
    public interface ICommand : IValue
    {
        /// <summary>
        /// Execution method for the node.
        /// </summary>
        void Execute();
    }

    /// <summary>
    /// Device information container.
    /// </summary>
    public interface IDeviceInfo
    {
        /// <summary>
        /// Name of the device model.
        /// </summary>
        string ModelName { get; }

        /// <summary>
        /// Name of the device vendor.
        /// </summary>
        string VendorName { get; }

        /// <summary>
        /// Tool tip of the device.
        /// </summary>
        string ToolTip { get; }

        /// <summary>
        /// Standard name space of the device.
        /// </summary>
        string StandardNameSpace { get; }

        /// <summary>
        /// Version of GenApi library.
        /// </summary>
        Version GenApiVersion { get; }

        /// <summary>
        /// Build number of GenApi library.
        /// </summary>
        Int16 GenApiBuild { get; }

        /// <summary>
        /// Schema version of camera XML.
        /// </summary>
        Version SchemaVersion { get; }

        /// <summary>
        /// Version of the device.
        /// </summary>
        Version DeviceVersion { get; }

        /// <summary>
        /// Product globally unique id of camera XML file.
        /// </summary>
        String ProductGuid { get; }

        /// <summary>
        /// Version glboally unique id of camera XML file.
        /// </summary>
        String VersionGuid { get; }
    }

    /// <summary>
    /// Enumeration node.
    /// </summary>
    public interface IEnum : IValue
    {
        /// <summary>
        /// Enumeration entries of the node.
        /// </summary>
        EnumEntry[] Entries { get; }

        /// <summary>
        /// Symbolic values of the node as NULL terminated strings.
        /// </summary>
        string[] Symbolics { get; }

        /// <summary>
        /// Enumeration value of the node. The enumerator(s) are sent to the device and the setting associated
        /// with the enumerator(s) is applied by the device.
        /// </summary>
        EnumValue Value { get; set; }

        /// <summary>
        /// Returns an enumeration entry of the node, given the name, if name is one of the elements in the node
        /// enumeration. If name is not in the node enumeration, the method returns null. If name is NULL, the 
        /// method throws an argument null exception.
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        IEnumEntry GetEntryByName(string name);
    }

    /// <summary>
    /// Enumeration entry for the enumeration node.
    /// </summary>
    public interface IEnumEntry : IValue
    {
        /// <summary>
        /// Symbolic value of the node enumeration entry.
        /// </summary>
        string Symbolic { get; }

        /// <summary>
        /// Return the enumeration entry value, if the enumeration entry was defined using an expression.
        /// Throws critical error that generates a GENAPI_E_INVALID_NODE message otherwise.
        /// </summary>
        Int64 Value { get; }
    }

    /// <summary>
    /// Floating point node.
    /// </summary>
    public interface IFloat : IValue
    {
        /// <summary>
        /// Returns the fixed delta between valid node values.
        /// </summary>
        double Increment { get; }

        /// <summary>
        /// Returns the maximum for valid node values.
        /// </summary>
        double Max { get; }

        /// <summary>
        /// Returns the minimum for valid node values. 
        /// </summary>
        double Min { get; }

        /// <summary>
        /// Desired representation of the node.
        /// </summary>
        Representation Representation { get; }

        /// <summary>
        /// Floating point value of the node.
        /// </summary>
        double Value { get; set; }

        /// <summary>
        /// String used to express the unit of the floating point node value.
        /// </summary>
        string Unit { get; }
    }

    /// <summary>
    /// Integer node.
    /// </summary>
    public interface IInteger : IValue
    {
        /// <summary>
        /// Returns the fixed delta between valid node values.
        /// </summary>
        Int64 Increment { get; }

        /// <summary>
        /// Returns the maximum for valid node values.
        /// </summary>
        Int64 Max { get; }

        /// <summary>
        /// Returns the minimum for valid node values.
        /// </summary>
        Int64 Min { get; }

        /// <summary>
        /// Desired representation of the node.
        /// </summary>
        Representation Representation { get; }

        /// <summary>
        /// Integer value of the node.
        /// </summary>
        Int64 Value { get; set; }
    }

    /// <summary>
    /// Representation of the node in the node map.
    /// </summary>
    public interface INode : ISelector
    {
        /// <summary>
        /// Name of the node used in a user interface.
        /// </summary>
        string DisplayName { get; }

        /// <summary>
        /// Name of the node.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Namespace of the node. The namespace is either standard or custom.
        /// </summary>
        NameSpace NameSpace { get; }

        /// <summary>
        /// Tool tip of the node.
        /// </summary>
        string ToolTip { get; }

        /// <summary>
        /// Description of the node.
        /// </summary>
        string Description { get; }

        /// <summary>
        /// Qualified node namespace name. The qualified node name is made up of the node name plus the
        /// node namespace. At least one space separates the two names.
        /// </summary>
        string QualifiedName { get; }

        /// <summary>
        /// Returns the visibility of the node (beginner, expert, guru, invisible).
        /// </summary>
        Visibility Visibility { get; }

        /// <summary>
        /// Returns true if the node can be streamed. Otherwise, the method returns false.
        /// </summary>
        bool IsStreamable { [return: MarshalAs(UnmanagedType.U1)]get; }

        /// <summary>
        /// Returns true if the node can be cached. Otherwise, the method returns false.
        /// </summary>
        bool IsCachable { [return: MarshalAs(UnmanagedType.U1)]get; }

        /// <summary>
        /// Returns the caching mode of the node: no cache mode, write-through mode, or write-around mode.
        /// If the caching mode is not available the node is said to be non-available.
        /// </summary>
        CachingMode CachingMode { get; }

        /// <summary>
        /// Returns the valid polling time for the node in milliseconds.
        /// </summary>
        Int64 PollingTime { get; }

        /// <summary>
        /// Node name of the event type supported by the EventNotification feature.
        /// </summary>
        string EventID { get; }

        /// <summary>
        /// Invalidates the node’s current cached node value, if any. 
        /// This method provides a hint to the device it may no longer be valid.
        /// </summary>
        void Invalidate();

        /// <summary>
        /// Imposes the node access mode. If the imposed access mode is not readable/writable/available/implemented,
        /// the node is said to be non-readable/non-writable/non-available/non-implemented.
        /// </summary>
        /// <param name="accessMode"></param>
        void ImposeAccessMode(AccessMode accessMode);

        /// <summary>
        /// Imposes the node visibility. The imposed visibility does not take effect when the new visibility level
        /// is beyond the predefined visibility level.
        /// </summary>
        /// <param name="visibility"></param>
        void ImposeVisibility(Visibility visibility);

        /// <summary>
        /// Node features of the node.
        /// </summary>
        INode[] Children { get; }

        /// <summary>
        /// Returns a pointer to the aliased node if node is an alias. Otherwise, the method returns null.
        /// </summary>
        INode Alias { get; }

        /// <summary>
        /// Gets the parent node map/fully qualified path to the node.
        /// </summary>
        [Browsable(false)]
        NodeMap NodeMap { get; }

        /// <summary>
        /// Gets or sets a value indicating whether the value of the node should be verified by reading it back after writing to
        /// the register.
        /// </summary>
        bool VerifyWrite { [return: MarshalAs(UnmanagedType.U1)]get; [param: MarshalAs(UnmanagedType.U1)]set; }

        /// <summary>
        /// Gets or sets a value indicating whether the value of the node should be verified by comparing it with the masked value 
        /// written to the node before reading.
        /// </summary>
        bool VerifyRead { [return: MarshalAs(UnmanagedType.U1)]get; [param: MarshalAs(UnmanagedType.U1)]set; }
        
        /// <summary>
        /// Property bag of the node.
        /// </summary>
        [Browsable(false)]
        Dictionary<string, Property> Properties { get; }

        /// <summary>User configured callback for node events.</summary>
        event NodeEventHandler Updated;

        /// <summary>
        /// Gets a value indicating whether the node is available.
        /// </summary>
        [Browsable(false)]
        bool IsAvailable { [return: MarshalAs(UnmanagedType.U1)]get; }

        /// <summary>
        ///  Returns true if the node’s current access mode is implemented.
        /// </summary>
        [Browsable(false)]
        bool IsImplemented { [return: MarshalAs(UnmanagedType.U1)]get; }

        /// <summary>
        /// Gets a value indicating whether the node is readable access mode.
        /// </summary>
        [Browsable(false)]
        bool IsReadable { [return: MarshalAs(UnmanagedType.U1)]get; }
        
        /// <summary>
        /// Returns true if the node references other nodes.Otherwise, the method returns false.
        /// </summary>
        [Browsable(false)]
        bool IsRegister { [return: MarshalAs(UnmanagedType.U1)]get; }

        /// <summary>
        /// Gets a value indicating whether the node is writable access mode.
        /// </summary>
        [Browsable(false)]
        bool IsWritable { [return: MarshalAs(UnmanagedType.U1)]get; }

        /// <summary>
        /// Returns true if the node is available or less than a class visibility predefined in the static initialization 
        /// of the class when constructing the class using predefined visibility. Returns false if the node is not available
        /// or greater than the class visibility predefined in the static initialization of the class when constructing 
        /// the class using predefined visibility. Returns true if the node has no visibility attribute.
        /// </summary>
        /// <param name="reference"></param>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        bool IsVisible(Visibility reference);
    }

    /// <summary>
    /// Node map containing nodes, controlling a device module.
    /// </summary>
    [global::System.Reflection.DefaultMember("Item")]
    public interface INodeMap : IDictionary<string, INode>
    {
        
        /// <summary>
        /// Connects a device port (adapter) to the node map. Although this method can be called multiple times which is necessary for certain 
        /// camera types such as one that has 2 time sync ports (start and stop synchronization), in the context of a node map from GetNodes, 
        /// it will only be called once when loading the xml from the camera via GetNodesFromXML() -- only one device port is there.
        /// </summary>
        /// <param name="port"></param>
        /// <param name="name"></param>
        void Connect(Port port, string name);

        /// <summary>
        /// Connects a device port (adapter) to the node map.
        /// </summary>
        /// <param name="port"></param>
        void Connect(Port port);
        
        /// <summary>
        /// Returns a node by name.
        /// </summary>
        /// <typeparam name="NodeType"></typeparam>
        /// <param name="name"></param>
        /// <returns></returns>
        NodeType GetNode<NodeType>(string name) where NodeType : INode;
        
        /// <summary>
        /// Invalidates all the nodes in the node map. This method provides a hint to the device to invalidate all the nodes in the node map.
        /// </summary>
        void InvalidateNodes();

        /// <summary>
        /// Piggybacks a polling time to poll the polling nodes relative to the passed-in elapsed time 
        /// since the last poll with a polling time of 0.
        /// </summary>
        /// <param name="elapsedTime"></param>
        void Poll(Int64 elapsedTime);
}

    /// <summary>
    /// Raw interface to devices implementing the ports of modules.
    /// </summary>
    /// <remarks>
    /// Methods raising exceptions cannot be marshalled directly to called native code
    /// since exceptions cannot be transfered using non-SEH mechanisms.
    /// </remarks>
    public interface IPort : IBase
    {
        /// <summary>
        /// Reads len bytes into buf from a given address. Ignores endianess.
        /// </summary>
        /// <param name="address"></param>
        /// <param name="buffer"></param>
        void Read(Int64 address, byte[] buffer);

        /// <summary>
        /// Read length bytes into buffer from a given address.
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="address"></param>
        /// <param name="length"></param>
        void Read(IntPtr buffer, Int64 address, Int64 length);

        /// <summary>
        /// Writes len bytes from buf to a given address. Ignores endianess.
        /// </summary>
        /// <param name="address"></param>
        /// <param name="buffer"></param>
        void Write(Int64 address, byte[] buffer);

        /// <summary>
        /// Write length bytes into buffer to a given address.
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="address"></param>
        /// <param name="length"></param>
        void Write(IntPtr buffer, Int64 address, Int64 length);
    }

    /// <summary>
    /// Register node accessed as raw bytes. The byte[] overloads can be used without unsafe code,
    /// while the IntPtr overloads need a caller-provided buffer of at least the requested length.
    /// </summary>
    public interface IRegister : IValue
    {
        /// <summary>
        /// Read register content into buffer. The buffer will be automatically grown by this method.
        /// </summary>
        /// <param name="buffer"></param>
        void Read(out byte[] buffer);

        /// <summary>
        /// Read register content into buffer. The buffer sent to this method must have enough capacity to contain the
        /// the bytes being read from the device into the buffer. Use NodeType.Length to determine 
        /// the capacity required for the buffer.
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="length"></param>
        void Read(IntPtr buffer, Int64 length);

        /// <summary>
        /// Write buffer content into register. The buffer passed to this method must be the exact size of the register being written 
        /// so it does not grow as is the case with the corresponding Read method.
        /// </summary>
        /// <param name="buffer"></param>
        void Write(byte[] buffer);

        /// <summary>
        /// Write buffer content into register. The buffer sent to this method must have enough capacity to transfer the bytes
        /// pointed to from it to the device. Use NodeType.Length to determine the capacity required for the buffer.
        /// </summary>
        /// <param name="buffer"></param>
        /// <param name="length"></param>
        void Write(IntPtr buffer, Int64 length);

        /// <summary>
        /// Returns the target device address of the register node.
        /// </summary>
        Int64 Address { get; }

        /// <summary>
        /// Returns the bit width of the register node.
        /// </summary>
        Int64 Length { get; }
    }

    /// <summary>
    /// Selector relations are exposed both ways: SelectedFeatures are the features this node
    /// controls, and SelectingFeatures are the features that control it.
    /// </summary>
    public interface ISelector : IBase
    {
        /// <summary>
        /// Marshalled as a single byte, like the other boolean getters in these interfaces.
        /// </summary>
        bool IsSelector { [return: MarshalAs(UnmanagedType.U1)]get; }

        /// <summary>
        /// These are the features whose values depend on this selector's current value. Changing
        /// the selector changes what those features read and write.
        /// </summary>
        IValue[] SelectedFeatures { get; }

        /// <summary>
        /// These are the selectors that this feature depends on. They must be set first to address
        /// the intended instance of this feature.
        /// </summary>
        IValue[] SelectingFeatures { get; }
    }

    public interface IString : IValue
    {
        /// <summary>
        /// String value of the node.
        /// </summary>
        string Value { get; set; }
    }

    /// <summary>
    /// Base for all typed value nodes. FromString lets a caller set a value from text without
    /// knowing the node type. Its parsing depends on the concrete node type, so input that the type
    /// cannot parse fails there.
    /// </summary>
    public interface IValue : INode
    {
        /// <summary>
        /// Regardless of node type, sets the value of the passed in node from the passed-in string value.
        /// The difference between this method and the value setter for a particular node type is that the
        /// value does not need to be marshalled into the corresponding type (e.g. int64 value). Internally
        /// the GenApi library will marshal the string into the proper value given the actual node type invoking
        /// this member function. For example, if the node passed in is an integer node, and the string passed in
        /// is "5", the value "5" will be properly converted into an Int64 value not a string value, and the value
        /// will be set via the integer node's value setter.
        /// </summary>
        /// <param name="value"></param>
        void FromString(string value);
    }
}
