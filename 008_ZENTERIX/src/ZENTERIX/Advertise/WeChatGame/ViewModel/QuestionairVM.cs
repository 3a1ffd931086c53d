/*
 * A shared singleton view model for the questionnaire window, which also decides whether the
 * questionnaire may be shown at all. Init reads a Base64-encoded JSON config on a background task,
 * and a "bShowQuestionnaire" value of "0" turns showing off. CheckShowWnd opens the window on the
 * UI thread, creating it if needed. The first close writes the config with showing off, so the
 * questionnaire is skipped for the rest of the process and by any later read. bBtnEnabled records
 * whether a reason is selected or free text entered.
 */
using Zenterix.Advertise.WeChatGame.Model;
using Zenterix.Advertise.WeChatGame.View;
using BelvaTra.Log;
using BelvaTra.UI;
using System.Collections.ObjectModel;
using System.IO;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using System;
using BelvaTra;
using System.Collections.Generic;

namespace Zenterix.Advertise.WeChatGame.ViewModel
{
    public class QuestionairVM : ViewModelBase
    {
        /// <summary>
        /// Lazy builds a single instance on the first read of Instance, and that read is
        /// thread-safe.
        /// </summary>
        private static readonly Lazy<QuestionairVM> Lazy = new Lazy<QuestionairVM>(() => new QuestionairVM());

        public static QuestionairVM Instance
        {
            get { return Lazy.Value; }
        }

        private ObservableCollection<QuestionnaireModel> _reasons;

        /// <summary>
        /// Null until QuestionnaireWnd.ShowWnd fills it on first display.
        /// </summary>
        public ObservableCollection<QuestionnaireModel> reasons
        {
            get { return this._reasons; }
            set
            {
                SetProperty(ref _reasons, value);
            }
        }

        // 根据用户使用的是 微信小游戏(2) 微信-小程序(1)
        public string WxType { get; set; } = "2";

        /// <summary>
        /// Null while no questionnaire window is open; Wnd_Closed clears it.
        /// </summary>
        public QuestionnaireWnd wnd { get; set; }

        /// <summary>
        /// Set only after a successful write, so later closes do not save again.
        /// </summary>
        private bool _bHasSaveConfig;

        /// <summary>
        /// Runs without waiting, so bShowQuestionnaire stays at its default true until ReadConfig
        /// finishes.
        /// </summary>
        public void Init()
        {
            Task.Factory.StartNew(() =>
            {
                ReadConfig();
            });

        }

        private bool _bBtnEnabled;

        public bool bBtnEnabled
        {
            get { return _bBtnEnabled; }
            set { Set("bBtnEnabled", ref _bBtnEnabled, value); }
        }
        /// <summary>
        /// Non-empty free text wins first, then any selected reason; otherwise submit is disabled.
        /// With empty text, reasons must already be set.
        /// </summary>
        public void CheckEnabled()
        {
            if (!string.IsNullOrEmpty(this.sOtherReason.Trim()))
            {
                bBtnEnabled = true;
                return;
            }
            for (int i = 0; i < reasons.Count; i++)
            {
                if (reasons[i].bSelected)
                {
                    bBtnEnabled = true;
                    return;
                }
            }
            bBtnEnabled = false;
        }

        public string sOtherReason { get; set; } = "";

        /// <summary>
        /// Defaults to true, so a missing or empty file, or any value other than "0", leaves the
        /// questionnaire enabled.
        /// </summary>
        private bool _bShowQuestionnaire = true;
        public bool bShowQuestionnaire
        {
            get { return _bShowQuestionnaire; }
        }

