namespace ZENTERIX
{
    // Members of the later FilterTag (157's copy, 104's) that 078 reads. They are not on the wire:
    // the later struct carries sParentTagId at tag 2, which this version gives to sPic.
    public sealed partial class FilterTag
    {
        public string sParentTagId { get; set; } = "";

        public int iType { get; set; }
    }
}
