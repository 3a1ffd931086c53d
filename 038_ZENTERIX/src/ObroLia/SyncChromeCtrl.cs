using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace ObroLia
{
    public class SyncChromeCtrl : UserControl
    {
    }
}
