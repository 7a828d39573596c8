// Copying a company into a new code in the same database, registering the new company in the
// target database and copying the chart of accounts, run through the form.
using System;
using System.Linq;
using Xunit;

namespace Quantum_Erp_Devir.Tests
{
    /// <summary>
    /// Each test takes fresh company codes from FormHost.YeniKod, seeds rows straight into the
    /// database, drives the form through FormHost (filling the fields with Ortak, clicking buttons
    /// by control name), checks the message box, the report and the resulting rows, and removes
    /// everything under its codes in a finally block.
    /// </summary>
    public class CompanyCopyTests
    {
        // Tables the copy walks that carry the company code, and those that hang off another row.
        private static readonly string[] KodluTablolar =
        {
            "Sirketler", "Bolumler", "NumaraSablonu", "MalzemeAmbarlari", "Plasiyer", "Cariler", "CariSube", "ProjeKodlari",
            "Malzemeler", "MalzemeBarkodlari", "MalzemeResimleri", "Fiyatlar", "KasaKartlari", "Bankalar", "BankaHesaplari",
            "VisaPoslar", "OdemeTipleri", "KrediKartlari", "MasrafMerkezleri", "Makineler", "UretimReceteleri",
            "UretimReceteDetaylari", "UretimReceteAmbalaj", "UretimReceteGiderleri", "UretimReceteAsamalari",
            "UretimReceteAsamaResimleri", "Personel", "Demirbaslar", "DemirbasAmortisman", "CariGruplari", "CariAltGruplari",
            "MalzemeKategorileri", "MalzemeAltKategoriler", "MalzemeGruplari", "TasiyiciFirma", "TasiyiciPersoneller", "Rehber",
            "EfaturaMalzemeEsleme", "MuhasebeHesapPlani"
        };

        /// <summary>
        /// Appends a LAST_INSERT_ID() query to the insert so the same call returns the
        /// auto-increment key of the row just written. The tests keep that key to link child rows
        /// and to compare it later with the copies' DevirId.
        /// </summary>
        private static int Ekle(string sql, params object[] values)
        {
            return Convert.ToInt32(FormHost.Sql(sql + "; SELECT LAST_INSERT_ID()", values));
        }

        /// <summary>
        /// The table name is spliced into the SQL, so it must come from this file's own lists.
        /// COUNT(*) is converted to long, which is why the asserts compare against 1L and 0L.
        /// </summary>
        private static long Say(string tablo, string kod)
        {
            return Convert.ToInt64(FormHost.Sql("SELECT COUNT(*) FROM `" + tablo + "` WHERE SirketKodu = @p0", kod));
        }

