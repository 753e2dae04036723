/*
 * Thrown when the volume's current journal ID differs from the ID a reader was set up with. It
 * carries both IDs for the caller.
 */
using System.IO;

public class UsnIdMismatchException : System.IO.IOException
{
private ulong expectedId;
private ulong foundId;
public UsnIdMismatchException(ulong expected, ulong found)
{
expectedId = expected;
foundId = found;
}
public ulong ExpectedId
{
get
{
return expectedId;
}
}
public ulong FoundId
{
get
{
return foundId;
}
}
public override string ToString()
{
return "Expected ID=" + expectedId + "; Found ID=" + foundId;
}
}
