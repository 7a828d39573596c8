using Kutuphanem;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using ErpEntityLibrary;

namespace Quantum_Erp_Devir
{
    public partial class FormDevir : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Customer balances into the new company in the same database. Customers are matched by
        /// DevirId and every movement of the source company counts.
        /// </summary>
        private void CariDevir()
        {
            CariBakiyeleriniDevret(null);
        }

        /// <summary>
        /// Customer balances into the new company's own database. Customers keep their ids there,
        /// and only movements dated before the new year's start count.
        /// </summary>
        private void CariDevirDb()
        {
            CariBakiyeleriniDevret(textEditYeniDatabaseAdi.Text);
        }

        /// <summary>
        /// A context on the default connection, or on the given database of the same server.
        /// </summary>
        private Erp_EntitiyEntities DevirContext(string database)
        {
            Erp_EntitiyEntities db = new Erp_EntitiyEntities();
            if (database != null)
            {
                string baglanti = new Regex(@"(?<=initial catalog=)\w+").Replace(db.Database.Connection.ConnectionString, database);
                db.Database.Connection.ConnectionString = new Regex(@"(?<=Initial Catalog=)\w+").Replace(baglanti, database);
            }
            return db;
        }

        /// <summary>
        /// Writes one opening voucher for the new company with the source customers' balances.
        /// "Cari Devir Türü" 0 gives one line per balance due at the balance's average due date;
        /// 1 and 2 give one line per open item, walking the newest movements on the balance side
        /// first, as CariHesapOrtalamVadeGetir does. With "Gizli Belgeleri Ayır" hidden and
        /// other documents are carried as separate lines.
        /// </summary>
        private void CariBakiyeleriniDevret(string hedefDatabase)
        {
            try
            {
                string deviredileceksirket = gridLookUpEditAktifSirket.EditValue.ToString();
                string yenisirketkodu = textEditYeniSirketNo.Text;
                int yil = DateTime.Now.Year;
                try
                {
                    yil = Convert.ToInt32(textEditYil.Text);
                }
                catch { }
                DateTime yilbasi = tarihsaatisle.belirli_YilinYilBasi_tarihi(yil);
                bool ayriDb = hedefDatabase != null;

                using (Erp_EntitiyEntities hedef = DevirContext(hedefDatabase))
                using (Erp_EntitiyEntities kaynak = DevirContext(ayriDb ? textBoxsqldatabase.Text : null))
                {
                    if (checkEditEskicariDevrisil.Checked)
                    {
                        // Earlier carry-over vouchers of the new company at this year's start and
                        // their lines.
                        var eskiFisler = hedef.CariHareketFisleri.Where(f => f.SirketKodu == yenisirketkodu && f.Turu == 90 && f.AcilisKaydi == true && f.Tarih == yilbasi).ToList();
                        List<int> eskiFisIdleri = eskiFisler.Select(f => f.ID).ToList();
                        hedef.CariHareketleri.RemoveRange(hedef.CariHareketleri.Where(h => h.SirketKodu == yenisirketkodu && h.HareketModul == (int)Erp.Modul.Cari && eskiFisIdleri.Contains(h.HareketBelgeId ?? 0)).ToList());
                        hedef.CariHareketFisleri.RemoveRange(eskiFisler);
                        hedef.SaveChanges();
                    }

                    List<int?> eticaretCarileri = new List<int?>();
                    if (checkEditEticaretCarileriDevirEdilmesin.Checked)
                    {
                        Sirketler sirket = kaynak.Sirketler.Where(s => s.SirketKodu == deviredileceksirket).FirstOrDefault();
                        eticaretCarileri.AddRange(new[] { sirket.PazaryeriTrendyolCariId, sirket.PazaryeriHepsiBuradaCariId, sirket.PazaryeriCicekSepetiCariId });
                    }
                    var cariler = kaynak.Cariler.Where(c => c.SirketKodu == deviredileceksirket && !eticaretCarileri.Contains(c.CariId)).ToList();
                    Invoke(new Action(() => progressBarControl1.Properties.Maximum = cariler.Count));

                    CariHareketFisleri fis = FisOlusturYeni(yilbasi, yenisirketkodu, hedefDatabase);
                    // Hidden (1) and other (2) documents are split only when asked; 0 takes all.
                    int[] gizliTurleri = checkEditCariDEvirGizlibelgeleriayir.Checked ? new[] { 1, 2 } : new[] { 0 };
                    decimal toplam = 0;
                    int i = 0;
                    int satir = 0;
                    foreach (Cari cari in cariler)
                    {
                        Cari yenicari = ayriDb
                            ? hedef.Cariler.Where(c => c.CariId == cari.CariId && c.SirketKodu == yenisirketkodu).FirstOrDefault()
                            : hedef.Cariler.Where(c => c.DevirId == cari.CariId && c.SirketKodu == yenisirketkodu).FirstOrDefault();
                        foreach (int gizliTuru in gizliTurleri)
                        {
                            var hareketler = kaynak.CariHareketleri.Where(h => h.CariId == cari.CariId && h.SirketKodu == deviredileceksirket
                                && (!ayriDb || h.Tarih < yilbasi)
                                && (gizliTuru == 0 || (gizliTuru == 1) == (h.GizliBelge == true))).ToList();
                            decimal bakiye = hareketler.Sum(h => h.Borc ?? 0) - hareketler.Sum(h => h.Alacak ?? 0);
                            if (bakiye == 0)
                            {
                                continue;
                            }
                            if (yenicari == null)
                            {
                                ListeyeEkle(cari.CariId + " Numaralı Cari Yeni Şirkette Bulunamadı, Devir Edilmedi.");
                                break;
                            }
                            bool borc = bakiye > 0;
                            List<CariHareketleri> satirlar = new List<CariHareketleri>();
                            if (comboBoxEditcaridevirtipi.SelectedIndex == 0)
                            {
                                DateTime vade = Erp.CariHesapOrtalamVadeGetir(cari.CariId, gizliTuru, deviredileceksirket, ayriDb ? yilbasi : (DateTime?)null);
                                satirlar.Add(CariDevirHareketiOlustur(fis, yilbasi, vade, yenicari.CariId, borc, fis.No, fis.Aciklama, Math.Abs(bakiye), Math.Abs(bakiye), (short)DovizTipi.TL, 1));
                            }
                            else
                            {
                                decimal kalan = Math.Abs(bakiye);
                                foreach (var h in hareketler.OrderByDescending(h => h.Tarih).ThenByDescending(h => h.ID))
                                {
                                    decimal tutar = Math.Min(kalan, (borc ? h.Borc : h.Alacak) ?? 0);
                                    if (tutar <= 0)
                                    {
                                        continue;
                                    }
                                    satirlar.Add(CariDevirHareketiOlustur(fis, h.Tarih.Value, h.Vade ?? h.Tarih.Value, yenicari.CariId, borc, h.No, h.Aciklama, tutar, tutar, (short)DovizTipi.TL, 1));
                                    kalan -= tutar;
                                    if (kalan == 0)
                                    {
                                        break;
                                    }
                                }
                            }
                            foreach (CariHareketleri ch in satirlar)
                            {
                                ch.GizliBelge = gizliTuru == 1;
                                toplam += ch.Tutar.Value;
                                hedef.CariHareketleri.Add(ch);
                                satir++;
                            }
                        }
                        backgroundWorkercaridevir.ReportProgress(++i);
                    }
                    hedef.SaveChanges();
                    FisToplamGuncelle(fis.ID, toplam, hedefDatabase);
                    ListeyeEkle(satir + " Satır Cari Bakiyesi Yeni Şirkete Devir Edildi.");
                }
            }
            catch (Exception xx)
            {
                // Logged, and handed on to the worker, whose Completed handler shows the error
                // instead of the success message.
                ListeyeEkle("Cari Devri Hata Oluştu !" + xx.ToString());
                throw;
            }
        }
    }
}
