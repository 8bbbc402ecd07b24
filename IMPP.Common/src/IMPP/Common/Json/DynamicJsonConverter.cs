using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Dynamic;
using System.Linq;
using System.Web.Script.Serialization;

namespace IMPP.Common.Json
{
    /// <summary>
    /// 将JSON对象转换为dynamic对象，供Json.DynamicParse使用
    /// </summary>
    public class DynamicJsonConverter : JavaScriptConverter
    {
        public override object Deserialize(IDictionary<string, object> dictionary, Type type, JavaScriptSerializer serializer)
        {
            if (dictionary == null)
            {
                throw new ArgumentNullException("dictionary");
            }
            return type == typeof(object) ? new DynamicJsonObject(dictionary) : null;
        }

        public override IDictionary<string, object> Serialize(object obj, JavaScriptSerializer serializer)
        {
            throw new NotSupportedException();
        }

        public override IEnumerable<Type> SupportedTypes
        {
            get { return new ReadOnlyCollection<Type>(new List<Type>(new[] { typeof(object) })); }
        }

        /// <summary>
        /// JSON对象：成员按名称取值，对象成员为DynamicJsonObject，数组为其元素的列表；不存在的成员取值为null
        /// </summary>
        public sealed class DynamicJsonObject : DynamicObject
        {
            private readonly IDictionary<string, object> _dictionary;

            public DynamicJsonObject(IDictionary<string, object> dictionary)
            {
                _dictionary = dictionary;
            }

            /// <summary>
            /// JSON对象的全部成员（原始值）
            /// </summary>
            public IDictionary<string, object> GetDictionary()
            {
                return _dictionary;
            }

            public override bool TryGetMember(GetMemberBinder binder, out object result)
            {
                _dictionary.TryGetValue(binder.Name, out result);
                result = WrapResultObject(result);
                return true;
            }

            private static object WrapResultObject(object result)
            {
                var dictionary = result as IDictionary<string, object>;
                if (dictionary != null)
                {
                    return new DynamicJsonObject(dictionary);
                }
                var arrayList = result as ArrayList;
                if (arrayList != null && arrayList.Count > 0)
                {
                    return arrayList[0] is IDictionary<string, object>
                        ? new List<object>(arrayList.Cast<IDictionary<string, object>>().Select(x => new DynamicJsonObject(x)))
                        : new List<object>(arrayList.Cast<object>());
                }
                return result;
            }
        }
    }
}
