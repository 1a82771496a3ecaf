// Stand-in for ICSharpCode.TextEditor (SharpDevelop 2.x): TextEditorControl and its text area,
// caret, selection, clipboard and icon bar, built on a WinForms TextBox over DefaultDocument.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ICSharpCode.TextEditor.Document;

namespace ICSharpCode.TextEditor
{
    public class TextEditorControl : UserControl
    {
        private readonly DefaultDocument document = new DefaultDocument();
        private readonly TextAreaControl textAreaControl;

        public TextEditorControl()
        {
            Encoding = Encoding.UTF8;
            textAreaControl = new TextAreaControl(this, document);
            textAreaControl.Dock = DockStyle.Fill;
            Controls.Add(textAreaControl);
        }

        public TextAreaControl ActiveTextAreaControl { get { return textAreaControl; } }
        public IDocument Document { get { return document; } }
        public Encoding Encoding { get; set; }
        public string FileName { get; set; }
        /// <summary>
        /// These display flags are only stored in this stub and change nothing on screen, whereas
        /// in the library each one changes what the text area draws.
        /// </summary>
        public bool ShowInvalidLines { get; set; }
        public bool ShowHRuler { get; set; }
        public bool ShowMatchingBracket { get; set; }
        public bool ShowVRuler { get; set; }
        public bool ShowSpaces { get; set; }
        public bool ShowEOLMarkers { get; set; }
        public bool ShowTabs { get; set; }
        public bool ShowLineNumbers { get; set; }
        public LineViewerStyle LineViewerStyle
        {
            get { return document.TextEditorProperties.LineViewerStyle; }
            set { document.TextEditorProperties.LineViewerStyle = value; }
        }
        public int TabIndent
        {
            get { return document.TextEditorProperties.TabIndent; }
            set { document.TextEditorProperties.TabIndent = value; }
        }

        public override string Text
        {
            get { return document.TextContent; }
            set { document.TextContent = value; }
        }

        public void LoadFile(string fileName)
        {
            // Unlike the library's LoadFile, which also picks syntax highlighting from the file
            // name, this stub only reads the text with the set Encoding.
            Text = File.ReadAllText(fileName, Encoding);
            FileName = fileName;
        }

        public void SaveFile(string fileName)
        {
            File.WriteAllText(fileName, Text, Encoding);
            FileName = fileName;
        }

        public override void Refresh()
        {
            base.Refresh();
            textAreaControl.Refresh();
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            textAreaControl.TextArea.Focus();
        }
    }

    public class TextAreaControl : Panel
    {
        private readonly Panel iconBar = new Panel();

        internal TextAreaControl(TextEditorControl motherTextEditorControl, DefaultDocument document)
        {
            TextArea = new TextArea(motherTextEditorControl, document);
            TextArea.Dock = DockStyle.Fill;
            iconBar.Dock = DockStyle.Left;
            iconBar.Width = 18;
            iconBar.Paint += IconBar_Paint;
            iconBar.MouseDown += delegate(object s, MouseEventArgs e) { TextArea.IconBarMargin.RaiseMouseDown(e.Location, e.Button); };
            Controls.Add(TextArea);
            Controls.Add(iconBar);
            document.TextReplaced += delegate { iconBar.Invalidate(); };
        }

        public TextArea TextArea { get; private set; }
        public Caret Caret { get { return TextArea.Caret; } }
        public IDocument Document { get { return TextArea.Document; } }

        public override void Refresh()
        {
            base.Refresh();
            iconBar.Invalidate();
        }

        // Bookmarks are drawn as dots and custom lines (build errors) as coloured bars.
        private void IconBar_Paint(object sender, PaintEventArgs e)
        {
            int h = TextArea.Font.Height;
            IDocument doc = TextArea.Document;
            if (doc.TextEditorProperties.UseCustomLine)
                foreach (CustomLine l in doc.CustomLineManager.CustomLines)
                    using (Brush b = new SolidBrush(l.Color))
                        e.Graphics.FillRectangle(b, 0, l.StartLineNr * h + 2, iconBar.Width, h);
            foreach (Bookmark m in doc.BookmarkManager.Marks)
                e.Graphics.FillEllipse(Brushes.SteelBlue, 3, m.LineNumber * h + 3, h - 4, h - 4);
        }
    }