        /// <summary>
        /// Rows in tables without a SirketKodu column are reached through their parent's key. They
        /// must be deleted before the loop at the end removes the parents; otherwise the IN
        /// subqueries would find no parent ids and the child rows would be left behind.
        /// </summary>
        private static void Temizle(params string[] kodlar)
        {
            foreach (string kod in kodlar)
            {
                FormHost.Sql("DELETE FROM CariDokumanBelge WHERE CariId IN (SELECT CariId FROM Cariler WHERE SirketKodu = @p0)", kod);
                FormHost.Sql("DELETE FROM MalzemeDokumanBelge WHERE MalzemeId IN (SELECT MalzemeId FROM Malzemeler WHERE SirketKodu = @p0)", kod);
                FormHost.Sql("DELETE FROM ProjeDokuman WHERE ProjeId IN (SELECT Id FROM ProjeKodlari WHERE SirketKodu = @p0)", kod);
                FormHost.Sql("DELETE FROM ProjeResimleri WHERE ProjeId IN (SELECT Id FROM ProjeKodlari WHERE SirketKodu = @p0)", kod);
                FormHost.Sql("DELETE FROM DemirBasOzellik WHERE DemirbasId IN (SELECT Id FROM Demirbaslar WHERE SirketKodu = @p0)", kod);
                FormHost.Sql("DELETE FROM DemirbasResimleri WHERE DemirbasId IN (SELECT Id FROM Demirbaslar WHERE SirketKodu = @p0)", kod);
                FormHost.Sql("DELETE FROM UretimReceteAsamalariDokumanBelge WHERE UretimReceteAsamaId IN (SELECT Id FROM UretimReceteAsamalari WHERE SirketKodu = @p0)", kod);
                FormHost.Sql("DELETE FROM KaliteKontrolSabitleriRecete WHERE ReceteId IN (SELECT ReceteId FROM UretimReceteleri WHERE SirketKodu = @p0)", kod);
                FormHost.Sql("DELETE FROM UretimRecetesiMasrafMerkeziBaglanti WHERE ReceteId IN (SELECT ReceteId FROM UretimReceteleri WHERE SirketKodu = @p0)", kod);
                FormHost.Sql("DELETE FROM UretimRecetesiTemelOrtakUretilecekMalzeme WHERE TemelReceteId IN (SELECT ReceteId FROM UretimReceteleri WHERE SirketKodu = @p0)", kod);
                // ReportsLayout carries the company in SirketNo rather than SirketKodu, so it is
                // deleted by that column.
                FormHost.Sql("DELETE FROM ReportsLayout WHERE SirketNo = @p0", kod);
                // This runs after the child deletes above. Empty or unused codes simply delete
                // nothing.
                foreach (string tablo in KodluTablolar)
                {
                    FormHost.Sql("DELETE FROM `" + tablo + "` WHERE SirketKodu = @p0", kod);
                }
            }
        }

