using System.IO;

/// <summary>
/// Thrown for Win32 error 1179, while the volume's change journal is being deleted.
/// </summary>
public class JournalDeleteInProgressException : System.IO.IOException
{
public JournalDeleteInProgressException()
{
}
}
