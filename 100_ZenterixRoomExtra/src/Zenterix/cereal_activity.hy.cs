namespace ZENTERIX 
{
	/// <summary>
	/// The members are numbered 0 to 3 in declaration order, so reordering them changes their
	/// values.
	/// </summary>
	public enum EOnTVAwardMode
	{
		ETV_AWARD_MODE_MANUAL,
		ETV_AWARD_MODE_AUTO,
		ETV_AWARD_MODE_SENTITEM,
		ETV_AWARD_MODE_ACCOMPANY,
		// The TV pane's barrage and gift modes; no values in the code: the barrage the next, the gift the sent-item one.
		ETV_AWARD_MODE_BULLETSCREEN,
		ETV_AWARD_MODE_ITEM = ETV_AWARD_MODE_SENTITEM,
	}
	public enum ETVColor
	{
		ETV_RGB_FFFFFF,
		ETV_RGB_9FDE33,
		ETV_RGB_33DE65,
		ETV_RGB_50DBDB,
		ETV_RGB_1ABBFF,
		ETV_RGB_FF76B6,
		ETV_RGB_FF5151,
		ETV_RGB_FF8300,
		ETV_RGB_FFDE00,
	}
}