        /// <summary>
        /// Seeds one source company with at least one row in each copied table, linked to one
        /// another by keys. It then checks three clicks of the copy button: an empty new code, a
        /// valid copy, and a repeat with the same codes.
        /// </summary>
        [Fact]
        public void SirketKopyalaCopiesMasterDataLinkedByDevirIdAndRefusesUsedOrEmptyCode()
        {
            string eski = FormHost.YeniKod();
            string yeni = FormHost.YeniKod();
            // The finally block cleans up under both codes even when an assertion fails midway.
            try
            {
                Ekle("INSERT INTO Sirketler (SirketKodu, Adi, `Yıl`) VALUES (@p0, 'Kaynak', 2025)", eski);
                // Ambar, plasiyer, cari and the other keys kept here are the source ids that the
                // DevirId checks further down expect to find on the copies.
                int ambar = Ekle("INSERT INTO MalzemeAmbarlari (AmbarKodu, SirketKodu) VALUES ('A1', @p0)", eski);
                int plasiyer = Ekle("INSERT INTO Plasiyer (SirketKodu) VALUES (@p0)", eski);
                int cari = Ekle("INSERT INTO Cariler (PlasiyerId, SirketKodu) VALUES (@p1, @p0)", eski, plasiyer);
                Ekle("INSERT INTO CariDokumanBelge (CariId) VALUES (@p0)", cari);
                Ekle("INSERT INTO CariSube (CariId, SirketKodu) VALUES (@p1, @p0)", eski, cari);
                int proje = Ekle("INSERT INTO ProjeKodlari (SirketKodu) VALUES (@p0)", eski);
                Ekle("INSERT INTO ProjeDokuman (ProjeId) VALUES (@p0)", proje);
                Ekle("INSERT INTO ProjeResimleri (ProjeId) VALUES (@p0)", proje);
                // A second material named 'SINIF' serves as the class of 'M1' through
                // MalzemeSinifId. This lets the test check that a reference between two rows of
                // the same table is moved to the copy.
                int sinif = Ekle("INSERT INTO Malzemeler (Kodu, SirketKodu) VALUES ('SINIF', @p0)", eski);
                int malzeme = Ekle("INSERT INTO Malzemeler (Kodu, MalzemeSinifId, SirketKodu) VALUES ('M1', @p1, @p0)", eski, sinif);
                Ekle("INSERT INTO MalzemeDokumanBelge (MalzemeId) VALUES (@p0)", malzeme);
                Ekle("INSERT INTO MalzemeBarkodlari (Barkod, MalzemeId, SirketKodu) VALUES ('869', @p1, @p0)", eski, malzeme);
                Ekle("INSERT INTO MalzemeResimleri (MalzemeId, SirketKodu) VALUES (@p1, @p0)", eski, malzeme);
                Ekle("INSERT INTO Fiyatlar (MalzemeId, SirketKodu) VALUES (@p1, @p0)", eski, malzeme);
                Ekle("INSERT INTO KasaKartlari (SirketKodu) VALUES (@p0)", eski);
                int banka = Ekle("INSERT INTO Bankalar (SirketKodu) VALUES (@p0)", eski);
                int hesap = Ekle("INSERT INTO BankaHesaplari (BankaId, SirketKodu) VALUES (@p1, @p0)", eski, banka);
                Ekle("INSERT INTO VisaPoslar (BankaHesapId, SirketKodu) VALUES (@p1, @p0)", eski, hesap);
                Ekle("INSERT INTO KrediKartlari (BankaHesapId, SirketKodu) VALUES (@p1, @p0)", eski, hesap);
                Ekle("INSERT INTO OdemeTipleri (SirketKodu) VALUES (@p0)", eski);
                int masraf = Ekle("INSERT INTO MasrafMerkezleri (SirketKodu) VALUES (@p0)", eski);
                int makine = Ekle("INSERT INTO Makineler (SirketKodu) VALUES (@p0)", eski);
                int recete = Ekle("INSERT INTO UretimReceteleri (MalzemeId, SirketKodu) VALUES (@p1, @p0)", eski, malzeme);
                Ekle("INSERT INTO UretimReceteDetaylari (MalzemeId, ReceteId, SirketKodu) VALUES (@p1, @p2, @p0)", eski, malzeme, recete);
                int asama = Ekle("INSERT INTO UretimReceteAsamalari (MakineId, ReceteId, SirketKodu) VALUES (@p1, @p2, @p0)", eski, makine, recete);
                Ekle("INSERT INTO UretimReceteAsamalariDokumanBelge (UretimReceteAsamaId) VALUES (@p0)", asama);
                Ekle("INSERT INTO UretimReceteAsamaResimleri (UretimReceteAsamaId, SirketKodu) VALUES (@p1, @p0)", eski, asama);
                Ekle("INSERT INTO UretimReceteAmbalaj (MalzemeId, ReceteId, SirketKodu) VALUES (@p1, @p2, @p0)", eski, malzeme, recete);
                Ekle("INSERT INTO UretimReceteGiderleri (MalzemeId, ReceteId, SirketKodu) VALUES (@p1, @p2, @p0)", eski, malzeme, recete);
                // This and the next two tables have no SirketKodu. They hang only off the recipe,
                // cost centre, material and warehouse keys, so they can only be copied by
                // following those keys.
                Ekle("INSERT INTO KaliteKontrolSabitleriRecete (Kriter, ReceteId) VALUES ('pH', @p0)", recete);
                Ekle("INSERT INTO UretimRecetesiMasrafMerkeziBaglanti (MasrafMerkeziId, ReceteId) VALUES (@p0, @p1)", masraf, recete);
                Ekle("INSERT INTO UretimRecetesiTemelOrtakUretilecekMalzeme (TemelReceteId, UretilecekUrunId, UretimAmbarId) VALUES (@p0, @p1, @p2)", recete, malzeme, ambar);
                int personel = Ekle("INSERT INTO Personel (Adi, SirketKodu) VALUES ('Ali', @p0)", eski);
                Ekle("INSERT INTO ReportsLayout (SirketNo) VALUES (@p0)", eski);
                int demirbas = Ekle("INSERT INTO Demirbaslar (SirketKodu) VALUES (@p0)", eski);
                Ekle("INSERT INTO DemirBasOzellik (DemirbasId, Ozellik) VALUES (@p0, 'Renk')", demirbas);
                Ekle("INSERT INTO DemirbasResimleri (DemirbasId) VALUES (@p0)", demirbas);
                Ekle("INSERT INTO DemirbasAmortisman (DemirBasId, SirketKodu) VALUES (@p1, @p0)", eski, demirbas);
                // These tables need nothing but a company code to hold a row.
                foreach (string tablo in new[] { "CariGruplari", "CariAltGruplari", "MalzemeKategorileri", "MalzemeAltKategoriler", "MalzemeGruplari", "TasiyiciFirma", "TasiyiciPersoneller", "Rehber" })
                {
                    Ekle("INSERT INTO `" + tablo + "` (SirketKodu) VALUES (@p0)", eski);
                }
                Ekle("INSERT INTO EfaturaMalzemeEsleme (CariId, MalzemeId, SirketKodu) VALUES (@p1, @p2, @p0)", eski, cari, malzeme);

                using (FormHost host = new FormHost())
                {
                    // With an empty new code the copy is refused. The next assert checks that no
                    // company row with an empty code was written.
                    host.Ortak(eski, "", "2026");
                    host.Click("simpleButtonSirketKopyala");
                    Assert.Equal("Yeni Şirketi Dönemini Seçiniz!", host.Mesaj());
                    Assert.Equal(0L, Convert.ToInt64(FormHost.Sql("SELECT COUNT(*) FROM Sirketler WHERE SirketKodu = ''")));

                    // Same source with a real new code and period 2026: the copy completes, and
                    // the report gets its closing line.
                    host.Ortak(eski, yeni, "2026");
                    host.Click("simpleButtonSirketKopyala");
                    Assert.Equal("Devir Tamamlandı.", host.Mesaj());
                    Assert.Contains("Şirket Kopyalama Tamamlandı...", host.Rapor());

                    // Clicking again with the same codes is refused because the new code now
                    // exists.
                    host.Click("simpleButtonSirketKopyala");
                    Assert.Equal("Yeni Şirketi Numarası Kullanılmış Veya Zaten Yeni Şirket Kopyalanmış!", host.Mesaj());
                }

                // The new company takes its year from the form (2026), not from the source row
                // (2025).
                Assert.Equal(1L, Say("Sirketler", yeni));
                Assert.Equal(2026, Convert.ToInt32(FormHost.Sql("SELECT `Yıl` FROM Sirketler WHERE SirketKodu = @p0", yeni)));
                // The source has no Bolumler or NumaraSablonu rows, yet the new company gets a
                // 'Merkez' department with BolumKodu '0' and at least one number template.
                Assert.Equal("Merkez", FormHost.Sql("SELECT Adi FROM Bolumler WHERE SirketKodu = @p0 AND BolumKodu = '0'", yeni));
                Assert.True(Say("NumaraSablonu", yeni) > 0);
                // Sirketler, Bolumler and NumaraSablonu are checked separately above.
                // MuhasebeHesapPlani is not compared here, since the chart of accounts has its own
                // button, tested last. Every other listed table must hold as many rows under the
                // new code as under the old.
                foreach (string tablo in KodluTablolar.Where(t => t != "Sirketler" && t != "Bolumler" && t != "NumaraSablonu" && t != "MuhasebeHesapPlani"))
                {
                    // The table name is the failure message, so a failing count names its table.
                    Assert.True(Say(tablo, eski) == Say(tablo, yeni), tablo);
                }
                // Each row with a DevirId points at its source row.
                Func<string, string, int, object> devir = (tablo, anahtar, kaynak) =>
                    FormHost.Sql("SELECT y.DevirId FROM `" + tablo + "` y JOIN `" + tablo + "` k ON k.`" + anahtar + "` = y.DevirId WHERE y.SirketKodu = @p0 AND k.SirketKodu = @p1 AND k.`" + anahtar + "` = @p2", yeni, eski, kaynak);
                // devir joins each copied row's DevirId back to the source row's key and returns
                // that DevirId. A match means the copy was made from exactly that source row; the
                // key column name differs from table to table (ID, Id, CariId, ...).
                Assert.Equal(ambar, devir("MalzemeAmbarlari", "ID", ambar));
                Assert.Equal(cari, devir("Cariler", "CariId", cari));
                Assert.Equal(malzeme, devir("Malzemeler", "MalzemeId", malzeme));
                Assert.Equal(banka, devir("Bankalar", "ID", banka));
                Assert.Equal(hesap, devir("BankaHesaplari", "ID", hesap));
                Assert.Equal(personel, devir("Personel", "PersonelId", personel));
                Assert.Equal(recete, devir("UretimReceteleri", "ReceteId", recete));
                Assert.Equal(demirbas, devir("Demirbaslar", "Id", demirbas));
                Assert.Equal(plasiyer, devir("Plasiyer", "PlasiyerId", plasiyer));
                Assert.Equal(masraf, devir("MasrafMerkezleri", "Id", masraf));
                Assert.Equal(makine, devir("Makineler", "Id", makine));
                Assert.Equal(asama, devir("UretimReceteAsamalari", "Id", asama));
                // ProjeKodlari is read through its own `Devirıd` column rather than through the
                // devir helper.
                Assert.Equal(proje, FormHost.Sql("SELECT `Devirıd` FROM ProjeKodlari WHERE SirketKodu = @p0", yeni));
                // References follow the copies.
                int yeniCari = Convert.ToInt32(FormHost.Sql("SELECT CariId FROM Cariler WHERE SirketKodu = @p0", yeni));
                // The new company holds two materials ('SINIF' and 'M1'), so the copy of M1 is
                // picked by its DevirId rather than by company code alone.
                int yeniMalzeme = Convert.ToInt32(FormHost.Sql("SELECT MalzemeId FROM Malzemeler WHERE SirketKodu = @p0 AND DevirId = @p1", yeni, malzeme));
                // The copied customer must point at the copied salesperson, not at the source one.
                Assert.Equal(FormHost.Sql("SELECT PlasiyerId FROM Plasiyer WHERE SirketKodu = @p0", yeni), FormHost.Sql("SELECT PlasiyerId FROM Cariler WHERE CariId = @p0", yeniCari));
                // Document rows have no company code. Exactly one under the new customer's id
                // means they were copied along with their parent.
                Assert.Equal(1L, Convert.ToInt64(FormHost.Sql("SELECT COUNT(*) FROM CariDokumanBelge WHERE CariId = @p0", yeniCari)));
                Assert.Equal(1L, Convert.ToInt64(FormHost.Sql("SELECT COUNT(*) FROM MalzemeDokumanBelge WHERE MalzemeId = @p0", yeniMalzeme)));
                // The copied M1's class id must equal the key of the copied 'SINIF' row.
                Assert.Equal(FormHost.Sql("SELECT MalzemeId FROM Malzemeler WHERE SirketKodu = @p0 AND DevirId = @p1", yeni, sinif), FormHost.Sql("SELECT MalzemeSinifId FROM Malzemeler WHERE MalzemeId = @p0", yeniMalzeme));
                Assert.Equal(yeniMalzeme, FormHost.Sql("SELECT MalzemeId FROM MalzemeBarkodlari WHERE SirketKodu = @p0", yeni));
                // Both BankaHesaplari and VisaPoslar hold one row under the new code, so the POS
                // row must carry the new bank account's ID.
                Assert.Equal(FormHost.Sql("SELECT ID FROM BankaHesaplari WHERE SirketKodu = @p0", yeni), FormHost.Sql("SELECT BankaHesapId FROM VisaPoslar WHERE SirketKodu = @p0", yeni));
                Assert.Equal(yeniCari, FormHost.Sql("SELECT CariId FROM EfaturaMalzemeEsleme WHERE SirketKodu = @p0", yeni));
                Assert.Equal(1L, Convert.ToInt64(FormHost.Sql("SELECT COUNT(*) FROM ReportsLayout WHERE SirketNo = @p0", yeni)));
                int yeniRecete = Convert.ToInt32(FormHost.Sql("SELECT ReceteId FROM UretimReceteleri WHERE SirketKodu = @p0", yeni));
                // The recipe-side link tables must point at the copied cost centre, material and
                // warehouse. The quality criterion 'pH' travels with the recipe.
                Assert.Equal(FormHost.Sql("SELECT Id FROM MasrafMerkezleri WHERE SirketKodu = @p0", yeni), FormHost.Sql("SELECT MasrafMerkeziId FROM UretimRecetesiMasrafMerkeziBaglanti WHERE ReceteId = @p0", yeniRecete));
                Assert.Equal("pH", FormHost.Sql("SELECT Kriter FROM KaliteKontrolSabitleriRecete WHERE ReceteId = @p0", yeniRecete));
                Assert.Equal(yeniMalzeme, FormHost.Sql("SELECT UretilecekUrunId FROM UretimRecetesiTemelOrtakUretilecekMalzeme WHERE TemelReceteId = @p0", yeniRecete));
                Assert.Equal(FormHost.Sql("SELECT ID FROM MalzemeAmbarlari WHERE SirketKodu = @p0", yeni), FormHost.Sql("SELECT UretimAmbarId FROM UretimRecetesiTemelOrtakUretilecekMalzeme WHERE TemelReceteId = @p0", yeniRecete));
                // Counted through a join with the copied parent, since these child tables carry no
                // company code of their own.
                Assert.Equal(1L, Convert.ToInt64(FormHost.Sql("SELECT COUNT(*) FROM UretimReceteAsamalariDokumanBelge d JOIN UretimReceteAsamalari a ON a.Id = d.UretimReceteAsamaId WHERE a.SirketKodu = @p0", yeni)));
                Assert.Equal(1L, Convert.ToInt64(FormHost.Sql("SELECT COUNT(*) FROM DemirBasOzellik o JOIN Demirbaslar d ON d.Id = o.DemirbasId WHERE d.SirketKodu = @p0", yeni)));
            }
            finally
            {
                // Removes both companies' rows, including anything the copy created.
                Temizle(eski, yeni);
            }
        }

