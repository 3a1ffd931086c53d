/*
 * Carries an ad position and a game id into the face ad callbacks.
 */
using Zenterix.Advertise.Model;
using static PriviZa.EFaceAdType;

namespace Zenterix.Advertise.FaceAdvertise
{
    public class FaceParameter
    {
        public PriviZa.EFaceAdType FaceAdType { get; set; } = EFace_Ad_Type_None;
        public int GameId { get; set; } = -1008;
    }
}
