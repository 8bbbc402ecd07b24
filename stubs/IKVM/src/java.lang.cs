// Stand-in for IKVM.OpenJDK.Core's java.lang classes: only the members that com.sylavia.smcrypto calls, handing on to .NET.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using global::System.Text.RegularExpressions;

namespace java.lang
{
    public class Object
    {
        public virtual string toString()
        {
            return Class.of(GetType()).getName() + "@" + GetHashCode().ToString("x");
        }

        public override string ToString()
        {
            return toString();
        }

        public static Class instancehelper_getClass(object obj)
        {
            return Class.of(obj.GetType());
        }
    }

    public sealed class Class : Object
    {
        private readonly Type type;

        private Class(Type type)
        {
            this.type = type;
        }

        internal static Class of(Type type)
        {
            return new Class(type);
        }

        internal Type Type => type;

        public static implicit operator Class(Type type)
        {
            return type == null ? null : new Class(type);
        }

        public string getName()
        {
            return type.FullName.Replace('+', '$');
        }

        public string getSimpleName()
        {
            return type.Name;
        }

        /// <summary>A resource of the class's assembly; a leading "/" names it from the root. Null when there is none.</summary>
        public java.io.InputStream getResourceAsStream(string name)
        {
            global::System.IO.Stream stream = type.Assembly.GetManifestResourceStream(name.TrimStart('/'));
            return stream == null ? null : new java.io.InputStream.Wrapper(stream);
        }

        public override string toString()
        {
            return (type.IsInterface ? "interface " : "class ") + getName();
        }
    }

    [Serializable]
    public abstract class Enum : Object
    {
        private readonly string enumName;
        private readonly int enumOrdinal;

        protected Enum(string name, int ordinal)
        {
            enumName = name;
            enumOrdinal = ordinal;
        }

        public string name()
        {
            return enumName;
        }

        public int ordinal()
        {
            return enumOrdinal;
        }

        public override string toString()
        {
            return enumName;
        }

        public static Enum valueOf(Class enumType, string name)
        {
            if (name == null)
                throw new NullPointerException("Name is null");
            Enum constant = enumType.Type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
                .Where(f => f.FieldType == enumType.Type)
                .Select(f => (Enum)f.GetValue(null))
                .FirstOrDefault(e => e != null && e.enumName == name);
            if (constant == null)
                throw new IllegalArgumentException("No enum constant " + enumType.getName() + "." + name);
            return constant;
        }
    }

    /// <summary>java.lang.String is System.String under IKVM; its instance methods are called through these helpers.</summary>
    public static class String
    {
        public static int instancehelper_length(string s) => s.Length;

        public static char instancehelper_charAt(string s, int index) => s[index];

        public static string instancehelper_substring(string s, int begin) => s.Substring(begin);

        public static string instancehelper_substring(string s, int begin, int end) => s.Substring(begin, end - begin);

        public static string instancehelper_toUpperCase(string s) => s.ToUpper(CultureInfo.CurrentCulture);

        public static char[] instancehelper_toCharArray(string s) => s.ToCharArray();

        public static int instancehelper_indexOf(string s, int ch) => s.IndexOf((char)ch);

        public static bool instancehelper_equals(string s, object other) => other is string o && s == o;

        public static bool instancehelper_equalsIgnoreCase(string s, string other) => other != null && string.Equals(s, other, StringComparison.OrdinalIgnoreCase);

        /// <summary>Splits around the regex; trailing empty strings are dropped, as Java does.</summary>
        public static string[] instancehelper_split(string s, string regex)
        {
            string[] parts = Regex.Split(s, regex);
            int count = parts.Length;
            while (count > 0 && parts[count - 1].Length == 0)
                count--;
            return count == 0 && s.Length == 0 ? new[] { s } : parts.Take(count).ToArray();
        }

        /// <summary>Encodes with the default charset (UTF-8 here).</summary>
        public static byte[] instancehelper_getBytes(string s) => global::System.Text.Encoding.UTF8.GetBytes(s);

