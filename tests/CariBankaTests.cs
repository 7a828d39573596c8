// Customer balances ("Cari Devri Yap") and bank account balances ("Banka Devri Yap"),
// run from the form: into a new company in the same database (matched by DevirId) and into a new
// company with its own database, as the copy into a new database leaves it (same ids, company rows under the new code).
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Xunit;

namespace Quantum_Erp_Devir.Tests
{
    public class CariBankaTests : IDisposable
    {
        /// <summary>
        /// Matches the Yıl of the new company row written in the constructor, and every opening
        /// line of type 0 or 1 is expected dated 2025-01-01.
        /// </summary>
        private const string Yil = "2025";
        /// <summary>
        /// Fresh codes for each test instance, so each test's rows are found, checked and deleted
        /// by these two codes alone.
        /// </summary>
        private readonly string eski = FormHost.YeniKod();
        private readonly string yeni = FormHost.YeniKod();
        /// <summary>
        /// The database the shared connection opens in; YeniDatabase copies rows out of it by this
        /// name.
        /// </summary>
        private readonly string kaynakDb = (string)FormHost.Sql("SELECT DATABASE()");
        /// <summary>
        /// Set only by YeniDatabase; while it stays null, Dispose has no second database to drop.
        /// </summary>
        private string yeniDb;

        public CariBankaTests()
        {
            // The new company as the company copy leaves it: a department and the standard number templates.
            FormHost.Sql("INSERT INTO Sirketler (SirketKodu, Adi, `Yıl`) VALUES (@p0, 'Eski', 2024), (@p1, 'Yeni', 2025);"
                + " INSERT INTO Bolumler (BolumKodu, SirketKodu) VALUES ('0', @p1);"
                + " INSERT INTO NumaraSablonu (Aciklama, Islemtipi, ModulNo, No, Onek, SirketKodu, Uzunluk)"
                + " VALUES ('Cari Devir Fişi', 90, 2, 0, '', @p1, 8), ('Devir Fişi', 90, 7, 0, '', @p1, 8)", eski, yeni);
        }

        public void Dispose()
        {
            // Cleans the source database by the two codes; rows in the second database go with the
            // DROP below.
            foreach (string tablo in new[] { "Sirketler", "Bolumler", "NumaraSablonu", "Cariler", "CariHareketleri", "CariHareketFisleri", "BankaHesaplari", "BankaHareketleri", "BankaFisleri" })
            {
                FormHost.Sql("DELETE FROM " + tablo + " WHERE SirketKodu IN (@p0, @p1)", eski, yeni);
            }
            if (yeniDb != null)
            {
                FormHost.Sql("DROP DATABASE IF EXISTS `" + yeniDb + "`");
            }
        }

