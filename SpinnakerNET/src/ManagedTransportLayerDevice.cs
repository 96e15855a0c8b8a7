using System;
using SpinnakerNET;
using SpinnakerNET.GenApi;

namespace SpinnakerNET
{
	/// <summary>
	/// Typed view over the transport-layer device node map. Each property holds the node of the
	/// same standard name, or null when the constructor could not find or wrap that node. Callers
	/// must null-check every property before use, because a camera on one transport will lack the
	/// nodes of the other.
	/// </summary>
	public class ManagedTransportLayerDevice : IDisposable
	{
		private StringNode _DeviceID;
		private StringNode _DeviceSerialNumber;
		private StringNode _DeviceVendorName;
		private StringNode _DeviceModelName;
		private Enumeration _DeviceType;
		private StringNode _DeviceDisplayName;
		private Enumeration _DeviceAccessStatus;
		private StringNode _DeviceVersion;
		private StringNode _DeviceUserID;
		private StringNode _DeviceDriverVersion;
		private BoolNode _DeviceIsUpdater;
		private Enumeration _GevCCP;
		private Enumeration _GUIXMLLocation;
		private StringNode _GUIXMLPath;
		private Enumeration _GenICamXMLLocation;
		private StringNode _GenICamXMLPath;
		private Integer _GevDeviceIPAddress;
		private Integer _GevDeviceSubnetMask;
		private Integer _GevDeviceMACAddress;
		private Integer _GevDeviceGateway;
		private Integer _DeviceLinkSpeed;
		private Integer _GevVersionMajor;
		private Integer _GevVersionMinor;
		private BoolNode _GevDeviceModeIsBigEndian;
		private Integer _GevDeviceReadAndWriteTimeout;
		private Integer _GevDeviceMaximumRetryCount;
		private Integer _GevDevicePort;
		private Command _GevDeviceDiscoverMaximumPacketSize;
		private Integer _GevDeviceMaximumPacketSize;
		private BoolNode _GevDeviceIsWrongSubnet;
		private Command _GevDeviceAutoForceIP;
		private Command _GevDeviceForceIP;
		private Integer _GevDeviceForceIPAddress;
		private Integer _GevDeviceForceSubnetMask;
		private Integer _GevDeviceForceGateway;
		private BoolNode _DeviceMulticastMonitorMode;
		private Enumeration _DeviceEndianessMechanism;
		private StringNode _DeviceInstanceId;
		private StringNode _DeviceLocation;
		private Enumeration _DeviceCurrentSpeed;
		private BoolNode _DeviceU3VProtocol;
		private StringNode _DevicePortId;

