/*
 * An IOException that carries the id BuildFullPath could not find while building a path.
 */
using System.IO;

public class NodeNotFoundException : IOException
{
    #region Constructor

    public NodeNotFoundException(ulong inFileID)
    {
        this._DeletedFileID = inFileID;
    }

    #endregion

    private ulong _DeletedFileID;

    public ulong DeletedFileID
    {
        get { return this._DeletedFileID; }
    }
}