        public static byte[] instancehelper_getBytes(string s, string charsetName) => nio.charset.Charset.lookup(charsetName).GetBytes(s);

        public static byte[] instancehelper_getBytes(string s, nio.charset.Charset charset) => charset.Encoding.GetBytes(s);

        public static string newhelper(char[] value) => new string(value);

        public static string newhelper(byte[] bytes, string charsetName) => nio.charset.Charset.lookup(charsetName).GetString(bytes);

        public static string valueOf(char c) => c.ToString();

        /// <summary>Java's format for the conversions used here: %s, %d, %n and %%.</summary>
        public static string format(string format, object[] args)
        {
            int next = 0;
            return Regex.Replace(format, "%[sdn%]", m =>
            {
                switch (m.Value[1])
                {
                    case '%': return "%";
                    case 'n': return Environment.NewLine;
                    default:
                        object arg = args[next++];
                        return arg == null ? "null" : arg.ToString();
                }
            });
        }
    }

    public sealed class StringBuilder : Object
    {
        private readonly global::System.Text.StringBuilder builder;

        public StringBuilder()
        {
            builder = new global::System.Text.StringBuilder();
        }

        public StringBuilder(string str)
        {
            builder = new global::System.Text.StringBuilder(str);
        }

        public StringBuilder append(string str)
        {
            builder.Append(str ?? "null");
            return this;
        }

        public StringBuilder append(char c)
        {
            builder.Append(c);
            return this;
        }

        public StringBuilder append(int i)
        {
            builder.Append(i.ToString(CultureInfo.InvariantCulture));
            return this;
        }

        public override string toString()
        {
            return builder.ToString();
        }
    }

    public sealed class Integer : Object
    {
        private readonly int value;

        public Integer(int value)
        {
            this.value = value;
        }

        public byte byteValue() => (byte)value;

        public override string toString() => toString(value);

        public static Integer valueOf(int i) => new Integer(i);

        public static string toString(int i) => i.ToString(CultureInfo.InvariantCulture);

        /// <summary>Signed value in the radix, lower-case digits.</summary>
        public static string toString(int i, int radix)
        {
            if (radix < 2 || radix > 36)
                radix = 10;
            if (i == 0)
                return "0";
            long v = Math.abs((long)i);
            global::System.Text.StringBuilder sb = new global::System.Text.StringBuilder();
            while (v > 0)
            {
                sb.Insert(0, "0123456789abcdefghijklmnopqrstuvwxyz"[(int)(v % radix)]);
                v /= radix;
            }
            if (i < 0)
                sb.Insert(0, '-');
            return sb.ToString();
        }

        /// <summary>The value as an unsigned 32-bit number in lower-case hex.</summary>
        public static string toHexString(int i) => ((uint)i).ToString("x");

        public static int parseInt(string s) => parseInt(s, 10);

        public static int parseInt(string s, int radix)
        {
            if (s == null)
                throw new NumberFormatException("null");
            long result = 0;
            bool negative = s.StartsWith("-");
            int start = negative || s.StartsWith("+") ? 1 : 0;
            if (s.Length == start)
                throw NumberFormatException.forInputString(s);
            for (int i = start; i < s.Length; i++)
            {
                int digit = Character.digit(s[i], radix);
                if (digit < 0)
                    throw NumberFormatException.forInputString(s);
                result = result * radix + digit;
                if (result > (negative ? 2147483648L : int.MaxValue))
                    throw NumberFormatException.forInputString(s);
            }
            return (int)(negative ? -result : result);
        }
    }

    public sealed class Long : Object
    {
        private readonly long value;

        public Long(long value)
        {
            this.value = value;
        }

        public override string toString() => value.ToString(CultureInfo.InvariantCulture);

        public static Long valueOf(long l) => new Long(l);
    }

    public sealed class Boolean : Object
    {
        private readonly bool value;

        public Boolean(bool value)
        {
            this.value = value;
        }

        public override string toString() => value ? "true" : "false";

        public static Boolean valueOf(bool b) => new Boolean(b);
    }

