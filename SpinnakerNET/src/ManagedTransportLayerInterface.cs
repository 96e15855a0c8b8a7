/*
 * Looks up a fixed list of named nodes in a transport-layer node map once, during construction,
 * and keeps each as a typed wrapper (string, integer, enumeration or command) behind a public
 * read-write property. CreateNode fetches a node by name, takes its handle and passes the map and
 * handle to a factory lambda; any exception along that path yields null, so a name the map lacks
 * leaves its property null instead of failing the constructor. No field keeps the map itself, and
 * the properties are plain accessors, so callers must null-check each one. Dispose(bool) has an
 * empty body.
 */
using System;
using SpinnakerNET.GenApi;

namespace SpinnakerNET
{
    /// <summary>
    /// Public and unsealed with virtual members, so a subclass can override any property or
    /// Dispose(bool).
    /// </summary>
    public class ManagedTransportLayerInterface : IDisposable
    {
        /// <summary>
        /// Interface identity fields. Like every field here, each is filled once by the constructor
        /// through its property setter and holds null when CreateNode failed for that name.
        /// </summary>
        private StringNode m_interfaceID;

        private StringNode m_interfaceDisplayName;

        /// <summary>
        /// Wrapped as an Enumeration, unlike the two StringNode fields before it; the wrapper type
        /// for each field is fixed by the factory lambda in the constructor.
        /// </summary>
        private SpinnakerNET.GenApi.Enumeration m_interfaceType;

        /// <summary>
        /// The selector and the value it pairs with are kept as two separate Integer wrappers;
        /// nothing in this class ties one to the other.
        /// </summary>
        private SpinnakerNET.GenApi.Integer m_gevInterfaceGatewaySelector;

        private SpinnakerNET.GenApi.Integer m_gevInterfaceGateway;

        private SpinnakerNET.GenApi.Integer m_gevInterfaceMACAddress;

        /// <summary>
        /// Subnet selector, address and mask follow the same split as the gateway pair above.
        /// </summary>
        private SpinnakerNET.GenApi.Integer m_gevInterfaceSubnetSelector;

        private SpinnakerNET.GenApi.Integer m_gevInterfaceSubnetIPAddress;

        private SpinnakerNET.GenApi.Integer m_gevInterfaceSubnetMask;

        private SpinnakerNET.GenApi.Integer m_gevInterfaceTransmitLinkSpeed;

        private SpinnakerNET.GenApi.Integer m_gevInterfaceReceiveLinkSpeed;

        private SpinnakerNET.GenApi.Integer m_gevInterfaceMTU;

        /// <summary>
        /// Status nodes wrapped as Enumerations, filled through the same null-on-failure lookup as
        /// the rest.
        /// </summary>
        private SpinnakerNET.GenApi.Enumeration m_poeStatus;

        private SpinnakerNET.GenApi.Enumeration m_filterDriverStatus;

        /// <summary>
        /// Four Integer action parameters; ActionCommand below is a separate Command wrapper, and
        /// nothing here orders writes to these before that command is used.
        /// </summary>
        private SpinnakerNET.GenApi.Integer m_gevActionDeviceKey;

        private SpinnakerNET.GenApi.Integer m_gevActionGroupKey;

        private SpinnakerNET.GenApi.Integer m_gevActionGroupMask;

        private SpinnakerNET.GenApi.Integer m_gevActionTime;

        private Command m_actionCommand;

        /// <summary>
        /// Wrapped as a StringNode, not a Command, because the constructor builds it with the
        /// StringNode factory.
        /// </summary>
        private StringNode m_deviceUnlock;

        /// <summary>
        /// Command field next to the count, selector and per-device nodes that follow; this class
        /// never executes it itself.
        /// </summary>
        private Command m_deviceUpdateList;

        private SpinnakerNET.GenApi.Integer m_deviceCount;

