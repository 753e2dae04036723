using System.IO;

/// <summary>
/// Thrown for Win32 error 1179, when the volume has no active change journal.
/// </summary>
public class JournalNotActiveException : System.IO.IOException
{
public JournalNotActiveException()
{
}
}
