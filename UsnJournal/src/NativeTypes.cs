using System.Runtime.InteropServices;

/// <summary>
/// SECURITY_ATTRIBUTES; only ever passed as null.
/// </summary>
public struct SecurityAttributes
{
}

/// <summary>
/// OVERLAPPED slot of DeviceIoControl; only ever passed as null.
/// </summary>
public struct Overlapped
{
}

/// <summary>
/// BY_HANDLE_FILE_INFORMATION (52 bytes); only the fields that are read are named.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 52)]
public struct ByHandleFileInformation
{
[FieldOffset(28)]
public uint VolumeSerialNumber;
[FieldOffset(44)]
public uint FileIndexHigh;
[FieldOffset(48)]
public uint FileIndexLow;
}

/// <summary>
/// The head of a USN_RECORD_V2 in memory; UsnRecord reads the other fields by offset.
/// </summary>
[StructLayout(LayoutKind.Explicit)]
public struct UsnRecordBuffer
{
[FieldOffset(0)]
public uint RecordLength;
[FieldOffset(56)]
public ushort FileNameLength;
[FieldOffset(58)]
public ushort FileNameOffset;
}
