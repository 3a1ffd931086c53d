/*
 * Defines request and response messages as Jce structs: a diagnosis-file result, several event
 * responses that carry JSON text, app and local-engine install requests, and Aria2 task queries.
 * Each class writes its properties under tags counted from 0 and reads them back under the same
 * tags. Every request class reads all of its tags as required. The responses read their JSON text
 * as optional, so a missing tag leaves the default, while HResult is required wherever it appears.
 */
using System;
using Wup.Jce;


namespace VelreNex.ZenterixGameServer{


	/// <summary>
	/// Tag 0 is required on read and tag 1 is optional, so a message without DiagnosisFile still
	/// decodes and leaves it as the empty string.
	/// </summary>
	public class AndroidGenerateDiagnosisFileRsp : JceStruct
	{

		#region Define variable
	public int HResult{ get; set; } = 0;

	public string DiagnosisFile{ get; set; } = "";

	#endregion
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(HResult,0);
			_os.Write(DiagnosisFile,1,false);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			HResult = _is.Read(HResult,0,true);
			DiagnosisFile = _is.Read(DiagnosisFile,1,false);
		}
	}

	public class GetAppInstallEventReq : JceStruct
	{

		#region Define variable
	public string PackageName{ get; set; } = "";

	#endregion
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(PackageName,0,false);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			// Tag 0 is read as required, so a message without a package name is not accepted.
			PackageName = _is.Read(PackageName,0,true);
		}
	}

	public class GetAppInstallEventRsp : JceStruct
	{

		#region Define variable
	/// <summary>
	/// The "{}" default means a missing tag 0 still leaves valid JSON text, an empty object, rather
	/// than an empty string.
	/// </summary>
	public string AppInstallJsonData{ get; set; } = "{}";

	#endregion
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(AppInstallJsonData,0,false);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			AppInstallJsonData = _is.Read(AppInstallJsonData,0,false);
		}
	}

	public class GetAppLifecycleEventRsp : JceStruct
	{

		#region Define variable
	public string AppLifecycleJsonData{ get; set; } = "{}";

	/// <summary>
	/// ReadFrom keeps -1 here when tag 1 is absent.
	/// </summary>
	public long TimeStamp{ get; set; } = -1;

	#endregion
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(AppLifecycleJsonData,0,false);
			_os.Write(TimeStamp,1);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			AppLifecycleJsonData = _is.Read(AppLifecycleJsonData,0,false);
			TimeStamp = _is.Read(TimeStamp,1,false);
		}
	}

	public class GetEmulatorLaunchEventRsp : JceStruct
	{

		#region Define variable
	public string EmulatorLaunchJsonData{ get; set; } = "{}";

	#endregion
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(EmulatorLaunchJsonData,0,false);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			EmulatorLaunchJsonData = _is.Read(EmulatorLaunchJsonData,0,false);
		}
	}

	public class GetAppUninstallEventRsp : JceStruct
	{

		#region Define variable
	public string AppUninstallJsonData{ get; set; } = "{}";

	#endregion
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(AppUninstallJsonData,0,false);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			AppUninstallJsonData = _is.Read(AppUninstallJsonData,0,false);
		}
	}

	/// <summary>
	/// Same pattern as the other event responses: one optional JSON string at tag 0, defaulting to
	/// "{}".
	/// </summary>
	public class GetEngineUninstallEventRsp : JceStruct
	{

		#region Define variable
	public string EngineUninstallJsonData{ get; set; } = "{}";

	#endregion
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(EngineUninstallJsonData,0,false);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			EngineUninstallJsonData = _is.Read(EngineUninstallJsonData,0,false);
		}
	}

	public class StartInstallAppReq : JceStruct
	{

		#region Define variable
	public string PackageName{ get; set; } = "";

	public string InstallJsonInfo{ get; set; } = "{}";

	#endregion
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(PackageName,0,false);
			_os.Write(InstallJsonInfo,1,false);
		}

		/// <summary>
		/// Both tags are required, so the sender must include the JSON install info even when it is
		/// only "{}".
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			PackageName = _is.Read(PackageName,0,true);
			InstallJsonInfo = _is.Read(InstallJsonInfo,1,true);
		}
	}

	/// <summary>
	/// Repeats tags 0 and 1 of StartInstallAppReq and adds tags 2 to 4. Because all five are read
	/// as required, a message that carries only tags 0 and 1, as StartInstallAppReq writes it, does
	/// not satisfy this ReadFrom.
	/// </summary>
	public class StartInstallAppReqV2 : JceStruct
	{

		#region Define variable
	public string PackageName{ get; set; } = "";

	public string InstallJsonInfo{ get; set; } = "{}";

	public string sApkDonwloadPath{ get; set; } = "";

	public string sApkInstallPath{ get; set; } = "";

	public string sApkMd5{ get; set; } = "";

	#endregion
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(PackageName,0,false);
			_os.Write(InstallJsonInfo,1,false);
			_os.Write(sApkDonwloadPath,2,false);
			_os.Write(sApkInstallPath,3,false);
			_os.Write(sApkMd5,4,false);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			PackageName = _is.Read(PackageName,0,true);
			InstallJsonInfo = _is.Read(InstallJsonInfo,1,true);
			sApkDonwloadPath = _is.Read(sApkDonwloadPath,2,true);
			sApkInstallPath = _is.Read(sApkInstallPath,3,true);
			sApkMd5 = _is.Read(sApkMd5,4,true);
		}
	}

	public class StartInstallLocalEngineReq : JceStruct
	{

		#region Define variable
	public uint ChannelId{ get; set; } = 0;

	public string Version{ get; set; } = "";

	/// <summary>
	/// Empty arrays rather than null mean a new instance can be written without setting these
	/// first.
	/// </summary>
	public string[] ComponentsPaths{ get; set; } = Array.Empty<string>();

	public string[] ComponentsNames{ get; set; } = Array.Empty<string>();

	/// <summary>
	/// The count travels separately at tag 4; nothing here derives it from the array lengths. For
	/// example, two paths and two names go out with whatever number the caller stored.
	/// </summary>
	public uint ComponentCount{ get; set; } = 0;

	#endregion
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(ChannelId,0);
			_os.Write(Version,1,false);
			_os.Write(ComponentsPaths,2);
			_os.Write(ComponentsNames,3);
			_os.Write(ComponentCount,4);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			// All five tags are required, including both arrays and the count.
			ChannelId = _is.Read(ChannelId,0,true);
			Version = _is.Read(Version,1,true);
			ComponentsPaths = _is.Read(ComponentsPaths,2,true);
			ComponentsNames = _is.Read(ComponentsNames,3,true);
			ComponentCount = _is.Read(ComponentCount,4,true);
		}
	}

	public class Aria2GetActiveTaskInfoRsp : JceStruct
	{

		#region Define variable
	public int HResult{ get; set; } = 0;

	public string JsonInfo{ get; set; } = "{}";

	#endregion
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(HResult,0);
			_os.Write(JsonInfo,1,false);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			// HResult must be present, while JsonInfo falls back to "{}" when tag 1 is missing.
			HResult = _is.Read(HResult,0,true);
			JsonInfo = _is.Read(JsonInfo,1,false);
		}
	}

	public class Aria2GetTaskInfoReq : JceStruct
	{

		#region Define variable
	public string Gid{ get; set; } = "";

	#endregion
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(Gid,0,false);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			// The Gid at tag 0 is required, so a message without it is not accepted.
			Gid = _is.Read(Gid,0,true);
		}
	}

}        
