// Staff balances, the closing ledger entry and the opening ledger entry, run through the form.
// The Db variants get a new database prepared the way the copy into a new database leaves it: the
// schema, the company's rows under the new code with the source ids, a Sirketler row
// (DatabaseAyri, DatabaseAdi) for the new code in both databases and its department in the new one.
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace Quantum_Erp_Devir.Tests
{
    /// <summary>
    /// Each test makes its own codes and databases and removes them in finally, so a failed
    /// assertion still leaves no rows behind.
    /// </summary>
    public class StaffLedgerTests
    {
        /// <summary>
        /// Read once, then used to qualify the source table in the cross-database INSERT…SELECT
        /// that copies chart accounts into the new database.
        /// </summary>
        private static readonly string AnaDb = (string)FormHost.Sql("SELECT DATABASE()");

        /// <summary>
        /// The tables Temizle empties by company code in the configured database.
        /// </summary>
        private static readonly string[] Tablolar = { "Sirketler", "Bolumler", "Personel", "PersonelHareketFisleri", "PersonelHareketleri", "MuhasebeHesapPlani", "MuhasebeFisleri", "MuhasebeFisDetaylari" };

        /// <summary>Inserts a row and returns its generated key.</summary>
        private static int Ekle(string database, string sql, params object[] values)
        {
            // The trailing LAST_INSERT_ID runs on the same connection, so it returns the key of
            // this insert.
            return Convert.ToInt32(FormHost.SqlOn(database, sql + "; SELECT LAST_INSERT_ID()", values));
        }

        /// <summary>
        /// Adds the company and a department coded "0". A null ayriDb gives DatabaseAyri false and
        /// a null DatabaseAdi.
        /// </summary>
        private static void Sirket(string database, string kod, int yil, string ayriDb)
        {
            FormHost.SqlOn(database, "INSERT INTO Sirketler (SirketKodu, Adi, `Yıl`, DatabaseAyri, DatabaseAdi) VALUES (@p0, 'Deneme', @p1, @p2, @p3);"
                + " INSERT INTO Bolumler (BolumKodu, Adi, SirketKodu) VALUES ('0', 'Merkez', @p0)", kod, yil, ayriDb != null, ayriDb);
        }

        /// <summary>A new database as the copy into a new database leaves it for the new company code.</summary>
        private static void YeniDb(string db, string yeni)
        {
            // Creates the database from Schema.sql and registers the company in both databases
            // with its own-database flag and name.
            FormHost.Sql("CREATE DATABASE `" + db + "` CHARACTER SET utf8mb4 COLLATE utf8mb4_turkish_ci");
            FormHost.SqlOn(db, File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../lib/ErpEntityLibrary/Schema.sql")));
            Sirket(null, yeni, 2026, db);
            Sirket(db, yeni, 2026, db);
            // Sirket also added a department in the configured database; removing it leaves the
            // department only in the new database.
            FormHost.Sql("DELETE FROM Bolumler WHERE SirketKodu = @p0", yeni);
        }

        /// <summary>
        /// Deletes by code in the configured database only, then drops the named database, whose
        /// rows go with it.
        /// </summary>
        private static void Temizle(string database, params string[] kodlar)
        {
            foreach (string tablo in Tablolar)
            {
                foreach (string kod in kodlar)
                {
                    FormHost.Sql("DELETE FROM " + tablo + " WHERE SirketKodu = @p0", kod);
                }
            }
            FormHost.Sql("DROP DATABASE IF EXISTS `" + database + "`");
        }

        /// <summary>The staff opening lines of a company as "Kodu:Borc/Alacak/GirisCikisKodu", each checked against its header.</summary>
        private static string PersonelSatirlari(string database, string kod)
        {
            // A line is listed only if its header is type 90, Ozelkod "Devir" and dated
            // 2026-01-01, and its Tutar equals Borc + Alacak. A line failing any check drops out
            // of the string, so the comparison fails instead of an exception being thrown.
            return (string)FormHost.SqlOn(database, "SELECT GROUP_CONCAT(CONCAT(p.Kodu, ':', ROUND(h.Borc), '/', ROUND(h.Alacak), '/', h.GirisCikisKodu) ORDER BY p.Kodu)"
                + " FROM PersonelHareketleri h JOIN Personel p ON p.PersonelId = h.PersonelId AND p.SirketKodu = h.SirketKodu"
                + " JOIN PersonelHareketFisleri f ON f.ID = h.HareketBelgeId AND f.SirketKodu = h.SirketKodu AND f.Turu = 90 AND f.Ozelkod = 'Devir' AND f.Tarih = '2026-01-01'"
                + " WHERE h.SirketKodu = @p0 AND h.Turu = 90 AND h.Tarih = f.Tarih AND h.Tutar = h.Borc + h.Alacak", kod);
        }

        /// <summary>The ledger lines of a company's vouchers of one type as "Kod:Borc/Alacak/GirisCikisKodu", then "=" and the header totals.</summary>
        private static string FisSatirlari(string database, string kod, int turu, string tarih)
        {
            // The part before "=" lists the voucher lines, checked against their header the same
            // way; the part after lists the header totals. For example,
            // "100:0/110/1,320:500/0/-1=610" means two lines and one header of 610.
            return FormHost.SqlOn(database, "SELECT GROUP_CONCAT(CONCAT(a.Kod, ':', ROUND(d.Borc), '/', ROUND(d.Alacak), '/', d.GirisCikisKodu) ORDER BY a.Kod)"
                + " FROM MuhasebeFisDetaylari d JOIN MuhasebeHesapPlani a ON a.Id = d.HesapId AND a.SirketKodu = d.SirketKodu"
                + " JOIN MuhasebeFisleri f ON f.Id = d.FisId AND f.SirketKodu = d.SirketKodu AND f.Turu = d.Turu AND f.Tarih = d.Tarih"
                + " WHERE d.SirketKodu = @p0 AND d.Turu = @p1 AND d.Tarih = @p2 AND d.Tutar = d.Borc + d.Alacak", kod, turu, tarih)
                + "=" + FormHost.SqlOn(database, "SELECT GROUP_CONCAT(ROUND(Tutar)) FROM MuhasebeFisleri WHERE SirketKodu = @p0 AND Turu = @p1 AND Tarih = @p2", kod, turu, tarih);
        }

        /// <summary>Ledger accounts 100, 320 and 600 (none moved) of a company; 100 has debits 150, credits 40 and a type-99 debit of 1000, 320 credits 500.</summary>
        private static int[] Hesaplar(string eski, string database = null)
        {
            int[] id = new int[3];
            string[] kod = { "100", "320", "600" };
            for (int i = 0; i < 3; i++)
            {
                id[i] = Ekle(database, "INSERT INTO MuhasebeHesapPlani (Kod, Adi, SirketKodu) VALUES (@p0, @p0, @p1)", kod[i], eski);
            }
            string hareket = "INSERT INTO MuhasebeFisDetaylari (HesapId, Borc, Alacak, Turu, SirketKodu, Tarih) VALUES (@p0, @p1, @p2, @p3, @p4, '2025-05-01')";
            FormHost.SqlOn(database, hareket, id[0], 150, 0, 1, eski);
            FormHost.SqlOn(database, hareket, id[0], 0, 40, 1, eski);
            // A type-99 debit of 1000 on account 100. The expected 110 shows it is left out of the
            // balance.
            FormHost.SqlOn(database, hareket, id[0], 1000, 0, 99, eski);
            FormHost.SqlOn(database, hareket, id[1], 0, 500, 1, eski);
            return id;
        }

        /// <summary>Shows the button's tab page, as a user would, and clicks the button.</summary>
        private static void Tikla(FormHost host, string sayfa, string buton)
        {
            // The tab page is selected first, as a user would have to do before reaching the
            // button.
            host.Ui(() => host.Get<DevExpress.XtraTab.XtraTabControl>("xtraTabControl1").SelectedTabPage = host.Get<DevExpress.XtraTab.XtraTabPage>(sayfa));
            host.Click(buton);
        }

        /// <summary>The text of the next message box; when none comes, the "Rapor" lines instead.</summary>
        private static string Sonuc(FormHost host)
        {
            // Waits at most 120 seconds for a message box; on timeout the Rapor lines are returned
            // joined by newlines, so the assertion shows what the form reported instead.
            try
            {
                return host.Mesaj(1, 120);
            }
            catch (TimeoutException)
            {
                return string.Join("\n", host.Rapor());
            }
        }

        /// <summary>
        /// An empty year must be refused. The staff button sits on xtraTabPage3; the ledger buttons
        /// sit on xtraTabPage5.
        /// </summary>
        private static void YilsizHataVerir(FormHost host, string buton, string eski, string yeni)
        {
            host.Ortak(eski, yeni, "");
            Tikla(host, buton == "simpleButtonPersonelBakiye" ? "xtraTabPage3" : "xtraTabPage5", buton);
            Assert.Equal("Yeni Şirketi Yılını Seçiniz!", Sonuc(host));
        }

        [Fact]
        public void PersonelBakiyeDevriWritesOpeningVoucherInBothVariants()
        {
            // The own-database name is "ErpDevir_" followed by that company's code.
            string eski = FormHost.YeniKod(), yeni = FormHost.YeniKod(), yeniAyri = FormHost.YeniKod();
            string db = "ErpDevir_" + yeniAyri;
            try
            {
                Sirket(null, eski, 2025, null);
                Sirket(null, yeni, 2026, null);
                // The plain new company has no department.
                FormHost.Sql("DELETE FROM Bolumler WHERE SirketKodu = @p0", yeni);
                YeniDb(db, yeniAyri);
                // All staff movements are dated 2025-06-01.
                string hareket = "INSERT INTO PersonelHareketleri (PersonelId, Borc, Alacak, SirketKodu, Tarih) VALUES (@p0, @p1, @p2, @p3, '2025-06-01')";
                string[] kodu = { "K1", "K2", "K3" };
                // Each row holds debit and credit of the first movement, then debit and credit of
                // the second. K1 nets 500 − 200 = 300 debit, K2 nets 250 − 100 = 150 credit, and
                // K3 nets 50 − 50 = 0, so K3 gets no line. K1's null amounts leave its result at
                // 300.
                decimal?[,] tutar = { { 500, null, null, 200 }, { 100, 0, 0, 250 }, { 50, 0, 0, 50 } };
                for (int i = 0; i < 3; i++)
                {
                    int id = Ekle(null, "INSERT INTO Personel (Kodu, Adi, SirketKodu) VALUES (@p0, @p0, @p1)", kodu[i], eski);
                    FormHost.Sql(hareket, id, tutar[i, 0], tutar[i, 1], eski);
                    FormHost.Sql(hareket, id, tutar[i, 2], tutar[i, 3], eski);
                    // The plain new company's copy points back through DevirId; the own-database
                    // copy keeps the source PersonelId.
                    FormHost.Sql("INSERT INTO Personel (Kodu, Adi, SirketKodu, DevirId) VALUES (@p0, @p0, @p1, @p2)", kodu[i], yeni, id);
                    FormHost.SqlOn(db, "INSERT INTO Personel (PersonelId, Kodu, Adi, SirketKodu) VALUES (@p0, @p1, @p1, @p2)", id, kodu[i], yeniAyri);
                }
                // K4 has a balance but no card in either new company.
                FormHost.Sql(hareket, Ekle(null, "INSERT INTO Personel (Kodu, Adi, SirketKodu) VALUES ('K4', 'K4', @p0)", eski), 80, 0, eski);
                using (FormHost host = new FormHost())
                {
                    YilsizHataVerir(host, "simpleButtonPersonelBakiye", eski, yeni);
                    // COUNT(*) comes back as a long, hence the comparison with 0L.
                    Assert.Equal(0L, FormHost.Sql("SELECT COUNT(*) FROM PersonelHareketFisleri WHERE SirketKodu = @p0", yeni));

                    host.Ortak(eski, yeni, "2026");
                    // The staff tab is still selected from the previous click.
                    host.Click("simpleButtonPersonelBakiye");
                    Assert.Equal("Personel Devri Tamamlandı.", Sonuc(host));
                    // A debit balance is written as debit with GirisCikisKodu -1, and a credit
                    // balance as credit with 1.
                    Assert.Equal("K1:300/0/-1,K2:0/150/1", PersonelSatirlari(null, yeni));
                    // K4 has no card in the new company, so it is reported exactly once.
                    Assert.Single(host.Rapor(), l => l.StartsWith("Hata : K4 Kodlu Personel Devredilemedi !"));

                    host.Ortak(eski, yeniAyri, "2026", db);
                    host.Click("simpleButtonPersonelBakiye");
                    Assert.Equal("Personel Devri Tamamlandı.", Sonuc(host));
                    Assert.Equal("K1:300/0/-1,K2:0/150/1", PersonelSatirlari(db, yeniAyri));
                    // The report list is not cleared between runs, so the second run adds a second
                    // K4 line.
                    Assert.Equal(2, host.Rapor().Count(l => l.StartsWith("Hata : K4 Kodlu Personel Devredilemedi !")));
                    // Movements for the own-database company must not appear in the configured
                    // database.
                    Assert.Equal(0L, FormHost.Sql("SELECT COUNT(*) FROM PersonelHareketleri WHERE SirketKodu = @p0", yeniAyri));
                    Assert.Contains("Personel Kayıtları Devredildi.", host.Rapor());
                }
            }
            finally
            {
                Temizle(db, eski, yeni, yeniAyri);
            }
        }

        [Fact]
        public void MuhasebeKapanisFisiClosesEveryBalanceOnTheOldCompany()
        {
            string eski = FormHost.YeniKod(), yeni = FormHost.YeniKod(), ayri = FormHost.YeniKod();
            string dbAyri = "ErpDevir_" + ayri;
            try
            {
                // Only the source company is set up; the code yeni is never created, because the
                // closing voucher is written on the old company.
                Sirket(null, eski, 2025, null);
                Hesaplar(eski);
                using (FormHost host = new FormHost())
                {
                    YilsizHataVerir(host, "simpleButtonMuhasebeKapanis", eski, yeni);
                    // The empty-year run must not write any voucher on the old company.
                    Assert.Equal(0L, FormHost.Sql("SELECT COUNT(*) FROM MuhasebeFisleri WHERE SirketKodu = @p0", eski));

                    host.Ortak(eski, yeni, "2026");
                    host.Click("simpleButtonMuhasebeKapanis");
                    Assert.Equal("Muhasebe Kapanış Fişi Tamamlandı.", Sonuc(host));
                    // The closing voucher is type 99, dated 2025-12-31, and reverses each balance:
                    // 100's debit of 110 becomes a credit with code 1, and 320's credit of 500
                    // becomes a debit with -1.
                    Assert.Equal("100:0/110/1,320:500/0/-1=610", FisSatirlari(null, eski, 99, "2025-12-31"));

                    // A company keeping its books in its own database, chosen in the list: the
                    // voucher is written there, with the department that database holds for it.
                    YeniDb(dbAyri, ayri);
                    // The own-database company becomes a 2025 source with SqlDatabaseName set, so
                    // it can be chosen in the source list.
                    FormHost.Sql("UPDATE Sirketler SET `Yıl` = 2025, SqlDatabaseName = @p1 WHERE SirketKodu = @p0", ayri, dbAyri);
                    FormHost.Sql("INSERT INTO Bolumler (BolumKodu, Adi, SirketKodu) VALUES ('0', 'Merkez', @p0)", ayri);
                    // The department in the configured database stays "0" while the one in the new
                    // database becomes "01"; the assertion below shows which database supplied it.
                    FormHost.SqlOn(dbAyri, "UPDATE Bolumler SET BolumKodu = '01' WHERE SirketKodu = @p0", ayri);
                    // The same accounts and movements, written inside the company's own database.
                    Hesaplar(ayri, dbAyri);
                    host.Ortak(ayri, yeni, "2026");
                    host.Click("simpleButtonMuhasebeKapanis");
                    Assert.Equal("Muhasebe Kapanış Fişi Tamamlandı.", Sonuc(host));
                    Assert.Equal("100:0/110/1,320:500/0/-1=610", FisSatirlari(dbAyri, ayri, 99, "2025-12-31"));
                    // The voucher carries "01", the department held by the company's own database.
                    Assert.Equal("01", FormHost.SqlOn(dbAyri, "SELECT BolumKodu FROM MuhasebeFisleri WHERE SirketKodu = @p0 AND Turu = 99", ayri));
                }
            }
            finally
            {
                Temizle(dbAyri, eski, yeni, ayri);
            }
        }

        [Fact]
        public void MuhasebeAcilisFisiCarriesEveryBalanceInBothVariants()
        {
            string eski = FormHost.YeniKod(), yeni = FormHost.YeniKod(), yeniAyri = FormHost.YeniKod();
            string db = "ErpDevir_" + yeniAyri;
            try
            {
                Sirket(null, eski, 2025, null);
                Sirket(null, yeni, 2026, null);
                YeniDb(db, yeniAyri);
                int[] id = Hesaplar(eski);
                foreach (int h in id)
                {
                    // The plain copy points back through DevirId.
                    FormHost.Sql("INSERT INTO MuhasebeHesapPlani (Kod, Adi, SirketKodu, DevirId) SELECT Kod, Adi, @p0, Id FROM MuhasebeHesapPlani WHERE Id = @p1", yeni, h);
                    // The own-database copy keeps the source Id, read across databases through
                    // AnaDb.
                    FormHost.SqlOn(db, "INSERT INTO MuhasebeHesapPlani (Id, Kod, Adi, SirketKodu) SELECT Id, Kod, Adi, @p0 FROM " + AnaDb + ".MuhasebeHesapPlani WHERE Id = @p1", yeniAyri, h);
                }
                // Account 102 has a balance but no copy in the plain new company.
                int banka = Ekle(null, "INSERT INTO MuhasebeHesapPlani (Kod, Adi, SirketKodu) VALUES ('102', '102', @p0)", eski);
                // Account 102 has a 70 debit but no copy in either new company.
                FormHost.Sql("INSERT INTO MuhasebeFisDetaylari (HesapId, Borc, Alacak, Turu, SirketKodu, Tarih) VALUES (@p0, 70, 0, 1, @p1, '2025-05-01')", banka, eski);
                using (FormHost host = new FormHost())
                {
                    YilsizHataVerir(host, "simpleButtonMuhasebeAcilis", eski, yeni);
                    Assert.Equal(0L, FormHost.Sql("SELECT COUNT(*) FROM MuhasebeFisleri WHERE SirketKodu = @p0", yeni));

                    host.Ortak(eski, yeni, "2026");
                    host.Click("simpleButtonMuhasebeAcilis");
                    Assert.Equal("Muhasebe Açılış Fişi Tamamlandı.", Sonuc(host));
                    // The opening voucher is type 90, dated 2026-01-01, and keeps each balance's
                    // side: 100 debit 110 with -1, 320 credit 500 with 1. The total of 610
                    // excludes 102, which is reported as an error instead.
                    Assert.Equal("100:110/0/-1,320:0/500/1=610", FisSatirlari(null, yeni, 90, "2026-01-01"));
                    Assert.Contains(host.Rapor(), l => l.StartsWith("Hata : 102 Kodlu Hesap Devredilemedi !"));

                    // Removing 102's movement leaves it with no balance, so the own-database run
                    // has nothing unmatched.
                    FormHost.Sql("DELETE FROM MuhasebeFisDetaylari WHERE HesapId = @p0", banka);
                    host.Ortak(eski, yeniAyri, "2026", db);
                    host.Click("simpleButtonMuhasebeAcilis");
                    Assert.Equal("Muhasebe Açılış Fişi Tamamlandı.", Sonuc(host));
                    Assert.Equal("100:110/0/-1,320:0/500/1=610", FisSatirlari(db, yeniAyri, 90, "2026-01-01"));
                    // No voucher lines for the own-database company may appear in the configured
                    // database.
                    Assert.Equal(0L, FormHost.Sql("SELECT COUNT(*) FROM MuhasebeFisDetaylari WHERE SirketKodu = @p0", yeniAyri));
                }
            }
            finally
            {
                Temizle(db, eski, yeni, yeniAyri);
            }
        }

        [Fact]
        public void MuhasebeAcilisFisiDbMatchesByIdOrFirstByKodWhenOptionTicked()
        {
            string eski = FormHost.YeniKod(), yeniAyri = FormHost.YeniKod();
            string db = "ErpDevir_" + yeniAyri;
            try
            {
                Sirket(null, eski, 2025, null);
                YeniDb(db, yeniAyri);
                int[] id = Hesaplar(eski);
                // In the new database account 100 kept its id under code 100.01, and a new account has code 100.
                FormHost.SqlOn(db, "INSERT INTO MuhasebeHesapPlani (Id, Kod, Adi, SirketKodu) VALUES (@p0, '100.01', 'Eski', @p2), (@p1, '320', '320', @p2)", id[0], id[1], yeniAyri);
                // A different account coded 100, with a new id, for the match-by-code run.
                FormHost.SqlOn(db, "INSERT INTO MuhasebeHesapPlani (Kod, Adi, SirketKodu) VALUES ('100', 'Yeni', @p0)", yeniAyri);
                using (FormHost host = new FormHost())
                {
                    host.Ortak(eski, yeniAyri, "2026", db);
                    // With the option unticked, the balance of 100 follows its id to 100.01.
                    host.Ui(() => host.Get<DevExpress.XtraEditors.CheckEdit>("checkEditMuhasebeAnaHesapKodIleAktar").Checked = false);
                    Tikla(host, "xtraTabPage5", "simpleButtonMuhasebeAcilis");
                    Assert.Equal("Muhasebe Açılış Fişi Tamamlandı.", Sonuc(host));
                    Assert.Equal("100.01:110/0/-1,320:0/500/1=610", FisSatirlari(db, yeniAyri, 90, "2026-01-01"));

                    // Clears the first run's vouchers so that FisSatirlari sees only the second
                    // run.
                    FormHost.SqlOn(db, "DELETE FROM MuhasebeFisDetaylari; DELETE FROM MuhasebeFisleri");
                    host.Ui(() => host.Get<DevExpress.XtraEditors.CheckEdit>("checkEditMuhasebeAnaHesapKodIleAktar").Checked = true);
                    // The ledger tab is still selected from Tikla.
                    host.Click("simpleButtonMuhasebeAcilis");
                    Assert.Equal("Muhasebe Açılış Fişi Tamamlandı.", Sonuc(host));
                    // With the option ticked, the balance of 100 goes to the account coded 100
                    // instead of 100.01.
                    Assert.Equal("100:110/0/-1,320:0/500/1=610", FisSatirlari(db, yeniAyri, 90, "2026-01-01"));
                }
            }
            finally
            {
                Temizle(db, eski, yeniAyri);
            }
        }
    }
}
