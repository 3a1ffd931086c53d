/*
 * Holds the bindable state for a bet tip: which icon to show, whether the recharge button is
 * visible and the note text. Each setter passes its backing field to the base class's Set.
 */
using BelvaTra.UI;
using System.Windows;

namespace Zenterix.ExtraBoxs.Module.GambleView.ViewModel
{
    public class BetTipViewModel : ViewModelBase
    {
        /// <summary>
        /// Tip is used for informational and failure results and Success for a successful bet, as
        /// OnBetAction picks them.
        /// </summary>
        public enum BetTipIcon
        {
            Tip,
            Success
        }

        private BetTipIcon _tipIconType;
        public BetTipIcon TipIconType
        {
            set
            {
                Set<BetTipIcon>(ref _tipIconType, value);
            }
            get
            {
                return this._tipIconType;
            }
        }

        /// <summary>
        /// The recharge button starts hidden until a caller sets this property.
        /// </summary>
        private Visibility _showRechargeButton = Visibility.Collapsed;
        public Visibility ShowRechargeButton
        {
            set
            {
                Set<Visibility>(ref _showRechargeButton, value);
            }
            get
            {
                return this._showRechargeButton;
            }
        }

        private string _sBetNote = string.Empty;
        public string sBetNote
        {
            set
            {
                Set<string>(ref _sBetNote, value);
            }
            get
            {
                return _sBetNote;
            }
        }
    }
}
