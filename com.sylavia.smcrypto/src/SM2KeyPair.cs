/*
 * Pairs a private key and a public key byte array, storing and returning the exact array
 * references given, so changes made through a returned array show up in the pair.
 */
using IKVM.Attributes;
using System.Runtime.CompilerServices;

namespace com.sylavia.smcrypto
{
    [SourceFile(null)]
    public class SM2KeyPair : java.lang.Object
    {
        private byte[] privateKey;
        private byte[] publicKey;

        [MethodImpl(MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] { 159, 151, 104, 103, 103 })]
        public SM2KeyPair(byte[] privateKey, byte[] publicKey)
        {
            // No checks are made here; either array may be null or empty.
            this.privateKey = privateKey;
            this.publicKey = publicKey;
        }

        public virtual byte[] getPrivateKey()
        {
            return privateKey;
        }

        public virtual byte[] getPublicKey()
        {
            return publicKey;
        }
    }
}
