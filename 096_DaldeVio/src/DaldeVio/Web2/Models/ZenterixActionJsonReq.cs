/*
 * Carries two string properties, sSource and sAction, which stay null unless assigned.
 */
namespace DaldeVio.Web2.Models
{
    class ZenterixActionJsonReq
    {
        public string sSource { get; set; }
        public string sAction { get; set; }
    }
}