        /// <summary>
        /// The per-device string, enumeration and Integer nodes after the selector are independent
        /// wrappers, so this class enforces no selection before they are read.
        /// </summary>
        private SpinnakerNET.GenApi.Integer m_deviceSelector;

        private StringNode m_deviceID;

        private StringNode m_deviceVendorName;

        private StringNode m_deviceModelName;

        private StringNode m_deviceSerialNumber;

        private SpinnakerNET.GenApi.Enumeration m_deviceAccessStatus;

        /// <summary>
        /// Device address, mask, gateway and MAC nodes are Integers, like their interface-side
        /// counterparts above.
        /// </summary>
        private SpinnakerNET.GenApi.Integer m_gevDeviceIPAddress;

        private SpinnakerNET.GenApi.Integer m_gevDeviceSubnetMask;

        private SpinnakerNET.GenApi.Integer m_gevDeviceGateway;

        private SpinnakerNET.GenApi.Integer m_gevDeviceMACAddress;

        /// <summary>
        /// A second count, selector and detail group with the Incompatible prefix, built the same
        /// way as the device group above.
        /// </summary>
        private SpinnakerNET.GenApi.Integer m_incompatibleDeviceCount;

        private SpinnakerNET.GenApi.Integer m_incompatibleDeviceSelector;

        private StringNode m_incompatibleDeviceID;

        private StringNode m_incompatibleDeviceVendorName;

        private StringNode m_incompatibleDeviceModelName;

        /// <summary>
        /// Incompatible device network values are Integers too; this group has no gateway node.
        /// </summary>
        private SpinnakerNET.GenApi.Integer m_incompatibleGevDeviceIPAddress;

        private SpinnakerNET.GenApi.Integer m_incompatibleGevDeviceSubnetMask;

        private SpinnakerNET.GenApi.Integer m_incompatibleGevDeviceMACAddress;

        /// <summary>
        /// Two Command fields bracket three Integer fields here; the commands are only wrapped, and
        /// nothing in this class checks that the address, mask or gateway values are set first.
        /// </summary>
        private Command m_gevDeviceForceIP;

        private SpinnakerNET.GenApi.Integer m_gevDeviceForceIPAddress;

        private SpinnakerNET.GenApi.Integer m_gevDeviceForceSubnetMask;

        private SpinnakerNET.GenApi.Integer m_gevDeviceForceGateway;

        private Command m_gevDeviceAutoForceIP;

        /// <summary>
        /// Host adapter details, all StringNodes.
        /// </summary>
        private StringNode m_hostAdapterName;

        private StringNode m_hostAdapterVendor;

        private StringNode m_hostAdapterDriverVersion;

