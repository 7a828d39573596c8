/*
 * Static helpers for an ERP client built on an Entity Framework context. They issue and advance
 * document numbers from per-company number templates, seed a company's standard templates, work
 * out a unit cost for stock on hand from its most recent incoming lines, and compute a customer
 * account's weighted average due date. The numbering, stock and account methods each open their
 * own context, point its connection string at the selected database, and read company, section and
 * database from FormMenu's static fields at call time; template seeding uses the context's default
 * connection. Numbering takes two steps: YeniKayitNumarasiGetir returns a template's stored
 * counter plus one without saving it, and YeniKayitNumaraArtir saves that increment, so reading
 * twice before advancing gives the same number twice. The Modul and EntityBankaGirisCikisKodu
 * enums supply the module numbers stored on templates and the direction codes the stock
 * calculation multiplies by.
 */
using ErpEntityLibrary;
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data;

namespace Quantum_Erp_Devir
{
    /// <summary>
    /// Holds only static members; each data method creates and disposes its own context, so calls
    /// share no state apart from the FormMenu values they read and the static ProgramaGirisZamani
    /// field.
    /// </summary>
    class Erp
    {
        
        #region Tuş gönderme

        public static DateTime ProgramaGirisZamani;
        /// <summary>
        /// Win32 call that activates the given window; its int result is not checked, so SendKey
        /// calls SendKeys.Send whether or not the window came to the front.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("User32.dll")]
        private static extern int SetForegroundWindow(IntPtr hWnd);

        /// <summary>
        /// Tuş göndermek için kullanılan fonksiyon.
        /// </summary>
        /// <param name="Key">Gönderilecek Tuş</param>
        public static void SendKey(string Key)
        {
            // The program's main window is brought to the front, so SendKeys.Send sends the keys
            // to it.
            System.Diagnostics.Process proc = System.Diagnostics.Process.GetCurrentProcess();
            // MainWindowHandle is the handle of the process's main window; it is IntPtr.Zero when
            // the process has no main window.
            IntPtr hWnd = proc.MainWindowHandle;
            SetForegroundWindow(hWnd);
            // Key uses the SendKeys syntax, for example "{ENTER}" or "^s" for Ctrl+S; the keys go
            // to whichever window is active when they are processed.
            System.Windows.Forms.SendKeys.Send(Key);
        }

        #endregion Tuş gönderme
        #region Reçete İçin Fonksiyonlar
        /// <summary>
        /// Yeni bir kayıt numarası dönderir.
        /// </summary>
        public static string YeniKayitNumarasiGetir( Erp.Modul Modulu, int Islemtipi, string YeniDatabase)
        {
            // ToString("D") formats the enum as its integer value, so Modul.Banka becomes "7" and
            // modulno 7, which matches the ModulNo stored on templates.
            int modulno = Convert.ToInt32(Modulu.ToString("D"));

            // A null or empty database name falls back to the database currently selected in
            // FormMenu.
            if (YeniDatabase == null || YeniDatabase == "")            {
                YeniDatabase = FormMenu.SqlDatabaseName;
            }
            
            // A fresh context for each call, disposed at the end of the using block, so nothing
            // read here is cached between calls.
            using (Erp_EntitiyEntities DB = new Erp_EntitiyEntities())
            {
                string conString = DB.Database.Connection.ConnectionString;
                // The lookbehind matches the run of word characters after "initial catalog=",
                // which is the database name; the pattern is case-sensitive, hence a second regex
                // for the capitalised key.
                System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(@"(?<=initial catalog=)\w+");
                System.Text.RegularExpressions.Regex regex2 = new System.Text.RegularExpressions.Regex(@"(?<=Initial Catalog=)\w+");

                // Each Replace puts YeniDatabase in place of that name, and a string without the
                // key in that casing passes through unchanged. Example: "...;Initial
                // Catalog=ErpA;..." with YeniDatabase "ErpB" becomes "...;Initial
                // Catalog=ErpB;...".
                string con = regex.Replace(conString, YeniDatabase);
                con = regex2.Replace(con, YeniDatabase);

                // Must be assigned before the first query, while the connection is still closed,
                // so the template lookup runs against the chosen database.
                DB.Database.Connection.ConnectionString = con;



                // Defaults used when no template matches: an empty prefix and a length of 0, which
                // make the result an empty string.
                string yenikayitno = "";
                int uzunluk = 0;

                string onek = "";
                int No = 0;

                // A template matches on company, module and operation type, and it must either
                // apply to every section (BolumKodu null, "" or "-1") or belong to the current
                // FormMenu section.
                NumaraSablonu sablon = DB.NumaraSablonu.Where(sab => sab.SirketKodu == FormMenu.SirketNo && sab.ModulNo == modulno && sab.Islemtipi == Islemtipi && (sab.BolumKodu==null ||  sab.BolumKodu=="-1" || sab.BolumKodu=="" ||  sab.BolumKodu == FormMenu.BolumNo)).FirstOrDefault();
                if (sablon != null)
                {
                    onek = sablon.Onek;
                    // Uzunluk and No are read with .Value outside the try, so a matching template
                    // must have both set. The number returned is the stored counter plus one; the
                    // counter itself is not changed here.
                    uzunluk = sablon.Uzunluk.Value;
                    No = sablon.No.Value + 1;
                }
                

                try
                {
                    // hanesayisi is the number of digits left after the prefix. Example: Onek
                    // "GBMA-", Uzunluk 10 and a stored No of 41 give hanesayisi 5, Right gives
                    // "00042" and the result is "GBMA-00042". With no template both values are 0,
                    // and Right returns "".
                    int hanesayisi = uzunluk - onek.Length;
                    // The padding string is 56 zeros, so numbers longer than that are not fully
                    // padded. A prefix longer than the total length gives a negative hanesayisi, which
                    // Right rejects; the catch then returns "".
                    yenikayitno = Microsoft.VisualBasic.Strings.Right("00000000000000000000000000000000000000000000000000000000" + No.ToString(), hanesayisi);
                    // The total length equals Uzunluk when the number fits in hanesayisi digits;
                    // Right keeps only the rightmost digits of a longer number, so 123456 with 5
                    // digits becomes "23456".
                    yenikayitno = onek + yenikayitno;
                }
                catch
                {
                    // Any failure while building the number, such as a negative length, gives an
                    // empty string instead of an exception.
                    yenikayitno = "";
                }
                return yenikayitno;
            }
        }

