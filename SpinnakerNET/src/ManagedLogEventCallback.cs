/*
 * Callback signature receiving one ManagedLoggingEventData for each log event.
 */
namespace SpinnakerNET
{
    public delegate void ManagedLogEventCallback (ManagedLoggingEventData logEvent);

}
