/*
 * Batches a list of BubbleInfo at tag 0 with an int at tag 1; ReadFrom reads the same two tags,
 * each as optional.
 */
namespace GameRelease
{
	using System.Text;
	using System.Collections.Generic;
	using Wup.Jce;

	public sealed class BubbleInfoNotify : JceStruct
	{
        /// <summary>
        /// Has no initializer, so it is null until it is assigned or read, while iOnline starts at
        /// 0.
        /// </summary>
        public List<BubbleInfo> vBubble { get; set; }

		private int _iOnline = 0;
		public int iOnline
		{
			get { return _iOnline; }
			set { _iOnline = value; }
		}

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write((object)vBubble, 0);
        
			_os.Write(iOnline, 1);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			vBubble = (List<BubbleInfo>)_is.Read(vBubble, 0, false);
			iOnline = _is.Read(iOnline, 1, false);
        }

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(vBubble, "vBubble");
			_ds.Display(iOnline, "iOnline");

		}
	}
}
