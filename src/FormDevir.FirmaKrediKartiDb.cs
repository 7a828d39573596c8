/*
 * Carries each company credit card's open balance from one company's database into a new company's
 * database. Two contexts are pointed at different catalogs by rewriting their connection strings.
 * The source context is read for cards, their spending details and linked bank movements, and the
 * target context receives the results. For every source card with a positive net balance and a
 * matching target card, one carry-over header row dated at the start of the chosen year is
 * written, followed by detail rows that spread the balance over the source's latest-due
 * installments. All writes share one transaction scope, so an uncaught failure rolls them back and
 * shows the exception text.
 */
using System;
using System.Linq;
using ErpEntityLibrary;
using Kutuphanem;
using System.Data;
using System.Data.Entity;

using System.Transactions;

namespace Quantum_Erp_Devir
{
    public partial class FormDevir : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Reads the selected source company, the new company code and the year from the form, so
        /// those fields must be filled before this runs.
        /// </summary>
        void FirmaKrediKartiDevirDb()
        {
            // Stays 1 and is written as the installment count on every carry-over header.
            int sr = 1;

            try
            {
                // With nothing selected, EditValue is null and ToString throws; the outer catch
                // reports that.
                string deviredileceksirket = gridLookUpEditAktifSirket.EditValue.ToString();
                string yenisirketkodu = textEditYeniSirketNo.Text;
                int yil = DateTime.Now.Year;
                // A blank or non-numeric year box leaves yil at the current year instead of
                // failing the run.
                try
                {
                    yil = Convert.ToInt32(textEditYil.Text);
                }
                catch (Exception hata)
                {
                }

                using var tr = new Erp_EntitiyEntities();
                string conn = tr.Database.Connection.ConnectionString;
                // Regex matching is case-sensitive by default, so both spellings of the catalog
                // key are rewritten. Only the word characters right after the key are replaced.
                System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(@"(?<=initial catalog=)\w+");
                System.Text.RegularExpressions.Regex regex1 = new System.Text.RegularExpressions.Regex(@"(?<=Initial Catalog=)\w+");
                string ss = regex.Replace(conn, textEditYeniDatabaseAdi.Text);
                ss = regex1.Replace(ss, textEditYeniDatabaseAdi.Text);
                // From here on, tr writes to the new database named in textEditYeniDatabaseAdi.
                tr.Database.Connection.ConnectionString = ss;
                using Erp_EntitiyEntities erpkaynak = new Erp_EntitiyEntities();
                string cona = erpkaynak.Database.Connection.ConnectionString;
                System.Text.RegularExpressions.Regex regexa = new System.Text.RegularExpressions.Regex(@"(?<=initial catalog=)\w+");
                System.Text.RegularExpressions.Regex regex1a = new System.Text.RegularExpressions.Regex(@"(?<=Initial Catalog=)\w+");
                string ssa = regexa.Replace(cona, textBoxsqldatabase.Text);
                ssa = regex1a.Replace(ssa, textBoxsqldatabase.Text);
                // erpkaynak reads from the database named in textBoxsqldatabase, which is the
                // source of all balances.
                erpkaynak.Database.Connection.ConnectionString = ssa;


                // Required joins an ambient transaction or starts one, with a 15-minute timeout
                // for long carry-overs. Both contexts' saves take part in it.
                using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required,
                    new TimeSpan(0, 15, 0)))
                {
                    using (var kayitlari = new Erp_EntitiyEntities())
                    {
                        DateTime yilbasi = Kutuphanem.tarihsaatisle.belirli_YilinYilBasi_tarihi(yil);

                        int[] subeler = new int[] { 0, 1, 2, 3, 7, 8, 9, 10 };

                        // The query is deferred and runs when the foreach enumerates it. Each
                        // card's two sums are computed in the database as correlated subqueries,
                        // and only movements of Turu 13 linked to the card are subtracted.
                        var kredikartlaridevir = (from kredikard in erpkaynak.KrediKartlari
                                                  where kredikard.SirketKodu == deviredileceksirket
                                                  select new
                                                  {
                                                      kredikard.BankaHesapId,
                                                      kredikard.CariKodu,
                                                      kredikard.HesapKesimGunu,
                                                      kredikard.Id,
                                                      kredikard.KartAdi,
                                                      kredikard.KartSon4No,
                                                      kredikard.Limit,
                                                      kredikard.OdemeHesapKesimGunSayisi,
                                                      kredikard.SirketKodu,
                                                      kredikard.SktTarihi,
                                                      KalanLimit = 0d,
                                                      HarcamaToplami = (from kredikartharcama in erpkaynak.KrediKartHarcamaDetay
                                                                        where kredikartharcama.KrediKartId == kredikard.Id
                                                                        select kredikartharcama.Tutar).Sum(),
                                                      OdemeToplami = (from kredikartodeme in erpkaynak.BankaHareketleri
                                                                      where (kredikartodeme.KrediKartiId == kredikard.Id) && (kredikartodeme.Turu == 13)
                                                                      select kredikartodeme.Tutar).Sum()

                                                  });
                        foreach (var item in kredikartlaridevir)
                        {
                            // A sum over no rows comes back null. Its .Value then throws, and the
                            // empty catch leaves toplam unchanged, so a missing sum counts as
                            // zero.
                            decimal toplam = 0;
                            try
                            {
                                toplam = item.HarcamaToplami.Value;
                            }
                            catch (Exception hata)
                            {
                            }
                            try
                            {
                                toplam = toplam - item.OdemeToplami.Value;
                            }
                            catch (Exception hata)
                            {
                            }

                            int yenikredikartid = 0;

                            try
                            {
                                // The card is first sought by the same Id in the target. When none
                                // exists, FirstOrDefault gives null, .Id throws, and
                                // yenikredikartid stays 0.
                                yenikredikartid = tr.KrediKartlari.Where(m => m.Id == item.Id).FirstOrDefault().Id;
                            }
                            catch (Exception hata)
                            {
                            }

                            if (yenikredikartid == 0)
                            {
                                try
                                {
                                    // The fallback matches on the last four digits within the new
                                    // company code. If this also finds nothing, the id stays 0.
                                    yenikredikartid = tr.KrediKartlari.Where(m => m.KartSon4No == item.KartSon4No && m.SirketKodu == yenisirketkodu).FirstOrDefault().Id;
                                }
                                catch (Exception hata)
                                {
                                }
                            }

                            // Zero balances are skipped silently. Non-zero ones without a target
                            // card are logged below.
                            if (toplam != 0)
                            {
                                if (yenikredikartid > 0)
                                {
                                    // A negative net balance, where more was subtracted than
                                    // spent, writes nothing.
                                    if (toplam > 0)
                                    {
                                        var firmaodemegirisi = new ErpEntityLibrary.KrediKartHarcama();

                                        firmaodemegirisi.TaksitTutari = 0;
                                        firmaodemegirisi.TaksitSayisi = sr;
                                        firmaodemegirisi.Aciklama = "Devir " + item.KartSon4No;
                                        firmaodemegirisi.SirketKodu = yenisirketkodu;
                                        firmaodemegirisi.Devir = true;
                                        // If the new company has no department, the record gets
                                        // none.
                                        firmaodemegirisi.BolumKodu = tr.Bolumler.Where(f => f.SirketKodu == yenisirketkodu).FirstOrDefault()?.BolumKodu;
                                        firmaodemegirisi.BankaHareketId = -1;
                                        firmaodemegirisi.ProjeId = 0;
                                        firmaodemegirisi.CariFisId = 0;
                                        firmaodemegirisi.CariId = 0;
                                        firmaodemegirisi.Tarih = yilbasi;
                                        firmaodemegirisi.IslemFisiMuhasebeHesapId = 0;
                                        tr.KrediKartHarcama.Add(firmaodemegirisi);

                                        // Saving here, before the details are built, lets them
                                        // take the header's HarcamaId as stored.
                                        tr.SaveChanges();

                                        decimal kalantutar = toplam;
                                        // Latest due dates come first, so the balance lands on the
                                        // installments that fall due last. ToList loads them
                                        // before any target rows are added.
                                        var eskikredikartdevirtaksitleri = erpkaynak.KrediKartHarcamaDetay.Where(h => h.KrediKartId == item.Id).OrderByDescending(h => h.Vade);
                                        foreach (var eskitaksit in eskikredikartdevirtaksitleri.ToList())
                                        {
                                            // Example: a balance of 700 over installments of 400,
                                            // 400 and 200 (latest first) copies 400, then 300 of
                                            // the second, and nothing of the third.
                                            if (kalantutar > 0)
                                            {
                                                decimal itemtutar = eskitaksit.Tutar.Value;

                                                if (itemtutar > kalantutar)
                                                {
                                                    itemtutar = kalantutar;
                                                    kalantutar = 0;
                                                }
                                                else
                                                {
                                                    kalantutar = kalantutar - itemtutar;
                                                }

                                                // A source installment of zero or less adds no row,
                                                // but still lowers the remaining amount.
                                                if (itemtutar > 0)
                                                {
                                                    var firmakredikartekleme = new ErpEntityLibrary.KrediKartHarcamaDetay();

                                                    firmakredikartekleme.TaksitNo = eskitaksit.TaksitNo;
                                                    firmakredikartekleme.Tutar = itemtutar;
                                                    firmakredikartekleme.OdenenTutar = 0;
                                                    firmakredikartekleme.Odendi = false;
                                                    firmakredikartekleme.ProjeId = 0;
                                                    firmakredikartekleme.Tarih = eskitaksit.Tarih;
                                                    firmakredikartekleme.HarcamaId = firmaodemegirisi.HarcamaId;
                                                    firmakredikartekleme.Vade = eskitaksit.Vade;
                                                    // Rows point at the target card found above, not the
                                                    // source card id.
                                                    firmakredikartekleme.KrediKartId = yenikredikartid;
                                                    tr.KrediKartHarcamaDetay.Add(firmakredikartekleme);
                                                }
                                            }
                                        }

                                        tr.SaveChanges();
                                    }
                                }
                                else
                                {
                                    // Only logged to the list. The loop continues with the next
                                    // card and the transaction still completes.
                                    ListeyeEkle("Hata : " + item.Id + " Id li Firma Kredi Kartı Devir Şirketinde Bulunamadı .");
                                }
                            }
                        }

                        // Flushes anything still pending before the scope is completed.
                        tr.SaveChanges();
                    }
                    // Skipped when an exception escapes, in which case disposing the scope rolls
                    // back every save made above.
                    scope.Complete();
                }

                FormMesaj.ShowBox("Firma Kredi Kartı Devir Edildi.", "Devir Tamam!", 999, FormMesaj.MesajTuru.Ok);
            }
            catch (Exception hata)
            {
                // Any failure that reaches here, including a rolled-back transaction, is shown
                // with its full exception text.
                FormMesaj.ShowBox(hata.ToString(), "Devir Hatası!", 999, FormMesaj.MesajTuru.Hata);
            }
        }
    }
}
