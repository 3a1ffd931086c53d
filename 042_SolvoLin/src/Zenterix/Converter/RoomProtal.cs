/*
 * Declares two resource and package kind enumerations; both start at 1, so 0 matches no member.
 */
using SolvoLin;
using System;

namespace Zenterix.Converter
{
	public enum AppCommonResourceType
	{
		kCustomPet = 1,
		kSpecialCard,
		kActivityAnim
	}

	public enum PropertyPackageType
	{
		kBigGiftPackage = 1,
		kGodBigGiftPackage,
		kWorldBannerPackage,
		kGodWorldBannerPackage,
		kTreasureBox
	}
}
