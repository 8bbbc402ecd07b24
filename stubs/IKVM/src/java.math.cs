// Stand-in for IKVM.OpenJDK.Core's java.math.BigInteger: only the members that com.sylavia.smcrypto calls, handing on to System.Numerics.BigInteger.
using System;
using System.Globalization;
using System.Linq;

namespace java.math
{
    public class BigInteger : java.lang.Object
    {
        private readonly System.Numerics.BigInteger value;

        public static readonly BigInteger ZERO = new BigInteger(System.Numerics.BigInteger.Zero);

        private BigInteger(System.Numerics.BigInteger value)
        {
            this.value = value;
        }

        /// <summary>Parses digits in the radix, with an optional leading minus.</summary>
        public BigInteger(string val, int radix)
        {
            if (val == null || val.Length == 0 || val == "-")
                throw new java.lang.NumberFormatException("Zero length BigInteger");
            bool negative = val[0] == '-';
            System.Numerics.BigInteger result = System.Numerics.BigInteger.Zero;
            for (int i = negative ? 1 : 0; i < val.Length; i++)
            {
                int digit = java.lang.Character.digit(val[i], radix);
                if (digit < 0)
                    throw new java.lang.NumberFormatException("For input string: \"" + val + "\"");
                result = result * radix + digit;
            }
            value = negative ? -result : result;
        }

        /// <summary>A big-endian two's-complement value.</summary>
        public BigInteger(byte[] val)
        {
            if (val.Length == 0)
                throw new java.lang.NumberFormatException("Zero length BigInteger");
            value = new System.Numerics.BigInteger(val.Reverse().ToArray());
        }

        /// <summary>A sign (-1, 0, 1) and a big-endian magnitude.</summary>
        public BigInteger(int signum, byte[] magnitude)
        {
            if (signum < -1 || signum > 1)
                throw new java.lang.NumberFormatException("Invalid signum value");
            System.Numerics.BigInteger m = new System.Numerics.BigInteger(magnitude.Reverse().Concat(new byte[] { 0 }).ToArray());
            if (signum == 0 && !m.IsZero)
                throw new java.lang.NumberFormatException("signum-magnitude mismatch");
            value = signum < 0 ? -m : m;
        }

        public BigInteger add(BigInteger val) => new BigInteger(value + val.value);

        /// <summary>The non-negative remainder modulo m.</summary>
        public BigInteger mod(BigInteger m)
        {
            if (m.value.Sign <= 0)
                throw new java.lang.ArithmeticException("BigInteger: modulus not positive");
            System.Numerics.BigInteger r = System.Numerics.BigInteger.Remainder(value, m.value);
            return new BigInteger(r.Sign < 0 ? r + m.value : r);
        }

        /// <summary>Big-endian two's complement in the fewest bytes.</summary>
        public byte[] toByteArray() => value.ToByteArray().Reverse().ToArray();

        public bool equals(object x) => x is BigInteger b && b.value == value;

        public override bool Equals(object obj) => equals(obj);

        public override int GetHashCode() => value.GetHashCode();

        public override string toString() => value.ToString(CultureInfo.InvariantCulture);
    }
}
