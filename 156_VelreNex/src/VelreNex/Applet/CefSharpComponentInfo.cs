/*
 * Describes a component with an enable flag, a path string, three capability flags and an unsigned
 * disk cache size. These are serialized at tags 0 to 5 in declaration order, and ReadFrom mirrors
 * WriteTo tag for tag.
 */
using System;
using Wup.Jce;

namespace VelreNex.Applet
{
    public class CefSharpComponentInfo : JceStruct
    {
        public bool bEnable { get; set; }
        /// <summary>
        /// Empty by default, so the write at tag 1 has a string even before ReadFrom runs.
        /// </summary>
        public String sComponentPath { get; set; } = "";
        public bool bOffScreenSupport { get; set; }
        public bool bRechargeSupport { get; set; }
        public bool bExtraBoxDiySupport { get; set; }
        /// <summary>
        /// Declared ulong, so tag 5 goes through the unsigned overloads of Read and Write.
        /// </summary>
        public ulong lDiskCacheSize { get; set; }

        public override void ReadFrom(JceInputStream _is)
        {
            bEnable = _is.Read(bEnable, 0, false);
            sComponentPath = _is.Read(sComponentPath, 1, false);
            bOffScreenSupport = _is.Read(bOffScreenSupport, 2, false);
            bRechargeSupport = _is.Read(bRechargeSupport, 3, false);
            bExtraBoxDiySupport = _is.Read(bExtraBoxDiySupport, 4, false);
            lDiskCacheSize = _is.Read(lDiskCacheSize, 5, false);

        }

        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(bEnable, 0);
            _os.Write(sComponentPath, 1, true);
            _os.Write(bOffScreenSupport, 2);
            _os.Write(bRechargeSupport, 3);
            _os.Write(bExtraBoxDiySupport, 4);
            _os.Write(lDiskCacheSize, 5);
        }
    }
}
