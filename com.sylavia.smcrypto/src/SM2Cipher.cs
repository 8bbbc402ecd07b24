/*
 * Holds six static curve values and a default user ID, and routes public encrypt, decrypt, sign
 * and verify calls to private workers: encrypt goes through encryptToDer to encryptRaw, decrypt
 * through decryptDer, sign through signRaw, and verify first strips leading zero bytes. Each
 * worker validates its inputs first: a null or empty key raises InvalidCryptoParamsException,
 * while empty data yields null or false. Past those checks, each path that reaches a curve, point,
 * key-generator or ASN.1 step throws java.lang.NoClassDefFoundError naming that class, and so does
 * the main constructor. Inside the try blocks, only exceptions that map to java.lang.Exception are
 * wrapped in the package's own exception types; anything else is rethrown unchanged. nextKey
 * advances counter-based hashing state held in kdfDigest, kdfCounter, kdfKey and kdfKeyOffset.
 */
using IKVM.Attributes;
using IKVM.Runtime;
using System.Runtime.CompilerServices;

namespace com.sylavia.smcrypto
{
    [SourceFile(null)]
    public class SM2Cipher : java.lang.Object
    {
        /// <summary>
        /// The six curve values are assigned once, in the static constructor, from radix-16
        /// strings; the eight-argument constructor rejects null for any of them, and getZ hashes
        /// curveA, curveB, curveGx and curveGy.
        /// </summary>
        [Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
        private static java.math.BigInteger curveP;
        [Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
        private static java.math.BigInteger curveA;
        [Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
        private static java.math.BigInteger curveB;
        [Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
        private static java.math.BigInteger curveN;
        [Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
        private static java.math.BigInteger curveGx;
        [Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
        private static java.math.BigInteger curveGy;
        /// <summary>
        /// Used by getZ whenever the caller passes a null userId.
        /// </summary>
        [Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final)]
        private static byte[] defaultUserId;
        private object curve;
        private object basePoint;
        private object keyPairGenerator;
        private Mode mode;
        private object kdfPoint;
        /// <summary>
        /// nextKey derives each new hash from this digest; reset replaces it with a fresh SM3Hash.
        /// </summary>
        private SM3Hash kdfDigest;
        private SM3Hash c3Digest;
        /// <summary>
        /// Appended to the hash as four big-endian bytes by nextKey, then incremented, so each call
        /// hashes a different counter value.
        /// </summary>
        private int kdfCounter;
        /// <summary>
        /// Output of the latest nextKey call; kdfKeyOffset is set back to 0 each time this is
        /// replaced.
        /// </summary>
        private byte[] kdfKey;
        private byte kdfKeyOffset;

        /// <summary>
        /// Each instance made this way gets its own new SecureRandom.
        /// </summary>
        [LineNumberTable(new byte[] { 47, 110 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SM2Cipher(Mode mode)
          : this(new java.security.SecureRandom(), mode)
        {
        }

        [LineNumberTable(new byte[] { 57, 127, 9 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        private SM2Cipher(java.security.SecureRandom random, Mode mode)
          : this(random, mode, curveP, curveA, curveB, curveN, curveGx, curveGy)
        {
        }

        /// <summary>
        /// All public constructors chain down to this one.
        /// </summary>
        [LineNumberTable(new byte[] { 72, 200, 119, 144, 99, 134, 167 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        private SM2Cipher(java.security.SecureRandom random, Mode mode, java.math.BigInteger p, java.math.BigInteger a, java.math.BigInteger b, java.math.BigInteger n, java.math.BigInteger gx, java.math.BigInteger gy)
        {
            // Any one null curve value is enough to reject construction with
            // InvalidCryptoParamsException.
            if (p == null || a == null || (b == null || n == null) || (gx == null || gy == null))
            {
                string str = "[SM2]ecc params of the SM2Cipher is null";
                throw new com.sylavia.smcrypto.exception.InvalidCryptoParamsException(str);
            }

            if (random == null)
                new java.security.SecureRandom();
            this.mode = mode;
            throw new java.lang.NoClassDefFoundError("org.bouncycastle.math.ec.ECFieldElement$Fp");
        }

        [LineNumberTable(new byte[] { 159, 25, 177, 232, 72 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Modifiers(Modifiers.Private | Modifiers.Final)]
        private java.math.BigInteger[] signHash(byte[] hash, java.math.BigInteger privateKey, object publicKey)
        {
            // The dynamic cast checks that publicKey is of the ECPoint type before anything else
            // runs.
            ByteCodeHelper.DynamicCast(publicKey, typeof(SM2Cipher).TypeHandle, "org.bouncycastle.math.ec.ECPoint");
            // The signum-1 constructor reads hash as an unsigned big-endian number, so a leading
            // byte of 0x80 or above never gives a negative value.
            new java.math.BigInteger(1, hash);
            _ = keyPairGenerator;
            throw new java.lang.NoClassDefFoundError("org.bouncycastle.crypto.generators.ECKeyPairGenerator");
        }

        [LineNumberTable(new byte[] { 159, 99, 177, 102, 99, 167, 101, 112, 110, 135, 107, 103, 107, 103, 107, 103, 107, 103 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Modifiers(Modifiers.Private | Modifiers.Final)]
        private byte[] getZ(byte[] userId, object publicKey)
        {
            ByteCodeHelper.DynamicCast(publicKey, typeof(SM2Cipher).TypeHandle, "org.bouncycastle.math.ec.ECPoint");
            SM3Hash digest = new SM3Hash();
            // A null ID is replaced by defaultUserId, so a null ID and an explicit defaultUserId
            // give the same hash input.
            if (userId == null)
                userId = defaultUserId;
            // The length is counted in bits and only its low 16 bits are hashed, high byte first.
            // A 16-byte ID gives 128 bits, hashed as 0x00 and 0x80. An 8192-byte ID gives 65536
            // bits, hashed as 0x00 and 0x00.
            int length = userId.Length * 8;
            digest.update((byte)(length >> 8 & byte.MaxValue));
            digest.update((byte)(length & byte.MaxValue));
            digest.update(userId);
            byte[] numArray;
            numArray = com.sylavia.smcrypto.util.Util.BigIntegerToBytes(curveA);
            digest.update(numArray);
            numArray = com.sylavia.smcrypto.util.Util.BigIntegerToBytes(curveB);
            digest.update(numArray);
            numArray = com.sylavia.smcrypto.util.Util.BigIntegerToBytes(curveGx);
            digest.update(numArray);
            numArray = com.sylavia.smcrypto.util.Util.BigIntegerToBytes(curveGy);
            digest.update(numArray);
            throw new java.lang.NoClassDefFoundError("org.bouncycastle.math.ec.ECPoint");
        }

        [LineNumberTable(new byte[] { 158, 251, 177, 104, 115, 109, 130 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Modifiers(Modifiers.Private | Modifiers.Final)]
        private java.math.BigInteger computeVerifyR(byte[] hash, object publicKey, java.math.BigInteger r, java.math.BigInteger s)
        {
            ByteCodeHelper.DynamicCast(publicKey, typeof(SM2Cipher).TypeHandle, "org.bouncycastle.math.ec.ECPoint");
            new java.math.BigInteger(1, hash);
            // (r + s) mod curveN is computed first. A zero result returns null before any point
            // work, for example when r = curveN - 1 and s = 1.
            java.math.BigInteger result = r.add(s).mod(curveN);
            if (result.equals(java.math.BigInteger.ZERO))
                return null;
            _ = basePoint;
            throw new java.lang.NoClassDefFoundError("org.bouncycastle.math.ec.ECPoint$Fp");
        }

        [LineNumberTable(new byte[] { 161, 148, 103, 144, 111, 226, 70, 127, 4, 97 })]
        [Modifiers(Modifiers.Private | Modifiers.Final)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new string[] { "com.sylavia.smcrypto.exception.InvalidKeyDataException" })]
        private bool verifySignature(byte[] userId, byte[] publicKey, byte[] data, java.math.BigInteger r, java.math.BigInteger s)
        {
            // A missing key is a parameter error and throws. Missing data, r or s instead returns
            // false, as an ordinary failed check.
            if (publicKey == null || publicKey.Length == 0)
            {
                string str = "[SM2:verifySign]key is null";
                throw new com.sylavia.smcrypto.exception.InvalidCryptoParamsException(str);
            }

            if (data == null || data.Length == 0 || (r == null || s == null))
                return false;
            try
            {
                _ = curve;
                throw new java.lang.NoClassDefFoundError("org.bouncycastle.math.ec.ECCurve$Fp");
            }
            catch (System.Exception ex)
            {
                // Only a throwable that maps to java.lang.Exception is wrapped as
                // InvalidKeyDataException with the original as its cause. Anything else, such as a
                // java.lang.Error, is rethrown unchanged.
                java.lang.Exception cause = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
                if (cause == null)
                    throw;
                string str = "[SM2:verifySign]invalid public key (format)";
                throw new com.sylavia.smcrypto.exception.InvalidKeyDataException(str, cause);
            }
        }

        [LineNumberTable(new byte[] { 99, 107, 107 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Modifiers(Modifiers.Private | Modifiers.Final)]
        private void reset()
        {
            // Both digests are replaced with fresh SM3Hash instances, which drops any input
            // already fed to kdfDigest or c3Digest.
            kdfDigest = new SM3Hash();
            c3Digest = new SM3Hash();
            _ = kdfPoint;
            throw new java.lang.NoClassDefFoundError("org.bouncycastle.math.ec.ECPoint");
        }

        [LineNumberTable(new byte[] { 161, 56, 103, 144, 103, 194, 103 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Modifiers(Modifiers.Private | Modifiers.Final)]
        private java.math.BigInteger[] signRaw(byte[] userId, byte[] privateKey, byte[] data)
        {
            // An empty key throws, but empty data returns null, so callers must handle a null
            // result.
            if (privateKey == null || privateKey.Length == 0)
            {
                string str = "[SM2:sign]key is null";
                throw new com.sylavia.smcrypto.exception.InvalidCryptoParamsException(str);
            }

            if (data == null || data.Length == 0)
                return null;
            // The one-argument constructor reads the bytes as two's complement, so a key whose
            // first byte is 0x80 or above becomes negative. decrypt uses the signum-1 form
            // instead.
            java.math.BigInteger key = new java.math.BigInteger(privateKey);
            _ = basePoint;
            throw new java.lang.NoClassDefFoundError("org.bouncycastle.math.ec.ECPoint$Fp");
        }

        [LineNumberTable(new byte[] { 161, 11, 103, 144, 122, 176, 168, 127, 4, 97 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Throws(new string[] { "com.sylavia.smcrypto.exception.InvalidKeyException", "com.sylavia.smcrypto.exception.InvalidCryptoDataException" })]
        [Modifiers(Modifiers.Private | Modifiers.Final)]
        private byte[] decrypt(byte[] privateKey, byte[] c1, byte[] c2, byte[] c3)
        {
            if (privateKey == null || privateKey.Length == 0)
            {
                string str = "[SM2:Decrypt]key is null";
                throw new com.sylavia.smcrypto.exception.InvalidCryptoParamsException(str);
            }

            // All three ciphertext parts must be non-empty; any empty or null part raises
            // InvalidCryptoDataException before the key is used.
            if (c1 == null || c1.Length <= 0 || (c2 == null || c2.Length <= 0) || (c3 == null || c3.Length <= 0))
            {
                string str = "[SM2:Decrypt]invalid encrypt data, c1 / c2 / c3 is null or empty";
                throw new com.sylavia.smcrypto.exception.InvalidCryptoDataException(str);
            }

            new java.math.BigInteger(1, privateKey);
            try
            {
                _ = curve;
                throw new java.lang.NoClassDefFoundError("org.bouncycastle.math.ec.ECCurve$Fp");
            }
            catch (System.Exception ex)
            {
                // Mapped exceptions are reported as an invalid c1, with the cause attached;
                // unmapped throwables are rethrown as they are.
                java.lang.Exception cause = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
                if (cause == null)
                    throw;
                string str = "[SM2:Decrypt]invalid encrypt data, c1 invalid";
                throw new com.sylavia.smcrypto.exception.InvalidCryptoDataException(str, cause);
            }
        }

        [LineNumberTable(new byte[] { 113, 108, 118, 118, 117, 115, 140, 103, 110 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Modifiers(Modifiers.Private | Modifiers.Final)]
        private void nextKey()
        {
            // kdfDigest is passed to the SM3Hash constructor, and the counter bytes are added to
            // the new instance.
            SM3Hash digest = new SM3Hash(kdfDigest);
            // Each byte is masked to 0..255 before the casts, so the narrowing keeps the same
            // bits. A counter of 258 is hashed as 00 00 01 02.
            digest.update((byte)(sbyte)(kdfCounter >> 24 & byte.MaxValue));
            digest.update((byte)(sbyte)(kdfCounter >> 16 & byte.MaxValue));
            digest.update((byte)(sbyte)(kdfCounter >> 8 & byte.MaxValue));
            digest.update((byte)(sbyte)(kdfCounter & byte.MaxValue));
            // The finished hash becomes the new key block, the read offset restarts at 0, and the
            // counter moves on, so the next call hashes a different value.
            kdfKey = digest.doFinal();
            kdfKeyOffset = 0;
            kdfCounter++;
        }

        [LineNumberTable(new byte[] { 160, 116, 105, 99, 130, 103, 103, 135 })]
        [Modifiers(Modifiers.Private | Modifiers.Final)]
        [Throws(new string[] { "com.sylavia.smcrypto.exception.InvalidCryptoDataException", "com.sylavia.smcrypto.exception.InvalidKeyDataException" })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        private byte[] encryptToDer(byte[] publicKey, byte[] data)
        {
            // A null from encryptRaw, which comes from empty data, passes straight through as
            // null.
            SM2CipherText cipherText = encryptRaw(publicKey, data);
            if (cipherText == null)
                return null;
            cipherText.getC1();
            cipherText.getC2();
            cipherText.getC3();
            throw new java.lang.NoClassDefFoundError("org.bouncycastle.asn1.DERInteger");
        }

        [LineNumberTable(new byte[] { 160, 161, 103, 144, 103, 194, 104, 203, 127, 4, 97 })]
        [Modifiers(Modifiers.Private | Modifiers.Final)]
        [Throws(new string[] { "com.sylavia.smcrypto.exception.InvalidKeyDataException" })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        private SM2CipherText encryptRaw(byte[] publicKey, byte[] data)
        {
            // A null or empty key throws InvalidCryptoParamsException, while null or empty data
            // returns null without an exception.
            if (publicKey == null || publicKey.Length == 0)
            {
                string str = "[SM2:Encrypt]key is null";
                throw new com.sylavia.smcrypto.exception.InvalidCryptoParamsException(str);
            }

            if (data == null || data.Length == 0)
                return null;
            // The input is copied into a new array of the same length before the try block starts.
            byte[] dataCopy = new byte[data.Length];
            ByteCodeHelper.arraycopy_primitive_1(data, 0, dataCopy, 0, data.Length);
            try
            {
                _ = curve;
                throw new java.lang.NoClassDefFoundError("org.bouncycastle.math.ec.ECCurve$Fp");
            }
            catch (System.Exception ex)
            {
                // Mapped exceptions are wrapped as InvalidKeyDataException, so the caller sees a
                // key-format error rather than the raw cause.
                java.lang.Exception cause = ByteCodeHelper.MapException<java.lang.Exception>(ex, ByteCodeHelper.MapFlags.None);
                if (cause == null)
                    throw;
                string str = "[SM2:Encrypt]invalid key data(format)";
                throw new com.sylavia.smcrypto.exception.InvalidKeyDataException(str, cause);
            }
        }

        [LineNumberTable(new byte[] { 160, 217, 103, 162, 103 })]
        [Throws(new string[] { "com.sylavia.smcrypto.exception.InvalidKeyException", "com.sylavia.smcrypto.exception.InvalidCryptoDataException" })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        [Modifiers(Modifiers.Private | Modifiers.Final)]
        private byte[] decryptDer(byte[] privateKey, byte[] data)
        {
            // Null or empty data returns null before any parsing; the key is not checked at this
            // point.
            if (data == null || data.Length == 0)
                return null;
            new java.io.ByteArrayInputStream(data);
            throw new java.lang.NoClassDefFoundError("org.bouncycastle.asn1.ASN1InputStream");
        }

        /// <summary>
        /// With no arguments the cipher uses Mode.c1c3c2.
        /// </summary>
        [LineNumberTable(new byte[] { 29, 109 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SM2Cipher()
          : this(Mode.c1c3c2)
        {
        }

        /// <summary>
        /// Only 0 selects C1C2C3; any other value, including 1 or -1, selects C1C3C2.
        /// </summary>
        [LineNumberTable(new byte[] { 38, 124 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SM2Cipher(int mode)
          : this(new java.security.SecureRandom(), mode != 0 ? Mode.c1c3c2 : Mode.c1c2c3)
        {
        }

        [LineNumberTable((ushort)205)]
        public SM2KeyPair generateKeyPair()
        {
            _ = keyPairGenerator;
            throw new java.lang.NoClassDefFoundError("org.bouncycastle.crypto.generators.ECKeyPairGenerator");
        }

        [Throws(new string[] { "com.sylavia.smcrypto.exception.InvalidCryptoDataException", "com.sylavia.smcrypto.exception.InvalidKeyDataException" })]
        [LineNumberTable((ushort)221)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal byte[] encrypt(byte[] publicKey, byte[] data)
        {
            // This delegates directly to encryptToDer, so the null-data and exception rules of
            // encryptRaw apply here unchanged.
            return encryptToDer(publicKey, data);
        }

        [Throws(new string[] { "com.sylavia.smcrypto.exception.InvalidKeyException", "com.sylavia.smcrypto.exception.InvalidCryptoDataException", "java.io.UnsupportedEncodingException" })]
        [LineNumberTable((ushort)322)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal byte[] decrypt(byte[] privateKey, byte[] data)
        {
            // This delegates directly to decryptDer; null or empty data returns null.
            return decryptDer(privateKey, data);
        }

        [LineNumberTable(new byte[] { 161, 86, 138 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal byte[] sign(byte[] userId, byte[] privateKey, byte[] data)
        {
            // The null-key and empty-data checks happen inside signRaw, before anything else in
            // this method.
            signRaw(userId, privateKey, data);
            throw new java.lang.NoClassDefFoundError("org.bouncycastle.asn1.DERInteger");
        }

        [LineNumberTable(new byte[] { 161, 186, 163, 98, 104, 102, 130, 228, 60, 230, 70, 100, 107, 172, 103 })]
        [Throws(new string[] { "com.sylavia.smcrypto.exception.InvalidSignDataException", "com.sylavia.smcrypto.exception.InvalidKeyDataException" })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal bool verify(byte[] userId, byte[] publicKey, byte[] data, byte[] signature)
        {
            // Leading zero bytes are removed before parsing. For {0x00, 0x00, 0x30, ...},
            // zeroCount is 2 and the copy starts at index 2. An all-zero signature becomes an
            // empty array, and a null signature fails on signature.Length.
            byte[] numArray = signature;
            int zeroCount = 0;
            int index = 0;
            while (index < signature.Length && (sbyte)signature[index] == 0)
            {
                zeroCount++;
                index++;
            }

            // The original array is kept as it is when it has no leading zeros, so a copy is made
            // only when something is stripped.
            if (zeroCount > 0)
            {
                numArray = new byte[signature.Length - zeroCount];
                ByteCodeHelper.arraycopy_primitive_1(signature, zeroCount, numArray, 0, numArray.Length);
            }

            new java.io.ByteArrayInputStream(numArray);
            throw new java.lang.NoClassDefFoundError("org.bouncycastle.asn1.ASN1InputStream");
        }

        [LineNumberTable(new byte[] { 159, 190, 113, 113, 113, 113, 113, 241, 75 })]
        static SM2Cipher()
        {
            // The six curve values are parsed from fixed radix-16 strings.
            curveP = new java.math.BigInteger("FFFFFFFEFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFF00000000FFFFFFFFFFFFFFFF", 16);
            curveA = new java.math.BigInteger("FFFFFFFEFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFFF00000000FFFFFFFFFFFFFFFC", 16);
            curveB = new java.math.BigInteger("28E9FA9E9D9F5E344D5A9E4BCF6509A7F39789F515AB8F92DDBCBD414D940E93", 16);
            curveN = new java.math.BigInteger("FFFFFFFEFFFFFFFFFFFFFFFFFFFFFFFF7203DF6B21C6052B53BBF40939D54123", 16);
            curveGx = new java.math.BigInteger("32C4AE2C1F1981195F9904466A39C9948FE30BBFF2660BE1715A4589334C74C7", 16);
            curveGy = new java.math.BigInteger("BC3736A2F4F6779C59BDCEE36B692153D0A9877CC62A474002DF32E52139F0A0", 16);
            // The no-argument getBytes uses the platform's default charset.
            defaultUserId = java.lang.String.instancehelper_getBytes("1234567812345678");
        }

        /// <summary>
        /// Two constants with ordinals 0 and 1, in the order declared in the static constructor;
        /// __Enum mirrors the same numbers.
        /// </summary>
        [System.Serializable]
        [InnerClass(null, Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
        [Signature("Ljava/lang/Enum<Lcom/sylavia/smcrypto/SM2Cipher$Mode;>;")]
        [SourceFile(null)]
        [Modifiers(Modifiers.Public | Modifiers.Final | Modifiers.Super | Modifiers.Enum)]
        public sealed class Mode : java.lang.Enum
        {
            [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
            internal static Mode c1c2c3;
            [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
            internal static Mode c1c3c2;
            [Modifiers(Modifiers.Private | Modifiers.Static | Modifiers.Final | Modifiers.Synthetic)]
            private static Mode[] modes;

            [LineNumberTable((ushort)602)]
            [MethodImpl(MethodImplOptions.NoInlining)]
            public static Mode[] values()
            {
                // A clone is returned, so callers cannot reorder or replace entries in the shared
                // modes array.
                return (Mode[])modes.Clone();
            }

            [LineNumberTable((ushort)602)]
            [MethodImpl(MethodImplOptions.NoInlining)]
            [Signature("()V")]
            private Mode(string name, int ordinal)
              : base(name, ordinal)
            {
            }

            [LineNumberTable((ushort)602)]
            [MethodImpl(MethodImplOptions.NoInlining)]
            public static Mode valueOf(string str)
            {
                // Names must match exactly as "C1C2C3" or "C1C3C2"; Java's Enum.valueOf throws
                // IllegalArgumentException for anything else, such as "c1c2c3".
                return (Mode)(object)java.lang.Enum.valueOf(ikvm.@internal.ClassLiteral<Mode>.Value, str);
            }

            [LineNumberTable(new byte[] { 161, 233, 63, 1 })]
            static Mode()
            {
                // The names given here are the ones valueOf matches and name() returns, not the
                // lowercase field names.
                c1c2c3 = new Mode("C1C2C3", 0);
                c1c3c2 = new Mode("C1C3C2", 1);
                modes = new Mode[2]
                {
                    c1c2c3,
                    c1c3c2
                };
            }

            [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
            public static Mode C1C2C3
            {
                [HideFromJava]
                get
                {
                    return c1c2c3;
                }
            }

            [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final | Modifiers.Enum)]
            public static Mode C1C3C2
            {
                [HideFromJava]
                get
                {
                    return c1c3c2;
                }
            }

            [System.Serializable]
            [HideFromJava]
            public enum __Enum
            {
                C1C2C3 = 0,
                C1C3C2 = 1,
            }
        }
    }
}
