// Job 0 (the start) and job 20 (the wizard buttons, the log, the saved settings).
using System.Linq;
using Xunit;

namespace Quantum_Erp_Devir.Tests
{
    public class StartTests
    {
        [Fact]
        public void LoadFillsCompanyListAndBringsBackSavedSettings()
        {
            string kod = FormHost.YeniKod();
            FormHost.Sql("INSERT INTO Sirketler (SirketKodu, Adi, `Yıl`) VALUES (@p0, 'Deneme', 2025)", kod);
            Kutuphanem.regeditislem.reg_yaz(@"Software\Evrorel\ErpEntity", "DevirYeniSirket", "Y" + kod);
            Kutuphanem.regeditislem.reg_yaz(@"Software\Evrorel\ErpEntity", "DevirYil", "2026");
            try
            {
                using (FormHost host = new FormHost())
                {
                    var lookup = host.Get<DevExpress.XtraEditors.GridLookUpEdit>("gridLookUpEditAktifSirket");
                    object satirlar = null;
                    host.Ui(() =>
                    {
                        satirlar = ((System.Data.DataTable)lookup.Properties.DataSource).Rows.Cast<System.Data.DataRow>().Select(r => (string)r["SirketKodu"]).ToList();
                        lookup.EditValue = kod;
                    });
                    Assert.Contains(kod, (System.Collections.Generic.List<string>)satirlar);
                    Assert.Equal(kod, lookup.EditValue);
                    Assert.Equal("Y" + kod, host.Get<System.Windows.Forms.Control>("textEditYeniSirketNo").Text);
                    Assert.Equal("2026", host.Get<System.Windows.Forms.Control>("textEditYil").Text);
                    Assert.Contains("Database: ErpDevir", host.Rapor());
                }
            }
            finally
            {
                FormHost.Sql("DELETE FROM Sirketler WHERE SirketKodu = @p0", kod);
            }
        }
    }
}
