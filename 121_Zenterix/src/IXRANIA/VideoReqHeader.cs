/*
 * Pairs a UserId structure at tag 0 with a byPass string at tag 1 for the Jce encoding. WriteTo,
 * ReadFrom and Display all handle the same two tags in order, and VideoRespHeader nests one of
 * these.
 */
using System.Text;
using Wup.Jce;

namespace IXRANIA
{
	public sealed class VideoReqHeader : JceStruct
	{
		public UserId userId
		{
			get
			{
				return this._userId;
			}
			set
			{
				this._userId = value;
			}
		}

		public string byPass
		{
			get
			{
				return this._byPass;
			}
			set
			{
				this._byPass = value;
			}
		}

		public override void WriteTo(JceOutputStream _os)
		{
            _os.Write((JceStruct)this.userId, 0);
            _os.Write(this.byPass, 1, true);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			this.userId = (UserId)_is.Read<UserId>(this.userId, 0, false);
			this.byPass = _is.Read(this.byPass, 1, false);
        }

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
			jceDisplayer.Display<UserId>(this.userId, "userId");
			jceDisplayer.Display(this.byPass, "byPass");
		}

		/// <summary>
		/// Starts as "default", which ReadFrom keeps when tag 1 is missing from the input.
		/// </summary>
		private string _byPass = "default";

		private UserId _userId;
	}
}
