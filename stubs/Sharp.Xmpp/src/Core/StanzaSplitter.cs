// Stands in for the missing library Sharp.Xmpp: cuts the incoming XML stream into whole
// top-level elements, each handed on as its own raw text (as read from the wire).
using System;
using System.Collections.Generic;
using System.Text;

namespace Sharp.Xmpp.Core
{
    internal class StanzaSplitter
    {
        private readonly StringBuilder _element = new StringBuilder();
        private readonly StringBuilder _tag = new StringBuilder();
        private readonly Queue<string> _ready = new Queue<string>();
        private int _depth;
        private bool _inTag;
        private char _quote;

        /// <summary>The server sent &lt;/stream:stream&gt;.</summary>
        public bool StreamClosed { get; private set; }

        public int Count
        {
            get { return _ready.Count; }
        }

        public string Dequeue()
        {
            return _ready.Dequeue();
        }

        public void Feed(char[] chars, int count)
        {
            for (int i = 0; i < count; i++)
            {
                Feed(chars[i]);
            }
        }

        private void Feed(char ch)
        {
            if (!_inTag)
            {
                if (ch == '<')
                {
                    _inTag = true;
                    _quote = '\0';
                    _tag.Clear();
                    _tag.Append(ch);
                }
                else if (_depth > 0)
                {
                    _element.Append(ch);
                }
                return;
            }
            _tag.Append(ch);
            // Comments and CDATA sections run to their own terminators; quotes mean nothing there.
            if (StartsWith(_tag, "<!--"))
            {
                if (_tag.Length > 6 && EndsWith(_tag, "-->")) FinishMarkup();
                return;
            }
            if (StartsWith(_tag, "<![CDATA["))
            {
                if (_tag.Length > 11 && EndsWith(_tag, "]]>")) FinishMarkup();
                return;
            }
            if (_quote != '\0')
            {
                if (ch == _quote) _quote = '\0';
                return;
            }
            if (ch == '"' || ch == '\'')
            {
                if (!StartsWith(_tag, "<!-") && !StartsWith(_tag, "<![")) _quote = ch;
                return;
            }
            if (ch != '>')
            {
                return;
            }
            _inTag = false;
            string tag = _tag.ToString();
            if (tag.StartsWith("<?") || tag.StartsWith("<!"))
            {
                FinishMarkup();
                return;
            }
            bool isEnd = tag.StartsWith("</");
            bool isEmpty = tag.EndsWith("/>");
            if (_depth == 0)
            {
                string name = TagName(tag);
                if (name == "stream:stream")
                {
                    if (isEnd) StreamClosed = true;
                    return;
                }
                if (isEnd)
                {
                    return;
                }
                _element.Clear();
                _element.Append(tag);
                if (isEmpty) _ready.Enqueue(_element.ToString());
                else _depth = 1;
                return;
            }
            _element.Append(tag);
            if (isEnd)
            {
                _depth--;
                if (_depth == 0) _ready.Enqueue(_element.ToString());
            }
            else if (!isEmpty)
            {
                _depth++;
            }
        }

        private void FinishMarkup()
        {
            _inTag = false;
            if (_depth > 0) _element.Append(_tag.ToString());
        }

        private static string TagName(string tag)
        {
            int start = tag.StartsWith("</") ? 2 : 1;
            int end = start;
            while (end < tag.Length && !char.IsWhiteSpace(tag[end]) && tag[end] != '>' && tag[end] != '/') end++;
            return tag.Substring(start, end - start);
        }

        private static bool StartsWith(StringBuilder sb, string s)
        {
            if (sb.Length < s.Length) return false;
            for (int i = 0; i < s.Length; i++) if (sb[i] != s[i]) return false;
            return true;
        }

        private static bool EndsWith(StringBuilder sb, string s)
        {
            if (sb.Length < s.Length) return false;
            for (int i = 0; i < s.Length; i++) if (sb[sb.Length - s.Length + i] != s[i]) return false;
            return true;
        }
    }
}
