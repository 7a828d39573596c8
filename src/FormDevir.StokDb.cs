/*
 * Carries material stock balances from one company in a source database into opening vouchers for
 * a new company in a target database, as part of the FormDevir form. StokDevirDb points entity
 * contexts at the two databases by swapping the catalog name in their connection strings, then
 * walks each warehouse of the new company. For each warehouse it sums the source quantities dated
 * before a cut-off date per material, and prices every nonzero balance by the method picked in
 * comboBoxEditMalzemedevirMaliyet. It adds one line per material to the voucher being filled,
 * opening a new voucher every 250 lines. Headers are saved one by one through MalzemeFisiKaydet,
 * while lines, header totals and deletes of empty headers wait for a single SaveChanges at the
 * end.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.OleDb;
using ErpEntityLibrary;
using System.Transactions;
using System.CodeDom.Compiler;

namespace Quantum_Erp_Devir
{
    public partial class FormDevir : DevExpress.XtraEditors.XtraForm
    {
        


        /// <summary>
        /// Reads all its settings from the form's controls, so they must hold the old company, the
        /// new company code, the year and both database names before it runs. It calls
        /// backgroundWorkerstokDevir.ReportProgress, which throws unless that worker has
        /// WorkerReportsProgress set.
        /// </summary>
        void StokDevirDb()
        {
            // Unit multiplier written to every line as BrmCarpani; it stays 1, so AnaMiktari equal
            // to Miktar is consistent with it.
            int bakiyecarpan = 1;
            try
            {
                #region parametreler
                // EditValue is turned into text with ToString, so an empty lookup throws here, and
                // the outer catch lists and rethrows it.
                string deviredileceksirket = gridLookUpEditAktifSirket.EditValue.ToString();
                string yenisirketkodu = textEditYeniSirketNo.Text;
                int maliyil = DateTime.Now.Year;
                // A year text that is not a number leaves the current year in place; for example,
                // "abc" keeps DateTime.Now.Year.
                try { maliyil = Convert.ToInt32(textEditYil.Text);  }catch{ }
                #endregion


                #region db baglantı
                using (Erp_EntitiyEntities db = new Erp_EntitiyEntities())
                {//veri aktarılacak database
                  #region db parametreleri
                    // Only the catalog name is swapped, so the target database is reached with the
                    // same server and credentials as the configured connection.
                    string StandardDbString = db.Database.Connection.ConnectionString;
                    // The lookbehind matches only the word characters after the key, so Replace
                    // swaps the value and keeps the key: "...;Initial Catalog=ErpOld;..." with
                    // ErpNew typed becomes "...;Initial Catalog=ErpNew;...". The match is case
                    // sensitive, hence one pattern per spelling of the key, and a Replace whose
                    // spelling is absent leaves the string unchanged.
                    Regex RegexObj = new Regex(@"(?<=initial catalog=)\w+");
                    Regex RegexObj2 = new Regex(@"(?<=Initial Catalog=)\w+");
                    string devredilecek = RegexObj.Replace(StandardDbString, textEditYeniDatabaseAdi.Text);
                    devredilecek = RegexObj2.Replace(devredilecek, textEditYeniDatabaseAdi.Text);
                    // Set before any query opens the connection, since a connection string cannot
                    // be changed while the connection is open.
                    db.Database.Connection.ConnectionString = devredilecek;
                    using Erp_EntitiyEntities erpkaynak = new Erp_EntitiyEntities(); //kaynak vt
                    string StandardDbString2 = erpkaynak.Database.Connection.ConnectionString;
                    Regex RegexObj_kaynak = new Regex(@"(?<=initial catalog=)\w+");
                    Regex RegexObj2_kaynak = new Regex(@"(?<=Initial Catalog=)\w+");
                    string devredilecek_kaynaksql = RegexObj_kaynak.Replace(StandardDbString2, textBoxsqldatabase.Text);
                    devredilecek_kaynaksql = RegexObj2_kaynak.Replace(devredilecek_kaynaksql, textBoxsqldatabase.Text);
                    erpkaynak.Database.Connection.ConnectionString = devredilecek_kaynaksql;
                    // Both contexts load plain entities without proxies or lazy loading, and each
                    // command may run up to 180 seconds before it times out.
                    db.Configuration.ProxyCreationEnabled = false;
                    db.Configuration.LazyLoadingEnabled = false;
                    db.Database.CommandTimeout = 180;
                    erpkaynak.Configuration.ProxyCreationEnabled = false;
                    erpkaynak.Configuration.LazyLoadingEnabled = false;
                    erpkaynak.Database.CommandTimeout = 180;
                    // If the new company has no department, the vouchers get none.
                    var yenibolumkodu = (from f in db.Bolumler where f.SirketKodu == yenisirketkodu select f).FirstOrDefault()?.BolumKodu;
                    #endregion


                    #region devrdurumu ve listelenecekler
                    // A third context on the configured connection string, set up the same way as
                    // the other two.
                    using (Erp_EntitiyEntities db1 = new Erp_EntitiyEntities())
                    {//devredilecek şirket db
                        db1.Configuration.ProxyCreationEnabled = false;
                        db1.Configuration.LazyLoadingEnabled = false;
                        db1.Database.CommandTimeout = 180;
                        // Cut-off date: every source row counted below must be dated strictly
                        // before it, and it is the date of every voucher and line written.
                        DateTime yilbasi = Kutuphanem.tarihsaatisle.belirli_YilinYilBasi_tarihi(maliyil);
                        // Only materials whose Turu is in this list are carried over; materials of
                        // other types get no line.
                        int[] listelenecekturler = new int[] {0,1,2,3,7, 8, 9, 10 };
                        #endregion


                        #region listelenecekambarlar
                        // The warehouses come from the new company in the new database. Each one
                        // gets its own run of vouchers; a warehouse without balances keeps none.
                        var devredilecekambarlar = (from a in db.MalzemeAmbarlari where a.SirketKodu == yenisirketkodu select a);
                        foreach (var ambar in devredilecekambarlar)
                        {
                            #endregion


                            #region fisbaslıgı
                            // A header is opened and saved before any balance is read, so each
                            // warehouse starts with one header, and the check after the loop
                            // removes it if no line joins it.
                            MalzemeFisleri mlzfis = new MalzemeFisleri();
                            try
                            {
                                // The next number is read for the material module and type 90 in
                                // the target database, then the counter is advanced. If either
                                // call throws, the exception is dropped and the header keeps
                                // whatever No holds at that point.
                                mlzfis.No = Erp.YeniKayitNumarasiGetir(Erp.Modul.Malzeme, 90, textEditYeniDatabaseAdi.Text);
                                Erp.YeniKayitNumaraArtir(Erp.Modul.Malzeme, 90, textEditYeniDatabaseAdi.Text);
                            }
                            catch { }
                            // ToLongDateString formats the cut-off date by the current culture,
                            // and a fixed phrase follows it.
                            mlzfis.Aciklama = yilbasi.ToLongDateString() + " Tarihli Mali Yıl Açılış Kaydı";
                            mlzfis.BelgeNo = "";
                            // Marks the header as an opening entry; the header opened at rollover
                            // sets the same flag.
                            mlzfis.AcilisKaydi = true;
                            mlzfis.BolumKodu = yenibolumkodu;
                            mlzfis.PlasiyerId = 0;
                            mlzfis.Tutar = 0;
                            mlzfis.Durumu = 0;
                            mlzfis.Ozelkod = "Devir";
                            mlzfis.SirketKodu = yenisirketkodu;
                            mlzfis.Tarih = yilbasi;
                            mlzfis.Turu = 90;
                            // The header is tied to the warehouse by its ID, while the lines below
                            // carry the warehouse's AmbarKodu.
                            mlzfis.AmbarId = ambar.ID;
                            mlzfis.GizliBelge = false;
                            mlzfis.EklemeZamani = System.DateTime.Now;
                            mlzfis.EkleyenKullaniciAdiSoyadi = FormMenu.AktifKullanici.AdiSoyadi;
                            mlzfis.EkleyenKullaniciId = FormMenu.AktifKullanici.ID;
                            // The returned id becomes the BelgeId of the lines that follow; the
                            // lines refer to the header only through this id.
                            int mlzfisid = MalzemeFisiKaydet(mlzfis);
                            ListeyeEkle("Devir Fişi Eklendi." + mlzfis.No);
                            // limit caps the lines per voucher. sayac counts this warehouse's
                            // lines for progress and restarts with each warehouse, while fissayac
                            // and fistoplam hold the line count and GenelTutar total of the open
                            // voucher.
                            int limit = 250;
                            int sayac = 0;
                            int fissayac = 0;
                            Decimal fistoplam = 0;
                            #endregion


                            #region stokhareketleri
                            // The query is built anew for each warehouse because Bakiye is
                            // filtered by ambar.AmbarKodu. Only Bakiye is limited to the warehouse
                            // and the old company; the price columns look at every row of the
                            // material dated before yilbasi. Each unit price is Net divided by
                            // AnaMiktari, with a zero quantity treated as 1: Net 100 over quantity
                            // 4 gives 25, and Net 100 over quantity 0 gives 100. SonAlisFiyati and
                            // SonUretimdenGirisFiyati take the latest row of detail types 1 and
                            // 26.
                            var malzemeler = (from malzeme in erpkaynak.Malzemeler where listelenecekturler.Contains(malzeme.Turu) && malzeme.SirketKodu == deviredileceksirket select new
                            {
                                Adi = malzeme.Adi,
                                Kodu = malzeme.Kodu,
                                MalzemeId = malzeme.MalzemeId,
                                Brm1 = malzeme.Brm1,
                                SonAlisFiyati = erpkaynak.BelgeDetaylari.Where(har => har.Turu == 1 && har.MalzemeId == malzeme.MalzemeId && har.Tarih < yilbasi).OrderByDescending(har => har.Tarih).Select(s => s.Net / (s.AnaMiktari == 0 ? 1 : s.AnaMiktari)).FirstOrDefault(),
                                SonUretimdenGirisFiyati = erpkaynak.BelgeDetaylari.Where(har => har.Turu == 26 && har.MalzemeId == malzeme.MalzemeId && har.Tarih < yilbasi).OrderByDescending(har => har.Tarih).Select(s => s.Net / (s.AnaMiktari == 0 ? 1 : s.AnaMiktari)).FirstOrDefault(),
                                Bakiye = erpkaynak.BelgeDetaylari.Where(har => har.AmbarKodu == ambar.AmbarKodu && har.SirketKodu == deviredileceksirket && har.MalzemeId == malzeme.MalzemeId && har.Tarih < yilbasi).Sum(har => har.AnaMiktari * har.GirisCikisKodu),
                                SonGiris = erpkaynak.BelgeDetaylari.Where(har => har.GirisCikisKodu == (int)Erp.EntityBankaGirisCikisKodu.Giris && har.MalzemeId == malzeme.MalzemeId && har.Tarih < yilbasi).OrderByDescending(har => har.Tarih).Select(s => s.Net / (s.AnaMiktari == 0 ? 1 : s.AnaMiktari)).FirstOrDefault(),
                                GirislerinOrt = erpkaynak.BelgeDetaylari.Where(har => har.GirisCikisKodu == (int)Erp.EntityBankaGirisCikisKodu.Giris && har.MalzemeId == malzeme.MalzemeId && har.Tarih < yilbasi).Average(s => s.Net / (s.AnaMiktari == 0 ? 1 : s.AnaMiktari)),
                                YeniMalzemeId = malzeme.MalzemeId
                            });
                            // The query is deferred and runs when enumeration starts here; its
                            // subqueries are evaluated by the database as part of it, not per row
                            // in C#.
                            foreach (var stok in malzemeler)
                            {

                                // Bakiye sums AnaMiktari times GirisCikisKodu over the matching
                                // rows. Convert.ToDecimal turns a null sum, from no rows, into 0,
                                // so such materials are skipped by the next check.
                                decimal stokbakiyesi = Convert.ToDecimal(stok.Bakiye) ;
                                if (stokbakiyesi != 0)
                                {
                                    // YeniMalzemeId carries the source MalzemeId, so a line is
                                    // built only for a positive id; otherwise the material is
                                    // listed by name and no line is added.
                                    if (stok.YeniMalzemeId > 0)
                                    {
                                        BelgeDetaylari satir = new BelgeDetaylari();
                                        // Header fields are copied from mlzfis as it stands now,
                                        // so after a rollover the lines pick up the new voucher's
                                        // No.
                                        satir.SirketKodu = mlzfis.SirketKodu;
                                        satir.BolumKodu = mlzfis.BolumKodu;
                                        satir.Turu = mlzfis.Turu;
                                        satir.Tarih = mlzfis.Tarih;
                                        satir.No = mlzfis.No;
                                        satir.BelgeId = mlzfisid;
                                        satir.MalzemeId = stok.YeniMalzemeId;
                                        // Every line is an entry, whatever the sign of the
                                        // balance. A negative balance therefore gives a line with
                                        // a negative Miktar and, once priced, negative amounts.
                                        satir.GirisCikisKodu = (int)Erp.EntityBankaGirisCikisKodu.Giris;
                                        satir.GizliBelge = false;
                                        satir.Miktar = stokbakiyesi;
                                        satir.Brm = stok.Brm1;
                                        satir.BrmCarpani = bakiyecarpan;
                                        satir.BrmSira = 1;

                                        decimal fifobrmfiyat = 0;
                                        try
                                        {
                                            // The FIFO value is taken as of the last day before
                                            // yilbasi, like the balance, against the old company
                                            // and this warehouse. Any failure leaves it at 0.
                                            fifobrmfiyat = Erp.StokFifoDegeriGetirBrmFiyat(stok.MalzemeId, yilbasi.AddDays(-1), ambar.AmbarKodu, "", false, deviredileceksirket);
                                        }
                                        catch { }

                                        // Each candidate price is converted on its own. A null
                                        // from an empty subquery becomes 0, and a conversion that
                                        // throws also leaves 0, which the fallback chain treats as
                                        // no price.
                                        Decimal sonalisfiyati = 0;
                                        try
                                        {
                                            sonalisfiyati = Convert.ToDecimal(stok.SonAlisFiyati);
                                        }
                                        catch { }
                                        Decimal sonuretimdenalinanfiyat = 0;
                                        try
                                        {
                                            sonuretimdenalinanfiyat = Convert.ToDecimal(stok.SonUretimdenGirisFiyati);
                                        }
                                        catch { }
                                        Decimal songiris = 0;
                                        try
                                        {
                                            songiris = Convert.ToDecimal(stok.SonGiris);
                                        }
                                        catch { }
                                        Decimal girisortalamasi = 0;
                                        try
                                        {
                                            girisortalamasi = Convert.ToDecimal(stok.GirislerinOrt);
                                        }
                                        catch { }



                                        // Combo indexes: 0 is FIFO, 1 is last purchase, 2 is the
                                        // entry average, and 3 is the first positive value in a
                                        // fallback chain. Any other index leaves BrmFiyati at its
                                        // default.
                                        if (comboBoxEditMalzemedevirMaliyet.SelectedIndex == 0)
                                        {
                                            //fifo
                                            satir.BrmFiyati = fifobrmfiyat;
                                        }
                                        else if (comboBoxEditMalzemedevirMaliyet.SelectedIndex == 1)
                                        {
                                            //son alinan fiyatı
                                            satir.BrmFiyati = sonalisfiyati;
                                        }

                                        else if (comboBoxEditMalzemedevirMaliyet.SelectedIndex == 2)
                                        {
                                            //girisortlamasi
                                            satir.BrmFiyati = girisortalamasi;
                                        }
                                        else if (comboBoxEditMalzemedevirMaliyet.SelectedIndex == 3)
                                        {
                                            // Fallback order: last purchase, then last production
                                            // receipt, then FIFO, then entry average, then last
                                            // entry. If every value is zero or less, BrmFiyati is
                                            // never set.
                                            if (sonalisfiyati > 0) { satir.BrmFiyati = sonalisfiyati; }
                                            else if (sonuretimdenalinanfiyat > 0) { satir.BrmFiyati = sonuretimdenalinanfiyat; }
                                            else if (fifobrmfiyat > 0) { satir.BrmFiyati = fifobrmfiyat; }
                                            else if (girisortalamasi > 0) { satir.BrmFiyati = girisortalamasi; }
                                            else if (songiris > 0) { satir.BrmFiyati = songiris; }
                                        }
                                        // With BrmCarpani at 1, the main quantity is the quantity
                                        // as it is.
                                        satir.AnaMiktari = satir.Miktar;
                                        // For example, Miktar 12 at BrmFiyati 4.5 gives Brut 54,
                                        // and with the discounts, VAT and expenses zeroed below,
                                        // Net and GenelTutar are 54 as well. If the multiplication
                                        // throws, Brut is 0.
                                        try { satir.Brut = satir.Miktar * satir.BrmFiyati; } catch { satir.Brut = 0; }
                                        // Every discount, tax, account and personnel field is
                                        // zeroed, so the line carries only a quantity and its
                                        // value.
                                        satir.Isk1 = 0;
                                        satir.Isk1Tutar = 0;
                                        satir.Isk2 = 0;
                                        satir.Isk2Tutar = 0;
                                        satir.Isk3 = 0;
                                        satir.Isk3Tutar = 0;
                                        satir.Isk4 = 0;
                                        satir.Isk4Tutar = 0;
                                        satir.Isk5 = 0;
                                        satir.Isk5Tutar = 0;
                                        satir.Isk6 = 0;
                                        satir.Isk6Tutar = 0;
                                        satir.Isk7 = 0;
                                        satir.Isk7Tutar = 0;
                                        satir.Isk8 = 0;
                                        satir.Isk8Tutar = 0;
                                        satir.IskTutari = 0;
                                        satir.Net = satir.Brut;
                                        satir.Masraf = 0;
                                        satir.EkKdv = 0;
                                        satir.GenelTutar = satir.Net;
                                        satir.AmbarKodu = ambar.AmbarKodu;
                                        satir.KdvOran = 0;
                                        satir.TeknikServisMalzemeId = 0;
                                        satir.CariHesapId = 0;
                                        satir.CariHesapSubeId = 0;
                                        satir.GenelIsk1 = 0;
                                        satir.GenelIsk2 = 0;
                                        satir.GenelIsk3 = 0;
                                        satir.GenelIskTutar1 = 0;
                                        satir.GenelIskTutar2 = 0;
                                        satir.GenelIskTutar3 = 0;
                                        satir.TevfikatPay = 0;
                                        satir.TevfikatPayda = 0;
                                        satir.TevfikatTutar = 0;
                                        satir.GizliBelge = false;
                                        satir.PersonelId = 0;
                                        // The line is only tracked by db here; it is inserted at
                                        // the final SaveChanges.
                                        db.BelgeDetaylari.Add(satir);
                                        // fistoplam sums the GenelTutar of the open voucher's
                                        // lines and is written to its header when the voucher
                                        // fills up or the warehouse ends.
                                        fistoplam += Convert.ToDecimal(satir.GenelTutar);
                                        fissayac = fissayac + 1;
                                        // The line just added already carries the old voucher's No
                                        // and BelgeId, so each voucher holds exactly 250 lines.
                                        // Its header was saved by MalzemeFisiKaydet, so its total
                                        // is set on the header as db reads it. From here on, lines
                                        // are built from the new header. The new header is saved
                                        // at once, even if no further lines follow.
                                        if (fissayac == limit)
                                        {
                                            db.MalzemeFisleri.Where(f => f.Id == mlzfisid).FirstOrDefault().Tutar = fistoplam;
                                            fistoplam = 0;
                                            fissayac = 0;
                                            // The new header repeats the first header's fields,
                                            // including the warehouse, date and type. Unlike the
                                            // first, its number calls are not wrapped in a try, so
                                            // a failure there reaches the outer catch.
                                            mlzfis = new MalzemeFisleri();
                                            mlzfis.No = Erp.YeniKayitNumarasiGetir(Erp.Modul.Malzeme, 90, textEditYeniDatabaseAdi.Text);
                                            Erp.YeniKayitNumaraArtir(Erp.Modul.Malzeme, 90, textEditYeniDatabaseAdi.Text);
                                            mlzfis.Aciklama = yilbasi.ToLongDateString() + " Tarihli Mali Yıl Açılış Kaydı";
                                            mlzfis.BelgeNo = "";
                                            mlzfis.BolumKodu = yenibolumkodu;
                                            mlzfis.PlasiyerId = 0;
                                            mlzfis.Tutar = 0;
                                            mlzfis.Durumu = 0;
                                            mlzfis.Ozelkod = "Devir";
                                            mlzfis.SirketKodu = yenisirketkodu;
                                            mlzfis.Tarih = yilbasi;
                                            mlzfis.Turu = 90;
                                            mlzfis.AmbarId = ambar.ID;
                                            mlzfis.GizliBelge = false;
                                            mlzfis.EklemeZamani = System.DateTime.Now;
                                            mlzfis.EkleyenKullaniciAdiSoyadi = FormMenu.AktifKullanici.AdiSoyadi;
                                            mlzfis.EkleyenKullaniciId = FormMenu.AktifKullanici.ID;
                                            mlzfis.AcilisKaydi = true;
                                            mlzfisid = MalzemeFisiKaydet(mlzfis);
                                            ListeyeEkle("Devir Fişi Eklendi." + mlzfis.No);
                                        }
                                        // Progress is the number of lines written for the current
                                        // warehouse, so the reported value restarts at 1 for each
                                        // warehouse.
                                        sayac = sayac + 1;
                                        this.backgroundWorkerstokDevir.ReportProgress(sayac);
                                    }
                                    else
                                    {
                                        ListeyeEkle("Hata : " + stok.Adi + " İsimli Malzeme Devir Şirketinde Bulunamadı .");
                                    }
                                }
                            }
                            // The last header of the warehouse gets its total; one left without
                            // lines (no balances, or a voucher that ended on the last line) is
                            // deleted.
                            MalzemeFisleri sonfis = db.MalzemeFisleri.Where(f => f.Id == mlzfisid).FirstOrDefault();
                            sonfis.Tutar = fistoplam;
                            if (fissayac == 0)
                            {
                                db.MalzemeFisleri.Remove(sonfis);
                            }
                            #endregion
                        }
                    }
                    // Voucher lines are only added to db until this point. One SaveChanges writes
                    // the lines of every warehouse together, with the header totals and deletes.
                    // Any exception before this point discards all lines, but headers written by
                    // MalzemeFisiKaydet are not undone here.
                    db.SaveChanges();
                }
                #endregion

            }
            catch (Exception ex)
            {
                // Any failure's full text goes to the list, and the failure is handed on to the
                // worker, whose Completed handler shows it instead of the success message. Headers
                // saved before the failure remain.
                ListeyeEkle("Malzeme Devri Hata Oluştu !" + ex.ToString());
                // A throw without an argument keeps the original stack trace.
                throw;
            }
        }

  

    }
}
