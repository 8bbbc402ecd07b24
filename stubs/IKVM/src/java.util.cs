// Stand-in for IKVM.OpenJDK's java.util, java.util.logging, java.text, java.nio, java.nio.file and java.security classes:
// only the members that com.sylavia.smcrypto calls, handing on to .NET.
using System;
using System.Collections.Generic;
using System.Linq;

namespace java.util
{
    public class Date : java.lang.Object
    {
        internal readonly DateTime Value;

        public Date()
        {
            Value = DateTime.Now;
        }
    }

    public static class Arrays
    {
        /// <summary>"[1, 2, 3]", or "null".</summary>
        public static string toString(byte[] a)
        {
            if (a == null)
                return "null";
            return "[" + string.Join(", ", a.Select(b => ((sbyte)b).ToString())) + "]";
        }
    }
}

namespace java.util.logging
{
    public class Level : java.lang.Object
    {
        public static readonly Level ALL = new Level("ALL", int.MinValue);
        public static readonly Level WARNING = new Level("WARNING", 900);

        private readonly string name;
        internal readonly int Value;

        private Level(string name, int value)
        {
            this.name = name;
            Value = value;
        }

        public string getName() => name;

        public override string toString() => name;
    }

    public class LogRecord : java.lang.Object
    {
        internal LogRecord(Level level, string message, string loggerName)
        {
            Level = level;
            Message = message;
            LoggerName = loggerName;
            Time = DateTime.Now;
        }

        internal Level Level { get; }
        internal string Message { get; }
        internal string LoggerName { get; }
        internal DateTime Time { get; }
    }

    public abstract class Formatter : java.lang.Object
    {
        public abstract string format(LogRecord record);
    }

    /// <summary>Two lines per record: time and logger name, then level and message.</summary>
    public class SimpleFormatter : Formatter
    {
        public override string format(LogRecord record)
        {
            return record.Time.ToString("MMM dd, yyyy h:mm:ss tt") + " " + record.LoggerName + Environment.NewLine
                + record.Level.getName() + ": " + record.Message + Environment.NewLine;
        }
    }

    public abstract class Handler : java.lang.Object
    {
        private Level level = Level.ALL;
        private Formatter formatter = new SimpleFormatter();

        public void setLevel(Level newLevel) => level = newLevel;

        public void setFormatter(Formatter newFormatter) => formatter = newFormatter;

        internal bool IsLoggable(LogRecord record) => record.Level.Value >= level.Value;

        internal Formatter Formatter => formatter;

        public abstract void publish(LogRecord record);
    }

    /// <summary>Writes records to standard error.</summary>
    public class ConsoleHandler : Handler
    {
        public override void publish(LogRecord record)
        {
            if (IsLoggable(record))
                Console.Error.Write(Formatter.format(record));
        }
    }

    public class Logger : java.lang.Object
    {
        private static readonly Dictionary<string, Logger> loggers = new Dictionary<string, Logger>();
        private static readonly Logger root = new Logger("");

        private readonly string name;
        private readonly List<Handler> handlers = new List<Handler>();
        private Level level;
        private bool useParentHandlers = true;

        private Logger(string name)
        {
            this.name = name;
            if (name.Length == 0)
            {
                level = Level.ALL;
                handlers.Add(new ConsoleHandler());
            }
        }

        /// <summary>The one logger of that name, made on first use.</summary>
        public static Logger getLogger(string name)
        {
            lock (loggers)
            {
                if (!loggers.TryGetValue(name, out Logger logger))
                {
                    logger = new Logger(name);
                    loggers[name] = logger;
                }
                return logger;
            }
        }

        public void setLevel(Level newLevel) => level = newLevel;

        public void addHandler(Handler handler)
        {
            lock (handlers)
                handlers.Add(handler);
        }

        public void setUseParentHandlers(bool useParentHandlers) => this.useParentHandlers = useParentHandlers;

