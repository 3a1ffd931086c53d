using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using BelvaTra.Log;
using BelvaTra.Plugin.Interface;

namespace Zenterix.Advertise
{
    /// <summary>
    /// Entry of Zenterix.Advertise.dll: the face ad view for CreateElement, and the bus keys of
    /// the pages, the room and the main client handed to the two ad controllers.
    /// </summary>
    public class PluginImpl : IModulePlugin
    {
        /// <summary>
        /// Keys the older controller answers: the room's live state and its slot queries.
        /// </summary>
        private static readonly string[] RoomKeys =
        {
            typeof(VelreNex.WelriVo.BeginLiving).ToString(),
            "QueryAd_OutRoom",
            "QueryAd_Video",
            "QueryAd_Offline",
            "QueryAd_Reward",
        };

        /// <summary>
        /// Keys of the face ad requests: the pages send the request of their scene under its type
        /// name, the older pages under the VelreNex.TeldaTix one.
        /// </summary>
        private static readonly string[] FaceKeys =
        {
            typeof(PriviZa.Face.FaceAdvertiseReqInfo).ToString(),
            "VelreNex.TeldaTix.FaceAdvertiseReqInfo",
        };

        /// <summary>
        /// cfg["FaceAdvertiseView"] is the scene (EFaceAdSceneType) the face view shows its ads
        /// for; anything else builds no element.
        /// </summary>
        public override FrameworkElement CreateElement(UIElementCollection parent = null, Dictionary<string, object> cfg = null)
        {
            try
            {
                if (cfg != null && cfg.TryGetValue("FaceAdvertiseView", out object type) && type is int iType)
                {
                    var view = new PatFace.UI.FaceAdvertiseView();
                    view.Init(PatFace.ViewModel.PatFaceVm.Instance.InsertPatFaceInfo((PriviZa.EFaceAdSceneType)iType));
                    return view;
                }
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "CreateElement Exception: " + ex.Message);
            }
            return null;
        }

        public override string GetModuleName()
        {
            return "Zenterix.Advertise";
        }

        /// <summary>
        /// Answers are written back into cfg by the controller that handles the key.
        /// </summary>
        public override void SetBusData(Dictionary<string, object> cfg)
        {
            if (cfg == null)
            {
                return;
            }

            if (cfg.ContainsKey("InitAdvertiseModule"))
            {
                // Both controllers join the bus and read their configs when first built.
                _ = ViewModel.AdvertiseVM.Instance;
                _ = AdvertiseVM.Instance;
                return;
            }

            foreach (var key in FaceKeys)
            {
                if (cfg.TryGetValue(key, out object req) && req is Wup.Jce.JceStruct jce)
                {
                    PatFace.ViewModel.PatFaceVm.Instance.RecvFaceAdvertiseReqInfo(jce);
                    return;
                }
            }

            foreach (var key in RoomKeys)
            {
                if (cfg.ContainsKey(key))
                {
                    AdvertiseVM.Instance.SetData(cfg);
                    return;
                }
            }

            ViewModel.AdvertiseVM.Instance.SetData(cfg);
        }
    }
}
