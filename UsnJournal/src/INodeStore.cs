/// <summary>
/// A keyed store of entries, each holding an id, a parent id and a name, that the tree reads and
/// edits.
/// </summary>
public interface INodeStore
{
    void Clear();
    int CountEntries();
    System.Collections.Generic.ICollection<ulong> GetIds();
    void Add(ulong key, ulong u64ParentFileID, string name);
    void SetName(ulong key, string newName);
    void Update(ulong key, ulong newParent, string newName);
    void Remove(ulong key);
    NamedReference Get(ulong key);
}
