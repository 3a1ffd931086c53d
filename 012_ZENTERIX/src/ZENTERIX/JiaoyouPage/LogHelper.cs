/*
 * Writes info and error log lines tagged "Jiaoyou", passing 2 as the last argument and swallowing
 * any logging exception.
 */
using BelvaTra.Log;
using System;

namespace Zenterix.JiaoyouPage
{
	public class LogHelper
	{
		public static void LogInfo(string slog)
		{
			try
			{
				LogUtils.Log("Jiaoyou", slog, 2);
			}
			catch (Exception)
			{
			}
		}

		public static void LogError(string slog)
		{
			try
			{
				LogUtils.Error("Jiaoyou", slog, 2);
			}
			catch (Exception)
			{
			}
		}
	}
}
