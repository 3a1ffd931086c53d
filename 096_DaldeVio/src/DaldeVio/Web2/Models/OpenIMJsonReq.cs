/*
 * Holds one long property, lUid, which defaults to zero when never set.
 */
namespace DaldeVio.Web2.Models
{
    class OpenIMJsonReq
    {
        public long lUid { get; set; }
    }
}
