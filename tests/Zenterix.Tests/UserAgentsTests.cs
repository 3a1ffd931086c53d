extern alias voco;
extern alias livespage;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using BelvaTra.Component;
using BelvaTra.MsgBus;
using Wup.Jce;
using Xunit;
using voco::BelvaTra.VocoAgent;
using livespage::VelreNex.NORRORIA.Voco;

namespace Zenterix.Tests
{
    // The noble agent (184) and the answer half of the Voco update reach WPF types (BitmapImage,
    // the plug-in class), which the test runtime lacks; the machine agent (055) reads WMI, which
    // is Windows only.
    public class UserAgentsTests
    {
        private class HelperBus : IMsgBus
        {
            public readonly TaskCompletionSource<DownloadVocoReq> Asked = new TaskCompletionSource<DownloadVocoReq>();

            public override List<string> AllRegisters()
            {
                return new List<string> { typeof(DownloadVocoReq).ToString() };
            }

            public override void BusRecv(JceStruct jce, IMsgBus sender)
            {
                Asked.TrySetResult(jce as DownloadVocoReq);
            }
        }

        [Fact]
        public async Task VocoUpdateCheckAsksTheHelperToDownloadTheNewerVersionIntoItsOwnFolder()
        {
            var helperBus = new HelperBus();
            helperBus.RegiserMsg();
            try
            {
                VocoUpdateHelper update = VocoUpdateHelper.Instance;
                update.sNewVersion = "9.9.9." + Environment.ProcessId;
                update.sDownLoadUrl = "http://localhost/voco.zip";
                update.bShouldShowVoco = true;

                // The helper starts its check a few seconds after it is created; nothing is installed yet.
                Task done = await Task.WhenAny(helperBus.Asked.Task, Task.Delay(15000));
                Assert.Same(helperBus.Asked.Task, done);
                DownloadVocoReq req = helperBus.Asked.Task.Result;
                Assert.Equal(update.sNewVersion, req.sNewVersion);
                Assert.Equal("", req.sCurVersion);
                Assert.Equal("http://localhost/voco.zip", req.sDownloadUrl);
                Assert.Equal(ComponentUpdateSettingMgr.Instance.GetComponentFolderByVersion("VocoUpdate", update.sNewVersion), req.sSavePath);
                Assert.StartsWith("VocoDownloadTask_", req.sTaskGuid);
            }
            finally
            {
                MsgService.UnRegister(helperBus);
            }
        }
    }
}
