using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Reflection;
using Utilities.Lib.DBBase.Interface;

namespace Utilities.Lib.DBBase.Core
{
    /// <summary>
    /// 查询结果到实体的转换：列按名称（不区分大小写）对应实体的可写属性，值转换成属性的类型。
    /// 没有对应属性的列、DBNull 值不赋值，属性保留其初值。
    /// </summary>
    public static class ORMManager
    {
        public static List<T> ConvertData<T>(this DataTable dt) where T : new()
        {
            return ConvertData<T>(dt, typeof(T), null);
        }

        /// <summary>
        /// ormType 是取属性的类型（T 或 T 的基类）；dbAccess 是数据的来源库
        /// </summary>
        public static List<T> ConvertData<T>(this DataTable dt, Type ormType, IDBAccess dbAccess) where T : new()
        {
            List<T> list = new List<T>();
            if (dt == null)
            {
                return list;
            }
            PropertyInfo[] columnProperties = GetColumnProperties(dt, ormType);
            foreach (DataRow row in dt.Rows)
            {
                list.Add(ConvertRow<T>(row, columnProperties));
            }
            return list;
        }

        public static T ConvertData<T>(DataRow row, IDBAccess dbAccess) where T : new()
        {
            return ConvertRow<T>(row, GetColumnProperties(row.Table, typeof(T)));
        }

        private static PropertyInfo[] GetColumnProperties(DataTable dt, Type ormType)
        {
            PropertyInfo[] columnProperties = new PropertyInfo[dt.Columns.Count];
            for (int i = 0; i < dt.Columns.Count; i++)
            {
                PropertyInfo property = ormType.GetProperty(dt.Columns[i].ColumnName,
                    BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                if (property != null && property.CanWrite && property.GetIndexParameters().Length == 0)
                {
                    columnProperties[i] = property;
                }
            }
            return columnProperties;
        }

        private static T ConvertRow<T>(DataRow row, PropertyInfo[] columnProperties) where T : new()
        {
            T item = new T();
            for (int i = 0; i < columnProperties.Length; i++)
            {
                PropertyInfo property = columnProperties[i];
                object value = row[i];
                if (property == null || value == null || value == DBNull.Value)
                {
                    continue;
                }
                property.SetValue(item, ChangeType(value, property.PropertyType), null);
            }
            return item;
        }

        private static object ChangeType(object value, Type targetType)
        {
            Type type = Nullable.GetUnderlyingType(targetType) ?? targetType;
            if (type.IsInstanceOfType(value))
            {
                return value;
            }
            if (type.IsEnum)
            {
                string text = value as string;
                return text != null ? Enum.Parse(type, text, true) : Enum.ToObject(type, value);
            }
            if (type == typeof(bool))
            {
                string text = value as string;
                if (text != null)
                {
                    text = text.Trim();
                    bool b;
                    if (bool.TryParse(text, out b))
                    {
                        return b;
                    }
                    return text.Length > 0 && text != "0";
                }
                return Convert.ToDecimal(value, CultureInfo.InvariantCulture) != 0;
            }
            if (type == typeof(string))
            {
                return Convert.ToString(value, CultureInfo.CurrentCulture);
            }
            if (type == typeof(Guid))
            {
                return new Guid(value.ToString());
            }
            return Convert.ChangeType(value, type, CultureInfo.CurrentCulture);
        }
    }
}
