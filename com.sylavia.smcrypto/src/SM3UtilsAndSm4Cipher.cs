/*
 * Implements the SM3 hash helpers and the SM4 block cipher in ECB and CBC modes. An Sm4Context
 * holds the mode flag, padding flag and 32 round subkeys. SetKeyEncrypt or SetKeyDecrypt must run
 * first: it expands a 16-byte key into ctx.subKeys, reversing them for decryption. CryptEcb and
 * CryptCbc then split the input into 16-byte blocks and run each through CryptBlock. Padding is
 * added before encryption and checked and stripped after decryption. SM3Utils routes all calls
 * through one static SM3Hash instance, so every caller shares it.
 */
using IKVM.Attributes;
using IKVM.Runtime;
using System;
using System.Runtime.CompilerServices;
using java.io;

namespace com.sylavia.smcrypto
{
    public class SM3Utils : java.lang.Object
    {
        /// <summary>
        /// One digest object is created in the static constructor and reused by both encrypt
        /// overloads.
        /// </summary>
        internal static SM3Hash digest;

        [LineNumberTable(7)]
        static SM3Utils() => SM3Utils.digest = new SM3Hash();

        /// <summary>
        /// Returns whatever the shared digest's doFinal produces for the given bytes; despite the
        /// name, no key is involved.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 159, 158, 108 })]
        public static byte[] encrypt(byte[] barr) => SM3Utils.digest.doFinal(barr);

        /// <summary>
        /// String overload; delegates to hashHex on the same shared digest, which may raise the
        /// declared UnsupportedEncodingException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 159, 170, 108 })]
        [Throws(new string[] { "java.io.UnsupportedEncodingException" })]
        public static string encrypt(string str) => SM3Utils.digest.hashHex(str);

        /// <summary>
        /// Exposes the same shared instance the encrypt methods use, not a copy.
        /// </summary>
        [Modifiers(Modifiers.Protected | Modifiers.Static | Modifiers.Final)]
        protected internal static SM3Hash sm3Digest
        {
            [HideFromJava]
            get => SM3Utils.digest;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable((ushort)5)]
        public SM3Utils()
        {
        }
    }
    
    /// <summary>
    /// Stateless apart from the static tables: all per-key state lives in the Sm4Context passed to
    /// each call, so one instance can serve many contexts.
    /// </summary>
    public class Sm4Cipher : java.lang.Object
    {
        /// <summary>
        /// Written into Sm4Context.mode by the key setters; CryptEcb and CryptCbc test for these
        /// two values to decide on padding and chaining direction.
        /// </summary>
        public const int EncryptMode = 1;

        public const int DecryptMode = 0;

        /// <summary>
        /// 256-entry byte substitution table indexed by an unsigned byte value in Substitute.
        /// </summary>
        internal static byte[] sboxTable = new byte[] { 214, 144, 233, 254, 204, 225, 61, 183, 22, 182, 20, 194, 40, 251, 44, 5, 43, 103, 154, 118, 42, 190, 4, 195, 170, 68, 19, 38, 73, 134, 6, 153, 156, 66, 80, 244, 145, 239, 152, 122, 51, 84, 11, 67, 237, 207, 172, 98, 228, 179, 28, 169, 201, 8, 232, 149, 128, 223, 148, 250, 117, 143, 63, 166, 71, 7, 167, 252, 243, 115, 23, 186, 131, 89, 60, 25, 230, 133, 79, 168, 104, 107, 129, 178, 113, 100, 218, 139, 248, 235, 15, 75, 112, 86, 157, 53, 30, 36, 14, 94, 99, 88, 209, 162, 37, 34, 124, 59, 1, 33, 120, 135, 212, 0, 70, 87, 159, 211, 39, 82, 76, 54, 2, 231, 160, 196, 200, 158, 234, 191, 138, 210, 64, 199, 56, 181, 163, 247, 242, 206, 249, 97, 21, 161, 224, 174, 93, 164, 155, 52, 26, 85, 173, 147, 50, 48, 245, 140, 177, 227, 29, 246, 226, 46, 130, 102, 202, 96, 192, 41, 35, 171, 13, 83, 78, 111, 213, 219, 55, 69, 222, 253, 142, 47, 3, 255, 106, 114, 109, 108, 91, 81, 141, 27, 175, 146, 187, 221, 188, 127, 17, 217, 92, 65, 31, 16, 90, 216, 10, 193, 49, 136, 165, 205, 123, 189, 45, 116, 208, 18, 184, 229, 180, 176, 137, 105, 151, 74, 12, 150, 119, 126, 101, 185, 241, 9, 197, 110, 198, 132, 24, 240, 125, 236, 58, 220, 77, 32, 121, 238, 95, 62, 215, 203, 57, 72 };

