/*
 * Wraps one GetPointMallRecommendListRsp at tag 0, so a point-mall reply can travel as a nested
 * struct.
 */
using Wup.Jce;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Text;

namespace ZENTERIX
{
	public sealed class LiveBoxPointMallModule : JceStruct
	{
		/// <summary>
		/// Null until it is assigned or read from a stream.
		/// </summary>
		public GetPointMallRecommendListRsp tPointMall { get; set; } 

		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write(this.tPointMall, 0);
		}

		/// <summary>
		/// An optional read of tag 0. The cast expects the nested reply type.
		/// </summary>
		public override void ReadFrom(JceInputStream _is)
		{
			this.tPointMall = (GetPointMallRecommendListRsp)_is.Read(this.tPointMall, 0, false);
		}

		public override void Display(StringBuilder _os, int _level)
		{
			var _ds = new JceDisplayer(_os, _level);
			_ds.Display(this.tPointMall, "tPointMall");
		}
	}
}
