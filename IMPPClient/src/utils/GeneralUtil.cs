using System.Collections.Generic;

namespace IMPP.Client.utils
{
    /// <summary>Small checks shared by the chat windows.</summary>
    public static class GeneralUtil
    {
        /// <summary>True for null and for the default value of a type (a lookup that found nothing).</summary>
        public static bool IsNull<T>(T value)
        {
            return value == null || EqualityComparer<T>.Default.Equals(value, default(T));
        }
    }
}
