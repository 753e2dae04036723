/*
 * Owns a read-only kernel handle to a volume, opened from a path given with or without a device
 * prefix, and answers serial-number and file-system queries about it. The handle stays open until
 * Dispose. NtfsVolume reads it through GetHandle for its control calls.
 */
using System;
using System.Runtime.InteropServices;

public partial class VolumeHandle : IDisposable
{
private string path;
private unsafe void* handle;
public VolumeHandle(string path)
{
this.path = path;
Open(path);
}
private unsafe void Close()
{
// Both null and -1 mean no open handle, so a second close does nothing.
if (handle != null && (nint)handle != -1)
{
NativeMethods.CloseHandle(handle);
handle = null;
}
}
public string GetPath()
{
return path;
}
public override string ToString()
{
return "[C:; " + GetVolumeSerialNumber() + "; " + GetFileSystemName() + "]";
}
internal unsafe void* GetHandle()
{
return handle;
}
private unsafe void Open(string volumePath)
{
string devicePath;
// Paths already in the \\?\ or \\.\ form are kept as given; anything else, such as "C:", becomes
// "\\.\C:".
if (volumePath.StartsWith("\\\\?\\"))
{
devicePath = volumePath;
}
else if (!volumePath.StartsWith("\\\\.\\"))
{
devicePath = string.Concat("\\\\.\\", volumePath);
}
else
{
devicePath = volumePath;
}
char* name = (char*)Marshal.StringToHGlobalUni(devicePath);
try
{
// Requests generic read access, shares the volume for reading and writing, and opens an existing
// object with no flags.
handle = NativeMethods.CreateFile(name, 2147483648u, 3u, null, 3u, 0u, null);
if ((nint)handle == -1)
{
throw new ArgumentException("could not open: " + devicePath);
}
}
finally
{
// Freed whether or not the open succeeded.
if (name != null)
{
Marshal.FreeHGlobal((IntPtr)name);
}
}
}
private string NormalizePath(string volumePath)
{
if (volumePath.StartsWith("\\\\?\\"))
{
return volumePath;
}
if (!volumePath.StartsWith("\\\\.\\"))
{
return string.Concat("\\\\.\\", volumePath);
}
return volumePath;
}
protected virtual unsafe void DisposeCore([MarshalAs(UnmanagedType.U1)] bool disposing)
{
if (disposing)
{
if (handle != null && (nint)handle != -1)
{
NativeMethods.CloseHandle(handle);
handle = null;
}
}
else
{
Close();
}
}
/// <summary>
/// The serial number of the volume that holds the handle.
/// </summary>
public unsafe uint GetVolumeSerialNumber()
{
ByHandleFileInformation info;
if (NativeMethods.GetFileInformationByHandle(handle, &info) == 0)
{
throw new System.IO.IOException(string.Concat(path, ": ", NativeMethods.GetErrorMessage(NativeMethods.GetLastError())));
}
return info.VolumeSerialNumber;
}
/// <summary>
/// The file system name of the volume's root, such as "NTFS".
/// </summary>
public unsafe string GetFileSystemName()
{
// 261 characters is MAX_PATH plus one, and the same count is passed as the buffer size.
char* fileSystem = stackalloc char[261];
// The root must end in a backslash, so "C:" becomes "C:\". The query uses the path as given, not
// the device form.
char* root = (char*)Marshal.StringToHGlobalUni(path.EndsWith("\\") ? path : path + "\\");
try
{
if (NativeMethods.GetVolumeInformation(root, null, 0u, null, null, null, fileSystem, 261u) == 0)
{
throw new System.IO.IOException(string.Concat(path, ": ", NativeMethods.GetErrorMessage(NativeMethods.GetLastError())));
}
}
finally
{
Marshal.FreeHGlobal((IntPtr)root);
}
// The call writes a null-terminated name, so its length is found by scanning.
return NativeMethods.ReadString(fileSystem, NativeMethods.GetStringLength(fileSystem));
}
public void Dispose()
{
DisposeCore(true);
GC.SuppressFinalize(this);
}
}
