using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using Net.Cydalor.CommonUtils.Globalization;

namespace Com.Tag2Find.Desktop.Resources 
{ 
  [System.CodeDom.Compiler.GeneratedCodeAttribute("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.0.0.0")]
  [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
  public sealed class T2FImageRes
  {
    private static global::System.Resources.ResourceManager _resourceManager;

    private static global::System.Globalization.CultureInfo _resourceCulture;

    private T2FImageRes()  { }

    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    public static global::System.Resources.ResourceManager ResourceManager
    {
      get
      {
        if ((object.ReferenceEquals(_resourceManager, null)))
        {
          global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Com.Tag2Find.Desktop.Resources.T2FImageRes", typeof(T2FImageRes).Assembly);
          _resourceManager = temp;
        }
        return _resourceManager;
      }
    }

    [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
    public static global::System.Globalization.CultureInfo Culture
    {
      get
      {
        return _resourceCulture;
      }
      set
      {
        _resourceCulture = value;
      }
    }

    public static System.Drawing.Bitmap Add16x16
    {
      get
      {
        object obj = ResourceManager.GetObject("Add16x16", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap AddFiles
    {
      get
      {
        object obj = ResourceManager.GetObject("AddFiles", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap Banner
    {
      get
      {
        object obj = ResourceManager.GetObject("Banner", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap CheckDB
    {
      get
      {
        object obj = ResourceManager.GetObject("CheckDB", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap Checked
    {
      get
      {
        object obj = ResourceManager.GetObject("Checked", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap CheckUpdate16x16
    {
      get
      {
        object obj = ResourceManager.GetObject("CheckUpdate16x16", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap ClearList
    {
      get
      {
        object obj = ResourceManager.GetObject("ClearList", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap ClearList12x12
    {
      get
      {
        object obj = ResourceManager.GetObject("ClearList12x12", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap Close5x5
    {
      get
      {
        object obj = ResourceManager.GetObject("Close5x5", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap Cloud
    {
      get
      {
        object obj = ResourceManager.GetObject("Cloud", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap Cloud26x26
    {
      get
      {
        object obj = ResourceManager.GetObject("Cloud26x26", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap ConnectionLostWaterMark
    {
      get
      {
        object obj = ResourceManager.GetObject("ConnectionLostWaterMark", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap Copy16x16
    {
      get
      {
        object obj = ResourceManager.GetObject("Copy16x16", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap Customize16x16
    {
      get
      {
        object obj = ResourceManager.GetObject("Customize16x16", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap Cut16x16
    {
      get
      {
        object obj = ResourceManager.GetObject("Cut16x16", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap Delete
    {
      get
      {
        object obj = ResourceManager.GetObject("Delete", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap Delete16x16
    {
      get
      {
        object obj = ResourceManager.GetObject("Delete16x16", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap Delete16x161
    {
      get
      {
        object obj = ResourceManager.GetObject("Delete16x161", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap DeleteNormal16x16
    {
      get
      {
        object obj = ResourceManager.GetObject("DeleteNormal16x16", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap DeletePressed16x16
    {
      get
      {
        object obj = ResourceManager.GetObject("DeletePressed16x16", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap Desktop
    {
      get
      {
        object obj = ResourceManager.GetObject("Desktop", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap DetailView
    {
      get
      {
        object obj = ResourceManager.GetObject("DetailView", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap DropDown5x5
    {
      get
      {
        object obj = ResourceManager.GetObject("DropDown5x5", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap EditTags
    {
      get
      {
        object obj = ResourceManager.GetObject("EditTags", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap Exit16x16
    {
      get
      {
        object obj = ResourceManager.GetObject("Exit16x16", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap Export16x16
    {
      get
      {
        object obj = ResourceManager.GetObject("Export16x16", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap Feedback16x16
    {
      get
      {
        object obj = ResourceManager.GetObject("Feedback16x16", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap Go
    {
      get
      {
        object obj = ResourceManager.GetObject("Go", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap Import16x16
    {
      get
      {
        object obj = ResourceManager.GetObject("Import16x16", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap Information
    {
      get
      {
        object obj = ResourceManager.GetObject("Information", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap LargeView
    {
      get
      {
        object obj = ResourceManager.GetObject("LargeView", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap List
    {
      get
      {
        object obj = ResourceManager.GetObject("List", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap List26x26
    {
      get
      {
        object obj = ResourceManager.GetObject("List26x26", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap Maximize16x16
    {
      get
      {
        object obj = ResourceManager.GetObject("Maximize16x16", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap MaximizeNormal16x16
    {
      get
      {
        object obj = ResourceManager.GetObject("MaximizeNormal16x16", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap MaximizePressed16x16
    {
      get
      {
        object obj = ResourceManager.GetObject("MaximizePressed16x16", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap Minimize16x16
    {
      get
      {
        object obj = ResourceManager.GetObject("Minimize16x16", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap MinimizeNormal16x16
    {
      get
      {
        object obj = ResourceManager.GetObject("MinimizeNormal16x16", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap MinimizePressed16x16
    {
      get
      {
        object obj = ResourceManager.GetObject("MinimizePressed16x16", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap Minus
    {
      get
      {
        object obj = ResourceManager.GetObject("Minus", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap MyComputer
    {
      get
      {
        object obj = ResourceManager.GetObject("MyComputer", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap MyDocuments
    {
      get
      {
        object obj = ResourceManager.GetObject("MyDocuments", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap NewFileClose
    {
      get
      {
        object obj = ResourceManager.GetObject("NewFileClose", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap NewFileNotPinned
    {
      get
      {
        object obj = ResourceManager.GetObject("NewFileNotPinned", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap NewFileOptions
    {
      get
      {
        object obj = ResourceManager.GetObject("NewFileOptions", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap NewFilePinned
    {
      get
      {
        object obj = ResourceManager.GetObject("NewFilePinned", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap Open
    {
      get
      {
        object obj = ResourceManager.GetObject("Open", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap OpenInExplorer
    {
      get
      {
        object obj = ResourceManager.GetObject("OpenInExplorer", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap OptionAdvanced
    {
      get
      {
        object obj = ResourceManager.GetObject("OptionAdvanced", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap OptionCategorie
    {
      get
      {
        object obj = ResourceManager.GetObject("OptionCategorie", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap OptionNotify
    {
      get
      {
        object obj = ResourceManager.GetObject("OptionNotify", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap OptionPreview
    {
      get
      {
        object obj = ResourceManager.GetObject("OptionPreview", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap Options16x16
    {
      get
      {
        object obj = ResourceManager.GetObject("Options16x16", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap OptionSearch
    {
      get
      {
        object obj = ResourceManager.GetObject("OptionSearch", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap OptionTabControl
    {
      get
      {
        object obj = ResourceManager.GetObject("OptionTabControl", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap Paste16x16
    {
      get
      {
        object obj = ResourceManager.GetObject("Paste16x16", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap Plus
    {
      get
      {
        object obj = ResourceManager.GetObject("Plus", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap Redo
    {
      get
      {
        object obj = ResourceManager.GetObject("Redo", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap Redo16x16
    {
      get
      {
        object obj = ResourceManager.GetObject("Redo16x16", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap Refresh
    {
      get
      {
        object obj = ResourceManager.GetObject("Refresh", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap RemoveFiles
    {
      get
      {
        object obj = ResourceManager.GetObject("RemoveFiles", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap RenameTags
    {
      get
      {
        object obj = ResourceManager.GetObject("RenameTags", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap ResetTo
    {
      get
      {
        object obj = ResourceManager.GetObject("ResetTo", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap Restore16x16
    {
      get
      {
        object obj = ResourceManager.GetObject("Restore16x16", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap RestoreNormal16x16
    {
      get
      {
        object obj = ResourceManager.GetObject("RestoreNormal16x16", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap RestorePressed16x16
    {
      get
      {
        object obj = ResourceManager.GetObject("RestorePressed16x16", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap Save
    {
      get
      {
        object obj = ResourceManager.GetObject("Save", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap Save16x16
    {
      get
      {
        object obj = ResourceManager.GetObject("Save16x16", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap SaveAll
    {
      get
      {
        object obj = ResourceManager.GetObject("SaveAll", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap Search26x26
    {
      get
      {
        object obj = ResourceManager.GetObject("Search26x26", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap SearchPanel16x16
    {
      get
      {
        object obj = ResourceManager.GetObject("SearchPanel16x16", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap SearchResults
    {
      get
      {
        object obj = ResourceManager.GetObject("SearchResults", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap SendToManagement
    {
      get
      {
        object obj = ResourceManager.GetObject("SendToManagement", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap SetFilter
    {
      get
      {
        object obj = ResourceManager.GetObject("SetFilter", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap SmallView
    {
      get
      {
        object obj = ResourceManager.GetObject("SmallView", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap Statistics
    {
      get
      {
        object obj = ResourceManager.GetObject("Statistics", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap Stop
    {
      get
      {
        object obj = ResourceManager.GetObject("Stop", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap T2F16x16
    {
      get
      {
        object obj = ResourceManager.GetObject("T2F16x16", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap T2F20x20
    {
      get
      {
        object obj = ResourceManager.GetObject("T2F20x20", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap T2F20x20Rotated
    {
      get
      {
        object obj = ResourceManager.GetObject("T2F20x20Rotated", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap T2F24x24
    {
      get
      {
        object obj = ResourceManager.GetObject("T2F24x24", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Icon T2FInProgress16x16
    {
      get
      {
        object obj = ResourceManager.GetObject("T2FInProgress16x16", _resourceCulture);
        return ((System.Drawing.Icon)(obj));
      }
    }

    public static System.Drawing.Icon T2FNewFile16x16
    {
      get
      {
        object obj = ResourceManager.GetObject("T2FNewFile16x16", _resourceCulture);
        return ((System.Drawing.Icon)(obj));
      }
    }

    public static System.Drawing.Bitmap Tag16x16
    {
      get
      {
        object obj = ResourceManager.GetObject("Tag16x16", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Icon Tag2Find
    {
      get
      {
        object obj = ResourceManager.GetObject("Tag2Find", _resourceCulture);
        return ((System.Drawing.Icon)(obj));
      }
    }

    public static System.Drawing.Bitmap Tag2Find67x17
    {
      get
      {
        object obj = ResourceManager.GetObject("Tag2Find67x17", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap TaggingAnimation
    {
      get
      {
        object obj = ResourceManager.GetObject("TaggingAnimation", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap Tagit26x26
    {
      get
      {
        object obj = ResourceManager.GetObject("Tagit26x26", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap Undo
    {
      get
      {
        object obj = ResourceManager.GetObject("Undo", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap Undo16x16
    {
      get
      {
        object obj = ResourceManager.GetObject("Undo16x16", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap UnsetFilter
    {
      get
      {
        object obj = ResourceManager.GetObject("UnsetFilter", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap UntaggedFiles
    {
      get
      {
        object obj = ResourceManager.GetObject("UntaggedFiles", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap Update
    {
      get
      {
        object obj = ResourceManager.GetObject("Update", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap View16x16
    {
      get
      {
        object obj = ResourceManager.GetObject("View16x16", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap Warning
    {
      get
      {
        object obj = ResourceManager.GetObject("Warning", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap Watched26x26
    {
      get
      {
        object obj = ResourceManager.GetObject("Watched26x26", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap WatermarkArchive
    {
      get
      {
        object obj = ResourceManager.GetObject("WatermarkArchive", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap WatermarkDocument
    {
      get
      {
        object obj = ResourceManager.GetObject("WatermarkDocument", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap WatermarkImage
    {
      get
      {
        object obj = ResourceManager.GetObject("WatermarkImage", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap WatermarkMovie
    {
      get
      {
        object obj = ResourceManager.GetObject("WatermarkMovie", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap WatermarkMusic
    {
      get
      {
        object obj = ResourceManager.GetObject("WatermarkMusic", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap WatermarkOther
    {
      get
      {
        object obj = ResourceManager.GetObject("WatermarkOther", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }

    public static System.Drawing.Bitmap WatermarkWeb
    {
      get
      {
        object obj = ResourceManager.GetObject("WatermarkWeb", _resourceCulture);
        return ((System.Drawing.Bitmap)(obj));
      }
    }
  }
}
