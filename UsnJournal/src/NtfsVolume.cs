using System;
using System.Runtime.InteropServices;

public partial class NtfsVolume : IDisposable
{
private VolumeHandle volume;
public NtfsVolume(string path)
{
Open(path);
}
private void Close()
{
if (volume != null)
{
volume.Dispose();
volume = null;
}
}
/// <summary>
/// The volume is closed when the check fails, since the caller gets no object to dispose.
/// </summary>
private void Open(string path)
{
volume = new VolumeHandle(path);
string fileSystem = volume.GetFileSystemName();
// The comparison is exact and case-sensitive.
if (!fileSystem.Equals("NTFS"))
{
Close();
throw new ArgumentException("unsupported file system type: " + fileSystem + "; requires NTFS");
}
}
/// <summary>
/// Always throws; known journal error codes map to specific exception types.
/// </summary>
private void ThrowForError(uint error)
{
switch (error)
{
// ERROR_INVALID_FUNCTION.
case 1u:
throw new InvalidFunctionException();
// ERROR_JOURNAL_DELETE_IN_PROGRESS.
case 1178u:
throw new JournalDeleteInProgressException();
// ERROR_JOURNAL_NOT_ACTIVE.
case 1179u:
throw new JournalNotActiveException();
// ERROR_JOURNAL_ENTRY_DELETED.
case 1181u:
throw new JournalEntryDeletedException();
}
// Any other code becomes an IOException naming the volume and carrying the system message text.
throw new System.IO.IOException(volume + ": " + NativeMethods.GetErrorMessage(error));
}
protected virtual void DisposeCore([MarshalAs(UnmanagedType.U1)] bool disposing)
{
if (disposing)
{
if (volume != null)
{
volume.Dispose();
volume = null;
}
}
else
{
Close();
}
}
/// <summary>
/// The journal's statistics (FSCTL_QUERY_USN_JOURNAL).
/// </summary>
public unsafe UsnJournalData GetJournalData()
{
long* data = stackalloc long[7];
uint returned;
if (NativeMethods.DeviceIoControl(volume.GetHandle(), 0x000900F4u, null, 0u, data, 56u, &returned, null) == 0)
{
ThrowForError(NativeMethods.GetLastError());
}
UsnJournalData journal = new UsnJournalData();
journal.UsnJournalId = (ulong)data[0];
journal.FirstUsn = data[1];
journal.NextUsn = data[2];
journal.LowestValidUsn = data[3];
journal.MaxUsn = data[4];
journal.MaximumSize = (ulong)data[5];
journal.AllocationDelta = (ulong)data[6];
return journal;
}
/// <summary>
/// The records from startUsn on (FSCTL_READ_USN_JOURNAL), as many as one read returns; nextUsn is the
/// USN after the last of them.
/// </summary>
internal unsafe System.Collections.Generic.List<UsnRecord> ReadJournal(ulong journalId, long startUsn, out long nextUsn)
{
// READ_USN_JOURNAL_DATA: StartUsn, ReasonMask (all), ReturnOnlyOnClose, Timeout, BytesToWaitFor, UsnJournalID.
long* request = stackalloc long[5];
request[0] = startUsn;
request[1] = 0xFFFFFFFFL;
request[2] = 0L;
request[3] = 0L;
request[4] = (long)journalId;
byte[] output = new byte[65536];
uint returned;
System.Collections.Generic.List<UsnRecord> read = new System.Collections.Generic.List<UsnRecord>();
fixed (byte* buffer = output)
{
if (NativeMethods.DeviceIoControl(volume.GetHandle(), 0x000900BBu, request, 40u, buffer, (uint)output.Length, &returned, null) == 0)
{
ThrowForError(NativeMethods.GetLastError());
}
nextUsn = *(long*)buffer;
for (uint offset = 8u; offset < returned; offset += ((UsnRecordBuffer*)(buffer + offset))->RecordLength)
{
read.Add(new UsnRecord((UsnRecordBuffer*)(buffer + offset)));
}
}
return read;
}
public void Dispose()
{
DisposeCore(true);
GC.SuppressFinalize(this);
}
}
