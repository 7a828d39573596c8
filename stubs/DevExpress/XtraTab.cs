// Stand-in for the DevExpress WinForms controls (DevExpress.XtraTab): a TabControl whose
// SelectedTabPage switches the page.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraTab
{
    public class XtraTabPage : TabPage
    {
    }

    public class XtraTabControl : TabControl, ISupportInitialize
    {
        private XtraTabPage pending;

        /// <summary>A page set before it is added (as the Designer does) is selected on EndInit.</summary>
        public XtraTabPage SelectedTabPage
        {
            get { return SelectedTab as XtraTabPage; }
            set
            {
                if (TabPages.Contains(value))
                {
                    SelectedTab = value;
                    pending = null;
                }
                else
                {
                    pending = value;
                }
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            if (pending != null)
            {
                SelectedTabPage = pending;
            }
        }
    }
}
