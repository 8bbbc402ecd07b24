/*
 * Base for block-oriented byte codecs: subclasses supply EncodeChunk, DecodeChunk and the alphabet
 * test, and this class handles the growable output buffer and whole-array calls. All per-call
 * state lives in a CodecContext rather than in the codec, so a single codec instance only holds
 * its configuration. Encode and Decode create a fresh context, feed the whole input, make a second
 * call with length -1, and then copy out everything written between ReadPos and Pos.
 * GetEncodedLength predicts output size from the block sizes and line settings.
 */
using IKVM.Runtime;
using java.lang;
using java.util;
namespace com.sylavia.smcrypto.Codecs
{
	public abstract class BaseCodec : Object
	{
		internal const int Unset = -1;

		public const int MaxLineLength = 76;

		public const int ChunkLength = 64;

		private const int BufferResizeFactor = 2;

		private const int DefaultBufferSize = 8192;

		protected internal const int ByteMask = 255;

		protected internal const byte PadChar = 61;

		internal byte PadByte;

		private int UnencodedBlockSize;

		private int EncodedBlockSize;

		internal int LineLength;

		private int ChunkSeparatorLength;

		protected internal BaseCodec(int unencodedBlockSize, int encodedBlockSize, int lineLength, int chunkSeparatorLength, byte pad)
		{
			UnencodedBlockSize = unencodedBlockSize;
			EncodedBlockSize = encodedBlockSize;
			// Chunking is on only when both the line length and the separator length are positive.
			// Otherwise LineLength is 0.
			bool useChunking = lineLength > 0 && chunkSeparatorLength > 0;
			// Rounds down to a whole number of encoded blocks. For example, 76 with 4-byte blocks
			// stays 76, but with 8-byte blocks it becomes 72.
			LineLength = useChunking ? lineLength / encodedBlockSize * encodedBlockSize : 0;
			ChunkSeparatorLength = chunkSeparatorLength;
			PadByte = pad;
		}

		/// <summary>
		/// Passes the same value as PadChar as the pad byte.
		/// </summary>
		protected internal BaseCodec(int unencodedBlockSize, int encodedBlockSize, int lineLength, int chunkSeparatorLength)
			: this(unencodedBlockSize, encodedBlockSize, lineLength, chunkSeparatorLength, 61)
		{
		}

		internal abstract void DecodeChunk(byte[] input, int offset, int length, CodecContext context);

		protected internal abstract bool IsAlphabet(byte value);

		internal virtual bool HasBufferedData(CodecContext context)
		{
			return context.Buffer != null;
		}

		protected internal virtual byte[] EnsureBuffer(int size, CodecContext context)
		{
			// Grows the buffer when fewer than size bytes remain after Pos. It grows at most once
			// per call.
			if (context.Buffer == null || context.Buffer.Length < context.Pos + size)
			{
				return ResizeBuffer(context);
			}
			return context.Buffer;
		}

		protected internal virtual int GetDefaultBufferSize()
		{
			return DefaultBufferSize;
		}

		internal virtual int GetAvailable(CodecContext context)
		{
			if (context.Buffer != null)
			{
				return context.Pos - context.ReadPos;
			}
			return 0;
		}

		private byte[] ResizeBuffer(CodecContext context)
		{
			if (context.Buffer == null)
			{
				// The first allocation uses the default size and resets both indexes.
				context.Buffer = new byte[GetDefaultBufferSize()];
				context.Pos = 0;
				context.ReadPos = 0;
			}
			else
			{
				// Later growth doubles the length and keeps Pos and ReadPos, so data already
				// written stays readable.
				byte[] array = new byte[context.Buffer.Length * 2];
				ByteCodeHelper.arraycopy_primitive_1(context.Buffer, 0, array, 0, context.Buffer.Length);
				context.Buffer = array;
			}
			return context.Buffer;
		}

		internal abstract void EncodeChunk(byte[] input, int offset, int length, CodecContext context);

		/// <summary>
		/// Returns the number of bytes copied. With no buffer, it returns -1 once Eof is set and 0
		/// otherwise.
		/// </summary>
		internal virtual int ReadBuffer(byte[] target, int offset, int length, CodecContext context)
		{
			if (context.Buffer != null)
			{
				int num = Math.min(GetAvailable(context), length);
				ByteCodeHelper.arraycopy_primitive_1(context.Buffer, context.ReadPos, target, offset, num);
				context.ReadPos += num;
				// Once every written byte is read, dropping the buffer makes HasBufferedData
				// false, and the next EnsureBuffer starts over at index 0.
				if (context.ReadPos >= context.Pos)
				{
					context.Buffer = null;
				}
				return num;
			}
			if (context.Eof)
			{
				return -1;
			}
			return 0;
		}

