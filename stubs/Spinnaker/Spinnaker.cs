// STAND-IN: this file stands in for the native Spinnaker camera library and its devices, which these
// machines lack. It is a simulated system holding one interface with one camera: node maps with
// typed nodes (range, access mode, a value that a write really changes), frames computed for each
// acquisition, logging events, port memory, and hooks to simulate an interface arriving or leaving.
// Only what the managed layer (SpinnakerNET) calls is here.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;
using SpinnakerNET;
using SpinnakerNET.GenApi;

/// <summary>The native library's allocation functions (global, as the library's module functions are).</summary>
internal static unsafe class NativeHeap
{
    static readonly Dictionary<IntPtr, object> s_objects = new Dictionary<IntPtr, object>();

    /// <summary>A native handle of type T for the object.</summary>
    public static T* Wrap<T>(object target) where T : unmanaged
    {
        IntPtr p = Marshal.AllocHGlobal(Math.Max(sizeof(T), 8));
        lock (s_objects) s_objects[p] = target;
        return (T*)p;
    }

    public static object Target(void* p)
    {
        object o = null;
        if (p != null)
            lock (s_objects) s_objects.TryGetValue((IntPtr)p, out o);
        return o;
    }

    public static void free(void* p)
    {
        if (p == null)
            return;
        lock (s_objects) s_objects.Remove((IntPtr)p);
        Marshal.FreeHGlobal((IntPtr)p);
    }

    /// <summary>Releases a string that the library handed out.</summary>
    public static void freeString(sbyte* p)
    {
        free(p);
    }
}

namespace Spinnaker
{
    // The native handle types the managed layer points at. The memory behind a pointer only stands
    // for the native object that NativeHeap keeps for it.
    public struct SystemPtr { private int unused; }
    public struct InterfacePtr { private int unused; }
    public struct CameraPtr { private int unused; }
    public struct CameraBase { private int unused; }
    public struct ImagePtr { private int unused; }
    public struct LoggingEventDataPtr { private int unused; }

    namespace GenICam
    {
        public struct gcstring { private int unused; }
    }

    /// <summary>An error of the native library, with its Spinnaker error code.</summary>
    public class NativeException : Exception
    {
        public readonly Error Code;
        public NativeException(Error code, string message) : base(message) { Code = code; }
    }

    public enum NodeKind { Integer, Float, Enumeration, EnumEntry, String, Boolean, Command, Register }

    /// <summary>One node of a node map.</summary>
    public class NativeNode
    {
        public string Name;
        public NodeKind Kind;
        public AccessMode Access = AccessMode.RW;
        public Visibility Visibility = Visibility.Beginner;
        public string Description = "";
        public string Unit = "";
        public long PollingTime = -1;
        public long Int, Min, Max = long.MaxValue, Inc = 1;
        public double Float, FMin, FMax = double.MaxValue;
        public string Str = "";
        public bool Bool;
        public List<NativeNode> Entries = new List<NativeNode>();
        public NativeNode Entry;
        public byte[] Memory;
        public Action Executed;
        public Action Changed;
        public NativeSystem System;
        public List<string> Selected = new List<string>();
        public event Action Invalidated;
        IntPtr m_hNode;

        /// <summary>The node's native handle.</summary>
        public IntPtr Handle
        {
            get
            {
                if (m_hNode == IntPtr.Zero)
                    m_hNode = GCHandle.ToIntPtr(GCHandle.Alloc(this));
                return m_hNode;
            }
        }

        void Check(bool bWrite)
        {
            bool ok = bWrite ? (Access == AccessMode.RW || Access == AccessMode.WO) : (Access == AccessMode.RW || Access == AccessMode.RO);
            if (!ok)
                Fail(Error.GENICAM_ERR_ACCESS, string.Format("Node {0} is not {1} (access {2})", Name, bWrite ? "writable" : "readable", Access));
        }

        void Fail(Error code, string message)
        {
            if (System != null)
                System.Log(ManagedLoggingLevel.LOG_LEVEL_ERROR, message);
            throw new NativeException(code, message);
        }

