/*
 * Pairs a request and a response for a lookup keyed by an integer business value. GetByBusinessReq
 * wraps the shared VideoReqHeader with the business number. GetByBusinessRsp returns a
 * VideoRespHeader, its own code and message, and a list of long values. Both classes write and
 * read their fields under the same ascending Jce tags, so changing a tag on only one side breaks
 * decoding.
 */
#define TRACE
using System.Collections.Generic;
using System.Text;
using Wup.Jce;
using IXRANIA;

namespace IXRANIA;

public sealed class GetByBusinessReq : JceStruct
{
	private int _business;

	public VideoReqHeader reqHeader { get; set; }

	public int business
	{
		get
		{
			return _business;
		}
		set
		{
			_business = value;
		}
	}

	public GetByBusinessReq()
	{
	}

	public override void WriteTo(JceOutputStream _os)
	{
		_os.Write(reqHeader, 0);
		_os.Write(business, 1);
	}

	public override void ReadFrom(JceInputStream _is)
	{
		reqHeader = _is.Read(reqHeader, 0, isRequire: false);
		business = _is.Read(business, 1, isRequire: false);
	}

	public override void Display(StringBuilder _os, int _level)
	{
		JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
		jceDisplayer.Display(reqHeader, "reqHeader");
		jceDisplayer.Display(business, "business");
	}
}

public sealed class GetByBusinessRsp : JceStruct
{
	private string _message = "";

	private int _code;

	public VideoRespHeader respHeader { get; set; }

	public int code
	{
		get
		{
			return _code;
		}
		set
		{
			_code = value;
		}
	}

	public string message
	{
		get
		{
			return _message;
		}
		set
		{
			_message = value;
		}
	}

	public List<long> datas { get; set; }

	public GetByBusinessRsp()
	{
	}

	public override void WriteTo(JceOutputStream _os)
	{
		_os.Write(respHeader, 0);
		_os.Write(code, 1);
		_os.Write(message, 2, true);
		_os.Write(datas, 3);
	}

	/// <summary>
	/// All four fields are optional; when tag 3 is absent, datas keeps what it held, which is null
	/// on a newly constructed object.
	/// </summary>
	public override void ReadFrom(JceInputStream _is)
	{
		respHeader = _is.Read(respHeader, 0, isRequire: false);
		code = _is.Read(code, 1, isRequire: false);
		message = _is.Read(message, 2, isRequire: false);
		datas = _is.Read(datas, 3, isRequire: false);
	}

	public override void Display(StringBuilder _os, int _level)
	{
		JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
		jceDisplayer.Display(respHeader, "respHeader");
		jceDisplayer.Display(code, "code");
		jceDisplayer.Display(message, "message");
		jceDisplayer.Display(datas, "datas");
	}
}
