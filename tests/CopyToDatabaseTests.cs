// A company copied into a database of its own, run from the form's own buttons.
// "Şirket Kopyala Yeni Şirket Aç" (box ticked, new name) backs ErpDevir up, restores it as
// a new database, cleans it and renames the company; "Devam Et" does the cleaning on a database that
// already exists; "Elle Yedek Dön. Db Temizle Hareket Sil" does it by hand
// after "Sil". Each test writes two companies with movements on both sides of 1 January of the
// entered year, and removes its rows, the databases it made and the backup file afterwards.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using ErpEntityLibrary;
using Xunit;

namespace Quantum_Erp_Devir.Tests
{
    public class CopyToDatabaseTests : IDisposable
    {
        private const string Yil = "2025";
        private readonly string eski = FormHost.YeniKod();
        private readonly string diger = FormHost.YeniKod();
        private readonly string yeni = FormHost.YeniKod();
        private readonly string yeniDb = "ErpDevirT" + Guid.NewGuid().ToString("N").Substring(0, 10);

        public CopyToDatabaseTests()
        {
            Baglanti.ConnectionAdi = Baglanti.VarsayilanConnectionAdi;
            foreach (string kod in new[] { eski, diger })
            {
                FormHost.Sql("INSERT INTO Sirketler (SirketKodu, Adi, `Yıl`, Tel) VALUES (@p0, @p1, 2024, '555');"
                    + "INSERT INTO Bolumler (SirketKodu, BolumKodu, Adi, Aciklama) VALUES (@p0, '0', 'Merkez', 'Merkez');", kod, "Şirket " + kod);
            }
        }

        public void Dispose()
        {
            Baglanti.ConnectionAdi = Baglanti.VarsayilanConnectionAdi;
            foreach (string tablo in new[] { "Sirketler", "Bolumler", "Cariler", "CariHareketleri", "BankaHareketleri", "MuhasebeFisleri" })
            {
                FormHost.Sql("DELETE FROM " + tablo + " WHERE SirketKodu IN (@p0, @p1, @p2)", eski, diger, yeni);
            }
            FormHost.Sql("DROP DATABASE IF EXISTS `" + yeniDb + "`");
        }

        /// <summary>Movements of both companies dated 31 December before the year and 2 January of it, and a customer of each.</summary>
        private void HareketleriYaz(string database)
        {
            foreach (string kod in new[] { eski, diger })
            {
                FormHost.SqlOn(database,
                    "INSERT INTO Cariler (SirketKodu) VALUES (@p0);"
                    + "INSERT INTO CariHareketleri (SirketKodu, Tarih, Borc, Aciklama) VALUES (@p0, '2024-12-31 15:00', 10, 'eski'), (@p0, '2025-01-02', 20, 'yeni');"
                    + "INSERT INTO BankaHareketleri (SirketKodu, Tarih, Tutar, Aciklama) VALUES (@p0, '2024-12-31', 30, 'eski'), (@p0, '2025-01-02', 40, 'yeni');"
                    + "INSERT INTO MuhasebeFisleri (SirketKodu, Tarih, Tutar, Aciklama) VALUES (@p0, '2024-12-31', 50, 'eski'), (@p0, '2025-01-01', 60, 'yeni');", kod);
            }
        }

        /// <summary>A database with every table of ErpDevir, empty, plus the two companies and their movements.</summary>
        private void MevcutDatabaseYap()
        {
            FormHost.Sql("CREATE DATABASE `" + yeniDb + "` CHARACTER SET utf8mb4 COLLATE utf8mb4_turkish_ci");
            string tablolar = (string)FormHost.Sql("SELECT GROUP_CONCAT(TABLE_NAME SEPARATOR ',') FROM information_schema.TABLES WHERE TABLE_SCHEMA = 'ErpDevir' AND TABLE_TYPE = 'BASE TABLE'");
            foreach (string tablo in tablolar.Split(','))
            {
                FormHost.Sql("CREATE TABLE `" + yeniDb + "`.`" + tablo + "` LIKE `ErpDevir`.`" + tablo + "`");
            }
            FormHost.SqlOn(yeniDb, "INSERT INTO Sirketler (SirketKodu, Adi, `Yıl`) VALUES (@p0, 'a', 2024), (@p1, 'b', 2024);"
                + "INSERT INTO Bolumler (SirketKodu, BolumKodu, Adi) VALUES (@p0, '0', 'Merkez'), (@p1, '0', 'Merkez');", eski, diger);
            HareketleriYaz(yeniDb);
        }