        /// <summary>
        /// Runs all three transfer types in turn, first within the source database and then into a
        /// second one. The voucher total 1950 is the sum of the line amounts from CariVerisi (800 +
        /// 700 + 300 + 150); the marketplace customer's 999 stays out because that option is on.
        /// </summary>
        [Fact]
        public void CariDevriHerDevirTurundeYeniSirketeTekAcilisFisiYazar()
        {
            int[] c = CariVerisi();
            Kopyala("Cariler", "CariId");
            using (FormHost host = Ac())
            {
                // An empty year must stop the run before anything is written, so no voucher exists
                // afterwards.
                host.Text("textEditYil", "");
                Assert.Equal("Yeni Şirketi Yılını Seçiniz!", Calistir(host, "simpleButtonCariDevri"));
                Assert.Equal("0", Tek(null, "SELECT COUNT(*) FROM CariHareketFisleri WHERE SirketKodu = @p0"));
                host.Text("textEditYil", Yil);
                // With the delete option on, each rerun replaces the earlier voucher (the count
                // stays 1) while the number keeps rising, so run tip is expected with number tip +
                // 1.
                for (int tip = 0; tip < 3; tip++)
                {
                    CariSecenek(host, tip, true, true, true);
                    Assert.Equal("Devir Tamamlandı.", Calistir(host, "simpleButtonCariDevri"));
                    string no = (tip + 1).ToString("D8");
                    Assert.Equal("1 " + no + " 1950 90 1", Tek(null, "SELECT CONCAT_WS(' ', COUNT(*), MAX(No), ROUND(MAX(Tutar)), MAX(Turu), MAX(AcilisKaydi)) FROM CariHareketFisleri WHERE SirketKodu = @p0"));
                    Assert.Equal(Beklenen(no, tip, c.Select(YeniCariId).ToArray()), CariSatirlari(null));
                }

                // A payment of the new year stays out of the balances and due dates carried into the
                // new database.
                CariHareket(c[0], "2025-02-01", 0, 500);
                // Built after the extra payment and with the customers' own ids, so the expected
                // lines below use c, not the new ids.
                YeniDatabase("Cariler", "CariId");
                // From here the form works on the new database, whose templates were copied with
                // No 0, so numbering starts again at 00000001.
                host.Ortak(eski, yeni, Yil, yeniDb);
                for (int tip = 0; tip < 3; tip++)
                {
                    CariSecenek(host, tip, true, true, true);
                    Assert.Equal("Devir Tamamlandı.", Calistir(host, "simpleButtonCariDevri"));
                    string no = (tip + 1).ToString("D8");
                    Assert.Equal("1 " + no + " 1950", Tek(yeniDb, "SELECT CONCAT_WS(' ', COUNT(*), MAX(No), ROUND(MAX(Tutar))) FROM CariHareketFisleri WHERE SirketKodu = @p0"));
                    Assert.Equal(Beklenen(no, tip, c), CariSatirlari(yeniDb));
                }
            }
        }

        /// <summary>
        /// A first run with every option on, then a second with every option off: the first voucher
        /// stays because deletion is off, and the second voucher, 00000002, holds H as one merged
        /// line and also M's 999.
        /// </summary>
        [Fact]
        public void CariDevriSecenekleriKapaliykenGizliBelgeleriBirlestirirEticaretCarisiniTasirEskiFisiBirakir()
        {
            int[] c = CariVerisi();
            Kopyala("Cariler", "CariId");
            int[] y = c.Select(YeniCariId).ToArray();
            using (FormHost host = Ac())
            {
                CariSecenek(host, 0, true, true, true);
                Assert.Equal("Devir Tamamlandı.", Calistir(host, "simpleButtonCariDevri"));
                CariSecenek(host, 0, false, false, false);
                Assert.Equal("Devir Tamamlandı.", Calistir(host, "simpleButtonCariDevri"));
            }
            // Line template of the second voucher; GizliBelge is 0 on every line because hidden
            // documents are no longer split off.
            string ikinci = "00000002 {0} {1} {2} {3} 2025-01-01 {4:yyyy-MM-dd} 0";
            // With no split, H's 50 credit goes against the older hidden 300, leaving 250 due
            // 01.03 plus 200 due 01.06, hence 450 and the average over 200 and 250. B and M have
            // no due date and keep their movement dates.
            Assert.Equal(Beklenen("00000001", 0, y) + "; " + string.Join("; ",
                string.Format(ikinci, y[0], 800, 0, -1, OrtalamaVade(500, "2024-10-31", 300, "2024-04-15")),
                string.Format(ikinci, y[1], 0, 700, 1, new DateTime(2024, 4, 1)),
                string.Format(ikinci, y[2], 450, 0, -1, OrtalamaVade(200, "2024-06-01", 250, "2024-03-01")),
                string.Format(ikinci, y[3], 999, 0, -1, new DateTime(2024, 1, 10))), CariSatirlari(null));
        }

