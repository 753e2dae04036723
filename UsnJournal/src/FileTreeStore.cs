/*
 * Keeps an index of folders keyed by their file reference numbers, where each entry holds its
 * parent's number and its own name, and rebuilds full paths from that index. RebuildFromDisk
 * clears the store and fills it by walking the volume's folder tree, reading each folder's number
 * through a native handle. ApplyChange then keeps the index current from change-journal records. A
 * path is made by following parent numbers back to 0, and a missing number is either shown inline
 * or raised as NodeNotFoundException. The store is passed in and disposed with this object; the
 * volume is disposed only when owned.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

public partial class FileTreeStore : IDisposable
{
    private const int MAX_PATH = 260;

    private VolumeHandle _Volume;
    private bool _VolumeOwned;
    private uint _BufferSize;
    private INodeStore _NameIndex;

    #region Constructor

    /// <summary>
    /// The name index is required and a null one throws at once. The volume is not checked here,
    /// but RebuildFromDisk calls into it.
    /// </summary>
    public FileTreeStore(VolumeHandle volume, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool volumeOwned, INodeStore nameIndex)
    {
        if (null == nameIndex)
        {
            throw new System.NullReferenceException("storage cannot be null");
        }

        this._Volume = volume;
        this._VolumeOwned = volumeOwned;
        this._NameIndex = nameIndex;
    }

    #endregion

    private void Dispose_Impl()
    {
        INodeStore disposableNameIndex = this._NameIndex;
        if (null != disposableNameIndex)
        {
            IDisposable disposableStorage = disposableNameIndex as IDisposable;
            if (null != disposableStorage)
            {
                disposableStorage.Dispose();
            }
            this._NameIndex = null;
        }

        // A volume that is not owned is left open and still referenced, so the caller keeps
        // control of its lifetime.
        VolumeHandle disposableVolume = this._Volume;

        if (null != disposableVolume)
        {
            if (this._VolumeOwned)
            {
                disposableVolume.Dispose();
                this._Volume = null;
            }
        }
    }


    public void RebuildFromDisk()
    {
        // Clearing first means the walk below starts from an empty store, so the Add calls in
        // BuildIndex do not collide with earlier entries.
        this._NameIndex.Clear();

        var rootPath = this._Volume.GetPath();
        // A separator is added when the path ends in neither separator, so a bare drive such as
        // "C:" means its root, not its current folder.
        if (!(rootPath.EndsWith(System.Convert.ToString(Path.DirectorySeparatorChar)))
            && !rootPath.EndsWith(System.Convert.ToString(Path.AltDirectorySeparatorChar)))
        {
            rootPath += Path.DirectorySeparatorChar;
        }

        var rootDir = new DirectoryInfo(rootPath);
        if (rootDir.Exists)
        {
            // The root is filed with parent 0, which is the value BuildFullPath treats as the top
            // of every chain.
            BuildIndex(0, rootDir);
        }
    }
    public void ApplyChange(UsnRecord record)
    {
        // Only records with bit 4 of the attributes (Directory) set are applied; all others are ignored.
        if (0 != ((record.FileAttributes >> 4) & 1))
        {
            // Only records with the top reason bit (Close) set are applied.
            if (0 != (record.Reason >> 31))
            {
                // Each action bit is tested on its own, in the order add, rename, delete. For
                // example, Reason 0x80000300 sets bits 31, 8 and 9, so the entry is added and then
                // removed again.
                if (0 != ((record.Reason >> 8) & 1))
                {
                    AddIndexEntry(record.FileReferenceNumber, record.ParentFileReferenceNumber, record.FileName);
                }
                if (0 != ((record.Reason >> 13) & 1))
                {
                    RenameIndexEntry(record.FileReferenceNumber, record.ParentFileReferenceNumber, record.FileName);
                }
                if (0 != ((record.Reason >> 9) & 1))
                {
                    DeleteIndexEntry(record.FileReferenceNumber);
                }
            }
        }
    }
    public void PrintAllPaths()
    {
        foreach (var key in this._NameIndex.GetIds())
        {
            Console.Out.WriteLine(ResolvePath(key));
        }
    }

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    public bool TryLoadAll()
    {
        // Any failure while resolving an entry, a missing parent among them, makes the whole check
        // return false.
        try
        {
            // Each id is resolved with ignoreDeletes set, so the first broken chain throws and
            // skips the rest.
            foreach (var key in this._NameIndex.GetIds())
            {
                BuildPath(key, true);
            }
            return true;
        }
        catch (Exception)
        {
        }
        return false;
    }

    public string BuildPath(ulong u64FileID, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool ignoreDeletes)
    {
        var sb = new StringBuilder(MAX_PATH);

        BuildFullPath(sb, u64FileID, ignoreDeletes);

        return sb.ToString();
    }
    public string ResolvePath(ulong u64FileID)
    {
        StringBuilder sb = new StringBuilder(MAX_PATH);

        // Passing false makes missing ids show as <id> instead of throwing, so a gap in the chain
        // never makes this method fail.
        BuildFullPath(sb, u64FileID, false);

        return sb.ToString();
    }
    private void AddIndexEntry(ulong u64FileID, ulong u64ParentFileID, string name)
    {
        try
        {
            // A duplicate id throws ArgumentException, which is reported to standard error while
            // the existing entry is kept.
            this._NameIndex.Add(u64FileID, u64ParentFileID, name);
        }
        catch (ArgumentException exception)
        {
            Console.Error.WriteLine("Add failed: "
                + u64FileID + " (" + name + "): "
                + exception.ToString());
        }
    }

    private void RenameIndexEntry(ulong u64FileID, ulong u64ParentFileID, string name)
    {
        try
        {
            this._NameIndex.Update(u64FileID, u64ParentFileID, name);
        }
        catch (Exception)
        {
            // If the id is not in the store yet, the rename becomes an add under the new parent
            // and name.
            AddIndexEntry(u64FileID, u64ParentFileID, name);

        }
    }

    private void DeleteIndexEntry(ulong u64FileID)
    {
        this._NameIndex.Remove(u64FileID);

    }


    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
    private bool BuildFullPath(StringBuilder path, ulong u64FileID, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool ignoreDeletes)
    {
        // The parent id is resolved first, so names come out root first. The return value says
        // whether anything was written, and only then does a separator go before this name. For
        // example, id 7 ("a", parent 5) and id 5 ("r", parent 0) give r, a separator, then a.
        if (0 != u64FileID)
        {
            try
            {
                var nameIndexEntry = this._NameIndex.Get(u64FileID);

                if (BuildFullPath(path, nameIndexEntry.Sequence, ignoreDeletes))
                {
                    path.Append(Path.DirectorySeparatorChar);
                }

                path.Append(nameIndexEntry.Label);
            }
            catch (Exception exception)
            {
                // With ignoreDeletes set, an unknown id anywhere in the chain aborts the whole
                // path, naming that id; otherwise it is written as "<id>" and the walk stops there.
                if (ignoreDeletes)
                {
                    throw exception as NodeNotFoundException ?? new NodeNotFoundException(u64FileID);
                }
                path.Append("<");
                path.Append(u64FileID);
                path.Append(">");
            }

            // True is returned even after writing <id>, so the child's name still gets a
            // separator, as in <9>\a.
            return true;
        }
        else 
        { // no more parents
            return false;
        }
    }

    /// <summary>
    /// Files the folder under its file reference number, then each folder below it.
    /// </summary>
    private unsafe void BuildIndex(ulong u64ParentFileID, DirectoryInfo dir)
    {
        ByHandleFileInformation info;
        char* name = (char*)System.Runtime.InteropServices.Marshal.StringToHGlobalUni(dir.FullName);
        try
        {
            // FILE_SHARE_READ | FILE_SHARE_WRITE, OPEN_EXISTING, FILE_FLAG_BACKUP_SEMANTICS to open a folder.
            void* handle = NativeMethods.CreateFile(name, 0u, 3u, null, 3u, 0x02000000u, null);
            if ((nint)handle == -1)
            {
                throw new IOException(dir.FullName + ": " + NativeMethods.GetErrorMessage(NativeMethods.GetLastError()));
            }
            int queried = NativeMethods.GetFileInformationByHandle(handle, &info);
            // The error code is read before CloseHandle, which could otherwise overwrite the last
            // error.
            uint error = NativeMethods.GetLastError();
            NativeMethods.CloseHandle(handle);
            if (0 == queried)
            {
                throw new IOException(dir.FullName + ": " + NativeMethods.GetErrorMessage(error));
            }
        }
        finally
        {
            System.Runtime.InteropServices.Marshal.FreeHGlobal((IntPtr)name);
        }

        // The two 32-bit halves form the 64-bit id; for example, high 1 and low 2 give
        // 0x100000002.
        ulong u64FileID = ((ulong)info.FileIndexHigh << 32) | info.FileIndexLow;
        AddIndexEntry(u64FileID, u64ParentFileID, dir.Name);
        // Recursion depth follows folder depth. An IOException from any folder is not caught here,
        // so it ends the whole rebuild and leaves the store partly filled.
        foreach (var subDir in dir.GetDirectories())
        {
            BuildIndex(u64FileID, subDir);
        }
    }

    #region IDisposable

    /// <summary>
    /// The disposing flag is not consulted, so the same cleanup runs whichever way this is reached.
    /// </summary>
    protected virtual void DisposeCore([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
    {
        Dispose_Impl();
    }

    public void Dispose()
    {
        this.DisposeCore(true /* disposing */);
        System.GC.SuppressFinalize(this);
    }
    #endregion
}
