/*
 * Defines the request and reply Jce structs for Android engine upgrades, aria2 download tasks,
 * cloud engine install checks and app launch, engine event callbacks and start arguments. Most
 * replies hold an int HResult at tag 0 that is required on read. Requests with no fields have
 * empty WriteTo and ReadFrom methods, so they write nothing. GameServerRequestCommand and
 * GameServerResponseCommand carry a RequestId, a function name or command type, and a byte array.
 * The tags in each WriteTo must match those in its ReadFrom.
 */
using System;
using Wup.Jce;

namespace VelreNex.ZenterixGameServer
{
	/// <summary>
	/// android更新应用返回
	/// </summary>
	public class AndroidUpgradeAppRsp : JceStruct
	{
		/// <summary>
		/// HResult is required on read, so a reply missing tag 0 makes ReadFrom fail instead of
		/// leaving HResult at zero. The other HResult replies below follow the same rule.
		/// </summary>
		public int HResult { get; set; }
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(HResult, 0);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			HResult = _is.Read(HResult, 0, true);
		}
	}

	/// <summary>
	/// android更新引擎请求
	/// </summary>
	public class AndroidUpgradeEngineReq : JceStruct
	{

		/// <summary>
		/// Has no fields. Both methods are empty, so serialization writes nothing and reading
		/// consumes no tags.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
		}

		public override void ReadFrom(JceInputStream _is)
		{
		}
	}

	/// <summary>
	/// android更新引擎返回
	/// </summary>
	public class AndroidUpgradeEngineRsp : JceStruct
	{
		public int HResult { get; set; }
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(HResult, 0);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			HResult = _is.Read(HResult, 0, true);
		}
	}

	/// <summary>
	/// aria2添加任务请求
	/// </summary>
	public class Aria2AddTaskReq : JceStruct
	{
		/// <summary>
		/// Url and Dest both start empty, so WriteTo has a string for each of the two tags that
		/// ReadFrom requires.
		/// </summary>
		public string Url { get; set; } = "";
		public string Dest { get; set; } = "";
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(Url, 0, true);
			_os.Write(Dest, 1, true);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			Url = _is.Read(Url, 0, true);
			Dest = _is.Read(Dest, 1, true);
		}
	}

	/// <summary>
	/// aria2添加任务回复
	/// </summary>
	public class Aria2AddTaskRsp : JceStruct
	{
		public int HResult { get; set; }
		public string Gid { get; set; } = "";
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(HResult, 0);
			_os.Write(Gid, 1, true);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			HResult = _is.Read(HResult, 0, true);
			// Gid is optional on read while HResult is required, so a reply that carries only tag
			// 0 can still be read.
			Gid = _is.Read(Gid, 1, false);
		}
	}

	/// <summary>
	/// 取消任务请求
	/// </summary>
	public class Aria2CancelTaskReq : JceStruct
	{
		/// <summary>
		/// The task Gid at tag 0 is required on read. The pause, force-pause and start requests
		/// below use the same single-field layout.
		/// </summary>
		public string Gid { get; set; } = "";
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(Gid, 0, true);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			Gid = _is.Read(Gid, 0, true);
		}
	}

	/// <summary>
	/// 取消任务回复
	/// </summary>
	public class Aria2CancelTaskRsp : JceStruct
	{
		public int HResult { get; set; }
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(HResult, 0);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			HResult = _is.Read(HResult, 0, true);
		}
	}

	/// <summary>
	/// 强制暂停所有任务请求
	/// </summary>
	public class Aria2ForcePauseAllTaskReq : JceStruct
	{

		public override void WriteTo(JceOutputStream _os)
		{
		}

		public override void ReadFrom(JceInputStream _is)
		{
		}
	}

	/// <summary>
	/// 强制暂停所有任务回复
	/// </summary>
	public class Aria2ForcePauseAllTaskRsp : JceStruct
	{
		public int HResult { get; set; }
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(HResult, 0);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			HResult = _is.Read(HResult, 0, true);
		}
	}

	/// <summary>
	/// 强制暂停单个任务请求
	/// </summary>
	public class Aria2ForcePauseTaskReq : JceStruct
	{
		public string Gid { get; set; } = "";
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(Gid, 0, true);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			Gid = _is.Read(Gid, 0, true);
		}
	}

	/// <summary>
	/// 强制暂停单个任务回复
	/// </summary>
	public class Aria2ForcePauseTaskRsp : JceStruct
	{
		public int HResult { get; set; }
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(HResult, 0);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			HResult = _is.Read(HResult, 0, true);
		}
	}

	/// <summary>
	/// 暂停所有任务请求
	/// </summary>
	public class Aria2PauseAllTaskReq : JceStruct
	{

		public override void WriteTo(JceOutputStream _os)
		{
		}

		public override void ReadFrom(JceInputStream _is)
		{
		}
	}

	/// <summary>
	/// 暂停所有任务回复
	/// </summary>
	public class Aria2PauseAllTaskRsp : JceStruct
	{
		public int HResult { get; set; }
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(HResult, 0);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			HResult = _is.Read(HResult, 0, true);
		}
	}

	/// <summary>
	/// 暂停单个任务请求
	/// </summary>
	public class Aria2PauseTaskReq : JceStruct
	{
		public string Gid { get; set; } = "";
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(Gid, 0, true);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			Gid = _is.Read(Gid, 0, true);
		}
	}

	/// <summary>
	/// 暂停单个任务回复
	/// </summary>
	public class Aria2PauseTaskRsp : JceStruct
	{
		public int HResult { get; set; }
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(HResult, 0);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			HResult = _is.Read(HResult, 0, true);
		}
	}

	/// <summary>
	/// 开始任务请求
	/// </summary>
	public class Aria2StartTaskReq : JceStruct
	{
		public string Gid { get; set; } = "";
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(Gid, 0, true);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			Gid = _is.Read(Gid, 0, true);
		}
	}

	/// <summary>
	/// 安装引擎请求
	/// </summary>
	public class CloudInstallEngineReq : JceStruct
	{

		/// <summary>
		/// Like the other empty requests, this carries no fields, and serializing it yields no
		/// tagged data.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
		}

		public override void ReadFrom(JceInputStream _is)
		{
		}
	}

	/// <summary>
	/// 安装引擎返回
	/// </summary>
	public class CloudInstallEngineRsp : JceStruct
	{
		public int HResult { get; set; }
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(HResult, 0);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			HResult = _is.Read(HResult, 0, true);
		}
	}

	/// <summary>
	/// 判断是否安装云游戏引擎请求
	/// </summary>
	public class CloudIsEngineInstalledReq : JceStruct
	{

		public override void WriteTo(JceOutputStream _os)
		{
		}

		public override void ReadFrom(JceInputStream _is)
		{
		}
	}

	/// <summary>
	/// 云游戏启动app请求
	/// </summary>
	public class CloudLaunchAppReq : JceStruct
	{
		/// <summary>
		/// Defaults to "{}" and is required on read, so the sender must include tag 0 for ReadFrom
		/// to succeed.
		/// </summary>
		public string AppJsonInfo { get; set; } = "{}";
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(AppJsonInfo, 0, true);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			AppJsonInfo = _is.Read(AppJsonInfo, 0, true);
		}
	}

	/// <summary>
	/// 云游戏启动app返回
	/// </summary>
	public class CloudLaunchAppRsp : JceStruct
	{
		public int HResult { get; set; }
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(HResult, 0);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			HResult = _is.Read(HResult, 0, true);
		}
	}

	/// <summary>
	/// 引擎事件回调数据
	/// </summary>
	public class EventCallBackData : JceStruct
	{
		/// <summary>
		/// Declared before AndroidEngineEventId but serialized at tag 1; both tags are required on
		/// read.
		/// </summary>
		public string JsonData { get; set; } = "{}";

		public int AndroidEngineEventId { get; set; }
		public override void WriteTo(JceOutputStream _os)
		{
			// Writes the event id before the JSON data, matching the tags 0 and 1 that ReadFrom
			// requires.
			_os.Write(AndroidEngineEventId, 0);
			_os.Write(JsonData, 1, true);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			AndroidEngineEventId = _is.Read(AndroidEngineEventId, 0, true);
			JsonData = _is.Read(JsonData, 1, true);
		}
	}

	/// <summary>
	/// GameServer和HGB之间的请求
	/// </summary>
	public class GameServerRequestCommand : JceStruct
	{
		/// <summary>
		/// RequestId is written first at tag 0 even though it is declared last. FuncName at tag 1
		/// is also required on read, while Data at tag 2 is optional.
		/// </summary>
		public string FuncName { get; set; } = "";
		/// <summary>
		/// Starts as an empty array rather than null, so WriteTo has a byte array to write even
		/// when no payload is set.
		/// </summary>
		public byte[] Data { get; set; } = Array.Empty<byte>();
		public int RequestId { get; set; }
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(RequestId, 0);
			_os.Write(FuncName, 1, true);
			_os.Write(Data, 2);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			RequestId = _is.Read(RequestId, 0, true);
			FuncName = _is.Read(FuncName, 1, true);
			Data = _is.Read(Data, 2, false);
		}
	}

	/// <summary>
	/// GameServer和HGB之间的回复
	/// </summary>
	public class GameServerResponseCommand : JceStruct
	{
		public byte[] Data { get; set; } = Array.Empty<byte>();
		public string ErrorMessage { get; set; } = "";
		public int RequestId { get; set; }

		/// <summary>
		/// Serialized as its int value at tag 1 and cast back to ResponseCommandType on read. An
		/// int with no matching enum member still casts without error.
		/// </summary>
		public ResponseCommandType CommandType { get; set; }
		public override void WriteTo(JceOutputStream _os)
		{
			// Writes the request id, command type, data and message at tags 0 to 3, in that order.
			_os.Write(RequestId, 0);
			_os.Write((int)CommandType, 1);
			_os.Write(Data, 2);
			_os.Write(ErrorMessage, 3, true);
		}

		/// <summary>
		/// Unlike the request, every field of this reply is optional on read, so a partial reply
		/// can still be read.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			// The request id is read from tag 0, and the stream is handed the current value as its
			// starting point.
			RequestId = _is.Read(RequestId, 0, false);
			CommandType = (ResponseCommandType)_is.Read((int)CommandType, 1, false);
			Data = _is.Read(Data, 2, false);
			ErrorMessage = _is.Read(ErrorMessage, 3, false);
		}
	}

	/// <summary>
	/// 判断是否安装安卓模拟器请求
	/// </summary>
	public class AndroidIsEngineInstalledReq : JceStruct
	{

		public override void WriteTo(JceOutputStream _os)
		{
		}

		public override void ReadFrom(JceInputStream _is)
		{
		}
	}

	/// <summary>
	/// 判断是否安装安卓模拟器回复
	/// </summary>
	public class AndroidIsEngineInstalledRsp : JceStruct
	{
		/// <summary>
		/// The installed flag at tag 0 is required on read.
		/// </summary>
		public bool IsInstalled { get; set; }
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(IsInstalled, 0);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			IsInstalled = _is.Read(IsInstalled, 0, true);
		}
	}

	/// <summary>
	/// 判断是否安装云游戏引擎回复
	/// </summary>
	public class CloudIsEngineInstalledRsp : JceStruct
	{
		/// <summary>
		/// Uses the same bool layout as AndroidIsEngineInstalledRsp: IsInstalled at tag 0, required
		/// on read.
		/// </summary>
		public bool IsInstalled { get; set; }
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(IsInstalled, 0);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			IsInstalled = _is.Read(IsInstalled, 0, true);
		}
	}

	/// <summary>
	/// StartUp启动参数
	/// </summary>
	public class StartArgs : JceStruct
	{
		public string LogDir { get; set; } = "";
		public string Source { get; set; } = "zenterix";

		/// <summary>
		/// Source defaults to "zenterix" and is required on read, so both tags must be present in
		/// the start arguments.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(LogDir, 0, true);
			_os.Write(Source, 1, true);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			LogDir = _is.Read(LogDir, 0, true);
			Source = _is.Read(Source, 1, true);
		}
	}

	/// <summary>
	/// 获取安装事件
	/// </summary>
	public class GetEngineInstallEventRsp : JceStruct
	{
		/// <summary>
		/// Both JSON strings default to "{}" and are optional on read, unlike the HResult replies.
		/// </summary>
		public string EngineInstallJsonData { get; set; } = "{}";
		public string DownLoadJsonData { get; set; } = "{}";
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(EngineInstallJsonData, 0, true);
			_os.Write(DownLoadJsonData, 1, true);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			EngineInstallJsonData = _is.Read(EngineInstallJsonData, 0, false);
			DownLoadJsonData = _is.Read(DownLoadJsonData, 1, false);
		}
	}


}
