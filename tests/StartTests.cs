// The start, and the wizard buttons, the log, the saved settings and Kapat.
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using Xunit;

namespace Quantum_Erp_Devir.Tests
{
    /// <summary>
    /// Tests for the start page: the company list and saved settings, the wizard's tab buttons, and
    /// the log-to-memo link.
    /// </summary>
    public class StartTests
    {
        [Fact]
        public void LoadFillsCompanyListAndBringsBackTheSettingsTypedBeforeKapat()
        {
            // A fresh company code gives the lookup a known row, and the finally block deletes it
            // even if an assertion fails.
            string kod = FormHost.YeniKod();
            FormHost.Sql("INSERT INTO Sirketler (SirketKodu, Adi, `Yıl`) VALUES (@p0, 'Deneme', 2025)", kod);
            try
            {
                using (FormHost host = new FormHost())
                {
                    host.Text("textEditYeniSirketNo", "Y" + kod);
                    host.Text("textEditYil", "2031");
                    // Checked is set inside host.Ui because the control belongs to the form's
                    // thread.
                    host.Ui(() => host.Get<CheckEdit>("checkEditFarkliDbOlacak").Checked = true);
                    host.Click("simpleButtonKapat");
                    // The first form must be fully disposed before a second one is opened, since
                    // the second is expected to show the values typed here; the wait gives up
                    // after 10 seconds.
                    Assert.True(System.Threading.SpinWait.SpinUntil(() => host.Form.IsDisposed, 10000));
                }
                using (FormHost host = new FormHost())
                {
                    GridLookUpEdit lookup = host.Get<GridLookUpEdit>("gridLookUpEditAktifSirket");
                    List<string> kodlar = null;
                    host.Ui(() =>
                    {
                        // The lookup's data source is read as a DataTable, and the codes are
                        // collected on the form's thread before being checked here.
                        kodlar = ((DataTable)lookup.Properties.DataSource).Rows.Cast<DataRow>().Select(r => (string)r["SirketKodu"]).ToList();
                        lookup.EditValue = kod;
                    });
                    Assert.Contains(kod, kodlar);
                    Assert.Equal(kod, lookup.EditValue);
                    Assert.Equal("Y" + kod, host.Get<Control>("textEditYeniSirketNo").Text);
                    Assert.Equal("2031", host.Get<Control>("textEditYil").Text);
                    Assert.True(host.Get<CheckEdit>("checkEditFarkliDbOlacak").Checked);
                    // The report of the freshly opened form is expected to name the ErpDevir
                    // database.
                    Assert.Contains("Database: ErpDevir", host.Rapor());
                }
            }
            finally
            {
                FormHost.Sql("DELETE FROM Sirketler WHERE SirketKodu = @p0", kod);
            }
        }

        [Fact]
        public void IleriButtonsSwitchTabsAndAClickedLogLineShowsInTheMemo()
        {
            using (FormHost host = new FormHost())
            {
                XtraTabControl tabs = host.Get<XtraTabControl>("xtraTabControl1");
                // Each button is paired by index with the tab page it should select; the fifth
                // button is named simpleButton5.
                string[] butonlar = { "simpleButtonIleri1", "simpleButtonIleri2", "simpleButtonIleri3", "simpleButtonIleri4", "simpleButton5" };
                string[] sayfalar = { "xtraTabPage1", "xtraTabPage2", "xtraTabPage3", "xtraTabPage4", "xtraTabPage5" };
                for (int i = 0; i < butonlar.Length; i++)
                {
                    host.Ui(() => host.Get<Button>(butonlar[i]).PerformClick());
                    Assert.Same(host.Get<XtraTabPage>(sayfalar[i]), tabs.SelectedTabPage);
                }
                // Selecting the first log line should copy its text into memoEdit1.
                host.Ui(() => host.Get<ListBox>("listBoxControl1").SelectedIndex = 0);
                Assert.Equal("SQL Sunucu: localhost", host.Get<Control>("memoEdit1").Text);
            }
        }
    }
}
