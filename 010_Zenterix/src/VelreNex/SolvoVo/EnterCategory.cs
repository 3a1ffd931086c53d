/*
 * Pairs an int id with a name as Jce tags 0 and 1. CategoryName starts empty, so a message without
 * tag 1 leaves it as an empty string.
 */
using Wup.Jce;

namespace VelreNex.SolvoVo;

public class EnterCategory : JceStruct
{
    public int CategoryId { get; set; }

    public string CategoryName { get; set; } = "";

    public override void ReadFrom(JceInputStream _is)
    {
        CategoryId = _is.Read(CategoryId, 0, false);
        CategoryName = _is.Read(CategoryName, 1, false);
    }

    public override void WriteTo(JceOutputStream _os)
    {
        _os.Write(CategoryId, 0);
        _os.Write(CategoryName, 1, true);
    }
}
