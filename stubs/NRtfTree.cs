// Stand-in for the NRtfTree library (namespace Net.Sgoliver.NRtfTree.Util), which NuGet does not
// serve. It holds only the members FormListaPlati calls and writes a plain RTF file of the text
// it is given, escaped as RTF needs, one paragraph a line.
using System.IO;
using System.Text;

namespace Net.Sgoliver.NRtfTree.Util
{
    public class RtfDocument
    {
        private readonly StreamWriter writer;

        public RtfDocument(string path)
        {
            writer = new StreamWriter(path, false, Encoding.ASCII);
            writer.Write("{\\rtf1\\ansi\\deff0{\\fonttbl{\\f0 Arial;}}\\f0\\fs20 ");
        }

        public void AddText(string text)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in text)
            {
                if (c == '\\' || c == '{' || c == '}')
                    sb.Append('\\').Append(c);
                else if (c == '\n')
                    sb.Append("\\par\r\n");
                else if (c == '\r')
                    continue;
                else if (c == '\t')
                    sb.Append("\\tab ");
                else if (c > 127)
                    sb.Append("\\u").Append((short)c).Append('?');
                else
                    sb.Append(c);
            }
            writer.Write(sb.ToString());
        }

        public void Close()
        {
            writer.Write("}");
            writer.Close();
        }
    }
}
