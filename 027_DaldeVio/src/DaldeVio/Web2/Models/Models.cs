/*
 * Plain data classes for ad lifecycle messages, wrapped request calls, group registration, event
 * reports and feedback, mostly auto-properties that take and return values with no logic of their
 * own. Many string properties default to an empty string, so an unset value is empty rather than
 * null. ErrorCodeHeloer turns ApiErrorCode values into older numeric return codes. TreasureBoxItem
 * and TreasureBoxConfig serialize themselves through Jce streams by numeric tags, so their
 * ReadFrom and WriteTo must keep the same tag numbers.
 */
using System.Collections.Generic;
using System.Security.Cryptography;
using Newtonsoft.Json;
using Wup.Jce;
using Newtonsoft.Json.Converters;
using System.Net.Http;
using System.Windows;

namespace DaldeVio.Web2.Models
{
    class createAdParams
    {
        public string type { get; set; }
        public string adUnitId { get; set; }

    }
    
    class CreateAdRsp
    {
        public string instanceId { get; set; }
        
    }

    class AdInfo
    {
        public string instanceId { get; set; }
        public string adUnitId { get; set; }  
        public string action { get; set; }  
        
        public string adUrls { get; set; }  
        public string lotcode { get; set; }
        public Dictionary<string,string> mapEnv { get; set; }
        
    }

    class AdErrorInfo  
    {
        //错误
        public int errCode { get; set; }  
        public string errMsg { get; set; }  
        
        
    }
    
    class AdCloseInfo  
    {
        public int isEnded { get; set; }  
        public string msg { get; set; }  
        
    }
    
    /// <summary>
    /// res is typed object, so any payload can be attached, and a reader must cast it or convert it
    /// again before use.
    /// </summary>
    class AdMessageInfoBase  
    {
        public string instanceId { get; set; }  
        public string eventName { get; set; }  
        public object res { get; set; }  
        
        
    }
    /// <summary>
    /// id is a public field rather than a property; Newtonsoft still serializes public fields, so
    /// it travels alongside the properties.
    /// </summary>
    class AdClickParam
    {
        public string id;
        public string sdkConf { get; set; }
        public object extra { get; set; }
    }
    class AdSdkConf
    {
        public string id;
        public string landingUrl { get; set; }
    }
    class AdSdkExtraValues
    {
        public string adType { get; set; }
        public string serverContextStr { get; set; }
        public string adImpCnt { get; set; }
        public string costType { get; set; }
        public string iconFlag { get; set; }
        public string adLandingType { get; set; }
        public string adSubType { get; set; }
        public string slotCode { get; set; }
        public string wxAdAppJson { get; set; }
    }
    class AdSdkExtra
    {
        public object kproto { get; set; }
        public object vproto { get; set; }
        public object value { get; set; }
    }

    /// <summary>
    /// id, slotCode and landingType have defaults, so an object built without them still gives
    /// empty strings and zero instead of nulls.
    /// </summary>
    class AdvInfoJson
    {
        public string id { get; set; } = "";
        public string sdkConf { get; set; }
        public string slotCode { get; set; } = "";
        public string extra { get; set; }
        public int landingType { get; set; } = 0;
        public string landingUrl { get; set; }
        public string wxAdAppJson { get; set; }
    }

    class ErrorCodeHeloer
    {
        /// <summary>
        /// This is a one-way lookup from an ApiErrorCode to an old numeric code, for example
        /// TimeOut gives 9003 and InvalidParams gives 9009.
        /// </summary>
        internal static int GetOldRetCodeByNewCode(ApiErrorCode eCode)
        {
            // Any code not listed in the switch falls through and keeps this -99, so callers can
            // tell an unmapped code apart from a mapped one.
            int retCode = -99;
            try
            {
                switch (eCode)
                {
                    case ApiErrorCode.CancelOperation:
                        retCode = 9101;
                        break;
                    case ApiErrorCode.Operating:
                        retCode = 9007;
                        break;
                    case ApiErrorCode.InvalidParams:
                        retCode = 9009;
                        break;
                    case ApiErrorCode.TimeOut:
                        retCode = 9003;
                        break;
                    case ApiErrorCode.Unimplemented:
                        retCode = 9005;
                        break;
                    case ApiErrorCode.APIUnauthorized:
                        retCode = 9015;
                        break;
                    case ApiErrorCode.UserNotLogin:
                        // UserNotLogin is the only listed case that maps to a negative code other
                        // than the -99 fallback.
                        retCode = -1;
                        break;
                    case ApiErrorCode.UserLoginCanceled:
                        retCode = 9001;
                        break;
                    case ApiErrorCode.UserAuthorizeDenied:
                        retCode = 9002;
                        break;
                    case ApiErrorCode.DataParseFail:
                        retCode = 9013;
                        break;
                    case ApiErrorCode.FrequentLimt:
                        retCode = 9008;
                        break;
                    case ApiErrorCode.OrderVerificationFailed:
                        retCode = 9010;
                        break;
                    case ApiErrorCode.InnerError:
                        retCode = 9011;
                        break;
                    case ApiErrorCode.UnsupportLiveType:
                        retCode = 1019;
                        break;
                    case ApiErrorCode.UnsupportParam:
                        retCode = 1020;
                        break;
                }
            }
            catch
            {
                // ignored
            }
            return retCode;
        }
    }

    public class AppletGroupInfo
    {
        public List<string> groupIds { get; set; }
        public string guid { get; set; } = "";
    }

