using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace Wup.Jce
{
    /// <summary>
    /// Writes a readable dump of a struct for logs: one "name: value" line per field, indented one
    /// tab per nesting level, with nested structs, lists and maps opened on their own lines.
    /// </summary>
    public class JceDisplayer
    {
        private readonly StringBuilder _sb;
        private readonly int _level;

        public JceDisplayer(StringBuilder sb, int level)
        {
            _sb = sb;
            _level = level;
        }

        public JceDisplayer Display<T>(T o, string fieldName)
        {
            switch (o)
            {
                case null:
                    Line(fieldName, "null");
                    break;
                case string s:
                    Line(fieldName, s);
                    break;
                case bool b:
                    Line(fieldName, b ? "T" : "F");
                    break;
                case JceStruct st:
                    Line(fieldName, "{");
                    st.Display(_sb, _level + 1);
                    Line(null, "}");
                    break;
                case byte[] bytes:
                    DisplayList(bytes, fieldName);
                    break;
                case IDictionary map:
                    Line(fieldName, map.Count + ", {");
                    var inner = new JceDisplayer(_sb, _level + 1);
                    var entry = new JceDisplayer(_sb, _level + 2);
                    foreach (DictionaryEntry e in map)
                    {
                        inner.Line(null, "(");
                        entry.Display(e.Key, null);
                        entry.Display(e.Value, null);
                        inner.Line(null, ")");
                    }
                    Line(null, "}");
                    break;
                case ICollection list:
                    DisplayList(list, fieldName);
                    break;
                default:
                    Line(fieldName, o.ToString());
                    break;
            }
            return this;
        }

        public JceDisplayer Display<T>(List<T> list, string fieldName)
        {
            return Display((object)list, fieldName);
        }

        public JceDisplayer Display<TK, TV>(Dictionary<TK, TV> map, string fieldName)
        {
            return Display((object)map, fieldName);
        }

        private void DisplayList(ICollection list, string fieldName)
        {
            Line(fieldName, list.Count + ", [");
            var inner = new JceDisplayer(_sb, _level + 1);
            foreach (object item in list)
            {
                inner.Display(item, null);
            }
            Line(null, "]");
        }

        private void Line(string fieldName, string value)
        {
            _sb.Append('\t', _level);
            if (!string.IsNullOrEmpty(fieldName))
            {
                _sb.Append(fieldName).Append(": ");
            }
            _sb.Append(value).Append('\n');
        }
    }
}
