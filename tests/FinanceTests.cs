// Cheques, promissory notes, loans and company credit cards, run from the form,
// into a new company in the same database (plain) and into one with its own database (Db).
using System;
using System.IO;
using Xunit;

namespace Quantum_Erp_Devir.Tests
{
    /// <summary>
    /// Each test builds its rows through Veri, drives FormDevir through a FormHost, and checks the
    /// rows the form writes. Disposal order matters: the host is disposed first and Veri last, so
    /// the rows are still there while the form runs.
    /// </summary>
    public class FinanceTests
    {
        /// <summary>
        /// A source company with a department, a bank account, a customer and a service card; the plain
        /// new company Yeni with copies linked through DevirId (as the company copy leaves them); on DbAc(), a new
        /// database made as the copy into a new database leaves it for the new company YeniDb (same ids, renamed code).
        /// </summary>
        private sealed class Veri : IDisposable
        {
            /// <summary>
            /// Three fresh codes, each "T" plus eight hex characters. Kod is the source company,
            /// Yeni is the new company in the same database, and YeniDb is the company with its own
            /// database; because the codes are fresh, counts by company code only ever see this
            /// test's rows.
            /// </summary>
            public readonly string Kod = FormHost.YeniKod(), Yeni = FormHost.YeniKod(), YeniDb = FormHost.YeniKod();
            /// <summary>
            /// Stays null until DbAc runs, so Dispose drops a database only for tests that made
            /// one.
            /// </summary>
            public string Db;
            /// <summary>
            /// Source master row ids, and the ids of their copies in Yeni; the tests expect carried
            /// references to be rewritten from the former to the latter.
            /// </summary>
            public readonly int Banka, Cari, Malzeme, YeniBanka, YeniCari, YeniMalzeme;

            public Veri()
            {
                // Both companies get year 2025 and a department coded "B" plus the company code;
                // the card test later expects the carried expense header to use "B" plus Yeni.
                foreach (string kod in new[] { Kod, Yeni })
                {
                    FormHost.Sql("INSERT INTO Sirketler (SirketKodu, Adi, `Yıl`) VALUES (@p0, 'Deneme', 2025)", kod);
                    FormHost.Sql("INSERT INTO Bolumler (SirketKodu, BolumKodu, Adi) VALUES (@p0, @p1, 'Merkez')", kod, "B" + kod);
                }
                Banka = Id("INSERT INTO BankaHesaplari (SirketKodu) VALUES (@p0)", Kod);
                Cari = Id("INSERT INTO Cariler (SirketKodu) VALUES (@p0)", Kod);
                Malzeme = Id("INSERT INTO Malzemeler (SirketKodu, Adi) VALUES (@p0, 'Faiz')", Kod);
                // Each copy points back to its source row through DevirId, which is the link the
                // plain-variant assertions show being followed when references are rewritten.
                YeniBanka = Id("INSERT INTO BankaHesaplari (SirketKodu, DevirId) VALUES (@p0, @p1)", Yeni, Banka);
                YeniCari = Id("INSERT INTO Cariler (SirketKodu, DevirId) VALUES (@p0, @p1)", Yeni, Cari);
                YeniMalzeme = Id("INSERT INTO Malzemeler (SirketKodu, Adi, DevirId) VALUES (@p0, 'Faiz', @p1)", Yeni, Malzeme);
            }

