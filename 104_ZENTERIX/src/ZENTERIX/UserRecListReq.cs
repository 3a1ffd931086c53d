/*
 * Packs seven values into a Jce message under tags 0 to 5 and 16: a UserId, a byte list, two ints,
 * a LocationPos, a string and a string-to-string map. It reads and displays them in the same
 * order. Only the three scalar values have backing fields with defaults; the other four properties
 * start null.
 */
using System.Text;
using System.Collections.Generic;
using Wup.Jce;

namespace ZENTERIX
{
	public sealed class UserRecListReq : JceStruct 
	{ 

		public UserId tId { get; set; }
		public List<byte> vContext { get; set; }
		public int iContentType
		{
			get
			{
				return _iContentType;
			}
			set
			{
				_iContentType = value;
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

		public LocationPos tLocation { get; set; }
		public string sFilterTagId
		{
			get
			{
				return _sFilterTagId;
			}
			set
			{
				_sFilterTagId = value;
			}
		}

		public Dictionary<string, string> mpExtInfo { get; set; }
		

			/// <summary>
			/// These defaults are written when the properties are never set. A fresh instance also
			/// keeps them for tags missing on read.
			/// </summary>
			internal int _iContentType = 0;
			internal int _iGameId = 0;
			internal string _sFilterTagId = "";
		public UserRecListReq()
		{
		}
		
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(tId, 0);
			_os.Write(vContext, 1);
			_os.Write(iContentType, 2);
			_os.Write(iGameId, 3);
			_os.Write(tLocation, 4);
			_os.Write(sFilterTagId, 5, true);
			// The map sits at tag 16, leaving 6 to 15 unused. Its tag is fixed no matter where the
			// property appears in the class.
			_os.Write(mpExtInfo, 16);
		}

        public override void ReadFrom(JceInputStream _is)
		{
			// Object-typed reads need casts because Read returns a less specific type. The current
			// value is passed as the template, and false marks each tag optional.
			tId = (UserId)_is.Read(tId, 0, false);
			vContext = (List<byte>)_is.Read(vContext, 1, false);
			iContentType = _is.Read(iContentType, 2, false);
			iGameId = _is.Read(iGameId, 3, false);
			tLocation = (LocationPos)_is.Read(tLocation, 4, false);
			sFilterTagId = _is.Read(sFilterTagId, 5, false);
			mpExtInfo = (Dictionary<string, string>)_is.Read(mpExtInfo, 16, false);
		}
		
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(tId, "tId");
			_ds.Display(vContext, "vContext");
			_ds.Display(iContentType, "iContentType");
			_ds.Display(iGameId, "iGameId");
			_ds.Display(tLocation, "tLocation");
			_ds.Display(sFilterTagId, "sFilterTagId");
			_ds.Display(mpExtInfo, "mpExtInfo");
		}

	}
}
