/*
 * Describes one video stream as twelve scalar fields plus one string-to-string dictionary, and
 * converts it to and from the Jce tagged binary format. WriteTo and ReadFrom give each field the
 * same numeric tag, 0 through 12, so the two methods must stay in step. Display prints the same
 * fields, in the same order, for debugging.
 */
using System.Collections;
using System.Collections.Generic;
using Wup.Jce;

namespace ZENTERIX
{
  public sealed class VideoStreamInfo : JceStruct
  {
    /// <summary>
    /// Strings start empty and ints start at zero. A fresh instance therefore has no null strings,
    /// and ReadFrom keeps these starting values for any tag missing from the input.
    /// </summary>
    private int _iBitRate = 0;
    private int _iLineIndex = 0;
    private int _iM3u8LineIndex = 0;
    private string _sSize = "";
    private string _sWidth = "";
    private string _sHeight = "";
    private string _sFormat = "";
    private string _sUrl = "";
    private string _sM3u8 = "";
    private string _sTs1Url = "";
    private string _sTs1Offset = "";
    private string _sCodec = "";

    public string sSize
    {
      get
      {
        return this._sSize;
      }
      set
      {
        this._sSize = value;
      }
    }

    public string sWidth
    {
      get
      {
        return this._sWidth;
      }
      set
      {
        this._sWidth = value;
      }
    }

    public string sHeight
    {
      get
      {
        return this._sHeight;
      }
      set
      {
        this._sHeight = value;
      }
    }

    public string sFormat
    {
      get
      {
        return this._sFormat;
      }
      set
      {
        this._sFormat = value;
      }
    }

    public string sUrl
    {
      get
      {
        return this._sUrl;
      }
      set
      {
        this._sUrl = value;
      }
    }

    public string sM3u8
    {
      get
      {
        return this._sM3u8;
      }
      set
      {
        this._sM3u8 = value;
      }
    }

    public string sTs1Url
    {
      get
      {
        return this._sTs1Url;
      }
      set
      {
        this._sTs1Url = value;
      }
    }

    public string sTs1Offset
    {
      get
      {
        return this._sTs1Offset;
      }
      set
      {
        this._sTs1Offset = value;
      }
    }

    public int iBitRate
    {
      get
      {
        return this._iBitRate;
      }
      set
      {
        this._iBitRate = value;
      }
    }

    public string sCodec
    {
      get
      {
        return this._sCodec;
      }
      set
      {
        this._sCodec = value;
      }
    }

    /// <summary>
    /// Unlike the other fields this one has no initialiser, so it is null until it is set or read.
    /// </summary>
    public Dictionary<string, string> mpExtraParam { get; set; }

    public int iLineIndex
    {
      get
      {
        return this._iLineIndex;
      }
      set
      {
        this._iLineIndex = value;
      }
    }

    public int iM3u8LineIndex
    {
      get
      {
        return this._iM3u8LineIndex;
      }
      set
      {
        this._iM3u8LineIndex = value;
      }
    }

    /// <summary>
    /// The tag numbers are each field's identity on the wire. Changing a tag or a field's type
    /// breaks exchange with data encoded under the old layout, while reordering these lines alone
    /// does not change which tag each value carries.
    /// </summary>
    public override void WriteTo(JceOutputStream _os)
    {
      _os.Write(this.sSize, 0, true);
      _os.Write(this.sWidth, 1, true);
      _os.Write(this.sHeight, 2, true);
      _os.Write(this.sFormat, 3, true);
      _os.Write(this.sUrl, 4, true);
      _os.Write(this.sM3u8, 5, true);
      _os.Write(this.sTs1Url, 6, true);
      _os.Write(this.sTs1Offset, 7, true);
      _os.Write(this.iBitRate, 8);
      _os.Write(this.sCodec, 9, true);
      // The cast to the non-generic IDictionary picks the writer overload that takes a dictionary.
      _os.Write((IDictionary) this.mpExtraParam, 10);
      _os.Write(this.iLineIndex, 11);
      _os.Write(this.iM3u8LineIndex, 12);
    }

    /// <summary>
    /// Every field is read as not required, with its current value passed in as the fallback. An
    /// input that lacks a tag therefore leaves that property unchanged. For example, a message that
    /// carries only tag 8 updates iBitRate and keeps all other values.
    /// </summary>
    public override void ReadFrom(JceInputStream _is)
    {
      this.sSize = _is.Read<string>(this.sSize, 0, false);
      this.sWidth = _is.Read<string>(this.sWidth, 1, false);
      this.sHeight = _is.Read<string>(this.sHeight, 2, false);
      this.sFormat = _is.Read<string>(this.sFormat, 3, false);
      this.sUrl = _is.Read<string>(this.sUrl, 4, false);
      this.sM3u8 = _is.Read<string>(this.sM3u8, 5, false);
      this.sTs1Url = _is.Read<string>(this.sTs1Url, 6, false);
      this.sTs1Offset = _is.Read<string>(this.sTs1Offset, 7, false);
      this.iBitRate = _is.Read<int>(this.iBitRate, 8, false);
      this.sCodec = _is.Read<string>(this.sCodec, 9, false);
      // The result is cast back to the concrete Dictionary type that the property holds.
      this.mpExtraParam = (Dictionary<string, string>) _is.Read<Dictionary<string, string>>(this.mpExtraParam, 10, false);
      this.iLineIndex = _is.Read<int>(this.iLineIndex, 11, false);
      this.iM3u8LineIndex = _is.Read<int>(this.iM3u8LineIndex, 12, false);
    }

    /// <summary>
    /// Writes each field and its name into the builder at the given nesting level, following tag
    /// order so the output lines up with the wire layout.
    /// </summary>
    public override void Display(System.Text.StringBuilder _os, int _level)
    {
      JceDisplayer jceDisplayer = new JceDisplayer(_os, _level);
      jceDisplayer.Display<string>(this.sSize, "sSize");
      jceDisplayer.Display<string>(this.sWidth, "sWidth");
      jceDisplayer.Display<string>(this.sHeight, "sHeight");
      jceDisplayer.Display<string>(this.sFormat, "sFormat");
      jceDisplayer.Display<string>(this.sUrl, "sUrl");
      jceDisplayer.Display<string>(this.sM3u8, "sM3u8");
      jceDisplayer.Display<string>(this.sTs1Url, "sTs1Url");
      jceDisplayer.Display<string>(this.sTs1Offset, "sTs1Offset");
      jceDisplayer.Display<int>(this.iBitRate, "iBitRate");
      jceDisplayer.Display<string>(this.sCodec, "sCodec");
      jceDisplayer.Display<string, string>(this.mpExtraParam, "mpExtraParam");
      jceDisplayer.Display<int>(this.iLineIndex, "iLineIndex");
      jceDisplayer.Display<int>(this.iM3u8LineIndex, "iM3u8LineIndex");
    }
  }
}
