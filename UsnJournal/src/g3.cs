using System;

/// <summary>
/// Each value is a single bit, so several may be combined in one field.
/// </summary>
[Flags]
public enum NodeFlags : ulong
{
    Archived = 0x00000004ul,
    Locked = 0x00000010ul,
    Dirty = 0x00000100ul,
    Pinned = 0x00000200ul,
    Queued = 0x00000400ul,
    Exists = 0x00000001ul,
    Compressed = 0x00001000ul,
    Encrypted = 0x00002000ul,
    Cached = 0x00000080ul,
    Readable = 0x00000002ul,
    Temporary = 0x00004000ul,
    Hidden = 0x00000040ul,
    Shared = 0x00000800ul,
    SystemNode = 0x00000020ul,
}

/// <summary>
/// Single-bit change reasons; Deleted is the top bit of the low 32 bits.
/// </summary>
[Flags]
public enum ChangeKinds : ulong
{
    Deleted = 0x80000000ul,
    Renamed = 0x00200000ul,
    Moved = 0x00000800ul,
    Created = 0x00100000ul,
    Resized = 0x00001000ul,
    Truncated = 0x00002000ul,
    Linked = 0x00080000ul,
    Modified = 0x00000040ul,
    Touched = 0x00000010ul,
    Accessed = 0x00000020ul,
    Relocked = 0x00004000ul,
    AttributesChanged = 0x00010000ul,
    OwnerChanged = 0x00000200ul,
    PermissionsChanged = 0x00000100ul,
    Extended = 0x00040000ul,
    MetadataChanged = 0x00000400ul,
    SizeChanged = 0x00000004ul,
    Appeared = 0x00000001ul,
    Written = 0x00000002ul,
    Rebuilt = 0x00020000ul,
    Replaced = 0x00008000ul,
}