        public void warning(string msg)
        {
            if (Level.WARNING.Value < (level ?? root.level).Value)
                return;
            LogRecord record = new LogRecord(Level.WARNING, msg, name);
            Handler[] targets;
            lock (handlers)
                targets = handlers.ToArray();
            if (useParentHandlers && this != root)
                targets = targets.Concat(root.handlers).ToArray();
            foreach (Handler handler in targets)
                handler.publish(record);
        }
    }
}

namespace java.text
{
    public abstract class DateFormat : java.lang.Object
    {
        public abstract string format(java.util.Date date);
    }

    /// <summary>Formats with the pattern's letters that Java and .NET share (yyyy, MM, dd, HH, mm, ss).</summary>
    public class SimpleDateFormat : DateFormat
    {
        private readonly string pattern;

        public SimpleDateFormat(string pattern)
        {
            this.pattern = pattern;
        }

        public override string format(java.util.Date date)
        {
            return date.Value.ToString(pattern);
        }
    }
}

namespace java.nio
{
    public class ByteBuffer : java.lang.Object
    {
        private readonly byte[] hb;

        private ByteBuffer(int capacity)
        {
            hb = new byte[capacity];
        }

        public static ByteBuffer allocate(int capacity) => new ByteBuffer(capacity);

        public byte[] array() => hb;

        /// <summary>A big-endian int view over the same bytes.</summary>
        public IntBuffer asIntBuffer() => new IntBuffer(hb);
    }

    public class IntBuffer : java.lang.Object
    {
        private readonly byte[] bytes;
        private int position;

        internal IntBuffer(byte[] bytes)
        {
            this.bytes = bytes;
        }

        public IntBuffer put(int[] src)
        {
            if (src.Length > bytes.Length / 4 - position)
                throw new InvalidOperationException("BufferOverflowException");
            foreach (int v in src)
            {
                int o = position++ * 4;
                bytes[o] = (byte)(v >> 24);
                bytes[o + 1] = (byte)(v >> 16);
                bytes[o + 2] = (byte)(v >> 8);
                bytes[o + 3] = (byte)v;
            }
            return this;
        }
    }
}

namespace java.nio.file
{
    public static class Files
    {
        /// <summary>Creates a new empty directory prefix + random number in the temp folder.</summary>
        public static Path createTempDirectory(string prefix, java.nio.file.attribute.FileAttribute[] attrs)
        {
            java.io.File file = java.io.File.createTempFile(prefix, "", null);
            file.delete();
            file.mkdir();
            return new Path(file);
        }
    }

    public class Path : java.lang.Object
    {
        private readonly java.io.File file;

        internal Path(java.io.File file)
        {
            this.file = file;
        }

        public java.io.File toFile() => file;
    }
}

namespace java.nio.file.attribute
{
    public class FileAttribute : java.lang.Object
    {
    }
}

namespace java.nio.charset
{
    public class Charset : java.lang.Object
    {
        internal readonly System.Text.Encoding Encoding;

        private Charset(System.Text.Encoding encoding)
        {
            Encoding = encoding;
        }

        public static Charset forName(string charsetName)
        {
            try
            {
                return new Charset(System.Text.Encoding.GetEncoding(charsetName));
            }
            catch (ArgumentException)
            {
                throw new java.lang.IllegalArgumentException(charsetName);
            }
        }

        /// <summary>The encoding of a charset name, as String.getBytes(String) needs it.</summary>
        internal static System.Text.Encoding lookup(string charsetName)
        {
            try
            {
                return System.Text.Encoding.GetEncoding(charsetName);
            }
            catch (ArgumentException)
            {
                throw new java.io.UnsupportedEncodingException(charsetName);
            }
        }
    }
}

namespace java.security
{
    /// <summary>A cryptographically strong random source.</summary>
    public class SecureRandom : java.lang.Object
    {
        private readonly System.Security.Cryptography.RandomNumberGenerator rng = System.Security.Cryptography.RandomNumberGenerator.Create();
    }
}
