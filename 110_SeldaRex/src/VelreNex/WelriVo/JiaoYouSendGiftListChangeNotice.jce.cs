using System.Collections.Generic;
using Wup.Jce;

namespace VelreNex.WelriVo
{
	/// <summary>
	/// 结构名称 JiaoYouSendGiftListChangeNotice
	/// </summary>
	public class JiaoYouSendGiftListChangeNotice : JceStruct
	{
        
        /// <summary>
		/// Gets or sets the _VUserList
		/// </summary>
		public List<JiaoYouSendGiftUserInfo> vUserList { get; set; }
                
        /// <inheritdoc />
		public override void ReadFrom(JceInputStream _is)
		{
			// Field is optional, so a missing tag 0 leaves vUserList at its current value, which
			// may be null.
			vUserList = (List<JiaoYouSendGiftUserInfo>) _is.Read(vUserList, 0, false);
		}
        
        /// <inheritdoc />
		public override void WriteTo(JceOutputStream _os)
		{
			// Tag 0 must match ReadFrom so both ends agree on the list's position.
			_os.Write(vUserList, 0);
		}
    }
}
