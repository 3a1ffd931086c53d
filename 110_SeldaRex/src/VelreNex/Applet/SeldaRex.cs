/*
 * Describes applet buttons and an update message carrying a list of them, both serialized with
 * Jce. Each field travels under a fixed numeric tag, so WriteTo and ReadFrom must use the same tag
 * for each field.
 */
using System.Collections.Generic;
using Wup.Jce;

namespace VelreNex.Applet
{
	public class AppletButtonControlItem : JceStruct
	{
		public string sUuid
		{
			get;
			set;
		} = "";

		public string sName
		{
			get;
			set;
		} = "";

		public string sIcon
		{
			get;
			set;
		} = "";

		public bool bShow
		{
			get;
			set;
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(sUuid, 0, false);
			_os.Write(sName, 1, false);
			_os.Write(sIcon, 2, false);
			_os.Write(bShow, 3);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			// Each read passes the current value as fallback; false marks the tag optional.
			sUuid = _is.Read(sUuid, 0, false);
			sName = _is.Read(sName, 1, false);
			sIcon = _is.Read(sIcon, 2, false);
			bShow = _is.Read(bShow, 3, false);
		}
	}

	public class AppletButtonControlUpdate : JceStruct
	{
		public List<AppletButtonControlItem> vButtonList
		{
			get;
			set;
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write((object)vButtonList, 0);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			vButtonList = (List<AppletButtonControlItem>)_is.Read<List<AppletButtonControlItem>>(vButtonList, 0, false);
		}
	}
}
