using com.sylavia.smcrypto.Codecs;
using Org.BouncyCastle.Crypto.Digests;

namespace com.sylavia.smcrypto
{
    /// <summary>
    /// SM3 digest: a0000 feeds bytes in, a0001 finishes and returns the 32-byte hash; a copy
    /// carries on from the state of the digest it was made from.
    /// </summary>
    public class cnuo : java.lang.Object
    {
        private readonly SM3Digest digest;

        public cnuo()
        {
            digest = new SM3Digest();
        }

        public cnuo(cnuo other)
        {
            digest = new SM3Digest(other.digest);
        }

        public virtual void a0000(byte value)
        {
            digest.Update(value);
        }

        public virtual void a0000(byte[] data)
        {
            digest.BlockUpdate(data, 0, data.Length);
        }

        /// <summary>
        /// Finishes the hash and resets the digest for the next use.
        /// </summary>
        public virtual byte[] a0001()
        {
            byte[] hash = new byte[digest.GetDigestSize()];
            digest.DoFinal(hash, 0);
            return hash;
        }

        /// <summary>
        /// The hash of data alone.
        /// </summary>
        public virtual byte[] a0001(byte[] data)
        {
            a0000(data);
            return a0001();
        }

        /// <summary>
        /// The hash of the UTF-8 text, as upper-case hex.
        /// </summary>
        public virtual string a0000(string text)
        {
            return ByteUtils.ToHexString(a0001(ByteUtils.GetUtf8Bytes(text)));
        }
    }
}