        private long Say(string database, string sql, params object[] values)
        {
            return Convert.ToInt64(FormHost.SqlOn(database, sql, values));
        }

        /// <summary>
        /// The cleaned database holds only this year's movements, all under the new code; the other
        /// company and the old code are gone; the new company and its "Merkez" department are
        /// registered in both databases, and a context opened under the new company's
        /// DatabaseAdi reaches the new database.
        /// </summary>
        private void TemizlenmisVeKayitli()
        {
            foreach (string tablo in new[] { "CariHareketleri", "BankaHareketleri", "MuhasebeFisleri" })
            {
                Assert.Equal(0, Say(yeniDb, "SELECT COUNT(*) FROM " + tablo + " WHERE Tarih < '2025-01-01'"));
                Assert.Equal(0, Say(yeniDb, "SELECT COUNT(*) FROM " + tablo + " WHERE SirketKodu IN (@p0, @p1)", eski, diger));
                Assert.Equal(1, Say(yeniDb, "SELECT COUNT(*) FROM " + tablo + " WHERE SirketKodu = @p0 AND Aciklama = 'yeni'", yeni));
            }
            Assert.Equal(1, Say(yeniDb, "SELECT COUNT(*) FROM Cariler WHERE SirketKodu = @p0", yeni));
            Assert.Equal(0, Say(yeniDb, "SELECT COUNT(*) FROM Cariler WHERE SirketKodu IN (@p0, @p1)", eski, diger));
            Assert.Equal(0, Say(yeniDb, "SELECT COUNT(*) FROM Bolumler WHERE SirketKodu IN (@p0, @p1)", eski, diger));

            foreach (string database in new[] { yeniDb, "ErpDevir" })
            {
                Assert.Equal(1, Say(database, "SELECT COUNT(*) FROM Sirketler WHERE SirketKodu = @p0 AND DatabaseAyri = 1 AND DatabaseAdi = @p1 AND SqlDatabaseName = @p1 AND `Yıl` = 2025", yeni, yeniDb));
            }
            // In the new database the source company's renamed "Merkez" sits beside the one added.
            Assert.True(Say(yeniDb, "SELECT COUNT(*) FROM Bolumler WHERE SirketKodu = @p0 AND BolumKodu = '0' AND Adi = 'Merkez'", yeni) >= 1);
            Assert.Equal(1, Say(null, "SELECT COUNT(*) FROM Bolumler WHERE SirketKodu = @p0 AND BolumKodu = '0' AND Adi = 'Merkez'", yeni));
            Assert.Equal(1, Say(yeniDb, "SELECT COUNT(*) FROM Sirketler"));
            Assert.Equal("555", FormHost.Sql("SELECT Tel FROM Sirketler WHERE SirketKodu = @p0", yeni));
            // The source company is left as it was.
            Assert.Equal(1, Say("ErpDevir", "SELECT COUNT(*) FROM Sirketler WHERE SirketKodu = @p0 AND DatabaseAyri IS NULL", eski));

            // The new company's contexts: the form's steps set Baglanti.ConnectionAdi to its DatabaseAdi.
            using (Erp_EntitiyEntities sistem = new Erp_EntitiyEntities())
            {
                Sirketler sirket = sistem.Sirketler.Single(s => s.SirketKodu == yeni);
                Baglanti.ConnectionAdi = sirket.DatabaseAdi;
            }
            try
            {
                using (Erp_EntitiyEntities db = new Erp_EntitiyEntities())
                {
                    Assert.Equal(new[] { yeni }, db.Sirketler.Select(s => s.SirketKodu).ToArray());
                    Assert.Equal(20m, db.CariHareketleri.Where(h => h.SirketKodu == yeni).Sum(h => h.Borc));
                }
            }
            finally
            {
                Baglanti.ConnectionAdi = Baglanti.VarsayilanConnectionAdi;
            }
        }

