/*
 * Builds console-only loggers that pass every level, and formats the current local time with a
 * caller-supplied date pattern.
 */
namespace com.sylavia.smcrypto.util
{
	using java.lang;

	using java.text;

	using java.util;

	using java.util.logging;

	public class TimeUtils
	{
		public const string DateTimePattern = "yyyy-MM-dd HH:mm:ss";

		/// <summary>
		/// Parent handlers are turned off so records do not also reach the root logger's handlers,
		/// leaving the console handler added here as the only output.
		/// </summary>
		public static Logger GetLogger(string name)
		{
			Logger logger = Logger.getLogger(name);
			logger.setLevel(Level.ALL);
			TimeUtils.AddConsoleHandler(logger, Level.ALL);
			logger.setUseParentHandlers(false);
			return logger;
		}

		public static void AddConsoleHandler(Logger logger, Level level)
		{
			ConsoleHandler consoleHandler = new ConsoleHandler();
			consoleHandler.setLevel(level);
			consoleHandler.setFormatter(new SimpleFormatter());
			logger.addHandler(consoleHandler);
		}

		public TimeUtils()
		{
		}

		public static Logger GetLogger(Class type)
		{
			return TimeUtils.GetLogger(type.getName());
		}

		/// <summary>
		/// The pattern follows SimpleDateFormat letters, and DateTimePattern can be passed here.
		/// </summary>
		public static string FormatNow(string pattern)
		{
			Date now = new Date();
			SimpleDateFormat format = new SimpleDateFormat(pattern);
			return format.format(now);
		}
	}
}
