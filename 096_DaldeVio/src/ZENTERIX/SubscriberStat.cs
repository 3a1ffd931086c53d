/*
 * Describes one entry of a subscriber list as a Jce struct: a user profile, a subscribe time, live
 * and schedule details, and relation flags. SubscribeToUserListRsp carries a list of these.
 * WriteTo and ReadFrom use the same tags, and those tags skip 4 and 6. A new field needs an unused
 * tag and must be added to all three methods.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX{
	public sealed class SubscriberStat : JceStruct
	{
		public SubscriberStat()
		{
		}

		/// <summary>
		/// tUserProfile, tLive and tSchedule have no initializer and stay null until set or read.
		/// </summary>
		public UserProfile tUserProfile { get; set;}

		private long _lSubscribeTime = (long)0;
		public long lSubscribeTime
		{
			get{ return _lSubscribeTime; }
			set{ _lSubscribeTime = value; }
		}

		/// <summary>
		/// Both bool fields default to true, so a stream missing tag 2 or tag 5 yields true, not
		/// false.
		/// </summary>
		private bool _bLiving = (bool)true;
		public bool bLiving
		{
			get{ return _bLiving; }
			set{ _bLiving = value; }
		}

		public GameLiveInfo tLive { get; set;}

		private bool _bSubscribedTo = (bool)true;
		public bool bSubscribedTo
		{
			get{ return _bSubscribedTo; }
			set{ _bSubscribedTo = value; }
		}

		private int _iRelation = (int)0;
		public int iRelation
		{
			get{ return _iRelation; }
			set{ _iRelation = value; }
		}

		private string _sSchedule = "";
		public string sSchedule
		{
			get{ return _sSchedule; }
			set{ _sSchedule = value; }
		}

		public LiveScheduleInfo tSchedule { get; set;}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.tUserProfile, 0);
			_os.Write(this._lSubscribeTime, 1);
			_os.Write(this._bLiving, 2);
			_os.Write(this.tLive, 3);
			// Tag 5 follows tag 3 here. Reader and writer must agree on these numbers, not on the
			// order of the properties.
			_os.Write(this._bSubscribedTo, 5);
			_os.Write(this._iRelation, 7);
			_os.Write(this._sSchedule, 8, true);
			_os.Write(this.tSchedule, 9);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.tUserProfile = (UserProfile)_is.Read(this.tUserProfile, 0, false);
			this._lSubscribeTime = (long)_is.Read(this._lSubscribeTime, 1, false);
			this._bLiving = (bool)_is.Read(this._bLiving, 2, false);
			this.tLive = (GameLiveInfo)_is.Read(this.tLive, 3, false);
			this._bSubscribedTo = (bool)_is.Read(this._bSubscribedTo, 5, false);
			this._iRelation = (int)_is.Read(this._iRelation, 7, false);
			this._sSchedule = (string)_is.Read(this._sSchedule, 8, false);
			this.tSchedule = (LiveScheduleInfo)_is.Read(this.tSchedule, 9, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.tUserProfile, "tUserProfile");
			_ds.Display(this._lSubscribeTime, "lSubscribeTime");
			_ds.Display(this._bLiving, "bLiving");
			_ds.Display(this.tLive, "tLive");
			_ds.Display(this._bSubscribedTo, "bSubscribedTo");
			_ds.Display(this._iRelation, "iRelation");
			_ds.Display(this._sSchedule, "sSchedule");
			_ds.Display(this.tSchedule, "tSchedule");
		}

	}

}
