/*
 * Copies the open promissory notes of one company from a source database into a new company in a
 * target database. Both entity contexts get their connection strings rewritten so that the catalog
 * points at the database names typed on the form. Notes in status codes 0 through 7 are read from
 * the source, copied field by field with the new company number, and added to the target. A single
 * save at the end writes them all. Errors on a single note are logged and skipped, while any other
 * error is logged and rethrown.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using DevExpress.XtraEditors;
using ErpEntityLibrary;
using Kutuphanem;

namespace Quantum_Erp_Devir
{
    public partial class FormDevir : XtraForm
    {
        /// <summary>
        /// Must run on the form's own thread state: it reads editor values directly and reports
        /// progress through ListeyeEkle.
        /// </summary>
        private void SenetDevirDb()
        {
            //Senetler 
            try
            {
                // The lookup's EditValue is the source company code used to filter notes; a null
                // value throws here and lands in the outer catch.
                string deviredileceksirket = gridLookUpEditAktifSirket.EditValue.ToString(),
                    yenisirketno = (textEditYeniSirketNo.Text);

                int yil = DateTime.Now.Year;
                // If the year box is empty or not a whole number, Convert throws, the error is
                // swallowed, and the current calendar year stays in use.
                try
                {
                    yil = Convert.ToInt32(textEditYil.Text);
                }
                catch
                {
                }
                // This context is pointed at the new database named in
                // textEditYeniDatabaseAdi, and the copied notes are added to it below.
                using Erp_EntitiyEntities erphedef = new Erp_EntitiyEntities();
                string sCon = erphedef.Database.Connection.ConnectionString;
                // The pattern matches only the catalog name after the keyword, and the match is
                // case-sensitive, so both the lowercase and capitalized spellings are replaced.
                // For example, "Initial Catalog=ErpOld;" becomes "Initial Catalog=ErpNew;" because
                // \w+ stops at the semicolon.
                Regex regexs = new Regex(@"(?<=initial catalog=)\w+");
                Regex re = new Regex(@"(?<=Initial Catalog=)\w+");
                string sNewKey1 = regexs.Replace(sCon, textEditYeniDatabaseAdi.Text);
                sNewKey1 = re.Replace(sNewKey1, textEditYeniDatabaseAdi.Text);//le bir key oluşturulda yenikey e yaz.
                // The string is swapped before the context runs any query, so every later read and
                // write uses the new catalog.
                erphedef.Database.Connection.ConnectionString = sNewKey1;

                using Erp_EntitiyEntities erpkaynak = new Erp_EntitiyEntities();
                string sCons = erpkaynak.Database.Connection.ConnectionString;
                Regex regex = new Regex(@"(?<=initial catalog=)\w+");
                Regex res = new Regex(@"(?<=Initial Catalog=)\w+");
                // The source context is redirected the same way, to the database named in
                // textBoxsqldatabase.
                string sNewKeys = regex.Replace(sCons, textBoxsqldatabase.Text);
                sNewKeys = res.Replace(sNewKeys, textBoxsqldatabase.Text);//le bir key oluşturulda yenikey e yaz.
                erpkaynak.Database.Connection.ConnectionString = sNewKeys;

                using (Erp_EntitiyEntities entho = new Erp_EntitiyEntities())
                {
                    DateTime yilbasi2 = tarihsaatisle.belirli_YilinYilBasi_tarihi(yil);
                    short[] durumkodlari = new short[] { 0, 1, 2, 3, 4, 5, 6,7 };
                    // Only notes whose status is one of these eight codes and that belong to the
                    // selected company are carried over; others stay behind.
                    var senetlerListesi = erpkaynak.Senetler.Where(c => c.SirketKodu == deviredileceksirket && (durumkodlari.Contains(c.Durumu.Value)));

                    int sayisenet = 0;
                    foreach (var senet in senetlerListesi)
                    {
                        try
                        {
                            // A fresh entity is built so that the target database assigns its own
                            // keys; the source's identity is not copied.
                            Senetler yenisenet = new Senetler();
                            yenisenet.Tur = senet.Tur;
                            yenisenet.No = senet.No;
                            // Every copied note is moved under the new company number, while all
                            // other values keep their source values.
                            yenisenet.SirketKodu = yenisirketno;
                            yenisenet.Ozelkod = senet.Ozelkod;
                            yenisenet.Vade = senet.Vade;
                            yenisenet.Tutar = senet.Tutar;
                            yenisenet.DovizTutari = senet.DovizTutari;
                            yenisenet.DovizTuru = senet.DovizTuru;
                            yenisenet.BorcluAdi = senet.BorcluAdi;
                            yenisenet.BorcluVergiNoTckNo = senet.BorcluVergiNoTckNo;
                            yenisenet.SeriNo = senet.SeriNo;
                            yenisenet.Aciklama = senet.Aciklama;
                            yenisenet.Durumu = senet.Durumu;
                            yenisenet.Ciro = senet.Ciro;
                            yenisenet.OdemeYeri = senet.OdemeYeri;
                            yenisenet.Kefil1 = senet.Kefil1;
                            yenisenet.Kefil2 = senet.Kefil2;
                            yenisenet.Pul = senet.Pul;
                            yenisenet.Resim = senet.Resim;
                            yenisenet.ParcaliTahsilati = senet.ParcaliTahsilati;
                            // A failure on any of these optional links is ignored, and the note is
                            // still copied without that value.
                            try
                            {
                                yenisenet.ZimmetAciklamasi = senet.ZimmetAciklamasi;
                                yenisenet.ZimmetPlasiyerId = senet.ZimmetPlasiyerId;
                            }
                            catch
                            {
                            }
                            try
                            {
                                yenisenet.VerenCariId = senet.VerenCariId;
                            }
                            catch
                            {
                            }
                            try
                            {
                                yenisenet.TahsileCikilanBankaHesapId = senet.TahsileCikilanBankaHesapId;
                            }
                            catch
                            {
                            }
                            try
                            {
                                yenisenet.VerilenCariId = senet.VerilenCariId;
                            }
                            catch
                            {
                            }
                            yenisenet.ProjeId = senet.ProjeId;
                            yenisenet.EkleyenKullaniciAdiSoyadi = senet.EkleyenKullaniciAdiSoyadi;
                            yenisenet.EkleyenKullaniciId = senet.EkleyenKullaniciId;
                            yenisenet.EklemeZamani = senet.EklemeZamani;
                            yenisenet.DuzeltenKullaniciAdiSoyadi = senet.DuzeltenKullaniciAdiSoyadi;
                            yenisenet.DuzeltenKullaniciId = senet.DuzeltenKullaniciId;
                            yenisenet.DuzeltmeZamani = senet.DuzeltmeZamani;
                            yenisenet.DisProgramFizikselKod = senet.DisProgramFizikselKod;
                            // Adding only stages the note in the target context; nothing is
                            // written until SaveChanges below.
                            erphedef.Senetler.Add(yenisenet);
                            sayisenet++;
                        }
                        catch (Exception hata)
                        {
                            // A failing note is logged with its number and left out, and the loop
                            // goes on with the next one.
                            ListeyeEkle(senet.No + " Numaralı Senet Devri Hata Oluştu !" + hata.ToString());
                        }
                    }
                    // One save commits every staged note together. If it throws, the outer catch
                    // reports the error and the success count below is never logged.
                    erphedef.SaveChanges();
                    ListeyeEkle(sayisenet.ToString() + " Adet Senet Yeni Şirkete Devir Edildi.");
                }
                //Senetler

            }
            catch (Exception ex)
            {
                // Logged, and handed on to the worker, whose Completed handler shows the error
                // instead of the success message.
                ListeyeEkle("Senet Devri Hata Oluştu !" + ex.ToString());
                // Rethrowing lets the caller see the failure after it has been logged.
                throw;
            }
        }
    }
}
