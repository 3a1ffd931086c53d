/*
 * Decodes a voice-mute notice from raw Jce bytes and passes its sMuteInfo string to processMgr,
 * then logs it.
 */
using Zenterix.HomePage.Model;
using Zenterix.HomePage.VideoFunc;
using Zenterix.HomePage.ViewModel;
using BelvaTra.Log;
using BelvaTra.Net;
using BelvaTra.Report;
using Wup.Jce;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.HomePage
{
    public partial class VideoLayout : UserControl
    {
        private void OnCallVoiceMuteNotice(List<byte> vData)
        {
            try
            {
                // Any decode or handler failure is swallowed and then nothing is logged, because
                // the log call sits after the notice.
                var stream = new JceInputStream(vData.ToArray());
                var info = new ZENTERIX.VoiceMuteJsonInfo();
                info.ReadFrom(stream);

                processMgr.NoticeVoiceMute(info.sMuteInfo);
                LogHelper.LogInfo("kSecPackTypeMuteInfoNotice is received. sMuteInfo: " + info.sMuteInfo);
            }
            catch
            {

            }

        }
    }
}
