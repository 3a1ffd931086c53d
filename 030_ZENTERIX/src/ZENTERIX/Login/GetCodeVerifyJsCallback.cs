/*
 * Turns calls from a hosted page into delegate invocations. Page close and page resize are logged
 * through the message bus and then forwarded. A login payload is forwarded unchanged. A
 * verification result is parsed from nested JSON into an auth id and a page type before
 * EvenNextAction fires. Every method catches and discards all exceptions, so a failing handler,
 * bad JSON or null input ends the call silently. A handler field that is not assigned is skipped.
 */
using System;
using System.Runtime.InteropServices;
using Zenterix.MessageBus.CmdLog;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


namespace Zenterix.Login
{
    /// <summary>
    /// COM visibility makes the public methods reachable through COM late binding, so their names
    /// and parameter lists form the contract with the caller.
    /// </summary>
    [ComVisible(true)]
    public class GetCodeVerifyJsCallback
    {
        public Action EventPageClose;
        /// <summary>
        /// Receives the width and height exactly as they were passed to HYUDBPageSizeChange.
        /// </summary>
        public Action<int, int> EventPageSizeChange;
        /// <summary>
        /// Invoked with (authId, pageType); authId may be empty, but pageType never is.
        /// </summary>
        public Action<string, string> EvenNextAction;
        public Action<string> EventH5Login;

        public void HYUDBUpgradeClose()
        {
            try
            {
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(new TafLog( "HYUDBUpgradeClose callback"));
                if (EventPageClose != null) EventPageClose();
            }
            catch (Exception)
            {
            }
        }


        public void HYUDBPageSizeChange(int width, int heigt)
        {
            try
            {
                Zenterix.MessageBus.CommImpl.Impl.PostMessage(new TafLog( string.Format("HYUDBPageSizeChange,width:{0},heigth:{1}",width,heigt)));
                if (EventPageSizeChange != null) EventPageSizeChange(width,heigt);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Walks three JSON levels: the top object's pageType and param, then param's data, then
        /// data's authId. Each level is re-parsed from its token's text, so param and data may be
        /// nested objects or JSON-encoded strings. Example:
        /// {"pageType":"p","param":{"data":{"authId":"a1"}}} calls EvenNextAction("a1","p"). With
        /// no param, the call still happens with an empty auth id.
        /// </summary>
        public void HYUDBVerifySDKCallback(String Jsdata)
        {
            try
            {
                string strEventType = string.Empty;
                string strPageType = string.Empty;
                string strParam = string.Empty;
                string strData = string.Empty;
                string strAuthId = string.Empty;
                // An empty string skips parsing and so never fires the handler; a null string
                // throws here and the catch swallows it.
                if (Jsdata.Length>0)
                {
                    // A top-level array or scalar fails this cast and ends the call through the
                    // catch; a null result is skipped below.
                    JObject eventJson = (JObject)JsonConvert.DeserializeObject(Jsdata);
                    if(eventJson != null)
                    {
                        JToken eventTypeToken = eventJson.GetValue("eventType");
                        if (eventTypeToken != null)
                        {
                            strEventType=eventTypeToken.ToString();
                        }
                        JToken pageTypeToken = eventJson.GetValue("pageType");
                        if (pageTypeToken != null)
                        {
                            strPageType = pageTypeToken.ToString();

                        }
                        JToken paramToken = eventJson.GetValue("param");
                        if (paramToken != null)
                        {
                            strParam = paramToken.ToString();
                            if (strParam.Length>0)
                            {
                                JObject paramJson = (JObject)JsonConvert.DeserializeObject(strParam);
                                if (paramJson != null)
                                {
                                    JToken dataToken = paramJson.GetValue("data");
                                    if (dataToken != null)
                                    {
                                        strData = dataToken.ToString();
                                        if (strData.Length>0)
                                        {
                                             JObject dataJson = (JObject)JsonConvert.DeserializeObject(strData);
                                            if (dataJson != null)
                                            {
                                                JToken authIdToken = dataJson.GetValue("authId");
                                                if (authIdToken != null)
                                                {
                                                    strAuthId = authIdToken.ToString();
                                                
                                                }
                                            }
                                        }
                                    }
                                    
                                }
                                
                            }
                        }
                    }
                    
                }
                // Only a non-empty pageType triggers the handler, even when no authId was found.
                if (!String.IsNullOrEmpty(strPageType))
                {
                    if (EvenNextAction != null) EvenNextAction(strAuthId,strPageType);
                }
            }
            catch (Exception)
            {
            }
            
        }

        public void HYUDBMSDKCallback(String data)
        {
            try
            {
                if (EventH5Login != null) EventH5Login(data);
            }
            catch
            {
            }
        }
    }
}
