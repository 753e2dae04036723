using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
[DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "SetLastError", SetLastError = true)]
public static extern void SetFlags(uint flags);
/// <summary>
/// DeviceIoControl; the last argument is declared as a ReadRequest pointer where the Win32
/// signature takes an OVERLAPPED pointer.
/// </summary>
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
[DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "DeviceIoControl", SetLastError = true)]
public unsafe static extern int ReadRecords(void* device, uint controlCode, void* inBuffer, uint inSize, void* outBuffer, uint outSize, uint* bytesReturned, ReadRequest* request);
/// <summary>
/// Must be called right after the failing call, before any other Win32 call overwrites the code.
/// </summary>
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
[DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "GetLastError", SetLastError = true)]
public static extern uint ReadLastErrorCode();
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
[DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "CloseHandle", SetLastError = true)]
public unsafe static extern int ReleaseContext(void* handle);
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
[DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "GetFileInformationByHandle", SetLastError = true)]
public unsafe static extern int QueryContext(void* handle, ContextInfo* info);
/// <summary>
/// CreateFileW; returns -1 on failure, not null.
/// </summary>
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
[DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "CreateFileW", SetLastError = true)]
public unsafe static extern void* OpenVolumeHandle(char* fileName, uint access, uint shareMode, SecurityAttributes* security, uint creation, uint flags, void* templateFile);
/// <summary>
/// GetVolumeInformationW, used to get the file system name such as "NTFS".
/// </summary>
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
[DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "GetVolumeInformationW", SetLastError = true)]
public unsafe static extern int FindFirstEntry(char* rootPath, char* volumeName, uint volumeNameSize, uint* serialNumber, uint* maxComponentLength, uint* fileSystemFlags, char* fileSystemName, uint fileSystemNameSize);
/// <summary>
/// LocalFree; returns null on success.
/// </summary>
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
[DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "LocalFree", SetLastError = true)]
public unsafe static extern void* ResolveHandle(void* handle);
/// <summary>
/// FormatMessageW, used to turn an error code into message text.
/// </summary>
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
[DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "FormatMessageW", SetLastError = true)]
public unsafe static extern uint FormatMessageText(uint flags, void* source, uint messageId, uint languageId, char* buffer, uint size, sbyte** arguments);
/// <summary>
/// Counts UTF-16 units up to the terminating zero; the pointer must not be null and the string must
/// be terminated.
/// </summary>
internal unsafe static int GetStringLength(char* text)
{
int length = 0;
char* cursor = text;
while (*cursor != '\0')
{
cursor++;
length++;
}
return length;
}
/// <summary>
/// The text is UTF-16, so length is counted in characters, not bytes.
/// </summary>
internal unsafe static string ReadString(char* text, int length)
{
return Marshal.PtrToStringUni((System.IntPtr)(void*)text, length);
}
/// <summary>
/// The system's message text for a Win32 error code; the code itself when there is none.
/// </summary>
internal unsafe static string b(uint error)
{
char* buffer = null;
// FORMAT_MESSAGE_ALLOCATE_BUFFER | FORMAT_MESSAGE_FROM_SYSTEM; the buffer is freed with LocalFree.
if (FormatMessageText(0x1100u, null, error, 0u, (char*)&buffer, 0u, null) == 0)
{
return error.ToString();
}
string text = ReadString(buffer, GetStringLength(buffer));
ResolveHandle(buffer);
return text;
}
}
