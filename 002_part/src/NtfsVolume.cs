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
VolumeHandle current = volume;
if (current != null)
{
((IDisposable)current).Dispose();
volume = null;
}
}
/// <summary>
/// The volume is kept even when the check fails, so a caller must still dispose after the
/// exception.
/// </summary>
private void Open(string path)
{
string fileSystem;
VolumeHandle opened = new VolumeHandle(path);
volume = opened;
fileSystem = opened.e();
// The comparison is exact and case-sensitive.
if (!fileSystem.Equals("NTFS"))
{
throw new ArgumentException(string.Concat("unsupported file system type: " + fileSystem, "; requires NTFS"));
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
// ERROR_JOURNAL_NOT_ACTIVE.
case 1178u:
throw new JournalNotActiveException();
// ERROR_JOURNAL_DELETE_IN_PROGRESS.
case 1179u:
throw new JournalDeleteInProgressException();
// ERROR_JOURNAL_ENTRY_DELETED.
case 1181u:
throw new JournalEntryDeletedException();
}
// Any other code becomes an IOException naming the volume and carrying the system message text.
throw new System.IO.IOException(string.Concat(string.Concat((object)volume, (object)": "), Module1.b(error)));
}
protected virtual void DisposeCore([MarshalAs(UnmanagedType.U1)] bool disposing)
{
if (disposing)
{
VolumeHandle current = volume;
if (current != null)
{
((IDisposable)current).Dispose();
volume = null;
}
}
else
{
Close();
}
}
public void Dispose()
{
DisposeCore(true);
GC.SuppressFinalize((object)this);
}
}
