namespace ZENTERIX
{

    /// <summary>
    /// 关注状态信息
    ///</summary>
    public sealed class RelationCount : Wup.Jce.JceStruct
    {
        /// <summary>
        /// 我关注的人
        /// </summary>
        public int iSubscribeToCount
        {
            get
            {
                return _iSubscribeToCount;
            }
            set
            {
                _iSubscribeToCount = value;
            }
        }
        /// <summary>
        /// Both counts are ints that start at 0. Nothing here bounds them or checks them against
        /// each other.
        /// </summary>
        private int _iSubscribeToCount;

        /// <summary>
        /// 关注我的人
        /// </summary>
        public int iSubscribeFromCount
        {
            get
            {
                return _iSubscribeFromCount;
            }
            set
            {
                _iSubscribeFromCount = value;
            }
        }
        private int _iSubscribeFromCount;

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            // Writing and reading use tag 0 for the outgoing count and tag 1 for the incoming one.
            // Swapping the tags would silently swap the two counts for any peer.
            _os.Write(iSubscribeToCount, 0);
            _os.Write(iSubscribeFromCount, 1);
        }

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            // If a tag is missing, its count keeps its current value, which is 0 on a new
            // instance.
            iSubscribeToCount = _is.Read(iSubscribeToCount, 0, false);
            iSubscribeFromCount = _is.Read(iSubscribeFromCount, 1, false);
        }

        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(iSubscribeToCount, "iSubscribeToCount");
            _ds.Display(iSubscribeFromCount, "iSubscribeFromCount");
        }
    }
}