    public class TextArea : TextBox
    {
        private readonly DefaultDocument document;
        private bool updating;
        private int pendingCaret = -1;

        internal TextArea(TextEditorControl motherTextEditorControl, DefaultDocument document)
        {
            MotherTextEditorControl = motherTextEditorControl;
            this.document = document;
            Multiline = true;
            AcceptsReturn = true;
            AcceptsTab = true;
            WordWrap = false;
            HideSelection = false;
            ScrollBars = ScrollBars.Both;
            Font = new Font(FontFamily.GenericMonospace, 10f);
            Caret = new Caret(this);
            SelectionManager = new SelectionManager(this);
            ClipboardHandler = new TextAreaClipboardHandler(this);
            IconBarMargin = new IconBarMargin(this);
            document.TextReplaced += Document_TextReplaced;
        }

        public TextEditorControl MotherTextEditorControl { get; private set; }
        public IDocument Document { get { return document; } }
        public Caret Caret { get; private set; }
        public SelectionManager SelectionManager { get; private set; }
        public TextAreaClipboardHandler ClipboardHandler { get; private set; }
        public IconBarMargin IconBarMargin { get; private set; }

        /// <summary>Replaces the selection (if any) by the text and puts the caret after it.</summary>
        public void InsertString(string str)
        {
            int start = Math.Min(SelectionStart, document.TextLength);
            pendingCaret = start + str.Length;
            document.Replace(start, Math.Min(SelectedText.Length, document.TextLength - start), str);
        }

        // What the user typed into the box goes into the document as one replace; line ends are
        // kept as CRLF, tabs become spaces when the properties ask for it.
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (updating)
                return;
            string now = base.Text, old = document.TextContent;
            int p = 0, s = 0;
            while (p < now.Length && p < old.Length && now[p] == old[p]) p++;
            while (s < now.Length - p && s < old.Length - p && now[now.Length - 1 - s] == old[old.Length - 1 - s]) s++;
            string ins = Regex.Replace(now.Substring(p, now.Length - p - s), "(?<!\r)\n", "\r\n");
            if (document.TextEditorProperties.ConvertTabsToSpaces)
                ins = ins.Replace("\t", new string(' ', document.TextEditorProperties.TabIndent));
            pendingCaret = p + ins.Length;
            document.Replace(p, old.Length - p - s, ins);
        }

