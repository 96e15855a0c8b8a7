using System;
using Spinnaker;

namespace SpinnakerNET
{
    /// <summary>
    /// An error of the camera library, with its Error code.
    /// </summary>
    public class SpinnakerException : Exception
    {
        public Error ErrorCode { get; private set; }

        public SpinnakerException(string message) : this(message, Error.SPINNAKER_ERR_ERROR)
        {
        }

        public SpinnakerException(string message, Exception innerException) : base(message, innerException)
        {
            ErrorCode = Error.SPINNAKER_ERR_ERROR;
        }

        public SpinnakerException(string message, Error errorCode) : base(message)
        {
            ErrorCode = errorCode;
        }

        public override string ToString()
        {
            return string.Format("Spinnaker: {0} [{1}]", Message, ErrorCode);
        }
    }

    /// <summary>
    /// Calls into the native library, turning its errors into SpinnakerException.
    /// </summary>
    internal static class NativeCall
    {
        public static T Call<T>(Func<T> call)
        {
            try
            {
                return call();
            }
            catch (NativeException e)
            {
                throw new SpinnakerException(e.Message, e.Code);
            }
        }

        public static void Call(Action call)
        {
            Call(() => { call(); return 0; });
        }
    }

    public class LibraryVersion
    {
        public int major;
        public int minor;
        public int type;
        public int build;

        public override string ToString()
        {
            return string.Format("{0}.{1}.{2}.{3}", major, minor, type, build);
        }
    }

    /// <summary>
    /// The answer of one device to an action command; Status 0 means it was acknowledged.
    /// </summary>
    public class ActionCommandResult
    {
        public uint DeviceAddress;
        public uint Status;
    }

    public enum BufferOwnership
    {
        SPINNAKER_BUFFER_OWNERSHIP_SYSTEM,
        SPINNAKER_BUFFER_OWNERSHIP_USER
    }

    /// <summary>
    /// Base of the event handlers that cameras, interfaces and the system take; it holds the native
    /// event object while it is registered.
    /// </summary>
    public abstract class ManagedEventHandler
    {
        internal unsafe InterfaceEventRedirector* m_pNativeEvent;

        /// <summary>Registers the handler in an owner's list, with its native event object.</summary>
        internal unsafe void RegisterIn(System.Collections.Generic.List<ManagedEventHandler> handlers)
        {
            if (m_pNativeEvent == null)
                m_pNativeEvent = NativeHeap.Wrap<InterfaceEventRedirector>(this);
            handlers.Add(this);
        }

        internal void UnregisterFrom(System.Collections.Generic.List<ManagedEventHandler> handlers)
        {
            if (!handlers.Remove(this))
                throw new SpinnakerException("Event handler is not registered", Error.SPINNAKER_ERR_INVALID_PARAMETER);
            Cleanup();
        }

        /// <summary>Releases the native event object; the handler gets no more events.</summary>
        protected unsafe void Cleanup()
        {
            NativeHeap.free(m_pNativeEvent);
            m_pNativeEvent = null;
        }

    }

    /// <summary>
    /// Receives the library's logging events at or above the logging level.
    /// </summary>
    public abstract class ManagedLoggingEventHandler
    {
        public abstract void OnLogEvent(ManagedLoggingEventData loggingEventData);
    }

    public class ManagedLoggingEventData
    {
        public string Category { get; private set; }
        public int Priority { get; private set; }
        public string PriorityName { get; private set; }
        public string Timestamp { get; private set; }
        public string NDC { get; private set; }
        public string ThreadName { get; private set; }
        public string LogMessage { get; private set; }

        internal unsafe ManagedLoggingEventData(LoggingEventDataPtr* pEvent)
        {
            NativeLogEvent e = (NativeLogEvent)NativeHeap.Target(pEvent);
            Category = e.Category;
            Priority = (int)e.Priority;
            PriorityName = e.Priority.ToString().Replace("LOG_LEVEL_", "");
            Timestamp = e.Timestamp;
            NDC = "";
            ThreadName = e.ThreadName;
            LogMessage = e.Message;
        }

        public override string ToString()
        {
            return string.Format("{0} {1} [{2}] {3}", Timestamp, PriorityName, Category, LogMessage);
        }
    }

    /// <summary>
    /// The library's logging level: events above it (less severe) are not delivered.
    /// </summary>
    public class ManagedLogger
    {
        public static readonly ManagedLogger Instance = new ManagedLogger();

        private ManagedLogger()
        {
        }

        public ManagedLoggingLevel GetLoggingCallbackPriority()
        {
            return NativeSystem.Instance.LogLevel;
        }

        public void SetLoggingCallbackPriority(ManagedLoggingLevel level)
        {
            NativeSystem.Instance.LogLevel = level;
        }
    }

    [System.Reflection.DefaultMember("Item")]
    public class ManagedCameraList : System.Collections.Generic.List<IManagedCamera>, IManagedCameraList
    {
        public virtual IManagedCamera GetByIndex(uint index)
        {
            if (index >= Count)
                throw new SpinnakerException("Camera index out of range", Error.SPINNAKER_ERR_INVALID_INDEX);
            return this[(int)index];
        }

        /// <summary>The camera with that serial number, null when the list has none.</summary>
        public virtual IManagedCamera GetBySerial(string serialNumber)
        {
            return Find(c => c.TLDevice.DeviceSerialNumber.Value == serialNumber);
        }

        public virtual void RemoveByIndex(uint index)
        {
            GetByIndex(index);
            RemoveAt((int)index);
        }

        public virtual void RemoveBySerial(string serialNumber)
        {
            IManagedCamera camera = GetBySerial(serialNumber);
            if (camera == null)
                throw new SpinnakerException("No camera with serial number " + serialNumber, Error.SPINNAKER_ERR_INVALID_ID);
            Remove(camera);
        }

        public virtual void Append(IManagedCameraList otherList)
        {
            AddRange(otherList);
        }
    }
}