        /// <summary>
        /// sifir nets to zero and gets no line; baskaSirketli's 1000 credit is booked under the new
        /// company's code, so only its 250 debit counts; karsiligiYok is created after Kopyala, so
        /// it has no copy and is reported instead.
        /// </summary>
        [Fact]
        public void CariBakiyesiKaynakSirketinHareketlerindenBorcEksiAlacaktirSifirVeKarsiligiOlmayanTasinmaz()
        {
            int sifir = YeniCari();
            CariHareket(sifir, "2024-02-01", 100, 0);
            CariHareket(sifir, "2024-03-01", 0, 100);
            int baskaSirketli = YeniCari();
            CariHareket(baskaSirketli, "2024-02-01", 250, 0);
            CariHareket(baskaSirketli, "2024-03-01", 0, 1000, null, false, yeni);
            Kopyala("Cariler", "CariId");
            int karsiligiYok = YeniCari();
            CariHareket(karsiligiYok, "2024-02-01", 40, 0);
            using (FormHost host = Ac())
            {
                CariSecenek(host, 1, true, true, true);
                Assert.Equal("Devir Tamamlandı.", Calistir(host, "simpleButtonCariDevri"));
                Assert.Contains(karsiligiYok + " Numaralı Cari Yeni Şirkette Bulunamadı, Devir Edilmedi.", host.Rapor());
            }
            // One line only: 250 debit (-1), dated 2025-01-01 by type 1, due on its movement date
            // because it has no due date.
            Assert.Equal("00000001 " + YeniCariId(baskaSirketli) + " 250 0 -1 2025-01-01 2024-02-01 0", CariSatirlari(null));
        }

        /// <summary>
        /// Account 0 is 1000 in - 300 out = 700 in (1); account 1 is 200 - 500 = 300 out (-1);
        /// account 2 nets to zero and gets no line. The voucher Tutar 1000 is 700 + 300.
        /// </summary>
        [Fact]
        public void BankaDevriHesapBasinaBakiyeSatiriOlanTekAcilisFisiYazar()
        {
            int[] h = { YeniHesap(), YeniHesap(), YeniHesap() };
            BankaHareket(h[0], "2024-02-01", 1000, 1);
            BankaHareket(h[0], "2024-05-01", 300, -1);
            BankaHareket(h[1], "2024-03-01", 200, 1);
            BankaHareket(h[1], "2024-06-01", 500, -1);
            BankaHareket(h[2], "2024-04-01", 100, 1);
            BankaHareket(h[2], "2024-07-01", 100, -1);
            Kopyala("BankaHesaplari", "ID");
            using (FormHost host = Ac())
            {
                // An empty company code must stop the run, leaving no voucher.
                host.Text("textEditYeniSirketNo", "");
                Assert.Equal("Yeni Şirketi Dönemini Seçiniz!", Calistir(host, "simpleButtonBanka"));
                Assert.Equal("0", Tek(null, "SELECT COUNT(*) FROM BankaFisleri WHERE SirketKodu = @p0"));
                // A code with no company row is rejected, with the typed text in the message.
                host.Text("textEditYeniSirketNo", "X" + yeni);
                Assert.Equal("Yeni Şirket Bulunamadı: X" + yeni, Calistir(host, "simpleButtonBanka"));
                host.Text("textEditYeniSirketNo", yeni);
                // A "Yeni Database Adı" that names no database: the voucher gets no number, and the
                // error is shown instead of the success message.
                host.Text("textEditYeniDatabaseAdi", "Yok" + yeni);
                Assert.Contains("Yok" + yeni, Calistir(host, "simpleButtonBanka"));
                Assert.Contains(host.Rapor(), l => l.StartsWith("Banka Devri Hata Oluştu !"));
                host.Text("textEditYeniDatabaseAdi", "");
                // The failed run left no voucher behind, so this one is the only one and still
                // number 1.
                Assert.Equal("Banka Devri Tamamlandı.", Calistir(host, "simpleButtonBanka"));
                Assert.Equal("1 00000001 1000 90 2025-01-01", BankaFisi(null));
                Assert.Equal("00000001 " + YeniHesapId(h[0]) + " 700 1 2025-01-01; 00000001 " + YeniHesapId(h[1]) + " 300 -1 2025-01-01", BankaSatirlari(null));

                // A movement of the new year stays out of the balances carried into the new database.
                BankaHareket(h[1], "2025-02-01", 5000, 1);
                // Copies the accounts with their own ids, so the expected lines below use h rather
                // than YeniHesapId.
                YeniDatabase("BankaHesaplari", "ID");
                host.Ortak(eski, yeni, Yil, yeniDb);
                Assert.Equal("Banka Devri Tamamlandı.", Calistir(host, "simpleButtonBanka"));
            }
            Assert.Equal("1 00000001 1000 90 2025-01-01", BankaFisi(yeniDb));
            Assert.Equal("00000001 " + h[0] + " 700 1 2025-01-01; 00000001 " + h[1] + " 300 -1 2025-01-01", BankaSatirlari(yeniDb));
        }

