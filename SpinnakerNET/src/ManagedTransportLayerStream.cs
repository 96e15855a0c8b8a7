/*
 * Collects the stream features of a GenApi node map into typed wrapper objects and exposes each
 * one through a virtual get/set property. The constructor runs one independent try/catch block per
 * feature name. Each block looks the name up in the supplied map, takes the native handle of the
 * node it finds, and builds a StringNode, Enumeration, Integer or BoolNode on that handle, bound
 * to the same map. A failure in any block leaves only that property null, and construction
 * continues, so a map missing some features still yields an object. Callers must null-check each
 * property before using the feature behind it.
 */
using System;

namespace SpinnakerNET
{
	/// <summary>
	/// Stores only references to wrapper objects; the node map passed to the constructor is not
	/// kept in a field of its own, only handed to each wrapper.
	/// </summary>
	public class ManagedTransportLayerStream : IDisposable
	{
		/// <summary>
		/// Backing field of StreamID, the only feature wrapped as a StringNode; it is null when the
		/// "StreamID" lookup or the wrapping failed.
		/// </summary>
		private GenApi.StringNode streamID;
	
		/// <summary>
		/// Four backing fields are typed Enumeration: StreamType, StreamMode, StreamBufferCountMode
		/// and StreamBufferHandlingMode. Each is filled by a block that builds a
		/// GenApi.Enumeration.
		/// </summary>
		private GenApi.Enumeration streamType;
	
		private GenApi.Enumeration streamMode;
	
		/// <summary>
		/// Integer-typed backing fields make up 31 of the 40. Each is filled by a block that wraps
		/// the node found under the name matching its property, for example
		/// "StreamBufferCountManual" for StreamBufferCountManual.
		/// </summary>
		private GenApi.Integer streamBufferCountManual;
	
		private GenApi.Integer streamBufferCountResult;
	
		private GenApi.Integer streamBufferCountMax;
	
		private GenApi.Enumeration streamBufferCountMode;
	
		private GenApi.Enumeration streamBufferHandlingMode;
	
		private GenApi.Integer streamAnnounceBufferMinimum;
	
		private GenApi.Integer streamAnnouncedBufferCount;
	
		private GenApi.Integer streamStartedFrameCount;
	
		private GenApi.Integer streamDeliveredFrameCount;
	
		private GenApi.Integer streamReceivedFrameCount;
	
		private GenApi.Integer streamIncompleteFrameCount;
	
		private GenApi.Integer streamLostFrameCount;
	
		private GenApi.Integer streamDroppedFrameCount;
	
		private GenApi.Integer streamInputBufferCount;
	
		private GenApi.Integer streamOutputBufferCount;
	
		/// <summary>
		/// One of four BoolNode fields, along with StreamCRCCheckEnable, StreamPacketResendEnable
		/// and GevPacketResendMode. Each holds the wrapper rather than a bool, so the flag is read
		/// and written through that wrapper.
		/// </summary>
		private GenApi.BoolNode streamIsGrabbing;
	
		private GenApi.Integer streamChunkCountMaximum;
	
		private GenApi.Integer streamBufferAlignment;
	
		private GenApi.BoolNode streamCRCCheckEnable;
	
		private GenApi.Integer streamReceivedPacketCount;
	
		private GenApi.Integer streamMissedPacketCount;
	
		private GenApi.BoolNode streamPacketResendEnable;
	
		private GenApi.Integer streamPacketResendTimeout;
	
		private GenApi.Integer streamPacketResendMaxRequests;
	
		private GenApi.Integer streamPacketResendRequestCount;
	
		private GenApi.Integer streamPacketResendRequestSuccessCount;
	
		private GenApi.Integer streamPacketResendRequestedPacketCount;
	
		private GenApi.Integer streamPacketResendReceivedPacketCount;
	
		/// <summary>
		/// The Gev-prefixed fields are looked up under their own names, separately from the
		/// Stream-prefixed ones. If a map has both forms, both properties are set; if it has only
		/// one, the other stays null.
		/// </summary>
		private GenApi.BoolNode gevPacketResendMode;
	
		private GenApi.Integer gevMaximumNumberResendRequests;
	
		private GenApi.Integer gevPacketResendTimeout;
	
		private GenApi.Integer gevTotalPacketCount;

		private GenApi.Integer gevFailedPacketCount;
	
		private GenApi.Integer gevResendPacketCount;
	
