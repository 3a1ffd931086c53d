/*
 * Event payloads sent to and from media modules, all but the two IsModuleActive types derived from
 * EventArgs. Every class carries a ModuleType iType, so a receiver can tell which module a message
 * concerns. Bytes travel as a byte list under a numeric lUri, while ModuleSDK2Client carries an
 * object instead. The classes have no logic beyond constructor defaults and share no state.
 */
using System;
using System.Collections.Generic;

namespace Zenterix.MessageBus.CmdAudio
{
	public class InitMediaModuleEvent : EventArgs
	{
		public ModuleType iType
		{
			get;
			set;
		}

		public int appid
		{
			get;
			set;
		}

		public long lUid
		{
			get;
			set;
		}

		public long lPid
		{
			get;
			set;
		}

		public long lTid
		{
			get;
			set;
		}

		public long lSid
		{
			get;
			set;
		}

		public UpdateWndEvent wndEvent
		{
			get;
			set;
		}

		public int iSoundVolume
		{
			get;
			set;
		}

		public bool bIsTestEvr
		{
			get;
			set;
		}

		/// <summary>
		/// Leaves the ids at zero and iType at NomalType, the enum's zero value, and sets appid to
		/// 66, volume to 100 and bIsTestEvr to true.
		/// </summary>
		public InitMediaModuleEvent()
		{
			this.appid = 66;
			// A new instance therefore never has a null wndEvent, a window at zero size and origin
			// with no handle. Its own iType stays NomalType whatever this event's iType becomes,
			// because nothing keeps the two in step.
			UpdateWndEvent updateWndEvent = new UpdateWndEvent();
			updateWndEvent.x = 0;
			updateWndEvent.y = 0;
			updateWndEvent.w = 0;
			updateWndEvent.h = 0;
			updateWndEvent.iHWnd = 0;
			updateWndEvent.iType = ModuleType.NomalType;
			this.wndEvent = updateWndEvent;
			this.iSoundVolume = 100;
			this.bIsTestEvr = true;
		}
	}

	public class UnInitMediaModuleEvent : EventArgs
	{
		public ModuleType iType
		{
			get;
			set;
		}
	}

	/// <summary>
	/// vData starts null because no constructor allocates it. ModuleSDK2Client uses the same iType
	/// and lUri but puts an object in objData, so its receiver must cast it.
	/// </summary>
	public class Client2ModuleSDK : EventArgs
	{
		public ModuleType iType
		{
			get;
			set;
		}

		public long lUri
		{
			get;
			set;
		}

		public List<byte> vData
		{
			get;
			set;
		}
	}

	public class ModuleSDK2Client : EventArgs
	{
		public ModuleType iType
		{
			get;
			set;
		}

		public long lUri
		{
			get;
			set;
		}

		public object objData
		{
			get;
			set;
		}
	}

	public class PushStreamState : EventArgs
	{
		public ModuleType iType
		{
			get;
			set;
		}

		public long lUid
		{
			get;
			set;
		}

		public uint iState
		{
			get;
			set;
		}

		public string sStreamName
		{
			get;
			set;
		}

		/// <summary>
		/// Starts as an empty string, not null. iState has no named values in this code.
		/// </summary>
		public PushStreamState()
		{
			this.sStreamName = "";
		}
	}

	public class UserStreamState : EventArgs
	{
		public ModuleType iType
		{
			get;
			set;
		}

		public long lUid
		{
			get;
			set;
		}

		public uint iState
		{
			get;
			set;
		}

		public string sStreamName
		{
			get;
			set;
		}

		public UserStreamState()
		{
			this.sStreamName = "";
		}
	}

	public class UserVoiceVolume : EventArgs
	{
		public ModuleType iType
		{
			get;
			set;
		}

		public long lUid
		{
			get;
			set;
		}

		public uint iVolume
		{
			get;
			set;
		}

