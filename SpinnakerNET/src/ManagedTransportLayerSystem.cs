/*
 * Collects the nodes of a transport-layer node map into typed wrappers, one property per node, so
 * callers reach each setting by property instead of by name string. The constructor resolves every
 * node once, each in its own try block. A failure leaves only that property null and lookup
 * continues with the next, so a partial map still yields an object. Properties are plain virtual
 * accessors over private fields and never resolve again, so a later change in the map is not
 * picked up. Dispose releases nothing.
 */
using System;

using SpinnakerNET.GenApi;

namespace SpinnakerNET
{
    public class ManagedTransportLayerSystem : IDisposable
    {
        /// <summary>
        /// Backing fields, one per property below. Each starts null and is filled at most once by
        /// the constructor, unless a caller sets the property later.
        /// </summary>
        private StringNode TLIDNode;

        private StringNode TLVendorNameNode;

        private StringNode TLModelNameNode;

        private StringNode TLVersionNode;

        private StringNode TLFileNameNode;

        private StringNode TLDisplayNameNode;

        private StringNode TLPathNode;

        /// <summary>
        /// The only enumeration-typed node; its entries are read through the Enumeration wrapper.
        /// </summary>
        private Enumeration TLTypeNode;

        /// <summary>
        /// Version parts are kept as separate integer nodes, so a caller composing a version must
        /// read each one and check each for null.
        /// </summary>
        private Integer GenTLVersionMajorNode;

        private Integer GenTLVersionMinorNode;

        private Integer GenTLSFNCVersionMajorNode;

        private Integer GenTLSFNCVersionMinorNode;

        private Integer GenTLSFNCVersionSubMinorNode;

        private Integer GevVersionMajorNode;

        private Integer GevVersionMinorNode;

        /// <summary>
        /// Wrapped as a command node; nothing in this class executes it.
        /// </summary>
        private Command InterfaceUpdateListNode;

        /// <summary>
        /// The selector and the interface nodes after it follow the GenICam selector pattern. The
        /// interface fields report values for whatever interface index the selector holds, and this
        /// class never sets that index.
        /// </summary>
        private Integer InterfaceSelectorNode;

        private StringNode InterfaceIDNode;

        private StringNode InterfaceDisplayNameNode;

        /// <summary>
        /// The MAC address and the default IP, subnet and gateway values are held as integer nodes,
        /// so any text formatting is up to the caller.
        /// </summary>
        private Integer GevInterfaceMACAddressNode;

        private Integer GevInterfaceDefaultIPAddressNode;

        private Integer GevInterfaceDefaultSubnetMaskNode;

        private Integer GevInterfaceDefaultGatewayNode;

        /// <summary>
        /// Boolean switches, wrapped like the rest; reading or writing them is left to callers.
        /// </summary>
        private BoolNode EnumerateGEVInterfacesNode;

        private BoolNode EnumerateUSBInterfacesNode;

        private BoolNode EnumerateGen2CamerasNode;

