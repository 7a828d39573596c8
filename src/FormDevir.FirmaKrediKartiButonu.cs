/*
 * Runs the company credit card transfer for the chosen company into a new company. It checks the
 * three inputs in turn, looks up both companies by code, and then picks a same-database or
 * cross-database transfer method from their database settings. The file also holds a confirmed
 * button that starts a background worker, a list box that shows its selected item in a memo, and
 * the form's dispose logic.
 */
using ErpEntityLibrary;
using Kutuphanem;
using System;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using System.Data.Entity;
using System.Drawing;

namespace Quantum_Erp_Devir
{
    public partial class FormDevir : DevExpress.XtraEditors.XtraForm
    {
        private void simpleButtonFirmaKrediKartıDevri_Click(object sender, EventArgs e)
        {

            // The checks run in order and only the first empty input shows a message, so the later
            // inputs are not checked until it is filled.
            if (gridLookUpEditAktifSirket.EditValue == null)
            {
                FormMesaj.ShowBox("Devir Edilecek Şirketi Seçiniz!", "Seçim Hatası!", 999, FormMesaj.MesajTuru.Hata);
            }
            else if (textEditYeniSirketNo.Text == "")
            {
                FormMesaj.ShowBox("Yeni Şirketi Dönemini Seçiniz!", "Seçim Hatası!", 999, FormMesaj.MesajTuru.Hata);
            }
            else if (textEditYil.Text == "")
            {
                FormMesaj.ShowBox("Yeni Şirketi Yılını Seçiniz!", "Seçim Hatası!", 999, FormMesaj.MesajTuru.Hata);
            }
            else
            {
                using (Erp_EntitiyEntities db = new Erp_EntitiyEntities())
                {

                    // The lookup's edit value is matched against SirketKodu, so it has to hold the
                    // old company's code.
                    var deviredileceksirket = gridLookUpEditAktifSirket.EditValue.ToString();
                    var yenisirketkodu = textEditYeniSirketNo.Text;
                    var YeniSirket = db.Sirketler.Where(sir => sir.SirketKodu == yenisirketkodu).FirstOrDefault();
                    var EskiSirket = db.Sirketler.Where(sir => sir.SirketKodu == deviredileceksirket).FirstOrDefault();
                    // When no company matches the new company code, the click ends with no copy
                    // and an error message.
                    if (YeniSirket != null)
                    {
                        // The same-database path runs when the new company has no separate
                        // database, or when both have separate databases with equal DatabaseAdi.
                        // For example, new "A" and old "A" stay together, while new "A" and old
                        // "B" use the Db variant.
                        if (YeniSirket.DatabaseAyri == true)
                        {
                            if (EskiSirket.DatabaseAyri == true)
                            {
                                if (YeniSirket.DatabaseAdi == EskiSirket.DatabaseAdi)
                                {
                                    FirmaKrediKartiDevir();
                                }
                                else
                                {
                                    FirmaKrediKartiDevirDb();
                                }
                            }
                            else //Eğer 2 şirket aynı Db de değil ise
                            {
                                FirmaKrediKartiDevirDb();
                            }
                        }
                        else
                        {
                            FirmaKrediKartiDevir();
                        }
                    }
                    else
                    {
                        FormMesaj.ShowBox("Yeni Şirket Bulunamadı: " + yenisirketkodu, "Devir Hatası!", 999, FormMesaj.MesajTuru.Hata);
                    }

                }
            }
        }





        private void simpleButton1_Click_1(object sender, EventArgs e)
        {
            string cevap = FormMesaj.ShowBox("Dikkat Bu İşlem Hatalı Bir Db De Çalıştırılamamalı !", "Dikkat!", 99999, Color.Red, "Sil", "Vazgeç", FormMesaj.MesajTuru.Soru);
            // "1" is the answer for the first button, "Sil", so "Vazgeç" or closing the box does
            // nothing.
            if (cevap == "1")
            {
                // RunWorkerAsync throws if the worker is still busy from an earlier click.
                BackgroundworkerYedekleGeriYukle3.RunWorkerAsync();
            }
        }

        private void listBoxControl1_SelectedIndexChanged(object sender, EventArgs e)
        {

            // With no selection, the null-conditional sets the memo text to null.
            memoEdit1.Text = listBoxControl1.SelectedItem?.ToString();
        }

        /// <summary>
        /// Disposes the designer's component container only on explicit disposal, then defers to
        /// the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
