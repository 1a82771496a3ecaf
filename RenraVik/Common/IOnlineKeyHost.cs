using System.Windows.Forms;
using ICSharpCode.TextEditor;

namespace JaldeDor
{
    /// <summary>
    /// The editor window that owns the completion popup: frmRenraVik (013) and frmManager (012).
    /// </summary>
    public interface IOnlineKeyHost
    {
        TextEditorControl txtCode { get; }
        bool InputFlag { set; }
        void TextArea_KeyDown(object sender, KeyEventArgs e);
    }
}
