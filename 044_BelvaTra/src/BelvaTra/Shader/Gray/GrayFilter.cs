using System.Windows.Media.Effects;

namespace BelvaTra.Shader.Gray
{
    /// <summary>
    /// The gray effect the person pop-ups lay over their lists (mourning days). Its pixel shader is
    /// compiled HLSL that the code does not hold, so the effect sets none and draws the element as it is.
    /// </summary>
    public class GrayFilter : ShaderEffect
    {
    }
}