        void Wrote(object value)
        {
            if (System != null)
                System.Log(ManagedLoggingLevel.LOG_LEVEL_DEBUG, "Set " + Name + " to " + value);
            if (Changed != null)
                Changed();
            Invalidate();
        }

        /// <summary>Tells each registered callback that the node's value may have changed.</summary>
        public void Invalidate()
        {
            Action callbacks = Invalidated;
            if (callbacks != null)
                callbacks();
        }

        public long GetInt() { Check(false); return Int; }
        public void SetInt(long value)
        {
            Check(true);
            if (value < Min || value > Max || (value - Min) % Inc != 0)
                Fail(Error.GENICAM_ERR_OUT_OF_RANGE, string.Format("Value {0} of {1} is outside {2}..{3} step {4}", value, Name, Min, Max, Inc));
            Int = value;
            Wrote(value);
        }

        public double GetFloat() { Check(false); return Float; }
        public void SetFloat(double value)
        {
            Check(true);
            if (value < FMin || value > FMax)
                Fail(Error.GENICAM_ERR_OUT_OF_RANGE, string.Format("Value {0} of {1} is outside {2}..{3}", value, Name, FMin, FMax));
            Float = value;
            Wrote(value);
        }

        public string GetString() { Check(false); return Str; }
        public void SetString(string value)
        {
            Check(true);
            if (value.Length > Max)
                Fail(Error.GENICAM_ERR_OUT_OF_RANGE, "String too long for " + Name);
            Str = value;
            Wrote(value);
        }

        public bool GetBool() { Check(false); return Bool; }
        public void SetBool(bool value) { Check(true); Bool = value; Wrote(value); }

        public NativeNode GetEntry() { Check(false); return Entry; }
        public void SetEntry(NativeNode entry)
        {
            Check(true);
            if (entry == null || !Entries.Contains(entry) || entry.Access == AccessMode.NA || entry.Access == AccessMode.NI)
                Fail(Error.GENICAM_ERR_INVALID_ARGUMENT, "Entry not available for " + Name);
            Entry = entry;
            Wrote(entry.Name);
        }

        public void Execute()
        {
            Check(true);
            if (System != null)
                System.Log(ManagedLoggingLevel.LOG_LEVEL_DEBUG, "Execute " + Name);
            if (Executed != null)
                Executed();
        }

        /// <summary>Register bytes at Int (its address) of Memory, Max bytes long.</summary>
        public void ReadRegister(byte[] buffer, long length)
        {
            Check(false);
            Array.Copy(Memory, Int, buffer, 0, Math.Min(length, Max));
        }

        public void WriteRegister(byte[] buffer, long length)
        {
            Check(true);
            Array.Copy(buffer, 0, Memory, Int, Math.Min(length, Max));
            Wrote("register data");
        }
    }

    /// <summary>A node map: nodes by name, in the order they were added.</summary>
    public class NativeNodeMap
    {
        public readonly List<NativeNode> Nodes = new List<NativeNode>();
        readonly NativeSystem m_system;

        public NativeNodeMap(NativeSystem system) { m_system = system; }

        public NativeNode this[string name]
        {
            get { return Nodes.Find(n => n.Name == name); }
        }

        public NativeNode Add(string name, NodeKind kind, AccessMode access = AccessMode.RW)
        {
            NativeNode n = new NativeNode { Name = name, Kind = kind, Access = access, System = m_system };
            Nodes.Add(n);
            return n;
        }

        public NativeNode Int(string name, long value, long min = 0, long max = long.MaxValue, long inc = 1, AccessMode access = AccessMode.RW)
        {
            NativeNode n = Add(name, NodeKind.Integer, access);
            n.Int = value; n.Min = min; n.Max = max; n.Inc = inc;
            return n;
        }

        public NativeNode Float(string name, double value, double min, double max, string unit = "", AccessMode access = AccessMode.RW)
        {
            NativeNode n = Add(name, NodeKind.Float, access);
            n.Float = value; n.FMin = min; n.FMax = max; n.Unit = unit;
            return n;
        }

