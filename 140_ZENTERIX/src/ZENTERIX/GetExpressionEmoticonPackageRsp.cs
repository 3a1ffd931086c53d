/*
 * Holds a reply made of a message string and two lists. WriteTo emits sMessage, vPackage and
 * vAvailable under tags 0, 1 and 2, ReadFrom reads the same tags, and Display renders the fields
 * with their names.
 */
using Wup.Jce;
using System.Text;
using System.Collections.Generic;

namespace ZENTERIX {
    public sealed class GetExpressionEmoticonPackageRsp : JceStruct {

        private string _sMessage = "";
        public string sMessage {
            get {
                return _sMessage;
            }
            set {
                _sMessage = value;
            }
        }

        /// <summary>
        /// Both lists stay null until they are assigned or read in; only sMessage has a non-null
        /// default, the empty string.
        /// </summary>
        public List<ExpressionEmoticonPackage> vPackage {
            get;
            set;
        }

        public List<string> vAvailable {
            get;
            set;
        }

        public override void WriteTo(JceOutputStream _os) {
            _os.Write(sMessage, 0);
            _os.Write(vPackage, 1);
            _os.Write(vAvailable, 2);
        }

        public override void ReadFrom(JceInputStream _is) {
            sMessage = _is.Read(sMessage, 0, false);
            // The cast narrows the read result to the property's list type.
            vPackage = (List<ExpressionEmoticonPackage>)_is.Read(vPackage, 1, false);
            vAvailable = (List<string>)_is.Read(vAvailable, 2, false);
        }

        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(sMessage, "sMessage");
            _ds.Display(vPackage, "vPackage");
            _ds.Display(vAvailable, "vAvailable");
        }

    }

}
