/*
 * Decodes a run of JCE fields in which each value is preceded by a type code, returning boxed
 * values, strings, nested arrays, parsed JSON or JsFunction handles. One counter supplies
 * consecutive tags, so reads must follow the writer's exact order.
 */
using System;
using System.Collections;
using Zenterix.IPC.Log;

namespace Zenterix.IPC.WebView.Jce
{
	public class JceTypedReader
	{
		private readonly Wup.Jce.JceInputStream _mInputStream;
		/// <summary>
		/// Next JCE tag to read; nested arrays share it, so their elements continue the numbering.
		/// </summary>
		private int _mIndex;

		public JceTypedReader(Wup.Jce.JceInputStream inputStream, int index = 0)
		{
			_mInputStream = inputStream;
			_mIndex = index;
		}

		public object Next()
		{
			var uitype = 0;
			// Example: starting at 0, a Number reads its type code at tag 0 and the int at tag 1,
			// leaving the index at 2; Null and unknown codes consume only the type tag.
			uitype = _mInputStream.Read(uitype, _mIndex++, true);

			switch ((Enums.JsExecuteRetType) uitype)
			{
				case Enums.JsExecuteRetType.Number:
					int intValue = 0;
					return _mInputStream.Read(intValue, _mIndex++, true);
				case Enums.JsExecuteRetType.Boolean:
					var boolValue = false;
					return _mInputStream.Read(boolValue, _mIndex++, true);
				case Enums.JsExecuteRetType.String:
					var stringValue = "";
					return _mInputStream.Read(stringValue, _mIndex++, true);
				case Enums.JsExecuteRetType.Null:
					return null;
				case Enums.JsExecuteRetType.Array:
					return ReadAll();
				case Enums.JsExecuteRetType.JsonObject:
					var jsonValue = "";
					jsonValue = _mInputStream.Read(jsonValue, _mIndex++, true);
					return Newtonsoft.Json.JsonConvert.DeserializeObject(jsonValue);

				case Enums.JsExecuteRetType.JsFunction:
					var function = new Js.JsFunction();
					function.InternalFunctionId = _mInputStream.Read(function.InternalFunctionId, _mIndex++, true);

					return function;
				default:
					return null;
			}
		}

		public object[] Read(int count)
		{
			var objs = new ArrayList();
			for (var i = 0; i < count; i++)
			{
				objs.Add(Next());
			}
			return objs.ToArray();
		}

		public object[] ReadAll()
		{
			try
			{
				var count = 0;
				count = _mInputStream.Read(count, _mIndex++, true);
				// A count of zero or less gives an empty array; a failed read is logged and
				// returns null.
				return count > 0 ? Read(count) : new object[] { };
			}
			catch (Exception e)
			{
				Logging.Impl.Exception($"Read All Typed Jce Structure Failed! exception=>{e}");
			}
			return null;
		}
	}
}
