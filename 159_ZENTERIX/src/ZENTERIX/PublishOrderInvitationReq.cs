/*
 * Requests publication of an order invitation as a Jce struct. It holds the caller's UserId at tag
 * 0, the presenter and customer uids at tags 1 and 2, and the nested AccompanyOrderRequirement at
 * tag 3.
 */
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
    public sealed class PublishOrderInvitationReq : JceStruct
    {
        private long _lPresenterUid;
        private long _lCustomerUid;

        /// <summary>
        /// 用户ID
        /// </summary>
        public UserId tId { get; set; }

        /// <summary>
        /// 声音用户ID
        /// </summary>
        public long lPresenterUid
        {
            get { return _lPresenterUid; }
            set { _lPresenterUid = value; }
        }

        /// <summary>
        /// 约单 发起人的用户ID
        /// </summary>
        public long lCustomerUid
        {
            get { return _lCustomerUid; }
            set { _lCustomerUid = value; }
        }

        /// <summary>
        /// 具体的约聊要求信息
        /// </summary>
        public AccompanyOrderRequirement tRequirement { get; set; }

        public override void WriteTo(JceOutputStream _os)
        {
            // Nested structs are cast to JceStruct so that Write picks the struct overload; the
            // uids in between go through the long overload.
            _os.Write((JceStruct) tId, 0);
            _os.Write(lPresenterUid, 1);
            _os.Write(lCustomerUid, 2);
            _os.Write((JceStruct) tRequirement, 3);
        }

        /// <summary>
        /// Struct fields pass their current value to Read and cast the result back. Every tag is
        /// optional, so absent tags leave the property as it was.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            tId = (UserId) _is.Read(tId, 0, false);
            lPresenterUid = _is.Read(lPresenterUid, 1, false);
            lCustomerUid = _is.Read(lCustomerUid, 2, false);
            tRequirement = (AccompanyOrderRequirement) _is.Read(tRequirement, 3, false);
        }

        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(tId, "tId");
            _ds.Display(lPresenterUid, "lPresenterUid");
            _ds.Display(lCustomerUid, "lCustomerUid");
            _ds.Display(tRequirement, "tRequirement");
        }
    }
}
