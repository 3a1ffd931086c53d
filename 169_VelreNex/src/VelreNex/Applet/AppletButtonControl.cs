/*
 * Two Jce-serializable structures describe applet buttons: an item carrying an id, name, icon and
 * visibility flag, and an update message wrapping a list of those items. Each WriteTo writes its
 * fields under numeric tags, and the matching ReadFrom reads the same tags back, so tags must stay
 * paired between the two methods.
 */
namespace VelreNex.Applet
{
    using System.Collections.Generic;
    using Wup.Jce;

    /// <summary>
    /// 应用配置数据结构
    /// </summary>
    public class AppletButtonControlItem : Wup.Jce.JceStruct
    {
        public AppletButtonControlItem()
        {
        }

        /// <summary>
        /// 应用ID
        /// </summary>
        public string sUuid { get; set; } = "";
        /// <summary>
        /// 应用名称
        /// </summary>
        public string sName { get; set; } = "";
        /// <summary>
        /// 应用图标
        /// </summary>
        public string sIcon { get; set; } = "";
        /// <summary>
        /// 是否展示
        /// </summary>
        public bool bShow { get; set; }
        public override void WriteTo(JceOutputStream _os)
        {
            // Tags 0 to 3 here must match the tags read in ReadFrom.
            _os.Write(this.sUuid, 0, false);
            _os.Write(this.sName, 1, false);
            _os.Write(this.sIcon, 2, false);
            _os.Write(this.bShow, 3);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // Read returns object, so each value is cast back to its property type.
            this.sUuid = (string) _is.Read(this.sUuid, 0, false);
            this.sName = (string) _is.Read(this.sName, 1, false);
            this.sIcon = (string) _is.Read(this.sIcon, 2, false);
            this.bShow = (bool) _is.Read(this.bShow, 3, false);
        }
    }
}
namespace VelreNex.Applet
{
    using System.Collections.Generic;
    using Wup.Jce;

    public class AppletButtonControlUpdate : Wup.Jce.JceStruct
    {
        public AppletButtonControlUpdate()
        {
        }

        public List<AppletButtonControlItem> vButtonList { get; set; }
        public override void WriteTo(JceOutputStream _os)
        {
            // Casting the list to object selects the general Write overload, under tag 0 as read
            // in ReadFrom.
            _os.Write((object) this.vButtonList, 0);
        }

        public override void ReadFrom(JceInputStream _is)
        {
            // vButtonList has no initializer, so it stays null until ReadFrom or a caller sets it.
            this.vButtonList = _is.Read<List<AppletButtonControlItem>>(this.vButtonList, 0, false);
        }
    }
}
