namespace Zenterix.LiveInfoContainer.ViewModel
{
    /// <summary>
    /// The relation bit and operations SubscribeVM sends; the values are those 159 sends in the same
    /// requests (subscribe bit 1, add 1, delete 2).
    /// </summary>
    internal enum RelationFlag
    {
        E_Relation_Subscribe = 1
    }

    internal enum ModifyRelation
    {
        E_MOD_Add = 1,
        E_MOD_Del = 2
    }
}