    public class AppletWupInfo
    {
        public AppletWupReq paramsApplet { get; set; }
        public string guid { get; set; } = "";
    }

    /// <summary>
    /// rspClassName has no initializer, unlike the other strings here, so it stays null unless the
    /// caller sets it. totalTimeout defaults to zero.
    /// </summary>
    public class AppletWupReq
    {
        public string reqStr { get; set; } = "";	// 请求串
        public string jceFuncName { get; set; } = "";	// 方法名
        public string reqClassName { get; set; } = "";	// 请求结构名（如果请求串是wup编码过的，需要给与结构名）
        public string rspClassName { get; set; }	// 回包结构名，需要返回此类名，sdk才能解码
        public string servant { get; set; } = "";	        
        public int totalTimeout { get; set; }	
    }

    public class GetNewUnionIdReq
    {
        public long lUid { get; set; }
        public string sAppId { get; set; } = "";
        public int iType { get; set; }
    }

    public class AppletWupRsp
    {
        public string rspStr { get; set; } = "";
        public int retCode { get; set; }
        public string errMsg { get; set; } = "";
        /// <summary>
        /// Until these are set, a response carries 9009, the same old code GetOldRetCodeByNewCode
        /// gives for InvalidParams.
        /// </summary>
        public int oldApiErrorCode { get; set; } = 9009;
        public int apiErrorCode { get; set; } = 1004;
    }

    public class EventReportPara
    {
        public string prod { get; set; } = "";
        public string eid { get; set; } = "";
        public string label { get; set; } = "";
        public object extraInfo { get; set; }
    }
    public class ActionEventInfo
    {
        public string guid { get; set; } = "";
        public EventReportPara eventReportPara { get; set; }
    }

    class ZenterixActionJsonReq
    {
        public string sSource { get; set; }	
        public string sAction { get; set; }	
    }
    
    class OpenIMJsonReq
    {
        public long lUid { get; set; }	
    }
    

     
    public class RegGlobalGroupInfo
    {
        public string sGroup { get; set; } = "";
        public bool bReg { get; set; }
    }
     
    /// <summary>
    /// This is the list form of RegGlobalGroupInfo: a single bReg flag applies to every id in
    /// groupIds.
    /// </summary>
    public class RegGlobalGroupsInfo
    {
        public List<string> groupIds { get; set; }
        public bool bReg { get; set; }
    }         
    class RegisterOnlineRankJsonReq
    {
        public long lCurPid { get; set; }
        public bool bIsRegister { get; set; }
        
    }

    class RegisterStrollGroupReq
    {
        public string sGroup { get; set; }
        public bool bIsRegister { get; set; }
        
    }
    class RegisterVipRankJsonReq
    {
        public long lCurPid { get; set; }
        public bool bIsRegister { get; set; }
        
    }

    class ShowFeedBackReq
    {
        public string roomPid { get; set; } = "";
        public string gameId { get; set; } = "";
        public string sourceType { get; set; } = "";
    }
    
    /// <summary>
    /// Fields go over the wire by tag number, not by name: TaskId is tag 0 and CurrentWatchDuration
    /// is tag 1 in both directions.
    /// </summary>
    public class TreasureBoxItem: JceStruct
    {
        public string TaskId { get; set; } = "";
        public int CurrentWatchDuration { get; set; }

        /// <summary>
        /// Each read passes the current value as the default and type template, and false marks the
        /// tag as optional, so a missing field keeps its present value.
        /// </summary>
        public override void ReadFrom(JceInputStream incoming)
        {
            TaskId = incoming.Read(this.TaskId, 0, false);
            CurrentWatchDuration = incoming.Read(this.CurrentWatchDuration, 1, false);
        }

        /// <summary>
        /// Writes must use the same tags ReadFrom expects; changing a tag on one side only would
        /// leave the other side reading the wrong field.
        /// </summary>
        public override void WriteTo(JceOutputStream outgoing)
        {
            outgoing.Write(this.TaskId, 0,true);
            outgoing.Write(this.CurrentWatchDuration, 1);
        }
    }
    
    public class TreasureBoxConfig : JceStruct {

        /// <summary>
        /// The map starts empty rather than null, so ReadFrom always passes a real dictionary
        /// instance to the stream and WriteTo has a map to write before any read.
        /// </summary>
        public Dictionary<long, TreasureBoxItem> MapTreasureBoxConfig = new Dictionary<long, TreasureBoxItem>();

        /// <summary>
        /// The stream returns an untyped object that is cast back to the concrete dictionary. Keys
        /// are long and values are TreasureBoxItem, which decodes itself through its own ReadFrom.
        /// </summary>
        public override void ReadFrom(JceInputStream incoming)
        {
            MapTreasureBoxConfig = (Dictionary<long, TreasureBoxItem>) 
                incoming.Read(this.MapTreasureBoxConfig, 0, false);
        }

        /// <summary>
        /// The dictionary is cast to the non-generic IDictionary so the map overload of Write is
        /// chosen, written under tag 0 to match ReadFrom.
        /// </summary>
        public override void WriteTo(JceOutputStream outgoing)
        {
            outgoing.Write((System.Collections.IDictionary)this.MapTreasureBoxConfig, 0);
        }
    }
	public class TrBoxConfigInfo
	{
       public string sLastTaskId { get; set; } = "";
       public bool isChange { get; set; }

       public int iCurWatchTime { get; set; }
	}
    class UpdateIMSubscribeStateJsonReq
    {
        public long uid { get; set; }
        public bool bSubscribe { get; set; }
    }
}
