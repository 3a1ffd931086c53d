using System.Linq;
using System.Windows.Controls;
using BelvaTra.LoginAgent.ViewModel;

namespace BelvaTra.LoginAgent.UI
{
    /// <summary>
    /// The phone number input: the country code ("+086" for China, from CountryCodeList) and the
    /// number.
    /// </summary>
    public class MobileControl : UserControl
    {
        private readonly ComboBox m_codeBox = new ComboBox();
        private readonly TextBox m_mobileBox = new TextBox();

        public MobileControl()
        {
            // Entries read "name# #+code"; the box shows the name and gives the code.
            m_codeBox.ItemsSource = CountryCodeList.Data.Select(s => s.Split(new[] { "# #" }, System.StringSplitOptions.None)).ToList();
            m_codeBox.DisplayMemberPath = "[0]";
            m_codeBox.SelectedValuePath = "[1]";
            m_codeBox.SelectedIndex = 0;
            var panel = new DockPanel();
            panel.Children.Add(m_codeBox);
            panel.Children.Add(m_mobileBox);
            Content = panel;
        }

        public string sCodeText => m_codeBox.SelectedValue as string ?? "+086";

        public string sMobileText
        {
            get { return m_mobileBox.Text; }
            set { m_mobileBox.Text = value; }
        }
    }
}
