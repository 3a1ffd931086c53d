using LibELRILIASharp.Helpers;
using LibELRILIASharp.Models;

namespace LibELRILIASharp;

/// <summary>
/// The token getters the legacy login agent calls. The kit allocates each token, so it is freed
/// once copied; a failure reads as an empty token.
/// </summary>
public partial class ELRILIASharp
{
    public Otp GetOtp(ulong uid)
    {
        return ReadToken(() => _functions.GetTokenPair(_handle, uid));
    }

    public Otp GetBizToken(ulong uid)
    {
        return ReadToken(() => _functions.GetBizTokenPair(_handle, uid));
    }

    public string GetOnceToken(ulong uid)
    {
        var pResult = IntPtr.Zero;
        try
        {
            pResult = _functions.GetOnceToken(_handle, uid);
            return ElriliaHelper.ConvertFromAscii(pResult);
        }
        catch (Exception)
        {
            return "";
        }
        finally
        {
            if (pResult != IntPtr.Zero) _functions.FreeData(pResult);
        }
    }

    private Otp ReadToken(Func<TokenPair> get)
    {
        var pResult = IntPtr.Zero;
        try
        {
            var data = get();
            pResult = data.token;
            return new Otp(data.token_type, ElriliaHelper.ConvertFromAscii(pResult));
        }
        catch (Exception)
        {
            return new Otp(0, "");
        }
        finally
        {
            if (pResult != IntPtr.Zero) _functions.FreeData(pResult);
        }
    }
}
