/*
 * Copies one version 2 change journal record out of a native buffer into managed fields, reading
 * each field at its fixed byte offset. It also offers flag tests and a text form. The constructor
 * rejects any other major version before it reads past the version fields.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

public partial class UsnRecord
{
public ushort MajorVersion;
public ushort MinorVersion;
public ulong FileReferenceNumber;
public ulong ParentFileReferenceNumber;
public long Usn;
public DateTime TimeStamp;
public uint Reason;
public uint SourceInfo;
public uint SecurityId;
public uint FileAttributes;
public string FileName;
public unsafe UsnRecord(UsnRecordBuffer* record)
{
// Offsets follow the version 2 record layout: versions at 4 and 6, then the two references, USN,
// timestamp, reason, source info, security ID and attributes at offsets 8 through 52.
ushort major = *(ushort*)((nint)record + 4);
MajorVersion = major;
ushort minor = *(ushort*)((nint)record + 6);
MinorVersion = minor;
if (major != 2)
{
throw new ArgumentException("only 2.x records are supported, given record is: " + major + "." + minor);
}
FileReferenceNumber = *(ulong*)((nint)record + 8);
ParentFileReferenceNumber = *(ulong*)((nint)record + 16);
Usn = *(long*)((nint)record + 24);
// The stored time is a FILETIME, so it is converted as UTC.
TimeStamp = DateTime.FromFileTimeUtc(*(long*)((nint)record + 32));
Reason = *(uint*)((nint)record + 40);
SourceInfo = *(uint*)((nint)record + 44);
SecurityId = *(uint*)((nint)record + 48);
FileAttributes = *(uint*)((nint)record + 52);
FileName = ReadFileName(record);
}
[return: MarshalAs(UnmanagedType.U1)]
public bool HasReason(ChangeKinds kind)
{
// True when any bit of kind is set in Reason, so a kind made of several bits matches on any one of
// them.
return (Reason & (ulong)kind) != 0uL;
}
[return: MarshalAs(UnmanagedType.U1)]
public bool HasAttribute(NodeFlags flag)
{
return (FileAttributes & (ulong)flag) != 0uL;
}
public override string ToString()
{
StringBuilder builder = new StringBuilder();
builder.Append(FileName);
builder.Append("[");
builder.Append(FileReferenceNumber);
builder.Append(",");
builder.Append(ParentFileReferenceNumber);
builder.Append("][");
bool first = true;
// Lists each defined ChangeKinds value whose bits are set, separated by spaces. For example, a
// record named "a" with two flags set gives "a[ref,parent][X Y]".
foreach (object value in Enum.GetValues(typeof(ChangeKinds)))
{
ulong kind = (ulong)value;
if ((Reason & kind) != 0uL)
{
if (first)
{
first = false;
}
else
{
builder.Append(" ");
}
builder.Append(Enum.Format(typeof(ChangeKinds), kind, "G"));
}
}
builder.Append("]");
return builder.ToString();
}
/// <summary>
/// The file name: FileNameLength bytes of UTF-16 at FileNameOffset.
/// </summary>
private unsafe string ReadFileName(UsnRecordBuffer* record)
{
// FileNameLength is in bytes, so halving it gives UTF-16 characters. The length is passed rather
// than found by scanning for a terminator.
return NativeMethods.ReadString((char*)((byte*)record + record->FileNameOffset), record->FileNameLength / 2);
}
}
