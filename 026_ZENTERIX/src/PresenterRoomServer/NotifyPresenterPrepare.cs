  /*
   * Defines NotifyPresenterPrepare, a JCE struct with two Int64 values: uid at tag 0 and
   * delayMilSec at tag 1. They are written and read in that order and printed by name in Display.
   */
  using System;
using System.Text;

namespace PresenterRoomServer
{
	#region 原JCE命名空间 PresenterRoomServer

	public sealed class NotifyPresenterPrepare : Wup.Jce.JceStruct
	{
		private Int64 _uid = 0;
		private Int64 _delayMilSec = 0;
		public Int64 uid
		{
			get { return this._uid; }
			set { this._uid = value; }
		}
		public Int64 delayMilSec
		{
			get { return this._delayMilSec; }
			set { this._delayMilSec = value; }
		}


		public override void WriteTo(Wup.Jce.JceOutputStream _os)
		{

			_os.Write(this.uid, 0);
			_os.Write(this.delayMilSec, 1);

		}

		/// <summary>
		/// Both reads pass false, so a missing tag leaves the value at 0.
		/// </summary>
		public override void ReadFrom(Wup.Jce.JceInputStream _is)
		{

			this.uid = _is.Read(this.uid, 0, false);
			this.delayMilSec = _is.Read(this.delayMilSec, 1, false);

		}

		public override void Display(StringBuilder _os, int _level)
		{
			Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
			_ds.Display(this.uid, "uid");
			_ds.Display(this.delayMilSec, "delayMilSec");

		}
	}

    #endregion

}
