// Stand-in for IKVM.Runtime's ByteCodeHelper and ikvm.internal.ClassLiteral: the helpers that IKVM-compiled code calls.
using System;
using System.Linq;

namespace IKVM.Runtime
{
    public static class ByteCodeHelper
    {
        [Flags]
        public enum MapFlags
        {
            None = 0
        }

        /// <summary>System.arraycopy for primitive arrays.</summary>
        public static void arraycopy_primitive_1(Array src, int srcPos, Array dest, int destPos, int length)
        {
            Array.Copy(src, srcPos, dest, destPos, length);
        }

        /// <summary>Java's checkcast against a class named by its Java name: null passes, an unloaded class is NoClassDefFoundError.</summary>
        public static object DynamicCast(object obj, RuntimeTypeHandle context, string className)
        {
            if (obj == null)
                return null;
            string name = className.Replace('$', '+');
            Type type = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(name, false)).FirstOrDefault(t => t != null);
            if (type == null)
                throw new java.lang.NoClassDefFoundError(className);
            if (!type.IsInstanceOfType(obj))
                throw new InvalidCastException(obj.GetType().FullName + " cannot be cast to " + className);
            return obj;
        }

        /// <summary>Gives the exception as the Java type T, or null when it is not one (the caller then rethrows it).</summary>
        public static T MapException<T>(Exception x, MapFlags mode) where T : Exception
        {
            return x as T;
        }

        /// <summary>Java's double-to-int conversion: NaN is 0, out-of-range values saturate.</summary>
        public static int d2i(double d)
        {
            if (double.IsNaN(d))
                return 0;
            if (d >= int.MaxValue)
                return int.MaxValue;
            if (d <= int.MinValue)
                return int.MinValue;
            return (int)d;
        }
    }
}

namespace ikvm.@internal
{
    public static class ClassLiteral<T>
    {
        public static java.lang.Class Value => java.lang.Class.of(typeof(T));
    }
}
