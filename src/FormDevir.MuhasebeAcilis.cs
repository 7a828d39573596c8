/*
 * Carries account balances from one company into a new company as a single opening accounting
 * voucher. The query totals debit minus credit for each account of the source company. A voucher
 * header for the target company is created and saved, then one detail line is added for each
 * nonzero balance, on the matching account in the target company. Progress goes to
 * backgroundWorkerMuhasebeAcilisFisi and per-account failures go to the list through ListeyeEkle,
 * so one failing account does not stop the rest.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ErpEntityLibrary;
using Kutuphanem;
using System.Data.SqlClient;
using System.Data.Entity;

namespace Quantum_Erp_Devir
{
    public partial class FormDevir : DevExpress.XtraEditors.XtraForm
    {
       
        #region MUHASEBE
        void MuhasebeAcilisFisiDevir()
        {
            // Every line is written in TL, so the rate stays 1 and the currency amount equals the
            // TL amount.
            int tlkuru = 1;

            var deviredileceksirket = gridLookUpEditAktifSirket.EditValue.ToString();

            var yenisirketkodu = textEditYeniSirketNo.Text;

            // If textEditYil does not hold an integer, the conversion throws, the empty catch
            // swallows it and the current year is kept.
            int secilenmaliyil = DateTime.Now.Year;
            try
            {
                secilenmaliyil = Convert.ToInt32(textEditYil.Text);
            }
            catch { }
           

            using (Erp_EntitiyEntities erp = new Erp_EntitiyEntities())
            {
                EmptyDelegate metod = new EmptyDelegate(GridAyarKaydet);
                DateTime yilbasi = tarihsaatisle.belirli_YilinYilBasi_tarihi(secilenmaliyil);

                // Left-joins the source company's accounts with their detail rows, leaving out
                // closing entries and rows without an account, and groups them by account Id with
                // Bakiye as the sum of Borc minus Alacak. Accounts with no rows come through with
                // a null detail and share one group whose balance is null, which converts to 0
                // below and gets no line. Groups with a null Kod are dropped.
                var sonuc = erp.MuhasebeHesapPlani
                  .GroupJoin(erp.MuhasebeFisDetaylari.Where(har =>
                      har.HesapId != null &&
                      har.Turu != (int)MuhasebeKaydiTuru.KapanisKaydi &&
                      har.SirketKodu == deviredileceksirket),
                      muhasebe => muhasebe.Id,
                      hareket => hareket.HesapId,
                      (muhasebe, hareket) => new { muhasebe, hareket })
                  .SelectMany(
                      muhasebeHareket => muhasebeHareket.hareket.DefaultIfEmpty(),
                      (_, detay) => new { _.muhasebe, detay })
                  .Where(_ => _.muhasebe.SirketKodu == deviredileceksirket)
                  .GroupBy(_ => _.detay.HesapId)
                  .Select(gruplanmis => new
                  {
                      Adi = gruplanmis.Select(_ => _.muhasebe.Adi).FirstOrDefault(),
                      Kod = gruplanmis.Select(_ => _.muhasebe.Kod).FirstOrDefault(),
                      Id = gruplanmis.Select(_ => _.muhasebe.Id).FirstOrDefault(),
                      Bakiye = gruplanmis.Select(_ => _.detay.Borc - _.detay.Alacak).Sum(),
                  })
                  .Where(_ => _.Kod != null);

                // The flag is set before Invoke runs GridAyarKaydet on the form's thread.
                degerhesaplaniyor = true;
                Invoke(metod);
                ErpEntityLibrary.MuhasebeFisleri acilisfisi = new ErpEntityLibrary.MuhasebeFisleri();
                try
                {
                    // The number comes from the counter for the accounting module and voucher type
                    // 90 in the new database. If either reading or advancing the counter throws,
                    // the fixed number below is used, even when reading had already succeeded.
                    acilisfisi.No = Erp.YeniKayitNumarasiGetir(Erp.Modul.Muhasebe, 90, textEditYeniDatabaseAdi.Text);
                    Erp.YeniKayitNumaraArtir(Erp.Modul.Muhasebe, 90, textEditYeniDatabaseAdi.Text);
                }
                catch
                {
                    acilisfisi.No = "AÇILIŞ";
                }
                // ToLongDateString follows the current culture, so the wording of the date depends
                // on the machine's settings.
                acilisfisi.Aciklama = yilbasi.ToLongDateString() + " Tarihli Önceki Mali Yıldan";
                acilisfisi.BelgeNo = "";
                // A new company without a department gets the entry without one.
                acilisfisi.BolumKodu = erp.Bolumler.Where(f => f.SirketKodu == yenisirketkodu).FirstOrDefault()?.BolumKodu;
                acilisfisi.Tutar = 0;
                acilisfisi.Durumu = 0;
                acilisfisi.Ozelkod = "Açılış Kaydı";
                acilisfisi.SirketKodu = yenisirketkodu;
                acilisfisi.Tarih = yilbasi;
                acilisfisi.Turu = 90;
                acilisfisi.KayitTarihi = DateTime.Now;
                acilisfisi.Kaydeden = FormMenu.AktifKullanici.AdiSoyadi;
                acilisfisi.EdefterBelgeYok = true;
                acilisfisi.EdefterOdemeKaydiDegil = true;

                erp.MuhasebeFisleri.Add(acilisfisi);

                // The header is saved before the loop because each detail line copies the header's
                // Id into FisId.
                erp.SaveChanges();

                int sayac = 0;
                int aktaran = 0;
                decimal toplam = 0;
                foreach (var muhasebe in sonuc)
                {
                    try
                    {
                        decimal bakiye = 0;
                        try
                        {
                            // A null balance converts to 0, and a failed conversion also leaves 0.
                            bakiye = Convert.ToDecimal(muhasebe.Bakiye);
                        }
                        catch { }



                        // Zero-balance accounts get no line but still count toward progress below.
                        if (bakiye != 0)
                        {
                            // The target account is matched by DevirId first, then by the same
                            // code in the new company. If neither is found, Id access throws, the
                            // outer catch reports the account in the list, and progress is not
                            // reported for it.
                            var yenihesap = erp.MuhasebeHesapPlani.Where(c => c.DevirId == muhasebe.Id && c.SirketKodu == yenisirketkodu).FirstOrDefault();
                            if (yenihesap == null)
                            {
                                yenihesap = erp.MuhasebeHesapPlani.Where(c => c.Kod == muhasebe.Kod && c.SirketKodu == yenisirketkodu).FirstOrDefault();
                            }

                            ErpEntityLibrary.MuhasebeFisDetaylari acilisfisitek = new ErpEntityLibrary.MuhasebeFisDetaylari();
                            acilisfisitek.HesapId = yenihesap.Id;
                            acilisfisitek.SirketKodu = acilisfisi.SirketKodu;
                            acilisfisitek.BolumKodu = acilisfisi.BolumKodu;
                            acilisfisitek.Turu = acilisfisi.Turu;
                            acilisfisitek.Tarih = acilisfisi.Tarih;
                            acilisfisitek.KaynakBelgeTuru = 11;
                            acilisfisitek.KaynakBelgeReferans = -1;
                            acilisfisitek.KayitTarihi = DateTime.Now;
                            acilisfisitek.KayıtEden = FormMenu.AktifKullanici.AdiSoyadi;
                            acilisfisitek.Durumu = acilisfisi.Durumu;
                            acilisfisitek.MasrafMerkeziId = 0;
                            acilisfisitek.ProjeKoduId = 0;
                            acilisfisitek.FisId = acilisfisi.Id;
                            acilisfisitek.Aciklama = acilisfisi.Aciklama;
                            // A positive balance becomes a debit and a negative one a credit of
                            // its absolute value. For example, -250 gives Alacak 250, Borc 0 and
                            // the Giris code, while 250 gives Borc 250 and the Cikis code.
                            if (bakiye > 0)
                            {
                                acilisfisitek.GirisCikisKodu = (int)Erp.EntityBankaGirisCikisKodu.Cikis;
                                acilisfisitek.Borc = bakiye;
                                acilisfisitek.Alacak = 0;
                            }
                            else
                            {
                                acilisfisitek.GirisCikisKodu = (int)Erp.EntityBankaGirisCikisKodu.Giris;
                                acilisfisitek.Alacak = bakiye * -1;
                                acilisfisitek.Borc = 0;
                            }
                            // Only one of Borc and Alacak is nonzero, so Tutar is the absolute
                            // balance.
                            acilisfisitek.Tutar = acilisfisitek.Borc + acilisfisitek.Alacak;
                            acilisfisitek.DovizTuru = (int)DovizTipi.TL;
                            acilisfisitek.DovizTutari = acilisfisitek.Tutar;
                            acilisfisitek.DovizKuru = tlkuru;

                            if (acilisfisitek.Borc > 0)
                            {
                                acilisfisitek.GirisCikisKodu = (int)Erp.EntityBankaGirisCikisKodu.Cikis;
                            }
                            else if (acilisfisitek.Alacak > 0)
                            {
                                acilisfisitek.GirisCikisKodu = (int)Erp.EntityBankaGirisCikisKodu.Giris;
                            }

                            erp.MuhasebeFisDetaylari.Add(acilisfisitek);


                            // toplam adds debits and credits alike, so balances of 100 and -40
                            // give a header Tutar of 140, not 60.
                            toplam += (decimal)acilisfisitek.Tutar;

                        }

                        sayac++;
                        aktaran++;
                        // aktaran counts processed accounts, including zero-balance ones. An
                        // account whose line throws before this call is not counted.
                        backgroundWorkerMuhasebeAcilisFisi.ReportProgress(aktaran);
                    }
                    catch (Exception ex)
                    {
                        ListeyeEkle("Hata : " + muhasebe.Kod + " Kodlu Hesap Devredilemedi ! " + ex.Message);
                    }
                }
                // The header total is set only after the loop, and this SaveChanges writes it
                // together with every line added in the loop.
                acilisfisi.Tutar = toplam;
                erp.SaveChanges();
            }

        }
        #endregion

    }
}
