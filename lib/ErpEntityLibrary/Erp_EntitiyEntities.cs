/*
 * Builds the Entity Framework context and chooses its connection at construction.
 * BaglantiCumlesiGetir either names a configured entry outright or, failing that, takes the
 * default entry's store connection string and points its catalog at the database named by
 * Baglanti.ConnectionAdi. SaglayiciBaglantisi unwraps an EntityClient string to its inner store
 * string, and KatalogDegistir rewrites or appends the catalog. Baglanti.ConnectionAdi is shared
 * static state, so it must be set before a context is created for that context to use it.
 */
using System.Configuration;
using System.Data.Common;
using System.Data.Entity;
using System.Text.RegularExpressions;

namespace ErpEntityLibrary
{
    /// <summary>
    /// The ERP database: one set per table, named as the table. The connection comes from
    /// Baglanti.ConnectionAdi, read each time a context is built.
    /// </summary>
    public class Erp_EntitiyEntities : DbContext
    {
        /// <summary>
        /// The base call runs BaglantiCumlesiGetir once per construction, so changing
        /// Baglanti.ConnectionAdi affects only contexts built afterwards, not ones already open.
        /// </summary>
        public Erp_EntitiyEntities()
            : base(BaglantiCumlesiGetir())
        {
        }

        public virtual DbSet<BankaFisleri> BankaFisleri { get; set; }
        public virtual DbSet<BankaHareketleri> BankaHareketleri { get; set; }
        public virtual DbSet<BankaHesaplari> BankaHesaplari { get; set; }
        public virtual DbSet<Bankalar> Bankalar { get; set; }
        public virtual DbSet<BelgeDetaylari> BelgeDetaylari { get; set; }
        public virtual DbSet<Bolumler> Bolumler { get; set; }
        public virtual DbSet<CariAltGruplari> CariAltGruplari { get; set; }
        public virtual DbSet<CariDokumanBelge> CariDokumanBelge { get; set; }
        public virtual DbSet<CariGruplari> CariGruplari { get; set; }
        public virtual DbSet<CariHareketFisleri> CariHareketFisleri { get; set; }
        public virtual DbSet<CariHareketleri> CariHareketleri { get; set; }
        public virtual DbSet<CariSube> CariSube { get; set; }
        /// <summary>
        /// The set name Cariler differs from its entity type Cari, as KasaKartlari and Malzemeler
        /// do from theirs; LINQ queries go through these property names.
        /// </summary>
        public virtual DbSet<Cari> Cariler { get; set; }
        public virtual DbSet<Cekler> Cekler { get; set; }
        public virtual DbSet<DemirBasOzellik> DemirBasOzellik { get; set; }
        public virtual DbSet<DemirbasAmortisman> DemirbasAmortisman { get; set; }
        public virtual DbSet<DemirbasResimleri> DemirbasResimleri { get; set; }
        public virtual DbSet<Demirbaslar> Demirbaslar { get; set; }
        public virtual DbSet<EfaturaMalzemeEsleme> EfaturaMalzemeEsleme { get; set; }
        public virtual DbSet<Fiyatlar> Fiyatlar { get; set; }
        public virtual DbSet<KaliteKontrolSabitleriRecete> KaliteKontrolSabitleriRecete { get; set; }
        public virtual DbSet<KasaKarti> KasaKartlari { get; set; }
        public virtual DbSet<Kredi> Kredi { get; set; }
        public virtual DbSet<KrediKartHarcama> KrediKartHarcama { get; set; }
        public virtual DbSet<KrediKartHarcamaDetay> KrediKartHarcamaDetay { get; set; }
        public virtual DbSet<KrediKartlari> KrediKartlari { get; set; }
        public virtual DbSet<KrediOdemePlani> KrediOdemePlani { get; set; }
        public virtual DbSet<Makineler> Makineler { get; set; }
        public virtual DbSet<MalzemeAltKategoriler> MalzemeAltKategoriler { get; set; }
        public virtual DbSet<MalzemeAmbarlari> MalzemeAmbarlari { get; set; }
        public virtual DbSet<MalzemeBarkodlari> MalzemeBarkodlari { get; set; }
        public virtual DbSet<MalzemeDokumanBelge> MalzemeDokumanBelge { get; set; }
        public virtual DbSet<MalzemeFisleri> MalzemeFisleri { get; set; }
        public virtual DbSet<MalzemeGruplari> MalzemeGruplari { get; set; }
        public virtual DbSet<MalzemeKategorileri> MalzemeKategorileri { get; set; }
        public virtual DbSet<MalzemeResimleri> MalzemeResimleri { get; set; }
        public virtual DbSet<Malzeme> Malzemeler { get; set; }
        public virtual DbSet<MasrafMerkezleri> MasrafMerkezleri { get; set; }
        public virtual DbSet<MuhasebeFisDetaylari> MuhasebeFisDetaylari { get; set; }
        public virtual DbSet<MuhasebeFisleri> MuhasebeFisleri { get; set; }
        public virtual DbSet<MuhasebeHesapPlani> MuhasebeHesapPlani { get; set; }
        public virtual DbSet<NumaraSablonu> NumaraSablonu { get; set; }
        public virtual DbSet<OdemeTipleri> OdemeTipleri { get; set; }
        public virtual DbSet<Personel> Personel { get; set; }
        public virtual DbSet<PersonelHareketFisleri> PersonelHareketFisleri { get; set; }
        public virtual DbSet<PersonelHareketleri> PersonelHareketleri { get; set; }
        public virtual DbSet<Plasiyer> Plasiyer { get; set; }
        public virtual DbSet<ProjeDokuman> ProjeDokuman { get; set; }
        public virtual DbSet<ProjeKodlari> ProjeKodlari { get; set; }
        public virtual DbSet<ProjeResimleri> ProjeResimleri { get; set; }
        public virtual DbSet<Rehber> Rehber { get; set; }
        public virtual DbSet<ReportsLayout> ReportsLayout { get; set; }
        public virtual DbSet<Senetler> Senetler { get; set; }
        public virtual DbSet<SiparisDetaylari> SiparisDetaylari { get; set; }
        public virtual DbSet<Siparisler> Siparisler { get; set; }
        public virtual DbSet<Sirketler> Sirketler { get; set; }
        public virtual DbSet<TasiyiciFirma> TasiyiciFirma { get; set; }
        public virtual DbSet<TasiyiciPersoneller> TasiyiciPersoneller { get; set; }
        public virtual DbSet<UretimReceteAmbalaj> UretimReceteAmbalaj { get; set; }
        public virtual DbSet<UretimReceteAsamaResimleri> UretimReceteAsamaResimleri { get; set; }
        public virtual DbSet<UretimReceteAsamalari> UretimReceteAsamalari { get; set; }
        public virtual DbSet<UretimReceteAsamalariDokumanBelge> UretimReceteAsamalariDokumanBelge { get; set; }
        public virtual DbSet<UretimReceteDetaylari> UretimReceteDetaylari { get; set; }
        public virtual DbSet<UretimReceteGiderleri> UretimReceteGiderleri { get; set; }
        public virtual DbSet<UretimReceteleri> UretimReceteleri { get; set; }
        public virtual DbSet<UretimRecetesiMasrafMerkeziBaglanti> UretimRecetesiMasrafMerkeziBaglanti { get; set; }
        public virtual DbSet<UretimRecetesiTemelOrtakUretilecekMalzeme> UretimRecetesiTemelOrtakUretilecekMalzeme { get; set; }
        public virtual DbSet<VisaPoslar> VisaPoslar { get; set; }