		/// <summary>
		/// The volume is 100 when a sender leaves it unset. It is unsigned, so it cannot hold a
		/// negative value.
		/// </summary>
		public UserVoiceVolume()
		{
			this.iVolume = 100u;
		}
	}

	public class InitEvrState : EventArgs
	{
		public ModuleType iType
		{
			get;
			set;
		}

		public bool bState
		{
			get;
			set;
		}
	}

	public class VideoState : EventArgs
	{
		public ModuleType iType
		{
			get;
			set;
		}

		public int iState
		{
			get;
			set;
		}
	}

	public class IsModuleActiveRsp
	{
		public ModuleType iType
		{
			get;
			set;
		}

		public bool isActive
		{
			get;
			set;
		}
	}

	/// <summary>
	/// Not derived from EventArgs. The answer is handed to the act callback as an
	/// IsModuleActiveRsp, not returned, so if act is null nothing can receive it.
	/// </summary>
	public class IsModuleActiveReq
	{
		public ModuleType iType
		{
			get;
			set;
		}

		public Action<IsModuleActiveRsp> act
		{
			get;
			set;
		}
	}

	public class InitAudioEvr : EventArgs
	{
		public long lTid
		{
			get;
			set;
		}

		public long lSid
		{
			get;
			set;
		}

		public long lUid
		{
			get;
			set;
		}

		public int appid
		{
			get;
			set;
		}

		public ModuleType iType
		{
			get;
			set;
		}

		public string ticket
		{
			get;
			set;
		}

		/// <summary>
		/// Uses the same appid default of 66 as InitMediaModuleEvent, and an empty ticket rather
		/// than null.
		/// </summary>
		public InitAudioEvr()
		{
			this.ticket = "";
			this.appid = 66;
		}
	}

	public class UnInitAudio : EventArgs
	{
		public ModuleType iType
		{
			get;
			set;
		}
	}

	/// <summary>
	/// Unlike the other classes, iType and lUri are public fields, not properties, so code that
	/// reflects over properties only sees vData.
	/// </summary>
	public class ProcessCommunicate : EventArgs
	{
		public ModuleType iType;

		public long lUri;

		public List<byte> vData
		{
			get;
			set;
		}
	}

	public class UpdateWndEvent : EventArgs
	{
		public int iHWnd
		{
			get;
			set;
		}

		public int x
		{
			get;
			set;
		}

		public int y
		{
			get;
			set;
		}

		public int w
		{
			get;
			set;
		}

		public int h
		{
			get;
			set;
		}

		public ModuleType iType
		{
			get;
			set;
		}
	}

	public class UpdateVolumeEvent : EventArgs
	{
		public int iVolume
		{
			get;
			set;
		}

		public ModuleType iType
		{
			get;
			set;
		}
	}

	public class UpdatePlayerStatueEvent : EventArgs
	{
		public PlayStatusEventItem iStatue
		{
			get;
			set;
		}

		public ModuleType iType
		{
			get;
			set;
		}
	}

	public class UpdateStreamEvent : EventArgs
	{
		public long lSid
		{
			get;
			set;
		}

		public long lTid
		{
			get;
			set;
		}

		public long lPid
		{
			get;
			set;
		}

		public long lUid
		{
			get;
			set;
		}

		public ModuleType iType
		{
			get;
			set;
		}

		public int iStreamType
		{
			get;
			set;
		}

		public int iIsHEVCSupport
		{
			get;
			set;
		}

		public int bIsH265
		{
			get;
			set;
		}

		public bool bNeedVideo
		{
			get;
			set;
		}

		public string sStreamName
		{
			get;
			set;
		}

		public string flvStreamName
		{
			get;
			set;
		}

		/// <summary>
		/// bNeedVideo defaults to true, so a sender that wants no video must clear it. Both stream
		/// names start empty, not null.
		/// </summary>
		public UpdateStreamEvent()
		{
			this.bNeedVideo = true;
			this.sStreamName = "";
			this.flvStreamName = "";
		}
	}
}