		/// <summary>
		/// StreamFailedBufferCount is filled between the GevResendPacketCount and
		/// GevResendRequestCount blocks. The order of blocks has no effect, because no block reads
		/// another block's result.
		/// </summary>
		private GenApi.Integer streamFailedBufferCount;
	
		private GenApi.Integer gevResendRequestCount;
	
		private GenApi.Integer streamBlockTransferSize;

		/// <summary>
		/// The stream features are looked up in whichever map is passed, so a map lacking them
		/// gives an object whose properties are all null instead of an exception. Each block
		/// assigns through the virtual property setter, so an override in a derived class runs
		/// during construction, before the derived constructor body.
		/// </summary>
		public ManagedTransportLayerStream(GenApi.NodeMap pNodeMapTLDevice)
		{
			// Shared by every block, but reassigned at the top of each try before use, so a node
			// from one feature never carries into the next.
			GenApi.Node node;
			try
			{
				// If GetNode throws, or returns null so that reading Handle throws
				// NullReferenceException, control jumps to the catch and the property is set to
				// null.
				node = pNodeMapTLDevice.GetNode<GenApi.Node>("StreamID");
				IntPtr handle = node.Handle;
				// The wrapper type is chosen per feature in code: StreamID is built as a
				// StringNode here, while every other block uses Enumeration, Integer or BoolNode.
				this.StreamID = new GenApi.StringNode(pNodeMapTLDevice, handle);
			}
			catch (Exception)
			{
				// Catching Exception absorbs every failure in the block, including one thrown by
				// the wrapper constructor. The caller gets no sign of which features were missing
				// other than the null property.
				this.StreamID = null;
			}
			try
			{
				node = pNodeMapTLDevice.GetNode<GenApi.Node>("StreamType");
				IntPtr handle = node.Handle;
				this.StreamType = new GenApi.Enumeration(pNodeMapTLDevice, handle);
			}
			catch (Exception)
			{
				this.StreamType = null;
			}
			try
			{
				node = pNodeMapTLDevice.GetNode<GenApi.Node>("StreamMode");
				IntPtr handle = node.Handle;
				// Same three steps as the StreamType block. A failure in the StreamType block
				// above does not stop this lookup from running.
				this.StreamMode = new GenApi.Enumeration(pNodeMapTLDevice, handle);
			}
			catch (Exception)
			{
				this.StreamMode = null;
			}
			try
			{
				node = pNodeMapTLDevice.GetNode<GenApi.Node>("StreamBufferCountManual");
				IntPtr handle = node.Handle;
				// For example, a map holding "StreamBufferCountManual" but not
				// "StreamBufferCountResult" ends with StreamBufferCountManual set and
				// StreamBufferCountResult null, once the next block catches its failure.
				this.StreamBufferCountManual = new GenApi.Integer(pNodeMapTLDevice, handle);
			}
			catch (Exception)
			{
				this.StreamBufferCountManual = null;
			}
			try
			{
				node = pNodeMapTLDevice.GetNode<GenApi.Node>("StreamBufferCountResult");
				IntPtr handle = node.Handle;
				this.StreamBufferCountResult = new GenApi.Integer(pNodeMapTLDevice, handle);
			}
			catch (Exception)
			{
				this.StreamBufferCountResult = null;
			}
			try
			{
				node = pNodeMapTLDevice.GetNode<GenApi.Node>("StreamBufferCountMax");
				IntPtr handle = node.Handle;
				this.StreamBufferCountMax = new GenApi.Integer(pNodeMapTLDevice, handle);
			}
			catch (Exception)
			{
				this.StreamBufferCountMax = null;
			}
			try
			{
				node = pNodeMapTLDevice.GetNode<GenApi.Node>("StreamBufferCountMode");
				IntPtr handle = node.Handle;
				this.StreamBufferCountMode = new GenApi.Enumeration(pNodeMapTLDevice, handle);
			}
			catch (Exception)
			{
				this.StreamBufferCountMode = null;
			}
			try
			{
				node = pNodeMapTLDevice.GetNode<GenApi.Node>("StreamBufferHandlingMode");
				IntPtr handle = node.Handle;
				this.StreamBufferHandlingMode = new GenApi.Enumeration(pNodeMapTLDevice, handle);
			}
			catch (Exception)
			{
				this.StreamBufferHandlingMode = null;
			}
			try
			{
				node = pNodeMapTLDevice.GetNode<GenApi.Node>("StreamAnnounceBufferMinimum");
				IntPtr handle = node.Handle;
				this.StreamAnnounceBufferMinimum = new GenApi.Integer(pNodeMapTLDevice, handle);
			}
			catch (Exception)
			{
				this.StreamAnnounceBufferMinimum = null;
			}
			try
			{
				node = pNodeMapTLDevice.GetNode<GenApi.Node>("StreamAnnouncedBufferCount");
				IntPtr handle = node.Handle;
				this.StreamAnnouncedBufferCount = new GenApi.Integer(pNodeMapTLDevice, handle);
			}
			catch (Exception)
			{
				this.StreamAnnouncedBufferCount = null;
			}
			try
			{
				node = pNodeMapTLDevice.GetNode<GenApi.Node>("StreamStartedFrameCount");
				IntPtr handle = node.Handle;
				this.StreamStartedFrameCount = new GenApi.Integer(pNodeMapTLDevice, handle);
			}
			catch (Exception)
			{
				this.StreamStartedFrameCount = null;
			}
			try
			{
				node = pNodeMapTLDevice.GetNode<GenApi.Node>("StreamDeliveredFrameCount");
				IntPtr handle = node.Handle;
				this.StreamDeliveredFrameCount = new GenApi.Integer(pNodeMapTLDevice, handle);
			}
			catch (Exception)
			{
				this.StreamDeliveredFrameCount = null;
			}
			try
			{
				node = pNodeMapTLDevice.GetNode<GenApi.Node>("StreamReceivedFrameCount");
				IntPtr handle = node.Handle;
				this.StreamReceivedFrameCount = new GenApi.Integer(pNodeMapTLDevice, handle);
			}
			catch (Exception)
			{
				this.StreamReceivedFrameCount = null;
			}
			try
			{
				node = pNodeMapTLDevice.GetNode<GenApi.Node>("StreamIncompleteFrameCount");
				IntPtr handle = node.Handle;
				this.StreamIncompleteFrameCount = new GenApi.Integer(pNodeMapTLDevice, handle);
			}
			catch (Exception)
			{
				this.StreamIncompleteFrameCount = null;
			}
			try
			{
				node = pNodeMapTLDevice.GetNode<GenApi.Node>("StreamLostFrameCount");
				IntPtr handle = node.Handle;
				this.StreamLostFrameCount = new GenApi.Integer(pNodeMapTLDevice, handle);
			}
			catch (Exception)
			{
				this.StreamLostFrameCount = null;
			}
			try
			{
				node = pNodeMapTLDevice.GetNode<GenApi.Node>("StreamDroppedFrameCount");
				IntPtr handle = node.Handle;
				this.StreamDroppedFrameCount = new GenApi.Integer(pNodeMapTLDevice, handle);
			}
			catch (Exception)
			{
				this.StreamDroppedFrameCount = null;
			}
			try
			{
				node = pNodeMapTLDevice.GetNode<GenApi.Node>("StreamInputBufferCount");
				IntPtr handle = node.Handle;
				this.StreamInputBufferCount = new GenApi.Integer(pNodeMapTLDevice, handle);
			}
			catch (Exception)
			{
				this.StreamInputBufferCount = null;
			}
			try
			{
				node = pNodeMapTLDevice.GetNode<GenApi.Node>("StreamOutputBufferCount");
				IntPtr handle = node.Handle;
				this.StreamOutputBufferCount = new GenApi.Integer(pNodeMapTLDevice, handle);
			}
			catch (Exception)
			{
				this.StreamOutputBufferCount = null;
			}
			try
			{
				node = pNodeMapTLDevice.GetNode<GenApi.Node>("StreamIsGrabbing");
				IntPtr handle = node.Handle;
				// If this lookup fails, StreamIsGrabbing is null. Null means the map gave no
				// usable node of that name; it is not a false value.
				this.StreamIsGrabbing = new GenApi.BoolNode(pNodeMapTLDevice, handle);
			}
			catch (Exception)
			{
				this.StreamIsGrabbing = null;
			}
			try
			{
				node = pNodeMapTLDevice.GetNode<GenApi.Node>("StreamChunkCountMaximum");
				IntPtr handle = node.Handle;
				this.StreamChunkCountMaximum = new GenApi.Integer(pNodeMapTLDevice, handle);
			}
			catch (Exception)
			{
				this.StreamChunkCountMaximum = null;
			}
			try
			{
				node = pNodeMapTLDevice.GetNode<GenApi.Node>("StreamBufferAlignment");
				IntPtr handle = node.Handle;
				this.StreamBufferAlignment = new GenApi.Integer(pNodeMapTLDevice, handle);
			}
			catch (Exception)
			{
				this.StreamBufferAlignment = null;
			}
			try
			{
				node = pNodeMapTLDevice.GetNode<GenApi.Node>("StreamCRCCheckEnable");
				IntPtr handle = node.Handle;
				this.StreamCRCCheckEnable = new GenApi.BoolNode(pNodeMapTLDevice, handle);
			}
			catch (Exception)
			{
				this.StreamCRCCheckEnable = null;
			}
			try
			{
				node = pNodeMapTLDevice.GetNode<GenApi.Node>("StreamReceivedPacketCount");
				IntPtr handle = node.Handle;
				this.StreamReceivedPacketCount = new GenApi.Integer(pNodeMapTLDevice, handle);
			}
			catch (Exception)
			{
				this.StreamReceivedPacketCount = null;
			}
			try
			{
				node = pNodeMapTLDevice.GetNode<GenApi.Node>("StreamMissedPacketCount");
				IntPtr handle = node.Handle;
				this.StreamMissedPacketCount = new GenApi.Integer(pNodeMapTLDevice, handle);
			}
			catch (Exception)
			{
				this.StreamMissedPacketCount = null;
			}
			try
			{
				node = pNodeMapTLDevice.GetNode<GenApi.Node>("StreamPacketResendEnable");
				IntPtr handle = node.Handle;
				this.StreamPacketResendEnable = new GenApi.BoolNode(pNodeMapTLDevice, handle);
			}
			catch (Exception)
			{
				this.StreamPacketResendEnable = null;
			}
			try
			{
				node = pNodeMapTLDevice.GetNode<GenApi.Node>("StreamPacketResendTimeout");
				IntPtr handle = node.Handle;
				this.StreamPacketResendTimeout = new GenApi.Integer(pNodeMapTLDevice, handle);
			}
			catch (Exception)
			{
				this.StreamPacketResendTimeout = null;
			}
			try
			{
				node = pNodeMapTLDevice.GetNode<GenApi.Node>("StreamPacketResendMaxRequests");
				IntPtr handle = node.Handle;
				this.StreamPacketResendMaxRequests = new GenApi.Integer(pNodeMapTLDevice, handle);
			}
			catch (Exception)
			{
				this.StreamPacketResendMaxRequests = null;
			}
			try
			{
				node = pNodeMapTLDevice.GetNode<GenApi.Node>("StreamPacketResendRequestCount");
				IntPtr handle = node.Handle;
				this.StreamPacketResendRequestCount = new GenApi.Integer(pNodeMapTLDevice, handle);
			}
			catch (Exception)
			{
				this.StreamPacketResendRequestCount = null;
			}
			try
			{
				node = pNodeMapTLDevice.GetNode<GenApi.Node>("StreamPacketResendRequestSuccessCount");
				IntPtr handle = node.Handle;
				this.StreamPacketResendRequestSuccessCount = new GenApi.Integer(pNodeMapTLDevice, handle);
			}
			catch (Exception)
			{
				this.StreamPacketResendRequestSuccessCount = null;
			}
			try
			{
				node = pNodeMapTLDevice.GetNode<GenApi.Node>("StreamPacketResendRequestedPacketCount");
				IntPtr handle = node.Handle;
				this.StreamPacketResendRequestedPacketCount = new GenApi.Integer(pNodeMapTLDevice, handle);
			}
			catch (Exception)
			{
				this.StreamPacketResendRequestedPacketCount = null;
			}
			try
			{
				node = pNodeMapTLDevice.GetNode<GenApi.Node>("StreamPacketResendReceivedPacketCount");
				IntPtr handle = node.Handle;
				this.StreamPacketResendReceivedPacketCount = new GenApi.Integer(pNodeMapTLDevice, handle);
			}
			catch (Exception)
			{
				this.StreamPacketResendReceivedPacketCount = null;
			}
			try
			{
				// The Gev blocks start here, after the Stream packet-resend blocks. A map with
				// none of these names leaves every Gev property null while the Stream properties
				// are unaffected.
				node = pNodeMapTLDevice.GetNode<GenApi.Node>("GevPacketResendMode");
				IntPtr handle = node.Handle;
				this.GevPacketResendMode = new GenApi.BoolNode(pNodeMapTLDevice, handle);
			}
			catch (Exception)
			{
				this.GevPacketResendMode = null;
			}
			try
			{
				node = pNodeMapTLDevice.GetNode<GenApi.Node>("GevMaximumNumberResendRequests");
				IntPtr handle = node.Handle;
				this.GevMaximumNumberResendRequests = new GenApi.Integer(pNodeMapTLDevice, handle);
			}
			catch (Exception)
			{
				this.GevMaximumNumberResendRequests = null;
			}
			try
			{
				node = pNodeMapTLDevice.GetNode<GenApi.Node>("GevPacketResendTimeout");
				IntPtr handle = node.Handle;
				this.GevPacketResendTimeout = new GenApi.Integer(pNodeMapTLDevice, handle);
			}
			catch (Exception)
			{
				this.GevPacketResendTimeout = null;
			}
			try
			{
				node = pNodeMapTLDevice.GetNode<GenApi.Node>("GevTotalPacketCount");
				IntPtr handle = node.Handle;
				this.GevTotalPacketCount = new GenApi.Integer(pNodeMapTLDevice, handle);
			}
			catch (Exception)
			{
				this.GevTotalPacketCount = null;
			}
			try
			{
				node = pNodeMapTLDevice.GetNode<GenApi.Node>("GevFailedPacketCount");
				IntPtr handle = node.Handle;
				this.GevFailedPacketCount = new GenApi.Integer(pNodeMapTLDevice, handle);
			}
			catch (Exception)
			{
				this.GevFailedPacketCount = null;
			}
			try
			{
				node = pNodeMapTLDevice.GetNode<GenApi.Node>("GevResendPacketCount");
				IntPtr handle = node.Handle;
				this.GevResendPacketCount = new GenApi.Integer(pNodeMapTLDevice, handle);
			}
			catch (Exception)
			{
				this.GevResendPacketCount = null;
			}
			try
			{
				node = pNodeMapTLDevice.GetNode<GenApi.Node>("StreamFailedBufferCount");
				IntPtr handle = node.Handle;
				this.StreamFailedBufferCount = new GenApi.Integer(pNodeMapTLDevice, handle);
			}
			catch (Exception)
			{
				this.StreamFailedBufferCount = null;
			}
			try
			{
				node = pNodeMapTLDevice.GetNode<GenApi.Node>("GevResendRequestCount");
				IntPtr handle = node.Handle;
				this.GevResendRequestCount = new GenApi.Integer(pNodeMapTLDevice, handle);
			}
			catch (Exception)
			{
				this.GevResendRequestCount = null;
			}
			try
			{
				// This is the last lookup. A null map makes every GetNode call throw inside its
				// own try, so the object is still built, with all 40 properties null.
				node = pNodeMapTLDevice.GetNode<GenApi.Node>("StreamBlockTransferSize");
				IntPtr handle = node.Handle;
				this.StreamBlockTransferSize = new GenApi.Integer(pNodeMapTLDevice, handle);
			}
			catch (Exception)
			{
				this.StreamBlockTransferSize = null;
			}
		}