        /// <summary>
        /// A null node map is not rejected. Each GetNode call then throws NullReferenceException
        /// inside its try, the catch swallows it, and the object comes back with all twenty-six
        /// properties null. Because catch(Exception) is used, errors of any type during lookup or
        /// wrapping are hidden the same way, so a missing node and a failed wrap look alike
        /// afterwards.
        /// </summary>
        public ManagedTransportLayerSystem(NodeMap pNodeMapTLDevice)
        {
            try
            {
                // If GetNode returns null, reading Handle throws NullReferenceException. The catch
                // below turns that into a null property, the same as any error the wrapper
                // constructor raises.
                // The setter is virtual and runs inside this constructor. An override in a derived
                // class therefore executes before that class's own constructor body and must not
                // depend on fields set there.
                TLID = new StringNode(pNodeMapTLDevice, pNodeMapTLDevice.GetNode<Node>("TLID").Handle);
            }
            catch (Exception)
            {
                // Assigned through the setter, so a failed lookup goes through the same property
                // path as a success.
                TLID = null;
            }
            // Each block is independent: a failure in the previous one does not stop this lookup,
            // and the order of the blocks carries no dependency.
            try
            {
                TLVendorName = new StringNode(pNodeMapTLDevice, pNodeMapTLDevice.GetNode<Node>("TLVendorName").Handle);
            }
            catch (Exception)
            {
                TLVendorName = null;
            }
            try
            {
                TLModelName = new StringNode(pNodeMapTLDevice, pNodeMapTLDevice.GetNode<Node>("TLModelName").Handle);
            }
            catch (Exception)
            {
                TLModelName = null;
            }
            try
            {
                TLVersion = new StringNode(pNodeMapTLDevice, pNodeMapTLDevice.GetNode<Node>("TLVersion").Handle);
            }
            catch (Exception)
            {
                TLVersion = null;
            }
            try
            {
                TLFileName = new StringNode(pNodeMapTLDevice, pNodeMapTLDevice.GetNode<Node>("TLFileName").Handle);
            }
            catch (Exception)
            {
                TLFileName = null;
            }
            try
            {
                TLDisplayName = new StringNode(pNodeMapTLDevice, pNodeMapTLDevice.GetNode<Node>("TLDisplayName").Handle);
            }
            catch (Exception)
            {
                TLDisplayName = null;
            }
            try
            {
                TLPath = new StringNode(pNodeMapTLDevice, pNodeMapTLDevice.GetNode<Node>("TLPath").Handle);
            }
            catch (Exception)
            {
                TLPath = null;
            }
            try
            {
                // Same pattern with the Enumeration wrapper. If the node exists but the wrapper
                // constructor throws, the property is null just as if the node were missing.
                TLType = new Enumeration(pNodeMapTLDevice, pNodeMapTLDevice.GetNode<Node>("TLType").Handle);
            }
            catch (Exception)
            {
                TLType = null;
            }
            try
            {
                // The GenTL version nodes resolve separately, so a map may supply the major part
                // and not the minor.
                GenTLVersionMajor = new Integer(pNodeMapTLDevice, pNodeMapTLDevice.GetNode<Node>("GenTLVersionMajor").Handle);
            }
            catch (Exception)
            {
                GenTLVersionMajor = null;
            }
            try
            {
                GenTLVersionMinor = new Integer(pNodeMapTLDevice, pNodeMapTLDevice.GetNode<Node>("GenTLVersionMinor").Handle);
            }
            catch (Exception)
            {
                GenTLVersionMinor = null;
            }
            try
            {
                // The SFNC version is split into three nodes (major, minor and sub-minor), each of
                // which can end up null on its own.
                GenTLSFNCVersionMajor = new Integer(pNodeMapTLDevice, pNodeMapTLDevice.GetNode<Node>("GenTLSFNCVersionMajor").Handle);
            }
            catch (Exception)
            {
                GenTLSFNCVersionMajor = null;
            }
            try
            {
                GenTLSFNCVersionMinor = new Integer(pNodeMapTLDevice, pNodeMapTLDevice.GetNode<Node>("GenTLSFNCVersionMinor").Handle);
            }
            catch (Exception)
            {
                GenTLSFNCVersionMinor = null;
            }
            try
            {
                GenTLSFNCVersionSubMinor = new Integer(pNodeMapTLDevice, pNodeMapTLDevice.GetNode<Node>("GenTLSFNCVersionSubMinor").Handle);
            }
            catch (Exception)
            {
                GenTLSFNCVersionSubMinor = null;
            }
            try
            {
                // In a map without the Gev version nodes, both properties are null while the rest
                // still resolve.
                GevVersionMajor = new Integer(pNodeMapTLDevice, pNodeMapTLDevice.GetNode<Node>("GevVersionMajor").Handle);
            }
            catch (Exception)
            {
                GevVersionMajor = null;
            }
            try
            {
                GevVersionMinor = new Integer(pNodeMapTLDevice, pNodeMapTLDevice.GetNode<Node>("GevVersionMinor").Handle);
            }
            catch (Exception)
            {
                GevVersionMinor = null;
            }
            try
            {
                // Wrapped with Command rather than a value node. A missing command yields null, so
                // callers must check before executing it.
                InterfaceUpdateList = new Command(pNodeMapTLDevice, pNodeMapTLDevice.GetNode<Node>("InterfaceUpdateList").Handle);
            }
            catch (Exception)
            {
                InterfaceUpdateList = null;
            }
            try
            {
                // Resolved before the interface nodes it controls. None of these blocks reads
                // another, so reordering them would not change the result.
                InterfaceSelector = new Integer(pNodeMapTLDevice, pNodeMapTLDevice.GetNode<Node>("InterfaceSelector").Handle);
            }
            catch (Exception)
            {
                InterfaceSelector = null;
            }
            try
            {
                InterfaceID = new StringNode(pNodeMapTLDevice, pNodeMapTLDevice.GetNode<Node>("InterfaceID").Handle);
            }
            catch (Exception)
            {
                InterfaceID = null;
            }
            try
            {
                InterfaceDisplayName = new StringNode(pNodeMapTLDevice, pNodeMapTLDevice.GetNode<Node>("InterfaceDisplayName").Handle);
            }
            catch (Exception)
            {
                InterfaceDisplayName = null;
            }
            try
            {
                // Address values go into Integer wrappers; the four Gev interface nodes succeed or
                // fail independently.
                GevInterfaceMACAddress = new Integer(pNodeMapTLDevice, pNodeMapTLDevice.GetNode<Node>("GevInterfaceMACAddress").Handle);
            }
            catch (Exception)
            {
                GevInterfaceMACAddress = null;
            }
            try
            {
                GevInterfaceDefaultIPAddress = new Integer(pNodeMapTLDevice, pNodeMapTLDevice.GetNode<Node>("GevInterfaceDefaultIPAddress").Handle);
            }
            catch (Exception)
            {
                GevInterfaceDefaultIPAddress = null;
            }
            try
            {
                GevInterfaceDefaultSubnetMask = new Integer(pNodeMapTLDevice, pNodeMapTLDevice.GetNode<Node>("GevInterfaceDefaultSubnetMask").Handle);
            }
            catch (Exception)
            {
                GevInterfaceDefaultSubnetMask = null;
            }
            try
            {
                GevInterfaceDefaultGateway = new Integer(pNodeMapTLDevice, pNodeMapTLDevice.GetNode<Node>("GevInterfaceDefaultGateway").Handle);
            }
            catch (Exception)
            {
                GevInterfaceDefaultGateway = null;
            }
            try
            {
                // Boolean nodes go through BoolNode. All three are resolved last and follow the
                // same null-on-failure rule.
                EnumerateGEVInterfaces = new BoolNode(pNodeMapTLDevice, pNodeMapTLDevice.GetNode<Node>("EnumerateGEVInterfaces").Handle);
            }
            catch (Exception)
            {
                EnumerateGEVInterfaces = null;
            }
            try
            {
                EnumerateUSBInterfaces = new BoolNode(pNodeMapTLDevice, pNodeMapTLDevice.GetNode<Node>("EnumerateUSBInterfaces").Handle);
            }
            catch (Exception)
            {
                EnumerateUSBInterfaces = null;
            }
            try
            {
                EnumerateGen2Cameras = new BoolNode(pNodeMapTLDevice, pNodeMapTLDevice.GetNode<Node>("EnumerateGen2Cameras").Handle);
            }
            catch (Exception)
            {
                EnumerateGen2Cameras = null;
            }
        }

