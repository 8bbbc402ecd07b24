/*
 * Defines the crypto library's exception types on top of IKVM's Java exception classes. Each type
 * is a thin wrapper that passes a message, and optionally a cause, straight to its base class. The
 * types share no state and need no call order. Their only differences are the type itself and the
 * base class, so callers can tell failures apart in separate catch blocks.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Permissions;
using IKVM.Attributes;
using IKVM.Runtime;
using ikvm.@internal;
using java.io;
using java.lang;

namespace com.sylavia.smcrypto.exception
{
	[Serializable]
	[SourceFile("InvalidContextException.java")]
	public class InvalidContextException : java.lang.Exception
	{
		/// <summary>
		/// Java serialization compares this value when reading an instance back, so changing it
		/// makes previously serialized instances unreadable.
		/// </summary>
		private const long serialVersionUID = 1L;

		public InvalidContextException(string str)
			: base(str)
		{
		}

		/// <summary>
		/// The cause is handed to the base class, which keeps it chained to this exception
		/// alongside the message.
		/// </summary>
		public InvalidContextException(string str, System.Exception t)
			: base(str, t)
		{
		}

		/// <summary>
		/// This constructor is what .NET serialization calls to rebuild the exception from a
		/// SerializationInfo. HideFromJava keeps it out of the Java-visible API.
		/// </summary>
		[HideFromJava]
		protected InvalidContextException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
	[Serializable]
	[SourceFile("InvalidCryptoDataException.java")]
	public class InvalidCryptoDataException : java.lang.Exception
	{
		private const long serialVersionUID = 1L;

		public InvalidCryptoDataException(string str)
			: base(str)
		{
		}

		public InvalidCryptoDataException(string str, System.Exception t)
			: base(str, t)
		{
		}

		[HideFromJava]
		protected InvalidCryptoDataException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
	/// <summary>
	/// InvalidCryptoParamsException derives from RuntimeException, not java.lang.Exception, so Java
	/// callers are not forced to declare or catch it.
	/// </summary>
	[Serializable]
	[SourceFile("InvalidCryptoParamsException.java")]
	public class InvalidCryptoParamsException : RuntimeException
	{
		private const long serialVersionUID = 1L;

		public InvalidCryptoParamsException(string str)
			: base(str)
		{
		}

		public InvalidCryptoParamsException(string str, System.Exception t)
			: base(str, t)
		{
		}

		[HideFromJava]
		protected InvalidCryptoParamsException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
	/// <summary>
	/// This class and each one below repeat the same three constructors and serial version as
	/// InvalidContextException.
	/// </summary>
	[Serializable]
	[SourceFile("InvalidIvException.java")]
	public class InvalidIvException : java.lang.Exception
	{
		private const long serialVersionUID = 1L;

		public InvalidIvException(string str)
			: base(str)
		{
		}

		public InvalidIvException(string str, System.Exception t)
			: base(str, t)
		{
		}

		[HideFromJava]
		protected InvalidIvException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
	[Serializable]
	[SourceFile("InvalidKeyDataException.java")]
	public class InvalidKeyDataException : java.lang.Exception
	{
		private const long serialVersionUID = 1L;

		public InvalidKeyDataException(string str)
			: base(str)
		{
		}

		public InvalidKeyDataException(string str, System.Exception t)
			: base(str, t)
		{
		}

		[HideFromJava]
		protected InvalidKeyDataException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
	[Serializable]
	[SourceFile("InvalidKeyException.java")]
	public class InvalidKeyException : java.lang.Exception
	{
		private const long serialVersionUID = 1L;

		public InvalidKeyException(string str)
			: base(str)
		{
		}

		public InvalidKeyException(string str, System.Exception t)
			: base(str, t)
		{
		}

		[HideFromJava]
		protected InvalidKeyException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
	/// <summary>
	/// Like its siblings, this type adds no fields or behavior of its own.
	/// </summary>
	[Serializable]
	[SourceFile("InvalidSignDataException.java")]
	public class InvalidSignDataException : java.lang.Exception
	{
		private const long serialVersionUID = 1L;

		public InvalidSignDataException(string str)
			: base(str)
		{
		}

		public InvalidSignDataException(string str, System.Exception t)
			: base(str, t)
		{
		}

		[HideFromJava]
		protected InvalidSignDataException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
	}
}
