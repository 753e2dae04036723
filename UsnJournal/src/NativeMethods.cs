/*
 * Declares the kernel32 entry points that open volumes, query them and send control codes, plus
 * helpers that turn UTF-16 buffers and Win32 error codes into strings. Every import is declared
 * with SetLastError = true. GetErrorMessage ties the helpers together: FormatMessage allocates the
 * text, GetStringLength finds its end, ReadString copies it into a managed string, and LocalFree
 * releases it.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal partial class NativeMethods
{
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
[DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "SetLastError", SetLastError = true)]
public static extern void SetLastError(uint errorCode);
/// <summary>
/// DeviceIoControl; the overlapped pointer is always null, so every request completes before it
/// returns.
/// </summary>
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
[DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "DeviceIoControl", SetLastError = true)]
public unsafe static extern int DeviceIoControl(void* device, uint controlCode, void* inBuffer, uint inSize, void* outBuffer, uint outSize, uint* bytesReturned, Overlapped* overlapped);
/// <summary>
/// Returns the calling thread's last-error code, so callers read it right after the call that
/// failed.
/// </summary>
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
[DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "GetLastError", SetLastError = true)]
public static extern uint GetLastError();
/// <summary>
/// Returns nonzero on success; VolumeHandle does not check the result.
/// </summary>
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
[DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "CloseHandle", SetLastError = true)]
public unsafe static extern int CloseHandle(void* handle);
/// <summary>
/// Fills a ByHandleFileInformation; VolumeHandle uses only its volume serial number.
/// </summary>
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
[DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "GetFileInformationByHandle", SetLastError = true)]
public unsafe static extern int GetFileInformationByHandle(void* handle, ByHandleFileInformation* info);
/// <summary>
/// The name must be null-terminated UTF-16. On failure the call returns INVALID_HANDLE_VALUE, which
/// callers test as -1.
/// </summary>
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
[DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "CreateFileW", SetLastError = true)]
public unsafe static extern void* CreateFile(char* fileName, uint access, uint shareMode, SecurityAttributes* security, uint creation, uint flags, void* templateFile);
/// <summary>
/// Buffer sizes are in characters. Null pointers skip the outputs a caller does not want, as
/// GetFileSystemName does.
/// </summary>
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
[DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "GetVolumeInformationW", SetLastError = true)]
public unsafe static extern int GetVolumeInformation(char* rootPath, char* volumeName, uint volumeNameSize, uint* serialNumber, uint* maxComponentLength, uint* fileSystemFlags, char* fileSystemName, uint fileSystemNameSize);
/// <summary>
/// Frees memory that FormatMessage allocated; it returns null on success.
/// </summary>
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
[DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "LocalFree", SetLastError = true)]
public unsafe static extern void* LocalFree(void* memory);
/// <summary>
/// With the allocate-buffer flag, the buffer argument receives a pointer to the text that
/// FormatMessage allocates. That is why GetErrorMessage passes the address of its own pointer.
/// </summary>
[SuppressUnmanagedCodeSecurity]
[MethodImplAttribute(MethodImplOptions.Unmanaged)]
[DllImport("kernel32.dll", CallingConvention = CallingConvention.StdCall, EntryPoint = "FormatMessageW", SetLastError = true)]
public unsafe static extern uint FormatMessage(uint flags, void* source, uint messageId, uint languageId, char* buffer, uint size, sbyte** arguments);
/// <summary>
/// Counts characters up to the terminating null, as wcslen does; for "NTFS" followed by a null the
/// result is 4. The text must be null-terminated.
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
internal unsafe static string GetErrorMessage(uint error)
{
// Stays null until FormatMessage stores the address of the text it allocates.
char* buffer = null;
// FORMAT_MESSAGE_ALLOCATE_BUFFER | FORMAT_MESSAGE_FROM_SYSTEM; the buffer is freed with LocalFree.
if (FormatMessage(0x1100u, null, error, 0u, (char*)&buffer, 0u, null) == 0)
{
// When there is no system text, or the call fails for another reason, the result is the code's
// decimal digits.
return error.ToString();
}
string text = ReadString(buffer, GetStringLength(buffer));
// Freed only after the text has been copied into a managed string.
LocalFree(buffer);
return text;
}
}
