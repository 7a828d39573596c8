using Kutuphanem;
using System;
using System.Linq;
using ErpEntityLibrary;

namespace Quantum_Erp_Devir
{
    public partial class FormDevir : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Bank account balances into the new company in the same database. Accounts are matched
        /// by DevirId and every movement of the source company counts.
        /// </summary>
        private void BankaDevri()
        {
            BankaBakiyeleriniDevret(null);
        }

        /// <summary>
        /// Bank account balances into the new company's own database. Accounts keep their ids
        /// there, and only movements dated before the new year's start count.
        /// </summary>
        private void BankaDevriDb()
        {
            BankaBakiyeleriniDevret(textEditYeniDatabaseAdi.Text);
        }

        /// <summary>
        /// Writes one type 90 opening voucher for the new company with a line for each source bank
        /// account whose balance is not zero. The balance adds incoming (Giris) and subtracts
        /// outgoing (Cikis) amounts; a positive balance opens as an incoming line, a negative one
        /// as an outgoing line.
        /// </summary>
        private void BankaBakiyeleriniDevret(string hedefDatabase)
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
                    var hesaplar = kaynak.BankaHesaplari.Where(h => h.SirketKodu == deviredileceksirket).ToList();
                    Invoke(new Action(() => progressBarControl1.Properties.Maximum = hesaplar.Count));

                    BankaFisleri fis = new BankaFisleri();
                    fis.No = Erp.YeniKayitNumarasiGetir(Erp.Modul.Banka, 90, textEditYeniDatabaseAdi.Text);
                    Erp.YeniKayitNumaraArtir(Erp.Modul.Banka, 90, textEditYeniDatabaseAdi.Text);
                    fis.Aciklama = yilbasi.ToLongDateString() + " Tarihli Mali Yıl Açılış Kaydı";
                    fis.BelgeNo = "";
                    fis.BolumKodu = hedef.Bolumler.Where(b => b.SirketKodu == yenisirketkodu).FirstOrDefault()?.BolumKodu;
                    fis.Tutar = 0;
                    fis.Durumu = 0;
                    fis.Ozelkod = "Devir";
                    fis.SirketKodu = yenisirketkodu;
                    fis.Tarih = yilbasi;
                    fis.Turu = 90;
                    fis.GizliBelge = false;
                    fis.EklemeZamani = DateTime.Now;
                    fis.EkleyenKullaniciAdiSoyadi = FormMenu.AktifKullanici.AdiSoyadi;
                    fis.EkleyenKullaniciId = FormMenu.AktifKullanici.ID;
                    hedef.BankaFisleri.Add(fis);
                    hedef.SaveChanges();

                    decimal toplam = 0;
                    int i = 0;
                    int satir = 0;
                    foreach (BankaHesaplari hesap in hesaplar)
                    {
                        decimal bakiye = kaynak.BankaHareketleri.Where(h => h.BankaHesapId == hesap.ID && h.SirketKodu == deviredileceksirket && (!ayriDb || h.Tarih < yilbasi))
                            .ToList().Sum(h => (h.Tutar ?? 0) * (h.GirisCikisKodu ?? 0));
                        backgroundWorkerBankaDevri.ReportProgress(++i);
                        if (bakiye == 0)
                        {
                            continue;
                        }
                        BankaHesaplari yenihesap = ayriDb
                            ? hedef.BankaHesaplari.Where(h => h.ID == hesap.ID && h.SirketKodu == yenisirketkodu).FirstOrDefault()
                            : hedef.BankaHesaplari.Where(h => h.DevirId == hesap.ID && h.SirketKodu == yenisirketkodu).FirstOrDefault();
                        if (yenihesap == null)
                        {
                            ListeyeEkle(hesap.ID + " Numaralı Banka Hesabı Yeni Şirkette Bulunamadı, Devir Edilmedi.");
                            continue;
                        }
                        BankaHareketleri bh = new BankaHareketleri();
                        bh.FisId = fis.ID;
                        bh.BankaHesapId = yenihesap.ID;
                        bh.Tarih = fis.Tarih;
                        bh.No = fis.No;
                        bh.BelgeNo = fis.BelgeNo;
                        bh.Aciklama = fis.Aciklama;
                        bh.Turu = 90;
                        bh.SirketKodu = fis.SirketKodu;
                        bh.BolumKodu = fis.BolumKodu;
                        bh.GirisCikisKodu = bakiye > 0 ? (int)Erp.EntityBankaGirisCikisKodu.Giris : (int)Erp.EntityBankaGirisCikisKodu.Cikis;
                        bh.Tutar = Math.Abs(bakiye);
                        bh.DovizTuru = (int)DovizTipi.TL;
                        bh.DovizKuru = 1;
                        bh.DovizTutar = bh.Tutar;
                        hedef.BankaHareketleri.Add(bh);
                        toplam += bh.Tutar.Value;
                        satir++;
                    }
                    fis.Tutar = toplam;
                    hedef.SaveChanges();
                    ListeyeEkle(satir + " Banka Hesabı Bakiyesi Yeni Şirkete Devir Edildi.");
                }
            }
            catch (Exception xx)
            {
                // Logged, and handed on to the worker, whose Completed handler shows the error
                // instead of the success message.
                ListeyeEkle("Banka Devri Hata Oluştu !" + xx.ToString());
                throw;
            }
        }
    }
}
