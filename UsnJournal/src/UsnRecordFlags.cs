using System;

/// <summary>
/// The file attributes (FILE_ATTRIBUTE_*) of a record; each value is a single bit, so several may be
/// combined in one field.
/// </summary>
[Flags]
public enum NodeFlags : ulong
{
    System = 0x00000004ul,
    Directory = 0x00000010ul,
    Temporary = 0x00000100ul,
    SparseFile = 0x00000200ul,
    ReparsePoint = 0x00000400ul,
    ReadOnly = 0x00000001ul,
    Offline = 0x00001000ul,
    NotContentIndexed = 0x00002000ul,
    Normal = 0x00000080ul,
    Hidden = 0x00000002ul,
    Encrypted = 0x00004000ul,
    Device = 0x00000040ul,
    Compressed = 0x00000800ul,
    Archive = 0x00000020ul,
}

/// <summary>
/// Single-bit change reasons (USN_REASON_*); Close is the top bit of the low 32 bits.
/// </summary>
[Flags]
public enum ChangeKinds : ulong
{
    Close = 0x80000000ul,
    StreamChange = 0x00200000ul,
    SecurityChange = 0x00000800ul,
    ReparsePointChange = 0x00100000ul,
    RenameOldName = 0x00001000ul,
    RenameNewName = 0x00002000ul,
    ObjectIdChange = 0x00080000ul,
    NamedDataTruncation = 0x00000040ul,
    NamedDataOverwrite = 0x00000010ul,
    NamedDataExtend = 0x00000020ul,
    IndexableChange = 0x00004000ul,
    HardLinkChange = 0x00010000ul,
    FileDelete = 0x00000200ul,
    FileCreate = 0x00000100ul,
    EncryptionChange = 0x00040000ul,
    EaChange = 0x00000400ul,
    DataTruncation = 0x00000004ul,
    DataOverwrite = 0x00000001ul,
    DataExtend = 0x00000002ul,
    CompressionChange = 0x00020000ul,
    BasicInfoChange = 0x00008000ul,
}
