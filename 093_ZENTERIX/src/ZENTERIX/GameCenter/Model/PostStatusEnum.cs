namespace Zenterix.GameCenter.Model
{
    // GameManageModel.PostStatus: 1 released, 2 not yet released (as ShareGameCenterMsg.GamePostStatus).
    public enum PostStatusEnum
    {
        Released = 1,
        Unreleased = 2
    }
}
