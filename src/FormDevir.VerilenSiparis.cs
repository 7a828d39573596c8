/*
 * Copies the selected source company's orders with Turu 1 into the company code typed by the user,
 * together with each order's lines, inside one transaction. Orders are chosen by date range, by a
 * GerceklesmeDurumu other than Gercellesti, and by a Birlestirilmis flag that is not true. Each
 * copy takes the new company code, and its Cariler, MalzemeAmbarlari, Plasiyer and Malzemeler
 * references are swapped for the new company's rows whose DevirId holds the source id. An error in
 * one order undoes only that order and the loop moves on. Any error that escapes the loop rolls
 * back the whole copy. Progress goes to the form through Invoke and the background worker's
 * ReportProgress.
 */
using ErpEntityLibrary;
using System;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Transactions;
using System.Windows.Forms;

namespace Quantum_Erp_Devir
{
    public partial class FormDevir : DevExpress.XtraEditors.XtraForm
    {
        //Siparişler
        private void VerilenSiparisDevri()
        {
            // The source company comes from the lookup's EditValue. If nothing is selected,
            // EditValue is null and this line throws before any transaction is opened.
            var deviredileceksirket = gridLookUpEditAktifSirket.EditValue.ToString();
            // The new company code is used as typed. It is the SirketKodu of every copied row, and
            // it is also the filter for every DevirId lookup below. Records in the new company
            // must therefore already exist and carry the source ids in DevirId, or the mapping
            // finds nothing.
            var yenisirketkodu = textEditYeniSirketNo.Text;
            int yil = DateTime.Now.Year;
            try
            {
                yil = Convert.ToInt32(textEditYil.Text);
            }
            catch
            {

            }
            // Everything written below joins this one transaction. It commits only if
            // scope.Complete is reached; any exception escaping the outer try leaves the scope
            // uncompleted, so disposing it rolls back every copied order. The scope may run 15
            // minutes, as a few hundred orders saved line by line outlast the default of one minute.
            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, new TimeSpan(0, 15, 0)))
            using (Erp_EntitiyEntities db = new Erp_EntitiyEntities())
            {
                // The start date is cut to midnight, so the whole first day is included. For
                // example, a start of 01.03 14:20 becomes 01.03 00:00.
                DateTime baslangic = dateEditVerilenBas.DateTime.Date;
                // The end date is pushed to its last tick, e.g. an end of 31.03 gives 31.03
                // 23:59:59.9999999, so orders stamped during that day still match the "<=" test.
                DateTime bitis = dateEditVerilenBit.DateTime.Date.AddDays(1).AddTicks(-1);
                // This try guards the whole copy. An exception thrown from the per-order catch,
                // such as a failing cleanup save, also lands here and so rolls back everything.
                try
                {
                    //Alınan Siparişleri Kontrol için Alımdaki Siparişleri sayalım
                    var siparisler = db.Siparisler.Where(car => car.SirketKodu == deviredileceksirket && car.Turu == 1 && car.GerceklesmeDurumu != (int)UrunGerceklesmeDurumu.Gercellesti && car.Tarih >= baslangic && car.Tarih <= bitis && car.Birlestirilmis != true);
                    // Count runs the filter as its own query. The progress bar's maximum equals
                    // the number of orders to copy, and each finished order advances it by one.
                    // The bar is set on the UI thread.
                    int siparisSayisi = siparisler.Count();
                    // Invoke blocks the worker thread until the UI thread has applied the maximum.
                    // The maximum is therefore in place before the first progress report arrives.
                    Invoke(new Action(() => progressBarControl1.Properties.Maximum = siparisSayisi));
                    // Counts only orders whose header and all lines were saved. It drives both the
                    // progress reports and the final message.
                    int RaporlamaSayaci = 0;
                    // Enumerating the query runs the same filter again and reads the matching
                    // orders as the loop goes. Further queries and saves on the same context
                    // happen inside each pass.
                    foreach (var sip in siparisler)
                    {
                        // Each order gets its own try, so one failing order shows an error and the
                        // loop goes on with the next. Work already written for the failed order is
                        // taken back out in the catch.
                        Siparisler siparisler1 = new Siparisler();
                        try
                        {
                            // Header fields are copied one by one from the source order.
                            // SirketKodu, CariId, AmbarId, PlasiyerId and TeklifId are treated
                            // differently, as noted on those lines.
                            siparisler1.Turu = sip.Turu;
                            siparisler1.SirketKodu = yenisirketkodu;
                            siparisler1.BolumKodu = sip.BolumKodu;
                            siparisler1.Durumu = sip.Durumu;
                            siparisler1.Tarih = sip.Tarih;
                            // The order number and document number are kept unchanged, so the copy
                            // carries the same No and BelgeNo in the new company.
                            siparisler1.No = sip.No;
                            siparisler1.Ozelkod = sip.Ozelkod;
                            siparisler1.BelgeNo = sip.BelgeNo;
                            // The account is looked up in the new company by DevirId. If no row
                            // matches, cari is null and the next line throws. The per-order catch
                            // then reports the error and skips the order, so no order is copied
                            // without a mapped account.
                            var cari = db.Cariler.Where(c => c.DevirId == sip.CariId && c.SirketKodu == yenisirketkodu).FirstOrDefault();
                            siparisler1.CariId = cari.CariId;
                            siparisler1.Brut = sip.Brut;
                            siparisler1.Isk = sip.Isk;
                            siparisler1.Net = sip.Net;
                            siparisler1.Masraf = sip.Masraf;
                            siparisler1.Kdv = sip.Kdv;
                            siparisler1.EkKdv = sip.EkKdv;
                            siparisler1.GenelToplam = sip.GenelToplam;
                            siparisler1.Aciklama = sip.Aciklama;
                            IQueryable<SiparisDetaylari> detaylar;
                            try
                            {
                                // Unlike the account, a missing warehouse does not skip the order.
                                // The null dereference is swallowed here, and AmbarId keeps its
                                // default value.
                                var amb = db.MalzemeAmbarlari.Where(c => c.DevirId == sip.AmbarId && c.SirketKodu == yenisirketkodu).FirstOrDefault();
                                siparisler1.AmbarId = amb.ID;
                            }
                            catch
                            {
                            }
                            siparisler1.MiktarNetKg = sip.MiktarNetKg;
                            siparisler1.MiktarBrutKg = sip.MiktarBrutKg;
                            siparisler1.MiktarHacimDs = sip.MiktarHacimDs;
                            try
                            {
                                // A missing Plasiyer mapping is swallowed the same way, leaving
                                // the header's PlasiyerId at its default value.
                                var p = db.Plasiyer.Where(c => c.DevirId == sip.PlasiyerId && c.SirketKodu == yenisirketkodu).FirstOrDefault();
                                siparisler1.PlasiyerId = p.PlasiyerId;
                            }
                            catch
                            {
                            }
                            siparisler1.Vade = sip.Vade;
                            // Ids other than the four mapped ones keep their source values. These
                            // include OdemeTipId, CariSubeId, AracId, OdemeTipiId and
                            // DinamikNumaraSablonuId, which are not translated through DevirId.
                            siparisler1.OdemeTipId = sip.OdemeTipId;
                            // The realization status is copied as is. Because of the filter, it is
                            // never Gercellesti here.
                            siparisler1.GerceklesmeDurumu = sip.GerceklesmeDurumu;

                            siparisler1.EkBelge1 = sip.EkBelge1;
                            siparisler1.EkBelge2 = sip.EkBelge2;
                            siparisler1.EkBelge3 = sip.EkBelge3;
                            siparisler1.EkBelge4 = sip.EkBelge4;
                            siparisler1.EkBelge5 = sip.EkBelge5;

                            siparisler1.CariSubeId = sip.CariSubeId;
                            siparisler1.DovizKuru = sip.DovizKuru;
                            siparisler1.DovizTuru = sip.DovizTuru;
                            siparisler1.DovizGenelToplam = sip.DovizGenelToplam;
                            siparisler1.GenelIsk1 = sip.GenelIsk1;
                            siparisler1.GenelIsk2 = sip.GenelIsk2;
                            siparisler1.GenelIsk3 = sip.GenelIsk3;
                            siparisler1.GenelIskTutar1 = sip.GenelIskTutar1;
                            siparisler1.GenelIskTutar2 = sip.GenelIskTutar2;
                            siparisler1.GenelIskTutar3 = sip.GenelIskTutar3;
                            siparisler1.TevfikatTutar = sip.TevfikatTutar;
                            siparisler1.TeslimatSekli = sip.TeslimatSekli;
                            siparisler1.TeslimatSekliAciklama = sip.TeslimatSekliAciklama;
                            siparisler1.TasimaSekli = sip.TasimaSekli;
                            siparisler1.TasimaSekliAciklama = sip.TasimaSekliAciklama;
                            siparisler1.YonetimOnayladi = sip.YonetimOnayladi;
                            siparisler1.YonetimOnaylayan = sip.YonetimOnaylayan;
                            siparisler1.YonetimOnayZamani = sip.YonetimOnayZamani;
                            siparisler1.AracId = sip.AracId;
                            siparisler1.ToplamKg = sip.ToplamKg;
                            siparisler1.AracKg = sip.AracKg;
                            siparisler1.ToplamM3 = sip.ToplamM3;
                            siparisler1.AracM3 = sip.AracM3;
                            siparisler1.DolulukYuzde = sip.DolulukYuzde;
                            siparisler1.TicariProgramAktarildi = sip.TicariProgramAktarildi;
                            siparisler1.TicariProgramFisNo = sip.TicariProgramFisNo;

                            siparisler1.Ozelkod = sip.Ozelkod;
                            siparisler1.OdemeOnayGerekli = sip.OdemeOnayGerekli;
                            siparisler1.OdemeOnayladi = sip.OdemeOnayladi;
                            siparisler1.OdemeOnaylayan = sip.OdemeOnaylayan;
                            siparisler1.OdemeOnayZamani = sip.OdemeOnayZamani;

                            siparisler1.IhracatOlustu = sip.IhracatOlustu;

                            siparisler1.IstenilenTeslimTarihi = sip.IstenilenTeslimTarihi;
                            siparisler1.UretimTamamlanmaTarihi = sip.UretimTamamlanmaTarihi;
                            siparisler1.PlanlananDepoCikisZamani = sip.PlanlananDepoCikisZamani;
                            siparisler1.PlanlananGumrukCikisZamani = sip.PlanlananGumrukCikisZamani;
                            siparisler1.SevkPlanlayan = sip.SevkPlanlayan;
                            siparisler1.SevkPlanlamaZamani = sip.SevkPlanlamaZamani;
                            siparisler1.SevkEdilemez = sip.SevkEdilemez;
                            siparisler1.SevkEdilemezNotu = sip.SevkEdilemezNotu;

                            siparisler1.YurtIciSevkiyatFirması = sip.YurtIciSevkiyatFirması;
                            siparisler1.YurtIciSevkiyatTutari = sip.YurtIciSevkiyatTutari;
                            siparisler1.YurtDisiSevkiyatFirması = sip.YurtDisiSevkiyatFirması;
                            siparisler1.YurtDisiSevkiyatTutari = sip.YurtDisiSevkiyatTutari;

                            siparisler1.UretimPlanlandi = sip.UretimPlanlandi;
                            siparisler1.UretimPlanlananBaslama = sip.UretimPlanlananBaslama;
                            siparisler1.UretimPlanlananBitirme = sip.UretimPlanlananBitirme;
                            siparisler1.UretimPlanlayan = sip.UretimPlanlayan;
                            siparisler1.UretimPlanlamaZamani = sip.UretimPlanlamaZamani;
                            siparisler1.UretimPlanAciklamasi = sip.UretimPlanAciklamasi;

                            siparisler1.TeslimEdilecekGumrukKapisi = sip.TeslimEdilecekGumrukKapisi;
                            siparisler1.OdemeTipi = sip.OdemeTipi;
                            siparisler1.OdemeGunu = sip.OdemeGunu;
                            siparisler1.OdemeTipiId = sip.OdemeTipiId;
                            // The link to an offer is cleared, so the copied order does not point
                            // at the source company's offer. TeklifDetayId on each line is cleared
                            // to match.
                            siparisler1.TeklifId = 0;
                            siparisler1.TeklifDurumunda = sip.TeklifDurumunda;
                            siparisler1.SiparisDurumunda = sip.SiparisDurumunda;
                            siparisler1.OdemeSekliDetayi = sip.OdemeSekliDetayi;
                            siparisler1.YeniCariHesap = sip.YeniCariHesap;
                            siparisler1.TeslimEdilecekYer = sip.TeslimEdilecekYer;
                            siparisler1.PostaKodu = sip.PostaKodu;
                            siparisler1.VergiNo = sip.VergiNo;

                            siparisler1.BankaAdi = sip.BankaAdi;
                            siparisler1.BankaSubesi = sip.BankaSubesi;
                            siparisler1.BankaHesapNo = sip.BankaHesapNo;
                            siparisler1.BankaSubeNo = sip.BankaSubeNo;
                            siparisler1.BankaIbanNo = sip.BankaIbanNo;
                            siparisler1.BankaSwiftCode = sip.BankaSwiftCode;
                            siparisler1.BankaDigerAciklama = sip.BankaDigerAciklama;

                            siparisler1.GenelIndirimOran = sip.GenelIndirimOran;
                            siparisler1.GenelIndirimTutar = sip.GenelIndirimTutar;

                            siparisler1.FinansUretilebilir = sip.FinansUretilebilir;
                            siparisler1.FinansYuklenebilir = sip.FinansYuklenebilir;
                            siparisler1.FinansYuklenebilirOnayZamani = sip.FinansYuklenebilirOnayZamani;
                            siparisler1.FinansUretilebilirOnayZamani = sip.FinansUretilebilirOnayZamani;
                            siparisler1.SurecDepertman = sip.SurecDepertman;
                            siparisler1.SurecDepertmanAdi = sip.SurecDepertmanAdi;
                            siparisler1.OncelikSira = sip.OncelikSira;
                            siparisler1.TeslimAciklamasi = sip.TeslimAciklamasi;
                            siparisler1.TeslimCariAdi = sip.TeslimCariAdi;//Coklu Sevkiyat İçin Teslimat Yapılacak Firma
                            siparisler1.TeslimAdres = sip.TeslimAdres;//Coklu Sevkiyat İçin Teslimat Yapılacak Firma
                            siparisler1.TeslimUlke = sip.TeslimUlke;//Coklu Sevkiyat İçin Teslimat Yapılacak Firma
                            siparisler1.TeslimVergiNo = sip.TeslimVergiNo;//Coklu Sevkiyat İçin Teslimat Yapılacak Firma
                            siparisler1.TeslimTelNo = sip.TeslimTelNo;//Coklu Sevkiyat İçin Teslimat Yapılacak Firma
                            siparisler1.SigortaTutari = sip.SigortaTutari;
                            siparisler1.NavlunTutar = sip.NavlunTutar;

                            siparisler1.SevkiyatDisTicaretNotu = sip.SevkiyatDisTicaretNotu;

                            siparisler1.UretimDurumTuru = sip.UretimDurumTuru;
                            siparisler1.UretimDurumu = sip.UretimDurumu;
                            siparisler1.TeslimEdildiKapandi = sip.TeslimEdildiKapandi;

                            siparisler1.Ulke = sip.Ulke;
                            siparisler1.Adres = sip.Adres;
                            siparisler1.Sehir = sip.Sehir;
                            siparisler1.Ilce = sip.Ilce;
                            siparisler1.Tel = sip.Tel;

                            siparisler1.OncelikDurumTuru = sip.OncelikDurumTuru;
                            siparisler1.OncelikDurum = sip.OncelikDurum;

                            siparisler1.TerminTarihi = sip.TerminTarihi;
                            siparisler1.Ihracat = sip.Ihracat;
                            siparisler1.IthalatOlustu = sip.IthalatOlustu;
                            siparisler1.Ithalat = sip.Ithalat;
                            siparisler1.DinamikNumaraSablonuId = sip.DinamikNumaraSablonuId;

                            // The audit fields are copied from the source. The copy therefore
                            // shows the original creator, editor and times rather than the moment
                            // of the transfer.
                            siparisler1.EkleyenKullaniciAdiSoyadi = sip.EkleyenKullaniciAdiSoyadi;
                            siparisler1.EkleyenKullaniciId = sip.EkleyenKullaniciId;
                            siparisler1.EklemeZamani = sip.EklemeZamani;
                            siparisler1.DuzeltenKullaniciAdiSoyadi = sip.DuzeltenKullaniciAdiSoyadi;
                            siparisler1.DuzeltenKullaniciId = sip.DuzeltenKullaniciId;
                            siparisler1.DuzeltmeZamani = sip.DuzeltmeZamani;
                            siparisler1.MobilSiparis = sip.MobilSiparis;
                            siparisler1.Onaylandi = sip.Onaylandi;

                            siparisler1.OnayGerekli = sip.OnayGerekli;
                            siparisler1.Onaylayan = sip.Onaylayan;
                            siparisler1.OnayTarihi = sip.OnayTarihi;

                            siparisler1.MobilSistemeGelisTarihi = sip.MobilSistemeGelisTarihi;

                            siparisler1.YazdirlimaSayisi = sip.YazdirlimaSayisi;
                            siparisler1.YazdirmaZamani = sip.YazdirmaZamani;
                            siparisler1.RezerveEdilsin = sip.RezerveEdilsin;

                            // The header is only marked Added here. Its SiparisId stays unset
                            // until the following save.
                            db.Siparisler.Add(siparisler1);

                            // This save must run before the lines are copied, because it assigns
                            // the new order's SiparisId that each line points to. A failure here
                            // skips the order.
                            db.SaveChanges();

                            // The lines are read by the source order's id, not the copy's. This
                            // query runs fresh for each order.
                            detaylar = db.SiparisDetaylari.Where(d => d.SiparisId == sip.SiparisId);
                            foreach (var detay in detaylar)
                            {
                                SiparisDetaylari detaylar1 = new SiparisDetaylari();
                                // Each line points to the copy's new SiparisId, which is known
                                // only because of the save above.
                                detaylar1.SiparisId = siparisler1.SiparisId;
                                // Company code, section and date are taken from the new header
                                // rather than from the line. This keeps every copied line
                                // consistent with its copied header.
                                detaylar1.SirketKodu = siparisler1.SirketKodu;
                                detaylar1.BolumKodu = siparisler1.BolumKodu;
                                detaylar1.Turu = detay.Turu;
                                detaylar1.Tarih = siparisler1.Tarih;
                                detaylar1.No = detay.No;
                                // Materials are mapped through DevirId. If no material is mapped,
                                // m is null, the line throws, and the outer per-order catch
                                // reports it and deletes the header and the lines saved before it.
                                var m = db.Malzemeler.Where(c => c.DevirId == detay.MalzemeId && c.SirketKodu == yenisirketkodu).FirstOrDefault();
                                detaylar1.MalzemeId = m.MalzemeId;
                                detaylar1.GirisCikisKodu = detay.GirisCikisKodu;
                                detaylar1.Miktar = detay.Miktar;
                                detaylar1.GerceklesenMiktar = detay.GerceklesenMiktar;
                                detaylar1.Brm = detay.Brm;
                                detaylar1.BrmCarpani = detay.BrmCarpani;
                                detaylar1.BrmSira = detay.BrmSira;
                                detaylar1.AnaMiktari = detay.AnaMiktari;
                                detaylar1.GerceklesenAnaMiktar = detay.GerceklesenAnaMiktar;
                                detaylar1.BrmFiyati = detay.BrmFiyati;
                                detaylar1.Brut = detay.Brut;
                                detaylar1.Isk1 = detay.Isk1;
                                detaylar1.Isk2 = detay.Isk2;
                                detaylar1.Isk3 = detay.Isk3;
                                detaylar1.Isk4 = detay.Isk4;
                                detaylar1.Isk5 = detay.Isk5;
                                detaylar1.Isk6 = detay.Isk6;
                                detaylar1.Isk7 = detay.Isk7;
                                detaylar1.Isk8 = detay.Isk8;
                                detaylar1.IskTutari = detay.IskTutari;
                                detaylar1.Net = detay.Net;
                                detaylar1.Masraf = detay.Masraf;
                                detaylar1.Kdv = detay.Kdv;
                                detaylar1.EkKdv = detay.EkKdv;
                                detaylar1.GenelTutar = detay.GenelTutar;
                                detaylar1.Aciklama = detay.Aciklama;
                                // AmbarKodu is copied as stored; the line's rep is mapped like the
                                // header's.
                                detaylar1.AmbarKodu = detay.AmbarKodu;
                                detaylar1.MiktarNetKg = detay.MiktarNetKg;
                                detaylar1.MiktarBrutKg = detay.MiktarBrutKg;
                                detaylar1.MiktarHacimDs = detay.MiktarHacimDs;
                                // The line's Plasiyer is mapped only when the source line has a
                                // positive id and a mapped row exists. Otherwise PlasiyerId keeps
                                // its default value, and the order is not skipped.
                                if (detay.PlasiyerId > 0)
                                {
                                    var lp = db.Plasiyer.Where(c => c.DevirId == detay.PlasiyerId && c.SirketKodu == yenisirketkodu).FirstOrDefault();
                                    if (lp != null)
                                    {
                                        detaylar1.PlasiyerId = lp.PlasiyerId;
                                    }
                                }
                                detaylar1.AmbarFisAltSatiri = detay.AmbarFisAltSatiri;
                                detaylar1.KayitTarihi = detay.KayitTarihi;
                                // The offer line link is cleared, matching TeklifId = 0 on the
                                // header.
                                detaylar1.TeklifDetayId = 0;
                                detaylar1.OdemeId = detay.OdemeId;
                                detaylar1.RenkId = detay.RenkId;
                                detaylar1.BedenId = detay.BedenId;
                                detaylar1.DetayAciklama = detay.DetayAciklama;
                                detaylar1.DovizKuru = detay.DovizKuru;
                                detaylar1.DovizTuru = detay.DovizTuru;
                                detaylar1.DovizGenelTutar = detay.DovizGenelTutar;
                                detaylar1.DovizBirimFiyat = detay.DovizBirimFiyat;
                                detaylar1.KdvOran = detay.KdvOran;

                                detaylar1.GenelIsk1 = detay.GenelIsk1;
                                detaylar1.GenelIsk2 = detay.GenelIsk2;
                                detaylar1.GenelIsk3 = detay.GenelIsk3;
                                detaylar1.GenelIskTutar1 = detay.GenelIskTutar1;
                                detaylar1.GenelIskTutar2 = detay.GenelIskTutar2;
                                detaylar1.GenelIskTutar3 = detay.GenelIskTutar3;
                                detaylar1.TevfikatPay = detay.TevfikatPay;
                                detaylar1.TevfikatPayda = detay.TevfikatPayda;
                                detaylar1.TevfikatTutar = detay.TevfikatTutar;
                                detaylar1.Isk1Tutar = detay.Isk1Tutar;
                                detaylar1.Isk2Tutar = detay.Isk2Tutar;
                                detaylar1.Isk3Tutar = detay.Isk3Tutar;
                                detaylar1.Isk4Tutar = detay.Isk4Tutar;
                                detaylar1.Isk5Tutar = detay.Isk5Tutar;
                                detaylar1.Isk6Tutar = detay.Isk6Tutar;
                                detaylar1.Isk7Tutar = detay.Isk7Tutar;
                                detaylar1.Isk8Tutar = detay.Isk8Tutar;
                                detaylar1.KdvMuafiyetKodu = detay.KdvMuafiyetKodu;
                                detaylar1.RezerveEdilsin = detay.RezerveEdilsin;

                                db.SiparisDetaylari.Add(detaylar1);
                                // Each line is saved as soon as it is added; if a later line
                                // fails, the catch deletes the earlier ones again.
                                db.SaveChanges();
                            }
                            // The counter rises only after every line of this order has been
                            // saved. A failed order neither counts nor advances the bar.
                            RaporlamaSayaci++;
                            // The value passed is the running count, not a percentage, which fits
                            // the bar's Maximum of siparisSayisi. For example, the third copied
                            // order out of 40 reports 3.
                            backgroundWorkerVerilenSiparisDevri.ReportProgress(RaporlamaSayaci);
                        }
                        catch (Exception ex)
                        {
                            // An order is carried whole or not at all: rows waiting to be saved
                            // are dropped, and a saved header is deleted with its saved lines.
                            db.ChangeTracker.Entries().Where(g => g.State == EntityState.Added).ToList().ForEach(g => g.State = EntityState.Detached);
                            // A positive SiparisId shows that the header save succeeded. Detaching
                            // does not touch the header in that case, because it is no longer
                            // Added. If the header save itself failed, there is nothing in the
                            // database to delete.
                            if (siparisler1.SiparisId > 0)
                            {
                                // The saved lines of the copy are loaded and marked Deleted along
                                // with the header, and this save removes them. If this save
                                // throws, the exception leaves the loop and the outer catch rolls
                                // back the whole transfer.
                                db.SiparisDetaylari.RemoveRange(db.SiparisDetaylari.Where(d => d.SiparisId == siparisler1.SiparisId).ToList());
                                db.Siparisler.Remove(siparisler1);
                                db.SaveChanges();
                            }
                            // ex.ToString includes the exception type, message and stack trace.
                            // The loop then continues with the next order.
                            FormMesaj.ShowBox(ex.ToString(), "Hata", FormMesaj.MesajTuru.Hata);
                        }





                    }
                    // Writes any change still tracked by the context before the transaction is
                    // marked complete.
                    db.SaveChanges();
                    // The number shown is how many orders were copied; those skipped after an
                    // error are not counted.
                    ListeyeEkle("Sipariş Kayıtları Devrediliyor..." + RaporlamaSayaci.ToString() + " Adet Sipariş Kaydı Eklendi.");
                    // Pauses the worker for one second while the transaction is still open, before
                    // it is marked complete.
                    System.Threading.Thread.Sleep(1000);
                    // Complete only marks the scope. The commit happens when the scope is disposed
                    // at the end of the outer using, after the context has been disposed.
                    scope.Complete();

                }
                catch (Exception ex)
                {
                    // An error that reaches here skips scope.Complete, so the whole copy is rolled
                    // back when the scope is disposed. It is logged and handed on to the worker,
                    // whose Completed handler shows it instead of the success message.
                    ListeyeEkle("Sipariş Devri Hata Oluştu !" + ex.ToString());
                    // throw without an argument passes on the original exception with its stack
                    // trace intact.
                    throw;
                }

            }


        }
    }
}