        /// <summary>
        /// A null pNodeMapTLDevice is not rejected: the first dereference happens inside
        /// CreateNode's try, so it is caught and every property ends up null instead of the
        /// constructor throwing.
        /// </summary>
        public ManagedTransportLayerInterface(NodeMap pNodeMapTLDevice)
        {
            // Lookups run one after another and are independent, so one missing or failing name
            // leaves only its own property null and the rest still get filled.
            InterfaceID = CreateNode(pNodeMapTLDevice, "InterfaceID", (map, handle) => new StringNode(map, handle));
            InterfaceDisplayName = CreateNode(pNodeMapTLDevice, "InterfaceDisplayName", (map, handle) => new StringNode(map, handle));
            // InterfaceType is the first of four Enumeration wrappers; POEStatus,
            // FilterDriverStatus and DeviceAccessStatus are the others.
            InterfaceType = CreateNode(pNodeMapTLDevice, "InterfaceType", (map, handle) => new SpinnakerNET.GenApi.Enumeration(map, handle));
            GevInterfaceGatewaySelector = CreateNode(pNodeMapTLDevice, "GevInterfaceGatewaySelector", (map, handle) => new SpinnakerNET.GenApi.Integer(map, handle));
            GevInterfaceGateway = CreateNode(pNodeMapTLDevice, "GevInterfaceGateway", (map, handle) => new SpinnakerNET.GenApi.Integer(map, handle));
            GevInterfaceMACAddress = CreateNode(pNodeMapTLDevice, "GevInterfaceMACAddress", (map, handle) => new SpinnakerNET.GenApi.Integer(map, handle));
            GevInterfaceSubnetSelector = CreateNode(pNodeMapTLDevice, "GevInterfaceSubnetSelector", (map, handle) => new SpinnakerNET.GenApi.Integer(map, handle));
            GevInterfaceSubnetIPAddress = CreateNode(pNodeMapTLDevice, "GevInterfaceSubnetIPAddress", (map, handle) => new SpinnakerNET.GenApi.Integer(map, handle));
            GevInterfaceSubnetMask = CreateNode(pNodeMapTLDevice, "GevInterfaceSubnetMask", (map, handle) => new SpinnakerNET.GenApi.Integer(map, handle));
            GevInterfaceTransmitLinkSpeed = CreateNode(pNodeMapTLDevice, "GevInterfaceTransmitLinkSpeed", (map, handle) => new SpinnakerNET.GenApi.Integer(map, handle));
            GevInterfaceReceiveLinkSpeed = CreateNode(pNodeMapTLDevice, "GevInterfaceReceiveLinkSpeed", (map, handle) => new SpinnakerNET.GenApi.Integer(map, handle));
            GevInterfaceMTU = CreateNode(pNodeMapTLDevice, "GevInterfaceMTU", (map, handle) => new SpinnakerNET.GenApi.Integer(map, handle));
            POEStatus = CreateNode(pNodeMapTLDevice, "POEStatus", (map, handle) => new SpinnakerNET.GenApi.Enumeration(map, handle));
            FilterDriverStatus = CreateNode(pNodeMapTLDevice, "FilterDriverStatus", (map, handle) => new SpinnakerNET.GenApi.Enumeration(map, handle));
            GevActionDeviceKey = CreateNode(pNodeMapTLDevice, "GevActionDeviceKey", (map, handle) => new SpinnakerNET.GenApi.Integer(map, handle));
            GevActionGroupKey = CreateNode(pNodeMapTLDevice, "GevActionGroupKey", (map, handle) => new SpinnakerNET.GenApi.Integer(map, handle));
            GevActionGroupMask = CreateNode(pNodeMapTLDevice, "GevActionGroupMask", (map, handle) => new SpinnakerNET.GenApi.Integer(map, handle));
            GevActionTime = CreateNode(pNodeMapTLDevice, "GevActionTime", (map, handle) => new SpinnakerNET.GenApi.Integer(map, handle));
            // ActionCommand uses the Command factory; if the node exists under that name but the
            // wrapper constructor throws, the property is null just as for an absent node.
            ActionCommand = CreateNode(pNodeMapTLDevice, "ActionCommand", (map, handle) => new Command(map, handle));
            DeviceUnlock = CreateNode(pNodeMapTLDevice, "DeviceUnlock", (map, handle) => new StringNode(map, handle));
            DeviceUpdateList = CreateNode(pNodeMapTLDevice, "DeviceUpdateList", (map, handle) => new Command(map, handle));
            DeviceCount = CreateNode(pNodeMapTLDevice, "DeviceCount", (map, handle) => new SpinnakerNET.GenApi.Integer(map, handle));
            DeviceSelector = CreateNode(pNodeMapTLDevice, "DeviceSelector", (map, handle) => new SpinnakerNET.GenApi.Integer(map, handle));
            DeviceID = CreateNode(pNodeMapTLDevice, "DeviceID", (map, handle) => new StringNode(map, handle));
            DeviceVendorName = CreateNode(pNodeMapTLDevice, "DeviceVendorName", (map, handle) => new StringNode(map, handle));
            DeviceModelName = CreateNode(pNodeMapTLDevice, "DeviceModelName", (map, handle) => new StringNode(map, handle));
            DeviceSerialNumber = CreateNode(pNodeMapTLDevice, "DeviceSerialNumber", (map, handle) => new StringNode(map, handle));
            DeviceAccessStatus = CreateNode(pNodeMapTLDevice, "DeviceAccessStatus", (map, handle) => new SpinnakerNET.GenApi.Enumeration(map, handle));
            GevDeviceIPAddress = CreateNode(pNodeMapTLDevice, "GevDeviceIPAddress", (map, handle) => new SpinnakerNET.GenApi.Integer(map, handle));
            GevDeviceSubnetMask = CreateNode(pNodeMapTLDevice, "GevDeviceSubnetMask", (map, handle) => new SpinnakerNET.GenApi.Integer(map, handle));
            GevDeviceGateway = CreateNode(pNodeMapTLDevice, "GevDeviceGateway", (map, handle) => new SpinnakerNET.GenApi.Integer(map, handle));
            GevDeviceMACAddress = CreateNode(pNodeMapTLDevice, "GevDeviceMACAddress", (map, handle) => new SpinnakerNET.GenApi.Integer(map, handle));
            IncompatibleDeviceCount = CreateNode(pNodeMapTLDevice, "IncompatibleDeviceCount", (map, handle) => new SpinnakerNET.GenApi.Integer(map, handle));
            IncompatibleDeviceSelector = CreateNode(pNodeMapTLDevice, "IncompatibleDeviceSelector", (map, handle) => new SpinnakerNET.GenApi.Integer(map, handle));
            IncompatibleDeviceID = CreateNode(pNodeMapTLDevice, "IncompatibleDeviceID", (map, handle) => new StringNode(map, handle));
            IncompatibleDeviceVendorName = CreateNode(pNodeMapTLDevice, "IncompatibleDeviceVendorName", (map, handle) => new StringNode(map, handle));
            IncompatibleDeviceModelName = CreateNode(pNodeMapTLDevice, "IncompatibleDeviceModelName", (map, handle) => new StringNode(map, handle));
            IncompatibleGevDeviceIPAddress = CreateNode(pNodeMapTLDevice, "IncompatibleGevDeviceIPAddress", (map, handle) => new SpinnakerNET.GenApi.Integer(map, handle));
            IncompatibleGevDeviceSubnetMask = CreateNode(pNodeMapTLDevice, "IncompatibleGevDeviceSubnetMask", (map, handle) => new SpinnakerNET.GenApi.Integer(map, handle));
            IncompatibleGevDeviceMACAddress = CreateNode(pNodeMapTLDevice, "IncompatibleGevDeviceMACAddress", (map, handle) => new SpinnakerNET.GenApi.Integer(map, handle));
            // Command is the factory for exactly four names in this constructor: ActionCommand,
            // DeviceUpdateList, this one and GevDeviceAutoForceIP.
            GevDeviceForceIP = CreateNode(pNodeMapTLDevice, "GevDeviceForceIP", (map, handle) => new Command(map, handle));
            GevDeviceForceIPAddress = CreateNode(pNodeMapTLDevice, "GevDeviceForceIPAddress", (map, handle) => new SpinnakerNET.GenApi.Integer(map, handle));
            GevDeviceForceSubnetMask = CreateNode(pNodeMapTLDevice, "GevDeviceForceSubnetMask", (map, handle) => new SpinnakerNET.GenApi.Integer(map, handle));
            GevDeviceForceGateway = CreateNode(pNodeMapTLDevice, "GevDeviceForceGateway", (map, handle) => new SpinnakerNET.GenApi.Integer(map, handle));
            GevDeviceAutoForceIP = CreateNode(pNodeMapTLDevice, "GevDeviceAutoForceIP", (map, handle) => new Command(map, handle));
            HostAdapterName = CreateNode(pNodeMapTLDevice, "HostAdapterName", (map, handle) => new StringNode(map, handle));
            HostAdapterVendor = CreateNode(pNodeMapTLDevice, "HostAdapterVendor", (map, handle) => new StringNode(map, handle));
            // Last lookup; the constructor then returns a possibly partly filled object with no
            // signal of which names failed.
            HostAdapterDriverVersion = CreateNode(pNodeMapTLDevice, "HostAdapterDriverVersion", (map, handle) => new StringNode(map, handle));
        }