        public NativeNode Str(string name, string value, AccessMode access = AccessMode.RO)
        {
            NativeNode n = Add(name, NodeKind.String, access);
            n.Str = value; n.Max = 64;
            return n;
        }

        public NativeNode Bool(string name, bool value, AccessMode access = AccessMode.RW)
        {
            NativeNode n = Add(name, NodeKind.Boolean, access);
            n.Bool = value;
            return n;
        }

        public NativeNode Cmd(string name, Action action)
        {
            NativeNode n = Add(name, NodeKind.Command, AccessMode.WO);
            n.Executed = action;
            return n;
        }

        /// <summary>An enumeration; entries are "Name" or "Name=value", the first is current.</summary>
        public NativeNode Enum(string name, AccessMode access, params string[] entries)
        {
            NativeNode n = Add(name, NodeKind.Enumeration, access);
            for (int i = 0; i < entries.Length; i++)
            {
                string[] parts = entries[i].Split('=');
                n.Entries.Add(new NativeNode { Name = parts[0], Kind = NodeKind.EnumEntry, Access = AccessMode.RO, Int = parts.Length > 1 ? long.Parse(parts[1]) : i, System = m_system });
            }
            n.Entry = n.Entries[0];
            return n;
        }
    }

    public class NativeLogEvent
    {
        public ManagedLoggingLevel Priority;
        public string Message;
        public string Category = "SpinnakerCallback";
        public string Timestamp = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff");
        public string ThreadName = Thread.CurrentThread.ManagedThreadId.ToString();
    }

    /// <summary>The simulated system: its interfaces, logging and transport-layer nodes.</summary>
    public class NativeSystem
    {
        public static readonly NativeSystem Instance = new NativeSystem();
        public readonly NativeNodeMap TLMap;
        public readonly List<NativeInterface> Interfaces = new List<NativeInterface>();
        public ManagedLoggingLevel LogLevel = ManagedLoggingLevel.LOG_LEVEL_ERROR;
        public event Action<NativeLogEvent> Logged;
        int m_nInterfaces;

        NativeSystem()
        {
            TLMap = new NativeNodeMap(this);
            TLMap.Str("TLID", "SimulatedTL");
            TLMap.Str("TLVendorName", "Simulated");
            TLMap.Str("TLModelName", "Simulated transport layer");
            TLMap.Str("TLVersion", "1.0.0");
            TLMap.Str("TLDisplayName", "Simulated transport layer");
            TLMap.Enum("TLType", AccessMode.RO, "Mixed");
            TLMap.Int("GenTLVersionMajor", 1, access: AccessMode.RO);
            TLMap.Int("GenTLVersionMinor", 5, access: AccessMode.RO);
            TLMap.Cmd("InterfaceUpdateList", null);
            AddInterface(new NativeCamera(this, "20000001"));
        }

        public void Log(ManagedLoggingLevel priority, string message)
        {
            Action<NativeLogEvent> handler = Logged;
            if (handler != null && LogLevel != ManagedLoggingLevel.LOG_LEVEL_OFF && priority <= LogLevel)
                handler(new NativeLogEvent { Priority = priority, Message = message });
        }

        /// <summary>Simulates an interface plugged in, with the given cameras on it.</summary>
        public NativeInterface AddInterface(params NativeCamera[] cameras)
        {
            NativeInterface iface = new NativeInterface(this, "SimInterface" + m_nInterfaces++, cameras);
            lock (Interfaces) Interfaces.Add(iface);
            Log(ManagedLoggingLevel.LOG_LEVEL_INFO, "Interface " + iface.ID + " arrived");
            return iface;
        }

        /// <summary>Simulates an interface unplugged.</summary>
        public void RemoveInterface(NativeInterface iface)
        {
            lock (Interfaces) Interfaces.Remove(iface);
            Log(ManagedLoggingLevel.LOG_LEVEL_INFO, "Interface " + iface.ID + " removed");
        }
    }

