using System.Collections.Generic;
using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
        /// <summary>
        /// Tags 0 to 2 are the wire contract. WriteTo, ReadFrom and Display must keep the same number
        /// for each field.
        /// </summary>
        public sealed class ForwardedMomAttach : JceStruct {
            private long _lForwardedMomId;
            public long lForwardedMomId {
                get {
                    return this._lForwardedMomId;
                }
                set {
                    this._lForwardedMomId = value;
                }
            }

            /// <summary>
            /// The collection properties have no initializer, so they start as null. The string fields
            /// in the other types start as "".
            /// </summary>
            public List<ForwardedMomentAbstract> vForwardMoment
            {
                get;set;
    }

            public List<byte> vOriginMomentData
            {
                get;set;
    }

            public override void WriteTo(JceOutputStream _os) {
                _os.Write(this.lForwardedMomId, 0);
                _os.Write(vForwardMoment, 1);
                _os.Write(vOriginMomentData, 2);
            }

            /// <summary>
            /// When a tag is absent, Read returns the current value passed in, so that field keeps its
            /// prior content.
            /// </summary>
            public override void ReadFrom(JceInputStream _is) {
                this.lForwardedMomId = _is.Read(this.lForwardedMomId, 0, false);
                vForwardMoment = (List<ForwardedMomentAbstract>)_is.Read(vForwardMoment, 1, false);
                vOriginMomentData = (List<byte>)_is.Read(vOriginMomentData, 2, false);
            }

            public override void Display(StringBuilder _os, int _level) {
                JceDisplayer _ds = new JceDisplayer(_os, _level);
                _ds.Display(this.lForwardedMomId, "lForwardedMomId");
                _ds.Display<ForwardedMomentAbstract>(this.vForwardMoment, "vForwardMoment");
                _ds.Display<byte>(this.vOriginMomentData, "vOriginMomentData");
            }
        }
}
