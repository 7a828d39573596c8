// The opening stock voucher, received orders and given orders, each run from the
// form in both variants: the new company in the same database, and in its own database.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using Xunit;

namespace Quantum_Erp_Devir.Tests
{
    public class StockOrderTests
    {
        private static readonly string Yil = (DateTime.Now.Year + 1).ToString();
        private static readonly string[] Tablolar = { "Sirketler", "Bolumler", "MalzemeAmbarlari", "Malzemeler", "Cariler", "Plasiyer", "NumaraSablonu", "BelgeDetaylari", "MalzemeFisleri", "Siparisler", "SiparisDetaylari" };

        [Fact]
        public void MalzemeDevriYazarAcilisFisiniHerIkiVaryantta()
        {
            string eski = FormHost.YeniKod(), yeni = FormHost.YeniKod(), yeniDb = FormHost.YeniKod(), db = FormHost.YeniKod() + "db";
            string eski2 = FormHost.YeniKod(), yeniDb2 = FormHost.YeniKod(), db2 = FormHost.YeniKod() + "db";
            string sirketNo = FormMenu.SirketNo;
            try
            {
                Stok(eski, yeni, yeniDb, db);
                using (FormHost host = Ac())
                {
                    // The voucher numbers come from the login company's template.
                    FormMenu.SirketNo = eski;
                    host.Ortak(eski, yeni, "");
                    host.Click("simpleButtonMalzemeDevri");
                    Assert.Equal("Yeni Şirketi Yılını Seçiniz!", host.Mesaj());
                    Assert.Equal(0L, FormHost.Sql("SELECT COUNT(*) FROM MalzemeFisleri WHERE SirketKodu = @p0", yeni));
                    host.Ortak(eski, "X" + yeni, Yil);
                    Assert.Equal("Yeni Şirket Bulunamadı: X" + yeni, Calistir(host, "simpleButtonMalzemeDevri"));

                    // Fifo: D1 holds 6 of M1, the newest 5 at 12 and 1 of the older at 8.
                    string beklenen = "D1:M1:6:11.3333:D1:1:68:68,D2:M1:4:16:D2:1:64:114,D2:M2:2:25:D2:1:50:114";
                    host.Ortak(eski, yeni, Yil);
                    Assert.Equal("Malzeme Stok Devri Tamamlandı.", Calistir(host, "simpleButtonMalzemeDevri"));
                    Assert.Equal(beklenen, Fis(null, yeni));
                    Assert.Equal("DV000006,DV000007", FormHost.Sql("SELECT GROUP_CONCAT(No ORDER BY Id) FROM MalzemeFisleri WHERE SirketKodu = @p0 AND Turu = 90 AND AcilisKaydi AND Tarih = @p1", yeni, new DateTime(int.Parse(Yil), 1, 1)));

                    host.Ortak(eski, yeniDb, Yil, db);
                    Assert.Equal("Malzeme Stok Devri Tamamlandı.", Calistir(host, "simpleButtonMalzemeDevri"));
                    Assert.Equal(beklenen, Fis(db, yeniDb));
                    Assert.Contains("Devir Fişi Eklendi.", host.Rapor());
                    Assert.Equal(0L, FormHost.Sql("SELECT COUNT(*) FROM MalzemeFisleri WHERE SirketKodu = @p0", yeniDb));

                    // Run after the new year began: the Db variant's Fifo counts only what came in
                    // before it, 10 at 8 last year, not the 5 at 20 of this year.
                    Kaynak(eski2);
                    Hareket(eski2, "D1", "M1", 1, 1, 10, 80, 1 - DateTime.Now.DayOfYear - 30);
                    Hareket(eski2, "D1", "M1", 1, 1, 5, 100, 1 - DateTime.Now.DayOfYear);
                    YeniDb(eski2, yeniDb2, db2);
                    host.Ortak(eski2, yeniDb2, DateTime.Now.Year.ToString(), db2);
                    Assert.Equal("Malzeme Stok Devri Tamamlandı.", Calistir(host, "simpleButtonMalzemeDevri"));
                    Assert.Equal("D1:M1:8", Fiyatlar(db2, yeniDb2));
                }
            }
            finally
            {
                FormMenu.SirketNo = sirketNo;
                Temizle(db, eski, yeni, yeniDb);
                Temizle(db2, eski2, yeniDb2);
            }
        }