    public class NativeInterface
    {
        public readonly string ID;
        public readonly NativeNodeMap TLMap;
        public readonly List<NativeCamera> Cameras;
        public List<string> KnownSerials;

        public NativeInterface(NativeSystem system, string id, NativeCamera[] cameras)
        {
            ID = id;
            Cameras = new List<NativeCamera>(cameras);
            TLMap = new NativeNodeMap(system);
            TLMap.Str("InterfaceID", id);
            TLMap.Str("InterfaceDisplayName", "Simulated interface " + id);
            TLMap.Enum("InterfaceType", AccessMode.RO, "USB3Vision");
            TLMap.Int("DeviceCount", cameras.Length, access: AccessMode.RO);
            NativeNode selector = TLMap.Int("DeviceSelector", 0, 0, Math.Max(0, cameras.Length - 1));
            NativeNode deviceID = TLMap.Str("DeviceID", "");
            NativeNode serial = TLMap.Str("DeviceSerialNumber", "");
            NativeNode model = TLMap.Str("DeviceModelName", "");
            NativeNode vendor = TLMap.Str("DeviceVendorName", "");
            // The device nodes show the camera that DeviceSelector picks.
            selector.Changed = () =>
            {
                NativeCamera cam = Cameras.Count > selector.Int ? Cameras[(int)selector.Int] : null;
                deviceID.Str = cam == null ? "" : cam.Serial;
                serial.Str = cam == null ? "" : cam.Serial;
                model.Str = cam == null ? "" : cam.Model;
                vendor.Str = cam == null ? "" : NativeCamera.Vendor;
            };
            selector.Changed();
            TLMap.Cmd("DeviceUpdateList", null);
        }
    }

    /// <summary>A frame, in memory the library or the user owns.</summary>
    public class NativeImage
    {
        public int Width, Height, OffsetX, OffsetY;
        public PixelFormatEnums PixelFormat;
        public IntPtr Data;
        public int Size;
        public bool OwnsData;
        public ulong FrameID, TimeStamp, ID;
        public double ExposureTime, Gain;
        public ImageStatus Status = ImageStatus.IMAGE_NO_ERROR;

        /// <summary>
        /// Only five pixel formats are supported here, and any other throws
        /// SPINNAKER_ERR_IM_NOT_SUPPORTED, whereas the Spinnaker library handles many more, such as
        /// Bayer formats.
        /// </summary>
        public static int BitsPerPixel(PixelFormatEnums format)
        {
            switch (format)
            {
                case PixelFormatEnums.Mono8: return 8;
                case PixelFormatEnums.Mono16: return 16;
                case PixelFormatEnums.RGB8:
                case PixelFormatEnums.BGR8: return 24;
                case PixelFormatEnums.BGRa8:
                case PixelFormatEnums.RGBa8: return 32;
                default: throw new NativeException(Error.SPINNAKER_ERR_IM_NOT_SUPPORTED, "Pixel format " + format + " is not supported");
            }
        }

        public void Release()
        {
            if (OwnsData && Data != IntPtr.Zero)
                Marshal.FreeHGlobal(Data);
            Data = IntPtr.Zero;
        }
    }

    /// <summary>The simulated camera: its features, transport-layer nodes, port memory and stream.</summary>
    public class NativeCamera
    {
        public const string Vendor = "Simulated Vision";
        public readonly string Serial;
        public readonly string Model = "SimCam 1280";
        public readonly NativeNodeMap Features, TLDevice, TLStream;
        public readonly byte[] PortMemory = new byte[4096];
        public bool Initialized, Streaming, UserBuffersOwned;
        public IntPtr[] UserBuffers = new IntPtr[0];
        public long UserBufferSize;
        readonly NativeSystem m_system;
        ulong m_nFrameID, m_nImageID;
        long m_nFramesLeft, m_nTriggers;
        int m_nNextUserBuffer;
        readonly Stopwatch m_clock = Stopwatch.StartNew();

