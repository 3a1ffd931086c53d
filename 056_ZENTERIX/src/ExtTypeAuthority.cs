/*
 * Holds fourteen values for one entry (twelve integers, a nested ExtTypeIconInfo and a list of
 * ExtAPIAuthority) and converts them to and from the Jce tagged format. WriteTo sends each
 * property out under a fixed tag from 0 to 13. ReadFrom pulls the same tags back into the same
 * properties. Display prints the same fields by name into a StringBuilder. The three methods share
 * only the backing fields, and the tag numbers are the contract with whatever peer encodes or
 * decodes these bytes.
 */
namespace ZENTERIX
{
    using System.Collections.Generic;
    using System.Text;
    using Wup.Jce;

    public sealed class ExtTypeAuthority : JceStruct
    {
        private int _width;
        private int _height;
        private int _posX;
        private int _posY;
        /// <summary>
        /// The is-prefixed fields are ints, not bools, so they hold whatever integer arrives on the
        /// wire; nothing here limits them to 0 or 1.
        /// </summary>
        private int _isCanClose;
        private int _isCanDrag;
        private int _isProfileControlShow;
        private int _maxShowCount;
        private int _isNeedAuth;
        private int _isNeedLogin;
        /// <summary>
        /// Starts null, unlike string fields elsewhere that start empty; ReadFrom passes this
        /// current reference to Read as its fallback.
        /// </summary>
        private ExtTypeIconInfo _extTypeIconInfo;
        /// <summary>
        /// Starts null and is replaced whole by ReadFrom; the property hands out this same list
        /// object, so callers that change it change this struct's contents.
        /// </summary>
        private List<ExtAPIAuthority> _apiAuthority;
        private int _weight;
        private int _frameType;

        public int width
        {
            get { return this._width; }
            set { this._width = value; }
        }

        public int height
        {
            get { return this._height; }
            set { this._height = value; }
        }

        public int posX
        {
            get { return this._posX; }
            set { this._posX = value; }
        }

        public int posY
        {
            get { return this._posY; }
            set { this._posY = value; }
        }

        public int isCanClose
        {
            get { return this._isCanClose; }
            set { this._isCanClose = value; }
        }

        public int isCanDrag
        {
            get { return this._isCanDrag; }
            set { this._isCanDrag = value; }
        }

        public int isProfileControlShow
        {
            get { return this._isProfileControlShow; }
            set { this._isProfileControlShow = value; }
        }

        public int maxShowCount
        {
            get { return this._maxShowCount; }
            set { this._maxShowCount = value; }
        }

        public int isNeedAuth
        {
            get { return this._isNeedAuth; }
            set { this._isNeedAuth = value; }
        }

        public int isNeedLogin
        {
            get { return this._isNeedLogin; }
            set { this._isNeedLogin = value; }
        }

        public ExtTypeIconInfo extTypeIconInfo
        {
            get { return this._extTypeIconInfo; }
            set { this._extTypeIconInfo = value; }
        }

        public List<ExtAPIAuthority> apiAuthority
        {
            get { return this._apiAuthority; }
            set { this._apiAuthority = value; }
        }

        public int weight
        {
            get { return this._weight; }
            set { this._weight = value; }
        }

        public int frameType
        {
            get { return this._frameType; }
            set { this._frameType = value; }
        }

        /// <summary>
        /// Writes in ascending tag order. Each tag must match the one ReadFrom uses for the same
        /// property, or values land in the wrong field on decode: width goes out as tag 0 and is
        /// read back from tag 0 into width.
        /// </summary>
        public override void WriteTo(JceOutputStream _os)
        {
            _os.Write(this.width, 0);
            _os.Write(this.height, 1);
            _os.Write(this.posX, 2);
            _os.Write(this.posY, 3);
            _os.Write(this.isCanClose, 4);
            _os.Write(this.isCanDrag, 5);
            _os.Write(this.isProfileControlShow, 6);
            _os.Write(this.maxShowCount, 7);
            _os.Write(this.isNeedAuth, 8);
            _os.Write(this.isNeedLogin, 9);
            // The cast picks the JceStruct overload of Write, so the icon info is written as a
            // nested struct and not through the general object overload.
            _os.Write((JceStruct)this.extTypeIconInfo, 10);
            // The list is passed as object, so the stream's general overload chooses the encoding
            // from the list's runtime type.
            _os.Write((object)this.apiAuthority, 11);
            _os.Write(this.weight, 12);
            _os.Write(this.frameType, 13);
        }

        /// <summary>
        /// Each Read gets the property's current value as its fallback and false as the required
        /// flag, so every tag is optional. A message without tag 13 leaves frameType as it was
        /// before the call, which is 0 on a fresh instance.
        /// </summary>
        public override void ReadFrom(JceInputStream _is)
        {
            this.width = (int)_is.Read(this.width, 0, false);
            this.height = (int)_is.Read(this.height, 1, false);
            this.posX = (int)_is.Read(this.posX, 2, false);
            this.posY = (int)_is.Read(this.posY, 3, false);
            this.isCanClose = (int)_is.Read(this.isCanClose, 4, false);
            this.isCanDrag = (int)_is.Read(this.isCanDrag, 5, false);
            this.isProfileControlShow = (int)_is.Read(this.isProfileControlShow, 6, false);
            this.maxShowCount = (int)_is.Read(this.maxShowCount, 7, false);
            this.isNeedAuth = (int)_is.Read(this.isNeedAuth, 8, false);
            this.isNeedLogin = (int)_is.Read(this.isNeedLogin, 9, false);
            // The generic Read is given the existing instance, which is null on a fresh object,
            // and its result is cast back to the concrete type.
            this.extTypeIconInfo = (ExtTypeIconInfo)_is.Read<ExtTypeIconInfo>(this.extTypeIconInfo, 10, false);
            this.apiAuthority = (List<ExtAPIAuthority>)_is.Read<List<ExtAPIAuthority>>(this.apiAuthority, 11, false);
            this.weight = (int)_is.Read(this.weight, 12, false);
            this.frameType = (int)_is.Read(this.frameType, 13, false);
        }

        /// <summary>
        /// Prints the fields in the same order as WriteTo, each with its name, through a
        /// JceDisplayer built on the caller's builder and level.
        /// </summary>
        public override void Display(StringBuilder _os, int _level)
        {
            JceDisplayer displayer = new JceDisplayer(_os, _level);
            displayer.Display(this.width, "width");
            displayer.Display(this.height, "height");
            displayer.Display(this.posX, "posX");
            displayer.Display(this.posY, "posY");
            displayer.Display(this.isCanClose, "isCanClose");
            displayer.Display(this.isCanDrag, "isCanDrag");
            displayer.Display(this.isProfileControlShow, "isProfileControlShow");
            displayer.Display(this.maxShowCount, "maxShowCount");
            displayer.Display(this.isNeedAuth, "isNeedAuth");
            displayer.Display(this.isNeedLogin, "isNeedLogin");
            displayer.Display<ExtTypeIconInfo>(this.extTypeIconInfo, "extTypeIconInfo");
            // The type argument is the list's element type, so the displayer renders each
            // ExtAPIAuthority as its own struct.
            displayer.Display<ExtAPIAuthority>(this.apiAuthority, "apiAuthority");
            displayer.Display(this.weight, "weight");
            displayer.Display(this.frameType, "frameType");
        }
    }
}
