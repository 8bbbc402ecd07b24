using System.Web.Script.Serialization;

namespace Utilities.Lib.Base.NExtend
{
    /// <summary>
    /// 序列化扩展
    /// </summary>
    public static class NExtendSerialize
    {
        /// <summary>
        /// 用JavaScriptSerializer把JSON文本反序列化为对象
        /// </summary>
        /// <typeparam name="T">对象类型</typeparam>
        /// <param name="json">JSON文本</param>
        public static T WebScriptDeserializeObject<T>(this string json)
        {
            return new JavaScriptSerializer().Deserialize<T>(json);
        }
    }
}
