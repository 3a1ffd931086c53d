/*
 * Internal enum with two values, Female = 0 and Male = 1, that selects a speaking-animation image.
 */
using System.Windows;
using System.Windows.Controls;

namespace Zenterix.JiaoyouPage.LocalUI
{
    enum SpeakImageType
    {
        Female = 0, // 女声说话动图
        Male,  // 男生说话动图
    }
}
