/*
 * Reports the outcome of an operation for one package: install, download and launch states, a
 * progress number, a description and a PC launch result. Each enum goes over the wire as an int
 * and is cast back on read, so the numbers behind each enum are part of the format.
 */
using Wup.Jce;
using System;

namespace ShareGameCenterMsg.H5Msg
{ 
	public class GSStateRsp : JceStruct
    {
		public GSOperateType OpType { get; set; }
		public String sPackageName { get; set; } = "";
        public GSInstallStateType InstallState { get; set; }
        public GSDownloadStateType DownloadingState { get; set; }
        public GSLaunchStateType LaunchingState { get; set; }
		/// <summary>
		/// Written as an int at tag 5; no range check is made here.
		/// </summary>
		public int iProgress { get; set; } = 0;
		public String sDesc { get; set; } = "";
        public PCGameLaunchResultEnum PcGameLaunchResult { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            OpType = (GSOperateType)_is.Read((int)OpType, 0, false);
            sPackageName = _is.Read(sPackageName, 1, false);	
            InstallState = (GSInstallStateType)_is.Read((int)InstallState, 2, false);
            DownloadingState = (GSDownloadStateType)_is.Read((int)DownloadingState, 3, false);
            LaunchingState = (GSLaunchStateType)_is.Read((int)LaunchingState, 4, false);
            iProgress = _is.Read(iProgress, 5, false);		 
            sDesc = _is.Read(sDesc, 6, false);	
            // The int read back is cast without checking that it names a defined enum member.
            PcGameLaunchResult = (PCGameLaunchResultEnum)_is.Read((int)PcGameLaunchResult, 7, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write((int)OpType, 0);
            _os.Write(sPackageName, 1, true);
            _os.Write((int)InstallState, 2);
            _os.Write((int)DownloadingState, 3);
            _os.Write((int)LaunchingState, 4);
            _os.Write(iProgress, 5);
            _os.Write(sDesc, 6, true);
            _os.Write((int)PcGameLaunchResult, 7);
        }
	}
}
