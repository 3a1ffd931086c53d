/*
 * Defines three Jce envelopes for messages between processes. Each pairs an int message id, iUri,
 * at tag 0 with a byte-list payload, vData, at tag 1. The three classes have identical fields and
 * identical WriteTo, ReadFrom and Display bodies. Only the type name separates a pipe message from
 * a C#-to-C++ or C++-to-C# one, so the sender and receiver must agree on which class they use.
 */
using System.Collections.Generic;

namespace QuaneRex
{
    /// <summary>
    /// 进程间消息协议，用于进程间消息传递
    /// </summary>
    public sealed class PipeProtocol : Wup.Jce.JceStruct
    {
        /// <summary>
        /// 消息标识
        /// </summary>
        
        private int _iUri = 0;

        public int iUri
        {
            get { return _iUri; }
            set { _iUri = value; }
        }

        /// <summary>
        /// An auto-property with no initializer, so it is null until assigned or decoded. iUri, by
        /// contrast, has a backing field that starts at 0.
        /// </summary>
        public System.Collections.Generic.List<byte> vData { get; set; }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.iUri, 0);
            _os.Write(this.vData, 1);
        }

        
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.iUri = (int)_is.Read(this.iUri, 0, false);
            // iUri is read first at tag 0, then the payload at tag 1. The returned object must be
            // a List<byte> or the cast throws.
            this.vData = (System.Collections.Generic.List<byte>)_is.Read(this.vData, 1, false);
        }

        
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.iUri, "iUri");
            _ds.Display(this.vData, "vData");
        }

    }

    /// <summary>
    /// C#传递到c++端的消息
    /// </summary>
    public sealed class ProcessToClient : Wup.Jce.JceStruct
    {
        /// <summary>
        /// 消息标识
        /// </summary>
        
        private int _iUri = 0;

        public int iUri
        {
            get { return _iUri; }
            set { _iUri = value; }
        }

        public System.Collections.Generic.List<byte> vData { get; set; }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.iUri, 0);
            _os.Write(this.vData, 1);
        }

        
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.iUri = (int)_is.Read(this.iUri, 0, false);
            this.vData = (System.Collections.Generic.List<byte>)_is.Read(this.vData, 1, false);
        }

        
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.iUri, "iUri");
            _ds.Display(this.vData, "vData");
        }

    }

    /// <summary>
    /// c++传递到C#端的消息
    /// </summary>
    public sealed class ProcessToServer : Wup.Jce.JceStruct
    {
        /// <summary>
        /// 消息标识
        /// </summary>
        
        private int _iUri = 0;

        public int iUri
        {
            get { return _iUri; }
            set { _iUri = value; }
        }

        /// <summary>
        /// As in the other two envelopes, nothing here ties a given iUri to a payload layout. The
        /// list is written and read as raw bytes at tag 1.
        /// </summary>
        public System.Collections.Generic.List<byte> vData { get; set; }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.iUri, 0);
            _os.Write(this.vData, 1);
        }

        
        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.iUri = (int)_is.Read(this.iUri, 0, false);
            this.vData = (System.Collections.Generic.List<byte>)_is.Read(this.vData, 1, false);
        }

        
        public override void Display(System.Text.StringBuilder _os, int _level)
        {
            Wup.Jce.JceDisplayer _ds = new Wup.Jce.JceDisplayer(_os, _level);
            _ds.Display(this.iUri, "iUri");
            _ds.Display(this.vData, "vData");
        }

    }
}
