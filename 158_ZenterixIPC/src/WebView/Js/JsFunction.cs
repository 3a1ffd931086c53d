/*
 * Holds the numeric id of a JavaScript function and prints as that id.
 */
namespace Zenterix.IPC.WebView.Js
{
	public class JsFunction
	{
		public long InternalFunctionId { get; set; }
		public override string ToString()
		{
			return $"{InternalFunctionId}";
		}
	}
}
