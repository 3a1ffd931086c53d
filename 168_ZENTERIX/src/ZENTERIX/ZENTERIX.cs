/*
 * Defines more tagged-encoding message structs following the same pattern: property-wrapped fields
 * plus WriteTo, ReadFrom and Display overrides from JceStruct. Each field has a fixed tag, written
 * in ascending order and read back as optional. On read, the field's current value is the
 * fallback, so the initializer on each backing field also acts as its decoding default. Display
 * lists the fields by name for text output. The classes are independent and hold no shared state.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
		/// <summary>
		/// Carries five fields under tags 0 to 4. sBackgroundMask is a list of byte lists with no
		/// initializer, so it is null until it is set or decoded.
		/// </summary>
		public sealed class AiBarrageDetectNotify : JceStruct
		{
				private long _lPts = 0;
				public long lPts
				{
						get
						{
								return _lPts;
						}
						set
						{
								_lPts = value;
						}
				}
				public List<List<byte>> sBackgroundMask { get; set; }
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
				private string _sStreamName = "";
				public string sStreamName
				{
						get
						{
								return _sStreamName;
						}
						set
						{
								_sStreamName = value;
						}
				}
				private int _iMaskType = 0;
				public int iMaskType
				{
						get
						{
								return _iMaskType;
						}
						set
						{
								_iMaskType = value;
						}
				}

				public override void WriteTo(JceOutputStream _os)
				{
						_os.Write(lPts, 0);
						// The nested list is cast to object, so the call binds to the Write
						// overload that takes object rather than a list-typed one.
						_os.Write((object)sBackgroundMask, 1);
						_os.Write(lPid, 2);
						_os.Write(sStreamName, 3, false);
						_os.Write(iMaskType, 4);
				}

				public override void ReadFrom(JceInputStream _is)
				{
						lPts = _is.Read(lPts, 0, false);
						// The decoded value comes back untyped and is cast to List<List<byte>>. A
						// differently shaped value at tag 1 would make this cast throw.
						sBackgroundMask = (List<List<byte>>)_is.Read(sBackgroundMask, 1, false);
						lPid = _is.Read(lPid, 2, false);
						sStreamName = _is.Read(sStreamName, 3, false);
						iMaskType = _is.Read(iMaskType, 4, false);
				}

				public override void Display(StringBuilder _os, int _level)
				{
						JceDisplayer _ds = new JceDisplayer(_os, _level);
						_ds.Display(lPts, "lPts");
						_ds.Display(sBackgroundMask, "sBackgroundMask");
						_ds.Display(lPid, "lPid");
						_ds.Display(sStreamName, "sStreamName");
						_ds.Display(iMaskType, "iMaskType");
				}
		}

		/// <summary>
		/// Request with a long uid at tag 0 and a streamName string at tag 1. Both default to 0 and
		/// to an empty string.
		/// </summary>
		public sealed class GetMaskConfigReq : JceStruct
		{
				private long _uid = 0;
				public long uid
				{
						get
						{
								return _uid;
						}
						set
						{
								_uid = value;
						}
				}
				private string _streamName = "";
				public string streamName
				{
						get
						{
								return _streamName;
						}
						set
						{
								_streamName = value;
						}
				}

				public override void WriteTo(JceOutputStream _os)
				{
						_os.Write(uid, 0);
						_os.Write(streamName, 1, false);
				}

				public override void ReadFrom(JceInputStream _is)
				{
						uid = _is.Read(uid, 0, false);
						streamName = _is.Read(streamName, 1, false);
				}

				public override void Display(StringBuilder _os, int _level)
				{
						JceDisplayer _ds = new JceDisplayer(_os, _level);
						_ds.Display(uid, "uid");
						_ds.Display(streamName, "streamName");
				}
		}

		/// <summary>
		/// Unlike the other structs, two fields here start with non-zero defaults: msg is "succ"
		/// and hasMask is true. A response decoded without tags 1 or 2 therefore reports these
		/// values, and a fresh instance encodes them.
		/// </summary>
		public sealed class GetMaskConfigRsp : JceStruct
		{
				private int _ret = 0;
				public int ret
				{
						get
						{
								return _ret;
						}
						set
						{
								_ret = value;
						}
				}
				private string _msg = "succ";
				public string msg
				{
						get
						{
								return _msg;
						}
						set
						{
								_msg = value;
						}
				}
				/// <summary>
				/// Defaults to true. A decoded response only shows false if tag 2 is present and
				/// carries false.
				/// </summary>
				private bool _hasMask = true;
				public bool hasMask
				{
						get
						{
								return _hasMask;
						}
						set
						{
								_hasMask = value;
						}
				}
				private string _broadcastGroup = "";
				public string broadcastGroup
				{
						get
						{
								return _broadcastGroup;
						}
						set
						{
								_broadcastGroup = value;
						}
				}

				public override void WriteTo(JceOutputStream _os)
				{
						_os.Write(ret, 0);
						_os.Write(msg, 1, false);
						// The bool is written under tag 2, between the two strings; ReadFrom reads
						// it back at the same position.
						_os.Write(hasMask, 2);
						_os.Write(broadcastGroup, 3, false);
				}

				public override void ReadFrom(JceInputStream _is)
				{
						ret = _is.Read(ret, 0, false);
						msg = _is.Read(msg, 1, false);
						hasMask = _is.Read(hasMask, 2, false);
						broadcastGroup = _is.Read(broadcastGroup, 3, false);
				}

				public override void Display(StringBuilder _os, int _level)
				{
						JceDisplayer _ds = new JceDisplayer(_os, _level);
						_ds.Display(ret, "ret");
						_ds.Display(msg, "msg");
						_ds.Display(hasMask, "hasMask");
						_ds.Display(broadcastGroup, "broadcastGroup");
				}
		}

		/// <summary>
		/// Carries a uid, a text string and two ints under tags 0 to 3. Every field defaults to 0
		/// or to an empty string, so nothing here is null on a fresh instance.
		/// </summary>
		public sealed class OnTVBarrage : JceStruct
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
				private string _sContent = "";
				public string sContent
				{
						get
						{
								return _sContent;
						}
						set
						{
								_sContent = value;
						}
				}
				private int _iTVType = 0;
				public int iTVType
				{
						get
						{
								return _iTVType;
						}
						set
						{
								_iTVType = value;
						}
				}
				private int _iTVColor = 0;
				public int iTVColor
				{
						get
						{
								return _iTVColor;
						}
						set
						{
								_iTVColor = value;
						}
				}

				public override void WriteTo(JceOutputStream _os)
				{
						_os.Write(lUid, 0);
						_os.Write(sContent, 1, false);
						_os.Write(iTVType, 2);
						_os.Write(iTVColor, 3);
				}

				/// <summary>
				/// The tags are read in the same order WriteTo writes them. A missing tag leaves
				/// that property at its prior value.
				/// </summary>
				public override void ReadFrom(JceInputStream _is)
				{
						lUid = _is.Read(lUid, 0, false);
						sContent = _is.Read(sContent, 1, false);
						iTVType = _is.Read(iTVType, 2, false);
						iTVColor = _is.Read(iTVColor, 3, false);
				}

				public override void Display(StringBuilder _os, int _level)
				{
						JceDisplayer _ds = new JceDisplayer(_os, _level);
						_ds.Display(lUid, "lUid");
						_ds.Display(sContent, "sContent");
						_ds.Display(iTVType, "iTVType");
						_ds.Display(iTVColor, "iTVColor");
				}
		}
}