        /// <summary>
        /// 400 in - 150 out - 1000 out = 750 out (-1); the 900 in under the new company's code
        /// stays out of the sum.
        /// </summary>
        [Fact]
        public void BankaBakiyesiKaynakSirketinGirisleriEksiCikislaridirKarsiligiOlmayanTasinmaz()
        {
            int hesap = YeniHesap();
            BankaHareket(hesap, "2024-02-01", 400, 1);
            BankaHareket(hesap, "2024-03-01", 150, -1);
            BankaHareket(hesap, "2024-04-01", 1000, -1);
            BankaHareket(hesap, "2024-05-01", 900, 1, yeni);
            Kopyala("BankaHesaplari", "ID");
            // Created after Kopyala, so no account of the new company has it as DevirId.
            int karsiligiYok = YeniHesap();
            BankaHareket(karsiligiYok, "2024-02-01", 40, 1);
            using (FormHost host = Ac())
            {
                Assert.Equal("Banka Devri Tamamlandı.", Calistir(host, "simpleButtonBanka"));
                Assert.Contains(karsiligiYok + " Numaralı Banka Hesabı Yeni Şirkette Bulunamadı, Devir Edilmedi.", host.Rapor());
            }
            Assert.Equal("00000001 " + YeniHesapId(hesap) + " 750 -1 2025-01-01", BankaSatirlari(null));
        }

        /// <summary>
        /// Customers A (debit 800: open 500 due 31.10 and 300 of 1000 due 15.04), B (credit 700 of
        /// 900, no due date), H (hidden debit 300 due 01.03; open debit 150 of 200 due 01.06) and M,
        /// the company's marketplace customer (debit 999).
        /// </summary>
        private int[] CariVerisi()
        {
            int[] c = { YeniCari(), YeniCari(), YeniCari(), YeniCari() };
            // A's 700 credit closes 700 of this earlier 1000, leaving open parts of 300 due 15.04
            // and 500 due 31.10.
            CariHareket(c[0], "2024-03-01", 1000, 0, "2024-04-15");
            CariHareket(c[0], "2024-06-01", 0, 700);
            CariHareket(c[0], "2024-09-01", 500, 0, "2024-10-31");
            CariHareket(c[1], "2024-04-01", 0, 900);
            CariHareket(c[1], "2024-08-01", 200, 0);
            // The last argument marks this movement as a hidden document (GizliBelge).
            CariHareket(c[2], "2024-02-01", 300, 0, "2024-03-01", true);
            CariHareket(c[2], "2024-05-01", 200, 0, "2024-06-01");
            // With hidden documents split off, this 50 credit is expected against H's visible 200,
            // leaving 150.
            CariHareket(c[2], "2024-07-01", 0, 50);
            CariHareket(c[3], "2024-01-10", 999, 0);
            // Makes M the old company's marketplace customer, the one
            // checkEditEticaretCarileriDevirEdilmesin keeps out.
            FormHost.Sql("UPDATE Sirketler SET PazaryeriTrendyolCariId = @p1 WHERE SirketKodu = @p0", eski, c[3]);
            return c;
        }

