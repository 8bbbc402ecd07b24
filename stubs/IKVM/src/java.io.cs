// Stand-in for IKVM.OpenJDK.Core's java.io classes: only the members that com.sylavia.smcrypto calls, handing on to System.IO.
using System;
using System.Linq;
using System.Runtime.Serialization;

namespace java.io
{
    public abstract class InputStream : java.lang.Object
    {
        /// <summary>The next byte (0..255), or -1 at the end.</summary>
        public abstract int read();

        public virtual int read(byte[] b)
        {
            return read(b, 0, b.Length);
        }

        /// <summary>Reads up to len bytes; -1 at the end.</summary>
        public virtual int read(byte[] b, int off, int len)
        {
            if (len == 0)
                return 0;
            int c = read();
            if (c == -1)
                return -1;
            b[off] = (byte)c;
            int i = 1;
            for (; i < len; i++)
            {
                c = read();
                if (c == -1)
                    break;
                b[off + i] = (byte)c;
            }
            return i;
        }

        public virtual void close()
        {
        }

        /// <summary>A .NET stream read as an InputStream.</summary>
        internal sealed class Wrapper : InputStream
        {
            private readonly System.IO.Stream stream;

            internal Wrapper(System.IO.Stream stream)
            {
                this.stream = stream;
            }

            public override int read() => stream.ReadByte();

            public override int read(byte[] b, int off, int len)
            {
                if (len == 0)
                    return 0;
                int n = stream.Read(b, off, len);
                return n == 0 ? -1 : n;
            }

            public override void close() => stream.Dispose();
        }
    }

    public abstract class OutputStream : java.lang.Object
    {
        public abstract void write(int b);

        public virtual void write(byte[] b)
        {
            write(b, 0, b.Length);
        }

        public virtual void write(byte[] b, int off, int len)
        {
            for (int i = 0; i < len; i++)
                write(b[off + i]);
        }

        public virtual void close()
        {
        }
    }

    public class ByteArrayInputStream : InputStream
    {
        private readonly byte[] buf;
        private int pos;

        public ByteArrayInputStream(byte[] buf)
        {
            this.buf = buf;
        }

        public override int read() => pos < buf.Length ? buf[pos++] : -1;

        public override int read(byte[] b, int off, int len)
        {
            if (pos >= buf.Length)
                return -1;
            int n = Math.Min(len, buf.Length - pos);
            Array.Copy(buf, pos, b, off, n);
            pos += n;
            return n;
        }
    }

    public class ByteArrayOutputStream : OutputStream
    {
        private readonly System.IO.MemoryStream buf = new System.IO.MemoryStream();

        public override void write(int b) => buf.WriteByte((byte)b);

        public override void write(byte[] b, int off, int len) => buf.Write(b, off, len);

        public byte[] toByteArray() => buf.ToArray();
    }

    public class BufferedInputStream : InputStream
    {
        private InputStream @in;

        public BufferedInputStream(InputStream @in)
        {
            this.@in = @in;
        }

        private InputStream Open => @in ?? throw new IOException("Stream closed");

        public override int read() => Open.read();

        public override int read(byte[] b, int off, int len) => Open.read(b, off, len);

        public override void close()
        {
            @in?.close();
            @in = null;
        }
    }

    public class FileOutputStream : OutputStream
    {
        private readonly System.IO.FileStream stream;

        public FileOutputStream(File file)
        {
            try
            {
                stream = new System.IO.FileStream(file.getPath(), System.IO.FileMode.Create, System.IO.FileAccess.Write);
            }
            catch (System.IO.IOException ex)
            {
                throw new FileNotFoundException(file.getPath() + " (" + ex.Message + ")");
            }
        }

        public override void write(int b) => stream.WriteByte((byte)b);

        public override void write(byte[] b, int off, int len) => stream.Write(b, off, len);

        public override void close() => stream.Dispose();
    }

    public class File : java.lang.Object
    {
        private readonly string path;

        public File(string pathname)
        {
            path = pathname;
        }

        public File(string parent, string child)
        {
            path = parent == null ? child : System.IO.Path.Combine(parent, child);
        }

        public File(File parent, string child)
            : this(parent?.path, child)
        {
        }

        public string getPath() => path;

        public string getName() => System.IO.Path.GetFileName(path);

        public bool exists() => System.IO.File.Exists(path) || System.IO.Directory.Exists(path);

        public bool isDirectory() => System.IO.Directory.Exists(path);

        public bool mkdir()
        {
            if (exists())
                return false;
            System.IO.Directory.CreateDirectory(path);
            return true;
        }

        public bool delete()
        {
            try
            {
                if (System.IO.Directory.Exists(path))
                    System.IO.Directory.Delete(path);
                else if (System.IO.File.Exists(path))
                    System.IO.File.Delete(path);
                else
                    return false;
                return true;
            }
            catch (System.IO.IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
        }

        /// <summary>The entries of a directory, or null when this is not one.</summary>
        public File[] listFiles()
        {
            if (!isDirectory())
                return null;
            return System.IO.Directory.GetFileSystemEntries(path).Select(p => new File(p)).ToArray();
        }

        /// <summary>Creates a new empty file prefix + random number + suffix in the directory.</summary>
        public static File createTempFile(string prefix, string suffix, File directory)
        {
            string dir = directory != null ? directory.path : System.IO.Path.GetTempPath();
            Random random = new Random();
            while (true)
            {
                string name = System.IO.Path.Combine(dir, prefix + (uint)random.Next() + (suffix ?? ".tmp"));
                try
                {
                    using (new System.IO.FileStream(name, System.IO.FileMode.CreateNew))
                    {
                    }
                    return new File(name);
                }
                catch (System.IO.IOException) when (System.IO.File.Exists(name))
                {
                }
            }
        }

        /// <summary>Deletes the file or empty directory when the process exits, the last registered first.</summary>
        public void deleteOnExit()
        {
            lock (deletedOnExit)
            {
                if (deletedOnExit.Count == 0)
                    AppDomain.CurrentDomain.ProcessExit += (sender, e) => { foreach (File file in deletedOnExit) file.delete(); };
                deletedOnExit.Push(this);
            }
        }

        private static readonly System.Collections.Generic.Stack<File> deletedOnExit = new System.Collections.Generic.Stack<File>();

        public override string toString() => path;
    }

    [Serializable]
    public class IOException : java.lang.Exception
    {
        public IOException() { }
        public IOException(string message) : base(message) { }
        protected IOException(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    [Serializable]
    public class FileNotFoundException : IOException
    {
        public FileNotFoundException(string message) : base(message) { }
    }

    [Serializable]
    public class UnsupportedEncodingException : IOException
    {
        public UnsupportedEncodingException(string message) : base(message) { }
    }
}
