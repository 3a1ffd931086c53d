using System.Runtime.InteropServices;

namespace LibELRILIASharp.API;

[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
internal delegate IntPtr GetUnionIdNew(IntPtr wrapper, ulong uid, IntPtr devIdPtr, int type);

[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
internal delegate void GetWxLoginBuffer(IntPtr wrapper, int loginType, IntPtr appKey, IntPtr code, IntPtr context);

/// <summary>
/// The exports only the older wrapper (136) calls; they are bound on first use, so a kit without
/// them still loads.
/// </summary>
internal partial class Functions
{
   private GetUnionIdNew _getUnionIdNew;
   private GetWxLoginBuffer _getWxLoginBuffer;

   internal GetUnionIdNew GetUnionIdNew => _getUnionIdNew ??= GetDelegate<GetUnionIdNew>("get_union_id_new");

   internal GetWxLoginBuffer GetWxLoginBuffer =>
      _getWxLoginBuffer ??= GetDelegate<GetWxLoginBuffer>("get_wx_login_buffer");
}
