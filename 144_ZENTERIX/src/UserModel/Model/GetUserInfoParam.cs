/*
 * Holds the uid a profile request was made for, returned with its reply.
 */
namespace Zenterix.UserModel.Model
{
    public class GetUserInfoParam
    {
        public long Uid;
    }
}
