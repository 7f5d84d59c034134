// Stand-in for the AvalonEdit text editor (ICSharpCode.AvalonEdit), which no registry here serves:
// only the members the client calls. A plain multi-line TextBox holds the text; the document
// splits that text into its real lines (offset and length of each, without the line break).
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using ICSharpCode.AvalonEdit.Document;
using ICSharpCode.AvalonEdit.Editing;

namespace ICSharpCode.AvalonEdit
{
    /// <summary>
    /// The editor control: Text, TextChanged, and the document of its text area.
    /// </summary>
    public class TextEditor : ContentControl
    {
        private readonly TextBox mBox = new TextBox
        {
            AcceptsReturn = true,
            AcceptsTab = true,
            VerticalScrollBarVisibility = ScrollBarVisibility.Auto,
            HorizontalScrollBarVisibility = ScrollBarVisibility.Auto
        };

        public TextEditor()
        {
            TextArea = new TextArea();
            Content = mBox;
            mBox.TextChanged += (s, e) =>
            {
                Document.Text = mBox.Text;
                EventHandler lHandler = TextChanged;
                if (lHandler != null)
                {
                    lHandler(this, EventArgs.Empty);
                }
            };
        }

        public TextArea TextArea { get; private set; }

        public TextDocument Document
        {
            get { return TextArea.Document; }
        }

        public string Text
        {
            get { return mBox.Text; }
            set { mBox.Text = value ?? string.Empty; }
        }

        public event EventHandler TextChanged;
    }
}

namespace ICSharpCode.AvalonEdit.Editing
{
    /// <summary>
    /// The editing area; holds the document.
    /// </summary>
    public class TextArea
    {
        public TextDocument Document { get; } = new TextDocument();
    }
}

namespace ICSharpCode.AvalonEdit.Document
{
    /// <summary>
    /// The text and its lines.
    /// </summary>
    public class TextDocument
    {
        private string mText = string.Empty;

        public string Text
        {
            get { return mText; }
            set { mText = value ?? string.Empty; }
        }

        /// <summary>
        /// The lines of the text; an empty text has one empty line, as has the end after a final
        /// line break.
        /// </summary>
        public IList<DocumentLine> Lines
        {
            get
            {
                List<DocumentLine> lLines = new List<DocumentLine>();
                int lStart = 0;
                for (int i = 0; i < mText.Length; i++)
                {
                    if (mText[i] == '\r' || mText[i] == '\n')
                    {
                        lLines.Add(new DocumentLine(lStart, i - lStart));
                        if (mText[i] == '\r' && i + 1 < mText.Length && mText[i + 1] == '\n')
                        {
                            i++;
                        }
                        lStart = i + 1;
                    }
                }
                lLines.Add(new DocumentLine(lStart, mText.Length - lStart));
                return lLines;
            }
        }

        public string GetText(int aOffset, int aLength)
        {
            return mText.Substring(aOffset, aLength);
        }
    }

    /// <summary>
    /// One line: where it starts in the text and how long it is, line break left out.
    /// </summary>
    public class DocumentLine
    {
        public DocumentLine(int aOffset, int aLength)
        {
            Offset = aOffset;
            Length = aLength;
        }

        public int Offset { get; private set; }

        public int Length { get; private set; }
    }
}
