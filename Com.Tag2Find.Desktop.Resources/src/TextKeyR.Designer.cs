using System;
using Net.Cydalor.CommonUtils.Globalization;

namespace Com.Tag2Find.Desktop.Resources 
{

  /// <summary>
  /// Enumerates Text Resource Keys
  /// </summary>
  [Obsolete("Please revert to using the Text-Reosurce-Class directly!")]
  [ResourceKey("Com.Tag2Find.Desktop.Resources.Text.GUI.Text")]
  public enum TextKeyR
  {
    ProductName,
    NotifyContextShow,
    NotifyContextHide,
    KernelEventShutdownTitle,
    KernelEventShutdownText,
    KernelMessageUnableToAttachIdToFileTitle,
    KernelMessageUnableToAttachIdToFileMessage,
    ManagementConsoleTitle,
    ManagementConsoleMenuTitle,
    ManagementConsoleExpandoSetting,
    ManagementConsoleTaskItemSettingSearch,
    ManagementConsoleTaskItemSettingTagging,
    ManagementConsoleTaskItemSettingSystem,
    ManagementConsoleTaskItemSettingClient,
    ManagementConsoleExpandoTag,
    ManagementConsoleTaskItemTagRename,
    ManagementConsoleTaskItemTagRemove,
    ManagementConsoleTaskItemTagMerge,
    ManagementConsoleExpandoOperation,
    ManagementConsoleTaskItemOperationNew,
    ManagementConsoleTaskItemOperationRename,
    ManagementConsoleTaskItemOperationRemove,
    FileBrowserDialogSelect
  }
}
