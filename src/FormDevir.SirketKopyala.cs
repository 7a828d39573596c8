/*
 * Creates a new company code and fills it with a copy of one source company's master data. It
 * reads the source code, the new code and the year from the form, and may switch the shared
 * connection name to the source company's own database. It stops if the new code already exists;
 * otherwise it saves the company row and a default section, then copies one table after another.
 * Reads go through one context and inserts through another. Each copied row keeps its source key
 * in DevirId, so a later step can find the new parent of a child row by its old key and the new
 * SirketKodu. That lookup is why tables run in a fixed order. After most steps the method posts a
 * status line through ListeyeEkle and a percentage through backgroundWorkerSirketKopyalam.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ErpEntityLibrary;

namespace Quantum_Erp_Devir
{
    public partial class FormDevir : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Takes its inputs from three form controls instead of parameters and returns nothing. The
        /// outcome shows up only as rows in the database, ListeyeEkle messages and FormMesaj boxes.
        /// It calls ReportProgress, which throws InvalidOperationException when the worker's
        /// WorkerReportsProgress is false. No transaction wraps the method: each SaveChanges below
        /// commits its own batch. If a step fails part way, the tables copied before it stay
        /// copied, and steps with their own try block let the copy go on after showing the error.
        /// </summary>
        private void SirketKopyala()
        {
            ///Erp kopyala

            try
            {
                // EditValue holds the source company code. With no selection EditValue is null, so
                // ToString throws, and the outer catch at the end of the method shows the
                // exception before anything is written.
                string deviredileceksirket = gridLookUpEditAktifSirket.EditValue.ToString();

                // The new code is used exactly as typed, with no trimming or format check. The
                // only test it gets is the duplicate lookup against Sirketler further down.
                string yenisirketkodu = textEditYeniSirketNo.Text;
                // The year starts as the current year and is replaced only when the text box
                // parses as a whole number. For example, "24" gives 24, while letters make
                // Convert.ToInt32 throw a FormatException. The empty catch swallows that, so the
                // current year stays and no message is shown.
                int yıl = DateTime.Now.Year;
                try
                {
                    yıl = Convert.ToInt32(textEditYil.Text);
                }
                catch { }
                // Failures in this block are swallowed. If no company has the source code,
                // AktifSirket becomes null and reading DatabaseAyri throws, so the connection name
                // stays at the default set on the next line. The copy then goes on against the
                // default database, and the later source lookup decides whether it can continue.
                try
                {

                    // Baglanti.ConnectionAdi is static and shared. It is set back to the default
                    // name before the company list is read, so this lookup runs under that name
                    // whatever value an earlier call left in it. The context made here lives only
                    // for the single query and is disposed right after it.
                    ErpEntityLibrary.Baglanti.ConnectionAdi = "Erp_EntitiyEntities"; using (Erp_EntitiyEntities dbse = new Erp_EntitiyEntities())
                    {
                        // FormMenu.AktifSirket is a shared static, so this line replaces the
                        // application's active company with the source company as a side effect.
                        // The value stays after the method returns. FirstOrDefault gives null when
                        // no company has the code.
                        FormMenu.AktifSirket = dbse.Sirketler.Where(s => s.SirketKodu == deviredileceksirket).FirstOrDefault();
                    }
                    // Comparing with true also compiles for a nullable bool, where null counts as
                    // not separate. When the flag is set, the company's DatabaseAdi becomes the
                    // connection name and its SqlDatabaseName goes to FormMenu. Both ctx and dbc
                    // are created only after this point, under whichever name is in force.
                    if (FormMenu.AktifSirket.DatabaseAyri == true)
                    {
                        ErpEntityLibrary.Baglanti.ConnectionAdi = FormMenu.AktifSirket.DatabaseAdi;
                        FormMenu.SqlDatabaseName = FormMenu.AktifSirket.SqlDatabaseName;
                    }
                }
                catch
                { }
                using ErpEntityLibrary.Erp_EntitiyEntities ctx = new ErpEntityLibrary.Erp_EntitiyEntities();
                using (ErpEntityLibrary.Erp_EntitiyEntities dbc = new ErpEntityLibrary.Erp_EntitiyEntities())
                {

                    // The duplicate guard runs before anything is written. If any company already
                    // has the new code, the method shows an error and returns. It also refuses to
                    // rerun a copy that failed part way with the same code, because the company
                    // row saved a few steps later already exists.
                    ErpEntityLibrary.Sirketler kayitlisirket = dbc.Sirketler.Where(sir => sir.SirketKodu == yenisirketkodu).FirstOrDefault();
                    if (kayitlisirket != null)
                    {
                        // The message box is shown and the method returns directly. No progress is
                        // reported, and the completion message at the end is never posted on this
                        // path.
                        FormMesaj.ShowBox("Yeni Şirketi Numarası Kullanılmış Veya Zaten Yeni Şirket Kopyalanmış!", "Şirket Kayıtlı!", 999, FormMesaj.MesajTuru.Hata);

                        return;
                    }
                    // The source company is read again through dbc, which may now point at the
                    // switched connection. If the code matches no row, sirket is null, the first
                    // field copy throws, and the outer catch reports it, still before any write.
                    var sirket = dbc.Sirketler.Where(sir => sir.SirketKodu == deviredileceksirket).FirstOrDefault();
                    // The company row is a new object filled field by field, so the source
                    // company's own row is not changed. Only SirketKodu and Yıl come from the
                    // form; every other column listed below is taken from the source. A column
                    // added to Sirketler later is not carried over unless it gets its own line in
                    // this list.
                    ErpEntityLibrary.Sirketler yenisir = new ErpEntityLibrary.Sirketler();
                    yenisir.SirketKodu = yenisirketkodu;
                    yenisir.Yıl = yıl;

                    // Name, address, tax, e-document and accountant fields, and every option flag
                    // from here down, are copied unchanged. The new company behaves like the
                    // source in documents, numbering and integrations from its first use.
                    yenisir.Adi = sirket.Adi;
                    yenisir.DovizTuru = sirket.DovizTuru;
                    yenisir.WebKayitTarihi = sirket.WebKayitTarihi;
                    yenisir.WebUyelikBitisTarihi = sirket.WebUyelikBitisTarihi;
                    yenisir.Tel = sirket.Tel;
                    yenisir.Adres = sirket.Adres;
                    yenisir.Il = sirket.Il;
                    yenisir.Ilce = sirket.Ilce;
                    yenisir.Vdairesi = sirket.Vdairesi;
                    yenisir.VNo = sirket.VNo;
                    yenisir.TicariUnvani = sirket.TicariUnvani;
                    yenisir.Email = sirket.Email;
                    yenisir.InternetAdresi = sirket.InternetAdresi;
                    yenisir.Tel2 = sirket.Tel2;
                    yenisir.Fax = sirket.Fax;
                    yenisir.EfaturaKullanicisi = sirket.EfaturaKullanicisi;
                    yenisir.EfaturaGondericiEtiketi = sirket.EfaturaGondericiEtiketi;
                    yenisir.EfaturaAliciEtiketi = sirket.EfaturaAliciEtiketi;
                    yenisir.EarsivKullanicisi = sirket.EarsivKullanicisi;
                    yenisir.EdefterKullanicisi = sirket.EdefterKullanicisi;
                    yenisir.EdefterGecisTarihi = sirket.EdefterGecisTarihi;
                    yenisir.SirketTuru = sirket.SirketTuru;
                    yenisir.TckNo = sirket.TckNo;
                    yenisir.YetkiliAdi = sirket.YetkiliAdi;
                    yenisir.YetkiliSoyadi = sirket.YetkiliSoyadi;
                    yenisir.PostaKodu = sirket.PostaKodu;
                    yenisir.MaliMusUnvani = sirket.MaliMusUnvani;
                    yenisir.MaliMusavirAdiSoyadi = sirket.MaliMusavirAdiSoyadi;
                    yenisir.MaliMusavirAdres = sirket.MaliMusavirAdres;
                    yenisir.MaliMusavirTel = sirket.MaliMusavirTel;
                    yenisir.MaliMusavirSozlesmeNo = sirket.MaliMusavirSozlesmeNo;
                    yenisir.MaliMusavirSozlesmeTarihi = sirket.MaliMusavirSozlesmeTarihi;
                    yenisir.Ulke = sirket.Ulke;
                    yenisir.EntegratorTuru = sirket.EntegratorTuru;
                    // Integration user names, passwords and API keys are copied as stored values,
                    // so the new company uses the same integration accounts as the source.
                    yenisir.EntegratorKullaniciAdi = sirket.EntegratorKullaniciAdi;
                    yenisir.EntegratorSifre = sirket.EntegratorSifre;
                    yenisir.EarsivGonderimSekli = sirket.EarsivGonderimSekli;
                    yenisir.AlislardaMasrafMerkeziZorunlu = sirket.AlislardaMasrafMerkeziZorunlu;
                    yenisir.AlislardaProjeKoduZorunlu = sirket.AlislardaProjeKoduZorunlu;
                    yenisir.AlisFiyatiOlmayanUrunlerIcinAlimFaturasiGirildigindeOtomatikAlisfiyatiTanimlansin = sirket.AlisFiyatiOlmayanUrunlerIcinAlimFaturasiGirildigindeOtomatikAlisfiyatiTanimlansin;
                    yenisir.MersisNo = sirket.MersisNo;
                    yenisir.TicaretSicilNo = sirket.TicaretSicilNo;
                    yenisir.EfaturalardaBarkodGorunsun = sirket.EfaturalardaBarkodGorunsun;
                    yenisir.EfaturaVadeYazilsin = sirket.EfaturaVadeYazilsin;
                    yenisir.TevkifatKdvTerkinKodu = sirket.TevkifatKdvTerkinKodu;
                    yenisir.TevkifatKdvTecilKodu = sirket.TevkifatKdvTecilKodu;
                    yenisir.IhracKayitliKdvTecilHesapKodu = sirket.IhracKayitliKdvTecilHesapKodu;
                    yenisir.AlinanCeklerMuhasebeHesabi = sirket.AlinanCeklerMuhasebeHesabi;
                    yenisir.AlinanSenetlerMuhasebeHesabi = sirket.AlinanSenetlerMuhasebeHesabi;
                    yenisir.VerilenSenetlerMuhasebeHesabi = sirket.VerilenSenetlerMuhasebeHesabi;
                    yenisir.EfaturaBakiyeBilgisiYazilsin = sirket.EfaturaBakiyeBilgisiYazilsin;
                    yenisir.EfaturaDizaynDosyasi = sirket.EfaturaDizaynDosyasi;
                    yenisir.FislerdeIlgiliYilSecenegiAktif = sirket.FislerdeIlgiliYilSecenegiAktif;
                    yenisir.WebSatisOtomasyonKullanimi = sirket.WebSatisOtomasyonKullanimi;
                    yenisir.WebSatisOtomasyonTicariProgramTuru = sirket.WebSatisOtomasyonTicariProgramTuru;
                    yenisir.WebSatisOtomasyonTicariSqlName = sirket.WebSatisOtomasyonTicariSqlName;
                    yenisir.WebSatisOtomasyonTicariSqlDb = sirket.WebSatisOtomasyonTicariSqlDb;
                    yenisir.WebSatisOtomasyonTicariSqlUserName = sirket.WebSatisOtomasyonTicariSqlUserName;
                    yenisir.WebSatisOtomasyonTicariSqlUserPass = sirket.WebSatisOtomasyonTicariSqlUserPass;
                    yenisir.WebSatisOtomasyonTicariSirketKodu = sirket.WebSatisOtomasyonTicariSirketKodu;
                    yenisir.WebSatisOtomasyonTicariBolumNo = sirket.WebSatisOtomasyonTicariBolumNo;
                    yenisir.WebSatisOtomasyonTicariOtomasyonSistemDb = sirket.WebSatisOtomasyonTicariOtomasyonSistemDb;
                    yenisir.DinamikNumaraSablonuKopyalamaliArttirimDevreDisi = sirket.DinamikNumaraSablonuKopyalamaliArttirimDevreDisi;
                    yenisir.EfaturalardaSatirKalemAciklamasidaYazilsin = sirket.EfaturalardaSatirKalemAciklamasidaYazilsin;
                    yenisir.EirsaliyeKullanicisi = sirket.EirsaliyeKullanicisi;
                    yenisir.EirsaliyeGondericiEtiketi = sirket.EirsaliyeGondericiEtiketi;
                    yenisir.EirsaliyeAliciEtiketi = sirket.EirsaliyeAliciEtiketi;
                    yenisir.EirsaliyeDizaynDosyasi = sirket.EirsaliyeDizaynDosyasi;
                    yenisir.SiparisFaturalamadaFiyatGuncellemeUyarisiGoster = sirket.SiparisFaturalamadaFiyatGuncellemeUyarisiGoster;
                    yenisir.SiparisFaturalamadaTarihGuncellemeUyarisiGoster = sirket.SiparisFaturalamadaTarihGuncellemeUyarisiGoster;
                    yenisir.EfaturaKalemleriMalzemeAdinaGoreSirala = sirket.EfaturaKalemleriMalzemeAdinaGoreSirala;
                    yenisir.TumIrsaliyelerEirsaliyeDuzenlenecek = sirket.TumIrsaliyelerEirsaliyeDuzenlenecek;
                    yenisir.GenelDovizKuruSatirlardadaKullanilsinGuncellensin = sirket.GenelDovizKuruSatirlardadaKullanilsinGuncellensin;
                    yenisir.OtomatikBankaFisAciklamasiOlussun = sirket.OtomatikBankaFisAciklamasiOlussun;
                    yenisir.OtomatikCariFisAciklamasiOlussun = sirket.OtomatikCariFisAciklamasiOlussun;
                    yenisir.SatisFaturalariKurTipi = sirket.SatisFaturalariKurTipi;
                    yenisir.AlisFaturalariKurTipi = sirket.AlisFaturalariKurTipi;
                    yenisir.CekVeSenetlerCariHareketlereDetayliAktarilsin = sirket.CekVeSenetlerCariHareketlereDetayliAktarilsin;
                    yenisir.AylikValorFaizOrani = sirket.AylikValorFaizOrani;
                    yenisir.EfaturaKalemleriMalzemeKodunaGoreSirala = sirket.EfaturaKalemleriMalzemeKodunaGoreSirala;
                    yenisir.FaturaIardaFiyatSifirUyarisi = sirket.FaturaIardaFiyatSifirUyarisi;
                    yenisir.TumAlinanSiparislerdeOnayGerekli = sirket.TumAlinanSiparislerdeOnayGerekli;
                    yenisir.TumVerilenSiparislerdeOnayGerekli = sirket.TumVerilenSiparislerdeOnayGerekli;
                    yenisir.EmustahsilDizaynDosyasi = sirket.EmustahsilDizaynDosyasi;
                    yenisir.EmustahsilKullanicisi = sirket.EmustahsilKullanicisi;
                    yenisir.KantarMiktarDonusumOtomatik = sirket.KantarMiktarDonusumOtomatik;
                    yenisir.GizliBelgelerdeKdvOranlariniSifirla = sirket.GizliBelgelerdeKdvOranlariniSifirla;
                    yenisir.PazaryeriTrendyolId = sirket.PazaryeriTrendyolId;
                    yenisir.PazaryeriTrendyolApiSecret = sirket.PazaryeriTrendyolApiSecret;
                    yenisir.PazaryeriTrendyolApiKey = sirket.PazaryeriTrendyolApiKey;
                    yenisir.PazaryeriTrendyolCariId = sirket.PazaryeriTrendyolCariId;
                    yenisir.EfaturaEarsivBradNameAlani = sirket.EfaturaEarsivBradNameAlani;
                    yenisir.MobilBekleyenSiparislerOnaylamadanGorunmesin = sirket.MobilBekleyenSiparislerOnaylamadanGorunmesin;
                    yenisir.OnaylanmayanSiparislerYazdirilamasin = sirket.OnaylanmayanSiparislerYazdirilamasin;
                    yenisir.ProjeKodlariCariHareketlereDetayliAktarilsin = sirket.ProjeKodlariCariHareketlereDetayliAktarilsin;
                    yenisir.VerilenCeklerMuhasebeHesabi = sirket.VerilenCeklerMuhasebeHesabi;
                    yenisir.PazaryeriHepsiBuradaUserName = sirket.PazaryeriHepsiBuradaUserName;
                    yenisir.PazaryeriHepsiBuradaUserPass = sirket.PazaryeriHepsiBuradaUserPass;
                    yenisir.PazaryeriHepsiBuradaMerchantid = sirket.PazaryeriHepsiBuradaMerchantid;
                    yenisir.PazaryeriHepsiBuradaCariId = sirket.PazaryeriHepsiBuradaCariId;
                    yenisir.SerbestMeslekMakbuzuStopajHesapKodu = sirket.SerbestMeslekMakbuzuStopajHesapKodu;
                    yenisir.KesilenSerbestMeslekMakbuzuStopajHesapKodu = sirket.KesilenSerbestMeslekMakbuzuStopajHesapKodu;
                    yenisir.MustahsilMakbuzuStopajHesapKodu = sirket.MustahsilMakbuzuStopajHesapKodu;
                    yenisir.MustahsilMakbuzuMeraFonuHesapKodu = sirket.MustahsilMakbuzuMeraFonuHesapKodu;
                    yenisir.MustahsilMakbuzuBorsaTescilHesapKodu = sirket.MustahsilMakbuzuBorsaTescilHesapKodu;
                    yenisir.MustahsilMakbuzuSgkPrimHesapKodu = sirket.MustahsilMakbuzuSgkPrimHesapKodu;
                    yenisir.KurFarkiKariMuhasebeHesabi = sirket.KurFarkiKariMuhasebeHesabi;
                    yenisir.KurFarkiZarariMuhasebeHesabi = sirket.KurFarkiZarariMuhasebeHesabi;
                    yenisir.PazaryeriCicekSepetiApiKey = sirket.PazaryeriCicekSepetiApiKey;
                    yenisir.PazaryeriCicekSepetiCariId = sirket.PazaryeriCicekSepetiCariId;
                    yenisir.VergiLevhasi = sirket.VergiLevhasi;
                    yenisir.EfaturalardaIskontolarSiraliCiksin = sirket.EfaturalardaIskontolarSiraliCiksin;
                    yenisir.TnbKullaniciAdi = sirket.TnbKullaniciAdi;
                    yenisir.TnbKullaniciSifresi = sirket.TnbKullaniciSifresi;
                    yenisir.EfaturaKategoriMalzemeAdinaYazilsin = sirket.EfaturaKategoriMalzemeAdinaYazilsin;
                    yenisir.EfaturaEarsivYaziylaYazisiTuru = sirket.EfaturaEarsivYaziylaYazisiTuru;
                    yenisir.UretimMaliyetYontemi = sirket.UretimMaliyetYontemi;
                    yenisir.LogDegisenKayitlardaOncekiHaliTutulsun = sirket.LogDegisenKayitlardaOncekiHaliTutulsun;
                    yenisir.YeniKalemlerdeMiktar1Gelsin = sirket.YeniKalemlerdeMiktar1Gelsin;
                    yenisir.EfaturalardaSatirAciklamasiGirilenlerMalzemeAdiYerineSatirAciklamasiYazilsin = sirket.EfaturalardaSatirAciklamasiGirilenlerMalzemeAdiYerineSatirAciklamasiYazilsin;
                    yenisir.MobilFaturaSiparislerinNumaralariFaturalaraAktarilsin = sirket.MobilFaturaSiparislerinNumaralariFaturalaraAktarilsin;
                    yenisir.SirketSektor = sirket.SirketSektor;
                    yenisir.SirketSektorAdi = sirket.SirketSektorAdi;
                    yenisir.BelgelerdeDovizliIslemlerCariHareketDetayliAktarilsin = sirket.BelgelerdeDovizliIslemlerCariHareketDetayliAktarilsin;
                    yenisir.EfaturaveEirsaliyedeMalzemeAd2DoluysaonceAd2Yazilsin = sirket.EfaturaveEirsaliyedeMalzemeAd2DoluysaonceAd2Yazilsin;
                    yenisir.EfaturaveEirsaliyelerdeAciklamadaLotBilgileriYazilsin = sirket.EfaturaveEirsaliyelerdeAciklamadaLotBilgileriYazilsin;
                    yenisir.EfaturaEkiDokumanPdf = sirket.EfaturaEkiDokumanPdf;
                    yenisir.EfaturaKismiIstisnaOtoYapilsin = sirket.EfaturaKismiIstisnaOtoYapilsin;
                    yenisir.EfaturaTamIstisnaOtoYapilsin = sirket.EfaturaTamIstisnaOtoYapilsin;
                    yenisir.BelgelerdeAcilirMalzemeListesindeBakiyeFiyatGorunsun = sirket.BelgelerdeAcilirMalzemeListesindeBakiyeFiyatGorunsun;
                    yenisir.BelgelerdeCariSecimindeEfaturaKontrloluYapilsin = sirket.BelgelerdeCariSecimindeEfaturaKontrloluYapilsin;
                    yenisir.BelgelerdeZararinaSatisUyarisiKontrolu = sirket.BelgelerdeZararinaSatisUyarisiKontrolu;
                    yenisir.EirsaliyeBakiyeBilgisiYazilsin = sirket.EirsaliyeBakiyeBilgisiYazilsin;
                    yenisir.EirsaliyeVadeYazilsin = sirket.EirsaliyeVadeYazilsin;
                    yenisir.EfaturadaKgBilgisiYazilsin = sirket.EfaturadaKgBilgisiYazilsin;
                    yenisir.EIrsaliyedeKgBilgisiYazilsin = sirket.EIrsaliyedeKgBilgisiYazilsin;
                    yenisir.PazarYeriEntegraKullaniciAdi = sirket.PazarYeriEntegraKullaniciAdi;
                    yenisir.PazarYeriEntegraKullaniciSifresi = sirket.PazarYeriEntegraKullaniciSifresi;
                    yenisir.EntegraSonPageNo = sirket.EntegraSonPageNo;
                    yenisir.EfaturadaOncekiBakiyeGosterilmesin = sirket.EfaturadaOncekiBakiyeGosterilmesin;
                    yenisir.BankaEntegrasyonVsAppKey = sirket.BankaEntegrasyonVsAppKey;
                    yenisir.BankaEntegrasyonVsSecret = sirket.BankaEntegrasyonVsSecret;
                    yenisir.OzelAlanCariStr1 = sirket.OzelAlanCariStr1;
                    yenisir.OzelAlanCariStr2 = sirket.OzelAlanCariStr2;
                    yenisir.OzelAlanCariStr3 = sirket.OzelAlanCariStr3;
                    yenisir.OzelAlanCariStr4 = sirket.OzelAlanCariStr4;
                    yenisir.OzelAlanCariStr5 = sirket.OzelAlanCariStr5;
                    yenisir.OzelAlanCariStr6 = sirket.OzelAlanCariStr6;
                    yenisir.OzelAlanCariStr7 = sirket.OzelAlanCariStr7;
                    yenisir.OzelAlanCariStr8 = sirket.OzelAlanCariStr8;
                    yenisir.OzelAlanCariStr9 = sirket.OzelAlanCariStr9;
                    yenisir.OzelAlanCariStr10 = sirket.OzelAlanCariStr10;
                    yenisir.OzelAlanCariDecimal1 = sirket.OzelAlanCariDecimal1;
                    yenisir.OzelAlanCariDecimal2 = sirket.OzelAlanCariDecimal2;
                    yenisir.OzelAlanCariDecimal3 = sirket.OzelAlanCariDecimal3;
                    yenisir.OzelAlanCariDecimal4 = sirket.OzelAlanCariDecimal4;
                    yenisir.OzelAlanCariDecimal5 = sirket.OzelAlanCariDecimal5;
                    yenisir.OzelAlanCariDate1 = sirket.OzelAlanCariDate1;
                    yenisir.OzelAlanCariDate2 = sirket.OzelAlanCariDate2;
                    yenisir.OzelAlanCariDate3 = sirket.OzelAlanCariDate3;
                    yenisir.OzelAlanCariDate4 = sirket.OzelAlanCariDate4;
                    yenisir.OzelAlanCariDate5 = sirket.OzelAlanCariDate5;
                    yenisir.BelgePlasiyerBosGelsin = sirket.BelgePlasiyerBosGelsin;
                    yenisir.BelgeYeniGiristeKullanimDisiMalzemelerGelmesin = sirket.BelgeYeniGiristeKullanimDisiMalzemelerGelmesin;

                    yenisir.BankaEntegrasyonEmail = sirket.BankaEntegrasyonEmail;
                    yenisir.BankaEntegrasyonSifre = sirket.BankaEntegrasyonSifre;
                    yenisir.BankaEntegrasyonApiKey = sirket.BankaEntegrasyonApiKey;
                    yenisir.BankaEntegrasyonTipi = sirket.BankaEntegrasyonTipi;
                    yenisir.FaturalardaBankaIlgiliKayitlarGizlensin = sirket.FaturalardaBankaIlgiliKayitlarGizlensin;
                    yenisir.DovizliEfaturaTLCinsindenGonder = sirket.DovizliEfaturaTLCinsindenGonder;
                    yenisir.TopluVaryantKullanimi = sirket.TopluVaryantKullanimi;
                    yenisir.EfaturalardaAciklamadaSoforBilgisiYazilsin = sirket.EfaturalardaAciklamadaSoforBilgisiYazilsin;
                    yenisir.LotBarkodlariTumuGelsin = sirket.LotBarkodlariTumuGelsin;

                    yenisir.EntegraEntegrasyonTuru = sirket.EntegraEntegrasyonTuru;
                    yenisir.EntegraDbYolu = sirket.EntegraDbYolu;
                    yenisir.SiparislerAcilistaSiralansin = sirket.SiparislerAcilistaSiralansin;
                    yenisir.SatisBelgelerAcilistaSiralansin = sirket.SatisBelgelerAcilistaSiralansin;
                    yenisir.AlisBelgelerAcilistaSiralansin = sirket.AlisBelgelerAcilistaSiralansin;
                    yenisir.EfaturaGonderirkenAyniTutarveFiyatliSatirlarOtoBirlestir = sirket.EfaturaGonderirkenAyniTutarveFiyatliSatirlarOtoBirlestir;
                    yenisir.HksKullaniciAdi = sirket.HksKullaniciAdi;
                    yenisir.HksSifre = sirket.HksSifre;
                    yenisir.HksWebServisKodu = sirket.HksWebServisKodu;
                    // DatabaseAyri, DatabaseAdi and SqlDatabaseName are copied too. The new
                    // company therefore carries the same separate-database setting that was used
                    // above to pick the connection for this copy.
                    yenisir.DatabaseAyri = sirket.DatabaseAyri;
                    yenisir.DatabaseAdi = sirket.DatabaseAdi;
                    yenisir.SqlDatabaseName = sirket.SqlDatabaseName;


                    // The company row is the first write and is saved on its own. From here on
                    // every step ends with its own SaveChanges, so rows already saved stay when a
                    // later step throws.
                    ctx.Sirketler.Add(yenisir);
                    ctx.SaveChanges();
                    ListeyeEkle("Yeni Şirket Açıldı");
                    // Each step reports a fixed percentage, not one computed from row counts, and
                    // the numbers are passed exactly as written. Some later steps report a smaller
                    // value than the step before, for example 26 then 25, and 35 then 33.
                    backgroundWorkerSirketKopyalam.ReportProgress(10);
                    // Every new company gets one section with code "0", named "Merkez", for the
                    // new company code. This method reads no sections from the source company.
                    ErpEntityLibrary.Bolumler yeniBolum = new ErpEntityLibrary.Bolumler();
                    yeniBolum.Aciklama = "Merkez";
                    yeniBolum.Adi = "Merkez";
                    yeniBolum.BolumKodu = "0";
                    yeniBolum.SirketKodu = yenisirketkodu;
                    // The section is saved on its own before the numbering-template call below, so
                    // it exists in the database when that call runs.
                    ctx.Bolumler.Add(yeniBolum);
                    ctx.SaveChanges();
                    ListeyeEkle("Yeni Bölüm Açıldı");
                    backgroundWorkerSirketKopyalam.ReportProgress(12);
                    // Thread.Sleep(1000) blocks the calling thread for one second. The same pause
                    // follows most steps, so the whole copy takes at least one second per paused
                    // step regardless of how much data there is.
                    Thread.Sleep(1000);
                    // Erp.StandartKayitSablonuOlustur is called with the new company code and
                    // false, after the company and its section are saved. The status text posted
                    // next speaks of numbering templates.
                    Erp.StandartKayitSablonuOlustur(yenisirketkodu, false);
                    ListeyeEkle("Numara Şablonu  Ekleniyor...");
                    backgroundWorkerSirketKopyalam.ReportProgress(26);
                    Thread.Sleep(1000);
                    // This shows the pattern used by most steps. Source rows are loaded through
                    // dbc, and the assignment in the loop copies only the reference, not the
                    // object. The object dbc loaded is itself stamped with the new SirketKodu and
                    // its source key, then passed to ctx. Later steps find the copy by DevirId
                    // plus the new code.
                    var malzemeambarlar = dbc.MalzemeAmbarlari.Where(car => car.SirketKodu == deviredileceksirket);
                    List<ErpEntityLibrary.MalzemeAmbarlari> yenimalzemeambarlar = new List<ErpEntityLibrary.MalzemeAmbarlari>();
                    foreach (ErpEntityLibrary.MalzemeAmbarlari emp in malzemeambarlar)
                    {
                        ErpEntityLibrary.MalzemeAmbarlari yenimalzemeambar = emp;

                        yenimalzemeambar.SirketKodu = yenisirketkodu;
                        // DevirId keeps the warehouse's source ID. The shared-product step in the
                        // recipe block uses it to map UretimAmbarId to the new company's
                        // warehouse.
                        yenimalzemeambar.DevirId = emp.ID;
                        yenimalzemeambarlar.Add(yenimalzemeambar);
                    }
                    // AddRange with an empty list adds nothing, so a source company with no
                    // warehouses still passes through this step and logs the message.
                    ctx.MalzemeAmbarlari.AddRange(yenimalzemeambarlar);
                    ctx.SaveChanges();
                    ListeyeEkle("Malzeme Abarları Ekleniyor...");
                    backgroundWorkerSirketKopyalam.ReportProgress(25);
                    Thread.Sleep(1000);
                    // The sales reps step has to save before customers are processed, because the
                    // customer loop looks reps up in the database by DevirId.
                    var plasiyerler = dbc.Plasiyer.Where(car => car.SirketKodu == deviredileceksirket);
                    List<ErpEntityLibrary.Plasiyer> yeniplasiyerler = new List<ErpEntityLibrary.Plasiyer>();
                    foreach (ErpEntityLibrary.Plasiyer emp in plasiyerler)
                    {
                        ErpEntityLibrary.Plasiyer yeniplasiyer = emp;

                        yeniplasiyer.SirketKodu = yenisirketkodu;
                        // The rep's source PlasiyerId goes into DevirId. A customer whose
                        // PlasiyerId is 7 will later be pointed at whichever new rep has DevirId
                        // 7.
                        yeniplasiyer.DevirId = emp.PlasiyerId;
                        yeniplasiyerler.Add(yeniplasiyer);
                    }
                    ctx.Plasiyer.AddRange(yeniplasiyerler);
                    ctx.SaveChanges();
                    // This step posts its count but makes no progress report and no pause. The
                    // customer step follows at once.
                    ListeyeEkle("Plasiyer (Satış Temsilcisi) Kayıtları Ekleniyor..."
                        + yeniplasiyerler.Count().ToString() + " Adet Plasiyer (Satış Temsilcisi) Kartı Eklendi.");

                    var cariler = dbc.Cariler.Where(car => car.SirketKodu == deviredileceksirket);
                    List<ErpEntityLibrary.Cari> yenicariler = new List<ErpEntityLibrary.Cari>();
                    foreach (ErpEntityLibrary.Cari carim in cariler)
                    {
                        // A customer is copied only if no row in the new company already has
                        // DevirId equal to its CariId. For a company created just above this
                        // usually finds none, so all source customers are copied. It runs one
                        // count query per customer.
                        var queryyenicari = dbc.Cariler.Where(cark => cark.DevirId == carim.CariId && cark.SirketKodu == yenisirketkodu);
                        if (queryyenicari.Count() == 0)
                        {
                            // The loaded source customer object is re-stamped and reused, not
                            // cloned, so every column other than SirketKodu, DevirId and the
                            // mapped PlasiyerId goes across unchanged.
                            ErpEntityLibrary.Cari yenicari = carim;

                            yenicari.SirketKodu = yenisirketkodu;
                            yenicari.DevirId = carim.CariId;
                            // The rep lookup runs only for a PlasiyerId above 0. For example,
                            // PlasiyerId 7 is replaced by the PlasiyerId of the new rep whose
                            // DevirId is 7, say 42. When no new rep matches, the source value 7 is
                            // kept unchanged.
                            if (yenicari.PlasiyerId > 0)
                            {
                                var pl = dbc.Plasiyer.Where(m => m.DevirId == yenicari.PlasiyerId && m.SirketKodu == yenisirketkodu).FirstOrDefault();
                                if (pl != null)
                                {
                                    yenicari.PlasiyerId = pl.PlasiyerId;
                                }
                            }
                            yenicariler.Add(yenicari);
                        }

                    }
                    // Customers are collected first and saved as one batch here. The document and
                    // branch steps below look the copies up in the database, so they depend on
                    // this save.
                    ctx.Cariler.AddRange(yenicariler);
                    ctx.SaveChanges();

                    ListeyeEkle("Cari Kayıtları Ekleniyor..." + yenicariler.Count().ToString() + " Adet Cari Eklendi.");

                    backgroundWorkerSirketKopyalam.ReportProgress(28);
                    Thread.Sleep(1000);
                    var cdbs = new List<ErpEntityLibrary.CariDokumanBelge>();
                    // Loops over the copied customer objects in yenicariler. Each document is re-pointed
                    // to the new customer whose DevirId equals item.DevirId. A document whose new
                    // customer is not found is dropped, not copied with the old ID.
                    foreach (ErpEntityLibrary.Cari item in yenicariler)
                    {
                        var dbs = dbc.CariDokumanBelge.Where(d => d.CariId == item.DevirId);
                        foreach (ErpEntityLibrary.CariDokumanBelge cdb in dbs)
                        {
                            ErpEntityLibrary.CariDokumanBelge db = cdb;
                            // The new customer is queried again for every document of the same
                            // customer and returns the same row each time. It can be found only
                            // because the customers were saved before this loop.
                            ErpEntityLibrary.Cari c = dbc.Cariler.Where(r => r.DevirId == item.DevirId && r.SirketKodu == yenisirketkodu).FirstOrDefault();
                            if (c != null)
                            {
                                db.CariId = c.CariId;

                                cdbs.Add(db);
                            }
                        }
                    }
                    // Customer documents are saved as a single batch. A document only gets here
                    // after its CariId has been replaced with the new customer's key.
                    ctx.CariDokumanBelge.AddRange(cdbs);
                    ctx.SaveChanges();

                    ListeyeEkle("Cari DokumanBelge Ekleniyor..." + cdbs.Count().ToString() + " Adet Cari DokumanBelge Eklendi.");

                    backgroundWorkerSirketKopyalam.ReportProgress(30);
                    Thread.Sleep(1000);
                    List<ErpEntityLibrary.CariSube> csubes = new List<ErpEntityLibrary.CariSube>();
                    foreach (ErpEntityLibrary.Cari item in yenicariler)
                    {
                        // Branches are selected by the source customer ID kept in item.DevirId,
                        // and the list covers only customers copied in the customer step.
                        var subeler = dbc.CariSube.Where(d => d.CariId == item.DevirId);
                        foreach (ErpEntityLibrary.CariSube sube in subeler)
                        {
                            ErpEntityLibrary.CariSube csube = sube;
                            // Because of the filter above, sube.CariId equals item.DevirId, so
                            // this finds the same new customer as the document step. Unlike
                            // documents, branches also get the new SirketKodu before being added.
                            ErpEntityLibrary.Cari c = dbc.Cariler.Where(r => r.DevirId == sube.CariId && r.SirketKodu == yenisirketkodu).FirstOrDefault();
                            if (c != null)
                            {
                                csube.CariId = c.CariId;
                                csube.SirketKodu = yenisirketkodu;
                                csubes.Add(csube);
                            }
                        }
                    }
                    // Branches whose customer copy cannot be found are left out of csubes and
                    // never saved.
                    ctx.CariSube.AddRange(csubes);
                    ctx.SaveChanges();

                    ListeyeEkle("Cari Şubeleri Ekleniyor..." + csubes.Count().ToString() + " Adet Cari Şubeleri Eklendi.");

                    backgroundWorkerSirketKopyalam.ReportProgress(31);
                    Thread.Sleep(1000);
                    // Project codes use the same skip-if-already-copied check as customers, but
                    // the key column is named Devirıd, with a dotless i.
                    var projeler = dbc.ProjeKodlari.Where(car => car.SirketKodu == deviredileceksirket);
                    List<ErpEntityLibrary.ProjeKodlari> yeniprojeler = new List<ErpEntityLibrary.ProjeKodlari>();
                    foreach (ErpEntityLibrary.ProjeKodlari proje in projeler)
                    {
                        var queryyeniproje = dbc.ProjeKodlari.Where(cark => cark.Devirıd == proje.Id && cark.SirketKodu == yenisirketkodu);
                        if (queryyeniproje.Count() == 0)
                        {
                            ErpEntityLibrary.ProjeKodlari yeniproj = proje;
                            yeniproj.SirketKodu = yenisirketkodu;
                            // Devirıd keeps the project's source Id. The picture and document step
                            // reads it to find the source project's children and to locate the
                            // copy.
                            yeniproj.Devirıd = proje.Id;
                            yeniprojeler.Add(yeniproj);
                        }

                    }
                    ctx.ProjeKodlari.AddRange(yeniprojeler);
                    ctx.SaveChanges();

                    ListeyeEkle("ProjeKodlari Kayıtları Ekleniyor..." + yeniprojeler.Count().ToString() + " Adet ProjeKodlari Eklendi.");

                    backgroundWorkerSirketKopyalam.ReportProgress(32);
                    Thread.Sleep(1000);
                    List<ErpEntityLibrary.ProjeResimleri> cpjResimlers = new List<ErpEntityLibrary.ProjeResimleri>();
                    var cpjDokumans = new List<ErpEntityLibrary.ProjeDokuman>();
                    // For each copied project, the new project is looked up once. Pictures and
                    // documents of the source project (ProjeId equal to Devirıd) are then pointed
                    // at the new project's Id. If the copy is not found, that project's pictures
                    // and documents are all left out.
                    foreach (ErpEntityLibrary.ProjeKodlari item in yeniprojeler)
                    {

                        var projres = dbc.ProjeResimleri.Where(d => d.ProjeId == item.Devirıd);
                        var yeniproje = dbc.ProjeKodlari.Where(r => r.Devirıd == item.Devirıd && r.SirketKodu == yenisirketkodu).FirstOrDefault();
                        foreach (ErpEntityLibrary.ProjeResimleri pjr in projres)
                        {
                            ErpEntityLibrary.ProjeResimleri pp = pjr;

                            if (yeniproje != null)
                            {
                                pp.ProjeId = yeniproje.Id;
                                cpjResimlers.Add(pp);

                            }
                        }

                        var cpaDok = dbc.ProjeDokuman.Where(d => d.ProjeId == item.Devirıd);

                        foreach (ErpEntityLibrary.ProjeDokuman cpd in cpaDok)
                        {
                            ErpEntityLibrary.ProjeDokuman cpdAuto = cpd;

                            if (yeniproje != null)
                            {
                                cpdAuto.ProjeId = yeniproje.Id;
                                cpjDokumans.Add(cpdAuto);

                            }
                        }

                    }
                    // Pictures and documents are saved as two separate batches, pictures first,
                    // each with its own message and progress value.
                    ctx.ProjeResimleri.AddRange(cpjResimlers);
                    ctx.SaveChanges();

                    ListeyeEkle("ProjeResimleri Kayıtları Ekleniyor..." + cpjResimlers.Count().ToString() + " Adet ProjeResimleri Eklendi.");

                    backgroundWorkerSirketKopyalam.ReportProgress(33);
                    Thread.Sleep(1000);
                    ctx.ProjeDokuman.AddRange(cpjDokumans);
                    ctx.SaveChanges();

                    ListeyeEkle("ProjeDokuman Kayıtları Ekleniyor..." + cpjDokumans.Count().ToString() + " Adet ProjeDokuman Eklendi.");

                    backgroundWorkerSirketKopyalam.ReportProgress(34);
                    Thread.Sleep(1000);
                    // Material copies are only collected in this loop and saved together
                    // afterwards. Every later material lookup by DevirId relies on that save.
                    var malzemeler = dbc.Malzemeler.Where(mal => mal.SirketKodu == deviredileceksirket);
                    List<ErpEntityLibrary.Malzeme> yenimalzemeler = new List<ErpEntityLibrary.Malzeme>();
                    // These three lists are filled in the second pass over the saved materials
                    // further down, and saved one after another at the end of that pass.
                    var BarkodNew = new List<ErpEntityLibrary.MalzemeBarkodlari>();
                    var PriceNew = new List<ErpEntityLibrary.Fiyatlar>();
                    var resimNew = new List<ErpEntityLibrary.MalzemeResimleri>();
                    foreach (ErpEntityLibrary.Malzeme malz in malzemeler)
                    {
                        var queryyenimalzeme = dbc.Malzemeler.Where(cark => cark.DevirId == malz.MalzemeId && cark.SirketKodu == yenisirketkodu);
                        // A material is skipped when the new company already has a row with
                        // DevirId equal to its MalzemeId. The loaded source object is reused, so
                        // all other columns are copied unchanged.
                        if (queryyenimalzeme.Count() == 0)
                        {
                            ErpEntityLibrary.Malzeme yenimalz = malz;

                            yenimalz.DevirId = malz.MalzemeId;
                            yenimalz.SirketKodu = yenisirketkodu;
                            yenimalzemeler.Add(yenimalz);
                        }

                    }
                    ctx.Malzemeler.AddRange(yenimalzemeler);
                    ctx.SaveChanges();

                    // The number in this message comes from re-running the source-company query,
                    // not from yenimalzemeler. It counts the source materials, including any the
                    // check above skipped.
                    ListeyeEkle("Malzeme Kayıtları Ekleniyor..." + malzemeler.Count().ToString() + " Adet Malzeme Eklendi.");

                    backgroundWorkerSirketKopyalam.ReportProgress(35);
                    Thread.Sleep(1000);
                    List<ErpEntityLibrary.MalzemeDokumanBelge> m1dbs = new List<ErpEntityLibrary.MalzemeDokumanBelge>();
                    // Material documents follow the customer-document pattern. They are found by
                    // the source MalzemeId held in DevirId and pointed at the saved copy's
                    // MalzemeId; a document whose copy is not found is left out.
                    foreach (ErpEntityLibrary.Malzeme item in yenimalzemeler)
                    {
                        var dbs = dbc.MalzemeDokumanBelge.Where(d => d.MalzemeId == item.DevirId);
                        foreach (ErpEntityLibrary.MalzemeDokumanBelge cdb in dbs)
                        {
                            ErpEntityLibrary.MalzemeDokumanBelge db = cdb;
                            ErpEntityLibrary.Malzeme m = dbc.Malzemeler.Where(r => r.DevirId == item.DevirId && r.SirketKodu == yenisirketkodu).FirstOrDefault();
                            if (m != null)
                            {
                                db.MalzemeId = m.MalzemeId;
                                m1dbs.Add(db);
                            }
                        }
                    }
                    ctx.MalzemeDokumanBelge.AddRange(m1dbs);
                    ctx.SaveChanges();

                    ListeyeEkle("Malzeme DokumanBelge Ekleniyor..." + m1dbs.Count().ToString() + " Adet Malzeme DokumanBelge Eklendi.");

                    backgroundWorkerSirketKopyalam.ReportProgress(33);
                    Thread.Sleep(1000);
                    // The second pass reads the new company's saved materials back through dbc.
                    // The DevirId on each one points at its source material, which is how its
                    // barcodes, pictures and prices are found. Each of the three parts has its own
                    // try. An exception for one material shows a box, and the loop goes on with
                    // the next part and the next material.
                    try
                    {
                        var insertmalzs = dbc.Malzemeler.Where(mal => mal.SirketKodu == yenisirketkodu);
                        foreach (ErpEntityLibrary.Malzeme malz in insertmalzs)
                        {
                            try
                            {
                                // Barcodes are selected by source material and source company, and
                                // collected only when the new material's key is above 0. Each
                                // barcode is a new object holding only MalzemeId, SirketKodu,
                                // Barkod and BirimSira. Any other barcode column keeps its default
                                // value.
                                var barkodlist = dbc.MalzemeBarkodlari.Where(cark => cark.MalzemeId == malz.DevirId && cark.SirketKodu == deviredileceksirket);

                                if (malz.MalzemeId > 0)
                                {
                                    foreach (ErpEntityLibrary.MalzemeBarkodlari emp in barkodlist)
                                    {
                                        ErpEntityLibrary.MalzemeBarkodlari yenimalzemebarkod = new ErpEntityLibrary.MalzemeBarkodlari();
                                        yenimalzemebarkod.MalzemeId = malz.MalzemeId;
                                        yenimalzemebarkod.SirketKodu = yenisirketkodu;
                                        yenimalzemebarkod.Barkod = emp.Barkod;
                                        yenimalzemebarkod.BirimSira = emp.BirimSira;


                                        BarkodNew.Add(yenimalzemebarkod);
                                    }

                                }
                            }
                            catch (Exception exc)
                            {
                                FormMesaj.ShowBox(exc.ToString(), "Hata", FormMesaj.MesajTuru.Hata);
                            }
                            try
                            {
                                // Pictures are new objects with img1 to img3 copied. Unlike
                                // barcodes, they are selected by material only, without a company
                                // filter, and have no key check.
                                var resimlist = dbc.MalzemeResimleri.Where(cark => cark.MalzemeId == malz.DevirId);
                                foreach (ErpEntityLibrary.MalzemeResimleri emp in resimlist)
                                {
                                    ErpEntityLibrary.MalzemeResimleri yenimalzemeresim = new ErpEntityLibrary.MalzemeResimleri();
                                    yenimalzemeresim.MalzemeId = malz.MalzemeId;
                                    yenimalzemeresim.SirketKodu = yenisirketkodu;
                                    yenimalzemeresim.img1 = emp.img1;
                                    yenimalzemeresim.img2 = emp.img2;
                                    yenimalzemeresim.img3 = emp.img3;
                                    resimNew.Add(yenimalzemeresim);
                                }
                            }
                            catch (Exception exc)
                            {
                                FormMesaj.ShowBox(exc.ToString(), "Hata", FormMesaj.MesajTuru.Hata);
                            }
                            try
                            {
                                // Prices reuse the loaded source object with MalzemeId and
                                // SirketKodu changed. Every other price column, such as the
                                // amount, goes across unchanged.
                                var pricelist = dbc.Fiyatlar.Where(cark => cark.MalzemeId == malz.DevirId);
                                foreach (ErpEntityLibrary.Fiyatlar emp in pricelist)
                                {
                                    ErpEntityLibrary.Fiyatlar yenimalzemefiyat = emp;
                                    yenimalzemefiyat.MalzemeId = malz.MalzemeId;
                                    yenimalzemefiyat.SirketKodu = yenisirketkodu;

                                    PriceNew.Add(yenimalzemefiyat);
                                }
                            }
                            catch (Exception exc)
                            {
                                FormMesaj.ShowBox(exc.ToString(), "Hata", FormMesaj.MesajTuru.Hata);
                            }
                        }
                        // Barcodes are added, then the message is posted, then a one-second pause
                        // runs, and only after that does SaveChanges run. So the message appears
                        // before the save. If this save throws, the catch after the price save
                        // skips the picture and price saves as well.
                        ctx.MalzemeBarkodlari.AddRange(BarkodNew);

                        ListeyeEkle("Malzeme Barkodları Ekleniyor..." + BarkodNew.Count().ToString() + " Adet Malzeme Barkodu Eklendi.");

                        backgroundWorkerSirketKopyalam.ReportProgress(50);
                        Thread.Sleep(1000);
                        ctx.SaveChanges();
                        Thread.Sleep(1000);

                        ctx.MalzemeResimleri.AddRange(resimNew);
                        ctx.SaveChanges();


                        ListeyeEkle("Malzeme Resimleri Ekleniyor..." + resimNew.Count().ToString() + " Adet Malzeme Resimleri  Eklendi.");

                        backgroundWorkerSirketKopyalam.ReportProgress(52);
                        Thread.Sleep(1000);
                        // Prices are saved last of the three. A failure here leaves barcodes and
                        // pictures saved but no prices.
                        ctx.Fiyatlar.AddRange(PriceNew);
                        ctx.SaveChanges();

                        ListeyeEkle("Malzeme Fiyatları Ekleniyor..." + PriceNew.Count().ToString() + " Adet Malzeme Fiyatları Eklendi.");

                        backgroundWorkerSirketKopyalam.ReportProgress(55);
                    }
                    catch (Exception exc)
                    {
                        FormMesaj.ShowBox(exc.ToString(), "Hata", FormMesaj.MesajTuru.Hata);
                    }



                    try
                    {
                        // The third pass reads materials through ctx, so the MalzemeSinifId
                        // changes below are tracked by ctx and written by its SaveChanges after
                        // the loop. It must run after all materials are saved, because the target
                        // of MalzemeSinifId is itself another copied material.
                        var insertmalzs2 = ctx.Malzemeler.Where(mal => mal.SirketKodu == yenisirketkodu);
                        foreach (ErpEntityLibrary.Malzeme malz in insertmalzs2)
                        {
                            try
                            {
                                // For example, a material whose MalzemeSinifId is 15 gets the
                                // MalzemeId of the new-company material whose DevirId is 15, say
                                // 230. Values of 0 or less, and IDs with no copy, are left as they
                                // were.
                                if (malz.MalzemeSinifId > 0)
                                {
                                    var sinifmalzeme = dbc.Malzemeler.Where(m => m.DevirId == malz.MalzemeSinifId && m.SirketKodu == yenisirketkodu).FirstOrDefault();
                                    if (sinifmalzeme != null)
                                    {
                                        malz.MalzemeSinifId = sinifmalzeme.MalzemeId;

                                    }
                                }
                            }
                            catch (Exception exc)
                            {
                                FormMesaj.ShowBox(exc.ToString(), "Hata", FormMesaj.MesajTuru.Hata);
                            }
                        }
                        // One SaveChanges covers every MalzemeSinifId change from the loop above.
                        // If it throws, none of the class links are updated.
                        ctx.SaveChanges();

                    }
                    catch (Exception exc)
                    {
                        FormMesaj.ShowBox(exc.ToString(), "Hata", FormMesaj.MesajTuru.Hata);
                    }


                    try
                    {
                        // Cash cards only get the new SirketKodu. No DevirId is recorded, and no
                        // later step in this method maps anything to them.
                        var kasalar = dbc.KasaKartlari.Where(car => car.SirketKodu == deviredileceksirket);
                        List<ErpEntityLibrary.KasaKarti> yenikasalar = new List<ErpEntityLibrary.KasaKarti>();
                        foreach (ErpEntityLibrary.KasaKarti kas in kasalar)
                        {
                            ErpEntityLibrary.KasaKarti yenikasa = kas;
                            yenikasa.SirketKodu = yenisirketkodu;

                            yenikasalar.Add(yenikasa);
                        }
                        ctx.KasaKartlari.AddRange(yenikasalar);
                        ctx.SaveChanges();

                        ListeyeEkle("Kasa Kayıtları Ekleniyor..." + yenikasalar.Count().ToString() + " Adet Kasa Kartı Eklendi.");

                        Thread.Sleep(1000);
                    }
                    catch (Exception exc)
                    {
                        FormMesaj.ShowBox(exc.ToString(), "Hata", FormMesaj.MesajTuru.Hata);
                    }

                    try
                    {
                        // Banks record their source ID in DevirId, so the bank-account step can
                        // find each new bank's source accounts.
                        var bankalar = dbc.Bankalar.Where(car => car.SirketKodu == deviredileceksirket);
                        List<ErpEntityLibrary.Bankalar> yenibankalar = new List<ErpEntityLibrary.Bankalar>();
                        foreach (ErpEntityLibrary.Bankalar banka in bankalar)
                        {
                            ErpEntityLibrary.Bankalar yenibanka = banka;
                            yenibanka.SirketKodu = yenisirketkodu;
                            yenibanka.DevirId = banka.ID;

                            yenibankalar.Add(yenibanka);
                        }
                        ctx.Bankalar.AddRange(yenibankalar);
                        ctx.SaveChanges();

                        ListeyeEkle("Bankalar Kayıtları Ekleniyor..." + yenibankalar.Count().ToString() + " Adet Bankalar Kartı Eklendi.");

                        Thread.Sleep(1000);
                    }
                    catch (Exception exc)
                    {
                        FormMesaj.ShowBox(exc.ToString(), "Hata", FormMesaj.MesajTuru.Hata);
                    }
                    try
                    {
                        // Bank accounts are reached through the new company's saved banks. For
                        // each bank, the accounts of its source bank (BankaId equal to DevirId) in
                        // the source company are pointed at the new bank's ID. The account's
                        // DevirId keeps its source ID, which the POS and credit-card steps need,
                        // so they must run after this save.
                        List<ErpEntityLibrary.BankaHesaplari> bankahesaplari = new List<ErpEntityLibrary.BankaHesaplari>();
                        var bankalar2 = dbc.Bankalar.Where(mal => mal.SirketKodu == yenisirketkodu);
                        foreach (ErpEntityLibrary.Bankalar banka in bankalar2)
                        {
                            var bhesaplari = dbc.BankaHesaplari.Where(cark => cark.BankaId == banka.DevirId && cark.SirketKodu == deviredileceksirket);
                            foreach (ErpEntityLibrary.BankaHesaplari emp in bhesaplari)
                            {
                                ErpEntityLibrary.BankaHesaplari yenibankahesap = emp;
                                yenibankahesap.BankaId = banka.ID;
                                yenibankahesap.SirketKodu = yenisirketkodu;
                                yenibankahesap.DevirId = emp.ID;

                                bankahesaplari.Add(yenibankahesap);
                            }
                        }
                        ctx.BankaHesaplari.AddRange(bankahesaplari);
                        ctx.SaveChanges();

                        ListeyeEkle("Bankalar Hesapları Ekleniyor..." + bankahesaplari.Count().ToString() + " Adet Bankalar Hesabı Eklendi.");

                        backgroundWorkerSirketKopyalam.ReportProgress(60);
                        Thread.Sleep(1000);
                    }
                    catch (Exception exc)
                    {
                        FormMesaj.ShowBox(exc.ToString(), "Hata", FormMesaj.MesajTuru.Hata);
                    }

                    try
                    {
                        // POS records map both BankaHesapId and BankaHesapCozumId through the
                        // bank-account DevirId. Unlike most steps, a reference with no match is
                        // set to 0, not left at the source value. For example, BankaHesapId 12
                        // becomes 80 when the account with DevirId 12 has ID 80, and 0 when none
                        // exists.
                        List<ErpEntityLibrary.VisaPoslar> vpos = new List<ErpEntityLibrary.VisaPoslar>();
                        var vps = dbc.VisaPoslar.Where(cark => cark.SirketKodu == deviredileceksirket);
                        foreach (ErpEntityLibrary.VisaPoslar pos in vps)
                        {
                            ErpEntityLibrary.VisaPoslar vpo = pos;
                            var bankaHesapcozum = dbc.BankaHesaplari.Where(c => c.DevirId == pos.BankaHesapCozumId && c.SirketKodu == yenisirketkodu).FirstOrDefault();
                            var bankaHesap = dbc.BankaHesaplari.Where(c => c.DevirId == pos.BankaHesapId && c.SirketKodu == yenisirketkodu).FirstOrDefault();

                            vpo.SirketKodu = yenisirketkodu;
                            if (bankaHesap != null)
                            {
                                vpo.BankaHesapId = bankaHesap.ID;
                            }
                            else
                            { vpo.BankaHesapId = 0; }
                            if (bankaHesapcozum != null)
                            {
                                vpo.BankaHesapCozumId = bankaHesapcozum.ID;
                            }
                            else
                            { vpo.BankaHesapCozumId = 0; }
                            vpos.Add(vpo);
                        }
                        ctx.VisaPoslar.AddRange(vpos);
                        ctx.SaveChanges();

                        ListeyeEkle("Visa Pos Hesapları Ekleniyor..." + vpos.Count().ToString() + " Adet Visa Pos Hesabı Eklendi.");

                        backgroundWorkerSirketKopyalam.ReportProgress(60);
                        Thread.Sleep(1000);
                    }
                    catch (Exception exc)
                    {
                        FormMesaj.ShowBox(exc.ToString(), "Hata", FormMesaj.MesajTuru.Hata);
                    }

                    try
                    {
                        // Payment types only get the new SirketKodu. No DevirId is recorded and no
                        // references are mapped.
                        var odtips = dbc.OdemeTipleri.Where(car => car.SirketKodu == deviredileceksirket);
                        List<ErpEntityLibrary.OdemeTipleri> yeniodemetipleri = new List<ErpEntityLibrary.OdemeTipleri>();
                        foreach (ErpEntityLibrary.OdemeTipleri otip in odtips)
                        {
                            ErpEntityLibrary.OdemeTipleri yeniotip = otip;
                            yeniotip.SirketKodu = yenisirketkodu;

                            yeniodemetipleri.Add(yeniotip);
                        }
                        ctx.OdemeTipleri.AddRange(yeniodemetipleri);
                        ctx.SaveChanges();

                        ListeyeEkle("Odeme Tipleri Ekleniyor..." + yeniodemetipleri.Count().ToString() + " Adet Odeme Tipleri Kartı Eklendi.");

                        Thread.Sleep(1000);
                    }
                    catch (Exception exc)
                    {
                        FormMesaj.ShowBox(exc.ToString(), "Hata", FormMesaj.MesajTuru.Hata);
                    }
                    try
                    {
                        // Credit cards map BankaHesapId the same way as POS records, setting it to
                        // 0 when the account has no copy, so they rely on the bank-account save
                        // above.
                        List<ErpEntityLibrary.KrediKartlari> yenikredikartlari = new List<ErpEntityLibrary.KrediKartlari>();
                        var kredikartlari = dbc.KrediKartlari.Where(cark => cark.SirketKodu == deviredileceksirket);
                        foreach (ErpEntityLibrary.KrediKartlari kart in kredikartlari)
                        {
                            ErpEntityLibrary.KrediKartlari yenikart = kart;
                            var bankaHesap = dbc.BankaHesaplari.Where(c => c.DevirId == kart.BankaHesapId && c.SirketKodu == yenisirketkodu).FirstOrDefault();
                            yenikart.SirketKodu = yenisirketkodu;
                            if (bankaHesap != null)
                            {
                                yenikart.BankaHesapId = bankaHesap.ID;
                            }
                            else
                            { yenikart.BankaHesapId = 0; }
                            yenikredikartlari.Add(yenikart);
                        }
                        ctx.KrediKartlari.AddRange(yenikredikartlari);
                        ctx.SaveChanges();

                        ListeyeEkle("KrediKartlari Hesapları Ekleniyor..." + yenikredikartlari.Count().ToString() + " Adet KrediKartlari Hesabı Eklendi.");

                        backgroundWorkerSirketKopyalam.ReportProgress(60);
                        Thread.Sleep(1000);
                    }
                    catch (Exception exc)
                    {
                        FormMesaj.ShowBox(exc.ToString(), "Hata", FormMesaj.MesajTuru.Hata);
                    }
                    // MASRAF MERKEZİ

                    try
                    {
                        // Cost centres record their source Id in DevirId. The recipe cost-centre
                        // links in the recipe block look them up by it.
                        var masrafMerkeziList = dbc.MasrafMerkezleri.Where(car => car.SirketKodu == deviredileceksirket);
                        List<ErpEntityLibrary.MasrafMerkezleri> yenimasrafMerkezileri = new List<ErpEntityLibrary.MasrafMerkezleri>();
                        foreach (ErpEntityLibrary.MasrafMerkezleri masrafmerkezi in masrafMerkeziList)
                        {
                            ErpEntityLibrary.MasrafMerkezleri yenimasrafmerkezi = masrafmerkezi;
                            yenimasrafmerkezi.SirketKodu = yenisirketkodu;
                            yenimasrafmerkezi.DevirId = masrafmerkezi.Id;

                            yenimasrafMerkezileri.Add(yenimasrafmerkezi);
                        }
                        ctx.MasrafMerkezleri.AddRange(yenimasrafMerkezileri);
                        ctx.SaveChanges();

                        ListeyeEkle("Masraf Merkezleri Ekleniyor..." + yenimasrafMerkezileri.Count().ToString() + " Adet Masraf Merkezleri Kartı Eklendi.");

                        Thread.Sleep(1000);
                    }
                    catch (Exception exc)
                    {
                        FormMesaj.ShowBox(exc.ToString(), "Hata", FormMesaj.MesajTuru.Hata);
                    }


                    try
                    {

                        // Machines record their source Id in DevirId. Recipe stages use it to map
                        // MakineId.
                        var makList = dbc.Makineler.Where(car => car.SirketKodu == deviredileceksirket);
                        List<ErpEntityLibrary.Makineler> yenimakList = new List<ErpEntityLibrary.Makineler>();
                        foreach (ErpEntityLibrary.Makineler makine in makList)
                        {
                            ErpEntityLibrary.Makineler yenimakine = makine;
                            yenimakine.SirketKodu = yenisirketkodu;
                            yenimakine.DevirId = makine.Id;

                            yenimakList.Add(yenimakine);
                        }
                        ctx.Makineler.AddRange(yenimakList);
                        ctx.SaveChanges();

                        ListeyeEkle("Makineler  Ekleniyor..." + yenimakList.Count().ToString() + " Adet Makine Kartı Eklendi.");

                        Thread.Sleep(1000);
                    }
                    catch (Exception exc)
                    {
                        FormMesaj.ShowBox(exc.ToString(), "Hata", FormMesaj.MesajTuru.Hata);
                    }

                    try
                    {
                        // All recipe tables share one try. Recipes are saved first; the child rows
                        // collected into these lists are saved later in a fixed order. An
                        // exception anywhere here skips the remaining recipe saves, keeps those
                        // already done, and lets the copy go on with staff.
                        List<ErpEntityLibrary.UretimReceteleri> ureReceler = new List<ErpEntityLibrary.UretimReceteleri>();
                        List<ErpEntityLibrary.UretimReceteAmbalaj> ureReceAmbs = new List<ErpEntityLibrary.UretimReceteAmbalaj>();
                        List<ErpEntityLibrary.UretimReceteDetaylari> ureReceDetays = new List<ErpEntityLibrary.UretimReceteDetaylari>();
                        List<ErpEntityLibrary.UretimReceteGiderleri> ureReceGiders = new List<ErpEntityLibrary.UretimReceteGiderleri>();
                        List<ErpEntityLibrary.KaliteKontrolSabitleriRecete> ureReceKaliteKontrols = new List<ErpEntityLibrary.KaliteKontrolSabitleriRecete>();
                        List<ErpEntityLibrary.UretimRecetesiTemelOrtakUretilecekMalzeme> ureRecOrtakUretilecekMalzemeler = new List<ErpEntityLibrary.UretimRecetesiTemelOrtakUretilecekMalzeme>();
                        List<ErpEntityLibrary.UretimRecetesiMasrafMerkeziBaglanti> ureReceMerkezs = new List<ErpEntityLibrary.UretimRecetesiMasrafMerkeziBaglanti>();
                        List<ErpEntityLibrary.UretimReceteAsamalari> asamaList = new List<ErpEntityLibrary.UretimReceteAsamalari>();
                        List<ErpEntityLibrary.UretimReceteAsamalariDokumanBelge> asamaDokumans = new List<ErpEntityLibrary.UretimReceteAsamalariDokumanBelge>();
                        List<ErpEntityLibrary.UretimReceteAsamaResimleri> asamaResimleri = new List<ErpEntityLibrary.UretimReceteAsamaResimleri>();
                        var UretReceList = dbc.UretimReceteleri.Where(cark => cark.SirketKodu == deviredileceksirket);
                        // Each recipe records its source ReceteId in DevirId. MalzemeId and
                        // IscilikMasrafMalzemeId are each mapped to the new material with that
                        // DevirId, and kept unchanged when none matches. There is no
                        // key-above-zero check on either lookup.
                        foreach (ErpEntityLibrary.UretimReceteleri ure in UretReceList)
                        {
                            ErpEntityLibrary.UretimReceteleri yenirecete = ure;
                            yenirecete.SirketKodu = yenisirketkodu;
                            yenirecete.DevirId = ure.ReceteId;
                            ErpEntityLibrary.Malzeme m = dbc.Malzemeler.Where(r => r.DevirId == yenirecete.MalzemeId && r.SirketKodu == yenisirketkodu).FirstOrDefault();
                            if (m != null)
                            {
                                yenirecete.MalzemeId = m.MalzemeId;

                            }
                            ErpEntityLibrary.Malzeme miscMalz = dbc.Malzemeler.Where(r => r.DevirId == yenirecete.IscilikMasrafMalzemeId && r.SirketKodu == yenisirketkodu).FirstOrDefault();
                            if (miscMalz != null)
                            {
                                yenirecete.IscilikMasrafMalzemeId = miscMalz.MalzemeId;


                            }
                            ureReceler.Add(yenirecete);
                        }
                        ctx.UretimReceteleri.AddRange(ureReceler);
                        // Recipes must be saved here, before the child loops run, because details,
                        // packaging, expenses, stages and links all find their new recipe by
                        // querying for it.
                        ctx.SaveChanges();

                        ListeyeEkle("UretimReceteleri  Ekleniyor..." + ureReceler.Count().ToString() + " Adet UretimReceteleri Eklendi.");

                        backgroundWorkerSirketKopyalam.ReportProgress(65);
                        // Details, packaging and expense rows are selected by the source company
                        // and handled alike. The material is mapped when a copy exists, SirketKodu
                        // is changed, and the row is kept only if its recipe has a copy. A row
                        // whose recipe was not copied is left out.
                        var UretReceListDetays = dbc.UretimReceteDetaylari.Where(cark => cark.SirketKodu == deviredileceksirket);
                        foreach (ErpEntityLibrary.UretimReceteDetaylari ure in UretReceListDetays)
                        {
                            ErpEntityLibrary.UretimReceteDetaylari yeniureteDetay = ure;
                            ErpEntityLibrary.UretimReceteleri r = dbc.UretimReceteleri.Where(r2 => r2.DevirId == ure.ReceteId && r2.SirketKodu == yenisirketkodu).FirstOrDefault();
                            ErpEntityLibrary.Malzeme m = dbc.Malzemeler.Where(r2 => r2.DevirId == ure.MalzemeId && r2.SirketKodu == yenisirketkodu).FirstOrDefault();
                            if (m != null)
                            {
                                yeniureteDetay.MalzemeId = m.MalzemeId;

                            }
                            yeniureteDetay.SirketKodu = yenisirketkodu;

                            if (r != null)
                            {
                                yeniureteDetay.ReceteId = r.ReceteId;

                                ureReceDetays.Add(yeniureteDetay);
                            }
                        }

                        //***********************AMBALAJ RECETE ******
                        var UretReceListAmb = dbc.UretimReceteAmbalaj.Where(cark => cark.SirketKodu == deviredileceksirket);
                        foreach (ErpEntityLibrary.UretimReceteAmbalaj ure in UretReceListAmb)
                        {
                            ErpEntityLibrary.UretimReceteAmbalaj yeniureteAmb = ure;
                            ErpEntityLibrary.UretimReceteleri r = dbc.UretimReceteleri.Where(r2 => r2.DevirId == ure.ReceteId && r2.SirketKodu == yenisirketkodu).FirstOrDefault();
                            ErpEntityLibrary.Malzeme m = dbc.Malzemeler.Where(r2 => r2.DevirId == ure.MalzemeId && r2.SirketKodu == yenisirketkodu).FirstOrDefault();
                            if (m != null)
                            {
                                yeniureteAmb.MalzemeId = m.MalzemeId;

                            }
                            yeniureteAmb.SirketKodu = yenisirketkodu;

                            if (r != null)
                            {
                                yeniureteAmb.ReceteId = r.ReceteId;

                                ureReceAmbs.Add(yeniureteAmb);
                            }
                        }
                        //*******************UretimReceteGiderleri ***************
                        var UretReceListGider = dbc.UretimReceteGiderleri.Where(cark => cark.SirketKodu == deviredileceksirket);
                        foreach (ErpEntityLibrary.UretimReceteGiderleri ure in UretReceListGider)
                        {
                            ErpEntityLibrary.UretimReceteGiderleri yeniureteGider = ure;
                            ErpEntityLibrary.UretimReceteleri r = dbc.UretimReceteleri.Where(r2 => r2.DevirId == ure.ReceteId && r2.SirketKodu == yenisirketkodu).FirstOrDefault();
                            ErpEntityLibrary.Malzeme m = dbc.Malzemeler.Where(r2 => r2.DevirId == ure.MalzemeId && r2.SirketKodu == yenisirketkodu).FirstOrDefault();
                            if (m != null)
                            {
                                yeniureteGider.MalzemeId = m.MalzemeId;

                            }
                            yeniureteGider.SirketKodu = yenisirketkodu;
                            if (r != null)
                            {
                                yeniureteGider.ReceteId = r.ReceteId;

                                ureReceGiders.Add(yeniureteGider);
                            }
                        }

                        //******************ASAMALAR******************************
                        var AsamaListe = dbc.UretimReceteAsamalari.Where(cark => cark.SirketKodu == deviredileceksirket);
                        // Stages map MakineId through the machine's DevirId and keep the source
                        // value when no machine matches. The stage's own source Id goes into
                        // DevirId for the document and picture step. A stage is kept only when its
                        // recipe copy is found.
                        foreach (ErpEntityLibrary.UretimReceteAsamalari ure in AsamaListe)
                        {
                            ErpEntityLibrary.UretimReceteAsamalari asa = ure;
                            ErpEntityLibrary.Makineler mak = dbc.Makineler.Where(r2 => r2.DevirId == ure.MakineId && r2.SirketKodu == yenisirketkodu).FirstOrDefault();
                            ErpEntityLibrary.UretimReceteleri r = dbc.UretimReceteleri.Where(r2 => r2.DevirId == ure.ReceteId && r2.SirketKodu == yenisirketkodu).FirstOrDefault();

                            if (mak != null)
                            {
                                asa.MakineId = mak.Id;
                            }
                            asa.DevirId = ure.Id;
                            asa.SirketKodu = yenisirketkodu;
                            if (r != null)
                            {
                                asa.ReceteId = r.ReceteId;

                                asamaList.Add(asa);
                            }
                        }
                        // The source recipe headers are walked once more for the three tables that
                        // hang off ReceteId: cost centre links, quality constants and shared
                        // products. The headers come back as the objects copied above, whose
                        // ReceteId is now the new one, so the source Id is read from DevirId.
                        var URetRec = dbc.UretimReceteleri.Where(cark => cark.SirketKodu == deviredileceksirket);

                        foreach (ErpEntityLibrary.UretimReceteleri ure in URetRec)
                        {
                            // r is the copied recipe; all three child tables handled here need it.
                            // Cost-centre links and quality constants are built as new objects,
                            // while shared-product rows reuse the loaded object.
                            ErpEntityLibrary.UretimReceteleri r = dbc.UretimReceteleri.Where(r2 => r2.DevirId == ure.DevirId && r2.SirketKodu == yenisirketkodu).FirstOrDefault();
                            var ureBagliMerkezs = dbc.UretimRecetesiMasrafMerkeziBaglanti.Where(b => b.ReceteId == ure.DevirId);
                            foreach (var eskibaglanti in ureBagliMerkezs)
                            {
                                // The link is a new object, so a link whose cost centre has no
                                // copy keeps MasrafMerkeziId at the type's default. It is still
                                // added as long as the recipe copy exists.
                                ErpEntityLibrary.UretimRecetesiMasrafMerkeziBaglanti yeniBaglanti = new ErpEntityLibrary.UretimRecetesiMasrafMerkeziBaglanti();
                                ErpEntityLibrary.MasrafMerkezleri mm = dbc.MasrafMerkezleri.Where(r2 => r2.DevirId == eskibaglanti.MasrafMerkeziId && r2.SirketKodu == yenisirketkodu).FirstOrDefault();
                                if (mm != null)
                                {
                                    yeniBaglanti.MasrafMerkeziId = mm.Id;
                                }

                                if (r != null)
                                {
                                    yeniBaglanti.ReceteId = r.ReceteId;
                                    ureReceMerkezs.Add(yeniBaglanti);
                                }
                            }
                            if (r != null)
                            {
                                // Quality constants copy only Kriter, OlmasiGerekenDeger and Sira,
                                // and are attached to the new recipe's ReceteId.
                                var qks = dbc.KaliteKontrolSabitleriRecete.Where(b => b.ReceteId == ure.DevirId);
                                foreach (var eskiqk in qks)
                                {
                                    var yeniqk = new ErpEntityLibrary.KaliteKontrolSabitleriRecete();
                                    yeniqk.Kriter = eskiqk.Kriter;
                                    yeniqk.OlmasiGerekenDeger = eskiqk.OlmasiGerekenDeger;
                                    yeniqk.ReceteId = r.ReceteId;
                                    yeniqk.Sira = eskiqk.Sira;
                                    ureReceKaliteKontrols.Add(yeniqk);
                                }

                            }
                            if (r != null)
                            {
                                var qtros = dbc.UretimRecetesiTemelOrtakUretilecekMalzeme.Where(b => b.TemelReceteId == ure.DevirId);
                                foreach (var eskiortak in qtros)
                                {
                                    // Each shared-product row is pointed at the new base recipe.
                                    // The produced product and the twelve packaging IDs are then
                                    // mapped one by one: only values above 0 are looked up, and an
                                    // ID with no copy is left unchanged. For example, AmbalajId03
                                    // = 55 becomes the MalzemeId of the new material with DevirId
                                    // 55, while AmbalajId04 = 0 stays 0.
                                    ErpEntityLibrary.UretimRecetesiTemelOrtakUretilecekMalzeme yeniOrtak = eskiortak;

                                    yeniOrtak.TemelReceteId = r.ReceteId;
                                    if (eskiortak.UretilecekUrunId > 0)
                                    {
                                        ErpEntityLibrary.Malzeme m = dbc.Malzemeler.Where(r2 => r2.DevirId == eskiortak.UretilecekUrunId && r2.SirketKodu == yenisirketkodu).FirstOrDefault();
                                        if (m != null)
                                        {
                                            yeniOrtak.UretilecekUrunId = m.MalzemeId;

                                        }
                                    }
                                    if (eskiortak.AmbalajId01 > 0)
                                    {
                                        ErpEntityLibrary.Malzeme m = dbc.Malzemeler.Where(r2 => r2.DevirId == eskiortak.AmbalajId01 && r2.SirketKodu == yenisirketkodu).FirstOrDefault();
                                        if (m != null)
                                        {
                                            yeniOrtak.AmbalajId01 = m.MalzemeId;

                                        }
                                    }
                                    if (eskiortak.AmbalajId02 > 0)
                                    {
                                        ErpEntityLibrary.Malzeme m = dbc.Malzemeler.Where(r2 => r2.DevirId == eskiortak.AmbalajId02 && r2.SirketKodu == yenisirketkodu).FirstOrDefault();
                                        if (m != null)
                                        {
                                            yeniOrtak.AmbalajId02 = m.MalzemeId;

                                        }
                                    }
                                    if (eskiortak.AmbalajId03 > 0)
                                    {
                                        ErpEntityLibrary.Malzeme m = dbc.Malzemeler.Where(r2 => r2.DevirId == eskiortak.AmbalajId03 && r2.SirketKodu == yenisirketkodu).FirstOrDefault();
                                        if (m != null)
                                        {
                                            yeniOrtak.AmbalajId03 = m.MalzemeId;

                                        }
                                    }
                                    if (eskiortak.AmbalajId04 > 0)
                                    {
                                        ErpEntityLibrary.Malzeme m = dbc.Malzemeler.Where(r2 => r2.DevirId == eskiortak.AmbalajId04 && r2.SirketKodu == yenisirketkodu).FirstOrDefault();
                                        if (m != null)
                                        {
                                            yeniOrtak.AmbalajId04 = m.MalzemeId;

                                        }
                                    }
                                    if (eskiortak.AmbalajId05 > 0)
                                    {
                                        ErpEntityLibrary.Malzeme m = dbc.Malzemeler.Where(r2 => r2.DevirId == eskiortak.AmbalajId05 && r2.SirketKodu == yenisirketkodu).FirstOrDefault();
                                        if (m != null)
                                        {
                                            yeniOrtak.AmbalajId05 = m.MalzemeId;

                                        }
                                    }
                                    if (eskiortak.AmbalajId06 > 0)
                                    {
                                        ErpEntityLibrary.Malzeme m = dbc.Malzemeler.Where(r2 => r2.DevirId == eskiortak.AmbalajId06 && r2.SirketKodu == yenisirketkodu).FirstOrDefault();
                                        if (m != null)
                                        {
                                            yeniOrtak.AmbalajId06 = m.MalzemeId;

                                        }
                                    }
                                    if (eskiortak.AmbalajId07 > 0)
                                    {
                                        ErpEntityLibrary.Malzeme m = dbc.Malzemeler.Where(r2 => r2.DevirId == eskiortak.AmbalajId07 && r2.SirketKodu == yenisirketkodu).FirstOrDefault();
                                        if (m != null)
                                        {
                                            yeniOrtak.AmbalajId07 = m.MalzemeId;

                                        }
                                    }
                                    if (eskiortak.AmbalajId08 > 0)
                                    {
                                        ErpEntityLibrary.Malzeme m = dbc.Malzemeler.Where(r2 => r2.DevirId == eskiortak.AmbalajId08 && r2.SirketKodu == yenisirketkodu).FirstOrDefault();
                                        if (m != null)
                                        {
                                            yeniOrtak.AmbalajId08 = m.MalzemeId;

                                        }
                                    }
                                    if (eskiortak.AmbalajId09 > 0)
                                    {
                                        ErpEntityLibrary.Malzeme m = dbc.Malzemeler.Where(r2 => r2.DevirId == eskiortak.AmbalajId09 && r2.SirketKodu == yenisirketkodu).FirstOrDefault();
                                        if (m != null)
                                        {
                                            yeniOrtak.AmbalajId09 = m.MalzemeId;

                                        }
                                    }
                                    if (eskiortak.AmbalajId10 > 0)
                                    {
                                        ErpEntityLibrary.Malzeme m = dbc.Malzemeler.Where(r2 => r2.DevirId == eskiortak.AmbalajId10 && r2.SirketKodu == yenisirketkodu).FirstOrDefault();
                                        if (m != null)
                                        {
                                            yeniOrtak.AmbalajId10 = m.MalzemeId;

                                        }
                                    }
                                    if (eskiortak.AmbalajId11 > 0)
                                    {
                                        ErpEntityLibrary.Malzeme m = dbc.Malzemeler.Where(r2 => r2.DevirId == eskiortak.AmbalajId11 && r2.SirketKodu == yenisirketkodu).FirstOrDefault();
                                        if (m != null)
                                        {
                                            yeniOrtak.AmbalajId11 = m.MalzemeId;

                                        }
                                    }
                                    if (eskiortak.AmbalajId12 > 0)
                                    {
                                        ErpEntityLibrary.Malzeme m = dbc.Malzemeler.Where(r2 => r2.DevirId == eskiortak.AmbalajId12 && r2.SirketKodu == yenisirketkodu).FirstOrDefault();
                                        if (m != null)
                                        {
                                            yeniOrtak.AmbalajId12 = m.MalzemeId;

                                        }
                                    }
                                    // The production warehouse is mapped through the warehouse
                                    // DevirId set in the warehouse step. This lookup has no
                                    // key-above-zero check, and no match leaves the source value
                                    // in place.
                                    ErpEntityLibrary.MalzemeAmbarlari ambar = dbc.MalzemeAmbarlari.Where(r2 => r2.DevirId == eskiortak.UretimAmbarId && r2.SirketKodu == yenisirketkodu).FirstOrDefault();
                                    if (ambar != null)
                                    {
                                        yeniOrtak.UretimAmbarId = ambar.ID;

                                    }

                                    ureRecOrtakUretilecekMalzemeler.Add(yeniOrtak);
                                }
                            }
                        }
                        // Stages are saved before their documents and pictures are gathered,
                        // because the loop below finds each stage's copy in the database by
                        // DevirId.
                        ctx.UretimReceteAsamalari.AddRange(asamaList);
                        ctx.SaveChanges();

                        ListeyeEkle("Uretim Recete Aşamaları Ekleniyor..." + asamaList.Count().ToString() + " Adet Uretim Recete Aşamaları Detaylari Eklendi.");

                        backgroundWorkerSirketKopyalam.ReportProgress(65);
                        // For each copied stage, the source stage's documents and pictures (found
                        // by item.DevirId) are pointed at the new stage's Id. Pictures also get
                        // the new SirketKodu. If the stage copy is not found, both are left out.
                        foreach (ErpEntityLibrary.UretimReceteAsamalari item in asamaList)
                        {
                            var yeniasama = dbc.UretimReceteAsamalari.Where(r => r.DevirId == item.DevirId && r.SirketKodu == yenisirketkodu).FirstOrDefault();
                            var dbs = dbc.UretimReceteAsamalariDokumanBelge.Where(d => d.UretimReceteAsamaId == item.DevirId);
                            foreach (ErpEntityLibrary.UretimReceteAsamalariDokumanBelge cdb in dbs)
                            {
                                ErpEntityLibrary.UretimReceteAsamalariDokumanBelge db = cdb;

                                if (yeniasama != null)
                                {
                                    db.UretimReceteAsamaId = yeniasama.Id;
                                    asamaDokumans.Add(db);
                                }
                            }
                            var r1dbs = dbc.UretimReceteAsamaResimleri.Where(d => d.UretimReceteAsamaId == item.DevirId);
                            foreach (ErpEntityLibrary.UretimReceteAsamaResimleri cdb1 in r1dbs)
                            {
                                ErpEntityLibrary.UretimReceteAsamaResimleri r1r = cdb1;

                                if (yeniasama != null)
                                {
                                    r1r.UretimReceteAsamaId = yeniasama.Id;
                                    r1r.SirketKodu = yenisirketkodu;
                                    asamaResimleri.Add(r1r);
                                }
                            }
                        }
                        // The remaining recipe tables are saved one batch at a time in this order:
                        // stage documents, stage pictures, details, packaging, expenses,
                        // cost-centre links, quality constants and shared products. Progress moves
                        // from 67 to 82.
                        ctx.UretimReceteAsamalariDokumanBelge.AddRange(asamaDokumans);
                        ctx.SaveChanges();

                        ListeyeEkle("Uretim Recete Aşama Dökümanları Ekleniyor..." + asamaDokumans.Count().ToString() + " Adet Uretim Recete Aşama Dökümanları Detaylari Eklendi.");

                        backgroundWorkerSirketKopyalam.ReportProgress(67);
                        ctx.UretimReceteAsamaResimleri.AddRange(asamaResimleri);
                        ctx.SaveChanges();

                        ListeyeEkle("Uretim Recete Aşama Resimleri Ekleniyor..." + asamaResimleri.Count().ToString() + " Adet Uretim Recete Aşama Resimleri Detaylari Eklendi.");

                        backgroundWorkerSirketKopyalam.ReportProgress(68);
                        ctx.UretimReceteDetaylari.AddRange(ureReceDetays);
                        ctx.SaveChanges();

                        ListeyeEkle("Uretim Recete Detaylari  Ekleniyor..." + ureReceDetays.Count().ToString() + " Adet Uretim Recete Detaylari Eklendi.");

                        backgroundWorkerSirketKopyalam.ReportProgress(70);
                        ctx.UretimReceteAmbalaj.AddRange(ureReceAmbs);
                        ctx.SaveChanges();

                        ListeyeEkle("Uretim Recete Ambalaj  Ekleniyor..." + ureReceAmbs.Count().ToString() + " Adet Uretim Recete Ambalaj Eklendi.");

                        backgroundWorkerSirketKopyalam.ReportProgress(72);
                        ctx.UretimReceteGiderleri.AddRange(ureReceGiders);
                        ctx.SaveChanges();

                        ListeyeEkle("Uretim Recete Giderleri  Ekleniyor..." + ureReceGiders.Count().ToString() + " Adet Uretim Recete Giderleri Eklendi.");

                        backgroundWorkerSirketKopyalam.ReportProgress(74);
                        ctx.UretimRecetesiMasrafMerkeziBaglanti.AddRange(ureReceMerkezs);
                        ctx.SaveChanges();

                        ListeyeEkle("Uretim Recete Masraf Merkezi Baglanti  Ekleniyor..." + ureReceMerkezs.Count().ToString() + " Adet Uretim Recete Masraf Merkezi Baglanti Eklendi.");

                        backgroundWorkerSirketKopyalam.ReportProgress(76);
                        ctx.KaliteKontrolSabitleriRecete.AddRange(ureReceKaliteKontrols);
                        ctx.SaveChanges();

                        ListeyeEkle("Uretim Recete KaliteKontrolSabitleriRecete   Ekleniyor..." + ureReceKaliteKontrols.Count().ToString() + " Adet Uretim Recete KaliteKontrolSabitleriRecete Eklendi.");

                        backgroundWorkerSirketKopyalam.ReportProgress(78);
                        ctx.UretimRecetesiTemelOrtakUretilecekMalzeme.AddRange(ureRecOrtakUretilecekMalzemeler);
                        ctx.SaveChanges();

                        ListeyeEkle("UretimRecetesiTemelOrtakUretilecekMalzeme  Ekleniyor..." + ureRecOrtakUretilecekMalzemeler.Count().ToString() + " Adet UretimRecetesiTemelOrtakUretilecekMalzeme Eklendi.");

                        backgroundWorkerSirketKopyalam.ReportProgress(82);
                        Thread.Sleep(1000);
                    }
                    catch (Exception exc)
                    {
                        FormMesaj.ShowBox(exc.ToString(), "Hata", FormMesaj.MesajTuru.Hata);
                    }

                    try
                    {
                        // Staff records get the new SirketKodu, and the source PersonelId is kept
                        // in DevirId.
                        var personeller = dbc.Personel.Where(car => car.SirketKodu == deviredileceksirket);
                        List<ErpEntityLibrary.Personel> yenipersoneller = new List<ErpEntityLibrary.Personel>();
                        foreach (ErpEntityLibrary.Personel pers in personeller)
                        {
                            ErpEntityLibrary.Personel yenipersonel = pers;
                            yenipersonel.SirketKodu = yenisirketkodu;
                            yenipersonel.DevirId = pers.PersonelId;

                            yenipersoneller.Add(yenipersonel);
                        }
                        ctx.Personel.AddRange(yenipersoneller);
                        ctx.SaveChanges();

                        ListeyeEkle("Personel Ekleniyor..." + yenipersoneller.Count().ToString() + " Adet Personel Kartı Eklendi.");

                        backgroundWorkerSirketKopyalam.ReportProgress(85);
                        Thread.Sleep(1000);
                    }
                    catch (Exception exc)
                    {
                        FormMesaj.ShowBox(exc.ToString(), "Hata", FormMesaj.MesajTuru.Hata);
                    }

                    try
                    {
                        // Report layouts use SirketNo as their company column, both to select the
                        // source rows and to take the new code.
                        var rptlist = dbc.ReportsLayout.Where(car => car.SirketNo == deviredileceksirket);
                        List<ErpEntityLibrary.ReportsLayout> yenirptlist = new List<ErpEntityLibrary.ReportsLayout>();
                        foreach (ErpEntityLibrary.ReportsLayout rapor in rptlist)
                        {
                            ErpEntityLibrary.ReportsLayout yenirpts = rapor;
                            yenirpts.SirketNo = yenisirketkodu;

                            yenirptlist.Add(yenirpts);
                        }
                        ctx.ReportsLayout.AddRange(yenirptlist);
                        ctx.SaveChanges();

                        ListeyeEkle("ReportsLayout Ekleniyor..." + yenirptlist.Count().ToString() + " Adet ReportsLayout Eklendi.");

                        backgroundWorkerSirketKopyalam.ReportProgress(90);
                        Thread.Sleep(1000);
                    }
                    catch (Exception exc)
                    {
                        FormMesaj.ShowBox(exc.ToString(), "Hata", FormMesaj.MesajTuru.Hata);
                    }

                    try
                    {
                        // Fixed assets record their source Id in DevirId. The property, picture
                        // and depreciation step below uses it to find the source rows.
                        var dmrbaslist = dbc.Demirbaslar.Where(car => car.SirketKodu == deviredileceksirket);
                        List<ErpEntityLibrary.Demirbaslar> yenidemirbaslist = new List<ErpEntityLibrary.Demirbaslar>();
                        foreach (ErpEntityLibrary.Demirbaslar demirbas in dmrbaslist)
                        {
                            ErpEntityLibrary.Demirbaslar yenidemirbas = demirbas;
                            yenidemirbas.SirketKodu = yenisirketkodu;
                            yenidemirbas.DevirId = demirbas.Id;

                            yenidemirbaslist.Add(yenidemirbas);
                        }
                        ctx.Demirbaslar.AddRange(yenidemirbaslist);
                        ctx.SaveChanges();

                        ListeyeEkle("Demirbaslar Ekleniyor..." + yenidemirbaslist.Count().ToString() + " Adet Demirbaslar Eklendi.");

                        backgroundWorkerSirketKopyalam.ReportProgress(93);
                        Thread.Sleep(1000);
                    }
                    catch (Exception exc)
                    {
                        FormMesaj.ShowBox(exc.ToString(), "Hata", FormMesaj.MesajTuru.Hata);
                    }
                    try
                    {
                        var dmrbasOzellik = new List<ErpEntityLibrary.DemirBasOzellik>();
                        var dmbRes = new List<ErpEntityLibrary.DemirbasResimleri>();
                        var dmbAmor = new List<ErpEntityLibrary.DemirbasAmortisman>();
                        // Reads back the new company's saved fixed assets. For each one,
                        // properties and pictures are built as new objects with selected columns
                        // only. Depreciation rows reuse the loaded object, so all their other
                        // columns are kept. All three are pointed at the new asset's Id.
                        var yenidemirbaslar = dbc.Demirbaslar.Where(mal => mal.SirketKodu == yenisirketkodu);
                        foreach (ErpEntityLibrary.Demirbaslar demirbas in yenidemirbaslar)
                        {
                            var dmbs = dbc.DemirBasOzellik.Where(cark => cark.DemirbasId == demirbas.DevirId);
                            foreach (ErpEntityLibrary.DemirBasOzellik dmbozellik in dmbs)
                            {
                                ErpEntityLibrary.DemirBasOzellik yeniDmbOzel = new ErpEntityLibrary.DemirBasOzellik();
                                yeniDmbOzel.Aciklama = dmbozellik.Aciklama;
                                yeniDmbOzel.Ozellik = dmbozellik.Ozellik;
                                yeniDmbOzel.OzellikDeger = dmbozellik.OzellikDeger;
                                yeniDmbOzel.Resim = dmbozellik.Resim;
                                yeniDmbOzel.DemirbasId = demirbas.Id;

                                dmrbasOzellik.Add(yeniDmbOzel);


                            }
                            var dmbs2 = dbc.DemirbasResimleri.Where(cark => cark.DemirbasId == demirbas.DevirId);
                            foreach (ErpEntityLibrary.DemirbasResimleri resim in dmbs2)
                            {
                                ErpEntityLibrary.DemirbasResimleri yeniresim = new ErpEntityLibrary.DemirbasResimleri();
                                yeniresim.img1 = resim.img1;
                                yeniresim.img2 = resim.img2;
                                yeniresim.img3 = resim.img3;
                                yeniresim.DemirbasId = demirbas.Id;

                                dmbRes.Add(yeniresim);


                            }
                            var dmbs3 = dbc.DemirbasAmortisman.Where(cark => cark.DemirBasId == demirbas.DevirId);
                            foreach (ErpEntityLibrary.DemirbasAmortisman amortisman in dmbs3)
                            {
                                ErpEntityLibrary.DemirbasAmortisman yeniamortisman = amortisman;

                                yeniamortisman.DemirBasId = demirbas.Id;
                                yeniamortisman.SirketKodu = yenisirketkodu;



                                dmbAmor.Add(yeniamortisman);


                            }
                        }
                        // Three separate saves, each followed by a message. They share one catch,
                        // so a failure in the first skips the other two.
                        ctx.DemirBasOzellik.AddRange(dmrbasOzellik);
                        ctx.SaveChanges();

                        ListeyeEkle("Demirbas Özellik Ekleniyor..." + dmrbasOzellik.Count().ToString() + " Adet Demirbaslar Özellik Eklendi.");
                        ctx.DemirbasResimleri.AddRange(dmbRes);
                        ctx.SaveChanges();

                        ListeyeEkle("DemirBas Resimler Ekleniyor..." + dmbRes.Count().ToString() + " Adet DemirBas Resimler Eklendi.");
                        ctx.DemirbasAmortisman.AddRange(dmbAmor);
                        ctx.SaveChanges();

                        ListeyeEkle("DemirBas Amortisman Ekleniyor..." + dmbAmor.Count().ToString() + " Adet DemirBas Amortisman Eklendi.");

                        backgroundWorkerSirketKopyalam.ReportProgress(96);
                        Thread.Sleep(1000);
                    }
                    catch (Exception exc)
                    {
                        FormMesaj.ShowBox(exc.ToString(), "Hata", FormMesaj.MesajTuru.Hata);
                    }


                    try
                    {
                        // Customer groups and subgroups only get the new SirketKodu. No DevirId is
                        // set and no link between them is mapped. Because they share one try, a
                        // failure saving groups skips subgroups.
                        var CariGrp = dbc.CariGruplari.Where(car => car.SirketKodu == deviredileceksirket);
                        List<ErpEntityLibrary.CariGruplari> yeniCariGrup = new List<ErpEntityLibrary.CariGruplari>();
                        foreach (var gp in CariGrp)
                        {
                            ErpEntityLibrary.CariGruplari grp = gp;

                            grp.SirketKodu = yenisirketkodu;


                            yeniCariGrup.Add(grp);
                        }
                        ctx.CariGruplari.AddRange(yeniCariGrup);
                        ctx.SaveChanges();

                        ListeyeEkle("CariGruplari Ekleniyor..." + yeniCariGrup.Count().ToString() + " Adet CariGruplari Eklendi.");
                        var CariAltGrup = dbc.CariAltGruplari.Where(car => car.SirketKodu == deviredileceksirket);
                        List<ErpEntityLibrary.CariAltGruplari> yeniCariAltGrup = new List<ErpEntityLibrary.CariAltGruplari>();
                        foreach (var gp in CariAltGrup)
                        {
                            ErpEntityLibrary.CariAltGruplari grp = gp;

                            grp.SirketKodu = yenisirketkodu;


                            yeniCariAltGrup.Add(grp);
                        }
                        ctx.CariAltGruplari.AddRange(yeniCariAltGrup);
                        ctx.SaveChanges();

                        ListeyeEkle("CariAltGruplari Ekleniyor..." + yeniCariAltGrup.Count().ToString() + " Adet CariAltGruplari Eklendi.");
                        backgroundWorkerSirketKopyalam.ReportProgress(93);
                    }
                    catch (Exception exc)
                    {
                        FormMesaj.ShowBox(exc.ToString(), "Hata", FormMesaj.MesajTuru.Hata);
                    }


                    // Material categories, subcategories and groups have no try of their own. An
                    // exception here is caught only by the outer catch, which ends the copy and
                    // skips the carrier, contact and e-invoice steps as well as the completion
                    // message.
                    var malzemeKategorileri = dbc.MalzemeKategorileri.Where(car => car.SirketKodu == deviredileceksirket);
                    List<ErpEntityLibrary.MalzemeKategorileri> kategorilist = new List<ErpEntityLibrary.MalzemeKategorileri>();
                    foreach (var gp in malzemeKategorileri)
                    {
                        ErpEntityLibrary.MalzemeKategorileri grp = gp;

                        grp.SirketKodu = yenisirketkodu;


                        kategorilist.Add(grp);
                    }
                    ctx.MalzemeKategorileri.AddRange(kategorilist);
                    ctx.SaveChanges();

                    ListeyeEkle("MalzemeKategorileri Ekleniyor..." + kategorilist.Count().ToString() + " Adet MalzemeKategorileri Eklendi.");

                    var malzemeAltKategoriler = dbc.MalzemeAltKategoriler.Where(car => car.SirketKodu == deviredileceksirket);
                    List<ErpEntityLibrary.MalzemeAltKategoriler> altkategorilist = new List<ErpEntityLibrary.MalzemeAltKategoriler>();
                    foreach (var gp in malzemeAltKategoriler)
                    {
                        ErpEntityLibrary.MalzemeAltKategoriler grp = gp;

                        grp.SirketKodu = yenisirketkodu;


                        altkategorilist.Add(grp);
                    }
                    ctx.MalzemeAltKategoriler.AddRange(altkategorilist);
                    ctx.SaveChanges();

                    ListeyeEkle("MalzemeAltKategoriler Ekleniyor..." + altkategorilist.Count().ToString() + " Adet MalzemeAltKategoriler Eklendi.");

                    var malzemegruplari = dbc.MalzemeGruplari.Where(car => car.SirketKodu == deviredileceksirket);
                    List<ErpEntityLibrary.MalzemeGruplari> yenigruplar = new List<ErpEntityLibrary.MalzemeGruplari>();
                    foreach (var gp in malzemegruplari)
                    {
                        ErpEntityLibrary.MalzemeGruplari grp = gp;

                        grp.SirketKodu = yenisirketkodu;


                        yenigruplar.Add(grp);
                    }
                    ctx.MalzemeGruplari.AddRange(yenigruplar);
                    ctx.SaveChanges();

                    ListeyeEkle("MalzemeGruplari Ekleniyor..." + yenigruplar.Count().ToString() + " Adet MalzemeGruplari Eklendi.");
                    backgroundWorkerSirketKopyalam.ReportProgress(96);
                    // NAKLİYE FİRMASI TANIM
                    try
                    {
                        // Carrier firms only get the new SirketKodu, with no DevirId recorded.
                        var tasiyicifirmalar = dbc.TasiyiciFirma.Where(car => car.SirketKodu == deviredileceksirket);
                        List<ErpEntityLibrary.TasiyiciFirma> yenitasiyicifirmalar = new List<ErpEntityLibrary.TasiyiciFirma>();
                        foreach (var gp in tasiyicifirmalar)
                        {
                            ErpEntityLibrary.TasiyiciFirma grp = gp;

                            grp.SirketKodu = yenisirketkodu;


                            yenitasiyicifirmalar.Add(grp);
                        }
                        ctx.TasiyiciFirma.AddRange(yenitasiyicifirmalar);
                        ctx.SaveChanges();

                        ListeyeEkle("TasiyiciFirma Ekleniyor..." + yenitasiyicifirmalar.Count().ToString() + " Adet TasiyiciFirma Eklendi.");
                        backgroundWorkerSirketKopyalam.ReportProgress(96);
                        Thread.Sleep(1000);
                    }
                    catch (Exception exc)
                    {
                        FormMesaj.ShowBox(exc.ToString(), "Hata", FormMesaj.MesajTuru.Hata);
                    }
                    // NAKLİYE PERSONELİ
                    try
                    {
                        // Carrier staff only get the new SirketKodu. No link to the carrier firms
                        // copied above is mapped.
                        var tasiyicipersoneller = dbc.TasiyiciPersoneller.Where(car => car.SirketKodu == deviredileceksirket);
                        List<ErpEntityLibrary.TasiyiciPersoneller> yenitasiyicipersoneller = new List<ErpEntityLibrary.TasiyiciPersoneller>();
                        foreach (var gp in tasiyicipersoneller)
                        {
                            ErpEntityLibrary.TasiyiciPersoneller grp = gp;

                            grp.SirketKodu = yenisirketkodu;


                            yenitasiyicipersoneller.Add(grp);
                        }
                        ctx.TasiyiciPersoneller.AddRange(yenitasiyicipersoneller);
                        ctx.SaveChanges();

                        ListeyeEkle("TasiyiciPersoneller Ekleniyor..." + yenitasiyicipersoneller.Count().ToString() + " Adet TasiyiciPersoneller Eklendi.");
                        backgroundWorkerSirketKopyalam.ReportProgress(97);
                        Thread.Sleep(1000);
                    }
                    catch (Exception exc)
                    {
                        FormMesaj.ShowBox(exc.ToString(), "Hata", FormMesaj.MesajTuru.Hata);
                    }

                    try
                    {
                        // Contact entries only get the new SirketKodu; nothing else is changed.
                        var rehberler = dbc.Rehber.Where(car => car.SirketKodu == deviredileceksirket);
                        List<ErpEntityLibrary.Rehber> yenirehberler = new List<ErpEntityLibrary.Rehber>();
                        foreach (var gp in rehberler)
                        {
                            ErpEntityLibrary.Rehber grp = gp;

                            grp.SirketKodu = yenisirketkodu;


                            yenirehberler.Add(grp);
                        }
                        ctx.Rehber.AddRange(yenirehberler);
                        ctx.SaveChanges();

                        ListeyeEkle("Rehber Ekleniyor..." + yenirehberler.Count().ToString() + " Adet Rehber Eklendi.");
                        backgroundWorkerSirketKopyalam.ReportProgress(98);
                        Thread.Sleep(1000);
                    }
                    catch (Exception exc)
                    {
                        FormMesaj.ShowBox(exc.ToString(), "Hata", FormMesaj.MesajTuru.Hata);
                    }

                    try
                    {
                        // Only e-invoice material matches with CariId above 0 are copied; the rest
                        // are left out. Within those, CariId, MalzemeId and DemirbasId are each
                        // mapped through the new company's DevirId, and an ID with no copy keeps
                        // its source value. For example, CariId 9 becomes the new customer with
                        // DevirId 9, and a MalzemeId of 0 is not looked up.
                        var eFatmalzemeEslestir = dbc.EfaturaMalzemeEsleme.Where(car => car.SirketKodu == deviredileceksirket);
                        List<ErpEntityLibrary.EfaturaMalzemeEsleme> eFatmalzemeEslestirs = new List<ErpEntityLibrary.EfaturaMalzemeEsleme>();
                        foreach (var gp in eFatmalzemeEslestir)
                        {
                            ErpEntityLibrary.EfaturaMalzemeEsleme yeniesleme = gp;
                            if (yeniesleme.CariId > 0)
                            {
                                var p = dbc.Cariler.Where(c => c.DevirId == yeniesleme.CariId && c.SirketKodu == yenisirketkodu).FirstOrDefault();
                                if (p != null)
                                {
                                    yeniesleme.CariId = p.CariId;
                                }
                                // The material and fixed-asset mappings sit inside the CariId
                                // check, so they run only for rows that are going to be copied.
                                if (yeniesleme.MalzemeId > 0)
                                {
                                    var p2 = dbc.Malzemeler.Where(c => c.DevirId == yeniesleme.MalzemeId && c.SirketKodu == yenisirketkodu).FirstOrDefault();
                                    if (p2 != null)
                                    {
                                        yeniesleme.MalzemeId = p2.MalzemeId;
                                    }
                                }
                                if (yeniesleme.DemirbasId > 0)
                                {
                                    var p3 = dbc.Demirbaslar.Where(c => c.DevirId == yeniesleme.DemirbasId && c.SirketKodu == yenisirketkodu).FirstOrDefault();
                                    if (p3 != null)
                                    {
                                        yeniesleme.DemirbasId = p3.Id;
                                    }
                                }

                                yeniesleme.SirketKodu = yenisirketkodu;

                                eFatmalzemeEslestirs.Add(yeniesleme);
                            }
                        }
                        ctx.EfaturaMalzemeEsleme.AddRange(eFatmalzemeEslestirs);
                        ctx.SaveChanges();

                        ListeyeEkle("EfaturaMalzemeEsleme Ekleniyor..." + eFatmalzemeEslestirs.Count().ToString() + " Adet EfaturaMalzemeEsleme Eklendi.");
                        backgroundWorkerSirketKopyalam.ReportProgress(99);
                        Thread.Sleep(1000);
                    }
                    catch (Exception exc)
                    {
                        FormMesaj.ShowBox(exc.ToString(), "Hata", FormMesaj.MesajTuru.Hata);
                    }
                }
                // This line is reached whenever nothing escapes to the outer catch. Errors caught
                // inside the steps count as handled, so the completion message and 100 are
                // reported even when some steps showed an error box.
                ListeyeEkle("Şirket Kopyalama Tamamlandı...");
                backgroundWorkerSirketKopyalam.ReportProgress(100);
                System.Threading.Thread.Sleep(1000);

            }
            catch (Exception ex)
            {

                // Catches anything not handled inside the steps: no selection, an unknown source
                // company, or a failure in a step without its own try. Rows saved before the
                // failure stay, and no completion message or 100 report is sent.
                FormMesaj.ShowBox(ex.ToString(), "Hata", FormMesaj.MesajTuru.Hata);
            }
        }
    }
}