        /// <summary>The lines CariVerisi gives with all options on, as CariSatirlari shows them.</summary>
        private static string Beklenen(string no, int tip, int[] c)
        {
            string s = no + " {0} {1} {2} {3} {4:yyyy-MM-dd} {5:yyyy-MM-dd} {6}";
            Func<string, DateTime> tarih = t => tip == 2 ? DateTime.Parse(t) : new DateTime(2025, 1, 1);
            // Type 0 gives one line per customer balance, H split into hidden and visible, with
            // A's due date averaged over its open parts; types 1 and 2 give one line per open
            // part, each with its own due date.
            if (tip == 0)
            {
                return string.Join("; ",
                    string.Format(s, c[0], 800, 0, -1, tarih(""), OrtalamaVade(500, "2024-10-31", 300, "2024-04-15"), 0),
                    string.Format(s, c[1], 0, 700, 1, tarih(""), new DateTime(2024, 4, 1), 0),
                    string.Format(s, c[2], 300, 0, -1, tarih(""), new DateTime(2024, 3, 1), 1),
                    string.Format(s, c[2], 150, 0, -1, tarih(""), new DateTime(2024, 6, 1), 0));
            }
            return string.Join("; ",
                string.Format(s, c[0], 500, 0, -1, tarih("2024-09-01"), new DateTime(2024, 10, 31), 0),
                string.Format(s, c[0], 300, 0, -1, tarih("2024-03-01"), new DateTime(2024, 4, 15), 0),
                string.Format(s, c[1], 0, 700, 1, tarih("2024-04-01"), new DateTime(2024, 4, 1), 0),
                string.Format(s, c[2], 300, 0, -1, tarih("2024-02-01"), new DateTime(2024, 3, 1), 1),
                string.Format(s, c[2], 150, 0, -1, tarih("2024-05-01"), new DateTime(2024, 6, 1), 0));
        }

        /// <summary>Today moved by the amount-weighted days to the due dates of two open parts.</summary>
        private static DateTime OrtalamaVade(decimal t1, string v1, decimal t2, string v2)
        {
            // Depends on DateTime.Today, so the expected date moves with the day of the run.
            // Example for a run on 2024-04-15 with 500 due 2024-10-31 and 300 due 2024-04-15: days
            // are 199 and 0, (500 × 199 + 300 × 0) / 800 = 124.375.
            decimal gun = t1 * (DateTime.Parse(v1) - DateTime.Today).Days + t2 * (DateTime.Parse(v2) - DateTime.Today).Days;
            // AddDays keeps the fraction, and .Date then floors to the day: 124.375 from
            // 2024-04-15 gives 2024-08-17; a negative (past) average floors to the earlier day as
            // well.
            return DateTime.Today.AddDays(Convert.ToDouble(gun / (t1 + t2))).Date;
        }

        private FormHost Ac()
        {
            FormHost host = new FormHost();
            // Signed in to the new company, whose number templates the company copy made.
            FormMenu.SirketNo = yeni;
            host.Ortak(eski, yeni, Yil);
            // "İleri" to the "2-Finans" page, where both buttons are.
            host.Click("simpleButtonIleri1");
            return host;
        }

        private static string Calistir(FormHost host, string buton)
        {
            host.Click(buton);
            return host.Mesaj();
        }

