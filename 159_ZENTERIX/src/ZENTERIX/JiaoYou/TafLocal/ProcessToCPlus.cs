/*
 * A Jce struct that carries an integer under tag 0 and a byte list under tag 1. ReadFrom and
 * WriteTo use the same tags, so both ends must agree on them.
 */
using Wup.Jce;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Zenterix.JiaoYou.TafLocal
{
    /// <summary>
    /// Pack协议 
    /// </summary>	
    public class ProcessToCPlus : JceStruct
    {
        public int iUri
        {
            get;
            set;
        }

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
                // Debug.Assert is compiled out of release builds. There, a read failure is
                // swallowed and the fields keep whatever was read before it.
                System.Diagnostics.Debug.Assert(false, ex.ToString());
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
                System.Diagnostics.Debug.Assert(false, ex.ToString());
            }
        }
    }
}