        /// <summary>
        /// Four words XORed into the key words at the start of ExpandKey.
        /// </summary>
        internal static int[] fkTable = new int[] { -1548633402, 1453994832, 1736282519, -1301273892 };

        /// <summary>
        /// Thirty-two words, one mixed into each step of ExpandKey, indexed by the round number.
        /// </summary>
        internal static int[] ckTable = new int[] { 462357, 472066609, 943670861, 1415275113, 1886879365, -1936483679, -1464879427, -993275175, -521670923, -66909679, 404694573, 876298825, 1347903077, 1819507329, -2003855715, -1532251463, -1060647211, -589042959, -117504499, 337322537, 808926789, 1280531041, 1752135293, -2071227751, -1599623499, -1128019247, -656414995, -184876535, 269950501, 741554753, 1213159005, 1684763257 };

        [LineNumberTable(new byte[] { 159, 125, 163, 104, 104 })]
        private byte Substitute(byte input)
        {
            // Masking yields an index from 0 to 255, which always lands inside the 256-entry
            // table.
            int index = input & 255;
            return Sm4Cipher.sboxTable[index];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 27, 99, 99, 103, 103, 105, 109, 109, 109, 109, 105, 127, 10 })]
        private long RoundTransform(long value)
        {
            // Splits the word into four big-endian bytes, substitutes each, then reassembles
            // before the linear mixing step.
            byte[] bytes = new byte[4];
            byte[] substituted = new byte[4];
            PutUInt32(value, bytes, 0);
            substituted[0] = Substitute(bytes[0]);
            substituted[1] = Substitute(bytes[1]);
            substituted[2] = Substitute(bytes[2]);
            substituted[3] = Substitute(bytes[3]);
            long word = GetUInt32(substituted, 0);
            // Mixes the substituted word with copies of itself rotated by 2, 10, 18 and 24 bits.
            // KeyTransform uses the same pattern with its own rotation amounts.
            long result = ((word ^ RotateLeft(word, 2)) ^ RotateLeft(word, 10)) ^ RotateLeft(word, 18) ^ RotateLeft(word, 24);
            return result;
        }

        private long ShiftLeft(long value, int count) => (value & -1L) << count;

        /// <summary>
        /// One cipher round: the next state word is x0 XORed with the round transform of the other
        /// three words and the subkey.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(92)]
        private long Round(long x0, long x1, long x2, long x3, long roundKey) => x0 ^ this.RoundTransform(((x1 ^ x2) ^ x3) ^ roundKey);

        [LineNumberTable(new byte[] { 159, 165, 112, 114, 113, 111 })]
        private void PutUInt32(long value, byte[] buffer, int offset)
        {
            // Writes the low 32 bits big-endian, most significant byte first; higher bits of the
            // long are discarded by the byte masks.
            buffer[offset] = (byte)(255L & value >> 24);
            buffer[offset + 1] = (byte)(255L & value >> 16);
            buffer[offset + 2] = (byte)(255L & value >> 8);
            buffer[offset + 3] = (byte)(255L & value);
        }

        [LineNumberTable(new byte[] { 159, 159, 159, 10 })]
        private long GetUInt32(byte[] buffer, int offset)
        {
            // Reads four bytes big-endian into the low 32 bits of a long; the buffer needs at
            // least offset + 4 bytes. For example, bytes 01 02 03 04 give 0x01020304.
            long value = (long)(int)buffer[offset] << 24 | (long)buffer[offset + 1] << 16 | (long)buffer[offset + 2] << 8 | buffer[offset + 3] & 4294967295L;
            return value;
        }

        [LineNumberTable(new byte[] { 159, 180, 100, 105, 103 })]
        private void SwapSubKey(long[] subKeys, int index)
        {
            // Exchanges position index with its mirror 31 − index. Calling this for index 0
            // through 15 reverses the whole 32-entry array.
            long temp = subKeys[index];
            subKeys[index] = subKeys[31 - index];
            subKeys[31 - index] = temp;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 61, 103, 104, 98, 107, 107, 107, 108, 111, 111, 111, 111, 101, 127, 10, 8, 198 })]
        private void ExpandKey(long[] subKeys, byte[] key)
        {
            // k holds four seed words plus one generated word per round, giving 36 entries; only
            // the 32 generated ones become subkeys.
            long[] keyWords = new long[4];
            long[] k = new long[36];
            int i = 0;
            // The key must be at least 16 bytes. The public setters enforce exactly 16 before
            // calling this.
            keyWords[0] = this.GetUInt32(key, 0);
            keyWords[1] = this.GetUInt32(key, 4);
            keyWords[2] = this.GetUInt32(key, 8);
            keyWords[3] = this.GetUInt32(key, 12);
            k[0] = keyWords[0] ^ Sm4Cipher.fkTable[0];
            k[1] = keyWords[1] ^ Sm4Cipher.fkTable[1];
            k[2] = keyWords[2] ^ Sm4Cipher.fkTable[2];
            k[3] = keyWords[3] ^ Sm4Cipher.fkTable[3];
            while (true)
            {
                if (i >= 32)
                {
                    break;
                }

                // Each new word is k[i] XORed with the key transform of the next three words and
                // CK[i]. So subKeys[0] comes from k[0..3], subKeys[1] from k[1..4], and so on.
                k[i + 4] = k[i] ^ this.KeyTransform(k[i + 1] ^ k[i + 2] ^ k[i + 3] ^ Sm4Cipher.ckTable[i]);
                subKeys[i] = k[i + 4];
                i++;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 79, 98, 104, 107, 107, 107, 108, 101, 127, 1, 134, 108, 108, 108, 111 })]
        private void CryptBlock(long[] subKeys, byte[] input, byte[] output)
        {
            // x works as a sliding window: the four input words sit in x[0..3], and each round
            // appends x[round + 4], so after 32 rounds the last four words are x[32..35].
            int round = 0;
            long[] x = new long[36];
            x[0] = this.GetUInt32(input, 0);
            x[1] = this.GetUInt32(input, 4);
            x[2] = this.GetUInt32(input, 8);
            x[3] = this.GetUInt32(input, 12);
            while (true)
            {
                if (round >= 32)
                {
                    break;
                }

                // Encryption and decryption both use this path; only the order of subKeys differs,
                // as set up by the key setters.
                x[round + 4] = this.Round(x[round], x[round + 1], x[round + 2], x[round + 3], subKeys[round]);
                round++;
            }

            // The final four words are written in reverse order, x35 first and x32 last, to form
            // the 16-byte output.
            this.PutUInt32(x[35], output, 0);
            this.PutUInt32(x[34], output, 4);
            this.PutUInt32(x[33], output, 8);
            this.PutUInt32(x[32], output, 12);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 46, 99, 99, 103, 103, 105, 109, 109, 109, 109, 105, 118 })]
        private long KeyTransform(long value)
        {
            // Same byte substitution as RoundTransform, used only during key expansion.
            byte[] bytes = new byte[4];
            byte[] substituted = new byte[4];
            PutUInt32(value, bytes, 0);
            substituted[0] = Substitute(bytes[0]);
            substituted[1] = Substitute(bytes[1]);
            substituted[2] = Substitute(bytes[2]);
            substituted[3] = Substitute(bytes[3]);
            long word = GetUInt32(substituted, 0);
            // The key-schedule mixing uses only two rotations, by 13 and 23 bits, instead of the
            // four used in the cipher rounds.
            long result = (word ^ RotateLeft(word, 13)) ^ RotateLeft(word, 23);
            return result;
        }

        /// <summary>
        /// ORs a left shift by count with a right shift by 32 − count, so the top bits of a 32-bit
        /// value come back in at the low end. For example, with count 2, bit 31 shifts down to bit
        /// 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(34)]
        private long RotateLeft(long value, int count) => this.ShiftLeft(value, count) | value >> 32 - count;

        /// <summary>
        /// Mode 1 appends padding; any other mode validates and strips it. A null input returns
        /// null in either case.
        /// </summary>
        [LineNumberTable(new byte[] { 96, 99, 162, 103, 100, 114, 106, 107, 102, 40, 166, 98, 103, 106, 141 })]
        private byte[] Pad(byte[] input, int mode)
        {
            if (input == null)
                return null;
            byte[] result;
            int padLength;
            if (mode == 1)
            {
                // There is always between 1 and 16 bytes of padding, each equal to the pad length.
                // A 20-byte input gets 12 bytes of value 12 (32 total); a 32-byte input gets a
                // full extra block of sixteen 16s.
                padLength = 16 - input.Length % 16;
                result = new byte[input.Length + padLength];
                ByteCodeHelper.arraycopy_primitive_1(input, 0, result, 0, input.Length);
                for (int index = 0; index < padLength; ++index)
                    result[input.Length + index] = (byte)padLength;
            }
            else
            {
                // The last byte gives the pad length. An empty array yields 0 and is rejected
                // below, as is any length above 16 or longer than the data.
                padLength = input.Length == 0 ? 0 : input[input.Length - 1] & 255;
                if (padLength < 1 || padLength > 16 || padLength > input.Length)
                    throw new java.lang.IllegalArgumentException("padding error!");
                int diff = 0;
                // Every padding byte is compared by OR-ing the differences together, so one
                // mismatched byte anywhere makes diff non-zero without an early exit.
                for (int index = input.Length - padLength; index < input.Length; ++index)
                    diff |= (input[index] & 255) ^ padLength;
                if (diff != 0)
                    throw new java.lang.IllegalArgumentException("padding error!");
                result = new byte[input.Length - padLength];
                ByteCodeHelper.arraycopy_primitive_1(input, 0, result, 0, input.Length - padLength);
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable((ushort)11)]
        public Sm4Cipher()
        {
        }

        /// <summary>
        /// Rejects a null context or a key that is not exactly 16 bytes before touching the
        /// context. It overwrites ctx.mode and all 32 subkeys.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 117, 99, 176, 105, 176, 103, 111 })]
        [Throws(new string[] { "com.sylavia.smcrypto.exception.InvalidContextException" })]
        public virtual void SetKeyEncrypt(Sm4Context ctx, byte[] key)
        {
            if (ctx == null)
            {
                string message = "ctx is null!";
                throw new com.sylavia.smcrypto.exception.InvalidContextException(message);
            }

            if (key == null || key.Length != 16)
            {
                string message1 = "key error!";
                throw new com.sylavia.smcrypto.exception.InvalidContextException(message1);
            }

            // The mode must be set here because CryptEcb and CryptCbc read it to choose padding
            // and direction.
            ctx.mode = 1;
            this.ExpandKey(ctx.subKeys, key);
        }

        /// <summary>
        /// Same checks and expansion as SetKeyEncrypt. The subkeys are then reversed, so CryptBlock
        /// applies them last-to-first, which is how decryption runs through the same round code.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 160, 66, 99, 176, 105, 176, 98, 103, 109, 103, 45, 166 })]
        [Throws(new string[] { "com.sylavia.smcrypto.exception.InvalidContextException" })]
        public virtual void SetKeyDecrypt(Sm4Context ctx, byte[] key)
        {
            if (ctx == null)
            {
                string message = "ctx is null!";
                throw new com.sylavia.smcrypto.exception.InvalidContextException(message);
            }

            if (key == null || key.Length != 16)
            {
                string message1 = "key error!";
                throw new com.sylavia.smcrypto.exception.InvalidContextException(message1);
            }

            ctx.mode = 0;
            this.ExpandKey(ctx.subKeys, key);
            for (int i = 0; i < 16; i++)
            {
                this.SwapSubKey(ctx.subKeys, i);
            }
        }

        /// <summary>
        /// Encrypts or decrypts each 16-byte block independently with ctx.subKeys. It returns null
        /// for null input; ctx must already hold subkeys from a key setter.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 160, 83, 99, 162, 113, 170, 99, 103, 102, 100, 104, 105, 106, 111, 232, 59, 231, 73, 103, 112, 137, 102, 102 })]
        [Throws(new string[] { "java.io.IOException" })]
        public virtual byte[] CryptEcb(Sm4Context ctx, byte[] input)
        {
            if (input == null)
            {
                return null;
            }

            // Padding is added only when encrypting; after decryption it is stripped from the
            // joined output below.
            if (ctx.isPadding && ctx.mode == 1)
            {
                input = this.Pad(input, 1);
            }

            // remaining counts down by 16 per block, so a length that is not a multiple of 16
            // still gets a final block. For example, 20 bytes gives two passes and 32 bytes of
            // output.
            int remaining = input.Length;
            ByteArrayInputStream inputStream = new ByteArrayInputStream(input);
            ByteArrayOutputStream outputStream = new ByteArrayOutputStream();
            while (true)
            {
                if (remaining <= 0)
                {
                    byte[] result = outputStream.toByteArray();
                    // With padding on, a decrypted result that is empty or has malformed padding
                    // raises IllegalArgumentException here.
                    if (ctx.isPadding && ctx.mode == 0)
                    {
                        result = this.Pad(result, 0);
                    }

                    com.sylavia.smcrypto.util.Utils.CloseQuietly(inputStream);
                    com.sylavia.smcrypto.util.Utils.CloseQuietly(outputStream);
                    return result;
                }

                // A fresh zero-filled block per pass means a short final read leaves the unread
                // tail as zeros before it is encrypted.
                byte[] block = new byte[16];
                byte[] output = new byte[16];
                if (inputStream.read(block) != -1)
                {
                    this.CryptBlock(ctx.subKeys, block, output);
                    outputStream.write(output);
                }

                remaining -= 16;
            }
        }

        /// <summary>
        /// CBC mode: each plaintext block is XORed with the previous ciphertext block, starting
        /// with the 16-byte iv. It returns null for null input and throws InvalidIvException for a
        /// missing or wrong-sized iv.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 160, 113, 99, 162, 105, 176, 113, 170, 98, 99, 103, 102, 108, 103, 104, 105, 137, 106, 105, 47, 168, 112, 108, 232, 53, 234, 79, 104, 103, 105, 105, 137, 107, 108, 112, 105, 48, 168, 107, 232, 52, 234, 81, 103, 112, 137, 102, 102 })]
        [Throws(new string[] { "com.sylavia.smcrypto.exception.InvalidIvException", "java.io.IOException" })]
        public virtual byte[] CryptCbc(Sm4Context ctx, byte[] iv, byte[] input)
        {
            if (input == null)
            {
                return null;
            }

            if (iv == null || iv.Length != 16)
            {
                string message = "iv error!";
                throw new com.sylavia.smcrypto.exception.InvalidIvException(message);
            }

            // The working copy is overwritten with each ciphertext block, so cloning keeps the
            // caller's iv array unchanged.
            iv = (byte[])iv.Clone();

            if (ctx.isPadding && ctx.mode == 1)
            {
                input = this.Pad(input, 1);
            }

            int remaining = input.Length;
            ByteArrayInputStream inputStream = new ByteArrayInputStream(input);
            ByteArrayOutputStream outputStream = new ByteArrayOutputStream();
            byte[] result;
            // Any mode other than 1 is handled as decryption.
            if (ctx.mode == 1)
            {
                while (true)
                {
                    if (remaining <= 0)
                    {
                        break;
                    }

                    byte[] block = new byte[16];
                    byte[] mixed = new byte[16];
                    byte[] output = new byte[16];
                    if (inputStream.read(block) != -1)
                    {
                        // XORs the plaintext with the current chain value before encryption; a
                        // short final block is zero-filled first, as in CryptEcb.
                        for (int index = 0; index < 16; ++index)
                            mixed[index] = (byte)(block[index] ^ iv[index]);
                        this.CryptBlock(ctx.subKeys, mixed, output);
                        // The ciphertext just produced becomes the chain value for the next block.
                        ByteCodeHelper.arraycopy_primitive_1(output, 0, iv, 0, 16);
                        outputStream.write(output);
                    }

                    remaining -= 16;
                }
            }
            else
            {
                // previous keeps a copy of the current ciphertext block so it can become the chain
                // value once this block has been decrypted with the old one.
                byte[] previous = new byte[16];
                while (true)
                {
                    if (remaining <= 0)
                    {
                        break;
                    }

                    byte[] block = new byte[16];
                    byte[] decrypted = new byte[16];
                    byte[] output = new byte[16];
                    if (inputStream.read(block) != -1)
                    {
                        // Saved before decryption because the output must be XORed with the
                        // previous ciphertext, not with this one.
                        ByteCodeHelper.arraycopy_primitive_1(block, 0, previous, 0, 16);
                        this.CryptBlock(ctx.subKeys, block, decrypted);
                        for (int index = 0; index < 16; ++index)
                            output[index] = (byte)(decrypted[index] ^ iv[index]);
                        // Updates the chain only after the XOR above has used the old value.
                        ByteCodeHelper.arraycopy_primitive_1(previous, 0, iv, 0, 16);
                        outputStream.write(output);
                    }

                    remaining -= 16;
                }
            }

            // Both branches join here; padding checks and stream closing are the same for
            // encryption and decryption.
            result = outputStream.toByteArray();
            if (ctx.isPadding && ctx.mode == 0)
            {
                result = this.Pad(result, 0);
            }

            com.sylavia.smcrypto.util.Utils.CloseQuietly(inputStream);
            com.sylavia.smcrypto.util.Utils.CloseQuietly(outputStream);
            return result;
        }

        /// <summary>
        /// Returns the live static array, so changes made through it affect every Sm4Cipher.
        /// </summary>
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
        public static byte[] SBox
        {
            [HideFromJava]
            get => Sm4Cipher.sboxTable;
        }

        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
        public static int[] FK
        {
            [HideFromJava]
            get => Sm4Cipher.fkTable;
        }

        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
        public static int[] CK
        {
            [HideFromJava]
            get => Sm4Cipher.ckTable;
        }
    }
    
    /// <summary>
    /// Holds per-key cipher state. Its subKeys stay zero until a key setter fills them, and those
    /// setters also overwrite mode.
    /// </summary>
    public class Sm4Context : java.lang.Object
    {
        public int mode;

        public long[] subKeys;

        public bool isPadding;

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 159, 153, 104, 103, 103, 109 })]
        public Sm4Context()
        {
            // The defaults are encryption mode with padding on and room for the 32 subkeys
            // ExpandKey writes.
            mode = 1;
            this.isPadding = true;
            this.subKeys = new long[32];
        }
    }
}
