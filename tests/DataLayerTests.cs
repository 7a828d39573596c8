// Tests of the Entity Framework stand-in (stubs/EntityFramework) through Erp_EntitiyEntities,
// against the ErpDevir database on MariaDB. Every test writes rows under its own SirketKodu and
// deletes them afterwards; the catalog test makes and drops its own database.
using System;
using System.Configuration;
using System.Linq;
using System.Text.RegularExpressions;
using System.Transactions;
using ErpEntityLibrary;
using MySqlConnector;
using Xunit;

namespace Quantum_Erp_Devir.Tests
{
    public class DataLayerTests : IDisposable
    {
        private readonly string sirket = "T" + Guid.NewGuid().ToString("N").Substring(0, 9);
        private string baskaDb;

        public DataLayerTests()
        {
            Baglanti.ConnectionAdi = Baglanti.VarsayilanConnectionAdi;
        }

        public void Dispose()
        {
            Sql("DELETE FROM MuhasebeFisDetaylari WHERE SirketKodu = @s; DELETE FROM MuhasebeHesapPlani WHERE SirketKodu = @s;"
                + (baskaDb == null ? "" : " DROP DATABASE IF EXISTS `" + baskaDb + "`;"));
        }

        [Fact]
        public void RowSavedByOneContextIsSeenByAFreshQueryOnAnother()
        {
            using (Erp_EntitiyEntities okuyan = new Erp_EntitiyEntities())
            using (Erp_EntitiyEntities yazan = new Erp_EntitiyEntities())
            {
                Assert.Equal(0, okuyan.MuhasebeHesapPlani.Count(h => h.SirketKodu == sirket));
                yazan.MuhasebeHesapPlani.Add(new MuhasebeHesapPlani { Kod = "100", Adi = "Kasa", SirketKodu = sirket });
                yazan.SaveChanges();

                Assert.Equal("Kasa", okuyan.MuhasebeHesapPlani.Where(h => h.SirketKodu == sirket).Select(h => h.Adi).Single());
            }
        }

        [Fact]
        public void AddedEntityGetsItsKey()
        {
            using (Erp_EntitiyEntities db = new Erp_EntitiyEntities())
            {
                MuhasebeHesapPlani birinci = new MuhasebeHesapPlani { Kod = "100", SirketKodu = sirket };
                MuhasebeHesapPlani ikinci = new MuhasebeHesapPlani { Kod = "101", SirketKodu = sirket };
                db.MuhasebeHesapPlani.AddRange(new[] { birinci, ikinci });

                Assert.Equal(2, db.SaveChanges());
                Assert.True(birinci.Id > 0);
                Assert.True(ikinci.Id > birinci.Id);
                Assert.Equal("101", Sql("SELECT Kod FROM MuhasebeHesapPlani WHERE Id = " + ikinci.Id));
            }
        }

        [Fact]
        public void ChangedTrackedEntityIsUpdatedAndUnchangedOneIsNot()
        {
            Sql("INSERT INTO MuhasebeHesapPlani (Kod, Adi, SirketKodu) VALUES ('100', 'Kasa', @s), ('102', 'Banka', @s)");
            using (Erp_EntitiyEntities db = new Erp_EntitiyEntities())
            {
                MuhasebeHesapPlani kasa = db.MuhasebeHesapPlani.First(h => h.SirketKodu == sirket && h.Kod == "100");
                db.MuhasebeHesapPlani.First(h => h.SirketKodu == sirket && h.Kod == "102");
                kasa.Adi = "Merkez Kasa";

                Assert.Equal(1, db.SaveChanges());
                Assert.Equal(0, db.SaveChanges());
                Assert.Same(kasa, db.MuhasebeHesapPlani.Single(h => h.Id == kasa.Id));
            }
            using (Erp_EntitiyEntities db = new Erp_EntitiyEntities())
            {
                Assert.Equal(new[] { "Merkez Kasa", "Banka" }, db.MuhasebeHesapPlani.Where(h => h.SirketKodu == sirket).OrderBy(h => h.Kod).Select(h => h.Adi).ToArray());
            }
        }

