/*
 * Deep-copies an object by writing it with BinaryFormatter into a memory stream and reading it
 * back, so every type in the object graph must be marked serializable.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace IMPP.Helper.Utils
{
	/// <summary>
	/// 对象相关封装
	/// </summary>
	public class UtilsObject
	{
		/// <summary>
		/// 深拷贝对象实例
		/// </summary>
		/// <typeparam name="T"></typeparam>
		/// <param name="obj"></param>
		/// <returns></returns>
		public static T DeepClone<T>(T obj)
		{
			BinaryFormatter formatter = new BinaryFormatter();
			MemoryStream stream = new MemoryStream();
			T retval;

			try
			{
				formatter.Serialize(stream, obj);
				stream.Seek(0, SeekOrigin.Begin);
				retval = (T)formatter.Deserialize(stream);
			}
			catch (Exception ex)
			{
				// Any failure is wrapped in a new exception that carries the cause as its inner
				// exception.
				throw new Exception("深拷贝对象实例出错。", ex);
			}
			finally
			{
				stream.Close();
			}

			return retval;
		}
	}
}
