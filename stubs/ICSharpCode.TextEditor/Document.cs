// Stand-in for ICSharpCode.TextEditor.Document (SharpDevelop 2.x): the document model the
// callers use - text, lines and words, replace with events, undo/redo, bookmarks, custom lines.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace ICSharpCode.TextEditor.Document
{
    public enum LineViewerStyle { None, FullRow }

    public delegate void DocumentEventHandler(object sender, DocumentEventArgs e);

    public class DocumentEventArgs : EventArgs
    {
        public DocumentEventArgs(IDocument document, int offset, int length, string text)
        {
            Document = document; Offset = offset; Length = length; Text = text;
        }
        public IDocument Document { get; private set; }
        public int Offset { get; private set; }
        public int Length { get; private set; }
        public string Text { get; private set; }
    }

    public interface ISegment
    {
        int Offset { get; }
        int Length { get; }
    }

    public interface IHighlightingStrategy
    {
        string Name { get; }
    }

    public class DefaultHighlightingStrategy : IHighlightingStrategy
    {
        public DefaultHighlightingStrategy(string name) { Name = name; }
        public string Name { get; private set; }
    }

    public static class HighlightingStrategyFactory
    {
        /// <summary>
        /// In this stub any name gives a new strategy with that name. The library instead looks the
        /// name up among the loaded highlighters and falls back to the default one.
        /// </summary>
        public static IHighlightingStrategy CreateHighlightingStrategy(string name)
        {
            return new DefaultHighlightingStrategy(name);
        }
    }

    public class DefaultTextEditorProperties
    {
        public bool IsIconBarVisible = true;
        public bool UseCustomLine;
        public bool ConvertTabsToSpaces;
        public LineViewerStyle LineViewerStyle;
        public int TabIndent = 4;
    }

    /// <summary>A word of a line: an identifier/number run, one blank or one other character.</summary>
    public class TextWord
    {
        internal TextWord(string word, int offset) { Word = word; Offset = offset; }
        public string Word { get; private set; }
        public int Offset { get; private set; }
        public int Length { get { return Word.Length; } }
        public bool IsWhiteSpace { get { return Word == " " || Word == "\t"; } }
    }

    public class LineSegment : ISegment
    {
        private readonly List<TextWord> words = new List<TextWord>();

        internal LineSegment(int lineNumber, int offset, string text, int delimiterLength)
        {
            LineNumber = lineNumber; Offset = offset; Length = text.Length; DelimiterLength = delimiterLength;
            int i = 0;
            // Here words are split by character class alone. The library splits a line by the
            // rules of its highlighting strategy and gives each word a colour.
            while (i < text.Length) {
                int j = i + 1;
                if (char.IsLetterOrDigit(text[i]) || text[i] == '_')
                    while (j < text.Length && (char.IsLetterOrDigit(text[j]) || text[j] == '_')) j++;
                words.Add(new TextWord(text.Substring(i, j - i), i));
                i = j;
            }
        }
        public int LineNumber { get; private set; }
        public int Offset { get; private set; }
        public int Length { get; private set; }
        public int DelimiterLength { get; private set; }
        public int TotalLength { get { return Length + DelimiterLength; } }
        public List<TextWord> Words { get { return words; } }

        /// <summary>The word that covers the given column, null past the end of the line.</summary>
        public TextWord GetWord(int column)
        {
            foreach (TextWord w in words)
                if (column < w.Offset + w.Length) return w;
            return null;
        }
    }

    public class Bookmark
    {
        public Bookmark(IDocument document, int lineNumber, bool isEnabled)
        {
            Document = document; LineNumber = lineNumber; IsEnabled = isEnabled;
        }
        public IDocument Document { get; private set; }
        public int LineNumber { get; set; }
        public bool IsEnabled { get; set; }
    }

    public class BookmarkManager
    {
        private readonly List<Bookmark> marks = new List<Bookmark>();
        public List<Bookmark> Marks { get { return marks; } }
        public void AddMark(Bookmark mark) { marks.Add(mark); }
        public void RemoveMark(Bookmark mark) { marks.Remove(mark); }
        public void Clear() { marks.Clear(); }
    }

    public class CustomLine
    {
        public CustomLine(int lineNr, Color color, bool readOnly) { StartLineNr = EndLineNr = lineNr; Color = color; ReadOnly = readOnly; }
        public int StartLineNr, EndLineNr;
        public Color Color;
        public bool ReadOnly;
    }

    public class CustomLineManager
    {
        private readonly List<CustomLine> lines = new List<CustomLine>();
        public List<CustomLine> CustomLines { get { return lines; } }
        public void AddCustomLine(int lineNr, Color customColor, bool readOnly) { lines.Add(new CustomLine(lineNr, customColor, readOnly)); }
        public void Clear() { lines.Clear(); }
    }

    /// <summary>Undo/redo of document replacements, one step per replace.</summary>
    public class UndoStack
    {
        private class Op { public int Offset; public string Old, New; }
        private readonly Stack<Op> undo = new Stack<Op>(), redo = new Stack<Op>();
        private readonly DefaultDocument document;
        internal UndoStack(DefaultDocument document) { this.document = document; }

        public bool CanUndo { get { return undo.Count > 0; } }
        public bool CanRedo { get { return redo.Count > 0; } }

        internal void Push(int offset, string oldText, string newText)
        {
            undo.Push(new Op { Offset = offset, Old = oldText, New = newText });
            redo.Clear();
        }

        public void ClearAll() { undo.Clear(); redo.Clear(); }

        public void Undo()
        {
            if (!CanUndo) return;
            Op op = undo.Pop();
            redo.Push(op);
            document.Change(op.Offset, op.New.Length, op.Old, false);
        }

        public void Redo()
        {
            if (!CanRedo) return;
            Op op = redo.Pop();
            undo.Push(op);
            document.Change(op.Offset, op.Old.Length, op.New, false);
        }
    }

    public interface IDocument
    {
        string TextContent { get; set; }
        int TextLength { get; }
        int TotalNumberOfLines { get; }
        BookmarkManager BookmarkManager { get; }
        UndoStack UndoStack { get; }
        CustomLineManager CustomLineManager { get; }
        DefaultTextEditorProperties TextEditorProperties { get; set; }
        IHighlightingStrategy HighlightingStrategy { get; set; }
        string GetText(int offset, int length);
        string GetText(ISegment segment);
        LineSegment GetLineSegment(int lineNumber);
        int GetLineNumberForOffset(int offset);
        Point OffsetToPosition(int offset);
        int PositionToOffset(Point p);
        void Insert(int offset, string text);
        void Remove(int offset, int length);
        void Replace(int offset, int length, string text);
        event DocumentEventHandler DocumentAboutToBeChanged;
        event DocumentEventHandler DocumentChanged;
    }

    public class DefaultDocument : IDocument
    {
        private string text = "";
        private readonly BookmarkManager bookmarkManager = new BookmarkManager();
        private readonly CustomLineManager customLineManager = new CustomLineManager();
        private readonly UndoStack undoStack;

        public DefaultDocument()
        {
            undoStack = new UndoStack(this);
            TextEditorProperties = new DefaultTextEditorProperties();
        }

        public event DocumentEventHandler DocumentAboutToBeChanged;
        public event DocumentEventHandler DocumentChanged;
        /// <summary>Raised after the text changed and before DocumentChanged, for the view.</summary>
        internal event DocumentEventHandler TextReplaced;

        public BookmarkManager BookmarkManager { get { return bookmarkManager; } }
        public UndoStack UndoStack { get { return undoStack; } }
        public CustomLineManager CustomLineManager { get { return customLineManager; } }
        public DefaultTextEditorProperties TextEditorProperties { get; set; }
        public IHighlightingStrategy HighlightingStrategy { get; set; }

        public string TextContent
        {
            get { return text; }
            set { Change(0, text.Length, value ?? "", false); undoStack.ClearAll(); }
        }

        public int TextLength { get { return text.Length; } }

        public int TotalNumberOfLines
        {
            get {
                int n = 1;
                foreach (char c in text) if (c == '\n') n++;
                return n;
            }
        }

        public string GetText(int offset, int length) { return text.Substring(offset, length); }

        public string GetText(ISegment segment) { return GetText(segment.Offset, segment.Length); }

        public LineSegment GetLineSegment(int lineNumber)
        {
            if (lineNumber < 0 || lineNumber >= TotalNumberOfLines)
                throw new ArgumentOutOfRangeException("lineNumber");
            int start = 0;
            for (int line = 0; ; line++) {
                int nl = text.IndexOf('\n', start);
                int end = nl < 0 ? text.Length : nl;
                int delim = nl < 0 ? 0 : 1;
                if (end > start && text[end - 1] == '\r') { end--; delim++; }
                if (line == lineNumber)
                    return new LineSegment(line, start, text.Substring(start, end - start), delim);
                start = nl + 1;
            }
        }

        public int GetLineNumberForOffset(int offset)
        {
            int n = 0;
            for (int i = 0; i < offset && i < text.Length; i++) if (text[i] == '\n') n++;
            return n;
        }

        public Point OffsetToPosition(int offset)
        {
            int line = GetLineNumberForOffset(offset);
            return new Point(offset - GetLineSegment(line).Offset, line);
        }

        /// <summary>Column is clamped to the line, line to the document.</summary>
        public int PositionToOffset(Point p)
        {
            LineSegment seg = GetLineSegment(Math.Max(0, Math.Min(p.Y, TotalNumberOfLines - 1)));
            return seg.Offset + Math.Max(0, Math.Min(p.X, seg.Length));
        }

        public void Insert(int offset, string text) { Replace(offset, 0, text); }

        public void Remove(int offset, int length) { Replace(offset, length, ""); }

        public void Replace(int offset, int length, string text) { Change(offset, length, text ?? "", true); }

        internal void Change(int offset, int length, string newText, bool record)
        {
            string oldText = text.Substring(offset, length);
            DocumentEventArgs e = new DocumentEventArgs(this, offset, length, newText);
            if (DocumentAboutToBeChanged != null) DocumentAboutToBeChanged(this, e);
            int line = GetLineNumberForOffset(offset);
            int delta = Count(newText) - Count(oldText);
            text = text.Substring(0, offset) + newText + text.Substring(offset + length);
            if (record) undoStack.Push(offset, oldText, newText);
            // Bookmarks below the change follow their lines.
            foreach (Bookmark m in bookmarkManager.Marks)
                if (m.LineNumber > line) m.LineNumber = Math.Max(line, m.LineNumber + delta);
            if (TextReplaced != null) TextReplaced(this, e);
            if (DocumentChanged != null) DocumentChanged(this, e);
        }

        private static int Count(string s)
        {
            int n = 0;
            foreach (char c in s) if (c == '\n') n++;
            return n;
        }
    }

    public interface ISelection
    {
        Point StartPosition { get; }
        Point EndPosition { get; }
        int Offset { get; }
        int Length { get; }
        string SelectedText { get; }
    }

    public class DefaultSelection : ISelection
    {
        private readonly IDocument document;
        public DefaultSelection(IDocument document, Point startPosition, Point endPosition)
        {
            this.document = document; StartPosition = startPosition; EndPosition = endPosition;
        }
        public Point StartPosition { get; private set; }
        public Point EndPosition { get; private set; }
        public int Offset { get { return document.PositionToOffset(StartPosition); } }
        public int Length { get { return document.PositionToOffset(EndPosition) - Offset; } }
        public string SelectedText { get { return document.GetText(Offset, Length); } }
    }
}