        /// <summary>
        /// M1 was bought at 8, 12 and 16; M2 came in otherwise at 10 and from production at 25:
        /// last purchase, the net average of entries, and the first positive of the chain.
        /// </summary>
        [Fact]
        public void MaliyetTurleriSonAlisOrtalamaVeZincir()
        {
            string eski = FormHost.YeniKod(), yeni = FormHost.YeniKod(), yeniDb = FormHost.YeniKod(), db = FormHost.YeniKod() + "db";
            try
            {
                Stok(eski, yeni, yeniDb, db);
                using (FormHost host = Ac())
                {
                    ComboBoxEdit maliyet = host.Get<ComboBoxEdit>("comboBoxEditMalzemedevirMaliyet");
                    string sonuc = "";
                    for (int i = 1; i <= 3; i++)
                    {
                        host.Ui(() => maliyet.EditValue = maliyet.Items[i]);
                        host.Ortak(eski, yeni, Yil);
                        Assert.Equal("Malzeme Stok Devri Tamamlandı.", Calistir(host, "simpleButtonMalzemeDevri"));
                        host.Ortak(eski, yeniDb, Yil, db);
                        Assert.Equal("Malzeme Stok Devri Tamamlandı.", Calistir(host, "simpleButtonMalzemeDevri"));
                        sonuc += i + "|" + Fiyatlar(null, yeni) + "|" + Fiyatlar(db, yeniDb) + "\n";
                    }
                    Assert.Equal("1|D1:M1:16,D2:M1:16,D2:M2:0|D1:M1:16,D2:M1:16,D2:M2:0\n"
                        + "2|D1:M1:12,D2:M1:12,D2:M2:17.5|D1:M1:12,D2:M1:12,D2:M2:17.5\n"
                        + "3|D1:M1:16,D2:M1:16,D2:M2:25|D1:M1:16,D2:M1:16,D2:M2:25\n", sonuc);
                }
            }
            finally
            {
                Temizle(db, eski, yeni, yeniDb);
            }
        }

        /// <summary>
        /// 250 lines to carry with a "Yeni Database Adı" that names no database: the second
        /// voucher's number cannot be had, the step stops and is rolled back, and the error is
        /// shown instead of the success message.
        /// </summary>
        [Fact]
        public void MalzemeDevriYarimKalincaHataGosterir()
        {
            string eski = FormHost.YeniKod(), yeni = FormHost.YeniKod();
            try
            {
                Kaynak(eski);
                FormHost.Sql("INSERT INTO Malzemeler (SirketKodu, Kodu, Adi, Brm1, Turu) SELECT @p0, CONCAT('S', seq), 'Seri', 'AD', 0 FROM seq_1_to_250;"
                    + " INSERT INTO BelgeDetaylari (SirketKodu, AmbarKodu, MalzemeId, Turu, GirisCikisKodu, Miktar, AnaMiktari, Net, Tarih)"
                    + " SELECT @p0, 'D1', MalzemeId, 1, 1, 1, 1, 1, @p1 FROM Malzemeler WHERE SirketKodu = @p0 AND Kodu LIKE 'S%'", eski, DateTime.Now.AddDays(-10));
                YeniSirket(eski, yeni);
                using (FormHost host = Ac())
                {
                    host.Ortak(eski, yeni, Yil, "Yok" + yeni);
                    Assert.Contains("Yok" + yeni, Calistir(host, "simpleButtonMalzemeDevri"));
                    Assert.Throws<TimeoutException>(() => host.Mesaj(1, 5));
                    Assert.Contains(host.Rapor(), l => l.StartsWith("Malzeme Devri Hata Oluştu !"));
                    Assert.Equal(0L, FormHost.Sql("SELECT COUNT(*) FROM MalzemeFisleri WHERE SirketKodu = @p0", yeni));
                }
            }
            finally
            {
                Temizle("Yok" + yeni, eski, yeni);
            }
        }

        [Fact]
        public void AlinanSiparisDevriAcikSiparisleriTasir()
        {
            SiparisDevri(2, "simpleButtonSiparis", "dateEditAlinan", "Alınan Sipariş Devri Tamamlandı.");
        }

