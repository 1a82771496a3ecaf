using System.Windows.Forms;

namespace JaldeDor
{
    /// <summary>
    /// The manager's item list: a ListView drawn double-buffered, so the live monitor's
    /// one-second refresh does not flicker.
    /// </summary>
    public class DoubleBufferListView : ListView
    {
        public DoubleBufferListView()
        {
            this.DoubleBuffered = true;
        }
    }

    /// <summary>
    /// Bits of DriverInfo.AutoFlag / device head AutoFlag: the driver creates IO variables by
    /// itself, and those variables come from the config plug-in's data rather than ItemValue.
    /// </summary>
    public enum DeviceAutoFlag
    {
        LinkAutoValue = 1,
        ConfigDataVar = 2
    }

    /// <summary>
    /// Rows of DriverInfo.ItemValue that describe the automatic IO variables ('|'-separated lists).
    /// </summary>
    public enum DriverItemValueIndex
    {
        ItemName,
        ItemDataType,
        ItemRWMode,
        ItemDefaultValue,
        ItemDescription
    }

    /// <summary>The manager's script editor hosts the completion popup shared with RenraVik.</summary>
    public partial class frmManager : IOnlineKeyHost
    {
        ICSharpCode.TextEditor.TextEditorControl IOnlineKeyHost.txtCode { get { return txtCode; } }
        bool IOnlineKeyHost.InputFlag { set { InputFlag = value; } }
    }

    /// <summary>Texts of the manager's output pane.</summary>
    internal static class Resources
    {
        public const string ErrorPrefix = "[ERR]";
    }
}
