/*
 * Copies one company's open sales orders, with their detail lines, from a source database into a
 * target database under a new company code. Two contexts of the same entity model are pointed at
 * different catalogs by rewriting the Initial Catalog value in their connection strings. Matching
 * order headers are read from the source, and each one is copied field by field and saved first so
 * that it gets its new key. Its detail lines are then read from the source and inserted under that
 * key. Each order succeeds or fails on its own, while errors in the query or the final save are
 * logged and rethrown to the caller.
 */
using DevExpress.XtraEditors;
using ErpEntityLibrary;
using System;
using System.Data.Entity;
using System.Linq;
using System.Windows.Forms;

namespace Quantum_Erp_Devir
{
    public partial class FormDevir : XtraForm
    {
        /// <summary>
        /// Reads its inputs from the form's editors and reports progress through
        /// backgroundWorkerAlinanSiparisDevri, so it is meant to run as that worker's job. Progress
        /// bar access is marshalled with Invoke. The source company, new company code, both
        /// database names and the date range must be filled in before it starts.
        /// </summary>
        private void AlinanSiparisDevriDb()
        {
            // The selected company code filters the source orders. A null EditValue throws here,
            // before any database is opened and outside both try blocks, so the exception leaves
            // the method without being logged to the list.
            string deviredileceksirket =
                gridLookUpEditAktifSirket.EditValue.ToString();
            // Taken verbatim from the text box and written as SirketKodu on every copied header,
            // and through the header onto every copied detail line.
            var yenisirketkodu = textEditYeniSirketNo.Text;
            // Starts as the current year and is replaced only when the year box parses as an
            // integer.
            int yili = DateTime.Now.Year;
            try
            {
                // Non-numeric or out-of-range text throws here, the empty catch swallows it, and
                // yili keeps the current year.
                yili = Convert.ToInt32(textEditYil.Text);
            }
            catch { }


            // Target context. It is built from the model's configured connection string, and only
            // the catalog name is then swapped for the new database name.
            using var yeniBaglam = new Erp_EntitiyEntities();
            var connStr = yeniBaglam.Database.Connection.ConnectionString;
            // The lookbehind matches the run of word characters after the key, meaning letters,
            // digits and underscores, and the match is case-sensitive. Two patterns are needed to
            // cover both spellings of the key. A connection string that names the database any
            // other way matches neither pattern and is left unchanged.
            var regexYeni = new System.Text.RegularExpressions.Regex(@"(?<=initial catalog=)\w+");
            var regexYeni2 = new System.Text.RegularExpressions.Regex(@"(?<=Initial Catalog=)\w+");
            // Both replacements run in sequence on the same string, so whichever spelling is
            // present gets rewritten, and a string without either key passes through untouched.
            var newConnStr = regexYeni.Replace(connStr, textEditYeniDatabaseAdi.Text);
            newConnStr = regexYeni2.Replace(newConnStr, textEditYeniDatabaseAdi.Text);
            // The connection string has to be set while the connection is still closed. Nothing
            // has queried this context yet, so the change takes effect on first use.
            yeniBaglam.Database.Connection.ConnectionString = newConnStr;
            // With proxies and lazy loading off, entities are plain objects. Reading a property of
            // a loaded order never triggers a hidden extra query, and navigation properties stay
            // unloaded unless included.
            yeniBaglam.Configuration.ProxyCreationEnabled = false;
            yeniBaglam.Configuration.LazyLoadingEnabled = false;
            // Each command on this context may run up to 180 seconds before a timeout exception.
            yeniBaglam.Database.CommandTimeout = 180;


            // Source context, built the same way but pointed at the catalog typed in
            // textBoxsqldatabase. All order and detail reads go through it.
            using var eskiBaglam = new Erp_EntitiyEntities();
            var connStre = eskiBaglam.Database.Connection.ConnectionString;
            var regexYenie = new System.Text.RegularExpressions.Regex(@"(?<=initial catalog=)\w+");
            var regexYeni2e = new System.Text.RegularExpressions.Regex(@"(?<=Initial Catalog=)\w+");
            var newConnStre = regexYenie.Replace(connStre, textBoxsqldatabase.Text);
            newConnStre = regexYeni2e.Replace(newConnStre, textBoxsqldatabase.Text);
            eskiBaglam.Database.Connection.ConnectionString = newConnStre;
            eskiBaglam.Configuration.ProxyCreationEnabled = false;
            eskiBaglam.Configuration.LazyLoadingEnabled = false;
            eskiBaglam.Database.CommandTimeout = 180;


            // This context is not used to read or write any order data; both databases go through
            // yeniBaglam and eskiBaglam, which are disposed when the method ends.
            using (var entity = new Erp_EntitiyEntities())
            {
                // These settings only affect this context, which the method never queries.
                entity.Configuration.ProxyCreationEnabled = false;
                entity.Configuration.LazyLoadingEnabled = false;
                entity.Database.CommandTimeout = 180;
                // Time of day is dropped, so the range starts at midnight of the chosen start
                // date.
                DateTime baslangic = dateEditAlinanBas.DateTime.Date;
                // Makes the range inclusive of the whole end day, up to its last tick. For example,
                // an end date of 31.12 gives bitis = 31.12 23:59:59.9999999, so an order stamped
                // inside the last second, such as 23:59:59.500, is still in the range.
                DateTime bitis = dateEditAlinanBit.DateTime.Date.AddDays(1).AddTicks(-1);
                // Catches failures outside the per-order try: the count query, opening the
                // enumeration, the final save and the log call. These abort the whole transfer.
                try
                {
                    // The filter keeps orders of the selected company whose type is Satis, whose
                    // realisation status is anything but Gercellesti, whose Tarih lies in the
                    // inclusive range, and whose Birlestirilmis is false or null. The query is
                    // deferred, so Count and the foreach each send their own query to the source
                    // database.
                    var siparisler = eskiBaglam.Siparisler.Where(car => car.SirketKodu == deviredileceksirket && car.Turu == (int)FiyatTuru.Satis && car.GerceklesmeDurumu != (int)UrunGerceklesmeDurumu.Gercellesti && car.Tarih >= baslangic && car.Tarih <= bitis && (car.Birlestirilmis != true));
                    // The progress maximum equals the number of orders. sayac rises by one per
                    // fully copied order, so the bar reaches the maximum only if no order fails.
                    // The bar is set on the UI thread.
                    int siparisSayisi = siparisler.Count();
                    // Invoke blocks until the UI thread has applied the maximum, so the limit is
                    // in place before the first ReportProgress call.
                    Invoke(new Action(() => progressBarControl1.Properties.Maximum = siparisSayisi));
                    var sayac = 0;
                    // Enumerating keeps a reader open on eskiBaglam while the inner detail query
                    // runs on the same context. That only works if the connection allows multiple
                    // active result sets.
                    foreach (var sip in siparisler)
                    {
                        // Scopes failures to a single order. An exception anywhere in its copy is
                        // handled below and the loop goes on with the next source order.
                        try
                        {
                            // A fresh entity rather than the source object, so it is tracked as
                            // Added by the target context and the source row is never attached to
                            // it. SiparisId is left unset, and the detail lines read it only after
                            // the save.
                            var _ekle = new ErpEntityLibrary.Siparisler();
                            _ekle.Turu = sip.Turu;
                            // The only header field that takes a new value instead of being copied
                            // from the source order.
                            _ekle.SirketKodu = yenisirketkodu;
                            _ekle.BolumKodu = sip.BolumKodu;
                            _ekle.Durumu = sip.Durumu;
                            _ekle.Tarih = sip.Tarih;
                            _ekle.No = sip.No;
                            _ekle.Ozelkod = sip.Ozelkod;
                            _ekle.BelgeNo = sip.BelgeNo;
                            _ekle.CariId = sip.CariId;
                            _ekle.Brut = sip.Brut;
                            _ekle.Isk = sip.Isk;
                            _ekle.Net = sip.Net;
                            _ekle.Masraf = sip.Masraf;
                            _ekle.Kdv = sip.Kdv;
                            _ekle.EkKdv = sip.EkKdv;
                            _ekle.GenelToplam = sip.GenelToplam;
                            _ekle.Aciklama = sip.Aciklama;
                            try
                            {
                                // If reading or assigning AmbarId throws, the empty catch leaves
                                // the new order's AmbarId at its default and the copy continues.
                                _ekle.AmbarId = sip.AmbarId;
                            }
                            catch { }
                            _ekle.MiktarNetKg = sip.MiktarNetKg;
                            _ekle.MiktarBrutKg = sip.MiktarBrutKg;
                            _ekle.MiktarHacimDs = sip.MiktarHacimDs;
                            try
                            {
                                // Same as for AmbarId: a failure leaves PlasiyerId at its default
                                // instead of failing the whole order.
                                _ekle.PlasiyerId = sip.PlasiyerId;
                            }
                            catch { }
                            _ekle.Vade = sip.Vade;
                            _ekle.OdemeTipId = sip.OdemeTipId;
                            _ekle.GerceklesmeDurumu = sip.GerceklesmeDurumu;
                            _ekle.EkBelge1 = sip.EkBelge1;
                            _ekle.EkBelge2 = sip.EkBelge2;
                            _ekle.EkBelge3 = sip.EkBelge3;
                            _ekle.EkBelge4 = sip.EkBelge4;
                            _ekle.EkBelge5 = sip.EkBelge5;
                            _ekle.CariSubeId = sip.CariSubeId;
                            _ekle.DovizKuru = sip.DovizKuru;
                            _ekle.DovizTuru = sip.DovizTuru;
                            _ekle.DovizGenelToplam = sip.DovizGenelToplam;
                            _ekle.GenelIsk1 = sip.GenelIsk1;
                            _ekle.GenelIsk2 = sip.GenelIsk2;
                            _ekle.GenelIsk3 = sip.GenelIsk3;
                            _ekle.GenelIskTutar1 = sip.GenelIskTutar1;
                            _ekle.GenelIskTutar2 = sip.GenelIskTutar2;
                            _ekle.GenelIskTutar3 = sip.GenelIskTutar3;
                            _ekle.TevfikatTutar = sip.TevfikatTutar;
                            _ekle.TeslimatSekli = sip.TeslimatSekli;
                            _ekle.TeslimatSekliAciklama = sip.TeslimatSekliAciklama;
                            _ekle.TasimaSekli = sip.TasimaSekli;
                            _ekle.TasimaSekliAciklama = sip.TasimaSekliAciklama;
                            _ekle.YonetimOnayladi = sip.YonetimOnayladi;
                            _ekle.YonetimOnaylayan = sip.YonetimOnaylayan;
                            _ekle.YonetimOnayZamani = sip.YonetimOnayZamani;
                            _ekle.AracId = sip.AracId;
                            _ekle.ToplamKg = sip.ToplamKg;
                            _ekle.AracKg = sip.AracKg;
                            _ekle.ToplamM3 = sip.ToplamM3;
                            _ekle.AracM3 = sip.AracM3;
                            _ekle.DolulukYuzde = sip.DolulukYuzde;
                            _ekle.TicariProgramAktarildi = sip.TicariProgramAktarildi;
                            _ekle.TicariProgramFisNo = sip.TicariProgramFisNo;
                            _ekle.Ozelkod = sip.Ozelkod;
                            _ekle.OdemeOnayGerekli = sip.OdemeOnayGerekli;
                            _ekle.OdemeOnayladi = sip.OdemeOnayladi;
                            _ekle.OdemeOnaylayan = sip.OdemeOnaylayan;
                            _ekle.OdemeOnayZamani = sip.OdemeOnayZamani;
                            _ekle.IhracatOlustu = sip.IhracatOlustu;
                            _ekle.IstenilenTeslimTarihi = sip.IstenilenTeslimTarihi;
                            _ekle.UretimTamamlanmaTarihi = sip.UretimTamamlanmaTarihi;
                            _ekle.PlanlananDepoCikisZamani = sip.PlanlananDepoCikisZamani;
                            _ekle.PlanlananGumrukCikisZamani = sip.PlanlananGumrukCikisZamani;
                            _ekle.SevkPlanlayan = sip.SevkPlanlayan;
                            _ekle.SevkPlanlamaZamani = sip.SevkPlanlamaZamani;
                            _ekle.SevkEdilemez = sip.SevkEdilemez;
                            _ekle.SevkEdilemezNotu = sip.SevkEdilemezNotu;
                            _ekle.YurtIciSevkiyatFirması = sip.YurtIciSevkiyatFirması;
                            _ekle.YurtIciSevkiyatTutari = sip.YurtIciSevkiyatTutari;
                            _ekle.YurtDisiSevkiyatFirması = sip.YurtDisiSevkiyatFirması;
                            _ekle.YurtDisiSevkiyatTutari = sip.YurtDisiSevkiyatTutari;
                            _ekle.UretimPlanlandi = sip.UretimPlanlandi;
                            _ekle.UretimPlanlananBaslama = sip.UretimPlanlananBaslama;
                            _ekle.UretimPlanlananBitirme = sip.UretimPlanlananBitirme;
                            _ekle.UretimPlanlayan = sip.UretimPlanlayan;
                            _ekle.UretimPlanlamaZamani = sip.UretimPlanlamaZamani;
                            _ekle.UretimPlanAciklamasi = sip.UretimPlanAciklamasi;
                            _ekle.TeslimEdilecekGumrukKapisi = sip.TeslimEdilecekGumrukKapisi;
                            _ekle.OdemeTipi = sip.OdemeTipi;
                            _ekle.OdemeGunu = sip.OdemeGunu;
                            _ekle.OdemeTipiId = sip.OdemeTipiId;
                            // Not copied. The new order gets 0 here, so it carries none of the
                            // source order's offer id.
                            _ekle.TeklifId = 0;
                            _ekle.TeklifDurumunda = sip.TeklifDurumunda;
                            _ekle.SiparisDurumunda = sip.SiparisDurumunda;
                            _ekle.OdemeSekliDetayi = sip.OdemeSekliDetayi;
                            _ekle.YeniCariHesap = sip.YeniCariHesap;
                            _ekle.TeslimEdilecekYer = sip.TeslimEdilecekYer;
                            _ekle.PostaKodu = sip.PostaKodu;
                            _ekle.VergiNo = sip.VergiNo;
                            _ekle.BankaAdi = sip.BankaAdi;
                            _ekle.BankaSubesi = sip.BankaSubesi;
                            _ekle.BankaHesapNo = sip.BankaHesapNo;
                            _ekle.BankaSubeNo = sip.BankaSubeNo;
                            _ekle.BankaIbanNo = sip.BankaIbanNo;
                            _ekle.BankaSwiftCode = sip.BankaSwiftCode;
                            _ekle.BankaDigerAciklama = sip.BankaDigerAciklama;
                            _ekle.GenelIndirimOran = sip.GenelIndirimOran;
                            _ekle.GenelIndirimTutar = sip.GenelIndirimTutar;
                            _ekle.FinansUretilebilir = sip.FinansUretilebilir;
                            _ekle.FinansYuklenebilir = sip.FinansYuklenebilir;
                            _ekle.FinansYuklenebilirOnayZamani = sip.FinansYuklenebilirOnayZamani;
                            _ekle.FinansUretilebilirOnayZamani = sip.FinansUretilebilirOnayZamani;
                            _ekle.SurecDepertman = sip.SurecDepertman;
                            _ekle.SurecDepertmanAdi = sip.SurecDepertmanAdi;
                            _ekle.OncelikSira = sip.OncelikSira;
                            _ekle.TeslimAciklamasi = sip.TeslimAciklamasi;
                            _ekle.TeslimCariAdi = sip.TeslimCariAdi;
                            _ekle.TeslimAdres = sip.TeslimAdres;
                            _ekle.TeslimUlke = sip.TeslimUlke;
                            _ekle.TeslimVergiNo = sip.TeslimVergiNo;
                            _ekle.TeslimTelNo = sip.TeslimTelNo;
                            _ekle.SigortaTutari = sip.SigortaTutari;
                            _ekle.NavlunTutar = sip.NavlunTutar;
                            _ekle.SevkiyatDisTicaretNotu = sip.SevkiyatDisTicaretNotu;
                            _ekle.UretimDurumTuru = sip.UretimDurumTuru;
                            _ekle.UretimDurumu = sip.UretimDurumu;
                            _ekle.TeslimEdildiKapandi = sip.TeslimEdildiKapandi;
                            _ekle.Ulke = sip.Ulke;
                            _ekle.Adres = sip.Adres;
                            _ekle.Sehir = sip.Sehir;
                            _ekle.Ilce = sip.Ilce;
                            _ekle.Tel = sip.Tel;
                            _ekle.OncelikDurumTuru = sip.OncelikDurumTuru;
                            _ekle.OncelikDurum = sip.OncelikDurum;
                            _ekle.TerminTarihi = sip.TerminTarihi;
                            _ekle.Ihracat = sip.Ihracat;
                            _ekle.IthalatOlustu = sip.IthalatOlustu;
                            _ekle.Ithalat = sip.Ithalat;
                            _ekle.DinamikNumaraSablonuId = sip.DinamikNumaraSablonuId;
                            _ekle.EkleyenKullaniciAdiSoyadi = sip.EkleyenKullaniciAdiSoyadi;
                            _ekle.EkleyenKullaniciId = sip.EkleyenKullaniciId;
                            _ekle.EklemeZamani = sip.EklemeZamani;
                            _ekle.DuzeltenKullaniciAdiSoyadi = sip.DuzeltenKullaniciAdiSoyadi;
                            _ekle.DuzeltenKullaniciId = sip.DuzeltenKullaniciId;
                            _ekle.DuzeltmeZamani = sip.DuzeltmeZamani;
                            _ekle.MobilSiparis = sip.MobilSiparis;
                            _ekle.Onaylandi = sip.Onaylandi;
                            _ekle.OnayGerekli = sip.OnayGerekli;
                            _ekle.Onaylayan = sip.Onaylayan;
                            _ekle.OnayTarihi = sip.OnayTarihi;
                            _ekle.MobilSistemeGelisTarihi = sip.MobilSistemeGelisTarihi;
                            _ekle.YazdirlimaSayisi = sip.YazdirlimaSayisi;
                            _ekle.YazdirmaZamani = sip.YazdirmaZamani;
                            _ekle.RezerveEdilsin = sip.RezerveEdilsin;


                            // The header is saved on its own, before its details, because the
                            // detail rows need the key the save fills in on _ekle.
                            yeniBaglam.Siparisler.Add(_ekle);
                            // If this save fails, the order is reported below and skipped, and
                            // _ekle is dropped from the context, so no later SaveChanges on
                            // yeniBaglam tries to insert it again.
                            yeniBaglam.SaveChanges();
                            // Selects the detail lines by the source order's id, not the new one.
                            // The query runs while the outer order enumeration is still open on
                            // the same context.
                            var siparisDetaylariAktar = eskiBaglam.SiparisDetaylari.Where(d => d.SiparisId == sip.SiparisId);
                            foreach (var siparisDetayi in siparisDetaylariAktar)
                            {
                                var detayekle = new ErpEntityLibrary.SiparisDetaylari();
                                // The new header's key ties the detail line to the copied order in
                                // the target database.
                                detayekle.SiparisId = _ekle.SiparisId;
                                // Company code, department code and date come from the new header,
                                // not from the source detail row. This keeps each line consistent
                                // with its order, including the new company code.
                                detayekle.SirketKodu = _ekle.SirketKodu;
                                detayekle.BolumKodu = _ekle.BolumKodu;
                                detayekle.Turu = siparisDetayi.Turu;
                                detayekle.Tarih = _ekle.Tarih;
                                detayekle.No = siparisDetayi.No;
                                detayekle.MalzemeId = siparisDetayi.MalzemeId;
                                detayekle.GirisCikisKodu = siparisDetayi.GirisCikisKodu;
                                detayekle.Miktar = siparisDetayi.Miktar;
                                detayekle.GerceklesenMiktar = siparisDetayi.GerceklesenMiktar;
                                detayekle.Brm = siparisDetayi.Brm;
                                detayekle.BrmCarpani = siparisDetayi.BrmCarpani;
                                detayekle.BrmSira = siparisDetayi.BrmSira;
                                detayekle.AnaMiktari = siparisDetayi.AnaMiktari;
                                detayekle.GerceklesenAnaMiktar = siparisDetayi.GerceklesenAnaMiktar;
                                detayekle.BrmFiyati = siparisDetayi.BrmFiyati;
                                detayekle.Brut = siparisDetayi.Brut;
                                detayekle.Isk1 = siparisDetayi.Isk1;
                                detayekle.Isk2 = siparisDetayi.Isk2;
                                detayekle.Isk3 = siparisDetayi.Isk3;
                                detayekle.Isk4 = siparisDetayi.Isk4;
                                detayekle.Isk5 = siparisDetayi.Isk5;
                                detayekle.Isk6 = siparisDetayi.Isk6;
                                detayekle.Isk7 = siparisDetayi.Isk7;
                                detayekle.Isk8 = siparisDetayi.Isk8;
                                detayekle.IskTutari = siparisDetayi.IskTutari;
                                detayekle.Net = siparisDetayi.Net;
                                detayekle.Masraf = siparisDetayi.Masraf;
                                detayekle.Kdv = siparisDetayi.Kdv;
                                detayekle.EkKdv = siparisDetayi.EkKdv;
                                detayekle.GenelTutar = siparisDetayi.GenelTutar;
                                detayekle.Aciklama = siparisDetayi.Aciklama;
                                detayekle.AmbarKodu = siparisDetayi.AmbarKodu;
                                detayekle.MiktarNetKg = siparisDetayi.MiktarNetKg;
                                detayekle.MiktarBrutKg = siparisDetayi.MiktarBrutKg;
                                detayekle.MiktarHacimDs = siparisDetayi.MiktarHacimDs;
                                detayekle.PlasiyerId = siparisDetayi.PlasiyerId;
                                detayekle.AmbarFisAltSatiri = siparisDetayi.AmbarFisAltSatiri;
                                detayekle.KayitTarihi = siparisDetayi.KayitTarihi;
                                // As with the header's offer id, the link to a source offer detail
                                // line is reset to 0.
                                detayekle.TeklifDetayId = 0;
                                detayekle.OdemeId = siparisDetayi.OdemeId;
                                detayekle.RenkId = siparisDetayi.RenkId;
                                detayekle.BedenId = siparisDetayi.BedenId;
                                detayekle.DetayAciklama = siparisDetayi.DetayAciklama;
                                detayekle.DovizKuru = siparisDetayi.DovizKuru;
                                detayekle.DovizTuru = siparisDetayi.DovizTuru;
                                detayekle.DovizGenelTutar = siparisDetayi.DovizGenelTutar;
                                detayekle.DovizBirimFiyat = siparisDetayi.DovizBirimFiyat;
                                detayekle.KdvOran = siparisDetayi.KdvOran;
                                detayekle.GenelIsk1 = siparisDetayi.GenelIsk1;
                                detayekle.GenelIsk2 = siparisDetayi.GenelIsk2;
                                detayekle.GenelIsk3 = siparisDetayi.GenelIsk3;
                                detayekle.GenelIskTutar1 = siparisDetayi.GenelIskTutar1;
                                detayekle.GenelIskTutar2 = siparisDetayi.GenelIskTutar2;
                                detayekle.GenelIskTutar3 = siparisDetayi.GenelIskTutar3;
                                detayekle.TevfikatPay = siparisDetayi.TevfikatPay;
                                detayekle.TevfikatPayda = siparisDetayi.TevfikatPayda;
                                detayekle.TevfikatTutar = siparisDetayi.TevfikatTutar;
                                detayekle.Isk1Tutar = siparisDetayi.Isk1Tutar;
                                detayekle.Isk2Tutar = siparisDetayi.Isk2Tutar;
                                detayekle.Isk3Tutar = siparisDetayi.Isk3Tutar;
                                detayekle.Isk4Tutar = siparisDetayi.Isk4Tutar;
                                detayekle.Isk5Tutar = siparisDetayi.Isk5Tutar;
                                detayekle.Isk6Tutar = siparisDetayi.Isk6Tutar;
                                detayekle.Isk7Tutar = siparisDetayi.Isk7Tutar;
                                detayekle.Isk8Tutar = siparisDetayi.Isk8Tutar;
                                detayekle.KdvMuafiyetKodu = siparisDetayi.KdvMuafiyetKodu;
                                detayekle.RezerveEdilsin = siparisDetayi.RezerveEdilsin;


                                yeniBaglam.SiparisDetaylari.Add(detayekle);
                                // Each detail line is committed on its own. If a later line fails,
                                // the header and the lines already saved stay in the target
                                // database, while the order is not counted in sayac.
                                yeniBaglam.SaveChanges();
                            }
                            // Counted only after the header and every detail line have been saved.
                            sayac++;
                            // Passes the running count of copied orders rather than a percentage,
                            // which matches the maximum set to the number of orders.
                            backgroundWorkerAlinanSiparisDevri.ReportProgress(sayac);
                        }
                        catch (Exception ex)
                        {
                            // Detaches every entity still in the Added state, which is the header
                            // or detail line whose save just failed. Without this, the next
                            // SaveChanges would retry it and fail again. Rows already saved are in
                            // the Unchanged state and stay tracked.
                            yeniBaglam.ChangeTracker.Entries().Where(g => g.State == EntityState.Added).ToList().ForEach(g => g.State = EntityState.Detached);
                            // Shows the full exception text for the failing order, after which the
                            // loop continues with the next order.
                            FormMesaj.ShowBox(ex.ToString(), "Hata", FormMesaj.MesajTuru.Hata);
                        }
                    }
                    // Every successful order was saved inside the loop and failed inserts were
                    // detached, so this call only writes whatever Added or Modified entries are
                    // still tracked.
                    yeniBaglam.SaveChanges();
                    // The reported number is the count of orders copied; failed orders are not
                    // counted.
                    ListeyeEkle("Sipariş Kayıtları Devrediliyor..." + sayac.ToString() + " Adet Sipariş Kaydı Eklendi.");
                    // Blocks the worker thread for one second after the summary line, before the
                    // contexts are disposed and the method returns.
                    System.Threading.Thread.Sleep(1000);
                }
                catch (Exception ex)
                {
                    // Logged, and handed on to the worker, whose Completed handler shows the error
                    // instead of the success message.
                    ListeyeEkle("Sipariş Devri Hata Oluştu !" + ex.ToString());
                    // A bare throw keeps the original stack trace of the exception that was logged
                    // above.
                    throw;
                }
            }
        }
    }
}