        [Fact]
        public void VerilenSiparisDevriAcikSiparisleriTasir()
        {
            SiparisDevri(1, "simpleButtonVerilenSiparisDevri", "dateEditVerilen", "Verilen Sipariş Devri Tamamlandı.");
        }

        /// <summary>
        /// The Db variants: an order without a number, which the new database does not take, is
        /// reported and skipped, and the order after it is still carried.
        /// </summary>
        [Theory]
        [InlineData(2, "simpleButtonSiparis", "Alınan Sipariş Devri Tamamlandı.")]
        [InlineData(1, "simpleButtonVerilenSiparisDevri", "Verilen Sipariş Devri Tamamlandı.")]
        public void SiparisDevriDbKaydedilemeyenSiparisiAtlar(int turu, string buton, string tamam)
        {
            string eski = FormHost.YeniKod(), yeniDb = FormHost.YeniKod(), db = FormHost.YeniKod() + "db";
            try
            {
                Kaynak(eski);
                Siparis(eski, turu, null, -20, 0, 0);
                Siparis(eski, turu, "B", -20, 0, 0);
                YeniDb(eski, yeniDb, db);
                FormHost.SqlOn(db, "ALTER TABLE Siparisler MODIFY No VARCHAR(50) NOT NULL");
                using (FormHost host = Ac())
                {
                    host.Ortak(eski, yeniDb, Yil, db);
                    host.Click(buton);
                    List<string> mesajlar = new List<string> { host.Mesaj() };
                    while (mesajlar.Last() != tamam)
                    {
                        mesajlar.Add(host.Mesaj());
                    }
                    Assert.Equal(2, mesajlar.Count);
                    Assert.Contains("'No' cannot be null", mesajlar[0]);
                    Assert.Equal("B:" + turu + ":1:2:0", Siparisler(db, yeniDb));
                }
            }
            finally
            {
                Temizle(db, eski, yeniDb);
            }
        }

        /// <summary>
        /// Orders of both kinds: A open and B partly delivered inside the range, C delivered, D before
        /// the range, E merged; only A and B of the job's kind are carried, with their lines.
        /// </summary>
        private static void SiparisDevri(int turu, string buton, string tarih, string tamam)
        {
            string eski = FormHost.YeniKod(), yeni = FormHost.YeniKod(), yeniDb = FormHost.YeniKod(), db = FormHost.YeniKod() + "db", eksik = FormHost.YeniKod();
            try
            {
                Kaynak(eski);
                foreach (int t in new[] { 1, 2 })
                {
                    Siparis(eski, t, "A", -20, 0, 0);
                    Siparis(eski, t, "B", -10, 2, 0);
                    Siparis(eski, t, "C", -15, 1, 0);
                    Siparis(eski, t, "D", -60, 0, 0);
                    Siparis(eski, t, "E", -12, 0, 1);
                }
                YeniSirket(eski, yeni);
                YeniDb(eski, yeniDb, db);
                using (FormHost host = Ac())
                {
                    host.Ui(() =>
                    {
                        host.Get<DateEdit>(tarih + "Bas").DateTime = DateTime.Now.AddDays(-40);
                        host.Get<DateEdit>(tarih + "Bit").DateTime = DateTime.Now.AddDays(-5);
                    });
                    host.Ortak(null, yeni, Yil);
                    host.Click(buton);
                    Assert.Equal("Devir Edilecek Şirketi Seçiniz!", host.Mesaj());
                    Assert.Equal(0L, FormHost.Sql("SELECT COUNT(*) FROM Siparisler WHERE SirketKodu = @p0", yeni));

                    string beklenen = "A:" + turu + ":1:2:0,B:" + turu + ":1:2:8";
                    host.Ortak(eski, yeni, Yil);
                    Assert.Equal(tamam, Calistir(host, buton));
                    Assert.Equal(beklenen, Siparisler(null, yeni));
                    Assert.Contains("Sipariş Kayıtları Devrediliyor...2 Adet Sipariş Kaydı Eklendi.", host.Rapor());

                    host.Ortak(eski, yeniDb, Yil, db);
                    Assert.Equal(tamam, Calistir(host, buton));
                    Assert.Equal(beklenen, Siparisler(db, yeniDb));
                    Assert.Equal(0L, FormHost.Sql("SELECT COUNT(*) FROM Siparisler WHERE SirketKodu = @p0", yeniDb));

                    if (turu == 1)
                    {
                        // A new company without M2: each order fails on its M2 line and is not
                        // carried in part.
                        YeniSirket(eski, eksik);
                        FormHost.Sql("DELETE FROM Malzemeler WHERE SirketKodu = @p0 AND Kodu = 'M2'", eksik);
                        host.Ortak(eski, eksik, Yil);
                        host.Click(buton);
                        Assert.Contains("NullReferenceException", host.Mesaj());
                        Assert.Contains("NullReferenceException", host.Mesaj());
                        Assert.Equal(tamam, host.Mesaj());
                        Assert.Equal(0L, FormHost.Sql("SELECT COUNT(*) FROM Siparisler WHERE SirketKodu = @p0", eksik));
                    }
                }
            }
            finally
            {
                Temizle(db, eski, yeni, yeniDb, eksik);
            }
        }

