using System;
using System.Collections.Generic;
using BelvaTra.Log;
using Zenterix.MiniProgram.Api.Manager;
using ZENTERIX;

namespace Zenterix.MiniProgram.Api.Model
{
    /// <summary>
    /// One API call of a page, read from the query of its call url
    /// ("?telmeto=callpc&amp;funcType=client&amp;funcName=createSubView&amp;req=...&amp;callbackName=cb").
    /// </summary>
    internal class ApiProperty
    {
        public ExtMain ExtMain { get; set; }

        public IApiInvoker ApiInvoker { get; set; }

        public IJsInvoker JsInvoker { get; set; }

        public string Action { get; set; }

        public string FuncType { get; set; }

        public string FuncName { get; set; }

        /// <summary>
        /// The call's JSON parameter, unescaped.
        /// </summary>
        public string Params { get; set; }

        public string CallbackName { get; set; }

        /// <summary>
        /// False when the query names no function type or function.
        /// </summary>
        public bool LoadProperty(string queryString)
        {
            try
            {
                var props = new Dictionary<string, string>();
                foreach (var section in queryString.TrimStart('?').Split('&'))
                {
                    var pair = section.Split('=', 2);
                    props[pair[0]] = pair.Length > 1 ? Uri.UnescapeDataString(pair[1]) : "";
                }

                props.TryGetValue("telmeto", out var action);
                props.TryGetValue("funcType", out var funcType);
                props.TryGetValue("funcName", out var funcName);
                props.TryGetValue("req", out var param);
                props.TryGetValue("callbackName", out var callbackName);
                Action = action;
                FuncType = funcType;
                FuncName = funcName;
                Params = param;
                CallbackName = callbackName;
                return !string.IsNullOrEmpty(FuncType) && !string.IsNullOrEmpty(FuncName);
            }
            catch (Exception e)
            {
                Logging.Impl.Error($"Load Api Property Failed! api=>{queryString}, exception=>{e}");
                return false;
            }
        }

        public bool IsAction(string action)
        {
            return !string.IsNullOrEmpty(Action) && string.Equals(action, Action, StringComparison.OrdinalIgnoreCase);
        }

        public override string ToString()
        {
            return $"act={Action}, funcType=>{FuncType}, funcName=>{FuncName}, req=>{Params}";
        }
    }
}