        [Fact]
        public void ScopeNotCompletedRollsBack()
        {
            using (TransactionScope scope = new TransactionScope())
            {
                using (Erp_EntitiyEntities db = new Erp_EntitiyEntities())
                {
                    db.MuhasebeHesapPlani.Add(new MuhasebeHesapPlani { Kod = "100", SirketKodu = sirket });
                    db.SaveChanges();
                }
                using (Erp_EntitiyEntities db = new Erp_EntitiyEntities())
                {
                    Assert.Equal(1, db.MuhasebeHesapPlani.Count(h => h.SirketKodu == sirket));
                }
            }
            using (Erp_EntitiyEntities db = new Erp_EntitiyEntities())
            {
                Assert.False(db.MuhasebeHesapPlani.Any(h => h.SirketKodu == sirket));
            }
        }

        [Fact]
        public void CatalogRewriteSendsContextToAnotherDatabase()
        {
            baskaDb = "ErpDevirTest" + sirket;
            Sql("CREATE DATABASE `" + baskaDb + "`; CREATE TABLE `" + baskaDb + "`.MuhasebeHesapPlani LIKE MuhasebeHesapPlani;");
            using (Erp_EntitiyEntities db = new Erp_EntitiyEntities())
            {
                // A query first: the string must still carry the password and "initial catalog=".
                db.MuhasebeHesapPlani.Count(h => h.SirketKodu == sirket);
                string baglanti = db.Database.Connection.ConnectionString;
                db.Database.Connection.ConnectionString = new Regex(@"(?<=initial catalog=)\w+").Replace(baglanti, baskaDb);
                db.Database.CommandTimeout = 180;
                db.MuhasebeHesapPlani.Add(new MuhasebeHesapPlani { Kod = "100", SirketKodu = sirket });
                db.SaveChanges();

                Assert.Equal(1, db.MuhasebeHesapPlani.Count(h => h.SirketKodu == sirket));
            }
            Assert.Equal("1", Sql("SELECT COUNT(*) FROM `" + baskaDb + "`.MuhasebeHesapPlani WHERE SirketKodu = @s"));
            Assert.Equal("0", Sql("SELECT COUNT(*) FROM MuhasebeHesapPlani WHERE SirketKodu = @s"));
        }

        [Fact]
        public void LeftJoinThroughNullRowGivesNull()
        {
            Sql("INSERT INTO MuhasebeHesapPlani (Kod, SirketKodu) VALUES ('100', @s), ('102', @s);"
                + "INSERT INTO MuhasebeFisDetaylari (HesapId, Borc, Alacak, SirketKodu) SELECT Id, 150, 40, @s FROM MuhasebeHesapPlani WHERE SirketKodu = @s AND Kod = '100';");
            using (Erp_EntitiyEntities db = new Erp_EntitiyEntities())
            {
                var satirlar = db.MuhasebeHesapPlani.Where(h => h.SirketKodu == sirket)
                    .GroupJoin(db.MuhasebeFisDetaylari, h => h.Id, d => d.HesapId, (h, d) => new { h, d })
                    .SelectMany(hd => hd.d.DefaultIfEmpty(), (hd, detay) => new { hd.h.Kod, detay.HesapId, Bakiye = detay.Borc - detay.Alacak })
                    .OrderBy(s => s.Kod)
                    .ToList();

                Assert.Equal(110m, satirlar[0].Bakiye);
                Assert.Null(satirlar[1].HesapId);
                Assert.Null(satirlar[1].Bakiye);
            }
        }

        /// <summary>Runs SQL on ErpDevir (@s is this test's SirketKodu); returns the first value as text.</summary>
        private string Sql(string sql)
        {
            string baglanti = ConfigurationManager.ConnectionStrings["Erp_EntitiyEntities"].ConnectionString;
            using (MySqlConnection connection = new MySqlConnection(baglanti))
            using (MySqlCommand command = new MySqlCommand(sql, connection))
            {
                connection.Open();
                command.Parameters.AddWithValue("@s", sirket);
                object value = command.ExecuteScalar();
                return value == null ? null : Convert.ToString(value);
            }
        }
    }
}
