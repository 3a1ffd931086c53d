/*
 * Media ad template ids, with None as -1. The *_Test ids use their own explicit values.
 */
namespace Zenterix.ChatView.ViewModel
{
    public enum MediaAdvTemplate : int
    {
        None = -1,
        Media_SmallImage_Test = 20231123,
        Media_Image_Test = 20231124,
        Image_SmallImage_Test = 20231125,
        VerticalMedia_IconImage_Test = 2029,
        VerticalImage_IconImage_Test = 2030,
        Media_SmallImage = 2022,
        Media_Image = 2023,
        /// <summary>
        /// Implicit, so 2024.
        /// </summary>
        Image_SmallImage,
        /// <summary>
        /// Set to 2029, the same value as VerticalMedia_IconImage_Test. The members after it count
        /// on: VerticalImage_IconImage 2030, then the four PreRoll templates 2031-2034.
        /// </summary>
        VerticalMedia_IconImage = 2029,
        VerticalImage_IconImage,
        PreRoll_Media_SmallImage,
        PreRoll_Image_SmallImage,
        PreRoll_VerticalMedia_IconImage,
        PreRoll_VerticalImage_IconImage
    }
}
