extern alias order;
using System.Collections.Generic;
using BelvaTra.MsgBus;
using PetResPackage = order::VelreNex.WelriVo.PetResPackage;

namespace Zenterix.Converter.Interface
{
    public static partial class PropertyImpl
    {
        /// <summary>The treasure box's level from the prop list's PC fields; 0 for a prop that is none.</summary>
        public static int GetTreasureBoxPropertyLevel(int iPropId)
        {
            int iLevel;
            return _externalInfo.dictTreasureBoxPropertyLevel.TryGetValue(iPropId, out iLevel) ? iLevel : 0;
        }

        private static Dictionary<long, string> _dictPetResPackageMd5 = new Dictionary<long, string>();
        private static readonly PetResPackageBus _petResPackageBus = PetResPackageBus.Join();

        /// <summary>
        /// The resource package of a DIY pet, from the bus's PetResPackage map (kept as the chat's
        /// ChatViewVM keeps it); "" for a pet it does not name (the card then shows no pet).
        /// </summary>
        public static string GetPetResPackageMd5(long lPetId)
        {
            string sMd5;
            return _dictPetResPackageMd5.TryGetValue(lPetId, out sMd5) ? sMd5 : "";
        }

        private class PetResPackageBus : IMsgBus
        {
            public static PetResPackageBus Join()
            {
                var bus = new PetResPackageBus();
                bus.InvokeBusRecv = (jce, sender) =>
                {
                    if (jce is PetResPackage pet)
                        _dictPetResPackageMd5 = pet.dictPetIdMd5Map ?? new Dictionary<long, string>();
                };
                bus.RegiserMsg();
                return bus;
            }

            public override List<string> AllRegisters()
            {
                return new List<string> { typeof(PetResPackage).ToString() };
            }
        }
    }
}
