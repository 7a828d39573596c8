/*
 * Copies one company's open orders, with their detail lines, from one database into another under
 * a new company code. Two contexts built from the same model are pointed at different databases by
 * rewriting the catalog name in their connection strings. eskifirma reads orders and lines, and
 * yenifirma looks up customer accounts and receives the copies. Each order header is saved before
 * its lines so that the lines can carry the header's new key. All saves share one
 * TransactionScope, so they commit together when it completes, while an error in a single order is
 * shown and that order is skipped.
 */
using System;
using System.Data;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using ErpEntityLibrary;
using System.Transactions;
using System.Data.Entity;

namespace Quantum_Erp_Devir
{
    public partial class FormDevir : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Runs on the background worker thread, since progress goes out through
        /// backgroundWorkerVerilenSiparisDevri.ReportProgress. Orders are read through eskifirma and
        /// written through yenifirma, each pointed at the database named in its own text box.
        /// </summary>
        private void VerilenSiparisDevriDb()
        {
            // Source company code, used only in the order filter. If nothing is selected and
            // EditValue is null, ToString throws here, before any transaction or context exists.
            String deviredileceksirket = gridLookUpEditAktifSirket.EditValue.ToString();
            // Target company code. It is written into every copied header and line, and it is used
            // to find the customer account in the new database.
            String yenisirketkodu = textEditYeniSirketNo.Text;

            // yil starts as the current year and keeps that value whenever textEditYil does not
            // parse. For example, an empty box or "20x" makes Convert throw, and the empty catch
            // leaves the default.
            int yil = DateTime.Now.Year;
            try
            {
                yil = Convert.ToInt32(textEditYil.Text);
            }
            catch
            {

            }
            

            // All writes from both contexts run inside this scope. They commit only if
            // scope.Complete() is reached at the end. An exception from the outer try skips
            // Complete, so every order saved so far rolls back. Two contexts on different
            // connection strings inside one scope can escalate to a distributed transaction. The
            // scope may run 15 minutes, as a few hundred orders saved line by line outlast the
            // default of one minute.
            using (TransactionScope scope = new TransactionScope(TransactionScopeOption.Required, new TimeSpan(0, 15, 0)))
            {
                using Erp_EntitiyEntities yenifirma = new Erp_EntitiyEntities();

                // The configured connection string is the template. Only its catalog name is
                // replaced, so server and credentials stay as configured.
                var connStr = yenifirma.Database.Connection.ConnectionString;

                // The lookbehind is case-sensitive, so two patterns cover the lower-case and
                // capitalised key spellings. \w+ stops at the first non-word character such as
                // ';'. For example, "…;initial catalog=Eski;user id=…" with "Yeni" typed becomes
                // "…;initial catalog=Yeni;user id=…". A spelling neither pattern matches leaves
                // the string unchanged, and the context stays on the configured database.
                System.Text.RegularExpressions.Regex rex = new System.Text.RegularExpressions.Regex(@"(?<=initial catalog=)\w+");
                System.Text.RegularExpressions.Regex rex2 = new System.Text.RegularExpressions.Regex(@"(?<=Initial Catalog=)\w+");

                string _connectionString = rex.Replace(connStr, textEditYeniDatabaseAdi.Text);
                _connectionString = rex2.Replace(_connectionString, textEditYeniDatabaseAdi.Text);


                // This must be set before the context runs its first query, because that query
                // opens the connection with whatever string is set at that moment.
                yenifirma.Database.Connection.ConnectionString = _connectionString;

                // With proxies and lazy loading off, entities are plain objects, and navigation
                // properties stay unloaded unless included explicitly. CommandTimeout is in
                // seconds and applies to each command, not to the whole transfer.
                yenifirma.Configuration.ProxyCreationEnabled = false;
                yenifirma.Configuration.LazyLoadingEnabled = false;
                yenifirma.Database.CommandTimeout = 180;

                using Erp_EntitiyEntities eskifirma = new Erp_EntitiyEntities();

                var connStreski = eskifirma.Database.Connection.ConnectionString;


                // Same two-spelling replacement as for yenifirma, this time with the database name
                // from textBoxsqldatabase.
                System.Text.RegularExpressions.Regex rexeski = new System.Text.RegularExpressions.Regex(@"(?<=initial catalog=)\w+");
                System.Text.RegularExpressions.Regex rex2eski = new System.Text.RegularExpressions.Regex(@"(?<=Initial Catalog=)\w+");

                string _connectionStringeski = rexeski.Replace(connStreski, textBoxsqldatabase.Text);
                _connectionStringeski = rex2eski.Replace(_connectionStringeski, textBoxsqldatabase.Text);


                // This points eskifirma at the database typed in textBoxsqldatabase. The order
                // list is read from it; the customer accounts are looked up through yenifirma.
                eskifirma.Database.Connection.ConnectionString = _connectionStringeski;

                // Same plain-entity settings and per-command timeout as yenifirma.
                eskifirma.Configuration.ProxyCreationEnabled = false;
                eskifirma.Configuration.LazyLoadingEnabled = false;
                eskifirma.Database.CommandTimeout = 180;


                // db2 keeps the configured connection string, unlike the two rewritten contexts
                // above.
                using (Erp_EntitiyEntities db2 = new Erp_EntitiyEntities())
                {
                    
                    // Same plain-entity settings and timeout as the other two contexts.
                    db2.Configuration.ProxyCreationEnabled = false;
                    db2.Configuration.LazyLoadingEnabled = false;
                    db2.Database.CommandTimeout = 180;

                    // .Date drops the time of day, so the range starts at midnight of the chosen
                    // start day.
                    DateTime baslangic = dateEditVerilenBas.DateTime.Date;

                    // The end is the last tick of the chosen day. For example, picking day D
                    // gives D 00:00:00 + 1 day − 1 tick = D 23:59:59.9999999, so orders stamped
                    // during D are included.
                    DateTime bitis = dateEditVerilenBit.DateTime.Date.AddDays(1).AddTicks(-1);

                    // Anything thrown from here on that the per-order catch does not absorb skips
                    // scope.Complete below, so all saved orders roll back.
                    try
                    {

                        // The query is deferred and runs against the old database. It selects
                        // orders of the chosen company with Turu 1, not yet fulfilled, dated
                        // within [baslangic, bitis] inclusive, and not merged. If Birlestirilmis
                        // is nullable, "!= true" under Entity Framework's default C# null
                        // semantics also keeps rows whose flag is null.
                        var list = eskifirma.Siparisler.Where(car => car.SirketKodu == deviredileceksirket && car.Turu == 1 && car.GerceklesmeDurumu != (int)UrunGerceklesmeDurumu.Gercellesti && (car.Tarih >= baslangic && car.Tarih <= bitis) && car.Birlestirilmis != true);
                       
                        // Count() runs its own query, so the bar maximum can differ from the rows
                        // enumerated below if the data changes in between. The bar is set on the
                        // UI thread.
                        int siparisSayisi = list.Count();
                        Invoke(new Action(() => progressBarControl1.Properties.Maximum = siparisSayisi));
                        
                        // devredilen counts orders whose header and every line were saved. A
                        // failed order is never counted.
                        int devredilen = 0;

                        // Enumerating runs the query again, separately from Count, and streams
                        // orders one at a time from eskifirma.
                        foreach (var sip in list)
                        {
                            // Errors are caught per order, so one failing order shows a message
                            // and the loop moves on to the next. The failure does not cancel the
                            // transaction, and the order's rows still waiting to be saved are
                            // dropped so that later saves do not repeat them.
                            try
                            {





                                // A fresh entity is filled from sip instead of reusing sip, so
                                // yenifirma never tracks an object loaded by eskifirma. SiparisId
                                // is left unset, so the copy gets its own key in the new database.
                                Siparisler yeni = new Siparisler();
                                yeni.Turu = sip.Turu;
                                // Only the company code is changed on the header. No, BelgeNo and
                                // the other fields are copied as they are.
                                yeni.SirketKodu = yenisirketkodu;
                                yeni.BolumKodu = sip.BolumKodu;
                                yeni.Durumu = sip.Durumu;
                                yeni.Tarih = sip.Tarih;
                                yeni.No = sip.No;
                                yeni.Ozelkod = sip.Ozelkod;
                                yeni.BelgeNo = sip.BelgeNo;
                                // The filter requires the same CariId, so cari.CariId equals
                                // sip.CariId, and the lookup only checks that the account exists
                                // under the new company code. With no match, FirstOrDefault
                                // returns null and the next line throws, sending this order to the
                                // per-order catch before anything is saved for it.
                                var cari = yenifirma.Cariler.Where(c => c.CariId == sip.CariId && c.SirketKodu == yenisirketkodu).FirstOrDefault();
                                yeni.CariId = cari.CariId;
                                yeni.Brut = sip.Brut;
                                yeni.Isk = sip.Isk;
                                yeni.Net = sip.Net;
                                yeni.Masraf = sip.Masraf;
                                yeni.Kdv = sip.Kdv;
                                yeni.EkKdv = sip.EkKdv;
                                yeni.GenelToplam = sip.GenelToplam;
                                yeni.Aciklama = sip.Aciklama;
                                try
                                {
                                    yeni.AmbarId = sip.AmbarId;
                                }
                                catch
                                {

                                }

                                yeni.MiktarNetKg = sip.MiktarNetKg;
                                yeni.MiktarBrutKg = sip.MiktarBrutKg;
                                yeni.MiktarHacimDs = sip.MiktarHacimDs;
                                try
                                {
                                    yeni.PlasiyerId = sip.PlasiyerId;
                                }
                                catch
                                {

                                }
                                yeni.Vade = sip.Vade;
                                yeni.OdemeTipId = sip.OdemeTipId;
                                yeni.GerceklesmeDurumu = sip.GerceklesmeDurumu;
                                yeni.EkBelge1 = sip.EkBelge1;
                                yeni.EkBelge2 = sip.EkBelge2;
                                yeni.EkBelge3 = sip.EkBelge3;
                                yeni.EkBelge4 = sip.EkBelge4;
                                yeni.EkBelge5 = sip.EkBelge5;
                                yeni.CariSubeId = sip.CariSubeId;
                                yeni.DovizKuru = sip.DovizKuru;
                                yeni.DovizTuru = sip.DovizTuru;
                                yeni.DovizGenelToplam = sip.DovizGenelToplam;
                                yeni.GenelIsk1 = sip.GenelIsk1;
                                yeni.GenelIsk2 = sip.GenelIsk2;
                                yeni.GenelIsk3 = sip.GenelIsk3;
                                yeni.GenelIskTutar1 = sip.GenelIskTutar1;
                                yeni.GenelIskTutar2 = sip.GenelIskTutar2;
                                yeni.GenelIskTutar3 = sip.GenelIskTutar3;
                                yeni.TevfikatTutar = sip.TevfikatTutar;
                                yeni.TeslimatSekli = sip.TeslimatSekli;
                                yeni.TeslimatSekliAciklama = sip.TeslimatSekliAciklama;
                                yeni.TasimaSekli = sip.TasimaSekli;
                                yeni.TasimaSekliAciklama = sip.TasimaSekliAciklama;
                                yeni.YonetimOnayladi = sip.YonetimOnayladi;
                                yeni.YonetimOnaylayan = sip.YonetimOnaylayan;
                                yeni.YonetimOnayZamani = sip.YonetimOnayZamani;
                                yeni.AracId = sip.AracId;
                                yeni.ToplamKg = sip.ToplamKg;
                                yeni.AracKg = sip.AracKg;
                                yeni.ToplamM3 = sip.ToplamM3;
                                yeni.AracM3 = sip.AracM3;
                                yeni.DolulukYuzde = sip.DolulukYuzde;
                                yeni.TicariProgramAktarildi = sip.TicariProgramAktarildi;
                                yeni.TicariProgramFisNo = sip.TicariProgramFisNo;
                                yeni.Ozelkod = sip.Ozelkod;
                                yeni.OdemeOnayGerekli = sip.OdemeOnayGerekli;
                                yeni.OdemeOnayladi = sip.OdemeOnayladi;
                                yeni.OdemeOnaylayan = sip.OdemeOnaylayan;
                                yeni.OdemeOnayZamani = sip.OdemeOnayZamani;
                                yeni.IhracatOlustu = sip.IhracatOlustu;
                                yeni.IstenilenTeslimTarihi = sip.IstenilenTeslimTarihi;
                                yeni.UretimTamamlanmaTarihi = sip.UretimTamamlanmaTarihi;
                                yeni.PlanlananDepoCikisZamani = sip.PlanlananDepoCikisZamani;
                                yeni.PlanlananGumrukCikisZamani = sip.PlanlananGumrukCikisZamani;
                                yeni.SevkPlanlayan = sip.SevkPlanlayan;
                                yeni.SevkPlanlamaZamani = sip.SevkPlanlamaZamani;
                                yeni.SevkEdilemez = sip.SevkEdilemez;
                                yeni.SevkEdilemezNotu = sip.SevkEdilemezNotu;
                                yeni.YurtIciSevkiyatFirması = sip.YurtIciSevkiyatFirması;
                                yeni.YurtIciSevkiyatTutari = sip.YurtIciSevkiyatTutari;
                                yeni.YurtDisiSevkiyatFirması = sip.YurtDisiSevkiyatFirması;
                                yeni.YurtDisiSevkiyatTutari = sip.YurtDisiSevkiyatTutari;
                                yeni.UretimPlanlandi = sip.UretimPlanlandi;
                                yeni.UretimPlanlananBaslama = sip.UretimPlanlananBaslama;
                                yeni.UretimPlanlananBitirme = sip.UretimPlanlananBitirme;
                                yeni.UretimPlanlayan = sip.UretimPlanlayan;
                                yeni.UretimPlanlamaZamani = sip.UretimPlanlamaZamani;
                                yeni.UretimPlanAciklamasi = sip.UretimPlanAciklamasi;
                                yeni.TeslimEdilecekGumrukKapisi = sip.TeslimEdilecekGumrukKapisi;
                                yeni.OdemeTipi = sip.OdemeTipi;
                                yeni.OdemeGunu = sip.OdemeGunu;
                                yeni.OdemeTipiId = sip.OdemeTipiId;
                                // The link to an offer is reset to 0 rather than copied.
                                yeni.TeklifId = 0;
                                yeni.TeklifDurumunda = sip.TeklifDurumunda;
                                yeni.SiparisDurumunda = sip.SiparisDurumunda;
                                yeni.OdemeSekliDetayi = sip.OdemeSekliDetayi;
                                yeni.YeniCariHesap = sip.YeniCariHesap;
                                yeni.TeslimEdilecekYer = sip.TeslimEdilecekYer;
                                yeni.PostaKodu = sip.PostaKodu;
                                yeni.VergiNo = sip.VergiNo;
                                yeni.BankaAdi = sip.BankaAdi;
                                yeni.BankaSubesi = sip.BankaSubesi;
                                yeni.BankaHesapNo = sip.BankaHesapNo;
                                yeni.BankaSubeNo = sip.BankaSubeNo;
                                yeni.BankaIbanNo = sip.BankaIbanNo;
                                yeni.BankaSwiftCode = sip.BankaSwiftCode;
                                yeni.BankaDigerAciklama = sip.BankaDigerAciklama;
                                yeni.GenelIndirimOran = sip.GenelIndirimOran;
                                yeni.GenelIndirimTutar = sip.GenelIndirimTutar;
                                yeni.FinansUretilebilir = sip.FinansUretilebilir;
                                yeni.FinansYuklenebilir = sip.FinansYuklenebilir;
                                yeni.FinansYuklenebilirOnayZamani = sip.FinansYuklenebilirOnayZamani;
                                yeni.FinansUretilebilirOnayZamani = sip.FinansUretilebilirOnayZamani;
                                yeni.SurecDepertman = sip.SurecDepertman;
                                yeni.SurecDepertmanAdi = sip.SurecDepertmanAdi;
                                yeni.OncelikSira = sip.OncelikSira;
                                yeni.TeslimAciklamasi = sip.TeslimAciklamasi;
                                yeni.TeslimCariAdi = sip.TeslimCariAdi;
                                yeni.TeslimAdres = sip.TeslimAdres;
                                yeni.TeslimUlke = sip.TeslimUlke;
                                yeni.TeslimVergiNo = sip.TeslimVergiNo;
                                yeni.TeslimTelNo = sip.TeslimTelNo;
                                yeni.SigortaTutari = sip.SigortaTutari;
                                yeni.NavlunTutar = sip.NavlunTutar;
                                yeni.SevkiyatDisTicaretNotu = sip.SevkiyatDisTicaretNotu;
                                yeni.UretimDurumTuru = sip.UretimDurumTuru;
                                yeni.UretimDurumu = sip.UretimDurumu;
                                yeni.TeslimEdildiKapandi = sip.TeslimEdildiKapandi;
                                yeni.Ulke = sip.Ulke;
                                yeni.Adres = sip.Adres;
                                yeni.Sehir = sip.Sehir;
                                yeni.Ilce = sip.Ilce;
                                yeni.Tel = sip.Tel;
                                yeni.OncelikDurumTuru = sip.OncelikDurumTuru;
                                yeni.OncelikDurum = sip.OncelikDurum;
                                yeni.TerminTarihi = sip.TerminTarihi;
                                yeni.Ihracat = sip.Ihracat;
                                yeni.IthalatOlustu = sip.IthalatOlustu;
                                yeni.Ithalat = sip.Ithalat;
                                yeni.DinamikNumaraSablonuId = sip.DinamikNumaraSablonuId;
                                yeni.EkleyenKullaniciAdiSoyadi = sip.EkleyenKullaniciAdiSoyadi;
                                yeni.EkleyenKullaniciId = sip.EkleyenKullaniciId;
                                yeni.EklemeZamani = sip.EklemeZamani;
                                yeni.DuzeltenKullaniciAdiSoyadi = sip.DuzeltenKullaniciAdiSoyadi;
                                yeni.DuzeltenKullaniciId = sip.DuzeltenKullaniciId;
                                yeni.DuzeltmeZamani = sip.DuzeltmeZamani;
                                yeni.MobilSiparis = sip.MobilSiparis;
                                yeni.Onaylandi = sip.Onaylandi;
                                yeni.OnayGerekli = sip.OnayGerekli;
                                yeni.Onaylayan = sip.Onaylayan;
                                yeni.OnayTarihi = sip.OnayTarihi;
                                yeni.MobilSistemeGelisTarihi = sip.MobilSistemeGelisTarihi;
                                yeni.YazdirlimaSayisi = sip.YazdirlimaSayisi;
                                yeni.YazdirmaZamani = sip.YazdirmaZamani;
                                yeni.RezerveEdilsin = sip.RezerveEdilsin;




                                // The header is saved on its own first, so that EF writes any
                                // store-generated key back into yeni.SiparisId before the lines
                                // below read it.
                                yenifirma.Siparisler.Add(yeni);
                                yenifirma.SaveChanges();



                                // Lines are read from the old database by the old order's key,
                                // sip.SiparisId, not by the new key.
                                var liste2 = eskifirma.SiparisDetaylari.Where(d => d.SiparisId == sip.SiparisId);
                                foreach (var satir in liste2)
                                {
                                    SiparisDetaylari yenidetay = new SiparisDetaylari();
                                    // Each line is re-parented to the new header's key. Company
                                    // code, section code and date are taken from the new header,
                                    // and the remaining fields come from the old line.
                                    yenidetay.SiparisId = yeni.SiparisId;
                                    yenidetay.SirketKodu = yeni.SirketKodu;
                                    yenidetay.BolumKodu = yeni.BolumKodu;
                                    yenidetay.Turu = satir.Turu;
                                    yenidetay.Tarih = yeni.Tarih;
                                    yenidetay.No = satir.No;
                                    yenidetay.MalzemeId = satir.MalzemeId;
                                    yenidetay.GirisCikisKodu = satir.GirisCikisKodu;
                                    yenidetay.Miktar = satir.Miktar;
                                    yenidetay.GerceklesenMiktar = satir.GerceklesenMiktar;
                                    yenidetay.Brm = satir.Brm;
                                    yenidetay.BrmCarpani = satir.BrmCarpani;
                                    yenidetay.BrmSira = satir.BrmSira;
                                    yenidetay.AnaMiktari = satir.AnaMiktari;
                                    yenidetay.GerceklesenAnaMiktar = satir.GerceklesenAnaMiktar;
                                    yenidetay.BrmFiyati = satir.BrmFiyati;
                                    yenidetay.Brut = satir.Brut;
                                    yenidetay.Isk1 = satir.Isk1;
                                    yenidetay.Isk2 = satir.Isk2;
                                    yenidetay.Isk3 = satir.Isk3;
                                    yenidetay.Isk4 = satir.Isk4;
                                    yenidetay.Isk5 = satir.Isk5;
                                    yenidetay.Isk6 = satir.Isk6;
                                    yenidetay.Isk7 = satir.Isk7;
                                    yenidetay.Isk8 = satir.Isk8;
                                    yenidetay.IskTutari = satir.IskTutari;
                                    yenidetay.Net = satir.Net;
                                    yenidetay.Masraf = satir.Masraf;
                                    yenidetay.Kdv = satir.Kdv;
                                    yenidetay.EkKdv = satir.EkKdv;
                                    yenidetay.GenelTutar = satir.GenelTutar;
                                    yenidetay.Aciklama = satir.Aciklama;
                                    yenidetay.AmbarKodu = satir.AmbarKodu;
                                    yenidetay.MiktarNetKg = satir.MiktarNetKg;
                                    yenidetay.MiktarBrutKg = satir.MiktarBrutKg;
                                    yenidetay.MiktarHacimDs = satir.MiktarHacimDs;
                                    yenidetay.PlasiyerId = satir.PlasiyerId;
                                    yenidetay.AmbarFisAltSatiri = satir.AmbarFisAltSatiri;
                                    yenidetay.KayitTarihi = satir.KayitTarihi;
                                    // As on the header, the link to an offer line is reset to 0.
                                    yenidetay.TeklifDetayId = 0;
                                    yenidetay.OdemeId = satir.OdemeId;
                                    yenidetay.RenkId = satir.RenkId;
                                    yenidetay.BedenId = satir.BedenId;
                                    yenidetay.DetayAciklama = satir.DetayAciklama;
                                    yenidetay.DovizKuru = satir.DovizKuru;
                                    yenidetay.DovizTuru = satir.DovizTuru;
                                    yenidetay.DovizGenelTutar = satir.DovizGenelTutar;
                                    yenidetay.DovizBirimFiyat = satir.DovizBirimFiyat;
                                    yenidetay.KdvOran = satir.KdvOran;
                                    yenidetay.GenelIsk1 = satir.GenelIsk1;
                                    yenidetay.GenelIsk2 = satir.GenelIsk2;
                                    yenidetay.GenelIsk3 = satir.GenelIsk3;
                                    yenidetay.GenelIskTutar1 = satir.GenelIskTutar1;
                                    yenidetay.GenelIskTutar2 = satir.GenelIskTutar2;
                                    yenidetay.GenelIskTutar3 = satir.GenelIskTutar3;
                                    yenidetay.TevfikatPay = satir.TevfikatPay;
                                    yenidetay.TevfikatPayda = satir.TevfikatPayda;
                                    yenidetay.TevfikatTutar = satir.TevfikatTutar;
                                    yenidetay.Isk1Tutar = satir.Isk1Tutar;
                                    yenidetay.Isk2Tutar = satir.Isk2Tutar;
                                    yenidetay.Isk3Tutar = satir.Isk3Tutar;
                                    yenidetay.Isk4Tutar = satir.Isk4Tutar;
                                    yenidetay.Isk5Tutar = satir.Isk5Tutar;
                                    yenidetay.Isk6Tutar = satir.Isk6Tutar;
                                    yenidetay.Isk7Tutar = satir.Isk7Tutar;
                                    yenidetay.Isk8Tutar = satir.Isk8Tutar;
                                    yenidetay.KdvMuafiyetKodu = satir.KdvMuafiyetKodu;
                                    yenidetay.RezerveEdilsin = satir.RezerveEdilsin;



                                    // Each line is saved with its own call, one round trip per
                                    // line. If a later line fails, the earlier lines of this order
                                    // are already written.
                                    yenifirma.SiparisDetaylari.Add(yenidetay);
                                    yenifirma.SaveChanges();
                                }

                                // The progress value is the running count, not a percentage, so it
                                // lines up with the Maximum set from siparisSayisi. Skipped orders
                                // leave the final value below that maximum.
                                devredilen++;
                                // The count is reported only after the header and every line of
                                // the order have been saved.
                                this.backgroundWorkerVerilenSiparisDevri.ReportProgress(devredilen);
                            }

                            catch (Exception hata)
                            {
                                // Only entries in the Added state are detached, so rows that
                                // SaveChanges has already written for this order stay in the
                                // transaction. ToList takes a snapshot first, because changing
                                // State alters the tracker's entries while they are being
                                // enumerated.
                                yenifirma.ChangeTracker.Entries().Where(g => g.State == EntityState.Added).ToList().ForEach(g => g.State = EntityState.Detached);
                                // hata.ToString() gives the exception type, message and stack
                                // trace, including any inner exceptions.
                                FormMesaj.ShowBox(hata.ToString(), "Hata", FormMesaj.MesajTuru.Hata);
                            }
                        }

                        // Writes any change still pending in yenifirma before the scope is
                        // completed.
                        yenifirma.SaveChanges();
                        
                        // The number shown is devredilen; orders skipped because of errors are not
                        // counted.
                        ListeyeEkle("Sipariş Kayıtları Devrediliyor..." + devredilen.ToString() + " Adet Sipariş Kaydı Eklendi.");



                        // The worker thread waits one second before completing the scope.
                        Thread.Sleep(1000);

                        // Complete only marks the scope for commit. The commit happens when the
                        // outer using disposes scope, after db2, eskifirma and yenifirma have been
                        // disposed at the ends of their blocks.
                        scope.Complete();

                    }
                    catch (Exception er)
                    {
                        // Logged, and handed on to the worker, whose Completed handler shows the
                        // error instead of the success message; the scope is not completed.
                        ListeyeEkle("Sipariş Devri Hata Oluştu !" + er.ToString());
                        // A bare throw rethrows with the original stack trace intact.
                        throw;
                    }
                }
            }


        }
    }
}
