/*
 * Bindable questionnaire option holding a reason text and a selected flag; both setters go through
 * the base class's Set helper.
 */
using BelvaTra.UI;

namespace Zenterix.Advertise.WeChatGame.Model
{
    public class QuestionnaireModel : ViewModelBase
    {
        public QuestionnaireModel(bool belected, string Reason)
        {
            // Each two-argument instance takes the next number from a static counter that starts
            // at 0; the parameterless constructor leaves iIndex at 0.
            _iIndex = staIndex++;
            bSelected = belected;
            sReason = Reason;
        }
        public QuestionnaireModel()
        {

        }

        private readonly int _iIndex;

        public int iIndex
        {
            get { return _iIndex; }
        }

        private bool _bSelected;

        public bool bSelected
        {
            get { return _bSelected; }
            set { Set(ref _bSelected, value); }
        }

        private string _sReason = "";
        public string sReason
        {
            get { return _sReason; }
            set { Set(ref _sReason, value); }
        }

        static int staIndex = 0;
    }
}
