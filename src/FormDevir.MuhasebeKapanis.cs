/*
 * Builds a year-end closing voucher for the selected company. It points an Entity Framework
 * context at the database named in the SQL database text box and sums each account's debit minus
 * credit over its non-closing lines. It then writes one header voucher plus one offsetting line
 * per account with a nonzero balance. The header is saved first so its Id exists for the lines,
 * which a second SaveChanges writes together with the header total. Progress goes to
 * backgroundWorkerMuhasebeKapanisFisi, one step per account.
 */
using ErpEntityLibrary;
using Kutuphanem;
using System;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Quantum_Erp_Devir
{
    public partial class FormDevir : DevExpress.XtraEditors.XtraForm
    {
        #region Muhasebe Fisi Olusturma
        void MuhasebeKapanisFisiOlustur()
        {
            int tlkuru = 1;
            string deviredileceksirket = gridLookUpEditAktifSirket.EditValue.ToString();
            string yenisirketkodu = deviredileceksirket;
            // The current year stays in place when the active company's year cannot be converted,
            // since the catch below swallows the conversion error.
            int kapanisyili = DateTime.Now.Year;
            try
            {
                kapanisyili = Convert.ToInt32(FormMenu.AktifSirket.Yıl);
            }
            catch (Exception)
            {
            }
            using Erp_EntitiyEntities erpkaynak = new Erp_EntitiyEntities();
            string constr = erpkaynak.Database.Connection.ConnectionString;
            // Two patterns cover the lowercase and capitalised spellings of the key, so the
            // catalog is swapped whichever form the connection string uses; \w+ replaces only the
            // letters, digits and underscores of the old name.
            Regex regexcs = new Regex(@"(?<=initial catalog=)\w+");
            Regex regexvb = new Regex(@"(?<=Initial Catalog=)\w+");
            string tmp = regexcs.Replace(constr, textBoxsqldatabase.Text);
            tmp = regexvb.Replace(tmp, textBoxsqldatabase.Text);
            erpkaynak.Database.Connection.ConnectionString = tmp;

            using (Erp_EntitiyEntities db = new Erp_EntitiyEntities())
            {
                var yilsonu = tarihsaatisle.belirli_YilinYilSonu_tarihi(kapanisyili);
                // Per account, lines of the same company that are not closing entries are grouped
                // by account and summed as Borc minus Alacak, so a positive result is a debit
                // surplus; DefaultIfEmpty keeps accounts that have no lines in the result.
                var sonuc = from muhasebe in erpkaynak.MuhasebeHesapPlani
                            from hareket in erpkaynak.MuhasebeFisDetaylari.Where(har => har.HesapId == muhasebe.Id && har.Turu != (int)MuhasebeKaydiTuru.KapanisKaydi && har.SirketKodu == deviredileceksirket).DefaultIfEmpty().GroupBy(har => har.HesapId)
                            where muhasebe.SirketKodu == deviredileceksirket
                            select new { muhasebe.Adi, muhasebe.Kod, muhasebe.Id, Bakiye = hareket.Sum(har => har.Borc - har.Alacak) };
                EmptyDelegate delUpdateUICheck = delegate ()
                {

                    backgroundWorkerMuhasebeKapanisFisi.ReportProgress(0);
                };
                // Invoke runs the zero-progress report on the UI thread before any account is
                // handled.
                Invoke(delUpdateUICheck);

                var fis = new MuhasebeFisleri();
                // Reads the next closing-voucher number for the target database, then advances the
                // counter so the next voucher gets a new number.
                fis.No = Erp.YeniKayitNumarasiGetir(Erp.Modul.Muhasebe, (int)Erp.EntityKayitTipi.KapanisFisi, textBoxsqldatabase.Text);
                Erp.YeniKayitNumaraArtir(Erp.Modul.Muhasebe, (int)Erp.EntityKayitTipi.KapanisFisi, textBoxsqldatabase.Text);
                fis.Aciklama = yilsonu.ToLongDateString() + " Tarihli Kapanış Fişi";
                fis.BelgeNo = "";
                // The department comes from the database the voucher is written to; without one
                // there, the voucher gets none.
                fis.BolumKodu = erpkaynak.Bolumler.FirstOrDefault(f => f.SirketKodu == yenisirketkodu)?.BolumKodu;
                fis.Tutar = 0;
                fis.Durumu = 0;
                fis.Ozelkod = "Kapanış Kaydı";
                fis.SirketKodu = yenisirketkodu;
                fis.Tarih = yilsonu;
                fis.Turu = (short)MuhasebeKaydiTuru.KapanisKaydi;
                fis.KayitTarihi = DateTime.Now;
                fis.Kaydeden = FormMenu.AktifKullanici.AdiSoyadi;
                fis.EdefterBelgeYok = true;
                fis.EdefterOdemeKaydiDegil = true;
                erpkaynak.MuhasebeFisleri.Add(fis);
                // Saving the header here assigns fis.Id, which each detail line copies into FisId
                // below.
                erpkaynak.SaveChanges();
                var sayac = 0;
                decimal borcalacakTutar = 0;
                int sayac2 = 0;
                foreach (var muhasebe in sonuc)
                {
                    try
                    {
                        decimal bakiye = 0;
                        try
                        {
                            // An account whose sum cannot be converted keeps a balance of zero and
                            // gets no line.
                            bakiye = Convert.ToDecimal(muhasebe.Bakiye);
                        }
                        catch (Exception)
                        {
                        }
                        if (bakiye != 0)
                        {
                            // The target account is matched first by Id and then by code; if
                            // neither matches, reading gidenhesap.Id throws and the outer catch
                            // skips that account.
                            var gidenhesap = erpkaynak.MuhasebeHesapPlani.FirstOrDefault(c => c.Id == muhasebe.Id && c.SirketKodu == yenisirketkodu);
                            if (gidenhesap == null)
                            {
                                gidenhesap = erpkaynak.MuhasebeHesapPlani.FirstOrDefault(c => c.Kod == muhasebe.Kod && c.SirketKodu == yenisirketkodu);
                            }

                            var fisdetay = new MuhasebeFisDetaylari();
                            fisdetay.HesapId = gidenhesap.Id;
                            fisdetay.SirketKodu = fis.SirketKodu;
                            fisdetay.BolumKodu = fis.BolumKodu;
                            fisdetay.Turu = fis.Turu;
                            fisdetay.Tarih = fis.Tarih;
                            fisdetay.KaynakBelgeTuru = 11;
                            fisdetay.KaynakBelgeReferans = -1;
                            fisdetay.KayitTarihi = DateTime.Now;
                            fisdetay.KayıtEden = FormMenu.AktifKullanici.AdiSoyadi;
                            fisdetay.Durumu = fis.Durumu;
                            fisdetay.MasrafMerkeziId = 0;
                            fisdetay.ProjeKoduId = 0;
                            fisdetay.FisId = fis.Id;
                            fisdetay.Aciklama = fis.Aciklama;
                            // Each line reverses the balance: Borc 500 and Alacak 200 give 300,
                            // booked as Alacak 300, while a balance of -300 becomes Borc 300,
                            // which brings the account to zero.
                            if (bakiye > 0)
                            {
                                fisdetay.GirisCikisKodu = (int)Erp.EntityBankaGirisCikisKodu.Giris;
                                fisdetay.Alacak = bakiye;
                                fisdetay.Borc = 0;
                            }
                            else
                            {
                                fisdetay.GirisCikisKodu = (int)Erp.EntityBankaGirisCikisKodu.Cikis;
                                fisdetay.Borc = bakiye * -1;
                                fisdetay.Alacak = 0;
                            }

                            // Only one side is nonzero, so Tutar is the absolute balance; it is
                            // also the TL currency amount at the fixed rate tlkuru of 1.
                            fisdetay.Tutar = fisdetay.Borc + fisdetay.Alacak;
                            fisdetay.DovizTuru = (int)DovizTipi.TL;
                            fisdetay.DovizTutari = fisdetay.Tutar;
                            fisdetay.DovizKuru = tlkuru;
                            // Gives the same entry/exit code as the branch above, now derived from
                            // which side holds the amount.
                            if (fisdetay.Borc > 0)
                            {
                                fisdetay.GirisCikisKodu = (int)Erp.EntityBankaGirisCikisKodu.Cikis;
                            }
                            else if (fisdetay.Alacak > 0)
                            {
                                fisdetay.GirisCikisKodu = (int)Erp.EntityBankaGirisCikisKodu.Giris;
                            }
                            erpkaynak.MuhasebeFisDetaylari.Add(fisdetay);
                            borcalacakTutar += fisdetay.Tutar.Value;
                        }
                        // The counters advance for every account, skipped zero balances included,
                        // so the progress value counts accounts processed, not lines written.
                        sayac2++;
                        sayac++;
                        backgroundWorkerMuhasebeKapanisFisi.ReportProgress(sayac);
                    }
                    catch (Exception)
                    {
                    }



                }
                // The header total adds every line amount, debits and credits alike; this
                // SaveChanges writes all detail lines and the updated total at once.
                fis.Tutar = borcalacakTutar;
                erpkaynak.SaveChanges();

            }

        }
        #endregion
    }
}
