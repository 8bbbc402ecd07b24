// Stand-in for Xilium.CefGlue's process messages: a named message with a list of string arguments,
// written as one line when it crosses between the browser process and the render process.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Xilium.CefGlue
{
    public enum CefProcessId
    {
        Browser = 0,
        Renderer = 1,
    }

    public sealed class CefListValue
    {
        private readonly List<string> _values = new List<string>();

        public int Count { get { return _values.Count; } }

        public string GetString(int index)
        {
            return index < _values.Count ? _values[index] : null;
        }

        public bool SetString(int index, string value)
        {
            while (_values.Count <= index) _values.Add(null);
            _values[index] = value;
            return true;
        }
    }

    public sealed class CefProcessMessage : IDisposable
    {
        private CefProcessMessage(string name)
        {
            Name = name;
            Arguments = new CefListValue();
        }

        public string Name { get; private set; }

        public CefListValue Arguments { get; private set; }

        public static CefProcessMessage Create(string name)
        {
            return new CefProcessMessage(name);
        }

        public void Dispose()
        {
        }

        // One line: the name and each argument, base64 of UTF-8, separated by spaces ("-" for a null argument).
        internal string ToLine()
        {
            var parts = new List<string> { Encode(Name) };
            for (int i = 0; i < Arguments.Count; i++) parts.Add(Encode(Arguments.GetString(i)));
            return string.Join(" ", parts);
        }

        internal static CefProcessMessage FromLine(string line)
        {
            var parts = line.Split(' ').Select(Decode).ToArray();
            var message = new CefProcessMessage(parts[0]);
            for (int i = 1; i < parts.Length; i++) message.Arguments.SetString(i - 1, parts[i]);
            return message;
        }

        private static string Encode(string s)
        {
            return s == null ? "-" : Convert.ToBase64String(Encoding.UTF8.GetBytes(s));
        }

        private static string Decode(string s)
        {
            return s == "-" ? null : Encoding.UTF8.GetString(Convert.FromBase64String(s));
        }
    }
}
