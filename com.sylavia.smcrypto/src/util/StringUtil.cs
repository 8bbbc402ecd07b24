namespace com.sylavia.smcrypto.util
{
	/// <summary>
	/// String checks used before hashing or comparing text.
	/// </summary>
	public class StringUtil
	{
		/// <summary>
		/// True when every value is present and its text is not only white space.
		/// </summary>
		public static bool IsNotBlank(object[] values)
		{
			if (values == null || values.Length == 0)
			{
				return false;
			}
			foreach (object value in values)
			{
				if (value == null || string.IsNullOrWhiteSpace(value.ToString()))
				{
					return false;
				}
			}
			return true;
		}

		public StringUtil()
		{
		}
	}
}
