using System.Collections;
using System.Collections.Generic;

namespace Utilities.Lib.DBModel.Model
{
    /// <summary>
    /// 数据库参数集合：名称与值，按加入的顺序。名称可带或不带参数前缀（@name 与 name 都可）；
    /// 执行时由数据库访问对象按语句里的占位符配对（不区分大小写）。
    /// </summary>
    public class NDbParameterCollection : IEnumerable<KeyValuePair<string, object>>
    {
        private readonly List<KeyValuePair<string, object>> _items = new List<KeyValuePair<string, object>>();

        /// <summary>
        /// 加入一个参数；同名参数再次加入时替换前一个的值
        /// </summary>
        public void Add(string name, object value)
        {
            for (int i = 0; i < _items.Count; i++)
            {
                if (string.Equals(_items[i].Key, name, System.StringComparison.OrdinalIgnoreCase))
                {
                    _items[i] = new KeyValuePair<string, object>(name, value);
                    return;
                }
            }
            _items.Add(new KeyValuePair<string, object>(name, value));
        }

        public IEnumerator<KeyValuePair<string, object>> GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
