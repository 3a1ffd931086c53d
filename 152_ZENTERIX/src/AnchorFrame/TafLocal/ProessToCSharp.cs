/*
 * Internal Jce struct with iUri at tag 0 and vData bytes at tag 1, laid out like ProcessToCPlus,
 * so either type can decode the other's bytes.
 */
using System;
using System.Collections.Generic;
using Wup.Jce;

namespace Zenterix.AnchorFrame.TafLocal
{
    /// <summary>
    /// 客户端进程传送到supper
    /// </summary>
    internal class ProessToCSharp : JceStruct
    {
        public int iUri { get; set; }
        public List<byte> vData { get; set; }
        
        public override void ReadFrom(JceInputStream _is)
        {
            try
            {
                this.iUri = _is.Read(this.iUri, 0, false);
                this.vData = (List<byte>)_is.Read(this.vData, 1, false);
            }
            catch (Exception ex)
            {
            }
        }

        public override void WriteTo(JceOutputStream _os)
        {
            try
            {
                // Write errors are swallowed, leaving the caller with whatever the stream held at
                // that point.
                _os.Write(this.iUri, 0);
                _os.Write(this.vData, 1);
            }
            catch (Exception ex)

            {
            }
        }
    }
}