        /// <summary>
        /// Builds one wrapper by name. The class constraint lets it return null on failure.
        /// Example: for "GevInterfaceMTU" it fetches the node, reads its handle and calls the
        /// lambda, which yields new Integer(nodeMap, handle); any throw along that path yields null
        /// instead.
        /// </summary>
        private static T CreateNode<T>(NodeMap nodeMap, string nodeName, Func<NodeMap, IntPtr, T> factory) where T : class
        {
            try
            {
                // Fetched as the base Node only to get the handle; the typed wrapper is then built
                // from that raw handle by the factory, so the type requested here does not decide
                // the result.
                Node node = nodeMap.GetNode<Node>(nodeName);
                // If the lookup gives back null rather than throwing, this dereference throws and
                // the catch turns it into a null result as well.
                IntPtr handle = node.Handle;
                // The same map passed in is handed to the factory, so every wrapper this class
                // holds refers to the constructor's node map.
                return factory(nodeMap, handle);
            }
            catch (Exception)
            {
                // Every exception type is swallowed, including those from the factory, and the
                // cause is not recorded; callers can only tell failure by the null property.
                return null;
            }
        }

        /// <summary>
        /// Each property below is a plain get/set over its field: the getter may return null when
        /// the lookup failed, and the setter accepts any value, null included, with no check.
        /// </summary>
        public virtual StringNode InterfaceID
        {
            get { return m_interfaceID; }
            set { m_interfaceID = value; }
        }

