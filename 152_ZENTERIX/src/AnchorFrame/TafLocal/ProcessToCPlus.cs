/*
 * Jce struct pairing an int iUri at tag 0 with a byte list at tag 1, the same layout
 * ProessToCSharp uses.
 */
using System;
using System.Collections.Generic;
using Wup.Jce;

namespace Zenterix.AnchorFrame.TafLocal
{
    /// <summary>
    /// Camera后台SUpper层传给进程的结构体
    /// </summary>
    public class ProcessToCPlus : JceStruct
    {
        public int iUri { get; set; }
        public List<byte> vData { get; set; }
        
        public override void ReadFrom(JceInputStream _is)
        {
            try
            {
                // Both reads are optional. A decode error is swallowed, so fields read before it
                // keep their new values.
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
                _os.Write(this.iUri, 0);
                _os.Write(this.vData, 1);
            }
            catch (Exception ex)

            {
            }
        }
    }
}
