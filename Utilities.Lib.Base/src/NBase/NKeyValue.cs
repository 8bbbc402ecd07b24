namespace Utilities.Lib.Base.NBase
{
    /// <summary>
    /// 键值对
    /// </summary>
    /// <typeparam name="TKey">键类型</typeparam>
    /// <typeparam name="TValue">值类型</typeparam>
    public class NKeyValue<TKey, TValue>
    {
        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="key">键</param>
        /// <param name="value">值</param>
        public NKeyValue(TKey key, TValue value)
        {
            this.Key = key;
            this.Value = value;
        }

        /// <summary>
        /// 键
        /// </summary>
        public TKey Key { get; set; }

        /// <summary>
        /// 值
        /// </summary>
        public TValue Value { get; set; }
    }
}
