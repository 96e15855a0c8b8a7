/*
 * Logging callback delegate taking a native logging event pointer, and a public struct fixed at 48
 * bytes.
 */
using System;
using System.Runtime.InteropServices;

namespace SpinnakerNET
{
        unsafe delegate void OnLoggingEventDelegate(Spinnaker.LoggingEventDataPtr* loggingEvent);

        [CLSCompliantAttribute(false)]
       [StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 48)]
       public unsafe struct LoggingEventRedirector
        {
            private Int64 _data;
        }
}
