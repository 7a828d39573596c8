/*
 * Carries the unpaid balance of each company credit card from the selected active company into a
 * new company code at the start of the carry-over year. For each source card, the balance is its
 * installment detail total minus its bank movements of type 13. The card is matched in the new
 * company by its last four digits. A positive balance becomes one carry-over spending header plus
 * detail rows that take their amounts from the source card's latest installments. All writes share
 * one transaction that commits only if the whole run finishes without an exception.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Transactions;
using Kutuphanem;
using System.Data.Entity;

namespace Quantum_Erp_Devir
{
    partial class FormDevir
    {
        void FirmaKrediKartiDevir()
        {
            // Never incremented here, so every carry-over header gets TaksitSayisi 1.
            int sira = 1;
            try
            {
                string deviredileceksirket = gridLookUpEditAktifSirket.EditValue.ToString();
                string yenisirketkodu = textEditYeniSirketNo.Text;
                int devirYili = DateTime.Now.Year;
                // If the year text is not a valid number, the current year is used.
                try
                {
                    devirYili = Convert.ToInt32(textEditYil.Text);
                }
                catch { }

                // Disposing the scope without reaching Complete rolls back every header and detail
                // row written below, so a failure on any card undoes the whole carry-over.
                using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, new TimeSpan(0, 15, 0)))
                {
                    using (var erp = new ErpEntityLibrary.Erp_EntitiyEntities())
                    {


                        // Every carry-over header is dated on this year-start date, not on the
                        // source installment dates.
                        DateTime tarih = Kutuphanem.tarihsaatisle.belirli_YilinYilBasi_tarihi(devirYili);

                        // Both totals are nullable sums: a card with no matching rows yields null
                        // rather than zero.
                        var kartlar = from kredikard in erp.KrediKartlari
                                where kredikard.SirketKodu == deviredileceksirket
                                select new
                                {
                                    BankaHesapId = kredikard.BankaHesapId,
                                    CariKodu = kredikard.CariKodu,
                                    HesapKesimGunu = kredikard.HesapKesimGunu,
                                    Id = kredikard.Id,
                                    KartAdi = kredikard.KartAdi,
                                    KartSon4No = kredikard.KartSon4No,
                                    Limit = kredikard.Limit,
                                    OdemeHesapKesimGunSayisi = kredikard.OdemeHesapKesimGunSayisi,
                                    SirketKodu = kredikard.SirketKodu,
                                    SktTarihi = kredikard.SktTarihi,
                                    KalanLimit = 0.0,
                                    HarcamaToplami = (from s in erp.KrediKartHarcamaDetay where s.KrediKartId == kredikard.Id select s.Tutar).Sum(),
                                    OdemeToplami = (from s in erp.BankaHareketleri where s.KrediKartiId == kredikard.Id where s.Turu == 13 select s.Tutar).Sum(),

                                };
                        foreach (var kayit in kartlar)
                        {
                            decimal ktutar = 0;
                            // A null spending total makes Value throw; the catch leaves the
                            // balance at 0.
                            try
                            {
                                ktutar = kayit.HarcamaToplami.Value;
                            }
                            catch { }

                            // A null payment total is skipped the same way. For example, 1000
                            // spent and 400 paid gives a balance of 600.
                            try
                            {
                                ktutar = ktutar - kayit.OdemeToplami.Value;
                            }
                            catch { }


                            int yenikrediKartId = 0;
                            // With no card in the new company sharing these last four digits,
                            // FirstOrDefault returns null and reading Id throws; the catch leaves
                            // the id at 0, which leads to the error line below.
                            try
                            {
                                yenikrediKartId = erp.KrediKartlari.Where(m => m.KartSon4No == kayit.KartSon4No && m.SirketKodu == yenisirketkodu).FirstOrDefault().Id;
                            }
                            catch { }





                            // Cards whose balance nets to zero are skipped silently. A negative
                            // balance, meaning overpaid, finds a matching card but writes nothing.
                            if (ktutar != 0)
                            {
                                if (yenikrediKartId > 0)
                                {

                                    if (ktutar > 0)
                                    {
                                        var hesabaislenecek = new ErpEntityLibrary.KrediKartHarcama
                                        {
                                            TaksitTutari = 0,
                                            TaksitSayisi = sira,
                                            Aciklama = "Devir " + kayit.KartSon4No,
                                            SirketKodu = yenisirketkodu,
                                            Devir = true,
                                            BolumKodu = erp.Bolumler.Where(f => f.SirketKodu == yenisirketkodu).FirstOrDefault()?.BolumKodu,
                                            BankaHareketId = -1,
                                            ProjeId = 0,
                                            CariFisId = 0,
                                            CariId=0,
                                            Tarih =tarih,
                                            IslemFisiMuhasebeHesapId=0

                                        };
                                        erp.KrediKartHarcama.Add(hesabaislenecek);
                                        // Saved now so the database assigns HarcamaId, which each
                                        // new detail row below links to.
                                        erp.SaveChanges();
                                        decimal kalantutar = ktutar;

                                        // Latest maturities come first, so the carried balance is
                                        // taken from the installments that fall due last.
                                        var altkayitlar = from h in erp.KrediKartHarcamaDetay where h.KrediKartId == kayit.Id orderby h.Vade descending select h;
                                        foreach (var taksit in altkayitlar.ToList())
                                        {
                                            // Allocation walk: with a balance of 600 and
                                            // installments of 300, 200 and 250 in that order, the
                                            // rows get 300, then 200, then 100 (capped), and any
                                            // later installments are skipped.
                                            if (kalantutar > 0)
                                            {
                                                // A null installment amount throws here, which
                                                // reaches the outer catch and rolls back the
                                                // transaction.
                                                decimal tut = taksit.Tutar.Value;
                                                if (tut > kalantutar)
                                                {
                                                    tut = kalantutar;
                                                    kalantutar = 0;
                                                }
                                                else
                                                {
                                                    kalantutar = kalantutar - tut;
                                                }
                                                if (tut > 0)
                                                {
                                                    // The copy belongs to the new company's card, keeps
                                                    // the source installment number, date and maturity,
                                                    // and starts unpaid.
                                                    var yenitaksit = new ErpEntityLibrary.KrediKartHarcamaDetay
                                                    {
                                                        KrediKartId = yenikrediKartId,
                                                        TaksitNo = taksit.TaksitNo,
                                                        Tarih = taksit.Tarih,
                                                        HarcamaId = hesabaislenecek.HarcamaId,
                                                        OdenenTutar = 0,
                                                        Odendi = false,
                                                        ProjeId = 0,
                                                        Tutar = tut,
                                                        Vade = taksit.Vade
                                                    };
                                                    erp.KrediKartHarcamaDetay.Add(yenitaksit);
                                                }
                                            }
                                        }
                                        erp.SaveChanges();

                                    }

                                }
                                else
                                {
                                    // Only logs the card; the run continues and still commits the
                                    // other cards.
                                    ListeyeEkle("Hata : " + kayit.Id + " Id li Firma Kredi Kartı Devir Şirketinde Bulunamadı .");
                                }
                            }

                        }

                        erp.SaveChanges();
                    }
                    scope.Complete();
                }


                // Shown only after the scope has completed, meaning the carry-over was committed.
                FormMesaj.ShowBox("Firma Kredi Kartı Devir Edildi.", "Devir Tamam!", 999, FormMesaj.MesajTuru.Ok);
            }
            catch (Exception e)
            {
                // Any exception ends here after the scope was disposed uncompleted, so nothing
                // from this run is kept.
                FormMesaj.ShowBox(e.ToString(), "Devir Hatası!", 999, FormMesaj.MesajTuru.Hata);
            }
        }
    }
}