            /// <summary>The new database: Schema.sql, the source company's master rows renamed, Sirketler in both.</summary>
            public void DbAc()
            {
                // A random name "tfin" plus eight hex characters, so runs never share a database.
                Db = "tfin" + Guid.NewGuid().ToString("N").Substring(0, 8);
                FormHost.Sql("CREATE DATABASE `" + Db + "` CHARACTER SET utf8mb4 COLLATE utf8mb4_turkish_ci");
                // Schema.sql is found four directories above the test output directory.
                FormHost.SqlOn(Db, File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../lib/ErpEntityLibrary/Schema.sql")));
                // Only master tables are copied; cheques, notes, loans and card expenses are left
                // for the form to carry.
                foreach (string tablo in new[] { "Bolumler", "BankaHesaplari", "Cariler", "Malzemeler", "KrediKartlari" })
                {
                    // SELECT * copies whole rows, Id included, so the new database keeps the
                    // source ids. The UPDATE has no WHERE because this fresh table holds only the
                    // rows just copied. BolumKodu is not renamed, so the department stays "B" plus
                    // Kod.
                    FormHost.SqlOn(Db, "INSERT INTO " + tablo + " SELECT * FROM ErpDevir." + tablo + " WHERE SirketKodu = @p0; UPDATE " + tablo + " SET SirketKodu = @p1", Kod, YeniDb);
                }
                // YeniDb is registered in both databases with DatabaseAyri 1 and DatabaseAdi
                // pointing at the new database, year 2026.
                foreach (string db in new[] { "ErpDevir", Db })
                {
                    FormHost.SqlOn(db, "INSERT INTO Sirketler (SirketKodu, Adi, `Yıl`, DatabaseAyri, DatabaseAdi) VALUES (@p0, 'Deneme', 2026, 1, @p1)", YeniDb, Db);
                }
            }

            /// <summary>
            /// Instalment rows carry no company code, so they are found through their cards. This
            /// line must run before KrediKartlari is emptied, or the subquery would find no cards.
            /// </summary>
            public void Dispose()
            {
                FormHost.Sql("DELETE FROM KrediKartHarcamaDetay WHERE KrediKartId IN (SELECT Id FROM KrediKartlari WHERE SirketKodu IN (@p0, @p1, @p2))", Kod, Yeni, YeniDb);
                // Deletes only in the configured database; rows written into Db disappear when
                // that database is dropped.
                foreach (string tablo in new[] { "Sirketler", "Bolumler", "BankaHesaplari", "Cariler", "Malzemeler", "Cekler", "Senetler", "Kredi", "KrediOdemePlani", "KrediKartlari", "KrediKartHarcama", "BankaHareketleri" })
                {
                    FormHost.Sql("DELETE FROM " + tablo + " WHERE SirketKodu IN (@p0, @p1, @p2)", Kod, Yeni, YeniDb);
                }
                if (Db != null)
                {
                    FormHost.Sql("DROP DATABASE IF EXISTS `" + Db + "`");
                }
            }
        }

        /// <summary>
        /// LAST_INSERT_ID runs in the same command and connection as the insert, so the scalar
        /// returned is that insert's key.
        /// </summary>
        private static int Id(string insert, params object[] values)
        {
            return Convert.ToInt32(FormHost.Sql(insert + "; SELECT LAST_INSERT_ID()", values));
        }

        /// <summary>
        /// A null db means the configured database.
        /// </summary>
        private static int N(string db, string sql, params object[] values)
        {
            return Convert.ToInt32(FormHost.SqlOn(db, sql, values));
        }

        /// <summary>
        /// Four cheques go in with status 0, 5, 6 and null; only the first two are expected to be
        /// carried, hence the count of 2.
        /// </summary>
        [Fact]
        public void CekDevriCarriesChequesInStatus0To5()
        {
            using (Veri v = new Veri())
            using (FormHost host = new FormHost())
            {
                host.Click("simpleButtonIleri1");
                // Parameters p3 to p6 are, in order, BankaId, TahsileCikilanBankaHesapId,
                // VerenCariId and VerilenCariId; a null leaves that reference empty.
                string cek = "INSERT INTO Cekler (SirketKodu, No, Durumu, Tutar, BankaId, TahsileCikilanBankaHesapId, VerenCariId, VerilenCariId) VALUES (@p0, @p1, @p2, 100, @p3, @p4, @p5, @p6)";
                int portfoy = Id(cek, v.Kod, "C1", 0, v.Banka, null, v.Cari, null);
                int verilen = Id(cek, v.Kod, "C2", 5, null, v.Banka, v.Cari, v.Cari);
                Id(cek, v.Kod, "C3", 6, v.Banka, null, v.Cari, null);
                Id(cek, v.Kod, "C4", null, v.Banka, null, v.Cari, null);
                // An empty year must stop the transfer before anything is written, which the count
                // of zero confirms.
                host.Ortak(v.Kod, v.Yeni, "");
                host.Click("simpleButtonCekDevri");
                Assert.Equal("Yeni Şirketi Yılını Seçiniz!", host.Mesaj());
                Assert.Equal(0, N(null, "SELECT COUNT(*) FROM Cekler WHERE SirketKodu = @p0", v.Yeni));
                // A code with no Sirketler row, given together with a valid year, must be reported
                // by its code.
                host.Ortak(v.Kod, "X" + v.Yeni, "2026");
                host.Click("simpleButtonCekDevri");
                Assert.Equal("Yeni Şirket Bulunamadı: X" + v.Yeni, host.Mesaj());

                host.Ortak(v.Kod, v.Yeni, "2026");
                host.Click("simpleButtonCekDevri");
                Assert.Equal("Devir Tamamlandı.", host.Mesaj());
                Assert.Contains("2 Adet Çek Yeni Şirkete Devir Edildi.", host.Rapor());
                Assert.Equal(2, N(null, "SELECT COUNT(*) FROM Cekler WHERE SirketKodu = @p0", v.Yeni));
                // CONCAT_WS skips nulls, so a missing reference would shorten the string. C1 is
                // located by DevirId, which equals the source cheque id.
                Assert.Equal(v.YeniBanka + "/" + v.YeniCari, FormHost.Sql("SELECT CONCAT_WS('/', BankaId, VerenCariId) FROM Cekler WHERE SirketKodu = @p0 AND DevirId = @p1 AND No = 'C1'", v.Yeni, portfoy));
                // C2 checks that the collection bank and both customers are all mapped to Yeni's
                // copies.
                Assert.Equal(v.YeniBanka + "/" + v.YeniCari + "/" + v.YeniCari, FormHost.Sql("SELECT CONCAT_WS('/', TahsileCikilanBankaHesapId, VerenCariId, VerilenCariId) FROM Cekler WHERE SirketKodu = @p0 AND DevirId = @p1", v.Yeni, verilen));

                // The same form is reused; only the fields change, to the own-database company.
                v.DbAc();
                host.Ortak(v.Kod, v.YeniDb, "2026", v.Db);
                host.Click("simpleButtonCekDevri");
                Assert.Equal("Devir Tamamlandı.", host.Mesaj());
                Assert.Equal(2, N(v.Db, "SELECT COUNT(*) FROM Cekler WHERE SirketKodu = @p0", v.YeniDb));
                // In its own database the references keep the source ids, because DbAc copied the
                // master rows with their ids.
                Assert.Equal(v.Banka + "/" + v.Cari, FormHost.SqlOn(v.Db, "SELECT CONCAT_WS('/', BankaId, VerenCariId) FROM Cekler WHERE DevirId = @p0", portfoy));
                // Nothing for YeniDb may land in the configured database.
                Assert.Equal(0, N(null, "SELECT COUNT(*) FROM Cekler WHERE SirketKodu = @p0", v.YeniDb));
            }
        }