		/// <summary>
		/// Every property is a plain pass-through. The getter returns the stored wrapper or null,
		/// and the setter replaces it without releasing the old wrapper or checking what kind of
		/// feature lies behind the new one.
		/// </summary>
		public virtual GenApi.StringNode StreamID
		{
			get
			{
				return this.streamID;
			}
			set
			{
				this.streamID = value;
			}
		}
	
		/// <summary>
		/// Holds the Enumeration wrapper or null. Assigning null through this setter makes later
		/// readers see the feature as absent, just as a failed lookup would.
		/// </summary>
		public virtual GenApi.Enumeration StreamType
		{
			get
			{
				return this.streamType;
			}
			set
			{
				this.streamType = value;
			}
		}
	
		public virtual GenApi.Enumeration StreamMode
		{
			get
			{
				return this.streamMode;
			}
			set
			{
				this.streamMode = value;
			}
		}
	
		public virtual GenApi.Integer StreamBufferCountManual
		{
			get
			{
				return this.streamBufferCountManual;
			}
			set
			{
				this.streamBufferCountManual = value;
			}
		}
	
		public virtual GenApi.Integer StreamBufferCountResult
		{
			get
			{
				return this.streamBufferCountResult;
			}
			set
			{
				this.streamBufferCountResult = value;
			}
		}
	