        /// <summary>The form, on the page that holds the stock and order buttons.</summary>
        private static FormHost Ac()
        {
            FormHost host = new FormHost();
            host.Ui(() => host.Get<XtraTabControl>("xtraTabControl1").SelectedTabPage = host.Get<XtraTabPage>("xtraTabPage2"));
            return host;
        }

        private static string Calistir(FormHost host, string buton)
        {
            host.Click(buton);
            return host.Mesaj();
        }

        /// <summary>Stock of the closing company in D1 and D2, its numbering template, and both new companies.</summary>
        private static void Stok(string eski, string yeni, string yeniDb, string db)
        {
            Kaynak(eski);
            Hareket(eski, "D1", "M1", 1, 1, 10, 80, -60);
            Hareket(eski, "D1", "M1", 1, 1, 5, 60, -30);
            Hareket(eski, "D1", "M1", 8, -1, 9, 150, -20);
            Hareket(eski, "D2", "M1", 1, 1, 4, 64, -10);
            Hareket(eski, "D1", "M2", 50, 1, 3, 30, -40);
            Hareket(eski, "D1", "M2", 8, -1, 3, 45, -35);
            Hareket(eski, "D2", "M2", 26, 1, 2, 50, -5);
            Hareket(eski, "D1", "M3", 1, 1, 7, 70, -15);
            FormHost.Sql("INSERT INTO NumaraSablonu (SirketKodu, ModulNo, Islemtipi, No, Onek, Uzunluk) VALUES (@p0, 1, 90, 5, 'DV', 8)", eski);
            YeniSirket(eski, yeni);
            YeniDb(eski, yeniDb, db);
        }

        /// <summary>The unit prices written, then the company's vouchers are taken away for the next run.</summary>
        private static object Fiyatlar(string db, string yeni)
        {
            object fiyatlar = FormHost.SqlOn(db, "SELECT GROUP_CONCAT(CONCAT(b.AmbarKodu, ':', m.Kodu, ':', CAST(b.BrmFiyati AS DOUBLE)) ORDER BY b.AmbarKodu, m.Kodu)"
                + " FROM BelgeDetaylari b JOIN Malzemeler m ON m.MalzemeId = b.MalzemeId WHERE b.SirketKodu = @p0", yeni);
            FormHost.SqlOn(db, "DELETE FROM BelgeDetaylari WHERE SirketKodu = @p0; DELETE FROM MalzemeFisleri WHERE SirketKodu = @p0", yeni);
            return fiyatlar;
        }

        /// <summary>Each voucher line: warehouse, item, quantity, price, its voucher's warehouse, whether the numbers match, the amount, the voucher's total.</summary>
        private static object Fis(string db, string yeni)
        {
            return FormHost.SqlOn(db, "SELECT GROUP_CONCAT(CONCAT(b.AmbarKodu, ':', m.Kodu, ':', CAST(b.Miktar AS DOUBLE), ':', CAST(b.BrmFiyati AS DOUBLE), ':', a.AmbarKodu, ':', b.No = f.No, ':', CAST(b.Net AS DOUBLE), ':', CAST(f.Tutar AS DOUBLE)) ORDER BY b.AmbarKodu, m.Kodu)"
                + " FROM BelgeDetaylari b JOIN Malzemeler m ON m.MalzemeId = b.MalzemeId AND m.SirketKodu = b.SirketKodu"
                + " JOIN MalzemeFisleri f ON f.Id = b.BelgeId AND f.SirketKodu = b.SirketKodu JOIN MalzemeAmbarlari a ON a.ID = f.AmbarId AND a.SirketKodu = b.SirketKodu"
                + " WHERE b.SirketKodu = @p0 AND b.Turu = 90 AND b.GirisCikisKodu = 1 AND b.Tarih = @p1", yeni, new DateTime(int.Parse(Yil), 1, 1));
        }

