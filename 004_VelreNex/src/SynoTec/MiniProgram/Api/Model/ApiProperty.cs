using MidExtQuery;
using SynoTec.MiniProgram.Api.Manager;

namespace SynoTec.MiniProgram.Api.Model
{
    /// <summary>
    /// One API call of a page: the mini program, who answers it (ApiInvoker, JsInvoker), the
    /// function called, its parameter and the page's callback.
    /// </summary>
    internal class ApiProperty
    {
        public ExtMain ExtMain { get; set; }

        public IApiInvoker ApiInvoker { get; set; }

        public IJsInvoker JsInvoker { get; set; }

        public string Action { get; set; }

        public string FuncType { get; set; }

        public string FuncName { get; set; }

        public string TafReq { get; set; }

        public string CallbackName { get; set; }
    }
}