		public virtual GenApi.Integer StreamBufferCountMax
		{
			get
			{
				return this.streamBufferCountMax;
			}
			set
			{
				this.streamBufferCountMax = value;
			}
		}
	
		public virtual GenApi.Enumeration StreamBufferCountMode
		{
			get
			{
				return this.streamBufferCountMode;
			}
			set
			{
				this.streamBufferCountMode = value;
			}
		}

		public virtual GenApi.Enumeration StreamBufferHandlingMode
		{
			get
			{
				return this.streamBufferHandlingMode;
			}
			set
			{
				this.streamBufferHandlingMode = value;
			}
		}

		public virtual GenApi.Integer StreamAnnounceBufferMinimum
		{
			get
			{
				return this.streamAnnounceBufferMinimum;
			}
			set
			{
				this.streamAnnounceBufferMinimum = value;
			}
		}
	
		public virtual GenApi.Integer StreamAnnouncedBufferCount
		{
			get
			{
				return this.streamAnnouncedBufferCount;
			}
			set
			{
				this.streamAnnouncedBufferCount = value;
			}
		}
	
		/// <summary>
		/// One of the counter-named Integer properties. It exposes the wrapper object, so any value
		/// is read through that wrapper, not stored on this class.
		/// </summary>
		public virtual GenApi.Integer StreamStartedFrameCount
		{
			get
			{
				return this.streamStartedFrameCount;
			}
			set
			{
				this.streamStartedFrameCount = value;
			}
		}
	
