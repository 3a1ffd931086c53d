/*
 * Defines message structs for a Jce/TARS-style tagged binary encoding. Each class keeps its fields
 * behind plain properties and overrides WriteTo, ReadFrom and Display from JceStruct. WriteTo
 * writes each field under a fixed numeric tag, and ReadFrom reads the same tags back. Display
 * appends each field with its name to a StringBuilder through a JceDisplayer at the given indent
 * level. On the wire a field is identified by its tag, not its declaration order, so WriteTo,
 * ReadFrom and any peer must agree on the same tag for every field. The classes share no state.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace QuaneRex
{
		/// <summary>
		/// Carries a single long under tag 0. The backing field starts at 0, so an instance that
		/// was never set encodes 0.
		/// </summary>
		public sealed class StreamInfoReq : JceStruct
		{
				private long _lPid = 0;
				public long lPid
				{
						get
						{
								return _lPid;
						}
						set
						{
								_lPid = value;
						}
				}

				public override void WriteTo(JceOutputStream _os)
				{
						_os.Write(lPid, 0);
				}

				public override void ReadFrom(JceInputStream _is)
				{
						// The tag is read as optional, with the current value passed as the
						// fallback. If the input has no tag 0, lPid keeps whatever it held before
						// the call, which is 0 on a fresh instance.
						lPid = _is.Read(lPid, 0, false);
				}

				public override void Display(StringBuilder _os, int _level)
				{
						JceDisplayer _ds = new JceDisplayer(_os, _level);
						_ds.Display(lPid, "lPid");
				}
		}

		public sealed class TafPush : JceStruct
		{
				private long _iUri = 0;
				public long iUri
				{
						get
						{
								return _iUri;
						}
						set
						{
								_iUri = value;
						}
				}
				/// <summary>
				/// Unlike the scalar fields, this list has no initializer, so it stays null until
				/// it is assigned or read.
				/// </summary>
				public List<byte> vData { get; set; }

				public override void WriteTo(JceOutputStream _os)
				{
						_os.Write(iUri, 0);
						_os.Write(vData, 1);
				}

				public override void ReadFrom(JceInputStream _is)
				{
						iUri = _is.Read(iUri, 0, false);
						// The read result is cast back to List<byte>. If tag 1 carries a value of
						// another type, the cast throws InvalidCastException.
						vData = (List<byte>)_is.Read(vData, 1, false);
				}

				public override void Display(StringBuilder _os, int _level)
				{
						JceDisplayer _ds = new JceDisplayer(_os, _level);
						_ds.Display(iUri, "iUri");
						_ds.Display(vData, "vData");
				}
		}

		/// <summary>
		/// Holds four fields under tags 0 to 3: an int id, an int mode, a string name and a byte
		/// payload. TafRsp uses exactly the same tags and types, so bytes written by one class
		/// decode into the other.
		/// </summary>
		public sealed class TafReq : JceStruct
		{
				private int _iReqId = 0;
				public int iReqId
				{
						get
						{
								return _iReqId;
						}
						set
						{
								_iReqId = value;
						}
				}
				private int _iReqMode = 0;
				public int iReqMode
				{
						get
						{
								return _iReqMode;
						}
						set
						{
								_iReqMode = value;
						}
				}
				private string _sFuncName = "";
				public string sFuncName
				{
						get
						{
								return _sFuncName;
						}
						set
						{
								_sFuncName = value;
						}
				}
				public List<byte> vData { get; set; }

				/// <summary>
				/// The fields are written in ascending tag order, matching the order ReadFrom reads
				/// them.
				/// </summary>
				public override void WriteTo(JceOutputStream _os)
				{
						_os.Write(iReqId, 0);
						_os.Write(iReqMode, 1);
						_os.Write(sFuncName, 2, false);
						_os.Write(vData, 3);
				}

				public override void ReadFrom(JceInputStream _is)
				{
						iReqId = _is.Read(iReqId, 0, false);
						iReqMode = _is.Read(iReqMode, 1, false);
						sFuncName = _is.Read(sFuncName, 2, false);
						vData = (List<byte>)_is.Read(vData, 3, false);
				}

				public override void Display(StringBuilder _os, int _level)
				{
						JceDisplayer _ds = new JceDisplayer(_os, _level);
						_ds.Display(iReqId, "iReqId");
						_ds.Display(iReqMode, "iReqMode");
						_ds.Display(sFuncName, "sFuncName");
						_ds.Display(vData, "vData");
				}
		}

		/// <summary>
		/// Has the same layout as TafReq, field for field and tag for tag. If the tags or types
		/// here are edited, the two classes no longer decode each other's bytes.
		/// </summary>
		public sealed class TafRsp : JceStruct
		{
				private int _iReqId = 0;
				public int iReqId
				{
						get
						{
								return _iReqId;
						}
						set
						{
								_iReqId = value;
						}
				}
				private int _iReqMode = 0;
				public int iReqMode
				{
						get
						{
								return _iReqMode;
						}
						set
						{
								_iReqMode = value;
						}
				}
				private string _sFuncName = "";
				public string sFuncName
				{
						get
						{
								return _sFuncName;
						}
						set
						{
								_sFuncName = value;
						}
				}
				public List<byte> vData { get; set; }

				public override void WriteTo(JceOutputStream _os)
				{
						_os.Write(iReqId, 0);
						_os.Write(iReqMode, 1);
						_os.Write(sFuncName, 2, false);
						_os.Write(vData, 3);
				}

				public override void ReadFrom(JceInputStream _is)
				{
						iReqId = _is.Read(iReqId, 0, false);
						iReqMode = _is.Read(iReqMode, 1, false);
						sFuncName = _is.Read(sFuncName, 2, false);
						vData = (List<byte>)_is.Read(vData, 3, false);
				}

				public override void Display(StringBuilder _os, int _level)
				{
						JceDisplayer _ds = new JceDisplayer(_os, _level);
						_ds.Display(iReqId, "iReqId");
						_ds.Display(iReqMode, "iReqMode");
						_ds.Display(sFuncName, "sFuncName");
						_ds.Display(vData, "vData");
				}
		}

		public sealed class UserInfo : JceStruct
		{
				private long _lUid = 0;
				public long lUid
				{
						get
						{
								return _lUid;
						}
						set
						{
								_lUid = value;
						}
				}

				public override void WriteTo(JceOutputStream _os)
				{
						_os.Write(lUid, 0);
				}

				public override void ReadFrom(JceInputStream _is)
				{
						lUid = _is.Read(lUid, 0, false);
				}

				public override void Display(StringBuilder _os, int _level)
				{
						JceDisplayer _ds = new JceDisplayer(_os, _level);
						_ds.Display(lUid, "lUid");
				}
		}

		/// <summary>
		/// Carries one int under tag 0, which defaults to 0.
		/// </summary>
		public sealed class VideoBufferReq : JceStruct
		{
				private int _iRet = 0;
				public int iRet
				{
						get
						{
								return _iRet;
						}
						set
						{
								_iRet = value;
						}
				}

				public override void WriteTo(JceOutputStream _os)
				{
						_os.Write(iRet, 0);
				}

				public override void ReadFrom(JceInputStream _is)
				{
						iRet = _is.Read(iRet, 0, false);
				}

				public override void Display(StringBuilder _os, int _level)
				{
						JceDisplayer _ds = new JceDisplayer(_os, _level);
						_ds.Display(iRet, "iRet");
				}
		}

		/// <summary>
		/// Carries one int under tag 0. The value is kept exactly as decoded; no range check is
		/// applied on read or write.
		/// </summary>
		public sealed class VolumeNotice : JceStruct
		{
				private int _iValue = 0;
				public int iValue
				{
						get
						{
								return _iValue;
						}
						set
						{
								_iValue = value;
						}
				}

				public override void WriteTo(JceOutputStream _os)
				{
						_os.Write(iValue, 0);
				}

				public override void ReadFrom(JceInputStream _is)
				{
						iValue = _is.Read(iValue, 0, false);
				}

				public override void Display(StringBuilder _os, int _level)
				{
						JceDisplayer _ds = new JceDisplayer(_os, _level);
						_ds.Display(iValue, "iValue");
				}
		}

		/// <summary>
		/// Pairs a long at tag 0 with a string at tag 1. sExit starts as an empty string rather
		/// than null, so an untouched instance encodes an empty string.
		/// </summary>
		public sealed class WindowNotice : JceStruct
		{
				private long _lMsg = 0;
				public long lMsg
				{
						get
						{
								return _lMsg;
						}
						set
						{
								_lMsg = value;
						}
				}
				private string _sExit = "";
				public string sExit
				{
						get
						{
								return _sExit;
						}
						set
						{
								_sExit = value;
						}
				}

				public override void WriteTo(JceOutputStream _os)
				{
						_os.Write(lMsg, 0);
						_os.Write(sExit, 1, false);
				}

				/// <summary>
				/// Both tags are optional. If either one is missing from the input, the matching
				/// property keeps its previous value.
				/// </summary>
				public override void ReadFrom(JceInputStream _is)
				{
						lMsg = _is.Read(lMsg, 0, false);
						sExit = _is.Read(sExit, 1, false);
				}

				public override void Display(StringBuilder _os, int _level)
				{
						JceDisplayer _ds = new JceDisplayer(_os, _level);
						_ds.Display(lMsg, "lMsg");
						_ds.Display(sExit, "sExit");
				}
		}
}
