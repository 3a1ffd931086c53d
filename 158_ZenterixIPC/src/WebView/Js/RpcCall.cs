/*
 * Describes one remote call as a JCE structure: call kind, caller, name, arguments, return value
 * and exception text, written and read as typed fields in that fixed order. It can also render
 * itself as a JavaScript statement calling the named function with literal arguments.
 */
using System.Linq;
using Zenterix.IPC.WebView.Jce;
using Wup.Jce;

namespace Zenterix.IPC.WebView.Js
{
	public class RpcCall : JceStruct
	{
		public enum CallType
		{
			ByName,
			ByIndex,
		}

		public CallType Type { get; set; }
		public string Caller { get; set; }
		public string Name { get; set; }
		public object[] Args { get; set; }
		public object RetValue { get; set; }
		public string Exception { get; set; }

		public override void WriteTo(JceOutputStream outputStream)
		{
			var writer = new JceTypedWriter(outputStream);

			writer.Next((int)Type);
			writer.Next(Caller);
			writer.Next(Name);
			writer.WriteAll(Args);
			writer.Next(RetValue);
			writer.Next(Exception);
		}

		public override void ReadFrom(JceInputStream inputStream)
		{
			var reader = new JceTypedReader(inputStream);

			Type = (CallType)reader.Next();
			Caller = (string)reader.Next();
			Name = (string)reader.Next();

			// A non-array value, including null, is wrapped in a one-element array, so Args is
			// never null after reading.
			var args = reader.Next();
			{
				switch (args)
				{
					case object[] array:
						Args = array;
						break;
					default:
						Args = new[] {args};
						break;
				}
			}

			RetValue = reader.Next();
			Exception = (string)reader.Next();
		}

		public string GetFunctionCode()
		{
			// Args must not be null here. Example: Name f with Args true, "it's" and 3 gives
			// return f(true,'it\'s',3); empty Args gives return f().
			var paramString = Args.Aggregate("", (current, arg) => current + $"{GetParamString(arg)},");
			paramString = paramString.TrimEnd(",".ToCharArray());

			return $"return {Name}({paramString})";
		}

		private static string GetParamString(object arg)
		{
			switch (arg)
			{
				case null:
					return "null";
				case bool _:
					var boolValue = (bool)arg;
					return $"{boolValue}".ToLower();
				case string _:
					var stringValue = (string)arg;
					return $"'{EscapeString(stringValue)}'";
				default:
					// Invariant culture keeps 1.5 as 1.5 instead of 1,5 under other locales.
					return System.Convert.ToString(arg, System.Globalization.CultureInfo.InvariantCulture);
			}
		}

		private static string EscapeString(string rawString)
		{
			// Backslashes are doubled first so those added by later replacements are not doubled
			// again; U+2028 and U+2029 are escaped because they end lines in JavaScript source.
			return rawString.Replace("\\", "\\\\")
				.Replace("'", "\\'")
				.Replace("\r", "\\r")
				.Replace("\n", "\\n")
				.Replace("\u2028", "\\u2028")
				.Replace("\u2029", "\\u2029");
		}

		public override string ToString()
		{
			return $"{Name ?? "undefined"}({GetArgs()}) => {RetValue ?? "null"}";
		}

		private string GetArgs()
		{
			try { return Args.Aggregate("", (current, arg) => current + $"{arg},").TrimEnd(',');}
			catch(System.Exception ex) { return $"exception=>{ex}"; }
		}
	}
}
