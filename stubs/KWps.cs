// Stand-in for WPS's automation server (ProgID KWps.Application, COM on Windows), which is not here:
// documents are plain text files, a page break is a form feed "\f". Only what the merge and Dispose call.
using System.IO;
using System.Text;

namespace KWps
{
    public class Application
    {
        public Documents Documents { get; }

        public Selection Selection { get; } = new Selection();

        public Application()
        {
            Documents = new Documents(this);
        }

        /// <summary>
        /// Both Quit overloads do nothing, whereas the real application ends its process.
        /// </summary>
        public void Quit()
        {
        }

        public void Quit(ref object saveChanges, ref object originalFormat, ref object routeDocument)
        {
        }
    }

    public class Documents
    {
        private readonly Application app;

        internal Documents(Application app)
        {
            this.app = app;
        }

        public Document Open(ref object fileName, ref object a2, ref object a3, ref object a4, ref object a5,
            ref object a6, ref object a7, ref object a8, ref object a9, ref object a10, ref object a11,
            ref object a12, ref object a13, ref object a14, ref object a15, ref object a16)
        {
            return new Document(app, File.ReadAllText((string)fileName));
        }
    }

    public class Document
    {
        private readonly Application app;

        internal readonly StringBuilder Text;

        public bool SpellingChecked { get; set; }

        public bool ShowSpellingErrors { get; set; }

        internal Document(Application app, string text)
        {
            this.app = app;
            Text = new StringBuilder(text);
        }

        public void Activate()
        {
            app.Selection.Document = this;
        }

        public void SaveAs(ref object fileName, ref object a2, ref object a3, ref object a4, ref object a5,
            ref object a6, ref object a7, ref object a8, ref object a9, ref object a10, ref object a11,
            ref object a12, ref object a13, ref object a14, ref object a15, ref object a16)
        {
            File.WriteAllText((string)fileName, Text.ToString());
        }
    }

    public class Selection
    {
        internal Document Document;

        private int caret;

        /// <summary>
        /// The caret goes to the text's end whatever unit and extend hold; the real EndKey honours
        /// them.
        /// </summary>
        public void EndKey(ref object unit, ref object extend)
        {
            caret = Document.Text.Length;
        }

        public void TypeBackspace()
        {
            if (caret > 0)
            {
                Document.Text.Remove(--caret, 1);
            }
        }

        /// <summary>
        /// A form feed is inserted whatever type is passed, where the real InsertBreak inserts the
        /// break kind given.
        /// </summary>
        public void InsertBreak(object type)
        {
            Insert("\f");
        }

        public void InsertFile(string fileName, ref object range, ref object confirmConversions, ref object link, ref object attachment)
        {
            Insert(File.ReadAllText(fileName));
        }

        private void Insert(string text)
        {
            Document.Text.Insert(caret, text);
            caret += text.Length;
        }
    }
}
