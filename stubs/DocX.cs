// Stand-in for the DocX library (namespace Novacode), which NuGet does not serve. It holds only
// the members FormListaPlati calls and hands the work to NPOI's XWPF: load a .docx, replace text
// in its paragraphs, give each paragraph's text back.
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using NPOI.XWPF.UserModel;

namespace Novacode
{
    public enum MatchFormattingOptions
    {
        ExactMatch,
        SubsetMatch
    }

    public class Paragraph
    {
        private readonly XWPFParagraph paragraph;

        internal Paragraph(XWPFParagraph paragraph)
        {
            this.paragraph = paragraph;
        }

        public string Text
        {
            get { return paragraph.Text; }
        }
    }

    public class DocX
    {
        private readonly XWPFDocument document;

        private DocX(XWPFDocument document)
        {
            this.document = document;
        }

        public static DocX Load(string filename)
        {
            using (FileStream stream = File.OpenRead(filename))
            {
                return new DocX(new XWPFDocument(stream));
            }
        }

        public List<Paragraph> Paragraphs
        {
            get
            {
                List<Paragraph> list = new List<Paragraph>();
                foreach (XWPFParagraph p in document.Paragraphs)
                {
                    list.Add(new Paragraph(p));
                }
                return list;
            }
        }

        /// <summary>
        /// Replaces searchValue in every paragraph; a paragraph that changes keeps the formatting
        /// of its first run. The formatting arguments are not used.
        /// </summary>
        public void ReplaceText(string searchValue, string newValue, bool trackChanges, RegexOptions options,
            object newFormatting, object matchFormatting, MatchFormattingOptions fo)
        {
            string pattern = Regex.Escape(searchValue);
            foreach (XWPFParagraph p in document.Paragraphs)
            {
                string text = p.Text;
                if (p.Runs.Count == 0 || !Regex.IsMatch(text, pattern, options))
                {
                    continue;
                }
                string replaced = Regex.Replace(text, pattern, newValue.Replace("$", "$$"), options);
                for (int i = p.Runs.Count - 1; i > 0; i--)
                {
                    p.RemoveRun(i);
                }
                p.Runs[0].SetText(replaced, 0);
            }
        }
    }
}
