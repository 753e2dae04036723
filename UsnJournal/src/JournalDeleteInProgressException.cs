using System.IO;

/// <summary>
/// Thrown for Win32 error 1178, while the volume's change journal is being deleted.
/// </summary>
public class JournalDeleteInProgressException : System.IO.IOException
{
public JournalDeleteInProgressException()
{
}
}