        public virtual StringNode InterfaceDisplayName
        {
            get { return m_interfaceDisplayName; }
            set { m_interfaceDisplayName = value; }
        }

        public virtual SpinnakerNET.GenApi.Enumeration InterfaceType
        {
            get { return m_interfaceType; }
            set { m_interfaceType = value; }
        }

        /// <summary>
        /// Exposed separately from GevInterfaceGateway; reading one does not set or read the other
        /// here.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Integer GevInterfaceGatewaySelector
        {
            get { return m_gevInterfaceGatewaySelector; }
            set { m_gevInterfaceGatewaySelector = value; }
        }

        public virtual SpinnakerNET.GenApi.Integer GevInterfaceGateway
        {
            get { return m_gevInterfaceGateway; }
            set { m_gevInterfaceGateway = value; }
        }

        public virtual SpinnakerNET.GenApi.Integer GevInterfaceMACAddress
        {
            get { return m_gevInterfaceMACAddress; }
            set { m_gevInterfaceMACAddress = value; }
        }

        public virtual SpinnakerNET.GenApi.Integer GevInterfaceSubnetSelector
        {
            get { return m_gevInterfaceSubnetSelector; }
            set { m_gevInterfaceSubnetSelector = value; }
        }

        public virtual SpinnakerNET.GenApi.Integer GevInterfaceSubnetIPAddress
        {
            get { return m_gevInterfaceSubnetIPAddress; }
            set { m_gevInterfaceSubnetIPAddress = value; }
        }

        public virtual SpinnakerNET.GenApi.Integer GevInterfaceSubnetMask
        {
            get { return m_gevInterfaceSubnetMask; }
            set { m_gevInterfaceSubnetMask = value; }
        }

        public virtual SpinnakerNET.GenApi.Integer GevInterfaceTransmitLinkSpeed
        {
            get { return m_gevInterfaceTransmitLinkSpeed; }
            set { m_gevInterfaceTransmitLinkSpeed = value; }
        }

        public virtual SpinnakerNET.GenApi.Integer GevInterfaceReceiveLinkSpeed
        {
            get { return m_gevInterfaceReceiveLinkSpeed; }
            set { m_gevInterfaceReceiveLinkSpeed = value; }
        }