        /// <summary>
        /// The getter returns whatever the constructor or a caller stored, which is null when the
        /// node could not be wrapped. The setter stores without validation, so assigning null or a
        /// node from another map is accepted.
        /// </summary>
        public virtual StringNode TLID
        {
            get
            {
                return TLIDNode;
            }
            set
            {
                TLIDNode = value;
            }
        }

        public virtual StringNode TLVendorName
        {
            get
            {
                return TLVendorNameNode;
            }
            set
            {
                TLVendorNameNode = value;
            }
        }

        public virtual StringNode TLModelName
        {
            get
            {
                return TLModelNameNode;
            }
            set
            {
                TLModelNameNode = value;
            }
        }

        public virtual StringNode TLVersion
        {
            get
            {
                return TLVersionNode;
            }
            set
            {
                TLVersionNode = value;
            }
        }

        public virtual StringNode TLFileName
        {
            get
            {
                return TLFileNameNode;
            }
            set
            {
                TLFileNameNode = value;
            }
        }

        public virtual StringNode TLDisplayName
        {
            get
            {
                return TLDisplayNameNode;
            }
            set
            {
                TLDisplayNameNode = value;
            }
        }

        public virtual StringNode TLPath
        {
            get
            {
                return TLPathNode;
            }
            set
            {
                TLPathNode = value;
            }
        }

        public virtual Enumeration TLType
        {
            get
            {
                return TLTypeNode;
            }
            set
            {
                TLTypeNode = value;
            }
        }