        /// <summary>
        /// Notes with status 0 and 7 are expected to be carried; status 8 and null are not, which
        /// gives 2 of 4.
        /// </summary>
        [Fact]
        public void SenetDevriCarriesNotesInStatus0To7()
        {
            using (Veri v = new Veri())
            using (FormHost host = new FormHost())
            {
                host.Click("simpleButtonIleri1");
                string senet = "INSERT INTO Senetler (SirketKodu, No, Durumu, Tutar, VerenCariId, VerilenCariId, TahsileCikilanBankaHesapId) VALUES (@p0, @p1, @p2, 50, @p3, @p4, @p5)";
                Id(senet, v.Kod, "S1", 0, v.Cari, null, null);
                Id(senet, v.Kod, "S2", 7, v.Cari, v.Cari, v.Banka);
                Id(senet, v.Kod, "S3", 8, v.Cari, null, null);
                Id(senet, v.Kod, "S4", null, v.Cari, null, null);
                // An empty new company code must be rejected with its own message, and nothing
                // written.
                host.Ortak(v.Kod, "", "2026");
                host.Click("simpleButtonSenet");
                Assert.Equal("Yeni Şirketi Dönemini Seçiniz!", host.Mesaj());
                Assert.Equal(0, N(null, "SELECT COUNT(*) FROM Senetler WHERE SirketKodu = @p0", v.Yeni));

                host.Ortak(v.Kod, v.Yeni, "2026");
                host.Click("simpleButtonSenet");
                Assert.Equal("Devir Tamamlandı.", host.Mesaj());
                Assert.Equal(2, N(null, "SELECT COUNT(*) FROM Senetler WHERE SirketKodu = @p0", v.Yeni));
                // S2 has all three references set, so all three must be mapped to Yeni's copies.
                Assert.Equal(v.YeniCari + "/" + v.YeniCari + "/" + v.YeniBanka, FormHost.Sql("SELECT CONCAT_WS('/', VerenCariId, VerilenCariId, TahsileCikilanBankaHesapId) FROM Senetler WHERE SirketKodu = @p0 AND No = 'S2'", v.Yeni));

                v.DbAc();
                host.Ortak(v.Kod, v.YeniDb, "2026", v.Db);
                host.Click("simpleButtonSenet");
                Assert.Equal("Devir Tamamlandı.", host.Mesaj());
                Assert.Contains("2 Adet Senet Yeni Şirkete Devir Edildi.", host.Rapor());
                // GROUP_CONCAT ordered by No gives "S1,S2", which shows exactly the two expected
                // notes.
                Assert.Equal("S1,S2", FormHost.SqlOn(v.Db, "SELECT GROUP_CONCAT(No ORDER BY No) FROM Senetler WHERE SirketKodu = @p0", v.YeniDb));
                // No company filter is needed, because the new database holds only this test's
                // notes.
                Assert.Equal(v.Cari + "/" + v.Cari + "/" + v.Banka, FormHost.SqlOn(v.Db, "SELECT CONCAT_WS('/', VerenCariId, VerilenCariId, TahsileCikilanBankaHesapId) FROM Senetler WHERE No = 'S2'"));
                Assert.Equal(0, N(null, "SELECT COUNT(*) FROM Senetler WHERE SirketKodu = @p0", v.YeniDb));
            }
        }