        private void Document_TextReplaced(object sender, DocumentEventArgs e)
        {
            int caret = pendingCaret;
            pendingCaret = -1;
            if (caret < 0) {
                caret = Math.Min(SelectionStart, document.TextLength + e.Length - e.Text.Length);
                if (caret > e.Offset)
                    caret = Math.Max(e.Offset, caret + e.Text.Length - e.Length);
            }
            updating = true;
            if (base.Text != document.TextContent)
                base.Text = document.TextContent;
            Select(Math.Min(caret, document.TextLength), 0);
            ScrollToCaret();
            updating = false;
            Caret.CheckPosition();
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            Caret.CheckPosition();
        }

        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            base.OnMouseUp(mevent);
            Caret.CheckPosition();
        }
    }

    public class Caret
    {
        private readonly TextArea textArea;
        private int lastOffset = -1;

        internal Caret(TextArea textArea) { this.textArea = textArea; }

        public event EventHandler PositionChanged;

        public int Offset { get { return Math.Min(textArea.SelectionStart, textArea.Document.TextLength); } }

        public Point Position
        {
            get { return textArea.Document.OffsetToPosition(Offset); }
            set { textArea.Select(textArea.Document.PositionToOffset(value), 0); CheckPosition(); }
        }

        public int Line
        {
            get { return Position.Y; }
            set { Position = new Point(Column, value); }
        }

        public int Column
        {
            get { return Position.X; }
            set { Position = new Point(value, Line); }
        }

        /// <summary>Caret position in pixels inside the text area.</summary>
        public Point ScreenPosition
        {
            get {
                Size ch = TextRenderer.MeasureText("M", textArea.Font);
                // This ignores scrolling and the width of tabs, which the library's caret takes
                // into account.
                return new Point(Column * ch.Width, Line * textArea.Font.Height);
            }
        }

        internal void CheckPosition()
        {
            int offset = Offset;
            if (offset == lastOffset)
                return;
            lastOffset = offset;
            if (PositionChanged != null)
                PositionChanged(this, EventArgs.Empty);
        }
    }

    public class SelectionManager
    {
        private readonly TextArea textArea;

        internal SelectionManager(TextArea textArea) { this.textArea = textArea; }

        public bool HasSomethingSelected { get { return textArea.SelectedText.Length > 0; } }
        public string SelectedText { get { return textArea.SelectedText; } }

        public List<ISelection> SelectionCollection
        {
            get {
                List<ISelection> list = new List<ISelection>();
                if (HasSomethingSelected) {
                    IDocument doc = textArea.Document;
                    int start = textArea.SelectionStart;
                    list.Add(new DefaultSelection(doc, doc.OffsetToPosition(start), doc.OffsetToPosition(start + SelectedText.Length)));
                }
                return list;
            }
        }

        public void SetSelection(Point startPosition, Point endPosition)
        {
            int start = textArea.Document.PositionToOffset(startPosition);
            textArea.Select(start, textArea.Document.PositionToOffset(endPosition) - start);
        }

        public void ClearSelection() { textArea.Select(textArea.SelectionStart, 0); }

        public void RemoveSelectedText()
        {
            if (HasSomethingSelected)
                textArea.Document.Remove(textArea.SelectionStart, SelectedText.Length);
        }
    }

    public class TextAreaClipboardHandler
    {
        private readonly TextArea textArea;

        internal TextAreaClipboardHandler(TextArea textArea) { this.textArea = textArea; }

        public void Cut(object sender, EventArgs e)
        {
            Copy(sender, e);
            textArea.SelectionManager.RemoveSelectedText();
        }

        public void Copy(object sender, EventArgs e)
        {
            if (textArea.SelectionManager.HasSomethingSelected)
                Clipboard.SetText(textArea.SelectedText);
        }

        public void Paste(object sender, EventArgs e)
        {
            if (Clipboard.ContainsText())
                textArea.InsertString(Clipboard.GetText());
        }

        public void Delete(object sender, EventArgs e)
        {
            if (textArea.SelectionManager.HasSomethingSelected) {
                textArea.SelectionManager.RemoveSelectedText();
            } else if (textArea.Caret.Offset < textArea.Document.TextLength) {
                int offset = textArea.Caret.Offset;
                bool crlf = textArea.Document.TextLength > offset + 1 && textArea.Document.GetText(offset, 2) == "\r\n";
                textArea.Document.Remove(offset, crlf ? 2 : 1);
            }
        }

        public void SelectAll(object sender, EventArgs e) { textArea.SelectAll(); }
    }

    public delegate void MarginMouseEventHandler(AbstractMargin sender, Point mousepos, MouseButtons mouseButtons);

    public abstract class AbstractMargin
    {
        protected AbstractMargin(TextArea textArea) { TextArea = textArea; }

        public TextArea TextArea { get; private set; }

        public event MarginMouseEventHandler MouseDown;

        internal void RaiseMouseDown(Point mousepos, MouseButtons mouseButtons)
        {
            if (MouseDown != null)
                MouseDown(this, mousepos, mouseButtons);
        }
    }

    /// <summary>The bar left of the text that shows bookmarks and marked lines.</summary>
    public class IconBarMargin : AbstractMargin
    {
        public IconBarMargin(TextArea textArea) : base(textArea) { }
    }
}

namespace ICSharpCode.TextEditor.Actions
{
    /// <summary>SharpDevelop's editor action contract; the callers only import the namespace.</summary>
    public interface IEditAction { }
}

namespace ICSharpCode.TextEditor.Gui.CompletionWindow
{
    /// <summary>SharpDevelop's completion entry contract; the callers only import the namespace.</summary>
    public interface ICompletionData { }
}
