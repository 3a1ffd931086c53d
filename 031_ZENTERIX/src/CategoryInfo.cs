/*
 * Describes one category: an id, a name and a list of games. They are sent under tags 0 through 2.
 * WriteTo and ReadFrom share those tags, and Display prints all three by name.
 */
using System.Text;
using System.Collections.Generic;
using Wup.Jce;
using ZENTERIX;

namespace ZENTERIX
{
/// <summary>
/// The id and name start at 0 and empty. The list has no initializer.
/// </summary>
public sealed class CategoryInfo : JceStruct
{
    /// <summary>
    /// 分类id 根分类icategoryId = 0
    /// </summary>
    private int _iCategoryId = 0;
    /// <summary>
    /// 分类name
    /// </summary>
    private string _sCategoryName = "";
    /// <summary>
    /// 分类的视频列表 如果是游戏外分类或封面接口不返回,客户端需要去掉相关UI的处理
    /// </summary>
    public List<GameChangeInfo> vCategoryGameList
    {
        // Null until assigned or read from tag 2. Code that loops over it has to allow for the
        // null case, since ReadFrom keeps the current value when the tag is absent.
        get; set;
    }

    public int iCategoryId
    {
        get
        {
            return _iCategoryId;
        }
        set
        {
            _iCategoryId = value;
        }
    }

    public string sCategoryName
    {
        get
        {
            return _sCategoryName;
        }
        set
        {
            _sCategoryName = value;
        }
    }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(iCategoryId, 0);
        _os.Write(sCategoryName, 1, false);
        // The cast to object sends the list through the general-purpose Write overload.
        _os.Write((object)vCategoryGameList, 2);
    }

    public override void ReadFrom(JceInputStream _is)
    {
        iCategoryId = _is.Read(iCategoryId, 0, false);
        sCategoryName = _is.Read(sCategoryName, 1, false);
        // The result is cast back to List<GameChangeInfo>. Each element is read through that
        // type's own Jce code.
        vCategoryGameList = (List<GameChangeInfo>)_is.Read<List<GameChangeInfo>>(vCategoryGameList, 2, false);
    }

    public override void Display(StringBuilder _os, int _level)
    {
        var displayer = new JceDisplayer(_os, _level);
        displayer.Display(iCategoryId, "iCategoryId");
        displayer.Display(sCategoryName, "sCategoryName");
        displayer.Display(vCategoryGameList, "vCategoryGameList");
    }
}
}
