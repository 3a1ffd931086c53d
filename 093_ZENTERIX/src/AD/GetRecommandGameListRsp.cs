/*
 * Holds a message string at tag 0 and a list of GameRecommend.MiniGameRankItem at tag 1.
 */
namespace AD
{
	using System.Text;
	using System.Collections.Generic;
	using Wup.Jce;

	public sealed class GetRecommandGameListRsp : JceStruct
	{
		private string _sMsg = "";
		public string sMsg
		{
			get { return _sMsg; }
			set { _sMsg = value; }
		}

        public List<GameRecommend.MiniGameRankItem> vRankList { get; set; }

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(sMsg, 0, true);
        
			// Casting to object routes the list through the object overload of Write; unlike sMsg,
			// vRankList has no initializer and starts null.
			_os.Write((object)vRankList, 1);
		}

		public override void ReadFrom(JceInputStream _is)
		{
			sMsg = _is.Read(sMsg, 0, false);
            vRankList = (List<GameRecommend.MiniGameRankItem>)_is.Read(vRankList, 1, false);
        }

		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display(sMsg, "sMsg");
			_ds.Display(vRankList, "vRankList");

		}
	}
}
