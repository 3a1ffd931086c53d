/*
 * Describes one bubble message as a Jce struct of nine fields on tags 0 to 8: a 64-bit id, six
 * strings and two ints. WriteTo, ReadFrom and Display visit them in the same tag order, and that
 * order must match the peer's, since tags rather than names identify fields.
 */
namespace GameRelease
{
	using System.Text;
	using Wup.Jce;

	public sealed class BubbleInfo : JceStruct
	{
		private long _lBubbleId = 0L;
		public long lBubbleId
		{
			get { return _lBubbleId; }
			set { _lBubbleId = value; }
		}

		private string _sBubbleAvatar = "";
		public string sBubbleAvatar
		{
			get { return _sBubbleAvatar; }
			set { _sBubbleAvatar = value; }
		}

		private string _sBubbleContent = "";
		public string sBubbleContent
		{
			get { return _sBubbleContent; }
			set { _sBubbleContent = value; }
		}

		/// <summary>
		/// sJumpUrl at tag 3 and sV2JumpUrl at tag 8 are separate fields; both are written and
		/// read, and nothing here chooses between them.
		/// </summary>
		private string _sJumpUrl = "";
		public string sJumpUrl
		{
			get { return _sJumpUrl; }
			set { _sJumpUrl = value; }
		}

		/// <summary>
		/// iMsgType and iButtonAnimation are raw ints; this struct defines no named values for
		/// them.
		/// </summary>
		private int _iMsgType = 0;
		public int iMsgType
		{
			get { return _iMsgType; }
			set { _iMsgType = value; }
		}

		private string _sExtraInfo = "";
		public string sExtraInfo
		{
			get { return _sExtraInfo; }
			set { _sExtraInfo = value; }
		}

		private int _iButtonAnimation = 0;
		public int iButtonAnimation
		{
			get { return _iButtonAnimation; }
			set { _iButtonAnimation = value; }
		}

		private string _sIconText = "";
		public string sIconText
		{
			get { return _sIconText; }
			set { _sIconText = value; }
		}

		private string _sV2JumpUrl = "";
		public string sV2JumpUrl
		{
			get { return _sV2JumpUrl; }
			set { _sV2JumpUrl = value; }
		}

		/// <summary>
		/// Tags run 0 to 8 with no gaps, one per declared property in declaration order.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(lBubbleId, 0);
        
			_os.Write(sBubbleAvatar, 1, true);
        
			_os.Write(sBubbleContent, 2, true);
        
			_os.Write(sJumpUrl, 3, true);
        
			_os.Write(iMsgType, 4);
        
			_os.Write(sExtraInfo, 5, true);
        
			_os.Write(iButtonAnimation, 6);
        
			_os.Write(sIconText, 7, true);
        
			_os.Write(sV2JumpUrl, 8, true);
		}

		/// <summary>
		/// Each read passes false, so a sender that omits, say, tag 8 leaves sV2JumpUrl at its
		/// current value, which is "" on a fresh instance.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			lBubbleId = _is.Read(lBubbleId, 0, false);
			sBubbleAvatar = _is.Read(sBubbleAvatar, 1, false);
			sBubbleContent = _is.Read(sBubbleContent, 2, false);
			sJumpUrl = _is.Read(sJumpUrl, 3, false);
			iMsgType = _is.Read(iMsgType, 4, false);
			sExtraInfo = _is.Read(sExtraInfo, 5, false);
			iButtonAnimation = _is.Read(iButtonAnimation, 6, false);
			sIconText = _is.Read(sIconText, 7, false);
			sV2JumpUrl = _is.Read(sV2JumpUrl, 8, false);
        }

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(lBubbleId, "lBubbleId");
			_ds.Display(sBubbleAvatar, "sBubbleAvatar");
			_ds.Display(sBubbleContent, "sBubbleContent");
			_ds.Display(sJumpUrl, "sJumpUrl");
			_ds.Display(iMsgType, "iMsgType");
			_ds.Display(sExtraInfo, "sExtraInfo");
			_ds.Display(iButtonAnimation, "iButtonAnimation");
			_ds.Display(sIconText, "sIconText");
			_ds.Display(sV2JumpUrl, "sV2JumpUrl");

		}
	}
}