        /// <summary>Each order: number, kind, whether customer, warehouse and rep are the new company's, its lines on new items and reps, their delivered sum.</summary>
        private static object Siparisler(string db, string yeni)
        {
            return FormHost.SqlOn(db, "SELECT GROUP_CONCAT(CONCAT(s.No, ':', s.Turu, ':', IFNULL(c.SirketKodu = s.SirketKodu AND a.SirketKodu = s.SirketKodu AND p.SirketKodu = s.SirketKodu, 0), ':',"
                + " (SELECT CONCAT(COUNT(*), ':', CAST(SUM(d.GerceklesenMiktar) AS DOUBLE)) FROM SiparisDetaylari d JOIN Malzemeler m ON m.MalzemeId = d.MalzemeId AND m.SirketKodu = s.SirketKodu"
                + " JOIN Plasiyer lp ON lp.PlasiyerId = d.PlasiyerId AND lp.SirketKodu = s.SirketKodu"
                + " WHERE d.SiparisId = s.SiparisId AND d.SirketKodu = s.SirketKodu)) ORDER BY s.No)"
                + " FROM Siparisler s LEFT JOIN Cariler c ON c.CariId = s.CariId LEFT JOIN MalzemeAmbarlari a ON a.ID = s.AmbarId LEFT JOIN Plasiyer p ON p.PlasiyerId = s.PlasiyerId"
                + " WHERE s.SirketKodu = @p0", yeni);
        }

        /// <summary>The closing company: a department, warehouses D1 and D2, items M1, M2 and M3 (a kind not carried), a customer and a rep.</summary>
        private static void Kaynak(string eski)
        {
            FormHost.Sql("INSERT INTO Sirketler (SirketKodu, Adi, `Yıl`) VALUES (@p0, 'Kaynak', @p1);"
                + " INSERT INTO Bolumler (SirketKodu, BolumKodu) VALUES (@p0, '01');"
                + " INSERT INTO MalzemeAmbarlari (SirketKodu, AmbarKodu) VALUES (@p0, 'D1'), (@p0, 'D2');"
                + " INSERT INTO Malzemeler (SirketKodu, Kodu, Adi, Brm1, Turu) VALUES (@p0, 'M1', 'Vida', 'AD', 0), (@p0, 'M2', 'Somun', 'KG', 1), (@p0, 'M3', 'Hizmet', 'AD', 4);"
                + " INSERT INTO Cariler (SirketKodu) VALUES (@p0); INSERT INTO Plasiyer (SirketKodu) VALUES (@p0)", eski, DateTime.Now.Year);
        }

        private static void Hareket(string eski, string ambar, string malzeme, int turu, int yon, decimal miktar, decimal net, int gun)
        {
            FormHost.Sql("INSERT INTO BelgeDetaylari (SirketKodu, AmbarKodu, MalzemeId, Turu, GirisCikisKodu, Miktar, AnaMiktari, Net, Tarih)"
                + " SELECT @p0, @p1, MalzemeId, @p3, @p4, @p5, @p5, @p6, @p7 FROM Malzemeler WHERE SirketKodu = @p0 AND Kodu = @p2",
                eski, ambar, malzeme, turu, yon, miktar, net, DateTime.Now.AddDays(gun));
        }