        /// <summary>The offered SHRINK: "Evet" runs it, logs the size and ends with the success box.</summary>
        private static void ShrinkEvet(FormHost host)
        {
            string soru;
            try
            {
                soru = host.Mesaj(1, 600);
            }
            catch (TimeoutException)
            {
                string formlar = "";
                host.Ui(() => formlar = string.Join(" | ", System.Windows.Forms.Application.OpenForms.Cast<System.Windows.Forms.Form>()
                    .Select(f => f.GetType().Name + ":" + f.Text + ":" + string.Join(";", f.Controls.Cast<System.Windows.Forms.Control>().Select(c => c.Text)))));
                throw new TimeoutException("No message box appeared. Forms: " + formlar + "\nRapor:\n" + string.Join("\n", host.Rapor().Skip(3)));
            }
            Assert.Contains("SHRINK", soru);
            Assert.Equal("Database SHRINK işlemi başarıyla tamamlandı!", host.Mesaj(1));
            List<string> rapor = host.Rapor();
            Assert.Contains(rapor, s => s.StartsWith("Yeni database boyutu: ") && s.EndsWith(" MB"));
            Assert.DoesNotContain(rapor, s => s.StartsWith("HATA") || s.Contains("hata"));
        }

        [Fact]
        public void CopiesIntoANewDatabase()
        {
            HareketleriYaz(null);
            string yedek = null;
            string klasor = Path.GetDirectoryName(typeof(FormDevir).Assembly.Location);
            string config = Path.Combine(klasor, "Quantum_Erp_Devir.exe.config");
            byte[] eskiConfig = File.ReadAllBytes(config);
            try
            {
                using (FormHost host = new FormHost())
                {
                    host.Ortak(eski, yeni, Yil, yeniDb);
                    host.Click("simpleButtonSirketKopyala");
                    ShrinkEvet(host);
                    List<string> rapor = host.Rapor();
                    yedek = rapor.Where(s => s.StartsWith("Dosya: ")).Select(s => s.Substring(7)).Single();
                    Assert.Contains("Yeni Şirket Açıldı (Hedef Database)", rapor);
                    Assert.Contains("Yeni Şirket Açıldı (Sistem Database)", rapor);
                    Assert.True(host.Get<System.Windows.Forms.Control>("simpleButtonSirketKopyala").Enabled);
                }
                // The backup is written under the program's DevirDatabase folder, and the target
                // entry is added to the program's config (Quantum_Erp_Devir.exe.Config).
                Assert.Equal(Path.Combine(klasor, "DevirDatabase"), Path.GetDirectoryName(yedek));
                Assert.True(File.Exists(yedek));
                Assert.Contains("initial catalog=" + yeniDb + ";", System.Xml.Linq.XDocument.Load(config).Descendants("add")
                    .Single(a => (string)a.Attribute("name") == "Erp_EntitiyEntitiesTarget").Attribute("connectionString").Value);
                TemizlenmisVeKayitli();
                // The source database keeps last year's movements of both companies.
                Assert.Equal(2, Say(null, "SELECT COUNT(*) FROM CariHareketleri WHERE SirketKodu IN (@p0, @p1) AND Tarih < '2025-01-01'", eski, diger));
            }
            finally
            {
                File.WriteAllBytes(config, eskiConfig);
                if (yedek != null)
                {
                    File.Delete(yedek);
                }
            }
        }

