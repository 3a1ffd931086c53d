/*
 * Holds the text and opacity of three barrage slots for an ad and fills them from a rotating list.
 * UpdateBarrage(index) moves the head of vBarrages into slot 0, 1 or 2 and appends it back at the
 * tail, so repeated calls cycle through every entry. The slot strings and opacities are written
 * through the base class's Set helper, while vBarrages is a plain auto-property.
 */
using BelvaTra.UI;
using System;
using System.Collections.Generic;

namespace Zenterix.HomePageEx2.Advertise.Model
{
    public class AdvBarrageModel : ViewModelBase
    {
        /// <summary>
        /// Must be assigned before UpdateBarrage is called, and each call reorders this list in
        /// place.
        /// </summary>
        public List<string> vBarrages { get; set; }
        public string sBarrage0
        {
            get { return _sBarrage0; }
            set { Set(() => sBarrage0, ref _sBarrage0, value); }
        }
        private string _sBarrage0 = "";
        public string sBarrage1
        {
            get { return _sBarrage1; }
            set { Set(() => sBarrage1, ref _sBarrage1, value); }
        }
        private string _sBarrage1 = "";
        public string sBarrage2
        {
            get { return _sBarrage2; }
            set { Set(() => sBarrage2, ref _sBarrage2, value); }
        }
        private string _sBarrage2 = "";
        public double dOpacity0
        {
            get { return _dOpacity0; }
            set { Set(() => dOpacity0, ref _dOpacity0, value); }
        }
        /// <summary>
        /// All three opacities start fully opaque, and nothing in this class changes them.
        /// </summary>
        private double _dOpacity0 = 1.0;
        public double dOpacity1
        {
            get { return _dOpacity1; }
            set { Set(() => dOpacity1, ref _dOpacity1, value); }
        }
        private double _dOpacity1 = 1.0;
        public double dOpacity2
        {
            get { return _dOpacity2; }
            set { Set(() => dOpacity2, ref _dOpacity2, value); }
        }
        private double _dOpacity2 = 1.0;
        /// <summary>
        /// Example: with [a, b, c], UpdateBarrage(0) shows a and leaves [b, c, a]; UpdateBarrage(1)
        /// then shows b and leaves [c, a, b]. An index other than 0 to 2 changes nothing.
        /// </summary>
        public void UpdateBarrage(int index)
        {
            try
            {
                // A null or empty list is logged, and the slots keep their current text.
                if (vBarrages == null || vBarrages.Count <= 0)
                {
                    LogHelper.AdvLogError("", $"广告的barrage为空！", 2);
                    return;
                }

                if (index == 0)
                {
                    sBarrage0 = vBarrages[0];
                    vBarrages.RemoveAt(0);
                    vBarrages.Add(sBarrage0);
                }
                else if (index == 1)
                {
                    sBarrage1 = vBarrages[0];
                    vBarrages.RemoveAt(0);
                    vBarrages.Add(sBarrage1);
                }
                else if (index == 2)
                {
                    sBarrage2 = vBarrages[0];
                    vBarrages.RemoveAt(0);
                    vBarrages.Add(sBarrage2);
                }
            }
            catch (Exception e)
            {
                LogHelper.AdvLogError("", $"{e.ToString()}", 2);
            }
        }
    }
}