        private void ReadConfig()
        {
            try
            {
                var path = Path.Combine(FXService.Instance.AppConfigPath, "Advertise\\WXGameQuestionnaire.config");

                // The dev environment reads and writes its own file.
                if (FXService.Instance.bDevEnv == true)
                {
                    path = Path.Combine(FXService.Instance.AppConfigPath, "Advertise\\WXGameQuestionnaireDev.config");
                }

                if (!File.Exists(path))
                {
                    return;
                }
                using (StreamReader sr = File.OpenText(path))
                {
                    var json = sr.ReadToEnd();
                    Dictionary<string, string> configDic = null;
                    if (!string.IsNullOrEmpty(json))
                    {
                        // 解码
                        var msgBuffer = System.Convert.FromBase64String(json);
                        var jsonFromBinary = Encoding.UTF8.GetString(msgBuffer);
                        configDic = System.Text.Json.JsonSerializer.Deserialize<Dictionary<string, string>>(jsonFromBinary);
                    }

                    if (null != configDic && configDic.ContainsKey("bShowQuestionnaire") && configDic["bShowQuestionnaire"] == "0")
                    {
                        _bShowQuestionnaire = false;
                    }
                    else
                    {
                        _bShowQuestionnaire = true;
                    }
                }

            }
            catch (Exception ex)
            {
                // Bad Base64 or JSON only logs an error and leaves the flag as it was.
                LogUtils.Error("Advertise", "ReadAdvertiseConfig Exception: " + ex.Message);
            }
        }

        public void SaveConfig()
        {
            try
            {
                var dir = Path.Combine(FXService.Instance.AppConfigPath, "Advertise\\");
                // Creates the directory first so that File.CreateText can write the file.
                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }

                var path = Path.Combine(FXService.Instance.AppConfigPath, "Advertise\\WXGameQuestionnaire.config");
                if (FXService.Instance.bDevEnv == true)
                {
                    path = Path.Combine(FXService.Instance.AppConfigPath, "Advertise\\WXGameQuestionnaireDev.config");
                }

                // 保存是否展示调查问卷
                var sData = JsonSerializer.Serialize(new Dictionary<string, string>()
                {
                    { "bShowQuestionnaire",  bShowQuestionnaire?"1":"0"},
                });


                // 编码
                var jsonByBinary = Encoding.UTF8.GetBytes(sData);
                // Encoded the same way ReadConfig decodes: UTF-8 bytes of the JSON, then Base64.
                var msgEncodeBuffer = System.Convert.ToBase64String(jsonByBinary);

                // File.CreateText replaces any existing file.
                using (StreamWriter sw = File.CreateText(path))
                {
                    sw.Write(msgEncodeBuffer);
                    sw.Flush();
                    _bHasSaveConfig = true;
                }

            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "SaveAdvertiseConfig Exception: " + ex.Message);
            }
        }

        internal void CheckShowWnd(int iProcess, string wxType)
        {
            // Does nothing once showing is disabled.
            if (bShowQuestionnaire)
            {
                if (null == wnd)
                {
                    BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                    {
                        wnd = new QuestionnaireWnd();
                        wnd.Closed += Wnd_Closed;
                        // Only a newly created window picks up the new type; reshowing an existing
                        // window keeps the old WxType.
                        WxType = wxType;
                        wnd.ShowWnd();
                    });
                }
                else
                {
                    BelvaTra.UI.Helper.InvokeOnUIAsync(() =>
                    {
                        wnd.ShowWnd();
                    });
                }
            }
        }

        /// <summary>
        /// The first close turns showing off and saves it. If that save fails, _bHasSaveConfig
        /// stays false and a later close tries again. The handler is then removed and the window
        /// dropped, so the next CheckShowWnd creates a new one.
        /// </summary>
        private void Wnd_Closed(object sender, EventArgs e)
        {
            try
            {
                if (!_bHasSaveConfig)
                {
                    _bShowQuestionnaire = false;
                    SaveConfig();
                }
                wnd.Closed -= Wnd_Closed;
                wnd = null;
            }
            catch (Exception ex)
            {
                LogUtils.Error("Advertise", "Wnd_Closed Exception: " + ex.Message);
            }
        }
    }
}