		public virtual GenApi.Integer StreamDeliveredFrameCount
		{
			get
			{
				return this.streamDeliveredFrameCount;
			}
			set
			{
				this.streamDeliveredFrameCount = value;
			}
		}
	
		public virtual GenApi.Integer StreamReceivedFrameCount
		{
			get
			{
				return this.streamReceivedFrameCount;
			}
			set
			{
				this.streamReceivedFrameCount = value;
			}
		}
	
		public virtual GenApi.Integer StreamIncompleteFrameCount
		{
			get
			{
				return this.streamIncompleteFrameCount;
			}
			set
			{
				this.streamIncompleteFrameCount = value;
			}
		}
	
		public virtual GenApi.Integer StreamLostFrameCount
		{
			get
			{
				return this.streamLostFrameCount;
			}
			set
			{
				this.streamLostFrameCount = value;
			}
		}
	
		public virtual GenApi.Integer StreamDroppedFrameCount
		{
			get
			{
				return this.streamDroppedFrameCount;
			}
			set
			{
				this.streamDroppedFrameCount = value;
			}
		}
	
		public virtual GenApi.Integer StreamInputBufferCount
		{
			get
			{
				return this.streamInputBufferCount;
			}
			set
			{
				this.streamInputBufferCount = value;
			}
		}
	
