// One class per table of Erp_EntitiyEntities, with the columns the program uses. The key is the
// [Key] property, else Id/ID; every key is an identity column (see Schema.sql).
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace ErpEntityLibrary
{
    /// <summary>
    /// Plain classes that Entity Framework fills from the Erp_EntitiyEntities tables and writes
    /// back to them, one object per row and one property per column. Under EF's default naming, the
    /// property name is the column name. None has a navigation property or foreign-key attribute,
    /// so links such as FisId, CariId, MalzemeId, HarcamaId or ReceteId are bare nullable ints. EF
    /// neither loads nor checks these links, so queries must join on the values themselves. Most
    /// tables carry a SirketKodu string that divides rows by company. Nullable property types stand
    /// for nullable columns, and a non-nullable int stays 0 on a new object until it is set.
    /// </summary>
    public class BankaFisleri
    {
        /// <summary>
        /// A new BankaFisleri starts with ID at 0. EF treats an int key as generated by the
        /// database, so once SaveChanges inserts the row it copies the issued value back into this
        /// property. Code that needs the new ID for other rows must read it after that call, not
        /// before.
        /// </summary>
        public int ID { get; set; }
        public string No { get; set; }
        public DateTime? Tarih { get; set; }
        public int? Turu { get; set; }
        public string Aciklama { get; set; }
        public string BelgeNo { get; set; }
        public string BolumKodu { get; set; }
        public string SirketKodu { get; set; }
        public string Ozelkod { get; set; }
        /// <summary>
        /// Tutar is a stored column and is not computed here from any other value. Code that
        /// changes amounts elsewhere must write this figure itself, or it keeps its old value.
        /// </summary>
        public decimal? Tutar { get; set; }
        public int? Durumu { get; set; }
        /// <summary>
        /// GizliBelge has three states: true, false and NULL. A filter such as x.GizliBelge ==
        /// false leaves out rows where the column is NULL, so code that means "not true" must test
        /// for null as well. For rows holding true, false and NULL, that filter returns only the
        /// false row.
        /// </summary>
        public bool? GizliBelge { get; set; }
        public DateTime? EklemeZamani { get; set; }
        /// <summary>
        /// The id and the name of the adding user are two separate stored columns. Nothing in this
        /// class keeps the name in step with the id; each holds whatever was last written to it.
        /// </summary>
        public int? EkleyenKullaniciId { get; set; }
        public string EkleyenKullaniciAdiSoyadi { get; set; }
    }

    /// <summary>
    /// Other rows are reached only through the plain ints FisId, BankaHesapId and KrediKartiId.
    /// Loading a movement never brings the rows those ids point to. A query that needs them must
    /// join on the values, and a null in any of them simply means no link.
    /// </summary>
    public class BankaHareketleri
    {
        public int ID { get; set; }
        public int? FisId { get; set; }
        public int? BankaHesapId { get; set; }
        public DateTime? Tarih { get; set; }
        public string No { get; set; }
        public string BelgeNo { get; set; }
        public string Aciklama { get; set; }
        public int? GirisCikisKodu { get; set; }
        /// <summary>
        /// SQL SUM skips NULLs, so summing Tutar over rows holding 100, NULL and 25 gives 125. Over
        /// no rows at all, EF returns null for a decimal? selector rather than 0, so totals need
        /// "?? 0" before arithmetic.
        /// </summary>
        public decimal? Tutar { get; set; }
        /// <summary>
        /// Turu is a short? here while most classes use int?. EF requires the property type to
        /// match the column's SQL type, and a mismatch fails when rows are read. Widening this
        /// property without changing the column therefore breaks every query on the table.
        /// </summary>
        public short? Turu { get; set; }
        public int? KrediKartiId { get; set; }
        public string SirketKodu { get; set; }
        public string BolumKodu { get; set; }
        /// <summary>
        /// DovizTuru is an int? here but a short? in CariHareketleri and Cekler. Copying from those
        /// classes into this one converts implicitly. The other way needs an explicit cast, and in
        /// an unchecked context a value of 40000 would wrap to a negative short.
        /// </summary>
        public int? DovizTuru { get; set; }
        public decimal? DovizKuru { get; set; }
        public decimal? DovizTutar { get; set; }
    }

    /// <summary>
    /// Only ID, BankaId, DevirId and SirketKodu are mapped, so an object loaded here shows nothing
    /// else. An insert through this class leaves every unmapped column to its database default or
    /// NULL. An unmapped NOT NULL column without a default makes that insert fail.
    /// </summary>
    public class BankaHesaplari
    {
        public int ID { get; set; }
        public int? BankaId { get; set; }
        public int? DevirId { get; set; }
        public string SirketKodu { get; set; }
    }

    /// <summary>
    /// Maps only the key, DevirId and SirketKodu. The same limits on reading and inserting apply as
    /// for BankaHesaplari.
    /// </summary>
    public class Bankalar
    {
        public int ID { get; set; }
        public int? DevirId { get; set; }
        public string SirketKodu { get; set; }
    }

    /// <summary>
    /// Every price, discount, tax and total on a document line is its own column. No property
    /// computes Net, IskTutari or GenelTutar from the others, so code that edits Miktar or
    /// BrmFiyati must recompute and write the dependent columns itself. Otherwise the stored totals
    /// keep their old values.
    /// </summary>
    public class BelgeDetaylari
    {
        public int Id { get; set; }
        /// <summary>
        /// AmbarKodu is a text column. MalzemeFisleri, CariHareketleri and Siparisler instead hold
        /// an int AmbarId, so matching a line to those rows cannot use one key type throughout.
        /// </summary>
        public string AmbarKodu { get; set; }
        public decimal? AnaMiktari { get; set; }
        public int? BelgeId { get; set; }
        public string BolumKodu { get; set; }
        /// <summary>
        /// Brm, BrmCarpani, BrmSira and AnaMiktari are stored per line as they were written. This
        /// class converts nothing between units.
        /// </summary>
        public string Brm { get; set; }
        public decimal? BrmCarpani { get; set; }
        public decimal? BrmFiyati { get; set; }
        public int? BrmSira { get; set; }
        public decimal? Brut { get; set; }
        public int? CariHesapId { get; set; }
        public int? CariHesapSubeId { get; set; }
        public decimal? EkKdv { get; set; }
        /// <summary>
        /// The three general discount rates and their three amounts are six independent columns.
        /// Setting GenelIsk2 alone leaves GenelIskTutar2 unchanged.
        /// </summary>
        public decimal? GenelIsk1 { get; set; }
        public decimal? GenelIsk2 { get; set; }
        public decimal? GenelIsk3 { get; set; }
        public decimal? GenelIskTutar1 { get; set; }
        public decimal? GenelIskTutar2 { get; set; }
        public decimal? GenelIskTutar3 { get; set; }
        public decimal? GenelTutar { get; set; }
        public int? GirisCikisKodu { get; set; }
        public bool? GizliBelge { get; set; }
        /// <summary>
        /// Eight discount slots follow, each with a rate column and a separate amount column. The
        /// pairs are independent, so changing Isk3 does not touch Isk3Tutar or IskTutari. A ninth
        /// slot would need a new column and property pair.
        /// </summary>
        public decimal? Isk1 { get; set; }
        public decimal? Isk1Tutar { get; set; }
        public decimal? Isk2 { get; set; }
        public decimal? Isk2Tutar { get; set; }
        public decimal? Isk3 { get; set; }
        public decimal? Isk3Tutar { get; set; }
        public decimal? Isk4 { get; set; }
        public decimal? Isk4Tutar { get; set; }
        public decimal? Isk5 { get; set; }
        public decimal? Isk5Tutar { get; set; }
        public decimal? Isk6 { get; set; }
        public decimal? Isk6Tutar { get; set; }
        public decimal? Isk7 { get; set; }
        public decimal? Isk7Tutar { get; set; }
        public decimal? Isk8 { get; set; }
        public decimal? Isk8Tutar { get; set; }
        public decimal? IskTutari { get; set; }
        public decimal? KdvOran { get; set; }
        public int? MalzemeId { get; set; }
        public decimal? Masraf { get; set; }
        public decimal? Miktar { get; set; }
        public decimal? Net { get; set; }
        public string No { get; set; }
        public int? PersonelId { get; set; }
        public string SirketKodu { get; set; }
        public DateTime? Tarih { get; set; }
        public int? TeknikServisMalzemeId { get; set; }
        /// <summary>
        /// TevfikatPay and TevfikatPayda are kept as two ints, and TevfikatTutar is stored beside
        /// them. This class does no arithmetic with them.
        /// </summary>
        public int? TevfikatPay { get; set; }
        public int? TevfikatPayda { get; set; }
        public decimal? TevfikatTutar { get; set; }
        public int? Turu { get; set; }
        /// <summary>
        /// Each Yansiyan amount has a matching Fiyat column. The six values are stored
        /// independently and none is derived here from another.
        /// </summary>
        public decimal? YansiyanDisTicaretMasraflari { get; set; }
        public decimal? YansiyanDisTicaretMasraflariFiyat { get; set; }
        public decimal? YansiyanFiyatFarkiHizmetBedeliGelirleri { get; set; }
        public decimal? YansiyanFiyatFarkiHizmetBedeliGelirleriFiyat { get; set; }
        public decimal? YansiyanGiderlerNet { get; set; }
        public decimal? YansiyanGiderlerNetFiyat { get; set; }
    }

    /// <summary>
    /// Other classes carry BolumKodu as their own string rather than as Bolumler.Id, so a match to
    /// this table is by equal text only. Nothing in these classes stops two Bolumler rows from
    /// sharing a code.
    /// </summary>
    public class Bolumler
    {
        public int Id { get; set; }
        public string Aciklama { get; set; }
        public string Adi { get; set; }
        public string BolumKodu { get; set; }
        public string SirketKodu { get; set; }
    }

    /// <summary>
    /// Maps only the key, DevirId, PlasiyerId and SirketKodu out of the account's columns.
    /// PlasiyerId is a plain int matched by value to Plasiyer.PlasiyerId.
    /// </summary>
    public class Cari
    {
        /// <summary>
        /// CariId would also pass EF's class-name-plus-Id convention. The attribute makes the key
        /// explicit, so it stays the key even if the class is renamed.
        /// </summary>
        [Key]
        public int CariId { get; set; }
        public int? DevirId { get; set; }
        public int? PlasiyerId { get; set; }
        public string SirketKodu { get; set; }
    }

    /// <summary>
    /// Only Id and SirketKodu are mapped. That is enough to count, find or delete rows per company,
    /// but reading any other column needs a new property spelled like that column.
    /// </summary>
    public class CariAltGruplari
    {
        public int Id { get; set; }
        public string SirketKodu { get; set; }
    }

    /// <summary>
    /// Has no SirketKodu. Filtering these rows by company has to go through CariId and a join to
    /// Cari.
    /// </summary>
    public class CariDokumanBelge
    {
        public int Id { get; set; }
        public int? CariId { get; set; }
    }

    /// <summary>
    /// Maps just the key and SirketKodu, like CariAltGruplari.
    /// </summary>
    public class CariGruplari
    {
        public int Id { get; set; }
        public string SirketKodu { get; set; }
    }

    /// <summary>
    /// A header row of its own, with the key spelled ID. No property holds the related
    /// CariHareketleri rows; they can only be found by matching stored values.
    /// </summary>
    public class CariHareketFisleri
    {
        public int ID { get; set; }
        public string Aciklama { get; set; }
        /// <summary>
        /// AcilisKaydi is a bool? like GizliBelge, so a NULL value is neither true nor false in a
        /// query filter.
        /// </summary>
        public bool? AcilisKaydi { get; set; }
        public string BelgeNo { get; set; }
        public string BolumKodu { get; set; }
        public int? Durumu { get; set; }
        public DateTime? EklemeZamani { get; set; }
        public string EkleyenKullaniciAdiSoyadi { get; set; }
        public int? EkleyenKullaniciId { get; set; }
        public bool? GizliBelge { get; set; }
        public string No { get; set; }
        public string Ozelkod { get; set; }
        public int? PlasiyerId { get; set; }
        public string SirketKodu { get; set; }
        public DateTime? Tarih { get; set; }
        public int? Turu { get; set; }
        public decimal? Tutar { get; set; }
    }

    /// <summary>
    /// Borc, Alacak, Tutar and AcikTutar are four stored columns, and none is computed from the
    /// others here. For example, a row can hold Borc 100 and Alacak 0 with any AcikTutar at all. A
    /// balance over rows must sum Borc and Alacak in the query.
    /// </summary>
    public class CariHareketleri
    {
        public int ID { get; set; }
        public decimal? AcikTutar { get; set; }
        public string Aciklama { get; set; }
        public decimal? Alacak { get; set; }
        public int? AmbarId { get; set; }
        public string BelgeNo { get; set; }
        public string BelgeOzelKodu { get; set; }
        public string BolumKodu { get; set; }
        public decimal? Borc { get; set; }
        public int? CariId { get; set; }
        public decimal? DovizKuru { get; set; }
        /// <summary>
        /// DovizTuru is short? in this class. EF reads it only if the column is a smallint, and
        /// assigning it to the int? DovizTuru of BankaHareketleri converts implicitly.
        /// </summary>
        public short? DovizTuru { get; set; }
        public decimal? DovizTutar { get; set; }
        public int? GirisCikisKodu { get; set; }
        public bool? GizliBelge { get; set; }
        /// <summary>
        /// HareketBelgeId and HareketModul are two plain ints that no mapping ties to any class.
        /// Nothing here selects a table from them.
        /// </summary>
        public int? HareketBelgeId { get; set; }
        public int? HareketModul { get; set; }
        public DateTime? KayitTarihi { get; set; }
        public string No { get; set; }
        public int? PlasiyerId { get; set; }
        public string SirketKodu { get; set; }
        public DateTime? Tarih { get; set; }
        public int? Turu { get; set; }
        public decimal? Tutar { get; set; }
        /// <summary>
        /// Vade is nullable. SQL Server sorts NULL before every date in ascending order, so
        /// ordering by Vade lists rows without a due date first.
        /// </summary>
        public DateTime? Vade { get; set; }
    }

    /// <summary>
    /// Maps the key, the owning CariId as a plain int, and SirketKodu. EF does not delete branches
    /// along with a Cari, since the model holds no relation between them.
    /// </summary>
    public class CariSube
    {
        public int Id { get; set; }
        public int? CariId { get; set; }
        public string SirketKodu { get; set; }
    }

    /// <summary>
    /// Loading a Cekler object also reads the whole Resim byte array, because EF loads every mapped
    /// column. A query that needs only a few fields can project them with Select so that the image
    /// bytes are not fetched.
    /// </summary>
    public class Cekler
    {
        public int Id { get; set; }
        public string Aciklama { get; set; }
        public string Banka { get; set; }
        public string BankaHesapNo { get; set; }
        public string BankaIBAN { get; set; }
        /// <summary>
        /// BankaId and TahsileCikilanBankaHesapId are separate nullable ints. A null in either
        /// means no link, and EF checks neither against the bank tables.
        /// </summary>
        public int? BankaId { get; set; }
        public string BorcluAdi { get; set; }
        public string BorcluVergiNoTckNo { get; set; }
        public string Ciro { get; set; }
        public int? DevirId { get; set; }
        public string DisProgramFizikselKod { get; set; }
        public short? DovizTuru { get; set; }
        public decimal? DovizTutari { get; set; }
        /// <summary>
        /// Durumu, Tur and DovizTuru are short? here, so each must match a smallint column.
        /// Assigning an int to them needs an explicit cast.
        /// </summary>
        public short? Durumu { get; set; }
        public string DuzeltenKullaniciAdiSoyadi { get; set; }
        public int? DuzeltenKullaniciId { get; set; }
        public DateTime? DuzeltmeZamani { get; set; }
        public DateTime? EklemeZamani { get; set; }
        public string EkleyenKullaniciAdiSoyadi { get; set; }
        public int? EkleyenKullaniciId { get; set; }
        public string No { get; set; }
        public string OdemeYeri { get; set; }
        public string Ozelkod { get; set; }
        public int? ProjeId { get; set; }
        public byte[] Resim { get; set; }
        public string SeriNo { get; set; }
        public string SirketKodu { get; set; }
        public int? TahsileCikilanBankaHesapId { get; set; }
        public short? Tur { get; set; }
        public decimal? Tutar { get; set; }
        public DateTime? Vade { get; set; }
        /// <summary>
        /// VerenCariId and VerilenCariId are two independent columns. Nothing here requires one,
        /// both or neither to be set.
        /// </summary>
        public int? VerenCariId { get; set; }
        public int? VerilenCariId { get; set; }
        public string ZimmetAciklamasi { get; set; }
        public int? ZimmetPlasiyerId { get; set; }
    }

    /// <summary>
    /// DemirbasId is spelled with a lowercase b here, while DemirbasAmortisman uses DemirBasId. C#
    /// property names are case-sensitive, so a query against each class must use that class's own
    /// spelling.
    /// </summary>
    public class DemirBasOzellik
    {
        public int Id { get; set; }
        public string Aciklama { get; set; }
        public int? DemirbasId { get; set; }
        public string Ozellik { get; set; }
        public string OzellikDeger { get; set; }
        /// <summary>
        /// Resim is read in full whenever a DemirBasOzellik row is loaded as an entity.
        /// </summary>
        public byte[] Resim { get; set; }
    }

    /// <summary>
    /// Maps only the key, DemirBasId, SirketKodu and Tarih. A query for one asset's rows filters on
    /// DemirBasId by value.
    /// </summary>
    public class DemirbasAmortisman
    {
        public int Id { get; set; }
        public int? DemirBasId { get; set; }
        public string SirketKodu { get; set; }
        public DateTime? Tarih { get; set; }
    }

    /// <summary>
    /// Three image columns are loaded together with every row. Selecting only Id and DemirbasId
    /// with a projection avoids reading the byte arrays when they are not needed.
    /// </summary>
    public class DemirbasResimleri
    {
        public int Id { get; set; }
        public int? DemirbasId { get; set; }
        public byte[] img1 { get; set; }
        public byte[] img2 { get; set; }
        public byte[] img3 { get; set; }
    }

    /// <summary>
    /// Only the key, DevirId and SirketKodu are mapped.
    /// </summary>
    public class Demirbaslar
    {
        public int Id { get; set; }
        public int? DevirId { get; set; }
        public string SirketKodu { get; set; }
    }

    /// <summary>
    /// CariId, DemirbasId and MalzemeId are all nullable, and nothing here requires exactly one of
    /// them to be set. Code reading a row must handle any mix of nulls.
    /// </summary>
    public class EfaturaMalzemeEsleme
    {
        public int Id { get; set; }
        public int? CariId { get; set; }
        public int? DemirbasId { get; set; }
        public int? MalzemeId { get; set; }
        public string SirketKodu { get; set; }
    }

    /// <summary>
    /// Maps only the key, MalzemeId and SirketKodu. Nothing in the class limits how many rows one
    /// MalzemeId may have.
    /// </summary>
    public class Fiyatlar
    {
        public int Id { get; set; }
        public int? MalzemeId { get; set; }
        public string SirketKodu { get; set; }
    }

    /// <summary>
    /// Sira is nullable. Ordering by it ascending in SQL Server puts NULL first, so rows with Sira
    /// 2, NULL and 1 come back as NULL, 1, 2.
    /// </summary>
    public class KaliteKontrolSabitleriRecete
    {
        public int Id { get; set; }
        public string Kriter { get; set; }
        /// <summary>
        /// OlmasiGerekenDeger is stored as text. Any numeric comparison needs parsing first, since
        /// as text "10" sorts before "9".
        /// </summary>
        public string OlmasiGerekenDeger { get; set; }
        public int? ReceteId { get; set; }
        public int? Sira { get; set; }
    }

    /// <summary>
    /// Maps only Id and SirketKodu.
    /// </summary>
    public class KasaKarti
    {
        public int Id { get; set; }
        public string SirketKodu { get; set; }
    }

    /// <summary>
    /// Kapandi is a bool?. A filter of Kapandi == false skips rows where it is NULL, so a row whose
    /// Kapandi was never set is neither counted as closed nor as open.
    /// </summary>
    public class Kredi
    {
        public int Id { get; set; }
        public int? BankaHesapId { get; set; }
        public int? DevirId { get; set; }
        /// <summary>
        /// The three HizmetKartiId columns are independent nullable ints. Each may be null on its
        /// own, and none is tied by EF to any class.
        /// </summary>
        public int? HizmetKartiIdFaiz { get; set; }
        public int? HizmetKartiIdKkdf { get; set; }
        public int? HizmetKartiIdVergi { get; set; }
        public bool? Kapandi { get; set; }
        public string SirketKodu { get; set; }
    }

    /// <summary>
    /// Holds the spending header. Its instalment rows live in KrediKartHarcamaDetay and are matched
    /// only by HarcamaId value.
    /// </summary>
    public class KrediKartHarcama
    {
        /// <summary>
        /// HarcamaId is neither Id/ID nor KrediKartHarcamaId, so EF's convention would find no key
        /// at all. Without this attribute, model building fails for the class.
        /// </summary>
        [Key]
        public int HarcamaId { get; set; }
        public string Aciklama { get; set; }
        public int? BankaHareketId { get; set; }
        public string BolumKodu { get; set; }
        public int? CariFisId { get; set; }
        public int? CariId { get; set; }
        public bool? Devir { get; set; }
        public int? IslemFisiMuhasebeHesapId { get; set; }
        public int? ProjeId { get; set; }
        public string SirketKodu { get; set; }
        /// <summary>
        /// TaksitSayisi and TaksitTutari are stored values. Nothing here checks them against the
        /// number or sum of the detail rows sharing this HarcamaId.
        /// </summary>
        public int? TaksitSayisi { get; set; }
        public decimal? TaksitTutari { get; set; }
        public DateTime? Tarih { get; set; }
    }

    /// <summary>
    /// HarcamaId has the same name as KrediKartHarcama's key but is a plain nullable int. EF does
    /// not delete these rows along with their KrediKartHarcama, because the model holds no
    /// relation.
    /// </summary>
    public class KrediKartHarcamaDetay
    {
        public int Id { get; set; }
        public int? HarcamaId { get; set; }
        public int? KrediKartId { get; set; }
        /// <summary>
        /// Odendi and OdenenTutar are separate columns. Marking a row paid does not set the paid
        /// amount, and a part payment can leave Odendi false or NULL with OdenenTutar above zero.
        /// </summary>
        public bool? Odendi { get; set; }
        public decimal? OdenenTutar { get; set; }
        public int? ProjeId { get; set; }
        public int? TaksitNo { get; set; }
        public DateTime? Tarih { get; set; }
        public decimal? Tutar { get; set; }
        public DateTime? Vade { get; set; }
    }

    /// <summary>
    /// CariKodu is a text code rather than an int CariId, so matching a card to an account is by
    /// string. KartSon4No is text too, so a value such as "0042" keeps its leading zeros.
    /// </summary>
    public class KrediKartlari
    {
        public int Id { get; set; }
        public int? BankaHesapId { get; set; }
        public string CariKodu { get; set; }
        /// <summary>
        /// HesapKesimGunu and OdemeHesapKesimGunSayisi are plain nullable ints. This class enforces
        /// no range on them.
        /// </summary>
        public int? HesapKesimGunu { get; set; }
        public string KartAdi { get; set; }
        public string KartSon4No { get; set; }
        /// <summary>
        /// Limit is nullable. A NULL limit takes part in no comparison, so Limit &gt; x is false
        /// for such a row.
        /// </summary>
        public decimal? Limit { get; set; }
        public int? OdemeHesapKesimGunSayisi { get; set; }
        public string SirketKodu { get; set; }
        public DateTime? SktTarihi { get; set; }
    }

    /// <summary>
    /// Maps the key, KrediId, OdemeBankaHareketId, Devirden and SirketKodu. A row with
    /// OdemeBankaHareketId null has no payment movement linked to it.
    /// </summary>
    public class KrediOdemePlani
    {
        public int Id { get; set; }
        public bool? Devirden { get; set; }
        public int? KrediId { get; set; }
        public int? OdemeBankaHareketId { get; set; }
        public string SirketKodu { get; set; }
    }

    /// <summary>
    /// Maps only the key, DevirId and SirketKodu.
    /// </summary>
    public class Makineler
    {
        public int Id { get; set; }
        public int? DevirId { get; set; }
        public string SirketKodu { get; set; }
    }

    /// <summary>
    /// Most of the material columns are left unmapped. Inserts through this class rely on the
    /// database to fill the rest, as with BankaHesaplari.
    /// </summary>
    public class Malzeme
    {
        /// <summary>
        /// MalzemeId also fits EF's class-name-plus-Id convention. The attribute fixes it as the
        /// key regardless of the class name.
        /// </summary>
        [Key]
        public int MalzemeId { get; set; }
        public string Adi { get; set; }
        public string Brm1 { get; set; }
        public int? DevirId { get; set; }
        public string Kodu { get; set; }
        public int? MalzemeSinifId { get; set; }
        public string SirketKodu { get; set; }
        /// <summary>
        /// Turu is a non-nullable int, unlike most columns here. A new Malzeme saves it as 0 unless
        /// set, and reading a row where the column holds NULL fails at load time.
        /// </summary>
        public int Turu { get; set; }
    }

    /// <summary>
    /// Maps only Id and SirketKodu.
    /// </summary>
    public class MalzemeAltKategoriler
    {
        public int Id { get; set; }
        public string SirketKodu { get; set; }
    }

    /// <summary>
    /// The key is spelled ID here while most neighbouring classes use Id. Queries must use each
    /// class's exact spelling.
    /// </summary>
    public class MalzemeAmbarlari
    {
        public int ID { get; set; }
        public string AmbarKodu { get; set; }
        public int? DevirId { get; set; }
        public string SirketKodu { get; set; }
    }

    /// <summary>
    /// One MalzemeId can have many barcode rows, and nothing in this class makes Barkod unique. A
    /// lookup by Barkod may return more than one row.
    /// </summary>
    public class MalzemeBarkodlari
    {
        public int Id { get; set; }
        public string Barkod { get; set; }
        public int? BirimSira { get; set; }
        public int? MalzemeId { get; set; }
        public string SirketKodu { get; set; }
    }

    /// <summary>
    /// Has no SirketKodu. Company filtering goes through MalzemeId and a join to Malzeme.
    /// </summary>
    public class MalzemeDokumanBelge
    {
        public int Id { get; set; }
        public int? MalzemeId { get; set; }
    }

    /// <summary>
    /// The key is spelled Id, unlike BankaFisleri and CariHareketFisleri, which use ID. AmbarId is
    /// an int, whereas BelgeDetaylari names the store by AmbarKodu text.
    /// </summary>
    public class MalzemeFisleri
    {
        public int Id { get; set; }
        public string No { get; set; }
        public string Aciklama { get; set; }
        public string BelgeNo { get; set; }
        public bool? AcilisKaydi { get; set; }
        public string BolumKodu { get; set; }
        public int? PlasiyerId { get; set; }
        public decimal? Tutar { get; set; }
        public int? Durumu { get; set; }
        public string Ozelkod { get; set; }
        public string SirketKodu { get; set; }
        public DateTime? Tarih { get; set; }
        public int? Turu { get; set; }
        public int? AmbarId { get; set; }
        public bool? GizliBelge { get; set; }
        public DateTime? EklemeZamani { get; set; }
        public string EkleyenKullaniciAdiSoyadi { get; set; }
        public int? EkleyenKullaniciId { get; set; }
    }

    /// <summary>
    /// Maps only Id and SirketKodu.
    /// </summary>
    public class MalzemeGruplari
    {
        public int Id { get; set; }
        public string SirketKodu { get; set; }
    }

    /// <summary>
    /// Maps only Id and SirketKodu.
    /// </summary>
    public class MalzemeKategorileri
    {
        public int Id { get; set; }
        public string SirketKodu { get; set; }
    }

    /// <summary>
    /// Holds three image byte arrays per row, all loaded whenever an entity is read. Unlike
    /// DemirbasResimleri, it also carries SirketKodu, so it can be filtered by company directly.
    /// </summary>
    public class MalzemeResimleri
    {
        public int Id { get; set; }
        public int? MalzemeId { get; set; }
        public string SirketKodu { get; set; }
        public byte[] img1 { get; set; }
        public byte[] img2 { get; set; }
        public byte[] img3 { get; set; }
    }

    /// <summary>
    /// Only the key, DevirId and SirketKodu are mapped.
    /// </summary>
    public class MasrafMerkezleri
    {
        public int Id { get; set; }
        public int? DevirId { get; set; }
        public string SirketKodu { get; set; }
    }

    /// <summary>
    /// Borc, Alacak and Tutar are separate stored columns. Nothing here makes a slip's lines
    /// balance; that has to be checked by summing Borc and Alacak over rows with the same FisId.
    /// </summary>
    public class MuhasebeFisDetaylari
    {
        public int Id { get; set; }
        public string Aciklama { get; set; }
        public decimal? Alacak { get; set; }
        public string BolumKodu { get; set; }
        public decimal? Borc { get; set; }
        public decimal? DovizKuru { get; set; }
        public int? DovizTuru { get; set; }
        public decimal? DovizTutari { get; set; }
        public int? Durumu { get; set; }
        public int? FisId { get; set; }
        public int? GirisCikisKodu { get; set; }
        public int? HesapId { get; set; }
        public DateTime? KayitTarihi { get; set; }
        /// <summary>
        /// KaynakBelgeReferans and KaynakBelgeTuru are plain ints that no mapping ties to any
        /// class.
        /// </summary>
        public int? KaynakBelgeReferans { get; set; }
        public int? KaynakBelgeTuru { get; set; }
        /// <summary>
        /// KayıtEden is spelled as it stands, and the column name must match it character for
        /// character. The header class uses a differently spelled Kaydeden.
        /// </summary>
        public string KayıtEden { get; set; }
        public int? MasrafMerkeziId { get; set; }
        public int? ProjeKoduId { get; set; }
        public string SirketKodu { get; set; }
        public DateTime? Tarih { get; set; }
        public int? Turu { get; set; }
        public decimal? Tutar { get; set; }
    }

    /// <summary>
    /// Durumu and Turu are short? here, while MuhasebeFisDetaylari uses int? for its own Durumu and
    /// Turu. Copying a header value to a detail line is implicit, but the reverse needs a cast.
    /// </summary>
    public class MuhasebeFisleri
    {
        public int Id { get; set; }
        public string Aciklama { get; set; }
        public string BelgeNo { get; set; }
        public string BolumKodu { get; set; }
        public short? Durumu { get; set; }
        public bool? EdefterBelgeYok { get; set; }
        public bool? EdefterOdemeKaydiDegil { get; set; }
        public string Kaydeden { get; set; }
        public DateTime? KayitTarihi { get; set; }
        public string No { get; set; }
        public string Ozelkod { get; set; }
        public string SirketKodu { get; set; }
        public DateTime? Tarih { get; set; }
        public short? Turu { get; set; }
        public decimal? Tutar { get; set; }
    }

    /// <summary>
    /// Kod is text, so ordering by it is textual. For example, "100" sorts before "12"; code
    /// needing numeric or hierarchical order must handle that itself.
    /// </summary>
    public class MuhasebeHesapPlani
    {
        public int Id { get; set; }
        public string Adi { get; set; }
        public int? DevirId { get; set; }
        public string Kod { get; set; }
        public string SirketKodu { get; set; }
    }

    /// <summary>
    /// Onek, No and Uzunluk are stored as separate columns, and this class assembles no number from
    /// them. Nothing here stops two rows from sharing the same ModulNo, Islemtipi, BolumKodu and
    /// SirketKodu.
    /// </summary>
    public class NumaraSablonu
    {
        public int Id { get; set; }
        public string Aciklama { get; set; }
        public string BolumKodu { get; set; }
        public int? Islemtipi { get; set; }
        public int? ModulNo { get; set; }
        public int? No { get; set; }
        public string Onek { get; set; }
        public string SirketKodu { get; set; }
        public int? Uzunluk { get; set; }
    }

    /// <summary>
    /// Maps only Id and SirketKodu.
    /// </summary>
    public class OdemeTipleri
    {
        public int Id { get; set; }
        public string SirketKodu { get; set; }
    }

    public class Personel
    {
        /// <summary>
        /// PersonelId would also satisfy EF's convention. The attribute keeps it as the key
        /// explicitly.
        /// </summary>
        [Key]
        public int PersonelId { get; set; }
        public string Aciklama { get; set; }
        public string Adi { get; set; }
        public string Adres { get; set; }
        /// <summary>
        /// Aktif is a bool?. A filter of Aktif == true drops rows where the column is NULL, as well
        /// as rows where it is false.
        /// </summary>
        public bool? Aktif { get; set; }
        public int? DevirId { get; set; }
        public string Kodu { get; set; }
        public string SirketKodu { get; set; }
    }

    /// <summary>
    /// Has the same layout as CariHareketFisleri, except for AcilisKaydi and the user fields. The
    /// key is spelled ID.
    /// </summary>
    public class PersonelHareketFisleri
    {
        public int ID { get; set; }
        public string Aciklama { get; set; }
        public string BelgeNo { get; set; }
        public string BolumKodu { get; set; }
        public int? Durumu { get; set; }
        public bool? GizliBelge { get; set; }
        public string No { get; set; }
        public string Ozelkod { get; set; }
        public int? PlasiyerId { get; set; }
        public string SirketKodu { get; set; }
        public DateTime? Tarih { get; set; }
        public int? Turu { get; set; }
        public decimal? Tutar { get; set; }
    }

    /// <summary>
    /// Borc, Alacak and Tutar are separate stored values, as in CariHareketleri. A person's balance
    /// comes only from summing rows filtered on PersonelId.
    /// </summary>
    public class PersonelHareketleri
    {
        public int ID { get; set; }
        public string Aciklama { get; set; }
        public decimal? Alacak { get; set; }
        public string BolumKodu { get; set; }
        public decimal? Borc { get; set; }
        public decimal? DovizKuru { get; set; }
        public int? DovizTuru { get; set; }
        public decimal? DovizTutar { get; set; }
        public int? GirisCikisKodu { get; set; }
        public int? HareketBelgeId { get; set; }
        public int? HareketModul { get; set; }
        public DateTime? KayitTarihi { get; set; }
        public string No { get; set; }
        public int? PersonelId { get; set; }
        public int? PlasiyerId { get; set; }
        public string SirketKodu { get; set; }
        public DateTime? Tarih { get; set; }
        public int? Turu { get; set; }
        public decimal? Tutar { get; set; }
    }

    public class Plasiyer
    {
        /// <summary>
        /// PlasiyerId fits EF's convention as well. Other classes hold their own PlasiyerId ints
        /// matched to it by value only.
        /// </summary>
        [Key]
        public int PlasiyerId { get; set; }
        public int? DevirId { get; set; }
        public string SirketKodu { get; set; }
    }

    /// <summary>
    /// Has no SirketKodu. Company filtering must go through ProjeId.
    /// </summary>
    public class ProjeDokuman
    {
        public int Id { get; set; }
        public int? ProjeId { get; set; }
    }

    public class ProjeKodlari
    {
        public int Id { get; set; }
        /// <summary>
        /// Devirıd is spelled as it stands. It does not match the DevirId spelling of the other
        /// classes, so shared code using the property name must treat this class separately.
        /// </summary>
        public int? Devirıd { get; set; }
        public string SirketKodu { get; set; }
    }

    /// <summary>
    /// Maps only the key and ProjeId; no image column is mapped in this class.
    /// </summary>
    public class ProjeResimleri
    {
        public int Id { get; set; }
        public int? ProjeId { get; set; }
    }

    /// <summary>
    /// Maps only Id and SirketKodu.
    /// </summary>
    public class Rehber
    {
        public int Id { get; set; }
        public string SirketKodu { get; set; }
    }

    /// <summary>
    /// Carries SirketNo rather than SirketKodu, so any company filter written against this class
    /// must use that property.
    /// </summary>
    public class ReportsLayout
    {
        public int Id { get; set; }
        public string SirketNo { get; set; }
    }

    /// <summary>
    /// Mirrors Cekler's columns and adds Kefil1, Kefil2, ParcaliTahsilati and Pul. As with Cekler,
    /// the Resim bytes load with every entity read.
    /// </summary>
    public class Senetler
    {
        public int Id { get; set; }
        public string Aciklama { get; set; }
        public string BorcluAdi { get; set; }
        public string BorcluVergiNoTckNo { get; set; }
        public string Ciro { get; set; }
        public string DisProgramFizikselKod { get; set; }
        public short? DovizTuru { get; set; }
        public decimal? DovizTutari { get; set; }
        public short? Durumu { get; set; }
        public string DuzeltenKullaniciAdiSoyadi { get; set; }
        public int? DuzeltenKullaniciId { get; set; }
        public DateTime? DuzeltmeZamani { get; set; }
        public DateTime? EklemeZamani { get; set; }
        public string EkleyenKullaniciAdiSoyadi { get; set; }
        public int? EkleyenKullaniciId { get; set; }
        public string Kefil1 { get; set; }
        public string Kefil2 { get; set; }
        public string No { get; set; }
        public string OdemeYeri { get; set; }
        public string Ozelkod { get; set; }
        /// <summary>
        /// ParcaliTahsilati is a bool?, so a NULL value matches neither true nor false in filters.
        /// </summary>
        public bool? ParcaliTahsilati { get; set; }
        public int? ProjeId { get; set; }
        /// <summary>
        /// Pul is a stored amount separate from Tutar; nothing here adds or subtracts one from the
        /// other.
        /// </summary>
        public decimal? Pul { get; set; }
        public byte[] Resim { get; set; }
        public string SeriNo { get; set; }
        public string SirketKodu { get; set; }
        public int? TahsileCikilanBankaHesapId { get; set; }
        public short? Tur { get; set; }
        public decimal? Tutar { get; set; }
        public DateTime? Vade { get; set; }
        public int? VerenCariId { get; set; }
        public int? VerilenCariId { get; set; }
        public string ZimmetAciklamasi { get; set; }
        public int? ZimmetPlasiyerId { get; set; }
    }

    /// <summary>
    /// Holds every line figure as its own column, and SiparisId links a line to Siparisler only by
    /// value. EF does not load or delete lines along with their order.
    /// </summary>
    public class SiparisDetaylari
    {
        public int Id { get; set; }
        public int? SiparisId { get; set; }
        public string SirketKodu { get; set; }
        public string BolumKodu { get; set; }
        public int? Turu { get; set; }
        public DateTime? Tarih { get; set; }
        public string No { get; set; }
        public int? MalzemeId { get; set; }
        public int? GirisCikisKodu { get; set; }
        public decimal? Miktar { get; set; }
        /// <summary>
        /// GerceklesenMiktar and GerceklesenAnaMiktar are stored beside Miktar and AnaMiktari.
        /// Nothing here compares them, so one can exceed the other.
        /// </summary>
        public decimal? GerceklesenMiktar { get; set; }
        public string Brm { get; set; }
        public decimal? BrmCarpani { get; set; }
        public int? BrmSira { get; set; }
        public decimal? AnaMiktari { get; set; }
        public decimal? GerceklesenAnaMiktar { get; set; }
        public decimal? BrmFiyati { get; set; }
        public decimal? Brut { get; set; }
        public decimal? Isk1 { get; set; }
        public decimal? Isk2 { get; set; }
        public decimal? Isk3 { get; set; }
        public decimal? Isk4 { get; set; }
        public decimal? Isk5 { get; set; }
        public decimal? Isk6 { get; set; }
        public decimal? Isk7 { get; set; }
        public decimal? Isk8 { get; set; }
        public decimal? IskTutari { get; set; }
        public decimal? Net { get; set; }
        public decimal? Masraf { get; set; }
        public decimal? Kdv { get; set; }
        public decimal? EkKdv { get; set; }
        public decimal? GenelTutar { get; set; }
        public string Aciklama { get; set; }
        public string AmbarKodu { get; set; }
        public decimal? MiktarNetKg { get; set; }
        public decimal? MiktarBrutKg { get; set; }
        public decimal? MiktarHacimDs { get; set; }
        public int? PlasiyerId { get; set; }
        /// <summary>
        /// AmbarFisAltSatiri and RezerveEdilsin are bool? columns. Both treat NULL as different
        /// from false in query filters.
        /// </summary>
        public bool? AmbarFisAltSatiri { get; set; }
        public DateTime? KayitTarihi { get; set; }
        public int? TeklifDetayId { get; set; }
        public int? OdemeId { get; set; }
        public int? RenkId { get; set; }
        public int? BedenId { get; set; }
        public string DetayAciklama { get; set; }
        public decimal? DovizKuru { get; set; }
        public int? DovizTuru { get; set; }
        public decimal? DovizGenelTutar { get; set; }
        public decimal? DovizBirimFiyat { get; set; }
        public decimal? KdvOran { get; set; }
        public decimal? GenelIsk1 { get; set; }
        public decimal? GenelIsk2 { get; set; }
        public decimal? GenelIsk3 { get; set; }
        public decimal? GenelIskTutar1 { get; set; }
        public decimal? GenelIskTutar2 { get; set; }
        public decimal? GenelIskTutar3 { get; set; }
        public int? TevfikatPay { get; set; }
        public int? TevfikatPayda { get; set; }
        public decimal? TevfikatTutar { get; set; }
        /// <summary>
        /// The eight Isk amount columns come after the rate columns in this class but pair with
        /// them as in BelgeDetaylari. Each is written independently of its rate.
        /// </summary>
        public decimal? Isk1Tutar { get; set; }
        public decimal? Isk2Tutar { get; set; }
        public decimal? Isk3Tutar { get; set; }
        public decimal? Isk4Tutar { get; set; }
        public decimal? Isk5Tutar { get; set; }
        public decimal? Isk6Tutar { get; set; }
        public decimal? Isk7Tutar { get; set; }
        public decimal? Isk8Tutar { get; set; }
        public string KdvMuafiyetKodu { get; set; }
        public bool? RezerveEdilsin { get; set; }
    }

    /// <summary>
    /// Loading a Siparisler entity reads every mapped column, well over a hundred. List queries
    /// that need only a few fields can project with Select to keep each row small.
    /// </summary>
    public class Siparisler
    {
        /// <summary>
        /// SiparisId does not match Siparisler plus Id, so EF's convention finds no key here. The
        /// attribute is what makes the model valid.
        /// </summary>
        [Key]
        public int SiparisId { get; set; }
        public int? Turu { get; set; }
        public string SirketKodu { get; set; }
        public string BolumKodu { get; set; }
        public int? Durumu { get; set; }
        public DateTime? Tarih { get; set; }
        public string No { get; set; }
        public string Ozelkod { get; set; }
        public string BelgeNo { get; set; }
        public int? CariId { get; set; }
        public decimal? Brut { get; set; }
        public decimal? Isk { get; set; }
        public decimal? Net { get; set; }
        public decimal? Masraf { get; set; }
        public decimal? Kdv { get; set; }
        public decimal? EkKdv { get; set; }
        public decimal? GenelToplam { get; set; }
        public string Aciklama { get; set; }
        public int? AmbarId { get; set; }
        public decimal? MiktarNetKg { get; set; }
        public decimal? MiktarBrutKg { get; set; }
        public decimal? MiktarHacimDs { get; set; }
        public int? PlasiyerId { get; set; }
        public DateTime? Vade { get; set; }
        /// <summary>
        /// OdemeTipId and OdemeTipiId are two distinct mapped columns, and setting one leaves the
        /// other unchanged.
        /// </summary>
        public int? OdemeTipId { get; set; }
        public int? GerceklesmeDurumu { get; set; }
        public string EkBelge1 { get; set; }
        public string EkBelge2 { get; set; }
        public string EkBelge3 { get; set; }
        public string EkBelge4 { get; set; }
        public string EkBelge5 { get; set; }
        public int? CariSubeId { get; set; }
        public decimal? DovizKuru { get; set; }
        public int? DovizTuru { get; set; }
        public decimal? DovizGenelToplam { get; set; }
        public decimal? GenelIsk1 { get; set; }
        public decimal? GenelIsk2 { get; set; }
        public decimal? GenelIsk3 { get; set; }
        public decimal? GenelIskTutar1 { get; set; }
        public decimal? GenelIskTutar2 { get; set; }
        public decimal? GenelIskTutar3 { get; set; }
        public decimal? TevfikatTutar { get; set; }
        public string TeslimatSekli { get; set; }
        public string TeslimatSekliAciklama { get; set; }
        public string TasimaSekli { get; set; }
        public string TasimaSekliAciklama { get; set; }
        public bool? YonetimOnayladi { get; set; }
        public string YonetimOnaylayan { get; set; }
        public DateTime? YonetimOnayZamani { get; set; }
        public int? AracId { get; set; }
        public decimal? ToplamKg { get; set; }
        public decimal? AracKg { get; set; }
        public decimal? ToplamM3 { get; set; }
        public decimal? AracM3 { get; set; }
        public decimal? DolulukYuzde { get; set; }
        public bool? TicariProgramAktarildi { get; set; }
        public string TicariProgramFisNo { get; set; }
        public bool? OdemeOnayGerekli { get; set; }
        public bool? OdemeOnayladi { get; set; }
        public string OdemeOnaylayan { get; set; }
        public DateTime? OdemeOnayZamani { get; set; }
        public bool? IhracatOlustu { get; set; }
        public DateTime? IstenilenTeslimTarihi { get; set; }
        public DateTime? UretimTamamlanmaTarihi { get; set; }
        public DateTime? PlanlananDepoCikisZamani { get; set; }
        public DateTime? PlanlananGumrukCikisZamani { get; set; }
        public string SevkPlanlayan { get; set; }
        public DateTime? SevkPlanlamaZamani { get; set; }
        public bool? SevkEdilemez { get; set; }
        public string SevkEdilemezNotu { get; set; }
        /// <summary>
        /// YurtIciSevkiyatFirması and YurtDisiSevkiyatFirması are spelled as they stand, and the
        /// column names must match them exactly.
        /// </summary>
        public string YurtIciSevkiyatFirması { get; set; }
        public decimal? YurtIciSevkiyatTutari { get; set; }
        public string YurtDisiSevkiyatFirması { get; set; }
        public decimal? YurtDisiSevkiyatTutari { get; set; }
        public bool? UretimPlanlandi { get; set; }
        public DateTime? UretimPlanlananBaslama { get; set; }
        public DateTime? UretimPlanlananBitirme { get; set; }
        public string UretimPlanlayan { get; set; }
        public DateTime? UretimPlanlamaZamani { get; set; }
        public string UretimPlanAciklamasi { get; set; }
        public string TeslimEdilecekGumrukKapisi { get; set; }
        public string OdemeTipi { get; set; }
        public int? OdemeGunu { get; set; }
        public int? OdemeTipiId { get; set; }
        public int? TeklifId { get; set; }
        public bool? TeklifDurumunda { get; set; }
        public bool? SiparisDurumunda { get; set; }
        public string OdemeSekliDetayi { get; set; }
        public string YeniCariHesap { get; set; }
        public string TeslimEdilecekYer { get; set; }
        public string PostaKodu { get; set; }
        public string VergiNo { get; set; }
        public string BankaAdi { get; set; }
        public string BankaSubesi { get; set; }
        public string BankaHesapNo { get; set; }
        public string BankaSubeNo { get; set; }
        public string BankaIbanNo { get; set; }
        public string BankaSwiftCode { get; set; }
        public string BankaDigerAciklama { get; set; }
        public decimal? GenelIndirimOran { get; set; }
        public decimal? GenelIndirimTutar { get; set; }
        public bool? FinansUretilebilir { get; set; }
        public bool? FinansYuklenebilir { get; set; }
        public DateTime? FinansYuklenebilirOnayZamani { get; set; }
        public DateTime? FinansUretilebilirOnayZamani { get; set; }
        public int? SurecDepertman { get; set; }
        public string SurecDepertmanAdi { get; set; }
        public int? OncelikSira { get; set; }
        public string TeslimAciklamasi { get; set; }
        public string TeslimCariAdi { get; set; }
        public string TeslimAdres { get; set; }
        public string TeslimUlke { get; set; }
        public string TeslimVergiNo { get; set; }
        public string TeslimTelNo { get; set; }
        public decimal? SigortaTutari { get; set; }
        public decimal? NavlunTutar { get; set; }
        public string SevkiyatDisTicaretNotu { get; set; }
        public int? UretimDurumTuru { get; set; }
        public string UretimDurumu { get; set; }
        public bool? TeslimEdildiKapandi { get; set; }
        public string Ulke { get; set; }
        public string Adres { get; set; }
        public string Sehir { get; set; }
        public string Ilce { get; set; }
        public string Tel { get; set; }
        public int? OncelikDurumTuru { get; set; }
        public string OncelikDurum { get; set; }
        public DateTime? TerminTarihi { get; set; }
        public bool? Ihracat { get; set; }
        public bool? IthalatOlustu { get; set; }
        public bool? Ithalat { get; set; }
        public int? DinamikNumaraSablonuId { get; set; }
        public string EkleyenKullaniciAdiSoyadi { get; set; }
        public int? EkleyenKullaniciId { get; set; }
        public DateTime? EklemeZamani { get; set; }
        public string DuzeltenKullaniciAdiSoyadi { get; set; }
        public int? DuzeltenKullaniciId { get; set; }
        public DateTime? DuzeltmeZamani { get; set; }
        public bool? MobilSiparis { get; set; }
        public bool? Onaylandi { get; set; }
        public bool? OnayGerekli { get; set; }
        public string Onaylayan { get; set; }
        public DateTime? OnayTarihi { get; set; }
        public DateTime? MobilSistemeGelisTarihi { get; set; }
        /// <summary>
        /// YazdirlimaSayisi is an int?. Adding 1 to a null value gives null, so a counter must
        /// start from (YazdirlimaSayisi ?? 0) + 1 for a first print to store 1.
        /// </summary>
        public int? YazdirlimaSayisi { get; set; }
        public DateTime? YazdirmaZamani { get; set; }
        /// <summary>
        /// RezerveEdilsin exists on both the order and each SiparisDetaylari line. The two are
        /// independent columns, and nothing here copies one to the other.
        /// </summary>
        public bool? RezerveEdilsin { get; set; }
        public bool? Birlestirilmis { get; set; }
    }

    /// <summary>
    /// One row per company holds its settings, and every mapped column, including the VergiLevhasi
    /// bytes, is read whenever a Sirketler entity loads. SirketKodu here is a plain column, not the
    /// key, and other tables match it only by equal text.
    /// </summary>
    public class Sirketler
    {
        public int ID { get; set; }
        public string SirketKodu { get; set; }
        public string Adi { get; set; }
        /// <summary>
        /// Yıl is spelled as it stands and is nullable. A filter such as Yıl == 2 excludes rows
        /// where it is NULL.
        /// </summary>
        public int? Yıl { get; set; }
        /// <summary>
        /// DatabaseAyri, DatabaseAdi and SqlDatabaseName are stored as ordinary columns. Nothing in
        /// this class reads them to choose a connection.
        /// </summary>
        public bool? DatabaseAyri { get; set; }
        public string DatabaseAdi { get; set; }
        public string SqlDatabaseName { get; set; }
        public int? DovizTuru { get; set; }
        public DateTime? WebKayitTarihi { get; set; }
        public DateTime? WebUyelikBitisTarihi { get; set; }
        public string Tel { get; set; }
        public string Adres { get; set; }
        public string Il { get; set; }
        public string Ilce { get; set; }
        public string Vdairesi { get; set; }
        public string VNo { get; set; }
        public string TicariUnvani { get; set; }
        public string Email { get; set; }
        public string InternetAdresi { get; set; }
        public string Tel2 { get; set; }
        public string Fax { get; set; }
        public bool? EfaturaKullanicisi { get; set; }
        public string EfaturaGondericiEtiketi { get; set; }
        public string EfaturaAliciEtiketi { get; set; }
        public bool? EarsivKullanicisi { get; set; }
        public bool? EdefterKullanicisi { get; set; }
        public DateTime? EdefterGecisTarihi { get; set; }
        public int? SirketTuru { get; set; }
        public string TckNo { get; set; }
        public string YetkiliAdi { get; set; }
        public string YetkiliSoyadi { get; set; }
        public string PostaKodu { get; set; }
        public string MaliMusUnvani { get; set; }
        public string MaliMusavirAdiSoyadi { get; set; }
        public string MaliMusavirAdres { get; set; }
        public string MaliMusavirTel { get; set; }
        public string MaliMusavirSozlesmeNo { get; set; }
        public DateTime? MaliMusavirSozlesmeTarihi { get; set; }
        public string Ulke { get; set; }
        public int? EntegratorTuru { get; set; }
        public string EntegratorKullaniciAdi { get; set; }
        public string EntegratorSifre { get; set; }
        public int? EarsivGonderimSekli { get; set; }
        public bool? AlislardaMasrafMerkeziZorunlu { get; set; }
        public bool? AlislardaProjeKoduZorunlu { get; set; }
        /// <summary>
        /// Marked NotMapped, so EF neither reads nor writes this property. It is null on every
        /// loaded Sirketler, and setting it changes nothing in the database.
        /// </summary>
        [NotMapped]
        public bool? AlisFiyatiOlmayanUrunlerIcinAlimFaturasiGirildigindeOtomatikAlisfiyatiTanimlansin { get; set; }
        public string MersisNo { get; set; }
        public string TicaretSicilNo { get; set; }
        public bool? EfaturalardaBarkodGorunsun { get; set; }
        public bool? EfaturaVadeYazilsin { get; set; }
        public string TevkifatKdvTerkinKodu { get; set; }
        public string TevkifatKdvTecilKodu { get; set; }
        public string IhracKayitliKdvTecilHesapKodu { get; set; }
        public string AlinanCeklerMuhasebeHesabi { get; set; }
        public string AlinanSenetlerMuhasebeHesabi { get; set; }
        public string VerilenSenetlerMuhasebeHesabi { get; set; }
        public bool? EfaturaBakiyeBilgisiYazilsin { get; set; }
        public string EfaturaDizaynDosyasi { get; set; }
        public bool? FislerdeIlgiliYilSecenegiAktif { get; set; }
        public bool? WebSatisOtomasyonKullanimi { get; set; }
        public int? WebSatisOtomasyonTicariProgramTuru { get; set; }
        public string WebSatisOtomasyonTicariSqlName { get; set; }
        public string WebSatisOtomasyonTicariSqlDb { get; set; }
        public string WebSatisOtomasyonTicariSqlUserName { get; set; }
        public string WebSatisOtomasyonTicariSqlUserPass { get; set; }
        public string WebSatisOtomasyonTicariSirketKodu { get; set; }
        public string WebSatisOtomasyonTicariBolumNo { get; set; }
        public string WebSatisOtomasyonTicariOtomasyonSistemDb { get; set; }
        public bool? DinamikNumaraSablonuKopyalamaliArttirimDevreDisi { get; set; }
        public bool? EfaturalardaSatirKalemAciklamasidaYazilsin { get; set; }
        public bool? EirsaliyeKullanicisi { get; set; }
        public string EirsaliyeGondericiEtiketi { get; set; }
        public string EirsaliyeAliciEtiketi { get; set; }
        public string EirsaliyeDizaynDosyasi { get; set; }
        public bool? SiparisFaturalamadaFiyatGuncellemeUyarisiGoster { get; set; }
        public bool? SiparisFaturalamadaTarihGuncellemeUyarisiGoster { get; set; }
        public bool? EfaturaKalemleriMalzemeAdinaGoreSirala { get; set; }
        public bool? TumIrsaliyelerEirsaliyeDuzenlenecek { get; set; }
        public bool? GenelDovizKuruSatirlardadaKullanilsinGuncellensin { get; set; }
        public bool? OtomatikBankaFisAciklamasiOlussun { get; set; }
        public bool? OtomatikCariFisAciklamasiOlussun { get; set; }
        public int? SatisFaturalariKurTipi { get; set; }
        public int? AlisFaturalariKurTipi { get; set; }
        public bool? CekVeSenetlerCariHareketlereDetayliAktarilsin { get; set; }
        public decimal? AylikValorFaizOrani { get; set; }
        public bool? EfaturaKalemleriMalzemeKodunaGoreSirala { get; set; }
        public bool? FaturaIardaFiyatSifirUyarisi { get; set; }
        public bool? TumAlinanSiparislerdeOnayGerekli { get; set; }
        public bool? TumVerilenSiparislerdeOnayGerekli { get; set; }
        public string EmustahsilDizaynDosyasi { get; set; }
        public bool? EmustahsilKullanicisi { get; set; }
        public bool? KantarMiktarDonusumOtomatik { get; set; }
        public bool? GizliBelgelerdeKdvOranlariniSifirla { get; set; }
        public string PazaryeriTrendyolId { get; set; }
        public string PazaryeriTrendyolApiSecret { get; set; }
        public string PazaryeriTrendyolApiKey { get; set; }
        public int? PazaryeriTrendyolCariId { get; set; }
        public string EfaturaEarsivBradNameAlani { get; set; }
        public bool? MobilBekleyenSiparislerOnaylamadanGorunmesin { get; set; }
        public bool? OnaylanmayanSiparislerYazdirilamasin { get; set; }
        public bool? ProjeKodlariCariHareketlereDetayliAktarilsin { get; set; }
        public string VerilenCeklerMuhasebeHesabi { get; set; }
        public string PazaryeriHepsiBuradaUserName { get; set; }
        public string PazaryeriHepsiBuradaUserPass { get; set; }
        public string PazaryeriHepsiBuradaMerchantid { get; set; }
        public int? PazaryeriHepsiBuradaCariId { get; set; }
        public string SerbestMeslekMakbuzuStopajHesapKodu { get; set; }
        public string KesilenSerbestMeslekMakbuzuStopajHesapKodu { get; set; }
        public string MustahsilMakbuzuStopajHesapKodu { get; set; }
        public string MustahsilMakbuzuMeraFonuHesapKodu { get; set; }
        public string MustahsilMakbuzuBorsaTescilHesapKodu { get; set; }
        public string MustahsilMakbuzuSgkPrimHesapKodu { get; set; }
        public string KurFarkiKariMuhasebeHesabi { get; set; }
        public string KurFarkiZarariMuhasebeHesabi { get; set; }
        public string PazaryeriCicekSepetiApiKey { get; set; }
        public int? PazaryeriCicekSepetiCariId { get; set; }
        /// <summary>
        /// VergiLevhasi is a byte array read with every Sirketler entity. A query that needs only a
        /// company's flags can project them with Select to avoid loading it.
        /// </summary>
        public byte[] VergiLevhasi { get; set; }
        public bool? EfaturalardaIskontolarSiraliCiksin { get; set; }
        public string TnbKullaniciAdi { get; set; }
        public string TnbKullaniciSifresi { get; set; }
        public bool? EfaturaKategoriMalzemeAdinaYazilsin { get; set; }
        public int? EfaturaEarsivYaziylaYazisiTuru { get; set; }
        public int? UretimMaliyetYontemi { get; set; }
        public bool? LogDegisenKayitlardaOncekiHaliTutulsun { get; set; }
        public bool? YeniKalemlerdeMiktar1Gelsin { get; set; }
        /// <summary>
        /// Also NotMapped: it is always null after loading and is never saved. Any value it holds
        /// exists only on the in-memory object.
        /// </summary>
        [NotMapped]
        public bool? EfaturalardaSatirAciklamasiGirilenlerMalzemeAdiYerineSatirAciklamasiYazilsin { get; set; }
        public bool? MobilFaturaSiparislerinNumaralariFaturalaraAktarilsin { get; set; }
        public int? SirketSektor { get; set; }
        public string SirketSektorAdi { get; set; }
        public bool? BelgelerdeDovizliIslemlerCariHareketDetayliAktarilsin { get; set; }
        public bool? EfaturaveEirsaliyedeMalzemeAd2DoluysaonceAd2Yazilsin { get; set; }
        public bool? EfaturaveEirsaliyelerdeAciklamadaLotBilgileriYazilsin { get; set; }
        public bool? EfaturaEkiDokumanPdf { get; set; }
        public bool? EfaturaKismiIstisnaOtoYapilsin { get; set; }
        public bool? EfaturaTamIstisnaOtoYapilsin { get; set; }
        public bool? BelgelerdeAcilirMalzemeListesindeBakiyeFiyatGorunsun { get; set; }
        public bool? BelgelerdeCariSecimindeEfaturaKontrloluYapilsin { get; set; }
        public bool? BelgelerdeZararinaSatisUyarisiKontrolu { get; set; }
        public bool? EirsaliyeBakiyeBilgisiYazilsin { get; set; }
        public bool? EirsaliyeVadeYazilsin { get; set; }
        public bool? EfaturadaKgBilgisiYazilsin { get; set; }
        public bool? EIrsaliyedeKgBilgisiYazilsin { get; set; }
        public string PazarYeriEntegraKullaniciAdi { get; set; }
        public string PazarYeriEntegraKullaniciSifresi { get; set; }
        /// <summary>
        /// EntegraSonPageNo is a nullable int. Code that advances it must treat null as a starting
        /// value, since null plus 1 stays null.
        /// </summary>
        public int? EntegraSonPageNo { get; set; }
        public bool? EfaturadaOncekiBakiyeGosterilmesin { get; set; }
        public string BankaEntegrasyonVsAppKey { get; set; }
        public string BankaEntegrasyonVsSecret { get; set; }
        /// <summary>
        /// Fixed slots for extra fields follow: ten strings, five decimals and five dates. An
        /// eleventh text field would need a new column and property.
        /// </summary>
        public string OzelAlanCariStr1 { get; set; }
        public string OzelAlanCariStr2 { get; set; }
        public string OzelAlanCariStr3 { get; set; }
        public string OzelAlanCariStr4 { get; set; }
        public string OzelAlanCariStr5 { get; set; }
        public string OzelAlanCariStr6 { get; set; }
        public string OzelAlanCariStr7 { get; set; }
        public string OzelAlanCariStr8 { get; set; }
        public string OzelAlanCariStr9 { get; set; }
        public string OzelAlanCariStr10 { get; set; }
        public decimal? OzelAlanCariDecimal1 { get; set; }
        public decimal? OzelAlanCariDecimal2 { get; set; }
        public decimal? OzelAlanCariDecimal3 { get; set; }
        public decimal? OzelAlanCariDecimal4 { get; set; }
        public decimal? OzelAlanCariDecimal5 { get; set; }
        public DateTime? OzelAlanCariDate1 { get; set; }
        public DateTime? OzelAlanCariDate2 { get; set; }
        public DateTime? OzelAlanCariDate3 { get; set; }
        public DateTime? OzelAlanCariDate4 { get; set; }
        public DateTime? OzelAlanCariDate5 { get; set; }
        public bool? BelgePlasiyerBosGelsin { get; set; }
        public bool? BelgeYeniGiristeKullanimDisiMalzemelerGelmesin { get; set; }
        public string BankaEntegrasyonEmail { get; set; }
        public string BankaEntegrasyonSifre { get; set; }
        public string BankaEntegrasyonApiKey { get; set; }
        public int? BankaEntegrasyonTipi { get; set; }
        public bool? FaturalardaBankaIlgiliKayitlarGizlensin { get; set; }
        public bool? DovizliEfaturaTLCinsindenGonder { get; set; }
        public bool? TopluVaryantKullanimi { get; set; }
        public bool? EfaturalardaAciklamadaSoforBilgisiYazilsin { get; set; }
        public bool? LotBarkodlariTumuGelsin { get; set; }
        public int? EntegraEntegrasyonTuru { get; set; }
        public string EntegraDbYolu { get; set; }
        public bool? SiparislerAcilistaSiralansin { get; set; }
        public bool? SatisBelgelerAcilistaSiralansin { get; set; }
        public bool? AlisBelgelerAcilistaSiralansin { get; set; }
        public bool? EfaturaGonderirkenAyniTutarveFiyatliSatirlarOtoBirlestir { get; set; }
        public string HksKullaniciAdi { get; set; }
        public string HksSifre { get; set; }
        public string HksWebServisKodu { get; set; }
    }

    /// <summary>
    /// Maps only Id and SirketKodu.
    /// </summary>
    public class TasiyiciFirma
    {
        public int Id { get; set; }
        public string SirketKodu { get; set; }
    }

    /// <summary>
    /// Maps only Id and SirketKodu.
    /// </summary>
    public class TasiyiciPersoneller
    {
        public int Id { get; set; }
        public string SirketKodu { get; set; }
    }

    /// <summary>
    /// Links a MalzemeId to a ReceteId by plain ints. Nothing here stops the same pair from
    /// appearing twice.
    /// </summary>
    public class UretimReceteAmbalaj
    {
        public int Id { get; set; }
        public int? MalzemeId { get; set; }
        public int? ReceteId { get; set; }
        public string SirketKodu { get; set; }
    }

    /// <summary>
    /// No image column is mapped in this class. Rows hold only the key, SirketKodu and the stage
    /// id.
    /// </summary>
    public class UretimReceteAsamaResimleri
    {
        public int Id { get; set; }
        public string SirketKodu { get; set; }
        public int? UretimReceteAsamaId { get; set; }
    }

    /// <summary>
    /// MakineId and ReceteId are plain nullable ints. EF does not remove stages when a recipe is
    /// deleted, since no relation is modelled.
    /// </summary>
    public class UretimReceteAsamalari
    {
        public int Id { get; set; }
        public int? DevirId { get; set; }
        public int? MakineId { get; set; }
        public int? ReceteId { get; set; }
        public string SirketKodu { get; set; }
    }

    /// <summary>
    /// Has no SirketKodu. Company filtering must join through UretimReceteAsamaId.
    /// </summary>
    public class UretimReceteAsamalariDokumanBelge
    {
        public int Id { get; set; }
        public int? UretimReceteAsamaId { get; set; }
    }

    /// <summary>
    /// Maps the key, MalzemeId, ReceteId and SirketKodu. The lines of one recipe are found by
    /// filtering on ReceteId.
    /// </summary>
    public class UretimReceteDetaylari
    {
        public int Id { get; set; }
        public int? MalzemeId { get; set; }
        public int? ReceteId { get; set; }
        public string SirketKodu { get; set; }
    }

    /// <summary>
    /// Has the same shape as UretimReceteDetaylari, held in its own table. A query over both must
    /// read the two classes separately.
    /// </summary>
    public class UretimReceteGiderleri
    {
        public int Id { get; set; }
        public int? MalzemeId { get; set; }
        public int? ReceteId { get; set; }
        public string SirketKodu { get; set; }
    }

    /// <summary>
    /// Holds two material links, MalzemeId and IscilikMasrafMalzemeId, as independent nullable
    /// ints.
    /// </summary>
    public class UretimReceteleri
    {
        /// <summary>
        /// ReceteId is not UretimReceteleri plus Id, so EF's convention finds no key without this
        /// attribute.
        /// </summary>
        [Key]
        public int ReceteId { get; set; }
        public int? DevirId { get; set; }
        public int? IscilikMasrafMalzemeId { get; set; }
        public int? MalzemeId { get; set; }
        public string SirketKodu { get; set; }
    }

    /// <summary>
    /// Links a cost centre to a recipe by two plain ints. It carries no SirketKodu, so company
    /// filtering must go through either id.
    /// </summary>
    public class UretimRecetesiMasrafMerkeziBaglanti
    {
        public int Id { get; set; }
        public int? MasrafMerkeziId { get; set; }
        public int? ReceteId { get; set; }
    }

    /// <summary>
    /// The twelve AmbalajId columns are fixed slots, not a collection. Any of them may be null, and
    /// a thirteenth would need a new column and property.
    /// </summary>
    public class UretimRecetesiTemelOrtakUretilecekMalzeme
    {
        public int Id { get; set; }
        public int? AmbalajId01 { get; set; }
        public int? AmbalajId02 { get; set; }
        public int? AmbalajId03 { get; set; }
        public int? AmbalajId04 { get; set; }
        public int? AmbalajId05 { get; set; }
        public int? AmbalajId06 { get; set; }
        public int? AmbalajId07 { get; set; }
        public int? AmbalajId08 { get; set; }
        public int? AmbalajId09 { get; set; }
        public int? AmbalajId10 { get; set; }
        public int? AmbalajId11 { get; set; }
        public int? AmbalajId12 { get; set; }
        public int? TemelReceteId { get; set; }
        public int? UretilecekUrunId { get; set; }
        public int? UretimAmbarId { get; set; }
    }

    /// <summary>
    /// BankaHesapCozumId and BankaHesapId are two separate nullable ints. Nothing here requires
    /// them to differ or both to be set.
    /// </summary>
    public class VisaPoslar
    {
        public int Id { get; set; }
        public int? BankaHesapCozumId { get; set; }
        public int? BankaHesapId { get; set; }
        public string SirketKodu { get; set; }
    }
}