        public NativeCamera(NativeSystem system, string serial)
        {
            m_system = system;
            Serial = serial;
            TLDevice = new NativeNodeMap(system);
            TLDevice.Str("DeviceID", serial);
            TLDevice.Str("DeviceSerialNumber", serial);
            TLDevice.Str("DeviceVendorName", Vendor);
            TLDevice.Str("DeviceModelName", Model);
            TLDevice.Enum("DeviceType", AccessMode.RO, "USB3Vision");
            TLDevice.Str("DeviceDisplayName", Vendor + " " + Model);
            TLDevice.Enum("DeviceAccessStatus", AccessMode.RO, "ReadWrite", "OpenReadWrite");
            TLDevice.Str("DeviceVersion", "1.2.0");
            TLDevice.Str("DeviceUserID", "", AccessMode.RW);
            TLDevice.Str("DeviceDriverVersion", "sim 1.0");
            TLDevice.Bool("DeviceIsUpdater", false, AccessMode.RO);
            TLDevice.Enum("DeviceCurrentSpeed", AccessMode.RO, "SuperSpeed");

            TLStream = new NativeNodeMap(system);
            TLStream.Str("StreamID", "Stream0");
            TLStream.Enum("StreamType", AccessMode.RO, "USB3Vision");
            TLStream.Enum("StreamBufferCountMode", AccessMode.RW, "Manual", "Auto");
            TLStream.Int("StreamBufferCountManual", 10, 1, 100);
            TLStream.Enum("StreamBufferHandlingMode", AccessMode.RW, "OldestFirst", "NewestOnly");
            TLStream.Int("StreamStartedFrameCount", 0, access: AccessMode.RO);
            TLStream.Int("StreamDeliveredFrameCount", 0, access: AccessMode.RO);
            TLStream.Int("StreamLostFrameCount", 0, access: AccessMode.RO);
            TLStream.Bool("StreamIsGrabbing", false, AccessMode.RO);

            Features = new NativeNodeMap(system);
            NativeNodeMap f = Features;
            f.Str("DeviceSerialNumber", serial);
            f.Str("DeviceModelName", Model);
            f.Str("DeviceVendorName", Vendor);
            f.Float("DeviceTemperature", 41.5, -20, 100, "C", AccessMode.RO).PollingTime = 1000;
            f.Int("SensorWidth", 1280, access: AccessMode.RO);
            f.Int("SensorHeight", 960, access: AccessMode.RO);
            f.Int("WidthMax", 1280, access: AccessMode.RO);
            f.Int("HeightMax", 960, access: AccessMode.RO);
            f.Int("Width", 640, 8, 1280, 4);
            f.Int("Height", 480, 2, 960, 2);
            f.Int("OffsetX", 0, 0, 1272, 4);
            f.Int("OffsetY", 0, 0, 958, 2);
            f.Enum("PixelFormat", AccessMode.RW, "Mono8=0", "Mono16=1", "BGR8=27", "BGRa8=28", "RGB8=63");
            f.Int("PayloadSize", 0, access: AccessMode.RO);
            f.Enum("ExposureAuto", AccessMode.RW, "Off", "Once", "Continuous");
            f.Enum("ExposureMode", AccessMode.RW, "Timed", "TriggerWidth");
            f.Float("ExposureTime", 10000, 10, 30000000, "us");
            f.Enum("GainAuto", AccessMode.RW, "Off", "Once", "Continuous");
            f.Float("Gain", 0, 0, 47.99, "dB");
            f.Enum("AcquisitionMode", AccessMode.RW, "Continuous", "SingleFrame", "MultiFrame");
            f.Int("AcquisitionFrameCount", 2, 1, 10000);
            f.Float("AcquisitionFrameRate", 30, 1, 170, "Hz");
            f.Bool("AcquisitionFrameRateEnable", false);
            f.Cmd("AcquisitionStart", BeginAcquisition);
            f.Cmd("AcquisitionStop", EndAcquisition);
            f.Enum("TriggerSelector", AccessMode.RW, "FrameStart", "AcquisitionStart").Selected.AddRange(new[] { "TriggerMode", "TriggerSource" });
            f.Enum("TriggerMode", AccessMode.RW, "Off", "On");
            f.Enum("TriggerSource", AccessMode.RW, "Software", "Line0", "Action0");
            f.Cmd("TriggerSoftware", () =>
            {
                if (Features["TriggerMode"].Entry.Name == "On" && Features["TriggerSource"].Entry.Name == "Software")
                    Interlocked.Increment(ref m_nTriggers);
            });
            f.Int("ActionDeviceKey", 0, 0, uint.MaxValue, access: AccessMode.WO);
            f.Int("ActionSelector", 0, 0, 0);
            f.Int("ActionGroupKey", 0, 0, uint.MaxValue);
            f.Int("ActionGroupMask", 0, 0, uint.MaxValue);
            f.Enum("UserSetSelector", AccessMode.RW, "Default", "UserSet0");
            NativeNode lut = f.Add("LUTValueAll", NodeKind.Register);
            lut.Memory = PortMemory; lut.Int = 0x100; lut.Max = 16;
            f.Str("DeviceUserID", "", AccessMode.RW);
            // A feature that this model has only in name: not implemented.
            f.Float("BlackLevel", 0, 0, 10).Access = AccessMode.NI;

            NativeNode payload = f["PayloadSize"];
            Action resize = () => payload.Int = f["Width"].Int * f["Height"].Int * NativeImage.BitsPerPixel((PixelFormatEnums)f["PixelFormat"].Entry.Int) / 8;
            f["Width"].Changed = f["Height"].Changed = f["PixelFormat"].Changed = resize;
            resize();
            // Exposure time is writable only while ExposureAuto is Off.
            f["ExposureAuto"].Changed = () => f["ExposureTime"].Access = f["ExposureAuto"].Entry.Name == "Off" ? AccessMode.RW : AccessMode.RO;
        }

