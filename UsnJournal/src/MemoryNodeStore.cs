/*
 * Holds the index in a dictionary keyed by id, where each value is a NamedReference carrying the
 * id, the parent id and the name. Reads and edits go straight to the dictionary, so its exceptions
 * reach the caller.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class MemoryNodeStore : INodeStore, IDisposable
{
    private Dictionary<ulong, NamedReference> _IndexMemory;

    #region Constructor

    public MemoryNodeStore()
    {
        this._IndexMemory = new Dictionary<ulong, NamedReference>();
    }

    #endregion

    #region INodeStore Members

    public virtual void Clear()
    {
        this._IndexMemory.Clear();
    }

    public virtual int CountEntries()
    {
        return this._IndexMemory.Count;
    }

    public virtual ICollection<ulong> GetIds()
    {
        // A copied list is returned, so the store can change while a caller walks the ids.
        var keys = new List<ulong>(this._IndexMemory.Count);
        keys.AddRange(this._IndexMemory.Keys);
        return keys;
    }

    public virtual void Add(ulong key, ulong u64ParentFileID, string name)
    {
        // Dictionary.Add throws ArgumentException for an id already present; FileTreeStore catches
        // this and logs it.
        this._IndexMemory.Add(key, new NamedReference(key, u64ParentFileID, name));
    }

    public virtual void SetName(ulong key, string newName)
    {
        // A missing id throws KeyNotFoundException here and in Update and Get, which is what lets
        // FileTreeStore's rename fall back to an add.
        this._IndexMemory[key].Label = newName;
    }

    public virtual void Update(ulong key, ulong newParent, string newName)
    {
        // The stored object is edited in place, which works because NamedReference is a class.
        var existingNode = this._IndexMemory[key];
        existingNode.Sequence = newParent;
        existingNode.Label = newName;
    }

    public virtual void Remove(ulong key)
    {
        // Removing an unknown id does nothing.
        this._IndexMemory.Remove(key);
    }

    public virtual NamedReference Get(ulong key)
    {
        var node = this._IndexMemory[key];
        // A new object is returned, so changes made by the caller do not reach the stored entry.
        return new NamedReference(node.Number, node.Sequence, node.Label);
    }

    #endregion

    #region IDisposable

    protected virtual void DisposeCore([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            this._IndexMemory = null;
        }
    }

    public void Dispose()
    {
        this.DisposeCore(true);
        System.GC.SuppressFinalize(this);
    }

    #endregion
}
