/*
 * Advert layout templates identified by numeric id. None is -1, so a default-initialised value is
 * 0, and 0 matches no named member.
 */
namespace DaldeVio.Module.Advertise.ViewModel
{
	public enum MediaAdvTemplate
	{
		None = -1,
		Media_SmallImage_Test = 20231123,
		Media_Image_Test = 20231124,
		Image_SmallImage_Test = 20231125,
		/// <summary>
		/// The values 2029 and 2030 are shared with VerticalMedia_IconImage and
		/// VerticalImage_IconImage below. Each pair compares equal, and Enum.ToString may return
		/// either name.
		/// </summary>
		VerticalMedia_IconImage_Test = 2029,
		VerticalImage_IconImage_Test = 2030,
		Media_SmallImage = 2022,
		Media_Image = 2023,
		Image_SmallImage = 2024,
		VerticalMedia_IconImage = 2029,
		VerticalImage_IconImage = 2030,
		PreRoll_Media_SmallImage = 2031,
		PreRoll_Image_SmallImage = 2032,
		PreRoll_VerticalMedia_IconImage = 2033,
		PreRoll_VerticalImage_IconImage = 2034
	}
}