		public virtual GenApi.Integer StreamOutputBufferCount
		{
			get
			{
				return this.streamOutputBufferCount;
			}
			set
			{
				this.streamOutputBufferCount = value;
			}
		}
	
		public virtual GenApi.BoolNode StreamIsGrabbing
		{
			get
			{
				return this.streamIsGrabbing;
			}
			set
			{
				this.streamIsGrabbing = value;
			}
		}
	
		public virtual GenApi.Integer StreamChunkCountMaximum
		{
			get
			{
				return this.streamChunkCountMaximum;
			}
			set
			{
				this.streamChunkCountMaximum = value;
			}
		}
	
		public virtual GenApi.Integer StreamBufferAlignment
		{
			get
			{
				return this.streamBufferAlignment;
			}
			set
			{
				this.streamBufferAlignment = value;
			}
		}

		public virtual GenApi.BoolNode StreamCRCCheckEnable
		{
			get
			{
				return this.streamCRCCheckEnable;
			}
			set
			{
				this.streamCRCCheckEnable = value;
			}
		}
	
		public virtual GenApi.Integer StreamReceivedPacketCount
		{
			get
			{
				return this.streamReceivedPacketCount;
			}
			set
			{
				this.streamReceivedPacketCount = value;
			}
		}
	
		public virtual GenApi.Integer StreamMissedPacketCount
		{
			get
			{
				return this.streamMissedPacketCount;
			}
			set
			{
				this.streamMissedPacketCount = value;
			}
		}
	