        /// <summary>
        /// Version accessors return the node wrappers, not numbers. Reading the value is a further
        /// call on Integer, so a null check must come first.
        /// </summary>
        public virtual Integer GenTLVersionMajor
        {
            get
            {
                return GenTLVersionMajorNode;
            }
            set
            {
                GenTLVersionMajorNode = value;
            }
        }

        public virtual Integer GenTLVersionMinor
        {
            get
            {
                return GenTLVersionMinorNode;
            }
            set
            {
                GenTLVersionMinorNode = value;
            }
        }

        public virtual Integer GenTLSFNCVersionMajor
        {
            get
            {
                return GenTLSFNCVersionMajorNode;
            }
            set
            {
                GenTLSFNCVersionMajorNode = value;
            }
        }

        public virtual Integer GenTLSFNCVersionMinor
        {
            get
            {
                return GenTLSFNCVersionMinorNode;
            }
            set
            {
                GenTLSFNCVersionMinorNode = value;
            }
        }

        public virtual Integer GenTLSFNCVersionSubMinor
        {
            get
            {
                return GenTLSFNCVersionSubMinorNode;
            }
            set
            {
                GenTLSFNCVersionSubMinorNode = value;
            }
        }

        public virtual Integer GevVersionMajor
        {
            get
            {
                return GevVersionMajorNode;
            }
            set
            {
                GevVersionMajorNode = value;
            }
        }

        public virtual Integer GevVersionMinor
        {
            get
            {
                return GevVersionMinorNode;
            }
            set
            {
                GevVersionMinorNode = value;
            }
        }

        /// <summary>
        /// Returns the command wrapper, not the result of running it.
        /// </summary>
        public virtual Command InterfaceUpdateList
        {
            get
            {
                return InterfaceUpdateListNode;
            }
            set
            {
                InterfaceUpdateListNode = value;
            }
        }

        /// <summary>
        /// Setting this property only replaces the wrapper object; it does not change the selector
        /// value in the node map.
        /// </summary>
        public virtual Integer InterfaceSelector
        {
            get
            {
                return InterfaceSelectorNode;
            }
            set
            {
                InterfaceSelectorNode = value;
            }
        }

        public virtual StringNode InterfaceID
        {
            get
            {
                return InterfaceIDNode;
            }
            set
            {
                InterfaceIDNode = value;
            }
        }

        public virtual StringNode InterfaceDisplayName
        {
            get
            {
                return InterfaceDisplayNameNode;
            }
            set
            {
                InterfaceDisplayNameNode = value;
            }
        }

        public virtual Integer GevInterfaceMACAddress
        {
            get
            {
                return GevInterfaceMACAddressNode;
            }
            set
            {
                GevInterfaceMACAddressNode = value;
            }
        }

        public virtual Integer GevInterfaceDefaultIPAddress
        {
            get
            {
                return GevInterfaceDefaultIPAddressNode;
            }
            set
            {
                GevInterfaceDefaultIPAddressNode = value;
            }
        }

        public virtual Integer GevInterfaceDefaultSubnetMask
        {
            get
            {
                return GevInterfaceDefaultSubnetMaskNode;
            }
            set
            {
                GevInterfaceDefaultSubnetMaskNode = value;
            }
        }

        public virtual Integer GevInterfaceDefaultGateway
        {
            get
            {
                return GevInterfaceDefaultGatewayNode;
            }
            set
            {
                GevInterfaceDefaultGatewayNode = value;
            }
        }

        /// <summary>
        /// Replacing these wrappers through the setters changes nothing in the node map; only
        /// writes through a node itself do.
        /// </summary>
        public virtual BoolNode EnumerateGEVInterfaces
        {
            get
            {
                return EnumerateGEVInterfacesNode;
            }
            set
            {
                EnumerateGEVInterfacesNode = value;
            }
        }

        public virtual BoolNode EnumerateUSBInterfaces
        {
            get
            {
                return EnumerateUSBInterfacesNode;
            }
            set
            {
                EnumerateUSBInterfacesNode = value;
            }
        }

        public virtual BoolNode EnumerateGen2Cameras
        {
            get
            {
                return EnumerateGen2CamerasNode;
            }
            set
            {
                EnumerateGen2CamerasNode = value;
            }
        }

        /// <summary>
        /// Empty: no wrapper is released here, and every property stays set after disposal.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }

        /// <summary>
        /// This class declares no finalizer, so the call only matters for a subclass that adds one,
        /// whose finalizer it would suppress.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
