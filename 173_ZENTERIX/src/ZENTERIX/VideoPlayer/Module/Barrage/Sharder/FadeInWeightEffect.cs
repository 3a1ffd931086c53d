using System.Windows;
using System.Windows.Media.Effects;

namespace Zenterix.VideoPlayer.Module.Barrage.Sharder
{
    /// <summary>
    /// The barrage layer's fade; its pixel shader is not in the code, so the effect is only held
    /// (never set on an element) and carries its fade value.
    /// </summary>
    public class FadeInWeightEffect : ShaderEffect
    {
        public static readonly DependencyProperty ImgFadeProperty =
            DependencyProperty.Register("ImgFade", typeof(double), typeof(FadeInWeightEffect), new UIPropertyMetadata(0.0, PixelShaderConstantCallback(0)));

        public double ImgFade
        {
            get { return (double)GetValue(ImgFadeProperty); }
            set { SetValue(ImgFadeProperty, value); }
        }
    }

    /// <summary>
    /// The AI barrage mask (the barrage cut around people in the picture); its pixel shader is not
    /// in the code, so it is only held.
    /// </summary>
    public class AiBarrageMaskEffect : ShaderEffect
    {
    }
}