        [Fact]
        public void KrediDevriCarriesOpenLoansAndTheirPlans()
        {
            using (Veri v = new Veri())
            using (FormHost host = new FormHost())
            {
                host.Click("simpleButtonIleri1");
                // The only open loan, with a bank account and an interest service card to be
                // mapped.
                int acik = Id("INSERT INTO Kredi (SirketKodu, Kapandi, BankaHesapId, HizmetKartiIdFaiz) VALUES (@p0, 0, @p1, @p2)", v.Kod, v.Banka, v.Malzeme);
                // A closed loan; neither it nor its plan row may be carried.
                int kapali = Id("INSERT INTO Kredi (SirketKodu, Kapandi, BankaHesapId) VALUES (@p0, 1, @p1)", v.Kod, v.Banka);
                string plan = "INSERT INTO KrediOdemePlani (SirketKodu, KrediId, OdemeBankaHareketId) VALUES (@p0, @p1, @p2)";
                // The open loan gets one plan row with a payment movement (77) and one with 0.
                Id(plan, v.Kod, acik, 77);
                Id(plan, v.Kod, acik, 0);
                Id(plan, v.Kod, kapali, 78);
                // A null source company must be rejected before anything is copied.
                host.Ortak(null, v.Yeni, "2026");
                host.Click("simpleButtonKredi");
                Assert.Equal("Devir Edilecek Şirketi Seçiniz!", host.Mesaj());
                Assert.Equal(0, N(null, "SELECT COUNT(*) FROM KrediOdemePlani WHERE SirketKodu = @p0", v.Yeni));

                host.Ortak(v.Kod, v.Yeni, "2026");
                host.Click("simpleButtonKredi");
                Assert.Equal("Kredi Devri Tamamlandı.", host.Mesaj());
                // Exactly one loan row comes across, with its bank and service card mapped and
                // DevirId set to the open loan's id.
                Assert.Equal(v.YeniBanka + "/" + v.YeniMalzeme + "/" + acik, FormHost.Sql("SELECT GROUP_CONCAT(CONCAT_WS('/', BankaHesapId, HizmetKartiIdFaiz, DevirId)) FROM Kredi WHERE SirketKodu = @p0", v.Yeni));
                int yeniKredi = N(null, "SELECT Id FROM Kredi WHERE SirketKodu = @p0", v.Yeni);
                // The paid plan row comes back with payment id 999999999 and Devirden 1. The
                // unpaid row shows only two parts, because CONCAT_WS drops its null Devirden.
                Assert.Equal(yeniKredi + "/999999999/1," + yeniKredi + "/0",
                    FormHost.Sql("SELECT GROUP_CONCAT(CONCAT_WS('/', KrediId, OdemeBankaHareketId, Devirden) ORDER BY Id) FROM KrediOdemePlani WHERE SirketKodu = @p0", v.Yeni));
                // The source company still holds 2 loans and 3 plan rows.
                Assert.Equal("2/3", FormHost.Sql("SELECT CONCAT((SELECT COUNT(*) FROM Kredi WHERE SirketKodu = @p0), '/', (SELECT COUNT(*) FROM KrediOdemePlani WHERE SirketKodu = @p0))", v.Kod));
            }
        }

