/*
 * Carries one tag entry of six strings and an int through the Jce format under tags 0 to 6.
 * WriteTo, ReadFrom and Display all walk the fields in that same order. Lists of it appear in
 * UserRecItem at tags 10 and 12 and in UserRecListRsp at tag 3, so any tag change here alters
 * those payloads too.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed partial class FilterTag : JceStruct  
	{ 


		public string sId
		{
			get
			{
				return _sId;
			}
			set
			{
				_sId = value;
			}
		}



		public string sName
		{
			get
			{
				return _sName;
			}
			set
			{
				_sName = value;
			}
		}



		public string sPic
		{
			get
			{
				return _sPic;
			}
			set
			{
				_sPic = value;
			}
		}



		public string sJumpUrl
		{
			get
			{
				return _sJumpUrl;
			}
			set
			{
				_sJumpUrl = value;
			}
		}



		public string sJumpText
		{
			get
			{
				return _sJumpText;
			}
			set
			{
				_sJumpText = value;
			}
		}



		public int iGameId
		{
			get
			{
				return _iGameId;
			}
			set
			{
				_iGameId = value;
			}
		}



		public string sGameName
		{
			get
			{
				return _sGameName;
			}
			set
			{
				_sGameName = value;
			}
		}
		

			/// <summary>
			/// With empty-string and zero starting values, a new instance writes without setup. It
			/// also keeps these values for any tag that is absent on read.
			/// </summary>
			internal string _sId = "";
			internal string _sName = "";
			internal string _sPic = "";
			internal string _sJumpUrl = "";
			internal string _sJumpText = "";
			internal int _iGameId = 0;
			internal string _sGameName = "";
		public FilterTag()
		{
		}
		
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(sId, 0, true);
			_os.Write(sName, 1, true);
			_os.Write(sPic, 2, true);
			_os.Write(sJumpUrl, 3, true);
			_os.Write(sJumpText, 4, true);
			_os.Write(iGameId, 5);
			_os.Write(sGameName, 6, true);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			// The required flag is false for every tag, so a payload carrying only some of tags 0
			// to 6 still reads. The fields it leaves out stay unchanged.
			sId = _is.Read(sId, 0, false);
			sName = _is.Read(sName, 1, false);
			sPic = _is.Read(sPic, 2, false);
			sJumpUrl = _is.Read(sJumpUrl, 3, false);
			sJumpText = _is.Read(sJumpText, 4, false);
			iGameId = _is.Read(iGameId, 5, false);
			sGameName = _is.Read(sGameName, 6, false);
		}
		
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(sId, "sId");
			_ds.Display(sName, "sName");
			_ds.Display(sPic, "sPic");
			_ds.Display(sJumpUrl, "sJumpUrl");
			_ds.Display(sJumpText, "sJumpText");
			_ds.Display(iGameId, "iGameId");
			_ds.Display(sGameName, "sGameName");
		}

	}
}
