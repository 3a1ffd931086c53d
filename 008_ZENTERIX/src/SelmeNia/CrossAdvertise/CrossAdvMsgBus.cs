/*
 * Jce struct carrying a bus name string at tag 0, a byte list at tag 1 and an int at tag 2.
 * Despite its name, MsgProcessName is an integer.
 */
namespace SelmeNia.CrossAdvertise
{
    using System.Collections.Generic;
    using Wup.Jce;
    public class CrossAdvMsgBus : JceStruct
    {
        public string MsgBusName { get; set; } = "";
        public List<byte> vData { get; set; }
        /// <summary>
        /// Starts at 2, and ReadFrom passes that value as the fallback for tag 2.
        /// </summary>
        public int MsgProcessName { get; set; } = 2;
        public override void ReadFrom(JceInputStream _is)
        {
            this.MsgBusName = _is.Read(this.MsgBusName, 0, false);
            this.vData = (List<byte>)_is.Read<List<byte>>(this.vData, 1, false);
            this.MsgProcessName = _is.Read(this.MsgProcessName, 2, false);
        }
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.MsgBusName, 0, true);
            _os.Write(this.vData, 1);
            _os.Write(this.MsgProcessName, 2);
        }
    }
}