        /// <summary>A name the server refuses: the restore fails, and nothing is cleaned or registered after it.</summary>
        [Fact]
        public void CopyIntoANewDatabaseStopsAtAFailedRestore()
        {
            string yedek = null;
            try
            {
                using (FormHost host = new FormHost())
                {
                    host.Ortak(eski, yeni, Yil, yeniDb + " ");
                    host.Click("simpleButtonSirketKopyala");
                    Assert.Contains("Incorrect database name", host.Mesaj(1, 600));
                    Assert.Throws<TimeoutException>(() => host.Mesaj(1, 15));
                    List<string> rapor = host.Rapor();
                    yedek = rapor.Where(s => s.StartsWith("Dosya: ")).Select(s => s.Substring(7)).Single();
                    Assert.DoesNotContain("Delete işlemleri başlatılıyor...", rapor);
                    Assert.True(host.Get<System.Windows.Forms.Control>("simpleButtonSirketKopyala").Enabled);
                }
                Assert.Equal(0, Say(null, "SELECT COUNT(*) FROM Sirketler WHERE SirketKodu = @p0", yeni));
            }
            finally
            {
                if (yedek != null)
                {
                    File.Delete(yedek);
                }
            }
        }

        /// <summary>Row counts of the prepared database, to show that a cancelled run changed nothing.</summary>
        private string Durum()
        {
            return string.Join(",", new[] { "Sirketler", "Bolumler", "Cariler", "CariHareketleri", "BankaHareketleri", "MuhasebeFisleri" }
                .Select(t => t + "=" + Say(yeniDb, "SELECT COUNT(*) FROM " + t) + "/" + Say(yeniDb, "SELECT COUNT(*) FROM " + t + " WHERE SirketKodu = @p0", eski)))
                + ";sistem=" + Say(null, "SELECT COUNT(*) FROM Sirketler WHERE SirketKodu = @p0", yeni);
        }

        [Fact]
        public void CleansADatabaseThatAlreadyExistsAfterDevamEt()
        {
            MevcutDatabaseYap();
            string once = Durum();
            using (FormHost host = new FormHost())
            {
                host.Ortak(eski, yeni, Yil, yeniDb);

                host.Click("simpleButtonSirketKopyala");
                Assert.Contains("database'i zaten mevcut", host.Mesaj(2));
                host.Ui(() => { });
                Assert.True(host.Get<System.Windows.Forms.Control>("simpleButtonSirketKopyala").Enabled);
                Assert.Equal(once, Durum());

                host.Click("simpleButtonSirketKopyala");
                Assert.Contains("database'i zaten mevcut", host.Mesaj(1));
                ShrinkEvet(host);
                List<string> rapor = host.Rapor();
                Assert.Contains("Mevcut database üzerinde devam ediliyor: " + yeniDb, rapor);
                // No backup or restore on this path: the database is cleaned where it is.
                Assert.DoesNotContain(rapor, s => s.StartsWith("Yedek Alınıyor") || s.StartsWith("Restore"));
                Assert.True(host.Get<System.Windows.Forms.Control>("simpleButtonSirketKopyala").Enabled);
            }
            TemizlenmisVeKayitli();
        }

        [Fact]
        public void CleansByHandAfterSil()
        {
            MevcutDatabaseYap();
            string once = Durum();
            using (FormHost host = new FormHost())
            {
                // A copy run earlier in the session: the same-database copy worker has completed
                // once (here it stops at "code in use"), after which its ReportProgress throws.
                host.Ortak(eski, eski, Yil);
                host.Ui(() => host.Get<System.ComponentModel.BackgroundWorker>("backgroundWorkerSirketKopyalam").RunWorkerAsync());
                Assert.Equal("Yeni Şirketi Numarası Kullanılmış Veya Zaten Yeni Şirket Kopyalanmış!", host.Mesaj(1));
                Assert.Equal("Devir Tamamlandı.", host.Mesaj(1));

                host.Ortak(eski, yeni, Yil, yeniDb);
                host.Click("simpleButton1");
                Assert.Equal("Dikkat Bu İşlem Hatalı Bir Db De Çalıştırılamamalı !", host.Mesaj(2));
                host.Ui(() => { });
                Assert.Equal(once, Durum());

                host.Click("simpleButton1");
                Assert.Equal("Dikkat Bu İşlem Hatalı Bir Db De Çalıştırılamamalı !", host.Mesaj(1));
                ShrinkEvet(host);
                Assert.Contains("Yeni Bölüm Açıldı (Sistem Database)", host.Rapor());
            }
            TemizlenmisVeKayitli();
        }
    }
}