        public void Log(ManagedLoggingLevel level, string message)
        {
            m_system.Log(level, "Camera " + Serial + ": " + message);
        }

        /// <summary>
        /// An action command: true when the keys and the mask match this camera's; a camera
        /// triggered by Action0 then takes a frame.
        /// </summary>
        public bool Action(uint deviceKey, uint groupKey, uint groupMask)
        {
            if (Features["ActionDeviceKey"].Int != deviceKey || Features["ActionGroupKey"].Int != groupKey || (Features["ActionGroupMask"].Int & groupMask) == 0)
                return false;
            Log(ManagedLoggingLevel.LOG_LEVEL_INFO, "action command acknowledged");
            if (Features["TriggerMode"].Entry.Name == "On" && Features["TriggerSource"].Entry.Name == "Action0")
                Interlocked.Increment(ref m_nTriggers);
            return true;
        }

        /// <summary>Locks the image format nodes while streaming.</summary>
        void LockFormat(bool locked)
        {
            foreach (string name in new[] { "Width", "Height", "OffsetX", "OffsetY", "PixelFormat" })
                Features[name].Access = locked ? AccessMode.RO : AccessMode.RW;
            TLStream["StreamIsGrabbing"].Bool = locked;
        }

        public void BeginAcquisition()
        {
            if (!Initialized)
                throw new NativeException(Error.SPINNAKER_ERR_NOT_INITIALIZED, "Camera is not initialized");
            if (Streaming)
                throw new NativeException(Error.SPINNAKER_ERR_RESOURCE_IN_USE, "Stream has already been started");
            string mode = Features["AcquisitionMode"].Entry.Name;
            m_nFramesLeft = mode == "SingleFrame" ? 1 : mode == "MultiFrame" ? Features["AcquisitionFrameCount"].Int : long.MaxValue;
            m_nTriggers = 0;
            Streaming = true;
            LockFormat(true);
            Log(ManagedLoggingLevel.LOG_LEVEL_INFO, "acquisition started");
        }

        public void EndAcquisition()
        {
            if (!Streaming)
                throw new NativeException(Error.SPINNAKER_ERR_NOT_AVAILABLE, "Stream has not been started");
            Streaming = false;
            LockFormat(false);
            Log(ManagedLoggingLevel.LOG_LEVEL_INFO, "acquisition stopped");
        }

