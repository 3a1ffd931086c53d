/*
 * Carries the ad area type and game id that the animation callbacks report, with defaults for when
 * neither is set.
 */
using BelvaTra.Log;
using System.Windows;
using System.Net.Http;
using System.Windows.Controls;
using PriviZa;

namespace Zenterix.Advertise.PatFace.UI
{
    public class FaceParameter
    {
        public EFaceAdType FaceAdType { get; set; } = EFaceAdType.EFace_Ad_Type_None;
        public int GameId { get; set; } = -1008;
    }
}