        /// <summary>
        /// Saves the step that YeniKayitNumarasiGetir only previews. It finds the same template
        /// with the same filters and adds one to its stored counter, so the next preview returns
        /// the following number.
        /// </summary>
        public static void YeniKayitNumaraArtir(Erp.Modul Modulu, int Islemtipi, string YeniDatabase)
        {
            // The module conversion, the database fallback and the catalog rewrite are the same as
            // in YeniKayitNumarasiGetir; the template filters must also stay identical so both
            // methods address the same row.
            int modulno = Convert.ToInt32(Modulu.ToString("D"));

            if (YeniDatabase == null || YeniDatabase == "")
            {
                YeniDatabase = FormMenu.SqlDatabaseName;
            }

            using (Erp_EntitiyEntities DB = new Erp_EntitiyEntities())
            {
                string conString = DB.Database.Connection.ConnectionString;
                System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(@"(?<=initial catalog=)\w+");
                System.Text.RegularExpressions.Regex regex2 = new System.Text.RegularExpressions.Regex(@"(?<=Initial Catalog=)\w+");

                string con = regex.Replace(conString, YeniDatabase);
                con = regex2.Replace(con, YeniDatabase);

                DB.Database.Connection.ConnectionString = con;


                NumaraSablonu sablon = DB.NumaraSablonu.Where(sab => sab.SirketKodu == FormMenu.SirketNo && sab.ModulNo == modulno && sab.Islemtipi == Islemtipi && (sab.BolumKodu == null || sab.BolumKodu == "-1" || sab.BolumKodu == "" || sab.BolumKodu == FormMenu.BolumNo)).FirstOrDefault();
                if (sablon != null)
                {
                    // Lifted nullable addition: a null counter stays null, and when no template
                    // matched nothing is changed.
                    sablon.No = sablon.No + 1;
                }

                // Saves the increment; when no template matched there are no tracked changes and
                // nothing is written.
                DB.SaveChanges();
            }
        }

        /// <summary>
        /// Maps accounting voucher type codes to their Turkish display names. Codes 1 to 4, 90 and
        /// 99 match the module 11 templates seeded below, and any unknown code gives an empty
        /// string.
        /// </summary>
        public static string MuhasebeFisi_Turu_SozelGetir(short turu)
        {
            switch (turu)
            {
                case 1:
                    return "Mahsup Fişi";
                case 2:
                    return "Tahsil Fişi";
                case 3:
                    return "Tediye Fişi";
                case 4:
                    return "Özel Fiş";
                case 90:
                    return "Açılış Fişi";
                case 91:
                    return "Virman Fişi";
                case 99:
                    return "Kapanış Fişi";
                default:
                    return "";
            }

            
        }