		/// <summary>
		/// Looks up each transport-layer node by its standard name and wraps it in the matching
		/// typed node. Every lookup has its own try/catch, so a missing or failing node leaves only
		/// that one property null and the rest are still bound. The constructor itself never throws
		/// for a missing node. The blocks do not depend on each other, so their order can change
		/// freely.
		/// </summary>
		public ManagedTransportLayerDevice(NodeMap pNodeMapTLDevice)
		{
			// Reused by every lookup below. It is reassigned at the top of each block, so no block
			// depends on the value left by the previous one.
			SpinnakerNET.GenApi.Node temp;
			try
			{ 
			// Retrieve the Node
			temp = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("DeviceID"); // Cast as base node type to avoid memory leaks
			// Get Node Handle
			IntPtr hNode = temp.Handle;
			// Create derived Node and set Handle

				DeviceID = new StringNode(pNodeMapTLDevice, hNode);
			}
			catch (System.Exception)
			{
				// Any exception lands here, including the NullReferenceException raised when the
				// lookup returns null and its Handle is read. Either way the property is set to
				// null, which means "this camera does not provide DeviceID".
				DeviceID = null;
			}
			// Same pattern as above, repeated for each node. Only the node name and the wrapper
			// type change from block to block. The wrapper type must match the node's interface
			// type (string, enumeration, integer, boolean or command). A mismatch fails inside the
			// try, and that property silently becomes null.
			try
			{ 
			// Retrieve the Node
			temp = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("DeviceSerialNumber"); // Cast as base node type to avoid memory leaks
			// Get Node Handle
			IntPtr hNode = temp.Handle;
			// Create derived Node and set Handle

				DeviceSerialNumber = new StringNode(pNodeMapTLDevice, hNode);
			}
			catch (System.Exception)
			{
				DeviceSerialNumber = null;
			}
			try
			{ 
			// Retrieve the Node
			temp = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("DeviceVendorName"); // Cast as base node type to avoid memory leaks
			// Get Node Handle
			IntPtr hNode = temp.Handle;
			// Create derived Node and set Handle

				DeviceVendorName = new StringNode(pNodeMapTLDevice, hNode);
			}
			catch (System.Exception)
			{
				DeviceVendorName = null;
			}
			try
			{ 
			// Retrieve the Node
			temp = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("DeviceModelName"); // Cast as base node type to avoid memory leaks
			// Get Node Handle
			IntPtr hNode = temp.Handle;
			// Create derived Node and set Handle

				DeviceModelName = new StringNode(pNodeMapTLDevice, hNode);
			}
			catch (System.Exception)
			{
				DeviceModelName = null;
			}
			// DeviceType is an enumeration, not a string, so it is wrapped as Enumeration. Read
			// its current entry rather than a text value.
			try
			{ 
			// Retrieve the Node
			temp = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("DeviceType"); // Cast as base node type to avoid memory leaks
			// Get Node Handle
			IntPtr hNode = temp.Handle;
			// Create derived Node and set Handle

				DeviceType = new Enumeration(pNodeMapTLDevice, hNode);
			}
			catch (System.Exception)
			{
				DeviceType = null;
			}
			try
			{ 
			// Retrieve the Node
			temp = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("DeviceDisplayName"); // Cast as base node type to avoid memory leaks
			// Get Node Handle
			IntPtr hNode = temp.Handle;
			// Create derived Node and set Handle

				DeviceDisplayName = new StringNode(pNodeMapTLDevice, hNode);
			}
			catch (System.Exception)
			{
				DeviceDisplayName = null;
			}
			// Also an enumeration. A null property here means the access status is unknown, not
			// that access is denied.
			try
			{ 
			// Retrieve the Node
			temp = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("DeviceAccessStatus"); // Cast as base node type to avoid memory leaks
			// Get Node Handle
			IntPtr hNode = temp.Handle;
			// Create derived Node and set Handle

				DeviceAccessStatus = new Enumeration(pNodeMapTLDevice, hNode);
			}
			catch (System.Exception)
			{
				DeviceAccessStatus = null;
			}
			try
			{ 
			// Retrieve the Node
			temp = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("DeviceVersion"); // Cast as base node type to avoid memory leaks
			// Get Node Handle
			IntPtr hNode = temp.Handle;
			// Create derived Node and set Handle

				DeviceVersion = new StringNode(pNodeMapTLDevice, hNode);
			}
			catch (System.Exception)
			{
				DeviceVersion = null;
			}
			try
			{ 
			// Retrieve the Node
			temp = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("DeviceUserID"); // Cast as base node type to avoid memory leaks
			// Get Node Handle
			IntPtr hNode = temp.Handle;
			// Create derived Node and set Handle

				DeviceUserID = new StringNode(pNodeMapTLDevice, hNode);
			}
			catch (System.Exception)
			{
				DeviceUserID = null;
			}
			try
			{ 
			// Retrieve the Node
			temp = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("DeviceDriverVersion"); // Cast as base node type to avoid memory leaks
			// Get Node Handle
			IntPtr hNode = temp.Handle;
			// Create derived Node and set Handle

				DeviceDriverVersion = new StringNode(pNodeMapTLDevice, hNode);
			}
			catch (System.Exception)
			{
				DeviceDriverVersion = null;
			}
			// A boolean node. When this is null the updater state is unknown, which is different
			// from false.
			try
			{ 
			// Retrieve the Node
			temp = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("DeviceIsUpdater"); // Cast as base node type to avoid memory leaks
			// Get Node Handle
			IntPtr hNode = temp.Handle;
			// Create derived Node and set Handle

				DeviceIsUpdater = new BoolNode(pNodeMapTLDevice, hNode);
			}
			catch (System.Exception)
			{
				DeviceIsUpdater = null;
			}
			// The GevCCP and Gev* nodes below exist only for GigE Vision devices. On other
			// transports they are expected to end up null.
			try
			{ 
			// Retrieve the Node
			temp = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("GevCCP"); // Cast as base node type to avoid memory leaks
			// Get Node Handle
			IntPtr hNode = temp.Handle;
			// Create derived Node and set Handle

				GevCCP = new Enumeration(pNodeMapTLDevice, hNode);
			}
			catch (System.Exception)
			{
				GevCCP = null;
			}
			try
			{ 
			// Retrieve the Node
			temp = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("GUIXMLLocation"); // Cast as base node type to avoid memory leaks
			// Get Node Handle
			IntPtr hNode = temp.Handle;
			// Create derived Node and set Handle

				GUIXMLLocation = new Enumeration(pNodeMapTLDevice, hNode);
			}
			catch (System.Exception)
			{
				GUIXMLLocation = null;
			}
			try
			{ 
			// Retrieve the Node
			temp = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("GUIXMLPath"); // Cast as base node type to avoid memory leaks
			// Get Node Handle
			IntPtr hNode = temp.Handle;
			// Create derived Node and set Handle

				GUIXMLPath = new StringNode(pNodeMapTLDevice, hNode);
			}
			catch (System.Exception)
			{
				GUIXMLPath = null;
			}
			try
			{ 
			// Retrieve the Node
			temp = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("GenICamXMLLocation"); // Cast as base node type to avoid memory leaks
			// Get Node Handle
			IntPtr hNode = temp.Handle;
			// Create derived Node and set Handle

				GenICamXMLLocation = new Enumeration(pNodeMapTLDevice, hNode);
			}
			catch (System.Exception)
			{
				GenICamXMLLocation = null;
			}
			try
			{ 
			// Retrieve the Node
			temp = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("GenICamXMLPath"); // Cast as base node type to avoid memory leaks
			// Get Node Handle
			IntPtr hNode = temp.Handle;
			// Create derived Node and set Handle

				GenICamXMLPath = new StringNode(pNodeMapTLDevice, hNode);
			}
			catch (System.Exception)
			{
				GenICamXMLPath = null;
			}
			// The addressing nodes that follow are integer nodes. The address, mask, MAC and
			// gateway come back as integer values, not as dotted text.
			try
			{ 
			// Retrieve the Node
			temp = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("GevDeviceIPAddress"); // Cast as base node type to avoid memory leaks
			// Get Node Handle
			IntPtr hNode = temp.Handle;
			// Create derived Node and set Handle

				GevDeviceIPAddress = new Integer(pNodeMapTLDevice, hNode);
			}
			catch (System.Exception)
			{
				GevDeviceIPAddress = null;
			}
			try
			{ 
			// Retrieve the Node
			temp = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("GevDeviceSubnetMask"); // Cast as base node type to avoid memory leaks
			// Get Node Handle
			IntPtr hNode = temp.Handle;
			// Create derived Node and set Handle

				GevDeviceSubnetMask = new Integer(pNodeMapTLDevice, hNode);
			}
			catch (System.Exception)
			{
				GevDeviceSubnetMask = null;
			}
			try
			{ 
			// Retrieve the Node
			temp = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("GevDeviceMACAddress"); // Cast as base node type to avoid memory leaks
			// Get Node Handle
			IntPtr hNode = temp.Handle;
			// Create derived Node and set Handle

				GevDeviceMACAddress = new Integer(pNodeMapTLDevice, hNode);
			}
			catch (System.Exception)
			{
				GevDeviceMACAddress = null;
			}
			try
			{ 
			// Retrieve the Node
			temp = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("GevDeviceGateway"); // Cast as base node type to avoid memory leaks
			// Get Node Handle
			IntPtr hNode = temp.Handle;
			// Create derived Node and set Handle

				GevDeviceGateway = new Integer(pNodeMapTLDevice, hNode);
			}
			catch (System.Exception)
			{
				GevDeviceGateway = null;
			}
			try
			{ 
			// Retrieve the Node
			temp = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("DeviceLinkSpeed"); // Cast as base node type to avoid memory leaks
			// Get Node Handle
			IntPtr hNode = temp.Handle;
			// Create derived Node and set Handle

				DeviceLinkSpeed = new Integer(pNodeMapTLDevice, hNode);
			}
			catch (System.Exception)
			{
				DeviceLinkSpeed = null;
			}
			try
			{ 
			// Retrieve the Node
			temp = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("GevVersionMajor"); // Cast as base node type to avoid memory leaks
			// Get Node Handle
			IntPtr hNode = temp.Handle;
			// Create derived Node and set Handle

				GevVersionMajor = new Integer(pNodeMapTLDevice, hNode);
			}
			catch (System.Exception)
			{
				GevVersionMajor = null;
			}
			try
			{ 
			// Retrieve the Node
			temp = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("GevVersionMinor"); // Cast as base node type to avoid memory leaks
			// Get Node Handle
			IntPtr hNode = temp.Handle;
			// Create derived Node and set Handle

				GevVersionMinor = new Integer(pNodeMapTLDevice, hNode);
			}
			catch (System.Exception)
			{
				GevVersionMinor = null;
			}
			try
			{ 
			// Retrieve the Node
			temp = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("GevDeviceModeIsBigEndian"); // Cast as base node type to avoid memory leaks
			// Get Node Handle
			IntPtr hNode = temp.Handle;
			// Create derived Node and set Handle

				GevDeviceModeIsBigEndian = new BoolNode(pNodeMapTLDevice, hNode);
			}
			catch (System.Exception)
			{
				GevDeviceModeIsBigEndian = null;
			}
			try
			{ 
			// Retrieve the Node
			temp = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("GevDeviceReadAndWriteTimeout"); // Cast as base node type to avoid memory leaks
			// Get Node Handle
			IntPtr hNode = temp.Handle;
			// Create derived Node and set Handle

				GevDeviceReadAndWriteTimeout = new Integer(pNodeMapTLDevice, hNode);
			}
			catch (System.Exception)
			{
				GevDeviceReadAndWriteTimeout = null;
			}
			try
			{ 
			// Retrieve the Node
			temp = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("GevDeviceMaximumRetryCount"); // Cast as base node type to avoid memory leaks
			// Get Node Handle
			IntPtr hNode = temp.Handle;
			// Create derived Node and set Handle

				GevDeviceMaximumRetryCount = new Integer(pNodeMapTLDevice, hNode);
			}
			catch (System.Exception)
			{
				GevDeviceMaximumRetryCount = null;
			}
			try
			{ 
			// Retrieve the Node
			temp = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("GevDevicePort"); // Cast as base node type to avoid memory leaks
			// Get Node Handle
			IntPtr hNode = temp.Handle;
			// Create derived Node and set Handle

				GevDevicePort = new Integer(pNodeMapTLDevice, hNode);
			}
			catch (System.Exception)
			{
				GevDevicePort = null;
			}
			// A command node. Running it triggers the discovery. The resulting value is read
			// separately through GevDeviceMaximumPacketSize, which is bound next.
			try
			{ 
			// Retrieve the Node
			temp = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("GevDeviceDiscoverMaximumPacketSize"); // Cast as base node type to avoid memory leaks
			// Get Node Handle
			IntPtr hNode = temp.Handle;
			// Create derived Node and set Handle

				GevDeviceDiscoverMaximumPacketSize = new Command(pNodeMapTLDevice, hNode);
			}
			catch (System.Exception)
			{
				GevDeviceDiscoverMaximumPacketSize = null;
			}
			try
			{ 
			// Retrieve the Node
			temp = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("GevDeviceMaximumPacketSize"); // Cast as base node type to avoid memory leaks
			// Get Node Handle
			IntPtr hNode = temp.Handle;
			// Create derived Node and set Handle

				GevDeviceMaximumPacketSize = new Integer(pNodeMapTLDevice, hNode);
			}
			catch (System.Exception)
			{
				GevDeviceMaximumPacketSize = null;
			}
			try
			{ 
			// Retrieve the Node
			temp = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("GevDeviceIsWrongSubnet"); // Cast as base node type to avoid memory leaks
			// Get Node Handle
			IntPtr hNode = temp.Handle;
			// Create derived Node and set Handle

				GevDeviceIsWrongSubnet = new BoolNode(pNodeMapTLDevice, hNode);
			}
			catch (System.Exception)
			{
				GevDeviceIsWrongSubnet = null;
			}
			// The ForceIP command nodes are bound independently of the ForceIPAddress,
			// ForceSubnetMask and ForceGateway integer nodes. Any of them may be null while the
			// others are present.
			try
			{ 
			// Retrieve the Node
			temp = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("GevDeviceAutoForceIP"); // Cast as base node type to avoid memory leaks
			// Get Node Handle
			IntPtr hNode = temp.Handle;
			// Create derived Node and set Handle

				GevDeviceAutoForceIP = new Command(pNodeMapTLDevice, hNode);
			}
			catch (System.Exception)
			{
				GevDeviceAutoForceIP = null;
			}
			try
			{ 
			// Retrieve the Node
			temp = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("GevDeviceForceIP"); // Cast as base node type to avoid memory leaks
			// Get Node Handle
			IntPtr hNode = temp.Handle;
			// Create derived Node and set Handle

				GevDeviceForceIP = new Command(pNodeMapTLDevice, hNode);
			}
			catch (System.Exception)
			{
				GevDeviceForceIP = null;
			}
			try
			{ 
			// Retrieve the Node
			temp = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("GevDeviceForceIPAddress"); // Cast as base node type to avoid memory leaks
			// Get Node Handle
			IntPtr hNode = temp.Handle;
			// Create derived Node and set Handle

				GevDeviceForceIPAddress = new Integer(pNodeMapTLDevice, hNode);
			}
			catch (System.Exception)
			{
				GevDeviceForceIPAddress = null;
			}
			try
			{ 
			// Retrieve the Node
			temp = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("GevDeviceForceSubnetMask"); // Cast as base node type to avoid memory leaks
			// Get Node Handle
			IntPtr hNode = temp.Handle;
			// Create derived Node and set Handle

				GevDeviceForceSubnetMask = new Integer(pNodeMapTLDevice, hNode);
			}
			catch (System.Exception)
			{
				GevDeviceForceSubnetMask = null;
			}
			try
			{ 
			// Retrieve the Node
			temp = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("GevDeviceForceGateway"); // Cast as base node type to avoid memory leaks
			// Get Node Handle
			IntPtr hNode = temp.Handle;
			// Create derived Node and set Handle

				GevDeviceForceGateway = new Integer(pNodeMapTLDevice, hNode);
			}
			catch (System.Exception)
			{
				GevDeviceForceGateway = null;
			}
			try
			{ 
			// Retrieve the Node
			temp = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("DeviceMulticastMonitorMode"); // Cast as base node type to avoid memory leaks
			// Get Node Handle
			IntPtr hNode = temp.Handle;
			// Create derived Node and set Handle

				DeviceMulticastMonitorMode = new BoolNode(pNodeMapTLDevice, hNode);
			}
			catch (System.Exception)
			{
				DeviceMulticastMonitorMode = null;
			}
			// The node name is spelled "DeviceEndianessMechanism" here, and the lookup must use
			// the exact name for the node to be found. Changing the spelling makes the property
			// null.
			try
			{ 
			// Retrieve the Node
			temp = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("DeviceEndianessMechanism"); // Cast as base node type to avoid memory leaks
			// Get Node Handle
			IntPtr hNode = temp.Handle;
			// Create derived Node and set Handle

				DeviceEndianessMechanism = new Enumeration(pNodeMapTLDevice, hNode);
			}
			catch (System.Exception)
			{
				DeviceEndianessMechanism = null;
			}
			try
			{ 
			// Retrieve the Node
			temp = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("DeviceInstanceId"); // Cast as base node type to avoid memory leaks
			// Get Node Handle
			IntPtr hNode = temp.Handle;
			// Create derived Node and set Handle

				DeviceInstanceId = new StringNode(pNodeMapTLDevice, hNode);
			}
			catch (System.Exception)
			{
				DeviceInstanceId = null;
			}
			try
			{ 
			// Retrieve the Node
			temp = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("DeviceLocation"); // Cast as base node type to avoid memory leaks
			// Get Node Handle
			IntPtr hNode = temp.Handle;
			// Create derived Node and set Handle

				DeviceLocation = new StringNode(pNodeMapTLDevice, hNode);
			}
			catch (System.Exception)
			{
				DeviceLocation = null;
			}
			try
			{ 
			// Retrieve the Node
			temp = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("DeviceCurrentSpeed"); // Cast as base node type to avoid memory leaks
			// Get Node Handle
			IntPtr hNode = temp.Handle;
			// Create derived Node and set Handle

				DeviceCurrentSpeed = new Enumeration(pNodeMapTLDevice, hNode);
			}
			catch (System.Exception)
			{
				DeviceCurrentSpeed = null;
			}
			// The remaining nodes relate to USB3 Vision devices. On GigE cameras they are expected
			// to end up null.
			try
			{ 
			// Retrieve the Node
			temp = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("DeviceU3VProtocol"); // Cast as base node type to avoid memory leaks
			// Get Node Handle
			IntPtr hNode = temp.Handle;
			// Create derived Node and set Handle

				DeviceU3VProtocol = new BoolNode(pNodeMapTLDevice, hNode);
			}
			catch (System.Exception)
			{
				DeviceU3VProtocol = null;
			}
			try
			{ 
			// Retrieve the Node
			temp = pNodeMapTLDevice.GetNode<SpinnakerNET.GenApi.Node>("DevicePortId"); // Cast as base node type to avoid memory leaks
			// Get Node Handle
			IntPtr hNode = temp.Handle;
			// Create derived Node and set Handle

				DevicePortId = new StringNode(pNodeMapTLDevice, hNode);
			}
			catch (System.Exception)
			{
				DevicePortId = null;
			}
		}

