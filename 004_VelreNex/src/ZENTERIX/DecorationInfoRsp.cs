/*
 * Bundles the decoration data for one message as a Jce struct. It holds four lists of
 * DecorationInfo, the ContentFormat, BulletFormat and SenderInfo nested structs, a list of
 * ChannelPair and one int mask, under tags 0 through 8. WriteTo and ReadFrom walk the same tags in
 * the same order, and nested structs and list items are written and read through their own
 * JceStruct methods. Display prints each member by name.
 */
using System.Collections.Generic;
using System.Text;
using Wup.Jce;
using ZENTERIX;

namespace ZENTERIX
{
	public sealed class DecorationInfoRsp : JceStruct
	{
		/// <summary>
		/// Every reference field starts as null, and the class never creates them, so consumers
		/// must check each list and nested struct before use.
		/// </summary>
		System.Collections.Generic.List<DecorationInfo> _vDecorationPrefix = null;
		System.Collections.Generic.List<DecorationInfo> _vDecorationSuffix = null;
		ContentFormat _tFormat = null;
		BulletFormat _tBulletFormat = null;
		System.Collections.Generic.List<ChannelPair> _vForwardChannels = null;
		/// <summary>
		/// Plain int under tag 5 and the only scalar in this struct; no bits are interpreted here.
		/// </summary>
		int _iModifyMask = 0;
		System.Collections.Generic.List<DecorationInfo> _vBulletPrefix = null;
		SenderInfo _tUserInfo = null;
		System.Collections.Generic.List<DecorationInfo> _vBulletSuffix = null;
		public System.Collections.Generic.List<DecorationInfo> vDecorationPrefix
		{
			get{return _vDecorationPrefix;}
			set{_vDecorationPrefix = value;}
		}
		public System.Collections.Generic.List<DecorationInfo> vDecorationSuffix
		{
			get{return _vDecorationSuffix;}
			set{_vDecorationSuffix = value;}
		}
		public ContentFormat tFormat
		{
			get{return _tFormat;}
			set{_tFormat = value;}
		}
		public BulletFormat tBulletFormat
		{
			get{return _tBulletFormat;}
			set{_tBulletFormat = value;}
		}
		public System.Collections.Generic.List<ChannelPair> vForwardChannels
		{
			get{return _vForwardChannels;}
			set{_vForwardChannels = value;}
		}
		public int iModifyMask
		{
			get{return _iModifyMask;}
			set{_iModifyMask = value;}
		}
		public System.Collections.Generic.List<DecorationInfo> vBulletPrefix
		{
			get{return _vBulletPrefix;}
			set{_vBulletPrefix = value;}
		}
		public SenderInfo tUserInfo
		{
			get{return _tUserInfo;}
			set{_tUserInfo = value;}
		}
		public System.Collections.Generic.List<DecorationInfo> vBulletSuffix
		{
			get{return _vBulletSuffix;}
			set{_vBulletSuffix = value;}
		}
		/// <summary>
		/// Lists are cast to object and nested structs to JceStruct, so each call binds to the
		/// matching Write overload. Tag order 0 to 8 must mirror ReadFrom.
		/// </summary>
		public override void WriteTo(JceOutputStream _os)
		{
			_os.Write((object)_vDecorationPrefix, 0);
			_os.Write((object)_vDecorationSuffix, 1);
			// The JceStruct cast selects the struct overload of Write for tFormat; tags 3 and 7
			// use the same cast.
			_os.Write((JceStruct)_tFormat, 2);
			_os.Write((JceStruct)_tBulletFormat, 3);
			_os.Write((object)_vForwardChannels, 4);
			_os.Write(_iModifyMask, 5);
			_os.Write((object)_vBulletPrefix, 6);
			_os.Write((JceStruct)_tUserInfo, 7);
			_os.Write((object)_vBulletSuffix, 8);
		}
		public override void ReadFrom(JceInputStream _is)
		{
			// Each list and nested struct is read with its concrete type as the generic argument
			// and cast back. The current field value is the fallback when a tag is absent.
			_vDecorationPrefix = (System.Collections.Generic.List<DecorationInfo>)_is.Read<System.Collections.Generic.List<DecorationInfo>>(_vDecorationPrefix, 0, false);
			_vDecorationSuffix = (System.Collections.Generic.List<DecorationInfo>)_is.Read<System.Collections.Generic.List<DecorationInfo>>(_vDecorationSuffix, 1, false);
			_tFormat = (ContentFormat)_is.Read<ContentFormat>(_tFormat, 2, false);
			_tBulletFormat = (BulletFormat)_is.Read<BulletFormat>(_tBulletFormat, 3, false);
			_vForwardChannels = (System.Collections.Generic.List<ChannelPair>)_is.Read<System.Collections.Generic.List<ChannelPair>>(_vForwardChannels, 4, false);
			_iModifyMask = _is.Read(_iModifyMask, 5, false);
			_vBulletPrefix = (System.Collections.Generic.List<DecorationInfo>)_is.Read<System.Collections.Generic.List<DecorationInfo>>(_vBulletPrefix, 6, false);
			// The SenderInfo at tag 7 is read the same way as the other nested structs, by its
			// concrete type.
			_tUserInfo = (SenderInfo)_is.Read<SenderInfo>(_tUserInfo, 7, false);
			_vBulletSuffix = (System.Collections.Generic.List<DecorationInfo>)_is.Read<System.Collections.Generic.List<DecorationInfo>>(_vBulletSuffix, 8, false);
		}
		/// <summary>
		/// Nested structs and lists both use the generic Display overloads with their element or
		/// struct type; only the mask uses the plain form.
		/// </summary>
		public override void Display(StringBuilder _os, int _level)
		{
			JceDisplayer _ds = new JceDisplayer(_os, _level);
			_ds.Display<DecorationInfo>(_vDecorationPrefix, "vDecorationPrefix");
			_ds.Display<DecorationInfo>(_vDecorationSuffix, "vDecorationSuffix");
			_ds.Display<ContentFormat>(_tFormat, "tFormat");
			_ds.Display<BulletFormat>(_tBulletFormat, "tBulletFormat");
			_ds.Display<ChannelPair>(_vForwardChannels, "vForwardChannels");
			_ds.Display(_iModifyMask, "iModifyMask");
			_ds.Display<DecorationInfo>(_vBulletPrefix, "vBulletPrefix");
			_ds.Display<SenderInfo>(_tUserInfo, "tUserInfo");
			_ds.Display<DecorationInfo>(_vBulletSuffix, "vBulletSuffix");
		}
	}
}
