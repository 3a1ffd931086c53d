/*
 * Holds one API call's context: the host window, extension and invokers that callers set, plus the
 * request fields that LoadProperty reads from a query string.
 */
using System;
using System.Collections.Generic;
using Zenterix.MessageBus.CmdLog;
using static Zenterix.MessageBus.CommImpl;
using Zenterix.WatchFrame.MiniProgram.Api.Manager;
using ZENTERIX;

namespace Zenterix.WatchFrame.MiniProgram.Api.Model
{
    internal class ApiProperty
    {
        public System.Windows.Window HostWindow { get; set; }

        public ExtMain ExtMain { get; set; }

        public IApiInvoker ApiInvoker { get; set; }

        public IJsInvoker JsInvoker { get; set; }

        public string Action { get; set; }

        public string FuncType { get; set; }

        public string FuncName { get; set; }

        public string TafReq { get; set; }

        public string UiName { get; set; }

        public string CallbackName { get; set; }

        public bool LoadProperty(string queryString)
        {
            try
            {
                // All six keys must be present, or the dictionary lookup throws and LoadProperty
                // returns false. Fields assigned before the missing key keep their new values.
                var apiIdPropsDict = ParseApiProperty(queryString);
                Action = apiIdPropsDict["telmeto"];
                FuncType = apiIdPropsDict["funcType"];
                FuncName = apiIdPropsDict["funcName"];
                TafReq = apiIdPropsDict["req"];
                UiName = apiIdPropsDict["ui"];
                CallbackName = apiIdPropsDict["callbackName"];
                if (!string.IsNullOrEmpty(TafReq))
                {
                    // Only req is URL-decoded, so "req=%7B%7D" gives TafReq "{}".
                    TafReq = Uri.UnescapeDataString(TafReq);
                }
                return true;
            }
            catch (Exception exp)
            {
                Impl.PostMessage(new TafLog($"Load Api Property Failed! api=>{queryString}, exception=>{exp}", true));
                return false;
            }
        }

        private static IDictionary<string, string> ParseApiProperty(string apiCallParam)
        {
            var retList = new Dictionary<string, string>();
            // Every leading '?' is removed; a null string throws here, and LoadProperty reports
            // false.
            apiCallParam = apiCallParam.TrimStart("?".ToCharArray());
            var sections = apiCallParam.Split("&".ToCharArray());
            foreach (var section in sections)
            {
                // Splitting at the first '=' keeps any later '=' in the value. A section with no
                // '=', including the single empty section of an empty string, makes apiPair[1]
                // throw. A repeated key keeps its last value.
                var apiPair = section.Split("=".ToCharArray(), 2);
                retList[apiPair[0]] = apiPair[1];
            }
            return retList;
        }

        public bool IsAction(string action)
        {
            // A null or empty Action never matches.
            return !string.IsNullOrEmpty(Action) && string.Equals(action, Action, StringComparison.CurrentCultureIgnoreCase);
        }

        public override string ToString()
        {
            return $"act={Action}, funType=>{FuncType} funName={FuncName}, ui=>{UiName}, req=>{TafReq}";
        }
    }
}