        public virtual SpinnakerNET.GenApi.Integer GevInterfaceMTU
        {
            get { return m_gevInterfaceMTU; }
            set { m_gevInterfaceMTU = value; }
        }

        /// <summary>
        /// Enumeration wrapper or null; check it before use.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Enumeration POEStatus
        {
            get { return m_poeStatus; }
            set { m_poeStatus = value; }
        }

        public virtual SpinnakerNET.GenApi.Enumeration FilterDriverStatus
        {
            get { return m_filterDriverStatus; }
            set { m_filterDriverStatus = value; }
        }

        public virtual SpinnakerNET.GenApi.Integer GevActionDeviceKey
        {
            get { return m_gevActionDeviceKey; }
            set { m_gevActionDeviceKey = value; }
        }

        public virtual SpinnakerNET.GenApi.Integer GevActionGroupKey
        {
            get { return m_gevActionGroupKey; }
            set { m_gevActionGroupKey = value; }
        }

        public virtual SpinnakerNET.GenApi.Integer GevActionGroupMask
        {
            get { return m_gevActionGroupMask; }
            set { m_gevActionGroupMask = value; }
        }

        public virtual SpinnakerNET.GenApi.Integer GevActionTime
        {
            get { return m_gevActionTime; }
            set { m_gevActionTime = value; }
        }

        /// <summary>
        /// Setting this replaces the wrapper only; it does not execute anything.
        /// </summary>
        public virtual Command ActionCommand
        {
            get { return m_actionCommand; }
            set { m_actionCommand = value; }
        }

        public virtual StringNode DeviceUnlock
        {
            get { return m_deviceUnlock; }
            set { m_deviceUnlock = value; }
        }

        /// <summary>
        /// Getting this property only returns the wrapper; it runs nothing.
        /// </summary>
        public virtual Command DeviceUpdateList
        {
            get { return m_deviceUpdateList; }
            set { m_deviceUpdateList = value; }
        }

        /// <summary>
        /// DeviceCount and DeviceSelector are separate Integer wrappers; no range between them is
        /// enforced in this class.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Integer DeviceCount
        {
            get { return m_deviceCount; }
            set { m_deviceCount = value; }
        }

        public virtual SpinnakerNET.GenApi.Integer DeviceSelector
        {
            get { return m_deviceSelector; }
            set { m_deviceSelector = value; }
        }

        public virtual StringNode DeviceID
        {
            get { return m_deviceID; }
            set { m_deviceID = value; }
        }

        public virtual StringNode DeviceVendorName
        {
            get { return m_deviceVendorName; }
            set { m_deviceVendorName = value; }
        }

        public virtual StringNode DeviceModelName
        {
            get { return m_deviceModelName; }
            set { m_deviceModelName = value; }
        }

        public virtual StringNode DeviceSerialNumber
        {
            get { return m_deviceSerialNumber; }
            set { m_deviceSerialNumber = value; }
        }

        public virtual SpinnakerNET.GenApi.Enumeration DeviceAccessStatus
        {
            get { return m_deviceAccessStatus; }
            set { m_deviceAccessStatus = value; }
        }

        public virtual SpinnakerNET.GenApi.Integer GevDeviceIPAddress
        {
            get { return m_gevDeviceIPAddress; }
            set { m_gevDeviceIPAddress = value; }
        }

        public virtual SpinnakerNET.GenApi.Integer GevDeviceSubnetMask
        {
            get { return m_gevDeviceSubnetMask; }
            set { m_gevDeviceSubnetMask = value; }
        }

        public virtual SpinnakerNET.GenApi.Integer GevDeviceGateway
        {
            get { return m_gevDeviceGateway; }
            set { m_gevDeviceGateway = value; }
        }

        public virtual SpinnakerNET.GenApi.Integer GevDeviceMACAddress
        {
            get { return m_gevDeviceMACAddress; }
            set { m_gevDeviceMACAddress = value; }
        }