		private void BindTransportLayerNodes()
		{
		}

		/// <summary>
		/// Every node property follows the same pattern: a plain get/set over its backing field. A
		/// null value means the node was absent when the object was built. The setter lets a caller
		/// or subclass replace the node, and because the properties are virtual, overrides can
		/// supply nodes another way.
		/// </summary>
		public virtual StringNode DeviceID
		{
			get
			{
				return _DeviceID;
			}
			set
			{
				_DeviceID = value;
			}
		}
		public virtual StringNode DeviceSerialNumber
		{
			get
			{
				return _DeviceSerialNumber;
			}
			set
			{
				_DeviceSerialNumber = value;
			}
		}
		public virtual StringNode DeviceVendorName
		{
			get
			{
				return _DeviceVendorName;
			}
			set
			{
				_DeviceVendorName = value;
			}
		}
		public virtual StringNode DeviceModelName
		{
			get
			{
				return _DeviceModelName;
			}
			set
			{
				_DeviceModelName = value;
			}
		}
		/// <summary>
		/// Holds an Enumeration, not a string, so the current entry has to be read through the
		/// enumeration node.
		/// </summary>
		public virtual Enumeration DeviceType
		{
			get
			{
				return _DeviceType;
			}
			set
			{
				_DeviceType = value;
			}
		}
		public virtual StringNode DeviceDisplayName
		{
			get
			{
				return _DeviceDisplayName;
			}
			set
			{
				_DeviceDisplayName = value;
			}
		}
		public virtual Enumeration DeviceAccessStatus
		{
			get
			{
				return _DeviceAccessStatus;
			}
			set
			{
				_DeviceAccessStatus = value;
			}
		}
		public virtual StringNode DeviceVersion
		{
			get
			{
				return _DeviceVersion;
			}
			set
			{
				_DeviceVersion = value;
			}
		}
		public virtual StringNode DeviceUserID
		{
			get
			{
				return _DeviceUserID;
			}
			set
			{
				_DeviceUserID = value;
			}
		}
		public virtual StringNode DeviceDriverVersion
		{
			get
			{
				return _DeviceDriverVersion;
			}
			set
			{
				_DeviceDriverVersion = value;
			}
		}
		public virtual BoolNode DeviceIsUpdater
		{
			get
			{
				return _DeviceIsUpdater;
			}
			set
			{
				_DeviceIsUpdater = value;
			}
		}
		public virtual Enumeration GevCCP
		{
			get
			{
				return _GevCCP;
			}
			set
			{
				_GevCCP = value;
			}
		}
		public virtual Enumeration GUIXMLLocation
		{
			get
			{
				return _GUIXMLLocation;
			}
			set
			{
				_GUIXMLLocation = value;
			}
		}
		public virtual StringNode GUIXMLPath
		{
			get
			{
				return _GUIXMLPath;
			}
			set
			{
				_GUIXMLPath = value;
			}
		}
		public virtual Enumeration GenICamXMLLocation
		{
			get
			{
				return _GenICamXMLLocation;
			}
			set
			{
				_GenICamXMLLocation = value;
			}
		}
		public virtual StringNode GenICamXMLPath
		{
			get
			{
				return _GenICamXMLPath;
			}
			set
			{
				_GenICamXMLPath = value;
			}
		}
		/// <summary>
		/// Holds the address as an integer node value. Any conversion to text is up to the caller.
		/// </summary>
		public virtual Integer GevDeviceIPAddress
		{
			get
			{
				return _GevDeviceIPAddress;
			}
			set
			{
				_GevDeviceIPAddress = value;
			}
		}
		public virtual Integer GevDeviceSubnetMask
		{
			get
			{
				return _GevDeviceSubnetMask;
			}
			set
			{
				_GevDeviceSubnetMask = value;
			}
		}
		public virtual Integer GevDeviceMACAddress
		{
			get
			{
				return _GevDeviceMACAddress;
			}
			set
			{
				_GevDeviceMACAddress = value;
			}
		}
		public virtual Integer GevDeviceGateway
		{
			get
			{
				return _GevDeviceGateway;
			}
			set
			{
				_GevDeviceGateway = value;
			}
		}
		public virtual Integer DeviceLinkSpeed
		{
			get
			{
				return _DeviceLinkSpeed;
			}
			set
			{
				_DeviceLinkSpeed = value;
			}
		}
		public virtual Integer GevVersionMajor
		{
			get
			{
				return _GevVersionMajor;
			}
			set
			{
				_GevVersionMajor = value;
			}
		}
		public virtual Integer GevVersionMinor
		{
			get
			{
				return _GevVersionMinor;
			}
			set
			{
				_GevVersionMinor = value;
			}
		}
		public virtual BoolNode GevDeviceModeIsBigEndian
		{
			get
			{
				return _GevDeviceModeIsBigEndian;
			}
			set
			{
				_GevDeviceModeIsBigEndian = value;
			}
		}
		public virtual Integer GevDeviceReadAndWriteTimeout
		{
			get
			{
				return _GevDeviceReadAndWriteTimeout;
			}
			set
			{
				_GevDeviceReadAndWriteTimeout = value;
			}
		}
		public virtual Integer GevDeviceMaximumRetryCount
		{
			get
			{
				return _GevDeviceMaximumRetryCount;
			}
			set
			{
				_GevDeviceMaximumRetryCount = value;
			}
		}
		public virtual Integer GevDevicePort
		{
			get
			{
				return _GevDevicePort;
			}
			set
			{
				_GevDevicePort = value;
			}
		}
		/// <summary>
		/// Holds a command node rather than a value. Reading the property does not run the command.
		/// </summary>
		public virtual Command GevDeviceDiscoverMaximumPacketSize
		{
			get
			{
				return _GevDeviceDiscoverMaximumPacketSize;
			}
			set
			{
				_GevDeviceDiscoverMaximumPacketSize = value;
			}
		}
		public virtual Integer GevDeviceMaximumPacketSize
		{
			get
			{
				return _GevDeviceMaximumPacketSize;
			}
			set
			{
				_GevDeviceMaximumPacketSize = value;
			}
		}
		public virtual BoolNode GevDeviceIsWrongSubnet
		{
			get
			{
				return _GevDeviceIsWrongSubnet;
			}
			set
			{
				_GevDeviceIsWrongSubnet = value;
			}
		}
		public virtual Command GevDeviceAutoForceIP
		{
			get
			{
				return _GevDeviceAutoForceIP;
			}
			set
			{
				_GevDeviceAutoForceIP = value;
			}
		}
		public virtual Command GevDeviceForceIP
		{
			get
			{
				return _GevDeviceForceIP;
			}
			set
			{
				_GevDeviceForceIP = value;
			}
		}
		public virtual Integer GevDeviceForceIPAddress
		{
			get
			{
				return _GevDeviceForceIPAddress;
			}
			set
			{
				_GevDeviceForceIPAddress = value;
			}
		}
		public virtual Integer GevDeviceForceSubnetMask
		{
			get
			{
				return _GevDeviceForceSubnetMask;
			}
			set
			{
				_GevDeviceForceSubnetMask = value;
			}
		}
		public virtual Integer GevDeviceForceGateway
		{
			get
			{
				return _GevDeviceForceGateway;
			}
			set
			{
				_GevDeviceForceGateway = value;
			}
		}
		public virtual BoolNode DeviceMulticastMonitorMode
		{
			get
			{
				return _DeviceMulticastMonitorMode;
			}
			set
			{
				_DeviceMulticastMonitorMode = value;
			}
		}
		public virtual Enumeration DeviceEndianessMechanism
		{
			get
			{
				return _DeviceEndianessMechanism;
			}
			set
			{
				_DeviceEndianessMechanism = value;
			}
		}
		public virtual StringNode DeviceInstanceId
		{
			get
			{
				return _DeviceInstanceId;
			}
			set
			{
				_DeviceInstanceId = value;
			}
		}
		public virtual StringNode DeviceLocation
		{
			get
			{
				return _DeviceLocation;
			}
			set
			{
				_DeviceLocation = value;
			}
		}
		public virtual Enumeration DeviceCurrentSpeed
		{
			get
			{
				return _DeviceCurrentSpeed;
			}
			set
			{
				_DeviceCurrentSpeed = value;
			}
		}
		public virtual BoolNode DeviceU3VProtocol
		{
			get
			{
				return _DeviceU3VProtocol;
			}
			set
			{
				_DeviceU3VProtocol = value;
			}
		}
		public virtual StringNode DevicePortId
		{
			get
			{
				return _DevicePortId;
			}
			set
			{
				_DevicePortId = value;
			}
		}

		// IDISPOSABLE

		protected virtual void Dispose(bool disposing)
		{
		}

		/// <summary>
		/// Standard dispose pattern. Dispose(true) runs first so that any override of Dispose(bool)
		/// in a derived class releases its resources. GC.SuppressFinalize then keeps a finalizer in
		/// a derived class from running the cleanup a second time.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