		public virtual byte[] Encode(byte[] data)
		{
			if (data == null || data.Length == 0)
			{
				return data;
			}
			CodecContext context = new CodecContext();
			EncodeChunk(data, 0, data.Length, context);
			// The length -1 call comes after all data, so anything the subclass emits for it is in
			// the buffer before Pos is read.
			EncodeChunk(data, 0, -1, context);
			// The context is new, so ReadPos is still 0 unless EncodeChunk moved it.
			byte[] result = new byte[context.Pos];
			ReadBuffer(result, 0, result.Length, context);
			return result;
		}

		public virtual byte[] Decode(byte[] data)
		{
			if (data == null || data.Length == 0)
			{
				return data;
			}
			CodecContext context = new CodecContext();
			DecodeChunk(data, 0, data.Length, context);
			DecodeChunk(data, 0, -1, context);
			// Decode subtracts ReadPos, so only unread output is copied.
			byte[] result = new byte[context.Pos - context.ReadPos];
			ReadBuffer(result, 0, result.Length, context);
			return result;
		}

		/// <summary>
		/// Returns true as soon as a single byte is the pad or in the alphabet. Null input, or
		/// input with no such byte, gives false.
		/// </summary>
		protected internal virtual bool HasValidBytes(byte[] data)
		{
			if (data == null)
			{
				return false;
			}
			foreach (byte value in data)
			{
				if (PadByte == value || IsAlphabet(value))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Tab, line feed, carriage return and space.
		/// </summary>
		protected internal static bool IsWhiteSpace(byte value)
		{
			switch (value)
			{
			case 9:
			case 10:
			case 13:
			case 32:
				return true;
			default:
				return false;
			}
		}

		public virtual long GetEncodedLength(byte[] data)
		{
			// The addition runs in int before widening. For 3-to-4 blocks and 10 bytes, (10+2)/3 =
			// 4 blocks give 16 bytes.
			long length = (data.Length + UnencodedBlockSize - 1) / UnencodedBlockSize * (long)EncodedBlockSize;
			if (LineLength > 0)
			{
				// Adds one separator per started line. For 16 bytes with LineLength 76 and a
				// separator of 2: (16+75)/76 = 1, so the total is 18.
				length += (length + LineLength - 1) / LineLength * ChunkSeparatorLength;
			}
			return length;
		}

		public virtual string DecodeToString(byte[] data)
		{
			return ByteUtils.ToUtf8String(Decode(data));
		}

		protected internal byte PadValue
		{
			get
			{
				return PadByte;
			}
			private set
			{
				PadByte = value;
			}
		}

		protected internal int CurrentLineLength
		{
			get
			{
				return LineLength;
			}
			private set
			{
				LineLength = value;
			}
		}

		public virtual string DecodeToText(byte[] data)
		{
			return ByteUtils.ToUtf8String(Decode(data));
		}

		public virtual byte[] EncodeString(string text)
		{
			return Encode(ByteUtils.GetUtf8Bytes(text));
		}

		/// <summary>
		/// A context of any other type fails the cast with an InvalidCastException.
		/// </summary>
		protected internal byte[] EnsureBufferBridge(int size, object context)
		{
			return EnsureBuffer(size, (CodecContext)context);
		}

		/// <summary>
		/// Mutable state for one encode or decode. Pos is the write index and ReadPos the read
		/// index into Buffer.
		/// </summary>
		public sealed class CodecContext : Object
		{
			internal int IntBitWorkArea;

			internal long LongBitWorkArea;

			internal byte[] Buffer;

			internal int Pos;

			internal int ReadPos;

			internal bool Eof;

			internal int CurrentLinePos;

			internal int Modulus;

			internal CodecContext()
			{
			}

			public override string toString()
			{
				return String.format("%s[buffer=%s, currentLinePos=%s, eof=%s, ibitWorkArea=%s, lbitWorkArea=%s, modulus=%s, pos=%s, readPos=%s]", new object[9]
				{
					Object.instancehelper_getClass(this).getSimpleName(),
					Arrays.toString(Buffer),
					Integer.valueOf(CurrentLinePos),
					Boolean.valueOf(Eof),
					Integer.valueOf(IntBitWorkArea),
					Long.valueOf(LongBitWorkArea),
					Integer.valueOf(Modulus),
					Integer.valueOf(Pos),
					Integer.valueOf(ReadPos)
				});
			}
		}
	}
}
