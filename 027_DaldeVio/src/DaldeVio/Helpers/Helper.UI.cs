using System;
using System.Threading.Tasks;

namespace DaldeVio.Helpers
{
    public partial class Helper
    {
        public static Task InvokeOnUIAsync(Action action) => BelvaTra.UI.Helper.InvokeOnUIAsync(action);
    }
}
