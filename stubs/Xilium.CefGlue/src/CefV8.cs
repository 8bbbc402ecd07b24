// Stand-in for Xilium.CefGlue's V8 script objects: the page's script context is a Jint engine,
// whose global object offers the functions the code looks up (eval).
using System;
using Jint;
using Jint.Runtime;

namespace Xilium.CefGlue
{
    public sealed class CefV8Context
    {
        internal readonly Engine Engine = new Engine();

        public bool Enter() { return true; }

        public bool Exit() { return true; }

        /// <summary>Runs a loaded page's scripts; an error in them stops only the page's own script, as in a browser.</summary>
        internal void RunPageScripts(string scripts)
        {
            try
            {
                Engine.Execute(scripts);
            }
            catch (Exception)
            {
            }
        }

        public CefV8Value GetGlobal()
        {
            return new CefV8Value(this, null, null);
        }
    }

    public sealed class CefV8Exception
    {
        internal CefV8Exception(string message, int lineNumber)
        {
            Message = message;
            LineNumber = lineNumber;
        }

        public string Message { get; private set; }

        public int LineNumber { get; private set; }
    }

    public sealed class CefV8Value
    {
        private readonly CefV8Context _context;
        private readonly string _functionName;
        private readonly string _string;
        private CefV8Exception _exception;

        internal CefV8Value(CefV8Context context, string functionName, string value)
        {
            _context = context;
            _functionName = functionName;
            _string = value;
        }

        public bool HasException { get { return _exception != null; } }

        public static CefV8Value CreateString(string value)
        {
            return new CefV8Value(null, null, value);
        }

        public CefV8Value GetValue(string key)
        {
            return new CefV8Value(_context, key, null);
        }

        public string GetStringValue()
        {
            return _string;
        }

        public CefV8Exception GetException()
        {
            return _exception;
        }

        public CefV8Value ExecuteFunctionWithContext(CefV8Context context, CefV8Value obj, CefV8Value[] arguments)
        {
            _exception = null;
            if (_functionName != "eval")
            {
                _exception = new CefV8Exception(_functionName + " is not a function", 0);
                return null;
            }
            try
            {
                var value = context.Engine.Evaluate(arguments[0].GetStringValue());
                return CreateString(value.IsUndefined() ? null : value.ToString());
            }
            catch (JavaScriptException ex)
            {
                _exception = new CefV8Exception(ex.Message, ex.Location.Start.Line);
            }
            catch (Exception ex)
            {
                _exception = new CefV8Exception(ex.Message, 0);
            }
            return null;
        }
    }
}
