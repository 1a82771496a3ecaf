using ICSharpCode.TextEditor;

namespace JaldeDor
{
    /// <summary>
    /// What the shared completion popup (frmOnlineKey) uses of its editor window.
    /// </summary>
    public partial class frmRenraVik : IOnlineKeyHost
    {
        TextEditorControl IOnlineKeyHost.txtCode { get { return txtCode; } }
        bool IOnlineKeyHost.InputFlag { set { InputFlag = value; } }
    }
}
