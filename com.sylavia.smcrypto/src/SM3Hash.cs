using com.sylavia.smcrypto.Codecs;
using Org.BouncyCastle.Crypto.Digests;

namespace com.sylavia.smcrypto
{
    /// <summary>
    /// SM3 digest: update feeds bytes in, doFinal finishes and returns the 32-byte hash; a copy
    /// carries on from the state of the digest it was made from.
    /// </summary>
    public class SM3Hash : java.lang.Object
    {
        private readonly SM3Digest digest;

        public SM3Hash()
        {
            digest = new SM3Digest();
        }

        public SM3Hash(SM3Hash other)
        {
            digest = new SM3Digest(other.digest);
        }

        public virtual void update(byte value)
        {
            digest.Update(value);
        }

        public virtual void update(byte[] data)
        {
            digest.BlockUpdate(data, 0, data.Length);
        }

        /// <summary>
        /// Finishes the hash and resets the digest for the next use.
        /// </summary>
        public virtual byte[] doFinal()
        {
            byte[] hash = new byte[digest.GetDigestSize()];
            digest.DoFinal(hash, 0);
            return hash;
        }

        /// <summary>
        /// The hash of data alone.
        /// </summary>
        public virtual byte[] doFinal(byte[] data)
        {
            update(data);
            return doFinal();
        }

        /// <summary>
        /// The hash of the UTF-8 text, as upper-case hex.
        /// </summary>
        public virtual string hashHex(string text)
        {
            return ByteUtils.ToHexString(doFinal(ByteUtils.GetUtf8Bytes(text)));
        }
    }
}