        /// <summary>
        /// "name=X" when the config has an entry X = Baglanti.ConnectionAdi. Otherwise X is a database
        /// name: the store connection string of the default entry with its catalog set to X.
        /// </summary>
        private static string BaglantiCumlesiGetir()
        {
            // A null or empty ConnectionAdi falls back to the default entry name, so the result is
            // never built from an empty name.
            string ad = string.IsNullOrEmpty(Baglanti.ConnectionAdi) ? Baglanti.VarsayilanConnectionAdi : Baglanti.ConnectionAdi;
            // ConnectionStrings returns null for a name with no entry, which is what separates a
            // configured entry name from a bare database name.
            if (ConfigurationManager.ConnectionStrings[ad] != null)
            {
                // The "name=" form makes EF read that exact config entry, including any
                // EntityClient metadata it holds.
                return "name=" + ad;
            }
            // From here on, ad is treated as a database name rather than an entry name.
            ConnectionStringSettings varsayilan = ConfigurationManager.ConnectionStrings[Baglanti.VarsayilanConnectionAdi];
            if (varsayilan == null)
            {
                // With no default entry to rewrite, the unknown name is passed on as "name=ad", so
                // EF reports the missing entry instead of this method.
                return "name=" + ad;
            }
            // Only the store part of the default entry is passed, so any EntityClient metadata is
            // dropped. For example, an inner string "data source=.;initial catalog=Erp;integrated
            // security=True" with ad "Erp2025" becomes "data source=.;initial
            // catalog=Erp2025;integrated security=True".
            return KatalogDegistir(SaglayiciBaglantisi(varsayilan.ConnectionString), ad);
        }

        /// <summary>The inner store connection string of an EntityClient string; any other string as is.</summary>
        private static string SaglayiciBaglantisi(string baglanti)
        {
            // The builder parses key/value pairs, matches keys case-insensitively and removes the
            // quotes around a quoted value, so the inner string comes back unquoted.
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = baglanti;
            object ic;
            if (builder.TryGetValue("provider connection string", out ic) && ic != null)
            {
                return ic.ToString();
            }
            // A plain store string with no "provider connection string" key is returned unchanged.
            return baglanti;
        }

        /// <summary>
        /// Sets the catalog, keeping the key as written (the callers' regexes look for
        /// "initial catalog=" / "Initial Catalog="); adds "initial catalog=" when there is none.
        /// </summary>
        private static string KatalogDegistir(string baglanti, string veritabani)
        {
            // A name containing ';' or '"' is wrapped in single quotes so that it stays a single
            // value; for example, A;B becomes 'A;B'.
            string deger = veritabani.IndexOfAny(new[] { ';', '"' }) >= 0 ? "'" + veritabani + "'" : veritabani;
            // The lookbehind needs the start of the string or a ';', then "initial catalog" or
            // "database" in any case, then '='. Only the value is matched (a double-quoted run, a
            // single-quoted run, or text up to the next ';'), so the key keeps its original
            // spelling.
            Regex katalog = new Regex(@"(?<=(^|;)\s*(initial catalog|database)\s*=\s*)(""[^""]*""|'[^']*'|[^;]*)", RegexOptions.IgnoreCase);
            if (katalog.IsMatch(baglanti))
            {
                // A count of 1 replaces only the first catalog value. '$' is doubled because
                // Regex.Replace treats it as a substitution marker, so a name like Erp$1 is
                // written literally.
                return katalog.Replace(baglanti, deger.Replace("$", "$$"), 1);
            }
            // Trailing ';' and spaces are trimmed first so that no empty segment is left; for
            // example, "Data Source=.; " becomes "Data Source=.;initial catalog=Erp2025".
            return baglanti.TrimEnd(';', ' ') + ";initial catalog=" + deger;
        }
    }
}
