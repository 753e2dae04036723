/*
 * Thrown by NtfsVolume.ThrowForError when a control call fails with Win32 error 1.
 */
using System.IO;

public class InvalidFunctionException : System.IO.IOException
{
public InvalidFunctionException()
{
}
}
