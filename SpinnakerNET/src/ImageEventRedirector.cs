/*
 * Image event callback delegate, taking a native image pointer, plus a struct fixed at 48 bytes.
 */
using System;
using System.Runtime.InteropServices;

namespace SpinnakerNET
{
    unsafe delegate void OnImageEventDelegate(Spinnaker.ImagePtr* image);

    [StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size = 48)]
    unsafe struct ImageEventRedirector
    {
        private Int64 _data;
    }
}