        /// <summary>
        /// Same null-or-wrapper rule as the device group; the Incompatible group has no serial
        /// number node.
        /// </summary>
        public virtual SpinnakerNET.GenApi.Integer IncompatibleDeviceCount
        {
            get { return m_incompatibleDeviceCount; }
            set { m_incompatibleDeviceCount = value; }
        }

        public virtual SpinnakerNET.GenApi.Integer IncompatibleDeviceSelector
        {
            get { return m_incompatibleDeviceSelector; }
            set { m_incompatibleDeviceSelector = value; }
        }

        public virtual StringNode IncompatibleDeviceID
        {
            get { return m_incompatibleDeviceID; }
            set { m_incompatibleDeviceID = value; }
        }

        public virtual StringNode IncompatibleDeviceVendorName
        {
            get { return m_incompatibleDeviceVendorName; }
            set { m_incompatibleDeviceVendorName = value; }
        }

        public virtual StringNode IncompatibleDeviceModelName
        {
            get { return m_incompatibleDeviceModelName; }
            set { m_incompatibleDeviceModelName = value; }
        }

        public virtual SpinnakerNET.GenApi.Integer IncompatibleGevDeviceIPAddress
        {
            get { return m_incompatibleGevDeviceIPAddress; }
            set { m_incompatibleGevDeviceIPAddress = value; }
        }

        public virtual SpinnakerNET.GenApi.Integer IncompatibleGevDeviceSubnetMask
        {
            get { return m_incompatibleGevDeviceSubnetMask; }
            set { m_incompatibleGevDeviceSubnetMask = value; }
        }

        public virtual SpinnakerNET.GenApi.Integer IncompatibleGevDeviceMACAddress
        {
            get { return m_incompatibleGevDeviceMACAddress; }
            set { m_incompatibleGevDeviceMACAddress = value; }
        }

        /// <summary>
        /// Command wrapper; holds null if GevDeviceForceIP was not found.
        /// </summary>
        public virtual Command GevDeviceForceIP
        {
            get { return m_gevDeviceForceIP; }
            set { m_gevDeviceForceIP = value; }
        }

        public virtual SpinnakerNET.GenApi.Integer GevDeviceForceIPAddress
        {
            get { return m_gevDeviceForceIPAddress; }
            set { m_gevDeviceForceIPAddress = value; }
        }

        public virtual SpinnakerNET.GenApi.Integer GevDeviceForceSubnetMask
        {
            get { return m_gevDeviceForceSubnetMask; }
            set { m_gevDeviceForceSubnetMask = value; }
        }

        public virtual SpinnakerNET.GenApi.Integer GevDeviceForceGateway
        {
            get { return m_gevDeviceForceGateway; }
            set { m_gevDeviceForceGateway = value; }
        }

        public virtual Command GevDeviceAutoForceIP
        {
            get { return m_gevDeviceAutoForceIP; }
            set { m_gevDeviceAutoForceIP = value; }
        }

        /// <summary>
        /// Three host adapter strings, each null on a failed lookup.
        /// </summary>
        public virtual StringNode HostAdapterName
        {
            get { return m_hostAdapterName; }
            set { m_hostAdapterName = value; }
        }

        public virtual StringNode HostAdapterVendor
        {
            get { return m_hostAdapterVendor; }
            set { m_hostAdapterVendor = value; }
        }

        public virtual StringNode HostAdapterDriverVersion
        {
            get { return m_hostAdapterDriverVersion; }
            set { m_hostAdapterDriverVersion = value; }
        }

        /// <summary>
        /// Has no body, so neither dispose path touches the node wrappers; a subclass override is
        /// the only place release steps could go, reached from Dispose().
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }

        public void Dispose()
        {
            // Calls the virtual overload with true, so an override sees the explicit-dispose path.
            Dispose(true);
            // This class declares no finalizer, so this has no effect for it; it matters only for
            // a subclass that adds one.
            GC.SuppressFinalize(this);
        }
    }
}