    public static class Character
    {
        /// <summary>The digit value of ch in the radix, or -1.</summary>
        public static int digit(char ch, int radix)
        {
            int value;
            if (ch >= '0' && ch <= '9')
                value = ch - '0';
            else if (ch >= 'a' && ch <= 'z')
                value = ch - 'a' + 10;
            else if (ch >= 'A' && ch <= 'Z')
                value = ch - 'A' + 10;
            else
                return -1;
            return value < radix ? value : -1;
        }
    }

    public static class Math
    {
        public static int min(int a, int b) => global::System.Math.Min(a, b);

        public static double pow(double a, double b) => global::System.Math.Pow(a, b);

        internal static long abs(long a) => global::System.Math.Abs(a);
    }

    public static class System
    {
        private static readonly DateTime Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        public static long currentTimeMillis() => (long)(DateTime.UtcNow - Epoch).TotalMilliseconds;

        /// <summary>The JVM properties that the code reads: os.name, os.arch, java.io.tmpdir.</summary>
        public static string getProperty(string key)
        {
            switch (key)
            {
                case "os.name":
                    return IsWindows ? "Windows" : Environment.OSVersion.Platform == PlatformID.MacOSX ? "Mac OS X" : "Linux";
                case "os.arch":
                    switch (RuntimeInformation.OSArchitecture)
                    {
                        case Architecture.X64: return "amd64";
                        case Architecture.X86: return "x86";
                        case Architecture.Arm64: return "aarch64";
                        default: return "arm";
                    }
                case "java.io.tmpdir":
                    return global::System.IO.Path.GetTempPath();
                default:
                    return null;
            }
        }

        /// <summary>Loads a native library from a full path.</summary>
        public static void load(string filename)
        {
            IntPtr handle = IsWindows ? LoadLibrary(filename) : dlopen(filename, 2);
            if (handle == IntPtr.Zero)
                throw new UnsatisfiedLinkError("Can't load library: " + filename);
        }

        private static bool IsWindows => Environment.OSVersion.Platform == PlatformID.Win32NT;

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr LoadLibrary(string fileName);

        [DllImport("libdl.so.2")]
        private static extern IntPtr dlopen(string fileName, int flags);
    }

    [Serializable]
    public class Throwable : global::System.Exception
    {
        public Throwable() { }
        public Throwable(string message) : base(message) { }
        public Throwable(string message, global::System.Exception cause) : base(message, cause) { }
        protected Throwable(SerializationInfo info, StreamingContext context) : base(info, context) { }

        public void printStackTrace()
        {
            Console.Error.WriteLine(ToString());
        }
    }

    [Serializable]
    public class Exception : Throwable
    {
        public Exception() { }
        public Exception(string message) : base(message) { }
        public Exception(string message, global::System.Exception cause) : base(message, cause) { }
        protected Exception(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    [Serializable]
    public class RuntimeException : Exception
    {
        public RuntimeException() { }
        public RuntimeException(string message) : base(message) { }
        public RuntimeException(string message, global::System.Exception cause) : base(message, cause) { }
        protected RuntimeException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    [Serializable]
    public class IllegalArgumentException : RuntimeException
    {
        public IllegalArgumentException() { }
        public IllegalArgumentException(string message) : base(message) { }
    }

    [Serializable]
    public class NumberFormatException : IllegalArgumentException
    {
        public NumberFormatException(string message) : base(message) { }

        internal static NumberFormatException forInputString(string s) => new NumberFormatException("For input string: \"" + s + "\"");
    }

    [Serializable]
    public class ArithmeticException : RuntimeException
    {
        public ArithmeticException(string message) : base(message) { }
    }

    [Serializable]
    public class NullPointerException : RuntimeException
    {
        public NullPointerException(string message) : base(message) { }
    }

    [Serializable]
    public class Error : Throwable
    {
        public Error(string message) : base(message) { }
    }

    [Serializable]
    public class NoClassDefFoundError : Error
    {
        public NoClassDefFoundError(string message) : base(message) { }
    }

    [Serializable]
    public class UnsatisfiedLinkError : Error
    {
        public UnsatisfiedLinkError(string message) : base(message) { }
    }
}
