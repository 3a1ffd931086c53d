/*
 * Keeps the prop table delivered by BeginPropList messages on the message bus and answers lookups
 * from it. Init registers a bus handler once; InvokeBusRecv passes only messages whose URI equals
 * the BeginPropList type name to SetPropList. SetPropList decodes the bytes, replaces the prop map
 * and the set of prop ids, then raises ActPropListChange. The lookups read under locks and return
 * "" or false, with an error log, when a prop is missing. Updates arrive only after Init has run
 * on the shared Instance.
 */
using System;
using System.Collections.Generic;
using BelvaTra.Log;
using BelvaTra.MsgBus;
using VelreNex.WelriVo;
using Wup;

namespace Zenterix.ExtraBoxs.Model
{
    public class CommonDataModel
    {
        /// <summary>
        /// Replaced as a whole on each update rather than merged, so props absent from a new list
        /// vanish.
        /// </summary>
        private Dictionary<int, PropItem> mapPropTable = new Dictionary<int, PropItem>();
        private MsgBusImpl _msgBus;
        private HashSet<int> vPropBarItemIds = new HashSet<int>();
        public Action ActPropListChange;


        /// <summary>
        /// Lazy's default mode is thread-safe, so concurrent first access still creates a single
        /// instance.
        /// </summary>
        private static readonly Lazy<CommonDataModel> _lazeVm =  new Lazy<CommonDataModel>(() => { return new CommonDataModel(); });
        internal static CommonDataModel Instance => _lazeVm.Value;
        
        public void Init()
        {
            // The null check stops a second Init from registering another handler.
            if(_msgBus == null)
            {
                _msgBus = new MsgBusImpl() { InvokeBusRecv = InvokeBusRecv };
                MsgService.Register(_msgBus);
            }
        }
        private void InvokeBusRecv(string uri, List<byte> data, IMsgBus sender = null, bool bcross = false, Dictionary<string, object> objMap = null)
        {
            if (uri == typeof(BeginPropList).ToString())
            {
                SetPropList(data);
            }
        }

        public void SetPropList(List<byte> data)
        {
            // Any exception, such as a decode failure, is swallowed and ActPropListChange is not
            // raised.
            try
            {
                BeginPropList rspBeginPropList = WupHelper.ByteToResp<BeginPropList>(data.ToArray());
                if(rspBeginPropList == null)
                {
                    return;
                }
                lock (mapPropTable)
                {
                    mapPropTable = rspBeginPropList.vProps;
                }
                
                // The set is cleared and refilled, skipping null details and casting each iPropsId
                // to int.
                lock(vPropBarItemIds)
                {
                    vPropBarItemIds.Clear();
                    foreach(var item in rspBeginPropList.vPropsDetails)
                    {
                        if(null != item)
                        {
                            vPropBarItemIds.Add((int)item.iPropsId);
                        }
                    }
                }

                // Raised after both collections are updated, so handlers see the new map and id
                // set together.
                ActPropListChange?.Invoke();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns "" instead of null when the id is unknown or its URL is empty.
        /// </summary>
        public string GetPropUriById(int propId)
        {
            string sUrl = null;
            lock(mapPropTable)
            {
                if (mapPropTable.ContainsKey(propId))
                {
                    sUrl = mapPropTable[propId].sPropUrl;
                }
            }

            if (string.IsNullOrEmpty(sUrl))
            {
                LogUtils.Error("ExtraBoxs.CommonDataModel", $"can not get propimage by {propId}");
                return "";
            }
            else
            {
                return sUrl;
            }
        }

        public string GetPropNameById(int propId)
        {
            string propName = "";
            lock(mapPropTable)
            {
                if (mapPropTable.ContainsKey(propId))
                {
                    propName = mapPropTable[propId].sPropName;
                }
            }

            if (string.IsNullOrEmpty(propName))
            {
                LogUtils.Error("ExtraBoxs.CommonDataModel", $"can not propname url by {propId}");
            }

            return propName;
        }

        /// <summary>
        /// Checks the prop-bar id set, not the prop map, so a prop can have a URL and name here yet
        /// still report false.
        /// </summary>
        public bool GetPropExistById(int propId)
        {
            bool exist = false;
            lock(vPropBarItemIds)
            {
                exist = vPropBarItemIds.Contains(propId);
            }

            if(!exist)
            {
                LogUtils.Error("ExtraBoxs.CommonDataModel", $"this prop does not exist: {propId}");
            }

            return exist;
        }
    }
}
