/*
 * Closes input or output streams without letting IOException escape, logging a warning instead.
 * The shared logger is created once, in the static constructor, through TimeUtils.GetLogger.
 */
namespace com.sylavia.smcrypto.util
{
	using java.io;

	using java.util.logging;

	public class Utils
	{
		private static Logger logger;

		public static void CloseQuietly(InputStream @is)
		{
			if (@is != null)
			{
				try
				{
					@is.close();
				}
				catch (IOException)
				{
					Utils.logger.warning("IO Close Exception");
				}
			}
		}

		public static void CloseQuietly(OutputStream os)
		{
			if (os != null)
			{
				try
				{
					os.close();
				}
				catch (IOException)
				{
					Utils.logger.warning("IO Close Exception");
				}
			}
		}

		public Utils()
		{
		}

		static Utils()
		{
			Utils.logger = TimeUtils.GetLogger(typeof(Utils).FullName);
		}
	}
}