        /// <summary>An order (durum 2: partly delivered, 4 of each line) with lines for M1 and M2, each with the rep.</summary>
        private static void Siparis(string eski, int turu, string no, int gun, int durum, int birlesik)
        {
            object id = FormHost.Sql("INSERT INTO Siparisler (SirketKodu, BolumKodu, Turu, No, Tarih, GerceklesmeDurumu, Birlestirilmis, CariId, AmbarId, PlasiyerId)"
                + " SELECT @p0, '01', @p1, @p2, @p3, @p4, @p5, (SELECT MIN(CariId) FROM Cariler WHERE SirketKodu = @p0), (SELECT MIN(ID) FROM MalzemeAmbarlari WHERE SirketKodu = @p0),"
                + " (SELECT MIN(PlasiyerId) FROM Plasiyer WHERE SirketKodu = @p0); SELECT LAST_INSERT_ID()", eski, turu, no, DateTime.Now.AddDays(gun), durum, birlesik);
            FormHost.Sql("INSERT INTO SiparisDetaylari (SiparisId, SirketKodu, Turu, No, Tarih, MalzemeId, Miktar, GerceklesenMiktar, AmbarKodu, PlasiyerId)"
                + " SELECT @p0, SirketKodu, @p1, @p2, @p3, MalzemeId, 10, @p4, 'D1', (SELECT MIN(PlasiyerId) FROM Plasiyer WHERE SirketKodu = @p5) FROM Malzemeler WHERE SirketKodu = @p5 AND Kodu IN ('M1', 'M2') ORDER BY Kodu",
                id, turu, no, DateTime.Now.AddDays(gun), durum == 2 ? 4 : 0, eski);
        }

        /// <summary>The new company in the same database as the company copy leaves it: copies carrying DevirId.</summary>
        private static void YeniSirket(string eski, string yeni)
        {
            FormHost.Sql("INSERT INTO Sirketler (SirketKodu, Adi, `Yıl`) VALUES (@p1, 'Yeni', @p2);"
                + " INSERT INTO Bolumler (SirketKodu, BolumKodu) SELECT @p1, BolumKodu FROM Bolumler WHERE SirketKodu = @p0;"
                + " INSERT INTO MalzemeAmbarlari (SirketKodu, AmbarKodu, DevirId) SELECT @p1, AmbarKodu, ID FROM MalzemeAmbarlari WHERE SirketKodu = @p0;"
                + " INSERT INTO Malzemeler (SirketKodu, Kodu, Adi, Brm1, Turu, DevirId) SELECT @p1, Kodu, Adi, Brm1, Turu, MalzemeId FROM Malzemeler WHERE SirketKodu = @p0;"
                + " INSERT INTO Cariler (SirketKodu, DevirId) SELECT @p1, CariId FROM Cariler WHERE SirketKodu = @p0;"
                + " INSERT INTO Plasiyer (SirketKodu, DevirId) SELECT @p1, PlasiyerId FROM Plasiyer WHERE SirketKodu = @p0", eski, yeni, Yil);
        }

        /// <summary>
        /// The new company's own database as the copy into a new database leaves it: the schema, the company's master rows
        /// with their ids under the new code, and the new company registered in both databases.
        /// </summary>
        private static void YeniDb(string eski, string yeni, string db)
        {
            FormHost.Sql("CREATE DATABASE `" + db + "` CHARACTER SET utf8mb4 COLLATE utf8mb4_turkish_ci");
            FormHost.SqlOn(db, File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../lib/ErpEntityLibrary/Schema.sql")));
            foreach (string t in new[] { "Bolumler", "MalzemeAmbarlari", "Malzemeler", "Cariler", "Plasiyer", "NumaraSablonu" })
            {
                FormHost.Sql("INSERT INTO `" + db + "`." + t + " SELECT * FROM " + t + " WHERE SirketKodu = @p0; UPDATE `" + db + "`." + t + " SET SirketKodu = @p1", eski, yeni);
            }
            string sirket = "INSERT INTO Sirketler (SirketKodu, Adi, `Yıl`, DatabaseAyri, DatabaseAdi, SqlDatabaseName) VALUES (@p0, 'Yeni Db', @p1, 1, @p2, @p2)";
            FormHost.Sql(sirket, yeni, Yil, db);
            FormHost.SqlOn(db, sirket, yeni, Yil, db);
        }

        private static void Temizle(string db, params string[] kodlar)
        {
            foreach (string kod in kodlar)
            {
                foreach (string t in Tablolar)
                {
                    FormHost.Sql("DELETE FROM " + t + " WHERE SirketKodu = @p0", kod);
                }
            }
            FormHost.Sql("DROP DATABASE IF EXISTS `" + db + "`");
        }
    }
}
