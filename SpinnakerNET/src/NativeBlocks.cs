/*
 * Declares opaque fixed-size value types that reserve 144, 36, 38, 40, 41 and 42 bytes for native
 * C++ objects. StructLayout Size gives each one its full length, while the single long field is
 * never read. The attributes mark them as native class values for interop.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 144)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock144
{
    private long _data;
}

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 36)]
[UnsafeValueType]
internal struct NativeBlock36
{
    private long _data;
}

[StructLayout(LayoutKind.Sequential, Size = 38)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock38
{
    private long _data;
}

[UnsafeValueType]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 40)]
internal struct NativeBlock40
{
    private long _data;
}

[UnsafeValueType]
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 41)]
internal struct NativeBlock41
{
    private long _data;
}

[NativeCppClass]
[UnsafeValueType]
[StructLayout(LayoutKind.Sequential, Size = 42)]
internal struct NativeBlock42
{
    private long _data;
}
