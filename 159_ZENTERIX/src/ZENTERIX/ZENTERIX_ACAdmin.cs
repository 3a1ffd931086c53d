/*
 * Defines three Jce-serializable messages for an access-control privilege check: a request
 * carrying a user identity and numeric user ID, a response wrapping a common result, and that
 * common result of a return code and description. Each type writes its fields by numeric tag in
 * WriteTo and reads the same tags back in ReadFrom, while Display renders them by name into a
 * StringBuilder.
 */
namespace ZENTERIX
{
    using System.Text;
    using Wup.Jce;

    using System.Windows.Forms;

    using System.Windows;


    /// <summary>
    /// 检查用户权限请求结构
    /// <para>tId=identity(用户标识),lUid=用户ID</para>
    /// </summary>
    public sealed class ACCheckPrivilegeReq : JceStruct
    {
        public UserId tId
        {
            get;
            set;
        }
        public long lUid
        {
            get
            {
                return this._lUid;
            }
            set
            {
                this._lUid = value;
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            // Tags 0 and 1 identify the fields on the wire, so the tags here and in ReadFrom must
            // stay identical for both sides to decode each other.
            _os.Write(this.tId, 0);
            _os.Write(this.lUid, 1);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Read receives the current value as its prototype, and the false flag marks the field
            // as not required, so an absent tag leaves the property as it was; the cast restores
            // the declared type from Read's general result.
            this.tId = (UserId)_is.Read(this.tId, 0, false);
            this.lUid = _is.Read(this.lUid, 1, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.tId, "tId");
            _ds.Display(this.lUid, "lUid");
        }

        /// <summary>
        /// Backs lUid, which stays 0 when never set.
        /// </summary>
        private long _lUid = 0;
    }


    /// <summary>
    /// 检查用户权限返回结构
    /// <para>tRet=返回结果</para>
    /// </summary>
    public sealed class ACCheckPrivilegeRsp : JceStruct
    {
        public ACCommRsp tRet
        {
            get;
            set;
        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.tRet, 0);
        }
        
        public override void ReadFrom(JceInputStream _is)
        {
            // The nested common result is decoded at tag 0, matching WriteTo.
            this.tRet = (ACCommRsp)_is.Read(this.tRet, 0, false);

        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.tRet, "tRet");
        }
    }


    /// <summary>
    /// 通用返回结构
    /// <para>iRet=返回值</para>
    /// <para>sDes=返回描述</para>
    /// </summary>
    public sealed class ACCommRsp : JceStruct
    {
        public int iRet
        {
            get
            {
                return this._iRet;
            }
            set
            {
                this._iRet = value;
            }
        }
        public string sDes
        {
            get
            {
                return this._sDes;
            }
            set
            {
                this._sDes = value;
            }
        }
        

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.iRet, 0);
            _os.Write(this.sDes, 1, false);
        }
        
        public override void ReadFrom(JceInputStream _is)
        {
            // Same tags as WriteTo: the return code at 0, the description at 1.
            this.iRet = _is.Read(this.iRet, 0, false);
            this.sDes = _is.Read(this.sDes, 1, false);
        }
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(this.iRet, "iRet");
            _ds.Display(this.sDes, "sDes");
        }
        /// <summary>
        /// Defaults are 0 and an empty description until set or read.
        /// </summary>
        private int _iRet = 0;
        private string _sDes = "";
    }

}