        /// <summary>
        /// The next frame: its pixels are computed from the frame number, so consecutive frames differ.
        /// With a software trigger a frame waits for TriggerSoftware.
        /// </summary>
        public NativeImage NextImage(ulong nTimeOutMS)
        {
            if (!Streaming)
                throw new NativeException(Error.SPINNAKER_ERR_NOT_AVAILABLE, "Stream has not been started");
            bool bTriggered = Features["TriggerMode"].Entry.Name == "On";
            Stopwatch waited = Stopwatch.StartNew();
            while (m_nFramesLeft <= 0 || (bTriggered && Interlocked.Read(ref m_nTriggers) == 0))
            {
                if ((ulong)waited.ElapsedMilliseconds >= nTimeOutMS)
                {
                    Log(ManagedLoggingLevel.LOG_LEVEL_ERROR, "GetNextImage timed out");
                    throw new NativeException(Error.SPINNAKER_ERR_TIMEOUT, "Failed waiting for EventData on NEW_BUFFER_DATA event");
                }
                Thread.Sleep(1);
            }
            if (bTriggered)
                Interlocked.Decrement(ref m_nTriggers);
            m_nFramesLeft--;

            NativeImage image = new NativeImage
            {
                Width = (int)Features["Width"].Int,
                Height = (int)Features["Height"].Int,
                OffsetX = (int)Features["OffsetX"].Int,
                OffsetY = (int)Features["OffsetY"].Int,
                PixelFormat = (PixelFormatEnums)Features["PixelFormat"].Entry.Int,
                FrameID = m_nFrameID++,
                ID = m_nImageID++,
                TimeStamp = (ulong)(m_clock.Elapsed.Ticks * 100),
                ExposureTime = Features["ExposureTime"].Float,
                Gain = Features["Gain"].Float
            };
            int nBytes = NativeImage.BitsPerPixel(image.PixelFormat) / 8;
            image.Size = image.Width * image.Height * nBytes;
            if (UserBuffersOwned && UserBuffers.Length > 0)
            {
                if (UserBufferSize < image.Size)
                    throw new NativeException(Error.SPINNAKER_ERR_BUFFER_TOO_SMALL, "User buffer is smaller than the payload");
                image.Data = UserBuffers[m_nNextUserBuffer++ % UserBuffers.Length];
            }
            else
            {
                image.Data = Marshal.AllocHGlobal(image.Size);
                image.OwnsData = true;
            }
            byte[] row = new byte[image.Width * nBytes];
            for (int y = 0; y < image.Height; y++)
            {
                for (int x = 0; x < image.Width; x++)
                {
                    // Pixels are computed from sensor position and frame number, not captured. For
                    // example, in Mono8 with zero offsets, pixel (3,2) of frame 5 is 3 + 2 + 5 =
                    // 10.
                    int gx = x + image.OffsetX, gy = y + image.OffsetY, f = (int)image.FrameID;
                    byte r = (byte)(gx + f), g = (byte)(gy + f), b = (byte)(gx + gy + f);
                    switch (image.PixelFormat)
                    {
                        case PixelFormatEnums.Mono8: row[x] = b; break;
                        case PixelFormatEnums.Mono16: row[x * 2] = (byte)gy; row[x * 2 + 1] = b; break;
                        case PixelFormatEnums.RGB8: row[x * 3] = r; row[x * 3 + 1] = g; row[x * 3 + 2] = b; break;
                        case PixelFormatEnums.BGR8: row[x * 3] = b; row[x * 3 + 1] = g; row[x * 3 + 2] = r; break;
                        default: row[x * 4] = b; row[x * 4 + 1] = g; row[x * 4 + 2] = r; row[x * 4 + 3] = 255; break;
                    }
                }
                Marshal.Copy(row, 0, image.Data + y * row.Length, row.Length);
            }
            TLStream["StreamDeliveredFrameCount"].Int++;
            Log(ManagedLoggingLevel.LOG_LEVEL_DEBUG, "frame " + image.FrameID + " delivered");
            return image;
        }
    }
}
