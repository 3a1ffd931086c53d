/*
 * Groups three nested structs, one of them an ApkInfo, under tags 0, 1 and 2 so they travel as a
 * single Jce message. Each nested value is written, read and displayed through its own type's
 * methods.
 */
using System.Text;
using Wup.Jce;

namespace GameRelease {
    public sealed class GameHandleAlertInfo : JceStruct {

        public HandleGameInfo handleGameInfo { get; set; }

        public ApkInfo apkInfo { get; set; }

        public HandleAlertInfo handleAlertInfo { get; set; }

        public override void WriteTo(JceOutputStream _os) {
            _os.Write(handleGameInfo, 0);
            _os.Write(apkInfo, 1);
            _os.Write(handleAlertInfo, 2);
        }

        public override void ReadFrom(JceInputStream _is) {
            // The casts are needed because the struct overload of Read returns a less specific
            // type. The property's current value is passed in as the template for that read.
            handleGameInfo = (HandleGameInfo)_is.Read(handleGameInfo, 0, false);
            apkInfo = (ApkInfo)_is.Read(apkInfo, 1, false);
            handleAlertInfo = (HandleAlertInfo)_is.Read(handleAlertInfo, 2, false);
        }

        public override void Display(StringBuilder _os, int _level) {
            JceDisplayer _ds = new JceDisplayer(_os, _level);
            _ds.Display(handleGameInfo, "handleGameInfo");
            _ds.Display(apkInfo, "apkInfo");
            _ds.Display(handleAlertInfo, "handleAlertInfo");
        }

    };
}
