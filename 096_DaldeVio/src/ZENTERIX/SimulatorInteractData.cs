/*
 * Bundles a nested GameDetailPc with five strings, sDesc, sAvatar, sNickName, sDownLoadButton and
 * sPlayButton, for the Jce format. Unlike the other structs in this document, its tags start at 1:
 * tGameDetail takes tag 1, the strings take 2–6, and nothing is written at tag 0.
 */
using System.Runtime.CompilerServices;
using System.Text;
using GameRecommend;
using Wup.Jce;

namespace ZENTERIX;

public sealed class SimulatorInteractData : JceStruct
{
	/// <summary>
	/// The five string fields start as "", while tGameDetail, an auto-property, starts null.
	/// </summary>
	private string _sDesc = "";

	private string _sAvatar = "";

	private string _sNickName = "";

	private string _sDownLoadButton = "";

	private string _sPlayButton = "";

	public GameDetailPc tGameDetail { get; set; }

	public string sDesc
	{
		get
		{
			return _sDesc;
		}
		set
		{
			_sDesc = value;
		}
	}

	public string sAvatar
	{
		get
		{
			return _sAvatar;
		}
		set
		{
			_sAvatar = value;
		}
	}

	public string sNickName
	{
		get
		{
			return _sNickName;
		}
		set
		{
			_sNickName = value;
		}
	}

	public string sDownLoadButton
	{
		get
		{
			return _sDownLoadButton;
		}
		set
		{
			_sDownLoadButton = value;
		}
	}

	public string sPlayButton
	{
		get
		{
			return _sPlayButton;
		}
		set
		{
			_sPlayButton = value;
		}
	}

	public override void WriteTo(JceOutputStream _os)
	{
		// Tag 1 is the lowest tag written, and ReadFrom uses the same 1–6 range, so the two
		// methods stay in step.
		_os.Write(tGameDetail, 1);
		_os.Write(sDesc, 2, tag_require: true);
		_os.Write(sAvatar, 3, tag_require: true);
		_os.Write(sNickName, 4, tag_require: true);
		_os.Write(sDownLoadButton, 5, tag_require: true);
		_os.Write(sPlayButton, 6, tag_require: true);
	}

	public override void ReadFrom(JceInputStream _is)
	{
		// The nested object is cast back to GameDetailPc; the cast throws if Read yields another
		// type.
		tGameDetail = (GameDetailPc)_is.Read(tGameDetail, 1, required: false);
		sDesc = _is.Read(sDesc, 2, required: false);
		sAvatar = _is.Read(sAvatar, 3, required: false);
		sNickName = _is.Read(sNickName, 4, required: false);
		sDownLoadButton = _is.Read(sDownLoadButton, 5, required: false);
		sPlayButton = _is.Read(sPlayButton, 6, required: false);
	}

	/// <summary>
	/// Display follows the same order as the tags, printing the nested object first and then the
	/// five strings.
	/// </summary>
	public override void Display(StringBuilder _os, int _level)
	{
		JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
		jceDisplayer.Display(tGameDetail, "tGameDetail");
		jceDisplayer.Display(sDesc, "sDesc");
		jceDisplayer.Display(sAvatar, "sAvatar");
		jceDisplayer.Display(sNickName, "sNickName");
		jceDisplayer.Display(sDownLoadButton, "sDownLoadButton");
		jceDisplayer.Display(sPlayButton, "sPlayButton");
	}
}