        /// <summary>
        /// tip is the index in the transfer-type combo; the flags set deleting the earlier voucher,
        /// splitting off hidden documents and leaving out the marketplace customer.
        /// </summary>
        private static void CariSecenek(FormHost host, int tip, bool eskiSil, bool gizliAyir, bool eticaretHaric)
        {
            host.Ui(() =>
            {
                ((ComboBox)host.Get<ComboBoxEdit>("comboBoxEditcaridevirtipi")).SelectedIndex = tip;
                host.Get<CheckEdit>("checkEditEskicariDevrisil").Checked = eskiSil;
                host.Get<CheckEdit>("checkEditCariDEvirGizlibelgeleriayir").Checked = gizliAyir;
                host.Get<CheckEdit>("checkEditEticaretCarileriDevirEdilmesin").Checked = eticaretHaric;
            });
        }

        private int YeniCari()
        {
            // The insert and LAST_INSERT_ID run in one command on one connection, so the id read
            // is that of the row just added.
            return Convert.ToInt32(FormHost.Sql("INSERT INTO Cariler (SirketKodu) VALUES (@p0); SELECT LAST_INSERT_ID()", eski));
        }

        private int YeniHesap()
        {
            return Convert.ToInt32(FormHost.Sql("INSERT INTO BankaHesaplari (SirketKodu) VALUES (@p0); SELECT LAST_INSERT_ID()", eski));
        }

        private void CariHareket(int cari, string tarih, int borc, int alacak, string vade = null, bool gizli = false, string sirket = null)
        {
            // A missing vade is written as NULL, so such a movement has no due date and the
            // expectations use its movement date instead.
            FormHost.Sql("INSERT INTO CariHareketleri (CariId, SirketKodu, Tarih, Vade, Borc, Alacak, GizliBelge) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6)",
                cari, sirket ?? eski, DateTime.Parse(tarih), vade == null ? (object)null : DateTime.Parse(vade), borc, alacak, gizli);
        }

        private void BankaHareket(int hesap, string tarih, int tutar, int girisCikis, string sirket = null)
        {
            // girisCikis is 1 for money in and -1 for money out, as the expected balances treat
            // it.
            FormHost.Sql("INSERT INTO BankaHareketleri (BankaHesapId, SirketKodu, Tarih, Tutar, GirisCikisKodu) VALUES (@p0, @p1, @p2, @p3, @p4)",
                hesap, sirket ?? eski, DateTime.Parse(tarih), tutar, girisCikis);
        }

        /// <summary>As the company copy copies them: the source company's rows under the new code, DevirId = the old key.</summary>
        private void Kopyala(string tablo, string anahtar)
        {
            // Only DevirId and SirketKodu are filled; each copy gets a new key, which YeniCariId
            // and YeniHesapId find again by DevirId.
            FormHost.Sql("INSERT INTO " + tablo + " (DevirId, SirketKodu) SELECT " + anahtar + ", @p1 FROM " + tablo + " WHERE SirketKodu = @p0", eski, yeni);
        }

        private int YeniCariId(int eskiId)
        {
            return Convert.ToInt32(FormHost.Sql("SELECT CariId FROM Cariler WHERE DevirId = @p0 AND SirketKodu = @p1", eskiId, yeni));
        }

        private int YeniHesapId(int eskiId)
        {
            return Convert.ToInt32(FormHost.Sql("SELECT ID FROM BankaHesaplari WHERE DevirId = @p0 AND SirketKodu = @p1", eskiId, yeni));
        }