        /// <summary>
        /// Registers the new company in a separate target database and in the main one, each with a
        /// 'Merkez' department. A second run with the same code is refused, and a target that has
        /// no Bolumler table must surface the error.
        /// </summary>
        [Fact]
        public void SirketDbOlusturRegistersCompanyAndMerkezInTargetAndMainDatabase()
        {
            string eski = FormHost.YeniKod();
            string yeni = FormHost.YeniKod();
            // The target database is named after the new code, so its name does not collide with
            // other tests.
            string hedef = "ErpDevir_" + yeni;
            // A third code whose target database is built without a Bolumler table.
            string bolumsuz = FormHost.YeniKod();
            string bolumsuzDb = "ErpDevir_" + bolumsuz;
            try
            {
                Ekle("INSERT INTO Sirketler (SirketKodu, Adi, `Yıl`, Tel) VALUES (@p0, 'Kaynak', 2025, '555')", eski);
                // The target only needs the tables the step writes to. CREATE TABLE ... LIKE
                // copies their structure from the main database without any rows.
                FormHost.Sql("CREATE DATABASE `" + hedef + "`");
                foreach (string tablo in new[] { "Sirketler", "Bolumler", "Malzemeler" })
                {
                    FormHost.Sql("CREATE TABLE `" + hedef + "`.`" + tablo + "` LIKE `" + tablo + "`");
                }
                using (FormHost host = new FormHost())
                {
                    // The fourth argument names the target database the company is registered in.
                    host.Ortak(eski, yeni, "2026", hedef);
                    host.Click("simpleButtonAracOlustur");
                    host.Ui(() => { });
                    Assert.Contains("Yeni Bölüm Açıldı (Hedef Database)", host.Rapor());
                    Assert.Contains("Yeni Bölüm Açıldı (Sistem Database)", host.Rapor());

                    // The same code is now present in the target, so the button refuses it and
                    // names the code.
                    host.Click("simpleButtonAracOlustur");
                    Assert.Equal("Yeni Şirket Numarası hedef veritabanında zaten kullanılıyor: " + yeni, host.Mesaj());

                    // A department that cannot be written after the company was is not passed over
                    // in silence.
                    FormHost.Sql("CREATE DATABASE `" + bolumsuzDb + "`");
                    // Bolumler is left out here, so the company row can be written but its
                    // department cannot. The MySQL "doesn't exist" text is then expected in a
                    // message.
                    foreach (string tablo in new[] { "Sirketler", "Malzemeler" })
                    {
                        FormHost.Sql("CREATE TABLE `" + bolumsuzDb + "`.`" + tablo + "` LIKE `" + tablo + "`");
                    }
                    host.Ortak(eski, bolumsuz, "2026", bolumsuzDb);
                    host.Click("simpleButtonAracOlustur");
                    Assert.Contains("Bolumler' doesn't exist", host.Mesaj(1, 30));
                }
                // Both the target and the main ErpDevir database must hold the new company: name
                // and phone copied from the source, year 2026 from the form, DatabaseAyri = 1 and
                // DatabaseAdi set to the target.
                foreach (string db in new[] { hedef, "ErpDevir" })
                {
                    Assert.Equal(1L, Convert.ToInt64(FormHost.SqlOn(db, "SELECT COUNT(*) FROM Sirketler WHERE SirketKodu = @p0 AND Adi = 'Kaynak' AND Tel = '555' AND `Yıl` = 2026 AND DatabaseAyri = 1 AND DatabaseAdi = @p1", yeni, hedef)));
                    Assert.Equal(1L, Convert.ToInt64(FormHost.SqlOn(db, "SELECT COUNT(*) FROM Bolumler WHERE SirketKodu = @p0 AND BolumKodu = '0' AND Adi = 'Merkez'", yeni)));
                }
            }
            finally
            {
                // The databases are dropped even on failure. Temizle then removes rows under all
                // three codes in the main database.
                FormHost.Sql("DROP DATABASE IF EXISTS `" + hedef + "`");
                FormHost.Sql("DROP DATABASE IF EXISTS `" + bolumsuzDb + "`");
                Temizle(eski, yeni, bolumsuz);
            }
        }

