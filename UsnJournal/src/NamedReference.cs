/*
 * Holds a number, a sequence and a label as public fields; ToString shows the number with the
 * label in parentheses, and disposal frees nothing.
 */
using System;
using System.Runtime.InteropServices;

[Serializable]
public class NamedReference : IDisposable
{
public ulong Number;
// The parent entry's Number.
public ulong Sequence;
public string Label;
public override string ToString()
{
// For number 5 and label "a" this gives "5 (a)".
return Number + " (" + Label + ")";
}
public NamedReference(ulong number, ulong sequence, string label)
{
Number = number;
Sequence = sequence;
Label = label;
}
public NamedReference()
{
}
/// <summary>
/// Dispose calls this hook with true; the base version does nothing.
/// </summary>
protected virtual void DisposeCore([MarshalAs(UnmanagedType.U1)] bool disposing)
{
}
public void Dispose()
{
DisposeCore(true);
GC.SuppressFinalize(this);
}
}