		/// <summary>
		/// BoolNode property whose value comes only from the "StreamPacketResendEnable" lookup;
		/// GevPacketResendMode is filled separately and never mirrors it.
		/// </summary>
		public virtual GenApi.BoolNode StreamPacketResendEnable
		{
			get
			{
				return this.streamPacketResendEnable;
			}
			set
			{
				this.streamPacketResendEnable = value;
			}
		}
	
		public virtual GenApi.Integer StreamPacketResendTimeout
		{
			get
			{
				return this.streamPacketResendTimeout;
			}
			set
			{
				this.streamPacketResendTimeout = value;
			}
		}
	
		public virtual GenApi.Integer StreamPacketResendMaxRequests
		{
			get
			{
				return this.streamPacketResendMaxRequests;
			}
			set
			{
				this.streamPacketResendMaxRequests = value;
			}
		}
	
		public virtual GenApi.Integer StreamPacketResendRequestCount
		{
			get
			{
				return this.streamPacketResendRequestCount;
			}
			set
			{
				this.streamPacketResendRequestCount = value;
			}
		}
	
		public virtual GenApi.Integer StreamPacketResendRequestSuccessCount
		{
			get
			{
				return this.streamPacketResendRequestSuccessCount;
			}
			set
			{
				this.streamPacketResendRequestSuccessCount = value;
			}
		}
	
		public virtual GenApi.Integer StreamPacketResendRequestedPacketCount
		{
			get
			{
				return this.streamPacketResendRequestedPacketCount;
			}
			set
			{
				this.streamPacketResendRequestedPacketCount = value;
			}
		}
	
		public virtual GenApi.Integer StreamPacketResendReceivedPacketCount
		{
			get
			{
				return this.streamPacketResendReceivedPacketCount;
			}
			set
			{
				this.streamPacketResendReceivedPacketCount = value;
			}
		}
	
		public virtual GenApi.BoolNode GevPacketResendMode
		{
			get
			{
				return this.gevPacketResendMode;
			}
			set
			{
				this.gevPacketResendMode = value;
			}
		}
	
		public virtual GenApi.Integer GevMaximumNumberResendRequests
		{
			get
			{
				return this.gevMaximumNumberResendRequests;
			}
			set
			{
				this.gevMaximumNumberResendRequests = value;
			}
		}
	
		public virtual GenApi.Integer GevPacketResendTimeout
		{
			get
			{
				return this.gevPacketResendTimeout;
			}
			set
			{
				this.gevPacketResendTimeout = value;
			}
		}
	
		public virtual GenApi.Integer GevTotalPacketCount
		{
			get
			{
				return this.gevTotalPacketCount;
			}
			set
			{
				this.gevTotalPacketCount = value;
			}
		}
	
		public virtual GenApi.Integer GevFailedPacketCount
		{
			get
			{
				return this.gevFailedPacketCount;
			}
			set
			{
				this.gevFailedPacketCount = value;
			}
		}
	
		public virtual GenApi.Integer GevResendPacketCount
		{
			get
			{
				return this.gevResendPacketCount;
			}
			set
			{
				this.gevResendPacketCount = value;
			}
		}

		/// <summary>
		/// Set by its own block in the constructor; a failure there leaves it null regardless of
		/// the Gev blocks on either side.
		/// </summary>
		public virtual GenApi.Integer StreamFailedBufferCount
		{
			get
			{
				return this.streamFailedBufferCount;
			}
			set
			{
				this.streamFailedBufferCount = value;
			}
		}

		public virtual GenApi.Integer GevResendRequestCount
		{
			get
			{
				return this.gevResendRequestCount;
			}
			set
			{
				this.gevResendRequestCount = value;
			}
		}
	
		/// <summary>
		/// Last of the 40 properties, filled by the final constructor block.
		/// </summary>
		public virtual GenApi.Integer StreamBlockTransferSize
		{
			get
			{
				return this.streamBlockTransferSize;
			}
			set
			{
				this.streamBlockTransferSize = value;
			}
		}

		/// <summary>
		/// Empty. The wrappers held in the fields are neither released nor cleared on dispose, so
		/// the properties keep returning them afterwards. Derived classes can override this method
		/// to add cleanup.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
		}
	
		/// <summary>
		/// Calls Dispose(true) so an override in a derived class does its work, then calls
		/// GC.SuppressFinalize so the runtime skips finalization for this object. Calling it again
		/// repeats both steps, which changes nothing here because the base Dispose(bool) is empty.
		/// </summary>
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