        [Fact]
        public void SirketDbOlusturAfterACopyInTheSameSessionStillAddsMerkez()
        {
            // "Şirket Db Oluştur." runs on the UI thread; once the copy worker has run, reporting
            // progress on that worker throws and used to leave the company without its department.
            string eski = FormHost.YeniKod();
            // One code is used for the preceding copy and another for the company registered
            // afterwards, so the two steps do not refuse each other's code.
            string kopya = FormHost.YeniKod();
            string yeni = FormHost.YeniKod();
            try
            {
                Ekle("INSERT INTO Sirketler (SirketKodu, Adi, `Yıl`) VALUES (@p0, 'Kaynak', 2025)", eski);
                using (FormHost host = new FormHost())
                {
                    // With no target database given, the copy runs inside the same database and
                    // completes before the second step starts.
                    host.Ortak(eski, kopya, "2026");
                    host.Click("simpleButtonSirketKopyala");
                    Assert.Equal("Devir Tamamlandı.", host.Mesaj());

                    // The registration step runs in the same session, after the copy worker has
                    // finished.
                    host.Ortak(eski, yeni, "2026");
                    host.Click("simpleButtonAracOlustur");
                    host.Ui(() => { });
                    Assert.Contains("Yeni Bölüm Açıldı (Hedef Database)", host.Rapor());
                }
                // The company and its 'Merkez' department must both exist, showing the department
                // write was not lost after the copy.
                Assert.Equal(1L, Say("Sirketler", yeni));
                Assert.Equal("Merkez", FormHost.Sql("SELECT Adi FROM Bolumler WHERE SirketKodu = @p0 AND BolumKodu = '0'", yeni));
            }
            finally
            {
                Temizle(eski, kopya, yeni);
            }
        }