        /// <summary>
        /// The new company's own database as the copy into a new database leaves it: the schema, the source company's rows
        /// under the new code with their ids, the new company's department and templates, and the new
        /// company registered with DatabaseAyri in both databases.
        /// </summary>
        private void YeniDatabase(string tablo, string anahtar)
        {
            // Named after the new code, so each test gets its own database and Dispose can drop
            // it.
            yeniDb = "ErpDevir" + yeni;
            FormHost.Sql("CREATE DATABASE `" + yeniDb + "` CHARACTER SET utf8mb4 COLLATE utf8mb4_turkish_ci");
            string sema = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test binaries' folder until the schema file is found.
            while (!File.Exists(Path.Combine(sema, "lib/ErpEntityLibrary/Schema.sql")))
            {
                sema = Path.GetDirectoryName(sema.TrimEnd('/'));
            }
            FormHost.SqlOn(yeniDb, File.ReadAllText(Path.Combine(sema, "lib/ErpEntityLibrary/Schema.sql")));
            // Runs in the source database: the new company's row there is marked as having its own
            // database.
            FormHost.Sql("UPDATE Sirketler SET DatabaseAyri = 1, DatabaseAdi = @p1 WHERE SirketKodu = @p0", yeni, yeniDb);
            string k = "`" + kaynakDb + "`.";
            // The key column is copied so ids stay as in the source. NumaraSablonu is copied with
            // No 0 because earlier runs in the test have already advanced the source templates.
            // The new company is also registered in the new database's Sirketler.
            FormHost.SqlOn(yeniDb, "INSERT INTO " + tablo + " (" + anahtar + ", SirketKodu) SELECT " + anahtar + ", @p1 FROM " + k + tablo + " WHERE SirketKodu = @p0;"
                + " INSERT INTO Bolumler (BolumKodu, SirketKodu) SELECT BolumKodu, SirketKodu FROM " + k + "Bolumler WHERE SirketKodu = @p1;"
                + " INSERT INTO NumaraSablonu (Aciklama, Islemtipi, ModulNo, No, Onek, SirketKodu, Uzunluk) SELECT Aciklama, Islemtipi, ModulNo, 0, Onek, SirketKodu, Uzunluk FROM " + k + "NumaraSablonu WHERE SirketKodu = @p1;"
                + " INSERT INTO Sirketler (SirketKodu, Adi, `Yıl`, DatabaseAyri, DatabaseAdi) VALUES (@p1, 'Yeni', 2025, 1, @p2)", eski, yeni, yeniDb);
        }

        private string Tek(string db, string sql)
        {
            return Convert.ToString(FormHost.SqlOn(db, sql, yeni));
        }

        /// <summary>The new company's opening lines: voucher No, CariId, Borc, Alacak, GirisCikisKodu, Tarih, Vade, GizliBelge.</summary>
        private string CariSatirlari(string db)
        {
            // Only the new company's Turu 90 lines, in insertion order; ROUND drops decimals,
            // CONCAT_WS skips NULL fields, and the result is null when no line exists.
            return Tek(db, "SELECT GROUP_CONCAT(CONCAT_WS(' ', f.No, h.CariId, ROUND(h.Borc), ROUND(h.Alacak), h.GirisCikisKodu, DATE(h.Tarih), DATE(h.Vade), h.GizliBelge) ORDER BY h.ID SEPARATOR '; ')"
                + " FROM CariHareketleri h LEFT JOIN CariHareketFisleri f ON f.ID = h.HareketBelgeId WHERE h.SirketKodu = @p0 AND h.Turu = 90");
        }

        private string BankaFisi(string db)
        {
            // Aggregates over all of the new company's bank vouchers, so a count of 1 also shows
            // that no extra voucher was left.
            return Tek(db, "SELECT CONCAT_WS(' ', COUNT(*), MAX(No), ROUND(MAX(Tutar)), MAX(Turu), DATE(MAX(Tarih))) FROM BankaFisleri WHERE SirketKodu = @p0");
        }

        /// <summary>The new company's opening bank lines: voucher No, account, Tutar, GirisCikisKodu, Tarih.</summary>
        private string BankaSatirlari(string db)
        {
            // Same shape as CariSatirlari, joined to the voucher through FisId.
            return Tek(db, "SELECT GROUP_CONCAT(CONCAT_WS(' ', f.No, h.BankaHesapId, ROUND(h.Tutar), h.GirisCikisKodu, DATE(h.Tarih)) ORDER BY h.ID SEPARATOR '; ')"
                + " FROM BankaHareketleri h LEFT JOIN BankaFisleri f ON f.ID = h.FisId WHERE h.SirketKodu = @p0 AND h.Turu = 90");
        }
    }
}