        /// <summary>
        /// Returns a unit cost for one material's stock on hand, valued from its most recent
        /// incoming lines. Incoming lines cover the quantity on hand newest first, their costs are
        /// summed, and the sum is divided by that quantity. Example: 15 on hand, the newest
        /// incoming line is 10 units with Net 120 and the next is 20 units with Net 200. The first
        /// is taken whole (120, 5 left), the second in part (200/20*5 = 50), so the result is
        /// 170/15 ≈ 11.33.
        /// </summary>
        public static decimal StokFifoDegeriGetirBrmFiyat(int malzemeid, DateTime SonHareketTarihi, string ambarkodu, string bolumkodu, bool sadecealimfaturalarindanhesapla, string SirketNo)
        {
            decimal sonuc = 0;
            decimal toplam = 0;

            // Moves the cut-off to 23:59:59 of the given day, so every line dated that day is
            // included whatever its time.
            SonHareketTarihi = SonHareketTarihi.Date.AddHours(23).AddMinutes(59).AddSeconds(59);

            using (Erp_EntitiyEntities DB = new Erp_EntitiyEntities())
            {
                string conString = DB.Database.Connection.ConnectionString;
                System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(@"(?<=initial catalog=)\w+");
                System.Text.RegularExpressions.Regex regex2 = new System.Text.RegularExpressions.Regex(@"(?<=Initial Catalog=)\w+");

                string con = regex.Replace(conString, FormMenu.SqlDatabaseName);
                con = regex2.Replace(con, FormMenu.SqlDatabaseName);

                DB.Database.Connection.ConnectionString = con;
                // With proxies and lazy loading off the loops get plain entities, and the long
                // timeout leaves room for large movement histories.
                DB.Configuration.ProxyCreationEnabled = false;
                DB.Configuration.LazyLoadingEnabled = false;
                DB.Database.CommandTimeout = 180;

                // First query: every line of the material for the company up to the cut-off, in
                // either direction, used to compute the quantity on hand.
                var fdb = DB.BelgeDetaylari.Where(stokbakiye => stokbakiye.MalzemeId == malzemeid && stokbakiye.SirketKodu == SirketNo && stokbakiye.Tarih <= SonHareketTarihi);

                // Section and warehouse filters are optional, and null or empty means all. The
                // second query applies the same filters, so the quantity and the lines that cover
                // it describe the same stock.
                if (bolumkodu != null && bolumkodu != "")
                {
                    fdb = fdb.Where(har => har.BolumKodu == bolumkodu);
                }
                if (ambarkodu != null && ambarkodu != "")
                {
                    fdb = fdb.Where(har => har.AmbarKodu == ambarkodu);
                }

                // Enumerating runs the query, with the optional filters added above already part
                // of it.
                foreach (var item in fdb)
                {
                    try
                    {
                        // GirisCikisKodu works as a sign: incoming lines (1) add their quantity
                        // and outgoing lines (-1) subtract it, so 30 in and 15 out leave 15. A
                        // line whose conversion throws is left out of the balance.
                        toplam += Convert.ToDecimal(item.AnaMiktari) * Convert.ToDecimal(item.GirisCikisKodu);
                    }
                    catch
                    {

                    }
                }

                // kalanmiktar is the quantity still to be covered by incoming entries. toplam is kept
                // unchanged as the divisor.
                decimal kalanmiktar = toplam;

                // Second query: only incoming lines, for the same material, company and cut-off.
                // These are the lines that can cover the quantity on hand.
                var dbFifo = DB.BelgeDetaylari.Where(stokbakiye => stokbakiye.MalzemeId == malzemeid && stokbakiye.SirketKodu == SirketNo && stokbakiye.GirisCikisKodu == (int)Erp.EntityBankaGirisCikisKodu.Giris && stokbakiye.Tarih <= SonHareketTarihi);

                if (bolumkodu != null && bolumkodu != "")
                {
                    dbFifo = dbFifo.Where(har => har.BolumKodu == bolumkodu);
                }
                if (ambarkodu != null && ambarkodu != "")
                {
                    dbFifo = dbFifo.Where(har => har.AmbarKodu == ambarkodu);
                }

                // Newest first, so the stock on hand is taken to be what the latest receipts
                // brought in; lines with the same date come in no fixed order.
                dbFifo = dbFifo.OrderByDescending(har => har.Tarih);
                foreach (var item in dbFifo)
                {
                    decimal satirmiktari = 0;
                    try
                    {
                        satirmiktari = Convert.ToDecimal(item.AnaMiktari);
                    }
                    catch
                    {

                    }


                    // When this flag is set, only rows with Turu 1 consume the remaining quantity.
                    // Other incoming rows are passed over and kalanmiktar stays the same.
                    if (sadecealimfaturalarindanhesapla == true)
                    {
                        if (item.Turu != null && item.Turu == 1)
                        {
                            // Once kalanmiktar reaches 0, later lines add nothing; when the
                            // quantity on hand is zero or negative, no line is priced at all.
                            if (kalanmiktar > 0)
                            {
                                // A line no larger than the remaining quantity is taken whole,
                                // using its total Net and total reflected amounts rather than
                                // per-unit prices.
                                if (kalanmiktar >= satirmiktari)
                                {
                                    kalanmiktar = kalanmiktar - satirmiktari;
                                    // Net is read with .Value outside any try, so a line taken
                                    // whole must have Net set.
                                    sonuc += item.Net.Value;

                                    // The three optional reflected amounts adjust the line's cost:
                                    // YansiyanDisTicaretMasraflari and YansiyanGiderlerNet are
                                    // added and YansiyanFiyatFarkiHizmetBedeliGelirleri is
                                    // subtracted. Each try swallows a failed conversion, so one
                                    // bad field does not stop the line.
                                    try
                                    {
                                        if (item.YansiyanDisTicaretMasraflari != null)
                                        {
                                            sonuc += Convert.ToDecimal(item.YansiyanDisTicaretMasraflari);
                                        }
                                    }
                                    catch
                                    {

                                    }

                                    try
                                    {
                                        if (item.YansiyanFiyatFarkiHizmetBedeliGelirleri != null)
                                        {
                                            sonuc -= Convert.ToDecimal(item.YansiyanFiyatFarkiHizmetBedeliGelirleri);
                                        }
                                    }
                                    catch
                                    {

                                    }

                                    try
                                    {
                                        if (item.YansiyanGiderlerNet != null)
                                        {
                                            sonuc += Convert.ToDecimal(item.YansiyanGiderlerNet);
                                        }
                                    }
                                    catch
                                    {

                                    }

                                }
                                else
                                {

                                    try
                                    {
                                        // A line larger than the remaining quantity is taken only
                                        // in part, at its unit price Net/AnaMiktari times
                                        // kalanmiktar. A zero AnaMiktari makes the division throw,
                                        // and the catch then adds nothing for the base price.
                                        sonuc += Convert.ToDecimal(item.Net) / Convert.ToDecimal(item.AnaMiktari) * kalanmiktar;
                                    }
                                    catch
                                    {

                                    }

                                    // The *Fiyat fields are per-unit amounts, so they are scaled
                                    // by kalanmiktar and keep the same signs as in the whole-line
                                    // case.
                                    try
                                    {
                                        if (item.YansiyanDisTicaretMasraflariFiyat != null)
                                        {
                                            sonuc += Convert.ToDecimal(item.YansiyanDisTicaretMasraflariFiyat) * kalanmiktar;
                                        }
                                    }
                                    catch
                                    {

                                    }

                                    try
                                    {
                                        if (item.YansiyanFiyatFarkiHizmetBedeliGelirleriFiyat != null)
                                        {
                                            sonuc -= Convert.ToDecimal(item.YansiyanFiyatFarkiHizmetBedeliGelirleriFiyat) * kalanmiktar;
                                        }
                                    }
                                    catch
                                    {

                                    }

                                    try
                                    {
                                        if (item.YansiyanGiderlerNetFiyat != null)
                                        {
                                            sonuc += Convert.ToDecimal(item.YansiyanGiderlerNetFiyat) * kalanmiktar;
                                        }
                                    }
                                    catch
                                    {

                                    }






                                    // The quantity on hand is now fully covered, so every later
                                    // line fails the kalanmiktar > 0 check.
                                    kalanmiktar = 0;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Without the flag every incoming line takes part whatever its Turu, and
                        // the steps match those of the flagged branch.
                        if (kalanmiktar > 0)
                        {
                            if (kalanmiktar >= satirmiktari)
                            {
                                kalanmiktar = kalanmiktar - satirmiktari;
                                // Here too, .Value needs Net to be set on a line taken whole.
                                sonuc += item.Net.Value;

                                try
                                {
                                    if (item.YansiyanDisTicaretMasraflari != null)
                                    {
                                        sonuc += Convert.ToDecimal(item.YansiyanDisTicaretMasraflari);
                                    }
                                }
                                catch
                                {

                                }

                                try
                                {
                                    if (item.YansiyanFiyatFarkiHizmetBedeliGelirleri != null)
                                    {
                                        sonuc -= Convert.ToDecimal(item.YansiyanFiyatFarkiHizmetBedeliGelirleri);
                                    }
                                }
                                catch
                                {

                                }

                                try
                                {
                                    if (item.YansiyanGiderlerNet != null)
                                    {
                                        sonuc += Convert.ToDecimal(item.YansiyanGiderlerNet);
                                    }
                                }
                                catch
                                {

                                }

                            }
                            else
                            {

                                try
                                {
                                    // Partial-line pricing as above: the unit price times the
                                    // remaining quantity, with the per-unit reflected amounts
                                    // scaled the same way.
                                    sonuc += Convert.ToDecimal(item.Net) / Convert.ToDecimal(item.AnaMiktari) * kalanmiktar;
                                }
                                catch
                                {

                                }

                                try
                                {
                                    if (item.YansiyanDisTicaretMasraflariFiyat != null)
                                    {
                                        sonuc += Convert.ToDecimal(item.YansiyanDisTicaretMasraflariFiyat) * kalanmiktar;
                                    }
                                }
                                catch
                                {

                                }

                                try
                                {
                                    if (item.YansiyanFiyatFarkiHizmetBedeliGelirleriFiyat != null)
                                    {
                                        sonuc -= Convert.ToDecimal(item.YansiyanFiyatFarkiHizmetBedeliGelirleriFiyat) * kalanmiktar;
                                    }
                                }
                                catch
                                {

                                }

                                try
                                {
                                    if (item.YansiyanGiderlerNetFiyat != null)
                                    {
                                        sonuc += Convert.ToDecimal(item.YansiyanGiderlerNetFiyat) * kalanmiktar;
                                    }
                                }
                                catch
                                {

                                }


                                kalanmiktar = 0;
                            }
                        }

                    }



                }//next item

            }

            try
            {
                // Turns the summed cost into a unit cost. A zero quantity on hand makes decimal
                // division throw DivideByZeroException, and the catch returns 0; with a negative
                // quantity no line was priced, so sonuc is 0 and 0 is returned.
                sonuc = sonuc / toplam;
            }
            catch 
            {

                sonuc = 0;
            }

            return sonuc;
            
        }//Fifo metot sonu

        
        
        /// <summary>
        /// Creates or updates the number template for one company, module and operation type. The
        /// lookup ignores BolumKodu, so it finds a template whatever section it belongs to, and a
        /// new template is not given a BolumKodu. With EskileriYenile false an existing template is
        /// left as it is; with true every field is overwritten, including No, which resets the
        /// counter to the given value.
        /// </summary>
        public static void NumaraSablonKayitEkle(string sirketno, bool EskileriYenile, int Islemtipi, int ModulNo, string Aciklama, int No, string Onek, int Uzunluk)
        {
            // Any exception, including a failed save, is swallowed, so the caller gets no sign
            // that the template was not written.
            try
            {
                // Uses the context's default connection string, unlike the numbering methods,
                // which first point the context at FormMenu's database.
                using (Erp_EntitiyEntities DB = new Erp_EntitiyEntities())
                {
                    // A template's key here is operation type, module and company.
                    var sablon = DB.NumaraSablonu.Where(h => h.Islemtipi == Islemtipi && h.ModulNo == ModulNo && h.SirketKodu == sirketno).FirstOrDefault();
                    if (sablon == null)
                    {
                        sablon = new NumaraSablonu();

                        sablon.Aciklama = Aciklama;
                        sablon.Islemtipi = Islemtipi;
                        sablon.ModulNo = ModulNo;
                        sablon.No = No;
                        sablon.Onek = Onek;
                        sablon.SirketKodu = sirketno;
                        sablon.Uzunluk = Uzunluk;

                        // The new row is only tracked at this point; the SaveChanges below writes
                        // it.
                        DB.NumaraSablonu.Add(sablon);
                    }
                    else
                    {
                        if (EskileriYenile == true)
                        {
                            sablon.Aciklama = Aciklama;
                            sablon.Islemtipi = Islemtipi;
                            sablon.ModulNo = ModulNo;
                            sablon.No = No;
                            sablon.Onek = Onek;
                            sablon.SirketKodu = sirketno;
                            sablon.Uzunluk = Uzunluk;
                        }
                    }

                    // Saves the insert or the update; when an existing template is kept unchanged
                    // nothing is written.
                    DB.SaveChanges();
                }

            }
            catch
            {

            }
        }//Num Sablon kayde ekle

        /// <summary>
        /// Seeds a company's standard templates with one NumaraSablonKayitEkle call each, and each
        /// call uses its own context and save. Every call starts the counter at 0, so the first
        /// number issued is 1. With EskileriYenile true, existing templates are reset to these
        /// values and their counters go back to 0.
        /// </summary>
        public static void StandartKayitSablonuOlustur(string sirketno, bool EskileriYenile)
        {
            // The arguments are operation type, module number (4 is Modul.Kasa), description,
            // start counter, prefix and total length. With an empty prefix and length 8 the first
            // number is "00000001".
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 1, 4, "Nakit Tahsilat", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 2, 4, "Nakit Ödeme", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 20, 4, "Perakende Tahsilat Girişi", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 30, 4, "Çek Tahsilatı", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 31, 4, "Çek Ödeme", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 32, 4, "Senet Tahsilatı", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 34, 4, "Parçalı Senet Tahsilatı", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 35, 4, "Senet Ödeme", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 70, 4, "Banka Hesabtan Çekme", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 71, 4, "Banka Hesaba Yatırma", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 72, 4, "Kendi Kredi Kartı Borç Ödemesi", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 73, 4, "Kredi Kartından Nakit Avans", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 74, 4, "Kredi Girişi", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 90, 4, "Kasa Devir Girişi", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 91, 4, "Virman Fişi", 0, "", 8);

            // Module 1 (Modul.Malzeme) templates. Operation types only need to be unique within a
            // module, so 20 and 90 appear here and under module 4 as separate templates.
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 20, 1, "Ambar Depolar Arası Transfer Fişi", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 21, 1, "Sayım Fazlası Fişi (Depo Girişi)", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 22, 1, "Sayım Eksiği Fişi  (Depo Çıkışı)", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 25, 1, "Sarf Fişi", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 26, 1, "Üretimden Giriş Fişi", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 27, 1, "Fire Fişi", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 90, 1, "Devir Fişi", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 110, 1, "Malzeme Kart Kayıt", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 201, 1, "Malzeme Sayım Fişi", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 115, 1, "Hizmet Kart Kayıt", 0, "", 8);


            // Module 3 (Modul.FaturaIrsaliye) templates: the invoice types use single digits and
            // the dispatch note types 11 to 18.
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 1, 3, "Alım Faturası", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 2, 3, "Müstahsil Alım Faturası", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 3, 3, "Toptan Satış İade Faturası", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 4, 3, "Alınan Hizmet Faturası", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 6, 3, "Alım İade faturası", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 7, 3, "Perakende Satış Fişi", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 8, 3, "Toptan Satış Faturası", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 9, 3, "Verilen Hizmet Faturası", 0, "", 8);

            NumaraSablonKayitEkle(sirketno, EskileriYenile, 11, 3, "Alım İrsaliyesi", 0, "", 8);

            NumaraSablonKayitEkle(sirketno, EskileriYenile, 13, 3, "Toptan Satış İade İrsaliyesi", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 16, 3, "Alım İade İrsaliyesi", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 18, 3, "Satış İrsaliyesi", 0, "", 8);

            // These prefixed series use length 10, so a five-character prefix leaves five digits
            // and the first number is "GBMA-00001".
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 31, 3, "Gizli Alım Faturası", 0, "GBMA-", 10);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 33, 3, "Gizli Toptan Satış İade Faturası", 0, "GBIA-", 10);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 34, 3, "Gizli Alınan Hizmet Faturası", 0, "GBAH-", 10);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 36, 3, "Gizli Alım İade faturası", 0, "GBAI-", 10);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 38, 3, "Gizli Toptan Satış Faturası", 0, "GBTS-", 10);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 39, 3, "Gizli Verilen Hizmet Faturası", 0, "GBVH-", 10);

            NumaraSablonKayitEkle(sirketno, EskileriYenile, 41, 3, "Gizli Alım İrsaliyesi", 0, "GBAI-", 10);

            NumaraSablonKayitEkle(sirketno, EskileriYenile, 43, 3, "Gizli Toptan Satış İade İrsaliyesi", 0, "GBTI-", 10);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 46, 3, "Gizli Alım İade İrsaliyesi", 0, "GBII-", 10);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 48, 3, "Gizli Satış İrsaliyesi", 0, "GBSI-", 10);

            // Modules 5 (Siparis), 14 (Teklifler) and 9 (Uretim) each get their own small set of
            // operation types.
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 1, 5, "Verilen Sipariş", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 2, 5, "Alınan Sipariş ", 0, "", 8);

            NumaraSablonKayitEkle(sirketno, EskileriYenile, 1, 14, "Alınan Teklifler", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 2, 14, "Verilen Teklifler", 0, "", 8);

            NumaraSablonKayitEkle(sirketno, EskileriYenile, 1, 9, "Üretim Reçeteleri", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 2, 9, "Üretim İş Emirleri", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 3, 9, "Üretimler", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 10, 9, "Serbest Üretimden Giriş Fişi", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 11, 9, "Serbest Üretim Sarf Fişi", 0, "", 8);

            // More module 1 templates, with operation types 100 to 102.
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 100, 1, "Malzeme Satış Fiyatı", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 101, 1, "Malzeme Alış Fiyatı", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 102, 1, "Malzeme Tanımlı Maliyet Fiyatı", 0, "", 8);

            // Module 2 (Modul.Cari) templates.
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 210, 2, "Cari Kart Kayıt", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 2, 2, "Kredi Kartı Pos Tahsilatı", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 6, 2, "Cari Alacak Fişi", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 11, 2, "Kredi Kartı İle Ödeme Fişi", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 16, 2, "Cari Borç Fişi", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 90, 2, "Cari Devir Fişi", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 91, 2, "Cari Virman Fişi", 0, "", 8);




            // Templates for module 17 (Muhtelif) and module 10 (DuranVarlikYonetimi); module 17
            // appears again further down with operation type 210.
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 1, 17, "Yemek Çeki Tahsilatı", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 110, 10, "Demirbaş Kart Kayıt", 0, "", 8);

            NumaraSablonKayitEkle(sirketno, EskileriYenile, 1, 10, "Demirbaş Alım Belgesi", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 5, 10, "Demirbaş Satış Belgesi", 0, "", 8);

            // Module 18 (Modul.Personel) templates.
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 2, 18, "Kasadan Personel Maaş Avans İadesi", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 3, 18, "Bankadan Personel Maaş Avans İadesi", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 5, 18, "Personel Hakedişi Puantajlı Genel (Alacak)", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 6, 18, "Personel Maaş Hakediş Alacak", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 7, 18, "Personel Prim Hakediş Alacak", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 8, 18, "Personel Ek Ödeme Hakediş Alacak", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 9, 18, "Personel Muhtelif Alacak Fişi", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 10, 18, "Personel Nakit Maaş Ödemesi", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 11, 18, "Personel Nakit Avans Ödemesi", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 12, 18, "Personel Banka Maaş Yatırma", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 13, 18, "Personel Banka Avans Yatırma", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 16, 18, "Personel Muhtelif Borç Fişi", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 19, 18, "Personel Diğer Fiş", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 90, 18, "Devir Fişi", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 91, 18, "Hesaplar Arası Virman Fişi", 0, "", 8);

            // Module 7 (Modul.Banka) templates.
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 1, 7, "Gelen Havale", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 2, 7, "Gelen Eft.", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 3, 7, "Gönderilen Havale", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 4, 7, "Gönderilen Eft", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 5, 7, "Hesaplar Arası Havale", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 6, 7, "Hesaplar Arası Eft", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 7, 7, "Kredi Kartı Visa Blokaj Çözülmesi", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 8, 7, "Kredi Kartından Nakit Avans", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 9, 7, "Kredi Girişi", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 10, 7, "Hesaptan Kredi Taksidi Ödeme", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 11, 7, "İşlem Fişi", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 13, 7, "Hesaptan Kredi Kartı Ödeme", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 22, 7, "Pos Tahsilatı (Cari Hesap Modülünden)", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 70, 7, "Banka Hesabtan Çekme", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 71, 7, "Banka Hesaba Yatırma", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 90, 7, "Devir Fişi", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 91, 7, "Hesaplar Arası Virman Fişi", 0, "", 8);


            // Module 27 (Modul.Palet) templates.
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 1, 27, "Palet Alım Fişi", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 3, 27, "Palet Satış İade Fişi", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 6, 27, "Palet Alım İade Fişi", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 8, 27, "Palet Satış Fişi", 0, "", 8);

            // Module 6 (Modul.CekSenet) templates. The portfolio number series 21 to 24 use a
            // two-letter prefix and length 10, so eight digits follow, for example "MC00000001".
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 1, 6, "Çek Giriş Bordrosu (Müşteri Çeki)", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 2, 6, "Çek Çıkış Bordrosu (Borç Çeki)", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 3, 6, "Müşteri Çeki İşlem Bordrosu", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 4, 6, "Borç Çeki İşlem Bordrosu", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 11, 6, "Senet Giriş Bordrosu (Müşteri Senedi)", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 12, 6, "Senet Çıkış Bordrosu (Borç Senedi)", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 13, 6, "Müşteri Senedi İşlem Bordrosu", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 14, 6, "Borç Senedi İşlem Bordrosu", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 21, 6, "Müşteri Çeki PortföyNo", 0, "MC", 10);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 22, 6, "Borç Çeki PortföyNo", 0, "BC", 10);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 23, 6, "Müşteri Senedi PortföyNo", 0, "MS", 10);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 24, 6, "Borç Senedi PortföyNo", 0, "BS", 10);


            //Sicil Kart
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 1, 28, "Sicil Kart", 0, "", 5);
            // Module 28 (Modul.Ziraat) templates; the type 1 template just above uses length 5, so
            // its first number is "00001".
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 11, 28, "Koruma Aidat Fişi", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 12, 28, "Ceza Fişi", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 13, 28, "Giriş Bedeli Fişi", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 15, 28, "Tahsilat Fişi", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 100, 28, "Tebligat No", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 101, 28, "Tahsilat Makbuzu", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 102, 28, "Sicil Hareketleri", 0, "", 8);

            //Teknik Servis
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 1, 29, "Teknik Servis Formu", 0, "", 6);
            // Module 29 (Modul.TeknikServis) templates use length 6, so the first number is
            // "000001".
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 2, 29, "Bakım Sözleşme Formu-Periyodik", 0, "", 6);

            //Muhasebe Fişleri
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 1, 11, "Mahsup Fişi", 0, "", 8);
            // Module 11 (Modul.Muhasebe) templates. Their operation types are codes that
            // MuhasebeFisi_Turu_SozelGetir names, and 99 equals EntityKayitTipi.KapanisFisi.
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 2, 11, "Tahsil Fişi", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 3, 11, "Tediye Fişi", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 4, 11, "Özel Fiş", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 90, 11, "Açılış Fişi", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 99, 11, "Kapanış Fişi", 0, "", 8);

            NumaraSablonKayitEkle(sirketno, EskileriYenile, 210, 17, "İletişim Kart Kayıt", 0, "", 8);

            // Module 16 (Modul.Efatura) templates. The prefix is three letters plus the current
            // year, fixed when the template is written, so a four-digit year gives a
            // seven-character prefix and nine digits. The stored prefix keeps that year until the
            // templates are written again with EskileriYenile true.
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 1, 16, "E-Fatura Numarası", 0, "EFT" + DateTime.Now.Year.ToString(), 16);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 2, 16, "E-Arşiv Numarası", 0, "EAS" + DateTime.Now.Year.ToString(), 16);

            NumaraSablonKayitEkle(sirketno, EskileriYenile, 3, 16, "E-Fatura Numarası 2.Seri", 0, "EFA" + DateTime.Now.Year.ToString(), 16);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 4, 16, "E-Arşiv Numarası 2.Seri", 0, "EAR" + DateTime.Now.Year.ToString(), 16);

            NumaraSablonKayitEkle(sirketno, EskileriYenile, 10, 16, "E-İrsaliye", 0, "EIR"+ DateTime.Now.Year.ToString(), 16);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 11, 16, "E-İrsaliye 2.Seri", 0, "EIR" + DateTime.Now.Year.ToString(), 16);

            NumaraSablonKayitEkle(sirketno, EskileriYenile, 12, 16, "E-Müstahsil", 0, "EMM" + DateTime.Now.Year.ToString(), 16);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 13, 16, "E-Müstahsil 2.Seri", 0, "EMM" + DateTime.Now.Year.ToString(), 16);


            // Module 20 (Modul.MasrafMerkezi) templates.
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 51, 20, "Masraf Dağılım Fişi Virman", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 52, 20, "Demirbaş Masraf Dağılım Fişi Virman", 0, "", 8);
            

            // Templates for modules 19 (DepoYonetimi), 26 (CrmMusteriIliskileri) and 38 (Dekont)
            // close the list.
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 1, 19, "Mamül Lot Numarası", 0, "", 8);
            NumaraSablonKayitEkle(sirketno, EskileriYenile, 2, 19, "Hammadde Lot Numarası", 0, "", 8);

            NumaraSablonKayitEkle(sirketno, EskileriYenile, 1, 26, "Sözleşme Numarası", 0, "", 8);

            NumaraSablonKayitEkle(sirketno, EskileriYenile, 1, 38, "Dekont Fişi", 0, "", 8);

        }//metot standartkayıt sablonu

        /// <summary>
        /// Module numbers as stored in NumaraSablonu.ModulNo; the numbering methods convert a
        /// member to its integer value. The values are not contiguous (25, 30 and 31 are unused),
        /// and the declaration order does not follow the values.
        /// </summary>
        public enum Modul : int
        {
            Malzeme = 1,
            Cari = 2,
            FaturaIrsaliye = 3,
            Kasa = 4,
            Siparis = 5,
            CekSenet = 6,
            Banka = 7,
            Kredikarti = 8,
            Uretim = 9,
            DuranVarlikYonetimi = 10,
            Muhasebe = 11,
            DuranVarlikYonetimiYeni = 12,
            Teminat = 13,
            Teklifler = 14,
            Mobilsatis = 15,
            Efatura = 16,
            Muhtelif = 17,
            Personel = 18,
            DepoYonetimi = 19,
            MasrafMerkezi = 20,
            ProjeMerkezi = 21,
            DisTicaret = 22,
            DokumanYonetimsistemi = 23,
            GenelRaporlama = 24,
            CrmMusteriIliskileri = 26,
            Palet = 27,
            Ziraat = 28,
            TeknikServis = 29,
            ButceHedefYonetimi = 34,
            MobilRaporlar = 33,
            ETicaret = 32,
            CiftlikYonetimi = 35,
            MailReportEnginde = 36,
            VarlikEmtia = 37,
            Dekont=38
        }

        /// <summary>
        /// Record types whose numeric value is the Islemtipi of their number template.
        /// </summary>
        public enum EntityKayitTipi : int
        {
            /// <summary>
            /// The same value as the closing voucher template's operation type in module 11.
            /// </summary>
            KapanisFisi = 99
        }

        /// <summary>
        /// Direction code of a movement line: incoming (credit side) or outgoing (debit side).
        /// </summary>
        public enum EntityBankaGirisCikisKodu : int
        {
            /// <summary>
            /// StokFifoDegeriGetirBrmFiyat uses this as a multiplier, so quantity times code gives
            /// a signed contribution to the stock balance, and it selects incoming lines with
            /// Giris.
            /// </summary>
            Giris = 1,
            Cikis = -1
        }

      

        #endregion Reçete İçin Fonksiyonlar

        /// <summary>
        /// Returns today plus the amount-weighted average number of days to due date of the open
        /// balance. The newest movements on the balance side are counted as the open part. Example:
        /// the debit balance is 300, the newest debit is 200 due in 10 days and the next is 150 due
        /// 20 days ago. That gives 200*10 + 100*(-20) = 0, so the result is today. With oncesi, only
        /// movements dated before it count.
        /// </summary>
        public static DateTime CariHesapOrtalamVadeGetir(int CariId, int GelenGizliBelgeTuru, string sirketno, DateTime? oncesi = null)
        {
            using Erp_EntitiyEntities DB = new Erp_EntitiyEntities();

            // The same catalog rewrite as in the numbering methods, here to FormMenu's database;
            // the using declaration disposes the context when the method returns.
            string conString = DB.Database.Connection.ConnectionString;
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(@"(?<=initial catalog=)\w+");
            System.Text.RegularExpressions.Regex regex2 = new System.Text.RegularExpressions.Regex(@"(?<=Initial Catalog=)\w+");

            string con = regex.Replace(conString, FormMenu.SqlDatabaseName);
            con = regex2.Replace(con, FormMenu.SqlDatabaseName);

            DB.Database.Connection.ConnectionString = con;
            // Plain entities and a long timeout, as in the stock valuation.
            DB.Configuration.ProxyCreationEnabled = false;
            DB.Configuration.LazyLoadingEnabled = false;
            DB.Database.CommandTimeout = 180;

            // At most one of borcbakiye and alacakbakiye becomes non-zero, and both stay 0 when
            // debits equal credits.
            decimal borcbakiye = 0;
            decimal alacakbakiye = 0;
            decimal totalborc = 0;
            decimal totalalacak = 0;
            DateTime sonuc = DateTime.Today;

            // The account's movements for the company, optionally only those dated strictly before
            // oncesi; a null oncesi keeps them all.
            var hda = DB.CariHareketleri.Where(har => har.CariId == CariId && har.SirketKodu == sirketno && (oncesi == null || har.Tarih < oncesi));
            
            // GelenGizliBelgeTuru 1 keeps only hidden documents, and 2 keeps the rest, including
            // rows whose GizliBelge is null; any other value keeps every row.
            if(GelenGizliBelgeTuru==1)
            {
                hda = hda.Where(ch => ch.GizliBelge == true);
            }else if(GelenGizliBelgeTuru == 2)
            {
                hda = hda.Where(ch => ch.GizliBelge != true);
            }

            // The first pass only sums, so the ID order does not change the totals.
            hda = hda.OrderBy(ch => ch.ID);

            foreach (var harek in hda)
            {
                try
                {
                    // A value that cannot be converted is skipped. The two sums are kept apart so
                    // the balance side can be chosen afterwards.
                    totalborc += Convert.ToDecimal(harek.Borc);
                }
                catch 
                {

                }

                try
                {
                    totalalacak += Convert.ToDecimal(harek.Alacak);
                }
                catch 
                {

                }
            }

            // Picks the side of the open balance. Example: debits of 500 and credits of 200 give a
            // borcbakiye of 300.
            if (totalborc - totalalacak > 0)
            {
                borcbakiye = totalborc - totalalacak;
                alacakbakiye = 0;
            }
            else if ((totalborc - totalalacak) < 0)
            {
                alacakbakiye = (totalborc - totalalacak) * -1;
                borcbakiye = 0;
            }
            

            // Second pass over the same filtered set, newest date first, so the open balance is
            // assigned to the latest movements on its side.
            var hdaFifo = DB.CariHareketleri.Where(har => har.CariId == CariId && har.SirketKodu == sirketno && (oncesi == null || har.Tarih < oncesi));

            if (GelenGizliBelgeTuru == 1)
            {
                hdaFifo = hdaFifo.Where(ch => ch.GizliBelge == true);
            }
            else if (GelenGizliBelgeTuru == 2)
            {
                hdaFifo = hdaFifo.Where(ch => ch.GizliBelge != true);
            }

            hdaFifo = hdaFifo.OrderByDescending(ch => ch.Tarih);

            // Genel is the open amount still to be assigned; it shrinks as movements are used up.
            decimal Genel = borcbakiye + alacakbakiye;
            decimal toplam = 0;

            DateTime Vade;
            foreach (var harek in hdaFifo)
            {
                // The due date falls back to the movement date when no Vade is set, and dff.Days
                // is negative for due dates in the past.
                Vade = (DateTime)harek.Tarih;
                if (harek.Vade != null)
                {
                    Vade = (DateTime)harek.Vade;
                }
                else 
                {
                    Vade = (DateTime)harek.Tarih;
                }


                // Only movements on the balance side count: debits for a debit balance, credits
                // for a credit balance.
                if (borcbakiye > 0)
                {
                    if (harek.Borc != null && harek.Borc > 0)
                    {
                        // A movement smaller than the remaining amount counts in full. Otherwise
                        // only the remainder counts and Genel drops to 0, so later movements add
                        // nothing.
                        if (Genel > harek.Borc)
                        {
                            // Days are counted from today, so each term is an amount times its
                            // days to due date.
                            TimeSpan dff = Vade - DateTime.Today.Date;
                            toplam += Convert.ToDecimal(harek.Borc) * Convert.ToDecimal(dff.Days);
                            Genel -= Convert.ToDecimal(harek.Borc);
                        }
                        else
                        {
                            if (Genel > 0)
                            {
                                TimeSpan dff = Vade - DateTime.Today.Date;
                                toplam += Genel * Convert.ToDecimal(dff.Days);
                                Genel = 0;
                            }
                        }
                    }
                }
                else if (alacakbakiye > 0)
                {
                    // The credit side follows the same steps as the debit side.
                    if (harek.Alacak != null && harek.Alacak > 0)
                    {
                        if (Genel > harek.Alacak)
                        {
                            TimeSpan dff = Vade - DateTime.Today.Date;
                            toplam += (Convert.ToDecimal(harek.Alacak) * Convert.ToDecimal(dff.Days));
                            Genel -= Convert.ToDecimal(harek.Alacak);
                        }
                        else
                        {
                            if (Genel > 0)
                            {
                                TimeSpan dff = Vade - DateTime.Today.Date;
                                toplam += Genel * Convert.ToDecimal(dff.Days);
                                Genel = 0;
                            }
                        }
                    }
                }
            }

            // The loop used up Genel, so it is reset to the whole open balance to serve as the
            // divisor.
            Genel = borcbakiye + alacakbakiye;
            try
            {
                sonuc = DateTime.Today;
                // toplam / Genel is the amount-weighted average number of days; toplam 1500 and
                // Genel 300 give 5, five days from today. A zero balance makes the division throw,
                // and the catch leaves sonuc at today.
                sonuc = sonuc.AddDays(Convert.ToDouble(toplam / Genel));
                // AddDays accepts fractional days and .Date drops the time, so a fractional
                // average rounds toward the earlier date: 2.5 gives two days ahead and -2.5 gives
                // three days back.
                sonuc = sonuc.Date;
            }
            catch
            {
                
            }
            return sonuc;
        }




    }
}
