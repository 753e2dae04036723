/*
 * Thrown by NtfsVolume.ThrowForError when a journal read fails with Win32 error 1181.
 */
using System.IO;

public class JournalEntryDeletedException : System.IO.IOException
{
public JournalEntryDeletedException()
{
}
}