        /// <summary>
        /// Copies the two-row chart of accounts to the new code through its own button. An empty
        /// new code must be refused first.
        /// </summary>
        [Fact]
        public void HesapPlaniAktarCopiesChartOfAccountsToNewCode()
        {
            string eski = FormHost.YeniKod();
            string yeni = FormHost.YeniKod();
            try
            {
                Ekle("INSERT INTO Sirketler (SirketKodu, Adi, `Yıl`) VALUES (@p0, 'Kaynak', 2025)", eski);
                // Two accounts, '100' and '102'. Their keys are what the copies' DevirId must
                // equal at the end.
                int kasa = Ekle("INSERT INTO MuhasebeHesapPlani (Kod, Adi, SirketKodu) VALUES ('100', 'Kasa', @p0)", eski);
                int banka = Ekle("INSERT INTO MuhasebeHesapPlani (Kod, Adi, SirketKodu) VALUES ('102', 'Bankalar', @p0)", eski);
                using (FormHost host = new FormHost())
                {
                    // The button sits on tab page xtraTabPage5, which is selected first. The
                    // change goes through host.Ui because WinForms controls must be touched on the
                    // thread that created them.
                    host.Ui(() => host.Get<DevExpress.XtraTab.XtraTabControl>("xtraTabControl1").SelectedTabPage = host.Get<DevExpress.XtraTab.XtraTabPage>("xtraTabPage5"));
                    host.Ortak(eski, "", "2026");
                    host.Click("simpleButtonHesapPlaniAktar");
                    Assert.Equal("Yeni Şirketi Dönemini Seçiniz!", host.Mesaj());
                    // The refusal must leave no chart rows under the empty code.
                    Assert.Equal(0L, Say("MuhasebeHesapPlani", ""));

                    host.Ortak(eski, yeni, "2026");
                    host.Click("simpleButtonHesapPlaniAktar");
                    Assert.Equal("Muhasebe Hesap Kartı Devri Tamamlandı.", host.Mesaj());
                    // The report line carries the count of copied cards, here 2 for the two seeded
                    // accounts.
                    Assert.Contains("Muhasebe Hesap Plani Kayıtları Ekleniyor...2 Adet Muhasebe Hesap Planı Kartı Eklendi.", host.Rapor());
                }
                // The source keeps both of its accounts after the copy.
                Assert.Equal(2L, Say("MuhasebeHesapPlani", eski));
                // Each copy keeps its Kod and Adi, and its DevirId holds the key of the source
                // account it came from.
                Assert.Equal(kasa, FormHost.Sql("SELECT DevirId FROM MuhasebeHesapPlani WHERE SirketKodu = @p0 AND Kod = '100' AND Adi = 'Kasa'", yeni));
                Assert.Equal(banka, FormHost.Sql("SELECT DevirId FROM MuhasebeHesapPlani WHERE SirketKodu = @p0 AND Kod = '102' AND Adi = 'Bankalar'", yeni));
            }
            finally
            {
                // Removes both codes' chart rows along with their companies.
                Temizle(eski, yeni);
            }
        }
    }
}
