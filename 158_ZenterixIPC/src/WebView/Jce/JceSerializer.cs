/*
 * Turns JCE structures into raw bytes or Base64 text and back. Writing goes through a
 * JceOutputStream, and reading fills a freshly constructed instance from a JceInputStream. Every
 * method catches exceptions, logs them and returns an empty value, so callers must check results
 * rather than catch.
 */
using System;
using Zenterix.IPC.Log;

namespace Zenterix.IPC.WebView.Jce
{
	public class JceSerializer
	{
		public static string ToString<T>(T obj) where T : Wup.Jce.JceStruct
		{
			try
			{
				// A null object yields an empty string, the same result as a failed write.
				if (obj == null)
				{
					return "";
				}
				var outputStream = new Wup.Jce.JceOutputStream();
				obj.WriteTo(outputStream);
				return Convert.ToBase64String(outputStream.toByteArray());
			}
			catch (Exception e)
			{
				Logging.Impl.Exception($"translate object to string failed! obj=>{obj}, exception=>{e}");
				return "";
			}
		}

		public static T FromString<T>(string base64String) where T : Wup.Jce.JceStruct, new()
		{
			try
			{
				// Empty input returns null before any decoding; bad Base64 or a failed read is
				// caught and also yields null.
				if (string.IsNullOrEmpty(base64String))
				{
					return null;
				}
				var inputStream = new Wup.Jce.JceInputStream(Convert.FromBase64String(base64String));
				var obj = new T();
				obj.ReadFrom(inputStream);

				return obj;
			}
			catch (Exception e)
			{
				Logging.Impl.Exception($"translate string to object failed! data=>{base64String}, exception=>{e}");
				return default(T);
			}
		}

		public static Wup.Jce.JceStruct FromString(string base64String, Type jceStructType)
		{
			try
			{
				// Types not derived from JceStruct are rejected up front; the type also needs a
				// parameterless constructor, or Activator throws and the catch returns null.
				if (string.IsNullOrEmpty(base64String) || !jceStructType.IsSubclassOf(typeof(Wup.Jce.JceStruct)))
				{
					return null;
				}
				var inputStream = new Wup.Jce.JceInputStream(Convert.FromBase64String(base64String));
				var obj = Activator.CreateInstance(jceStructType) as Wup.Jce.JceStruct;
				obj?.ReadFrom(inputStream);

				return obj;
			}
			catch (Exception e)
			{
				Logging.Impl.Exception(
					$"translate string to object by Type failed! data=>{base64String}, exception=>{e}");
				return null;
			}
		}

		public static byte[] ToBytes<T>(T obj) where T : Wup.Jce.JceStruct
		{
			// Null gives an empty array, while a write failure gives null, so callers can see two
			// different empty results.
			if (obj == null)
			{
				return new byte[0];
			}
			try
			{
				var outputStream = new Wup.Jce.JceOutputStream();
				obj.WriteTo(outputStream);
				return outputStream.toByteArray();
			}
			catch (Exception e)
			{
				Logging.Impl.Exception($"translate object to bytes failed! obj=>{obj}, exception=>{e}");
				return null;
			}
		}

		public static T FromBytes<T>(byte[] data) where T : Wup.Jce.JceStruct, new()
		{
			try
			{
				// Null or zero-length data returns null before any stream is built.
				if (data == null || data.Length == 0)
				{
					return default(T);
				}
				var inputStream = new Wup.Jce.JceInputStream(data);
				var obj = new T();
				obj.ReadFrom(inputStream);

				return obj;
			}
			catch (Exception e)
			{
				Logging.Impl.Exception($"translate bytes to object failed! data=>{data}, exception=>{e}");
				return default(T);
			}
		}
	}
}
