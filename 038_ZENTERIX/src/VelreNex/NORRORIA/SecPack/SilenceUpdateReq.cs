//auto generated , do not change!!!
namespace VelreNex.NORRORIA.SecPack
{
	/// <summary>
	/// 静默升级的升级请求包
	/// </summary>
	internal class SilenceUpdateReq : Wup.Jce.JceStruct
	{
		public SilenceUpdateReq()
		{
		}


				/// <summary>
		/// Properties
		/// </summary>
        public string sTaskGuid
		{
			get;set;
		}

		public string sDownloadUrl
		{
			get;set;
		}

		public string sSavePath
		{
			get;set;
		}

		public int iRuleId
		{
			get;set;
		}

		public int iIsTestEnv
		{
			get;set;
		}

		public long lUid
		{
			get;set;
		}

		public string sGuid
		{
			get;set;
		}

		public string sZenterixUA
		{
			get;set;
		}

		       /// <summary>
		       /// sFileType starts as "zip". ReadFrom passes the current value as the fallback for
		       /// tag 1, so "zip" stays when a stream has no tag 1.
		       /// </summary>
		       public string sFileType {
            get;set;
        } = "zip";

		       public string sFileMd5 {
            get;set;
        } = "";

		       public string updateVersion {
            get;set;
        } = "";

		       public string updateMD5 {
            get;set;
        } = "";

		       public string configSavePath {
            get;set;
        } = "";

		       public string srcVersion {
            get;set;
        } = "";

		       /// <summary>
		       /// iMaxVersionCount starts at 3 and keeps that value when tag 14 is missing from a
		       /// read stream.
		       /// </summary>
		       public int iMaxVersionCount {
            get;set;
        } = 3;

					/// <summary>
					/// Reads tags 0 to 14, each one optional. The current property value is the
					/// fallback, so a missing tag leaves the initializer or an earlier value in
					/// place. Tag order does not follow declaration order: sFileType is tag 1,
					/// sDownloadUrl is tag 2 and lUid is tag 9.
					/// </summary>
					public override void ReadFrom(Wup.Jce.JceInputStream _is) 
		{
			sTaskGuid = _is.Read(sTaskGuid, 0, false);
			sFileType = _is.Read(sFileType, 1, false);
			sDownloadUrl = _is.Read(sDownloadUrl, 2, false);
			sSavePath = _is.Read(sSavePath, 3, false);
			sFileMd5 = _is.Read(sFileMd5, 4, false);
			updateVersion = _is.Read(updateVersion, 5, false);
			updateMD5 = _is.Read(updateMD5, 6, false);
			configSavePath = _is.Read(configSavePath, 7, false);
			srcVersion = _is.Read(srcVersion, 8, false);
			lUid = _is.Read(lUid, 9, false);
			iRuleId = _is.Read(iRuleId, 10, false);
			iIsTestEnv = _is.Read(iIsTestEnv, 11, false);
			sGuid = _is.Read(sGuid, 12, false);
			sZenterixUA = _is.Read(sZenterixUA, 13, false);
			iMaxVersionCount = _is.Read(iMaxVersionCount, 14, false);
		}


		/// <summary>
		/// Writes the same tag numbers that ReadFrom reads. A tag changed on one side only would
		/// drop that field on a round trip, so both methods must be edited together. Numeric fields
		/// use the two-argument Write.
		/// </summary>
		public override void WriteTo(Wup.Jce.JceOutputStream  _os) 
		{
			_os.Write(sTaskGuid, 0, false);
			_os.Write(sFileType, 1, false);
			_os.Write(sDownloadUrl, 2, false);
			_os.Write(sSavePath, 3, false);
			_os.Write(sFileMd5, 4, false);
			_os.Write(updateVersion, 5, false);
			_os.Write(updateMD5, 6, false);
			_os.Write(configSavePath, 7, false);
			_os.Write(srcVersion, 8, false);
			_os.Write(lUid, 9);
			_os.Write(iRuleId, 10);
			_os.Write(iIsTestEnv, 11);
			_os.Write(sGuid, 12, false);
			_os.Write(sZenterixUA, 13, false);
			_os.Write(iMaxVersionCount, 14);
		}
		}
}
