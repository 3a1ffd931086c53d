/*
 * A Jce message pairing an lPid value with a package id, both 64-bit, under tags 0 and 1.
 */
namespace VelreNex.WelriVo
{
    using System;
    public class ShowBuyMeme : Wup.Jce.JceStruct
    {
        public System.Int64 lPid { get; set; } = 0;
        public System.Int64 lPackageId { get; set; } = 0;

        public override void ReadFrom(Wup.Jce.JceInputStream _is)
        {
            this.lPid = (System.Int64) _is.Read(this.lPid, 0, false);
            this.lPackageId = (System.Int64) _is.Read(this.lPackageId, 1, false);
        }

        public override void WriteTo(Wup.Jce.JceOutputStream _os)
        {
            _os.Write(this.lPid, 0);
            _os.Write(this.lPackageId, 1);
        }
    }
}
