/*
 * Holds one ciphertext as three parts: c1 as an object that the constructor and setC1 check with a
 * dynamic cast to ECPoint, and c2 and c3 as byte arrays. Getters and setters store and return the
 * same references that were passed in, so changes made to a returned array show up in this object.
 */
using IKVM.Attributes;
using IKVM.Runtime;
using System.Runtime.CompilerServices;

namespace com.sylavia.smcrypto
{
    [SourceFile(null)]
    public class SM2CipherText : java.lang.Object
    {
        private object c1;
        private byte[] c2;
        private byte[] c3;

        [LineNumberTable(new byte[] { 159, 139, 113, 104, 103, 103, 103 })]
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SM2CipherText(object c1, byte[] c2, byte[] c3)
        {
            // The cast runs before c1 is stored, so a value that fails the check is never
            // assigned.
            ByteCodeHelper.DynamicCast(c1, typeof(SM2CipherText).TypeHandle, "org.bouncycastle.math.ec.ECPoint");
            this.c1 = c1;
            this.c2 = c2;
            this.c3 = c3;
        }

        public virtual object getC1()
        {
            return c1;
        }

        public virtual byte[] getC2()
        {
            return c2;
        }

        public virtual byte[] getC3()
        {
            return c3;
        }

        public virtual void setC1(object c1)
        {
            // setC1 repeats the same cast as the constructor.
            ByteCodeHelper.DynamicCast(c1, typeof(SM2CipherText).TypeHandle, "org.bouncycastle.math.ec.ECPoint");
            this.c1 = c1;
        }

        public virtual void setC2(byte[] c2)
        {
            this.c2 = c2;
        }

        public virtual void setC3(byte[] c3)
        {
            this.c3 = c3;
        }
    }
}
