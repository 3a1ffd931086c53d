namespace Zenterix.WebView.Js
{
    /// <summary>
    /// The property helper of a script object; the object keeps one for itself.
    /// </summary>
    internal class JsPropertyInfoUtil
    {
        private readonly JsExternalObject _externalObject;

        public JsPropertyInfoUtil(JsExternalObject externalObject)
        {
            _externalObject = externalObject;
        }
    }
}
