using System.Text;
using Wup.Jce;

namespace ZENTERIX
{
       public sealed class NoblePetAttr : JceStruct
       {
           /**
            * 坐骑ID
            */
           private int _iPetId  = 0;

           /**
            * 坐骑名字
            */
           private string _sPetName  = "";

           /**
            * 坐骑动画名
            */
           private string _sPetAction  = "";

           /**
            * 帧频（目前帧数会固定）
            */
           private int _iFrame  = 0;

           public int iPetId
           {
               get
               {
                   return this._iPetId;
               }
               set
               {
                   this._iPetId = value;
               }
           }

           public string sPetName
           {
               get
               {
                   return this._sPetName;
               }
               set
               {
                   this._sPetName = value;
               }
           }

           public string sPetAction
           {
               get
               {
                   return this._sPetAction;
               }
               set
               {
                   this._sPetAction = value;
               }
           }

           /// <summary>
           /// iFrame is taken as sent. Its comment says the frame count is currently fixed, but
           /// nothing here enforces a value, and a fresh instance holds 0.
           /// </summary>
           public int iFrame
           {
               get
               {
                   return this._iFrame;
               }
               set
               {
                   this._iFrame = value;
               }
           }

           public override void WriteTo(JceOutputStream _os)
           {
               _os.Write(this._iPetId, 0);
               _os.Write(this._sPetName, 1, true);
               _os.Write(this._sPetAction, 2, true);
               _os.Write(this._iFrame, 3);
           }

           /// <summary>
           /// Tags 0 to 3 must match WriteTo. Each read is optional and falls back to the current
           /// value, so an instance read twice keeps the older pet name if the second message omits
           /// tag 1.
           /// </summary>
           public override void ReadFrom(JceInputStream _is)
           {
               this.iPetId = _is.Read(this.iPetId, 0, false);
               this.sPetName = _is.Read(this.sPetName, 1, false);
               this.sPetAction = _is.Read(this.sPetAction, 2, false);
               this.iFrame = _is.Read(this.iFrame, 3, false);
           }

           public override void Display(System.Text.StringBuilder _os, int _level)
           {
               JceDisplayer _ds = new JceDisplayer(_os, _level);
               _ds.Display(this._iPetId, "iPetId");
               _ds.Display(this._sPetName, "sPetName");
               _ds.Display(this._sPetAction, "sPetAction");
               _ds.Display(this._iFrame, "iFrame");
           }

           public NoblePetAttr() {}
    }
}
