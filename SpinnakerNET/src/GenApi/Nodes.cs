/*
 * Wraps a native node map in managed objects: NodeMap builds one typed wrapper per native node
 * through Node.Create, and callers look the wrappers up by name with GetNode. Each value read or
 * write goes through Node.Access, which checks the effective access mode before calling into the
 * native node. Register nodes move raw bytes through a Port the map is connected to, or through
 * the native node when there is no port. Port guards a byte array by access mode and address
 * range. Invalidation flows from NodeMap.InvalidateNodes or Poll down to each native node.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Spinnaker;

namespace SpinnakerNET.GenApi
{
    /// <summary>
    /// A named property of a node, as the node map describes it.
    /// </summary>
    public class Property
    {
        public string Name { get; private set; }
        public string Value { get; private set; }

        internal Property(string name, string value)
        {
            Name = name;
            Value = value;
        }

        /// <summary>
        /// Returns the value text, so a Property prints as its value rather than its name.
        /// </summary>
        public override string ToString()
        {
            return Value;
        }
    }

    /// <summary>
    /// Base of every node wrapper: holds the native node behind its handle and the node map it
    /// belongs to. Reads and writes check the access mode (the native one, narrowed by
    /// ImposeAccessMode) and turn native errors into SpinnakerException.
    /// </summary>
    public class Node : INode
    {
        /// <summary>
        /// Internal rather than private because SelectingFeatures reads the native node of other
        /// wrappers, not just this one.
        /// </summary>
        internal readonly NativeNode m_pNative;
        private readonly NodeMap m_pNodeMap;
        /// <summary>
        /// Null means nothing is imposed. ImposeAccessMode sets it, and the AccessMode getter
        /// combines it with the native mode.
        /// </summary>
        private AccessMode? m_eImposedAccess;
        /// <summary>
        /// When set, it replaces the native visibility outright instead of narrowing it.
        /// </summary>
        private Visibility? m_eImposedVisibility;

        public Node(NodeMap nodeMap, IntPtr hNode) : this(nodeMap, hNode, null)
        {
        }

        /// <summary>
        /// hNode must be a GCHandle whose target is a NativeNode. When eKind is given it must match
        /// the node's kind, so each typed subclass refuses a node of another kind.
        /// </summary>
        internal Node(NodeMap nodeMap, IntPtr hNode, NodeKind? eKind)
        {
            m_pNodeMap = nodeMap;
            m_pNative = GCHandle.FromIntPtr(hNode).Target as NativeNode;
            if (m_pNative == null)
                throw new SpinnakerException("Invalid node handle", Error.SPINNAKER_ERR_INVALID_HANDLE);
            if (eKind != null && m_pNative.Kind != eKind)
                throw new SpinnakerException(string.Format("Node {0} is {1}, not {2}", m_pNative.Name, m_pNative.Kind, eKind), Error.GENICAM_ERR_DYNAMIC_CAST);
        }

        /// <summary>The wrapper that fits the native node's kind.</summary>
        internal static Node Create(NodeMap nodeMap, NativeNode pNative)
        {
            IntPtr h = pNative.Handle;
            // Kinds without a case of their own go to Register. Its constructor demands
            // NodeKind.Register, so for any other kind it throws GENICAM_ERR_DYNAMIC_CAST.
            switch (pNative.Kind)
            {
                case NodeKind.Integer: return new Integer(nodeMap, h);
                case NodeKind.Float: return new Float(nodeMap, h);
                case NodeKind.Enumeration: return new Enumeration(nodeMap, h);
                case NodeKind.EnumEntry: return new EnumEntry(nodeMap, h);
                case NodeKind.String: return new StringNode(nodeMap, h);
                case NodeKind.Boolean: return new BoolNode(nodeMap, h);
                case NodeKind.Command: return new Command(nodeMap, h);
                default: return new Register(nodeMap, h);
            }
        }

        public IntPtr Handle
        {
            get { return m_pNative.Handle; }
        }

        /// <summary>Runs a read or write on the native node after checking the access mode.</summary>
        internal T Access<T>(bool bWrite, Func<T> call)
        {
            // Readability and writability come from the effective AccessMode, so an imposed mode
            // blocks calls that the native node alone would allow.
            bool bAllowed = bWrite ? IsWritable : IsReadable;
            if (!bAllowed)
                throw new SpinnakerException(string.Format("Node {0} is not {1} (access {2})", Name, bWrite ? "writable" : "readable", AccessMode), Error.GENICAM_ERR_ACCESS);
            return NativeCall.Call(call);
        }

        internal void Write(Action call)
        {
            // Wraps the action so it returns a dummy value, letting the generic Access serve
            // writes as well as reads.
            Access(true, () => { call(); return 0; });
        }

        public AccessMode AccessMode
        {
            get
            {
                AccessMode eNative = m_pNative.Access;
                // The native mode wins in four cases: nothing is imposed, the node is NI or NA, RW
                // is imposed, or the imposed mode equals the native one. For example, native RO
                // with RO imposed stays RO.
                if (m_eImposedAccess == null || eNative == AccessMode.NI || eNative == AccessMode.NA || m_eImposedAccess == AccessMode.RW || m_eImposedAccess == eNative)
                    return eNative;
                // Otherwise narrowing only works from native RW. Native RW with RO imposed gives
                // RO, but native RO with WO imposed gives NA.
                return eNative == AccessMode.RW ? m_eImposedAccess.Value : AccessMode.NA;
            }
        }

        public string DisplayName { get { return m_pNative.Name; } }
        public string Name { get { return m_pNative.Name; } }
        public NameSpace NameSpace { get { return NameSpace.Standard; } }
        public string ToolTip { get { return m_pNative.Description; } }
        public string Description { get { return m_pNative.Description; } }
        /// <summary>
        /// NameSpace is fixed to Standard, so the qualified name is always the native name behind
        /// that fixed prefix.
        /// </summary>
        public string QualifiedName { get { return "Std::" + m_pNative.Name; } }
        public Visibility Visibility { get { return m_eImposedVisibility ?? m_pNative.Visibility; } }
        public bool IsStreamable { get { return m_pNative.Kind != NodeKind.Command; } }
        /// <summary>
        /// A negative polling time counts as cachable and gives WriteThrough caching. Zero or
        /// positive gives NoCache.
        /// </summary>
        public bool IsCachable { get { return m_pNative.PollingTime < 0; } }
        public CachingMode CachingMode { get { return IsCachable ? CachingMode.WriteThrough : CachingMode.NoCache; } }
        public long PollingTime { get { return m_pNative.PollingTime; } }
        public string EventID { get { return ""; } }
        public INode[] Children { get { return new INode[0]; } }
        public INode Alias { get { return null; } }
        public NodeMap NodeMap { get { return m_pNodeMap; } }
        public bool VerifyWrite { get; set; }
        public bool VerifyRead { get; set; }
        /// <summary>
        /// Derived from the effective mode, so imposing NA makes a node unavailable even when the
        /// native node is available.
        /// </summary>
        public bool IsAvailable { get { return AccessMode != AccessMode.NA && AccessMode != AccessMode.NI; } }
        public bool IsImplemented { get { return AccessMode != AccessMode.NI; } }
        public bool IsReadable { get { return AccessMode == AccessMode.RO || AccessMode == AccessMode.RW; } }
        public bool IsWritable { get { return AccessMode == AccessMode.WO || AccessMode == AccessMode.RW; } }
        public bool IsRegister { get { return m_pNative.Kind == NodeKind.Register; } }
        /// <summary>
        /// A node counts as a selector whenever its native list of selected names is non-empty.
        /// </summary>
        public bool IsSelector { get { return m_pNative.Selected.Count > 0; } }

        public IValue[] SelectedFeatures
        {
            // Names the map lacks, or whose node is not an IValue, drop out, because GetNode
            // returns null for them and the Where filter removes the nulls.
            get { return m_pNative.Selected.Select(name => m_pNodeMap.GetNode<IValue>(name)).Where(n => n != null).ToArray(); }
        }

        public IValue[] SelectingFeatures
        {
            // Scans every node in the map for one whose Selected list holds this node's name, so
            // the cost grows with the size of the map.
            get { return m_pNodeMap.Values.OfType<Node>().Where(n => n.m_pNative.Selected.Contains(Name)).Cast<IValue>().ToArray(); }
        }

        public Dictionary<string, Property> Properties
        {
            get
            {
                // Built anew on each read, so the values show the node's state at that moment,
                // including any imposed access mode or visibility.
                Dictionary<string, Property> properties = new Dictionary<string, Property>();
                foreach (KeyValuePair<string, object> p in new Dictionary<string, object> { { "Name", Name }, { "Description", Description }, { "AccessMode", AccessMode }, { "Visibility", Visibility }, { "PollingTime", PollingTime } })
                    properties.Add(p.Key, new Property(p.Key, p.Value.ToString()));
                return properties;
            }
        }

        /// <summary>
        /// Keeps the Action created for each handler, so remove can unsubscribe the very delegate
        /// instance that add subscribed.
        /// </summary>
        private readonly Dictionary<NodeEventHandler, Action> m_mapUpdated = new Dictionary<NodeEventHandler, Action>();

        /// <summary>Raised when the value is written or invalidated through any wrapper of the node.</summary>
        public event NodeEventHandler Updated
        {
            add
            {
                // The callback closes over this wrapper. Handlers therefore receive the wrapper
                // they subscribed through, even when the change came through another wrapper of
                // the same native node.
                Action callback = () => value(this);
                m_mapUpdated[value] = callback;
                m_pNative.Invalidated += callback;
            }
            remove
            {
                Action callback;
                if (m_mapUpdated.TryGetValue(value, out callback))
                {
                    m_pNative.Invalidated -= callback;
                    m_mapUpdated.Remove(value);
                }
            }
        }

        public void Invalidate()
        {
            m_pNative.Invalidate();
        }

        /// <summary>Narrows the access mode; RW gives back the native one.</summary>
        public void ImposeAccessMode(AccessMode accessMode)
        {
            // Replaces any earlier imposed mode instead of combining with it; AccessMode applies
            // only the latest one.
            m_eImposedAccess = accessMode;
        }

        public void ImposeVisibility(Visibility visibility)
        {
            m_eImposedVisibility = visibility;
        }

        public bool IsVisible(Visibility reference)
        {
            // A node is visible when its effective Visibility compares at or below the reference
            // level.
            return Visibility <= reference;
        }

        public override string ToString()
        {
            return Name;
        }
    }

    public class Integer : Node, IInteger
    {
        public Integer(NodeMap nodeMap, IntPtr hNode) : base(nodeMap, hNode, NodeKind.Integer) { }

        public long Value
        {
            // Reads check readability. Min, Max and Increment below read the native limits without
            // any access check.
            get { return Access(false, m_pNative.GetInt); }
            set { Write(() => m_pNative.SetInt(value)); }
        }

        public long Min { get { return m_pNative.Min; } }
        public long Max { get { return m_pNative.Max; } }
        public long Increment { get { return m_pNative.Inc; } }
        public Representation Representation { get { return Representation.Linear; } }

        public void FromString(string value)
        {
            // long.Parse uses the current culture and throws on text that is not an integer. The
            // assignment then passes through the writable check.
            Value = long.Parse(value);
        }

        public override string ToString()
        {
            return Value.ToString();
        }
    }

    public class Float : Node, IFloat
    {
        public Float(NodeMap nodeMap, IntPtr hNode) : base(nodeMap, hNode, NodeKind.Float) { }

        public double Value
        {
            get { return Access(false, m_pNative.GetFloat); }
            set { Write(() => m_pNative.SetFloat(value)); }
        }

        public double Min { get { return m_pNative.FMin; } }
        public double Max { get { return m_pNative.FMax; } }
        public double Increment { get { return 0; } }
        public Representation Representation { get { return Representation.PureNumber; } }
        public string Unit { get { return m_pNative.Unit; } }

        public void FromString(string value)
        {
            // The invariant culture makes "1.5" parse the same under every current culture.
            // ToString below writes the same form back.
            Value = double.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
        }

        public override string ToString()
        {
            return Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }
    }

    public class StringNode : Node, IString
    {
        public StringNode(NodeMap nodeMap, IntPtr hNode) : base(nodeMap, hNode, NodeKind.String) { }

        public string Value
        {
            get { return Access(false, m_pNative.GetString); }
            set { Write(() => m_pNative.SetString(value)); }
        }

        public void FromString(string value)
        {
            Value = value;
        }

        public override string ToString()
        {
            return Value;
        }
    }

    public class BoolNode : Node, IBool
    {
        public BoolNode(NodeMap nodeMap, IntPtr hNode) : base(nodeMap, hNode, NodeKind.Boolean) { }

        public bool Value
        {
            get { return Access(false, m_pNative.GetBool); }
            set { Write(() => m_pNative.SetBool(value)); }
        }

        public void FromString(string value)
        {
            // bool.Parse accepts "True" or "false" in any letter case and throws on other text.
            Value = bool.Parse(value);
        }

        public override string ToString()
        {
            return Value.ToString();
        }
    }

    public class Command : Node, ICommand
    {
        public Command(NodeMap nodeMap, IntPtr hNode) : base(nodeMap, hNode, NodeKind.Command) { }

        public void Execute()
        {
            // Executing counts as a write, so a command needs WO or RW access to run.
            Write(m_pNative.Execute);
        }

        public void FromString(string value)
        {
            // The text itself is ignored; any string runs the command.
            Execute();
        }
    }

    /// <summary>
    /// An enumeration value: the entry's integer and its symbolic name. A string or a number
    /// converts to it, and it converts back to both.
    /// </summary>
    public struct EnumValue
    {
        /// <summary>
        /// Converting from a string leaves Int at 0, and converting from a number leaves String
        /// null. Enumeration.Value's setter uses that null to choose how to look the entry up.
        /// </summary>
        public long Int;
        public string String;

        public static implicit operator EnumValue(string symbolic) { return new EnumValue { String = symbolic }; }
        public static implicit operator EnumValue(long value) { return new EnumValue { Int = value }; }
        public static implicit operator string(EnumValue value) { return value.String; }
        public static implicit operator long(EnumValue value) { return value.Int; }

        public override string ToString()
        {
            return String;
        }
    }

    public class EnumEntry : Node, IEnumEntry
    {
        public EnumEntry(NodeMap nodeMap, IntPtr hNode) : base(nodeMap, hNode, NodeKind.EnumEntry) { }

        public string Symbolic { get { return Name; } }
        public long Value { get { return m_pNative.Int; } }

        public void FromString(string value)
        {
            // Entries are read-only through this wrapper, so every call throws.
            throw new SpinnakerException("An enumeration entry cannot be written", Error.GENICAM_ERR_ACCESS);
        }

        public override string ToString()
        {
            return Symbolic;
        }
    }

    public class Enumeration : Node, IEnum
    {
        public Enumeration(NodeMap nodeMap, IntPtr hNode) : base(nodeMap, hNode, NodeKind.Enumeration) { }

        public EnumEntry[] Entries
        {
            // Each read creates new EnumEntry wrappers, separate from the NodeMap's own. Access or
            // visibility imposed on the map's wrappers therefore does not carry over.
            get { return m_pNative.Entries.Select(e => new EnumEntry(NodeMap, e.Handle)).ToArray(); }
        }

        public string[] Symbolics
        {
            // Unlike Entries, this drops entries whose native mode is NA or NI.
            get { return m_pNative.Entries.Where(e => e.Access != AccessMode.NA && e.Access != AccessMode.NI).Select(e => e.Name).ToArray(); }
        }

        /// <summary>The current entry; set by symbolic name or by the entry's integer.</summary>
        public EnumValue Value
        {
            get
            {
                NativeNode entry = Access(false, m_pNative.GetEntry);
                return new EnumValue { Int = entry.Int, String = entry.Name };
            }
            set
            {
                // Looks up by name when String is set, otherwise by integer. Value = "Off" matches
                // on Name; Value = 3L has a null String and matches the entry whose Int is 3. The
                // lookup happens before the writable check.
                NativeNode entry = value.String != null ? m_pNative.Entries.Find(e => e.Name == value.String) : m_pNative.Entries.Find(e => e.Int == value.Int);
                Write(() => m_pNative.SetEntry(entry));
            }
        }

        public IEnumEntry GetEntryByName(string name)
        {
            NativeNode entry = m_pNative.Entries.Find(e => e.Name == name);
            // Returns null when no entry has that name, rather than throwing.
            return entry == null ? null : new EnumEntry(NodeMap, entry.Handle);
        }

        public void FromString(string value)
        {
            // The string converts implicitly to an EnumValue with only String set, so the lookup
            // is by name.
            Value = value;
        }

        public override string ToString()
        {
            return Value.String;
        }
    }

    /// <summary>Register bytes, read and written through the node map's connected port if it has one.</summary>
    public class Register : Node, IRegister
    {
        public Register(NodeMap nodeMap, IntPtr hNode) : base(nodeMap, hNode, NodeKind.Register) { }

        /// <summary>
        /// Address comes from the native Int and Length from the native Max.
        /// </summary>
        public long Address { get { return m_pNative.Int; } }
        public long Length { get { return m_pNative.Max; } }

        public void Read(out byte[] buffer)
        {
            byte[] data = new byte[Length];
            // A connected port takes precedence. With no map or no port, the native node reads its
            // own register.
            Port port = NodeMap == null ? null : NodeMap.m_pPort;
            if (port != null)
                Access(false, () => { port.Read(Address, data); return 0; });
            else
                Access(false, () => { m_pNative.ReadRegister(data, data.Length); return 0; });
            buffer = data;
        }

        public void Read(IntPtr buffer, long length)
        {
            byte[] data;
            Read(out data);
            // Copies at most the register length. An 8-byte register read with length 4 copies 4
            // bytes; read with length 16 it copies 8.
            Marshal.Copy(data, 0, buffer, (int)Math.Min(length, data.Length));
        }

        public void Write(byte[] buffer)
        {
            Port port = NodeMap == null ? null : NodeMap.m_pPort;
            if (port != null)
                Write(() => port.Write(Address, buffer));
            else
                Write(() => m_pNative.WriteRegister(buffer, buffer.Length));
        }

        public void Write(IntPtr buffer, long length)
        {
            byte[] data = new byte[length];
            // Copies exactly length bytes from unmanaged memory and then writes them through the
            // byte-array overload.
            Marshal.Copy(buffer, data, 0, (int)length);
            Write(data);
        }

        public void FromString(string value)
        {
            // Base64 text, the same form ToString produces, so the two round-trip.
            Write(Convert.FromBase64String(value));
        }

        public override string ToString()
        {
            byte[] data;
            Read(out data);
            // Every call reads the register anew, through the port or the native node.
            return Convert.ToBase64String(data);
        }
    }

    /// <summary>A port over a block of memory, which a node map can be connected to.</summary>
    public class Port : IPort
    {
        /// <summary>
        /// Holds the caller's array itself, not a copy, so writes through the port show up in that
        /// array.
        /// </summary>
        private readonly byte[] m_auchMemory;

        public Port(byte[] memory, AccessMode accessMode = AccessMode.RW)
        {
            m_auchMemory = memory;
            AccessMode = accessMode;
        }

        public AccessMode AccessMode { get; private set; }

        private void check(long address, long length, bool bWrite)
        {
            // Writes need RW or WO, and reads need RW or RO.
            if (bWrite ? AccessMode != AccessMode.RW && AccessMode != AccessMode.WO : AccessMode != AccessMode.RW && AccessMode != AccessMode.RO)
                throw new SpinnakerException("Port access denied", Error.GENICAM_ERR_ACCESS);
            // With 16 bytes of memory, address 12 with length 4 passes. Length 5 reaches 17 > 16
            // and throws.
            if (address < 0 || address + length > m_auchMemory.Length)
                throw new SpinnakerException("Port address out of range", Error.GENICAM_ERR_OUT_OF_RANGE);
        }

        public void Read(long address, byte[] buffer)
        {
            check(address, buffer.Length, false);
            Array.Copy(m_auchMemory, address, buffer, 0, buffer.Length);
        }

        public void Read(IntPtr buffer, long address, long length)
        {
            check(address, length, false);
            Marshal.Copy(m_auchMemory, (int)address, buffer, (int)length);
        }

        public void Write(long address, byte[] buffer)
        {
            check(address, buffer.Length, true);
            Array.Copy(buffer, 0, m_auchMemory, address, buffer.Length);
        }

        public void Write(IntPtr buffer, long address, long length)
        {
            check(address, length, true);
            Marshal.Copy(buffer, m_auchMemory, (int)address, (int)length);
        }
    }

    /// <summary>
    /// The nodes of one native node map by name: the dictionary view holds a wrapper of each.
    /// </summary>
    public class NodeMap : Dictionary<string, INode>, INodeMap
    {
        /// <summary>
        /// Set by Connect. When present, every Register in this map reads and writes through it.
        /// </summary>
        internal Port m_pPort;
        /// <summary>
        /// Maps each node name to the time gathered since Poll last invalidated that node.
        /// </summary>
        private readonly Dictionary<string, long> m_mapPolled = new Dictionary<string, long>();

        internal NodeMap(NativeNodeMap pNative)
        {
            // Dictionary.Add throws if two native nodes share a name.
            foreach (NativeNode node in pNative.Nodes)
                Add(node.Name, Node.Create(this, node));
        }

        /// <summary>The node of that name, or null when the map lacks it or it is of another type.</summary>
        public NodeType GetNode<NodeType>(string name) where NodeType : INode
        {
            INode node;
            // A null name, an absent name or a node of another type all yield default, which is
            // null for reference types.
            if (name != null && TryGetValue(name, out node) && node is NodeType)
                return (NodeType)node;
            return default(NodeType);
        }

        public void Connect(Port port, string name)
        {
            // Replaces any earlier port; from then on every register in the map uses this one.
            m_pPort = port;
        }

        public void Connect(Port port)
        {
            Connect(port, "Device");
        }

        public void InvalidateNodes()
        {
            foreach (INode node in Values)
                node.Invalidate();
        }

        /// <summary>Invalidates each polled node whose polling time has passed.</summary>
        public void Poll(long elapsedTime)
        {
            foreach (INode node in Values)
            {
                // Nodes with zero or negative polling time are never polled.
                if (node.PollingTime <= 0)
                    continue;
                long nElapsed;
                // A node not seen before starts from 0, because TryGetValue leaves the default on
                // a miss.
                m_mapPolled.TryGetValue(node.Name, out nElapsed);
                nElapsed += elapsedTime;
                // Example with polling time 100: Poll(60) stores 60. Poll(50) then reaches 110,
                // invalidates the node and stores 0, so the 10 beyond the period is not carried
                // over.
                if (nElapsed >= node.PollingTime)
                {
                    nElapsed = 0;
                    node.Invalidate();
                }
                m_mapPolled[node.Name] = nElapsed;
            }
        }
    }
}