        [Fact]
        public void FirmaKrediKartiDevriCarriesOpenBalanceToLatestInstalments()
        {
            using (Veri v = new Veri())
            using (FormHost host = new FormHost())
            {
                host.Click("simpleButtonIleri1");
                // Yeni has a card with the same last four digits, 1234, and no DevirId. The plain
                // run must therefore match by those digits; the 9999 card has no match and must be
                // reported by its id.
                int kart = Id("INSERT INTO KrediKartlari (SirketKodu, KartSon4No) VALUES (@p0, '1234')", v.Kod);
                int eslesmeyen = Id("INSERT INTO KrediKartlari (SirketKodu, KartSon4No) VALUES (@p0, '9999')", v.Kod);
                int yeniKart = Id("INSERT INTO KrediKartlari (SirketKodu, KartSon4No) VALUES (@p0, '1234')", v.Yeni);
                // Each instalment is 100, with its due date on the 15th of the given month.
                string taksit = "INSERT INTO KrediKartHarcamaDetay (KrediKartId, TaksitNo, Tutar, Tarih, Vade) VALUES (@p0, @p1, 100, '2025-01-01', @p2)";
                for (int ay = 1; ay <= 3; ay++)
                {
                    Id(taksit, kart, ay, new DateTime(2025, ay, 15));
                }
                // The unmatched card's single instalment, used only in the own-database run.
                Id(taksit, eslesmeyen, 1, new DateTime(2025, 5, 15));
                string odeme = "INSERT INTO BankaHareketleri (SirketKodu, KrediKartiId, Turu, Tutar) VALUES (@p0, @p1, @p2, @p3)";
                // Only the type-13 payment of 50 shows in the result. The open balance is 3 × 100
                // − 50 = 250, laid onto the latest due dates: 100 on instalment 3, 100 on
                // instalment 2 and 50 on instalment 1.
                Id(odeme, v.Kod, kart, 13, 50);
                Id(odeme, v.Kod, kart, 1, 1000);
                host.Ortak(v.Kod, v.Yeni, "");
                host.Click("simpleButtonFirmaKrediKartıDevri");
                Assert.Equal("Yeni Şirketi Yılını Seçiniz!", host.Mesaj());
                Assert.Equal(0, N(null, "SELECT COUNT(*) FROM KrediKartHarcama WHERE SirketKodu = @p0", v.Yeni));

                host.Ortak(v.Kod, v.Yeni, "2026");
                host.Click("simpleButtonFirmaKrediKartıDevri");
                Assert.Equal("Firma Kredi Kartı Devir Edildi.", host.Mesaj());
                Assert.Contains("Hata : " + eslesmeyen + " Id li Firma Kredi Kartı Devir Şirketinde Bulunamadı .", host.Rapor());
                // The header is found only when it is a carry-over row described "Devir 1234",
                // uses Yeni's department and is dated on the first day of the year entered.
                int harcama = N(null, "SELECT HarcamaId FROM KrediKartHarcama WHERE SirketKodu = @p0 AND Devir = 1 AND Aciklama = 'Devir 1234' AND BolumKodu = @p1 AND Tarih = '2026-01-01'", v.Yeni, "B" + v.Yeni);
                // Ordered by due date descending, the new unpaid instalments read 3, 2, 1 with
                // 100, 100 and 50.
                Assert.Equal("3/100.0000,2/100.0000,1/50.0000", FormHost.Sql("SELECT GROUP_CONCAT(CONCAT_WS('/', TaksitNo, Tutar) ORDER BY Vade DESC) FROM KrediKartHarcamaDetay WHERE KrediKartId = @p0 AND HarcamaId = @p1 AND Odendi = 0", yeniKart, harcama));

                v.DbAc();
                host.Ortak(v.Kod, v.YeniDb, "2026", v.Db);
                host.Click("simpleButtonFirmaKrediKartıDevri");
                Assert.Equal("Firma Kredi Kartı Devir Edildi.", host.Mesaj());
                // In its own database the unmatched card is found by its unchanged id, so both are carried.
                Assert.Equal(2, N(v.Db, "SELECT COUNT(*) FROM KrediKartHarcama WHERE SirketKodu = @p0 AND Devir = 1 AND BolumKodu = @p1", v.YeniDb, "B" + v.Kod));
                // Ordered by card id then due date: the 1234 card is inserted first, so it has the
                // lower id and its 100/100/50 comes first. The 9999 card follows with its whole
                // 100, since no payment was recorded against it.
                Assert.Equal("3/100.0000,2/100.0000,1/50.0000,1/100.0000", FormHost.SqlOn(v.Db, "SELECT GROUP_CONCAT(CONCAT_WS('/', TaksitNo, Tutar) ORDER BY KrediKartId, Vade DESC) FROM KrediKartHarcamaDetay d JOIN KrediKartHarcama h USING (HarcamaId)"));
                // Nothing for YeniDb is written to the configured database.
                Assert.Equal(0, N(null, "SELECT COUNT(*) FROM KrediKartHarcama WHERE SirketKodu = @p0", v.YeniDb));
            }
        }
    }
}
