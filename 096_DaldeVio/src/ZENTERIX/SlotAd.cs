/*
 * Describes one ad slot with an id, showType, a list of AdInfo entries, seq, the string rid and an
 * extra string map, at Jce tags 0–5 in declaration order. WriteTo, ReadFrom and Display all keep
 * that order.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;
using Wup.Jce;

namespace ZENTERIX;

public sealed class SlotAd : JceStruct
{
	private int _id;

	private int _showType;

	private int _seq;

	private string _rid = "";

	public int id
	{
		get
		{
			return _id;
		}
		set
		{
			_id = value;
		}
	}

	public int showType
	{
		get
		{
			return _showType;
		}
		set
		{
			_showType = value;
		}
	}

	/// <summary>
	/// ads and extra are auto-properties without initializers, so both are null on a new instance,
	/// while id, showType and seq start at 0 and rid at "".
	/// </summary>
	public List<AdInfo> ads { get; set; }

	public int seq
	{
		get
		{
			return _seq;
		}
		set
		{
			_seq = value;
		}
	}

	public string rid
	{
		get
		{
			return _rid;
		}
		set
		{
			_rid = value;
		}
	}

	public Dictionary<string, string> extra { get; set; }

	public override void WriteTo(JceOutputStream _os)
	{
		_os.Write(id, 0);
		_os.Write(showType, 1);
		_os.Write(ads, 2);
		_os.Write(seq, 3);
		// rid is the only string here, and therefore the only write in this struct that passes
		// tag_require: true.
		_os.Write(rid, 4, tag_require: true);
		_os.Write(extra, 5);
	}

	public override void ReadFrom(JceInputStream _is)
	{
		id = _is.Read(id, 0, required: false);
		showType = _is.Read(showType, 1, required: false);
		ads = (List<AdInfo>)_is.Read(ads, 2, required: false);
		seq = _is.Read(seq, 3, required: false);
		rid = _is.Read(rid, 4, required: false);
		// The map read at tag 5 is cast back to Dictionary<string, string> to match extra.
		extra = (Dictionary<string, string>)_is.Read(extra, 5, required: false);
	}

	public override void Display(StringBuilder _os, int _level)
	{
		JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
		jceDisplayer.Display(id, "id");
		jceDisplayer.Display(showType, "showType");
		jceDisplayer.Display(ads, "ads");
		jceDisplayer.Display(seq, "seq");
		jceDisplayer.Display(rid, "rid");
		jceDisplayer.Display(extra, "extra");
	}
}
