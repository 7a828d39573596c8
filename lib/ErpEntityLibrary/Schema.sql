-- MariaDB schema of the tables that Erp_EntitiyEntities maps: one table per DbSet, named
-- after the set, one column per entity property. Safe to run twice.
-- Two Sirketler properties are longer than the 64 characters MariaDB allows for a column
-- name; they are [NotMapped] and have no column here.
SET NAMES utf8mb4;

CREATE TABLE IF NOT EXISTS `BankaFisleri` (
    `ID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `No` VARCHAR(50) NULL,
    `Tarih` DATETIME NULL,
    `Turu` INT NULL,
    `Aciklama` TEXT NULL,
    `BelgeNo` VARCHAR(50) NULL,
    `BolumKodu` VARCHAR(50) NULL,
    `SirketKodu` VARCHAR(50) NULL,
    `Ozelkod` VARCHAR(50) NULL,
    `Tutar` DECIMAL(18,4) NULL,
    `Durumu` INT NULL,
    `GizliBelge` TINYINT(1) NULL,
    `EklemeZamani` DATETIME NULL,
    `EkleyenKullaniciId` INT NULL,
    `EkleyenKullaniciAdiSoyadi` VARCHAR(250) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_turkish_ci;

CREATE TABLE IF NOT EXISTS `BankaHareketleri` (
    `ID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `FisId` INT NULL,
    `BankaHesapId` INT NULL,
    `Tarih` DATETIME NULL,
    `No` VARCHAR(50) NULL,
    `BelgeNo` VARCHAR(50) NULL,
    `Aciklama` TEXT NULL,
    `GirisCikisKodu` INT NULL,
    `Tutar` DECIMAL(18,4) NULL,
    `Turu` SMALLINT NULL,
    `KrediKartiId` INT NULL,
    `SirketKodu` VARCHAR(50) NULL,
    `BolumKodu` VARCHAR(50) NULL,
    `DovizTuru` INT NULL,
    `DovizKuru` DECIMAL(18,4) NULL,
    `DovizTutar` DECIMAL(18,4) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_turkish_ci;

CREATE TABLE IF NOT EXISTS `BankaHesaplari` (
    `ID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `BankaId` INT NULL,
    `DevirId` INT NULL,
    `SirketKodu` VARCHAR(50) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_turkish_ci;

CREATE TABLE IF NOT EXISTS `Bankalar` (
    `ID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `DevirId` INT NULL,
    `SirketKodu` VARCHAR(50) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_turkish_ci;

CREATE TABLE IF NOT EXISTS `BelgeDetaylari` (
    `Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `AmbarKodu` VARCHAR(50) NULL,
    `AnaMiktari` DECIMAL(18,4) NULL,
    `BelgeId` INT NULL,
    `BolumKodu` VARCHAR(50) NULL,
    `Brm` VARCHAR(50) NULL,
    `BrmCarpani` DECIMAL(18,4) NULL,
    `BrmFiyati` DECIMAL(18,4) NULL,
    `BrmSira` INT NULL,
    `Brut` DECIMAL(18,4) NULL,
    `CariHesapId` INT NULL,
    `CariHesapSubeId` INT NULL,
    `EkKdv` DECIMAL(18,4) NULL,
    `GenelIsk1` DECIMAL(18,4) NULL,
    `GenelIsk2` DECIMAL(18,4) NULL,
    `GenelIsk3` DECIMAL(18,4) NULL,
    `GenelIskTutar1` DECIMAL(18,4) NULL,
    `GenelIskTutar2` DECIMAL(18,4) NULL,
    `GenelIskTutar3` DECIMAL(18,4) NULL,
    `GenelTutar` DECIMAL(18,4) NULL,
    `GirisCikisKodu` INT NULL,
    `GizliBelge` TINYINT(1) NULL,
    `Isk1` DECIMAL(18,4) NULL,
    `Isk1Tutar` DECIMAL(18,4) NULL,
    `Isk2` DECIMAL(18,4) NULL,
    `Isk2Tutar` DECIMAL(18,4) NULL,
    `Isk3` DECIMAL(18,4) NULL,
    `Isk3Tutar` DECIMAL(18,4) NULL,
    `Isk4` DECIMAL(18,4) NULL,
    `Isk4Tutar` DECIMAL(18,4) NULL,
    `Isk5` DECIMAL(18,4) NULL,
    `Isk5Tutar` DECIMAL(18,4) NULL,
    `Isk6` DECIMAL(18,4) NULL,
    `Isk6Tutar` DECIMAL(18,4) NULL,
    `Isk7` DECIMAL(18,4) NULL,
    `Isk7Tutar` DECIMAL(18,4) NULL,
    `Isk8` DECIMAL(18,4) NULL,
    `Isk8Tutar` DECIMAL(18,4) NULL,
    `IskTutari` DECIMAL(18,4) NULL,
    `KdvOran` DECIMAL(18,4) NULL,
    `MalzemeId` INT NULL,
    `Masraf` DECIMAL(18,4) NULL,
    `Miktar` DECIMAL(18,4) NULL,
    `Net` DECIMAL(18,4) NULL,
    `No` VARCHAR(50) NULL,
    `PersonelId` INT NULL,
    `SirketKodu` VARCHAR(50) NULL,
    `Tarih` DATETIME NULL,
    `TeknikServisMalzemeId` INT NULL,
    `TevfikatPay` INT NULL,
    `TevfikatPayda` INT NULL,
    `TevfikatTutar` DECIMAL(18,4) NULL,
    `Turu` INT NULL,
    `YansiyanDisTicaretMasraflari` DECIMAL(18,4) NULL,
    `YansiyanDisTicaretMasraflariFiyat` DECIMAL(18,4) NULL,
    `YansiyanFiyatFarkiHizmetBedeliGelirleri` DECIMAL(18,4) NULL,
    `YansiyanFiyatFarkiHizmetBedeliGelirleriFiyat` DECIMAL(18,4) NULL,
    `YansiyanGiderlerNet` DECIMAL(18,4) NULL,
    `YansiyanGiderlerNetFiyat` DECIMAL(18,4) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_turkish_ci;

CREATE TABLE IF NOT EXISTS `Bolumler` (
    `Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `Aciklama` TEXT NULL,
    `Adi` VARCHAR(250) NULL,
    `BolumKodu` VARCHAR(50) NULL,
    `SirketKodu` VARCHAR(50) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_turkish_ci;

CREATE TABLE IF NOT EXISTS `CariAltGruplari` (
    `Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `SirketKodu` VARCHAR(50) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_turkish_ci;

CREATE TABLE IF NOT EXISTS `CariDokumanBelge` (
    `Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `CariId` INT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_turkish_ci;

CREATE TABLE IF NOT EXISTS `CariGruplari` (
    `Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `SirketKodu` VARCHAR(50) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_turkish_ci;

CREATE TABLE IF NOT EXISTS `CariHareketFisleri` (
    `ID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `Aciklama` TEXT NULL,
    `AcilisKaydi` TINYINT(1) NULL,
    `BelgeNo` VARCHAR(50) NULL,
    `BolumKodu` VARCHAR(50) NULL,
    `Durumu` INT NULL,
    `EklemeZamani` DATETIME NULL,
    `EkleyenKullaniciAdiSoyadi` VARCHAR(250) NULL,
    `EkleyenKullaniciId` INT NULL,
    `GizliBelge` TINYINT(1) NULL,
    `No` VARCHAR(50) NULL,
    `Ozelkod` VARCHAR(50) NULL,
    `PlasiyerId` INT NULL,
    `SirketKodu` VARCHAR(50) NULL,
    `Tarih` DATETIME NULL,
    `Turu` INT NULL,
    `Tutar` DECIMAL(18,4) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_turkish_ci;

CREATE TABLE IF NOT EXISTS `CariHareketleri` (
    `ID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `AcikTutar` DECIMAL(18,4) NULL,
    `Aciklama` TEXT NULL,
    `Alacak` DECIMAL(18,4) NULL,
    `AmbarId` INT NULL,
    `BelgeNo` VARCHAR(50) NULL,
    `BelgeOzelKodu` VARCHAR(50) NULL,
    `BolumKodu` VARCHAR(50) NULL,
    `Borc` DECIMAL(18,4) NULL,
    `CariId` INT NULL,
    `DovizKuru` DECIMAL(18,4) NULL,
    `DovizTuru` SMALLINT NULL,
    `DovizTutar` DECIMAL(18,4) NULL,
    `GirisCikisKodu` INT NULL,
    `GizliBelge` TINYINT(1) NULL,
    `HareketBelgeId` INT NULL,
    `HareketModul` INT NULL,
    `KayitTarihi` DATETIME NULL,
    `No` VARCHAR(50) NULL,
    `PlasiyerId` INT NULL,
    `SirketKodu` VARCHAR(50) NULL,
    `Tarih` DATETIME NULL,
    `Turu` INT NULL,
    `Tutar` DECIMAL(18,4) NULL,
    `Vade` DATETIME NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_turkish_ci;

CREATE TABLE IF NOT EXISTS `CariSube` (
    `Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `CariId` INT NULL,
    `SirketKodu` VARCHAR(50) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_turkish_ci;

CREATE TABLE IF NOT EXISTS `Cariler` (
    `CariId` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `DevirId` INT NULL,
    `PlasiyerId` INT NULL,
    `SirketKodu` VARCHAR(50) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_turkish_ci;

CREATE TABLE IF NOT EXISTS `Cekler` (
    `Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `Aciklama` TEXT NULL,
    `Banka` VARCHAR(100) NULL,
    `BankaHesapNo` VARCHAR(50) NULL,
    `BankaIBAN` VARCHAR(50) NULL,
    `BankaId` INT NULL,
    `BorcluAdi` VARCHAR(250) NULL,
    `BorcluVergiNoTckNo` VARCHAR(50) NULL,
    `Ciro` VARCHAR(250) NULL,
    `DevirId` INT NULL,
    `DisProgramFizikselKod` VARCHAR(50) NULL,
    `DovizTuru` SMALLINT NULL,
    `DovizTutari` DECIMAL(18,4) NULL,
    `Durumu` SMALLINT NULL,
    `DuzeltenKullaniciAdiSoyadi` VARCHAR(250) NULL,
    `DuzeltenKullaniciId` INT NULL,
    `DuzeltmeZamani` DATETIME NULL,
    `EklemeZamani` DATETIME NULL,
    `EkleyenKullaniciAdiSoyadi` VARCHAR(250) NULL,
    `EkleyenKullaniciId` INT NULL,
    `No` VARCHAR(50) NULL,
    `OdemeYeri` VARCHAR(250) NULL,
    `Ozelkod` VARCHAR(50) NULL,
    `ProjeId` INT NULL,
    `Resim` LONGBLOB NULL,
    `SeriNo` VARCHAR(50) NULL,
    `SirketKodu` VARCHAR(50) NULL,
    `TahsileCikilanBankaHesapId` INT NULL,
    `Tur` SMALLINT NULL,
    `Tutar` DECIMAL(18,4) NULL,
    `Vade` DATETIME NULL,
    `VerenCariId` INT NULL,
    `VerilenCariId` INT NULL,
    `ZimmetAciklamasi` TEXT NULL,
    `ZimmetPlasiyerId` INT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_turkish_ci;

CREATE TABLE IF NOT EXISTS `DemirBasOzellik` (
    `Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `Aciklama` TEXT NULL,
    `DemirbasId` INT NULL,
    `Ozellik` VARCHAR(100) NULL,
    `OzellikDeger` TEXT NULL,
    `Resim` LONGBLOB NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_turkish_ci;

CREATE TABLE IF NOT EXISTS `DemirbasAmortisman` (
    `Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `DemirBasId` INT NULL,
    `SirketKodu` VARCHAR(50) NULL,
    `Tarih` DATETIME NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_turkish_ci;

CREATE TABLE IF NOT EXISTS `DemirbasResimleri` (
    `Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `DemirbasId` INT NULL,
    `img1` LONGBLOB NULL,
    `img2` LONGBLOB NULL,
    `img3` LONGBLOB NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_turkish_ci;

CREATE TABLE IF NOT EXISTS `Demirbaslar` (
    `Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `DevirId` INT NULL,
    `SirketKodu` VARCHAR(50) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_turkish_ci;

CREATE TABLE IF NOT EXISTS `EfaturaMalzemeEsleme` (
    `Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `CariId` INT NULL,
    `DemirbasId` INT NULL,
    `MalzemeId` INT NULL,
    `SirketKodu` VARCHAR(50) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_turkish_ci;

CREATE TABLE IF NOT EXISTS `Fiyatlar` (
    `Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `MalzemeId` INT NULL,
    `SirketKodu` VARCHAR(50) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_turkish_ci;

CREATE TABLE IF NOT EXISTS `KaliteKontrolSabitleriRecete` (
    `Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `Kriter` TEXT NULL,
    `OlmasiGerekenDeger` TEXT NULL,
    `ReceteId` INT NULL,
    `Sira` INT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_turkish_ci;

CREATE TABLE IF NOT EXISTS `KasaKartlari` (
    `Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `SirketKodu` VARCHAR(50) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_turkish_ci;

CREATE TABLE IF NOT EXISTS `Kredi` (
    `Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `BankaHesapId` INT NULL,
    `DevirId` INT NULL,
    `HizmetKartiIdFaiz` INT NULL,
    `HizmetKartiIdKkdf` INT NULL,
    `HizmetKartiIdVergi` INT NULL,
    `Kapandi` TINYINT(1) NULL,
    `SirketKodu` VARCHAR(50) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_turkish_ci;

CREATE TABLE IF NOT EXISTS `KrediKartHarcama` (
    `HarcamaId` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `Aciklama` TEXT NULL,
    `BankaHareketId` INT NULL,
    `BolumKodu` VARCHAR(50) NULL,
    `CariFisId` INT NULL,
    `CariId` INT NULL,
    `Devir` TINYINT(1) NULL,
    `IslemFisiMuhasebeHesapId` INT NULL,
    `ProjeId` INT NULL,
    `SirketKodu` VARCHAR(50) NULL,
    `TaksitSayisi` INT NULL,
    `TaksitTutari` DECIMAL(18,4) NULL,
    `Tarih` DATETIME NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_turkish_ci;

CREATE TABLE IF NOT EXISTS `KrediKartHarcamaDetay` (
    `Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `HarcamaId` INT NULL,
    `KrediKartId` INT NULL,
    `Odendi` TINYINT(1) NULL,
    `OdenenTutar` DECIMAL(18,4) NULL,
    `ProjeId` INT NULL,
    `TaksitNo` INT NULL,
    `Tarih` DATETIME NULL,
    `Tutar` DECIMAL(18,4) NULL,
    `Vade` DATETIME NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_turkish_ci;

CREATE TABLE IF NOT EXISTS `KrediKartlari` (
    `Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `BankaHesapId` INT NULL,
    `CariKodu` VARCHAR(50) NULL,
    `HesapKesimGunu` INT NULL,
    `KartAdi` VARCHAR(250) NULL,
    `KartSon4No` VARCHAR(50) NULL,
    `Limit` DECIMAL(18,4) NULL,
    `OdemeHesapKesimGunSayisi` INT NULL,
    `SirketKodu` VARCHAR(50) NULL,
    `SktTarihi` DATETIME NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_turkish_ci;

CREATE TABLE IF NOT EXISTS `KrediOdemePlani` (
    `Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `Devirden` TINYINT(1) NULL,
    `KrediId` INT NULL,
    `OdemeBankaHareketId` INT NULL,
    `SirketKodu` VARCHAR(50) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_turkish_ci;

CREATE TABLE IF NOT EXISTS `Makineler` (
    `Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `DevirId` INT NULL,
    `SirketKodu` VARCHAR(50) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_turkish_ci;

CREATE TABLE IF NOT EXISTS `MalzemeAltKategoriler` (
    `Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `SirketKodu` VARCHAR(50) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_turkish_ci;

CREATE TABLE IF NOT EXISTS `MalzemeAmbarlari` (
    `ID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `AmbarKodu` VARCHAR(50) NULL,
    `DevirId` INT NULL,
    `SirketKodu` VARCHAR(50) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_turkish_ci;

CREATE TABLE IF NOT EXISTS `MalzemeBarkodlari` (
    `Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `Barkod` VARCHAR(50) NULL,
    `BirimSira` INT NULL,
    `MalzemeId` INT NULL,
    `SirketKodu` VARCHAR(50) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_turkish_ci;

CREATE TABLE IF NOT EXISTS `MalzemeDokumanBelge` (
    `Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `MalzemeId` INT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_turkish_ci;

CREATE TABLE IF NOT EXISTS `MalzemeFisleri` (
    `Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `No` VARCHAR(50) NULL,
    `Aciklama` TEXT NULL,
    `BelgeNo` VARCHAR(50) NULL,
    `AcilisKaydi` TINYINT(1) NULL,
    `BolumKodu` VARCHAR(50) NULL,
    `PlasiyerId` INT NULL,
    `Tutar` DECIMAL(18,4) NULL,
    `Durumu` INT NULL,
    `Ozelkod` VARCHAR(50) NULL,
    `SirketKodu` VARCHAR(50) NULL,
    `Tarih` DATETIME NULL,
    `Turu` INT NULL,
    `AmbarId` INT NULL,
    `GizliBelge` TINYINT(1) NULL,
    `EklemeZamani` DATETIME NULL,
    `EkleyenKullaniciAdiSoyadi` VARCHAR(250) NULL,
    `EkleyenKullaniciId` INT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_turkish_ci;

CREATE TABLE IF NOT EXISTS `MalzemeGruplari` (
    `Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `SirketKodu` VARCHAR(50) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_turkish_ci;

CREATE TABLE IF NOT EXISTS `MalzemeKategorileri` (
    `Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `SirketKodu` VARCHAR(50) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_turkish_ci;

CREATE TABLE IF NOT EXISTS `MalzemeResimleri` (
    `Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `MalzemeId` INT NULL,
    `SirketKodu` VARCHAR(50) NULL,
    `img1` LONGBLOB NULL,
    `img2` LONGBLOB NULL,
    `img3` LONGBLOB NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_turkish_ci;

CREATE TABLE IF NOT EXISTS `Malzemeler` (
    `MalzemeId` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `Adi` VARCHAR(250) NULL,
    `Brm1` VARCHAR(50) NULL,
    `DevirId` INT NULL,
    `Kodu` VARCHAR(50) NULL,
    `MalzemeSinifId` INT NULL,
    `SirketKodu` VARCHAR(50) NULL,
    `Turu` INT NOT NULL DEFAULT 0
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_turkish_ci;

CREATE TABLE IF NOT EXISTS `MasrafMerkezleri` (
    `Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `DevirId` INT NULL,
    `SirketKodu` VARCHAR(50) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_turkish_ci;

CREATE TABLE IF NOT EXISTS `MuhasebeFisDetaylari` (
    `Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `Aciklama` TEXT NULL,
    `Alacak` DECIMAL(18,4) NULL,
    `BolumKodu` VARCHAR(50) NULL,
    `Borc` DECIMAL(18,4) NULL,
    `DovizKuru` DECIMAL(18,4) NULL,
    `DovizTuru` INT NULL,
    `DovizTutari` DECIMAL(18,4) NULL,
    `Durumu` INT NULL,
    `FisId` INT NULL,
    `GirisCikisKodu` INT NULL,
    `HesapId` INT NULL,
    `KayitTarihi` DATETIME NULL,
    `KaynakBelgeReferans` INT NULL,
    `KaynakBelgeTuru` INT NULL,
    `KayıtEden` VARCHAR(250) NULL,
    `MasrafMerkeziId` INT NULL,
    `ProjeKoduId` INT NULL,
    `SirketKodu` VARCHAR(50) NULL,
    `Tarih` DATETIME NULL,
    `Turu` INT NULL,
    `Tutar` DECIMAL(18,4) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_turkish_ci;

CREATE TABLE IF NOT EXISTS `MuhasebeFisleri` (
    `Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `Aciklama` TEXT NULL,
    `BelgeNo` VARCHAR(50) NULL,
    `BolumKodu` VARCHAR(50) NULL,
    `Durumu` SMALLINT NULL,
    `EdefterBelgeYok` TINYINT(1) NULL,
    `EdefterOdemeKaydiDegil` TINYINT(1) NULL,
    `Kaydeden` VARCHAR(250) NULL,
    `KayitTarihi` DATETIME NULL,
    `No` VARCHAR(50) NULL,
    `Ozelkod` VARCHAR(50) NULL,
    `SirketKodu` VARCHAR(50) NULL,
    `Tarih` DATETIME NULL,
    `Turu` SMALLINT NULL,
    `Tutar` DECIMAL(18,4) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_turkish_ci;

CREATE TABLE IF NOT EXISTS `MuhasebeHesapPlani` (
    `Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `Adi` VARCHAR(250) NULL,
    `DevirId` INT NULL,
    `Kod` VARCHAR(50) NULL,
    `SirketKodu` VARCHAR(50) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_turkish_ci;

CREATE TABLE IF NOT EXISTS `NumaraSablonu` (
    `Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `Aciklama` TEXT NULL,
    `BolumKodu` VARCHAR(50) NULL,
    `Islemtipi` INT NULL,
    `ModulNo` INT NULL,
    `No` INT NULL,
    `Onek` VARCHAR(50) NULL,
    `SirketKodu` VARCHAR(50) NULL,
    `Uzunluk` INT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_turkish_ci;

CREATE TABLE IF NOT EXISTS `OdemeTipleri` (
    `Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `SirketKodu` VARCHAR(50) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_turkish_ci;

CREATE TABLE IF NOT EXISTS `Personel` (
    `PersonelId` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `Aciklama` TEXT NULL,
    `Adi` VARCHAR(250) NULL,
    `Adres` TEXT NULL,
    `Aktif` TINYINT(1) NULL,
    `DevirId` INT NULL,
    `Kodu` VARCHAR(50) NULL,
    `SirketKodu` VARCHAR(50) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_turkish_ci;

CREATE TABLE IF NOT EXISTS `PersonelHareketFisleri` (
    `ID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `Aciklama` TEXT NULL,
    `BelgeNo` VARCHAR(50) NULL,
    `BolumKodu` VARCHAR(50) NULL,
    `Durumu` INT NULL,
    `GizliBelge` TINYINT(1) NULL,
    `No` VARCHAR(50) NULL,
    `Ozelkod` VARCHAR(50) NULL,
    `PlasiyerId` INT NULL,
    `SirketKodu` VARCHAR(50) NULL,
    `Tarih` DATETIME NULL,
    `Turu` INT NULL,
    `Tutar` DECIMAL(18,4) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_turkish_ci;

CREATE TABLE IF NOT EXISTS `PersonelHareketleri` (
    `ID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `Aciklama` TEXT NULL,
    `Alacak` DECIMAL(18,4) NULL,
    `BolumKodu` VARCHAR(50) NULL,
    `Borc` DECIMAL(18,4) NULL,
    `DovizKuru` DECIMAL(18,4) NULL,
    `DovizTuru` INT NULL,
    `DovizTutar` DECIMAL(18,4) NULL,
    `GirisCikisKodu` INT NULL,
    `HareketBelgeId` INT NULL,
    `HareketModul` INT NULL,
    `KayitTarihi` DATETIME NULL,
    `No` VARCHAR(50) NULL,
    `PersonelId` INT NULL,
    `PlasiyerId` INT NULL,
    `SirketKodu` VARCHAR(50) NULL,
    `Tarih` DATETIME NULL,
    `Turu` INT NULL,
    `Tutar` DECIMAL(18,4) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_turkish_ci;

CREATE TABLE IF NOT EXISTS `Plasiyer` (
    `PlasiyerId` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `DevirId` INT NULL,
    `SirketKodu` VARCHAR(50) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_turkish_ci;

CREATE TABLE IF NOT EXISTS `ProjeDokuman` (
    `Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `ProjeId` INT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_turkish_ci;

CREATE TABLE IF NOT EXISTS `ProjeKodlari` (
    `Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `Devirıd` INT NULL,
    `SirketKodu` VARCHAR(50) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_turkish_ci;

CREATE TABLE IF NOT EXISTS `ProjeResimleri` (
    `Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `ProjeId` INT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_turkish_ci;

CREATE TABLE IF NOT EXISTS `Rehber` (
    `Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `SirketKodu` VARCHAR(50) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_turkish_ci;

CREATE TABLE IF NOT EXISTS `ReportsLayout` (
    `Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `SirketNo` VARCHAR(50) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_turkish_ci;

CREATE TABLE IF NOT EXISTS `Senetler` (
    `Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `Aciklama` TEXT NULL,
    `BorcluAdi` VARCHAR(250) NULL,
    `BorcluVergiNoTckNo` VARCHAR(50) NULL,
    `Ciro` VARCHAR(250) NULL,
    `DisProgramFizikselKod` VARCHAR(50) NULL,
    `DovizTuru` SMALLINT NULL,
    `DovizTutari` DECIMAL(18,4) NULL,
    `Durumu` SMALLINT NULL,
    `DuzeltenKullaniciAdiSoyadi` VARCHAR(250) NULL,
    `DuzeltenKullaniciId` INT NULL,
    `DuzeltmeZamani` DATETIME NULL,
    `EklemeZamani` DATETIME NULL,
    `EkleyenKullaniciAdiSoyadi` VARCHAR(250) NULL,
    `EkleyenKullaniciId` INT NULL,
    `Kefil1` VARCHAR(250) NULL,
    `Kefil2` VARCHAR(250) NULL,
    `No` VARCHAR(50) NULL,
    `OdemeYeri` VARCHAR(250) NULL,
    `Ozelkod` VARCHAR(50) NULL,
    `ParcaliTahsilati` TINYINT(1) NULL,
    `ProjeId` INT NULL,
    `Pul` DECIMAL(18,4) NULL,
    `Resim` LONGBLOB NULL,
    `SeriNo` VARCHAR(50) NULL,
    `SirketKodu` VARCHAR(50) NULL,
    `TahsileCikilanBankaHesapId` INT NULL,
    `Tur` SMALLINT NULL,
    `Tutar` DECIMAL(18,4) NULL,
    `Vade` DATETIME NULL,
    `VerenCariId` INT NULL,
    `VerilenCariId` INT NULL,
    `ZimmetAciklamasi` TEXT NULL,
    `ZimmetPlasiyerId` INT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_turkish_ci;

CREATE TABLE IF NOT EXISTS `SiparisDetaylari` (
    `Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `SiparisId` INT NULL,
    `SirketKodu` VARCHAR(50) NULL,
    `BolumKodu` VARCHAR(50) NULL,
    `Turu` INT NULL,
    `Tarih` DATETIME NULL,
    `No` VARCHAR(50) NULL,
    `MalzemeId` INT NULL,
    `GirisCikisKodu` INT NULL,
    `Miktar` DECIMAL(18,4) NULL,
    `GerceklesenMiktar` DECIMAL(18,4) NULL,
    `Brm` VARCHAR(50) NULL,
    `BrmCarpani` DECIMAL(18,4) NULL,
    `BrmSira` INT NULL,
    `AnaMiktari` DECIMAL(18,4) NULL,
    `GerceklesenAnaMiktar` DECIMAL(18,4) NULL,
    `BrmFiyati` DECIMAL(18,4) NULL,
    `Brut` DECIMAL(18,4) NULL,
    `Isk1` DECIMAL(18,4) NULL,
    `Isk2` DECIMAL(18,4) NULL,
    `Isk3` DECIMAL(18,4) NULL,
    `Isk4` DECIMAL(18,4) NULL,
    `Isk5` DECIMAL(18,4) NULL,
    `Isk6` DECIMAL(18,4) NULL,
    `Isk7` DECIMAL(18,4) NULL,
    `Isk8` DECIMAL(18,4) NULL,
    `IskTutari` DECIMAL(18,4) NULL,
    `Net` DECIMAL(18,4) NULL,
    `Masraf` DECIMAL(18,4) NULL,
    `Kdv` DECIMAL(18,4) NULL,
    `EkKdv` DECIMAL(18,4) NULL,
    `GenelTutar` DECIMAL(18,4) NULL,
    `Aciklama` TEXT NULL,
    `AmbarKodu` VARCHAR(50) NULL,
    `MiktarNetKg` DECIMAL(18,4) NULL,
    `MiktarBrutKg` DECIMAL(18,4) NULL,
    `MiktarHacimDs` DECIMAL(18,4) NULL,
    `PlasiyerId` INT NULL,
    `AmbarFisAltSatiri` TINYINT(1) NULL,
    `KayitTarihi` DATETIME NULL,
    `TeklifDetayId` INT NULL,
    `OdemeId` INT NULL,
    `RenkId` INT NULL,
    `BedenId` INT NULL,
    `DetayAciklama` TEXT NULL,
    `DovizKuru` DECIMAL(18,4) NULL,
    `DovizTuru` INT NULL,
    `DovizGenelTutar` DECIMAL(18,4) NULL,
    `DovizBirimFiyat` DECIMAL(18,4) NULL,
    `KdvOran` DECIMAL(18,4) NULL,
    `GenelIsk1` DECIMAL(18,4) NULL,
    `GenelIsk2` DECIMAL(18,4) NULL,
    `GenelIsk3` DECIMAL(18,4) NULL,
    `GenelIskTutar1` DECIMAL(18,4) NULL,
    `GenelIskTutar2` DECIMAL(18,4) NULL,
    `GenelIskTutar3` DECIMAL(18,4) NULL,
    `TevfikatPay` INT NULL,
    `TevfikatPayda` INT NULL,
    `TevfikatTutar` DECIMAL(18,4) NULL,
    `Isk1Tutar` DECIMAL(18,4) NULL,
    `Isk2Tutar` DECIMAL(18,4) NULL,
    `Isk3Tutar` DECIMAL(18,4) NULL,
    `Isk4Tutar` DECIMAL(18,4) NULL,
    `Isk5Tutar` DECIMAL(18,4) NULL,
    `Isk6Tutar` DECIMAL(18,4) NULL,
    `Isk7Tutar` DECIMAL(18,4) NULL,
    `Isk8Tutar` DECIMAL(18,4) NULL,
    `KdvMuafiyetKodu` VARCHAR(50) NULL,
    `RezerveEdilsin` TINYINT(1) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_turkish_ci;

CREATE TABLE IF NOT EXISTS `Siparisler` (
    `SiparisId` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `Turu` INT NULL,
    `SirketKodu` VARCHAR(50) NULL,
    `BolumKodu` VARCHAR(50) NULL,
    `Durumu` INT NULL,
    `Tarih` DATETIME NULL,
    `No` VARCHAR(50) NULL,
    `Ozelkod` VARCHAR(50) NULL,
    `BelgeNo` VARCHAR(50) NULL,
    `CariId` INT NULL,
    `Brut` DECIMAL(18,4) NULL,
    `Isk` DECIMAL(18,4) NULL,
    `Net` DECIMAL(18,4) NULL,
    `Masraf` DECIMAL(18,4) NULL,
    `Kdv` DECIMAL(18,4) NULL,
    `EkKdv` DECIMAL(18,4) NULL,
    `GenelToplam` DECIMAL(18,4) NULL,
    `Aciklama` TEXT NULL,
    `AmbarId` INT NULL,
    `MiktarNetKg` DECIMAL(18,4) NULL,
    `MiktarBrutKg` DECIMAL(18,4) NULL,
    `MiktarHacimDs` DECIMAL(18,4) NULL,
    `PlasiyerId` INT NULL,
    `Vade` DATETIME NULL,
    `OdemeTipId` INT NULL,
    `GerceklesmeDurumu` INT NULL,
    `EkBelge1` VARCHAR(100) NULL,
    `EkBelge2` VARCHAR(100) NULL,
    `EkBelge3` VARCHAR(100) NULL,
    `EkBelge4` VARCHAR(100) NULL,
    `EkBelge5` VARCHAR(100) NULL,
    `CariSubeId` INT NULL,
    `DovizKuru` DECIMAL(18,4) NULL,
    `DovizTuru` INT NULL,
    `DovizGenelToplam` DECIMAL(18,4) NULL,
    `GenelIsk1` DECIMAL(18,4) NULL,
    `GenelIsk2` DECIMAL(18,4) NULL,
    `GenelIsk3` DECIMAL(18,4) NULL,
    `GenelIskTutar1` DECIMAL(18,4) NULL,
    `GenelIskTutar2` DECIMAL(18,4) NULL,
    `GenelIskTutar3` DECIMAL(18,4) NULL,
    `TevfikatTutar` DECIMAL(18,4) NULL,
    `TeslimatSekli` VARCHAR(100) NULL,
    `TeslimatSekliAciklama` TEXT NULL,
    `TasimaSekli` VARCHAR(100) NULL,
    `TasimaSekliAciklama` TEXT NULL,
    `YonetimOnayladi` TINYINT(1) NULL,
    `YonetimOnaylayan` VARCHAR(250) NULL,
    `YonetimOnayZamani` DATETIME NULL,
    `AracId` INT NULL,
    `ToplamKg` DECIMAL(18,4) NULL,
    `AracKg` DECIMAL(18,4) NULL,
    `ToplamM3` DECIMAL(18,4) NULL,
    `AracM3` DECIMAL(18,4) NULL,
    `DolulukYuzde` DECIMAL(18,4) NULL,
    `TicariProgramAktarildi` TINYINT(1) NULL,
    `TicariProgramFisNo` VARCHAR(50) NULL,
    `OdemeOnayGerekli` TINYINT(1) NULL,
    `OdemeOnayladi` TINYINT(1) NULL,
    `OdemeOnaylayan` VARCHAR(250) NULL,
    `OdemeOnayZamani` DATETIME NULL,
    `IhracatOlustu` TINYINT(1) NULL,
    `IstenilenTeslimTarihi` DATETIME NULL,
    `UretimTamamlanmaTarihi` DATETIME NULL,
    `PlanlananDepoCikisZamani` DATETIME NULL,
    `PlanlananGumrukCikisZamani` DATETIME NULL,
    `SevkPlanlayan` VARCHAR(250) NULL,
    `SevkPlanlamaZamani` DATETIME NULL,
    `SevkEdilemez` TINYINT(1) NULL,
    `SevkEdilemezNotu` TEXT NULL,
    `YurtIciSevkiyatFirması` VARCHAR(250) NULL,
    `YurtIciSevkiyatTutari` DECIMAL(18,4) NULL,
    `YurtDisiSevkiyatFirması` VARCHAR(250) NULL,
    `YurtDisiSevkiyatTutari` DECIMAL(18,4) NULL,
    `UretimPlanlandi` TINYINT(1) NULL,
    `UretimPlanlananBaslama` DATETIME NULL,
    `UretimPlanlananBitirme` DATETIME NULL,
    `UretimPlanlayan` VARCHAR(250) NULL,
    `UretimPlanlamaZamani` DATETIME NULL,
    `UretimPlanAciklamasi` TEXT NULL,
    `TeslimEdilecekGumrukKapisi` VARCHAR(250) NULL,
    `OdemeTipi` VARCHAR(100) NULL,
    `OdemeGunu` INT NULL,
    `OdemeTipiId` INT NULL,
    `TeklifId` INT NULL,
    `TeklifDurumunda` TINYINT(1) NULL,
    `SiparisDurumunda` TINYINT(1) NULL,
    `OdemeSekliDetayi` VARCHAR(100) NULL,
    `YeniCariHesap` VARCHAR(100) NULL,
    `TeslimEdilecekYer` VARCHAR(250) NULL,
    `PostaKodu` VARCHAR(50) NULL,
    `VergiNo` VARCHAR(50) NULL,
    `BankaAdi` VARCHAR(250) NULL,
    `BankaSubesi` VARCHAR(100) NULL,
    `BankaHesapNo` VARCHAR(50) NULL,
    `BankaSubeNo` VARCHAR(50) NULL,
    `BankaIbanNo` VARCHAR(50) NULL,
    `BankaSwiftCode` VARCHAR(50) NULL,
    `BankaDigerAciklama` TEXT NULL,
    `GenelIndirimOran` DECIMAL(18,4) NULL,
    `GenelIndirimTutar` DECIMAL(18,4) NULL,
    `FinansUretilebilir` TINYINT(1) NULL,
    `FinansYuklenebilir` TINYINT(1) NULL,
    `FinansYuklenebilirOnayZamani` DATETIME NULL,
    `FinansUretilebilirOnayZamani` DATETIME NULL,
    `SurecDepertman` INT NULL,
    `SurecDepertmanAdi` VARCHAR(250) NULL,
    `OncelikSira` INT NULL,
    `TeslimAciklamasi` TEXT NULL,
    `TeslimCariAdi` VARCHAR(250) NULL,
    `TeslimAdres` TEXT NULL,
    `TeslimUlke` VARCHAR(100) NULL,
    `TeslimVergiNo` VARCHAR(50) NULL,
    `TeslimTelNo` VARCHAR(50) NULL,
    `SigortaTutari` DECIMAL(18,4) NULL,
    `NavlunTutar` DECIMAL(18,4) NULL,
    `SevkiyatDisTicaretNotu` TEXT NULL,
    `UretimDurumTuru` INT NULL,
    `UretimDurumu` VARCHAR(100) NULL,
    `TeslimEdildiKapandi` TINYINT(1) NULL,
    `Ulke` VARCHAR(100) NULL,
    `Adres` TEXT NULL,
    `Sehir` VARCHAR(100) NULL,
    `Ilce` VARCHAR(100) NULL,
    `Tel` VARCHAR(50) NULL,
    `OncelikDurumTuru` INT NULL,
    `OncelikDurum` VARCHAR(100) NULL,
    `TerminTarihi` DATETIME NULL,
    `Ihracat` TINYINT(1) NULL,
    `IthalatOlustu` TINYINT(1) NULL,
    `Ithalat` TINYINT(1) NULL,
    `DinamikNumaraSablonuId` INT NULL,
    `EkleyenKullaniciAdiSoyadi` VARCHAR(250) NULL,
    `EkleyenKullaniciId` INT NULL,
    `EklemeZamani` DATETIME NULL,
    `DuzeltenKullaniciAdiSoyadi` VARCHAR(250) NULL,
    `DuzeltenKullaniciId` INT NULL,
    `DuzeltmeZamani` DATETIME NULL,
    `MobilSiparis` TINYINT(1) NULL,
    `Onaylandi` TINYINT(1) NULL,
    `OnayGerekli` TINYINT(1) NULL,
    `Onaylayan` VARCHAR(250) NULL,
    `OnayTarihi` DATETIME NULL,
    `MobilSistemeGelisTarihi` DATETIME NULL,
    `YazdirlimaSayisi` INT NULL,
    `YazdirmaZamani` DATETIME NULL,
    `RezerveEdilsin` TINYINT(1) NULL,
    `Birlestirilmis` TINYINT(1) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_turkish_ci;

CREATE TABLE IF NOT EXISTS `Sirketler` (
    `ID` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `SirketKodu` VARCHAR(50) NULL,
    `Adi` VARCHAR(250) NULL,
    `Yıl` INT NULL,
    `DatabaseAyri` TINYINT(1) NULL,
    `DatabaseAdi` VARCHAR(250) NULL,
    `SqlDatabaseName` VARCHAR(250) NULL,
    `DovizTuru` INT NULL,
    `WebKayitTarihi` DATETIME NULL,
    `WebUyelikBitisTarihi` DATETIME NULL,
    `Tel` VARCHAR(50) NULL,
    `Adres` TEXT NULL,
    `Il` VARCHAR(100) NULL,
    `Ilce` VARCHAR(100) NULL,
    `Vdairesi` VARCHAR(100) NULL,
    `VNo` VARCHAR(50) NULL,
    `TicariUnvani` VARCHAR(250) NULL,
    `Email` VARCHAR(250) NULL,
    `InternetAdresi` VARCHAR(250) NULL,
    `Tel2` VARCHAR(50) NULL,
    `Fax` VARCHAR(50) NULL,
    `EfaturaKullanicisi` TINYINT(1) NULL,
    `EfaturaGondericiEtiketi` VARCHAR(250) NULL,
    `EfaturaAliciEtiketi` VARCHAR(250) NULL,
    `EarsivKullanicisi` TINYINT(1) NULL,
    `EdefterKullanicisi` TINYINT(1) NULL,
    `EdefterGecisTarihi` DATETIME NULL,
    `SirketTuru` INT NULL,
    `TckNo` VARCHAR(50) NULL,
    `YetkiliAdi` VARCHAR(250) NULL,
    `YetkiliSoyadi` VARCHAR(100) NULL,
    `PostaKodu` VARCHAR(50) NULL,
    `MaliMusUnvani` VARCHAR(250) NULL,
    `MaliMusavirAdiSoyadi` VARCHAR(250) NULL,
    `MaliMusavirAdres` TEXT NULL,
    `MaliMusavirTel` VARCHAR(50) NULL,
    `MaliMusavirSozlesmeNo` VARCHAR(50) NULL,
    `MaliMusavirSozlesmeTarihi` DATETIME NULL,
    `Ulke` VARCHAR(100) NULL,
    `EntegratorTuru` INT NULL,
    `EntegratorKullaniciAdi` VARCHAR(250) NULL,
    `EntegratorSifre` VARCHAR(250) NULL,
    `EarsivGonderimSekli` INT NULL,
    `AlislardaMasrafMerkeziZorunlu` TINYINT(1) NULL,
    `AlislardaProjeKoduZorunlu` TINYINT(1) NULL,
    `MersisNo` VARCHAR(50) NULL,
    `TicaretSicilNo` VARCHAR(50) NULL,
    `EfaturalardaBarkodGorunsun` TINYINT(1) NULL,
    `EfaturaVadeYazilsin` TINYINT(1) NULL,
    `TevkifatKdvTerkinKodu` VARCHAR(50) NULL,
    `TevkifatKdvTecilKodu` VARCHAR(50) NULL,
    `IhracKayitliKdvTecilHesapKodu` VARCHAR(50) NULL,
    `AlinanCeklerMuhasebeHesabi` VARCHAR(100) NULL,
    `AlinanSenetlerMuhasebeHesabi` VARCHAR(100) NULL,
    `VerilenSenetlerMuhasebeHesabi` VARCHAR(100) NULL,
    `EfaturaBakiyeBilgisiYazilsin` TINYINT(1) NULL,
    `EfaturaDizaynDosyasi` TEXT NULL,
    `FislerdeIlgiliYilSecenegiAktif` TINYINT(1) NULL,
    `WebSatisOtomasyonKullanimi` TINYINT(1) NULL,
    `WebSatisOtomasyonTicariProgramTuru` INT NULL,
    `WebSatisOtomasyonTicariSqlName` VARCHAR(250) NULL,
    `WebSatisOtomasyonTicariSqlDb` VARCHAR(250) NULL,
    `WebSatisOtomasyonTicariSqlUserName` VARCHAR(250) NULL,
    `WebSatisOtomasyonTicariSqlUserPass` VARCHAR(250) NULL,
    `WebSatisOtomasyonTicariSirketKodu` VARCHAR(50) NULL,
    `WebSatisOtomasyonTicariBolumNo` VARCHAR(50) NULL,
    `WebSatisOtomasyonTicariOtomasyonSistemDb` VARCHAR(250) NULL,
    `DinamikNumaraSablonuKopyalamaliArttirimDevreDisi` TINYINT(1) NULL,
    `EfaturalardaSatirKalemAciklamasidaYazilsin` TINYINT(1) NULL,
    `EirsaliyeKullanicisi` TINYINT(1) NULL,
    `EirsaliyeGondericiEtiketi` VARCHAR(250) NULL,
    `EirsaliyeAliciEtiketi` VARCHAR(250) NULL,
    `EirsaliyeDizaynDosyasi` TEXT NULL,
    `SiparisFaturalamadaFiyatGuncellemeUyarisiGoster` TINYINT(1) NULL,
    `SiparisFaturalamadaTarihGuncellemeUyarisiGoster` TINYINT(1) NULL,
    `EfaturaKalemleriMalzemeAdinaGoreSirala` TINYINT(1) NULL,
    `TumIrsaliyelerEirsaliyeDuzenlenecek` TINYINT(1) NULL,
    `GenelDovizKuruSatirlardadaKullanilsinGuncellensin` TINYINT(1) NULL,
    `OtomatikBankaFisAciklamasiOlussun` TINYINT(1) NULL,
    `OtomatikCariFisAciklamasiOlussun` TINYINT(1) NULL,
    `SatisFaturalariKurTipi` INT NULL,
    `AlisFaturalariKurTipi` INT NULL,
    `CekVeSenetlerCariHareketlereDetayliAktarilsin` TINYINT(1) NULL,
    `AylikValorFaizOrani` DECIMAL(18,4) NULL,
    `EfaturaKalemleriMalzemeKodunaGoreSirala` TINYINT(1) NULL,
    `FaturaIardaFiyatSifirUyarisi` TINYINT(1) NULL,
    `TumAlinanSiparislerdeOnayGerekli` TINYINT(1) NULL,
    `TumVerilenSiparislerdeOnayGerekli` TINYINT(1) NULL,
    `EmustahsilDizaynDosyasi` TEXT NULL,
    `EmustahsilKullanicisi` TINYINT(1) NULL,
    `KantarMiktarDonusumOtomatik` TINYINT(1) NULL,
    `GizliBelgelerdeKdvOranlariniSifirla` TINYINT(1) NULL,
    `PazaryeriTrendyolId` VARCHAR(50) NULL,
    `PazaryeriTrendyolApiSecret` VARCHAR(250) NULL,
    `PazaryeriTrendyolApiKey` VARCHAR(250) NULL,
    `PazaryeriTrendyolCariId` INT NULL,
    `EfaturaEarsivBradNameAlani` VARCHAR(100) NULL,
    `MobilBekleyenSiparislerOnaylamadanGorunmesin` TINYINT(1) NULL,
    `OnaylanmayanSiparislerYazdirilamasin` TINYINT(1) NULL,
    `ProjeKodlariCariHareketlereDetayliAktarilsin` TINYINT(1) NULL,
    `VerilenCeklerMuhasebeHesabi` VARCHAR(100) NULL,
    `PazaryeriHepsiBuradaUserName` VARCHAR(250) NULL,
    `PazaryeriHepsiBuradaUserPass` VARCHAR(250) NULL,
    `PazaryeriHepsiBuradaMerchantid` VARCHAR(50) NULL,
    `PazaryeriHepsiBuradaCariId` INT NULL,
    `SerbestMeslekMakbuzuStopajHesapKodu` VARCHAR(50) NULL,
    `KesilenSerbestMeslekMakbuzuStopajHesapKodu` VARCHAR(50) NULL,
    `MustahsilMakbuzuStopajHesapKodu` VARCHAR(50) NULL,
    `MustahsilMakbuzuMeraFonuHesapKodu` VARCHAR(50) NULL,
    `MustahsilMakbuzuBorsaTescilHesapKodu` VARCHAR(50) NULL,
    `MustahsilMakbuzuSgkPrimHesapKodu` VARCHAR(50) NULL,
    `KurFarkiKariMuhasebeHesabi` VARCHAR(100) NULL,
    `KurFarkiZarariMuhasebeHesabi` VARCHAR(100) NULL,
    `PazaryeriCicekSepetiApiKey` VARCHAR(250) NULL,
    `PazaryeriCicekSepetiCariId` INT NULL,
    `VergiLevhasi` LONGBLOB NULL,
    `EfaturalardaIskontolarSiraliCiksin` TINYINT(1) NULL,
    `TnbKullaniciAdi` VARCHAR(250) NULL,
    `TnbKullaniciSifresi` VARCHAR(100) NULL,
    `EfaturaKategoriMalzemeAdinaYazilsin` TINYINT(1) NULL,
    `EfaturaEarsivYaziylaYazisiTuru` INT NULL,
    `UretimMaliyetYontemi` INT NULL,
    `LogDegisenKayitlardaOncekiHaliTutulsun` TINYINT(1) NULL,
    `YeniKalemlerdeMiktar1Gelsin` TINYINT(1) NULL,
    `MobilFaturaSiparislerinNumaralariFaturalaraAktarilsin` TINYINT(1) NULL,
    `SirketSektor` INT NULL,
    `SirketSektorAdi` VARCHAR(250) NULL,
    `BelgelerdeDovizliIslemlerCariHareketDetayliAktarilsin` TINYINT(1) NULL,
    `EfaturaveEirsaliyedeMalzemeAd2DoluysaonceAd2Yazilsin` TINYINT(1) NULL,
    `EfaturaveEirsaliyelerdeAciklamadaLotBilgileriYazilsin` TINYINT(1) NULL,
    `EfaturaEkiDokumanPdf` TINYINT(1) NULL,
    `EfaturaKismiIstisnaOtoYapilsin` TINYINT(1) NULL,
    `EfaturaTamIstisnaOtoYapilsin` TINYINT(1) NULL,
    `BelgelerdeAcilirMalzemeListesindeBakiyeFiyatGorunsun` TINYINT(1) NULL,
    `BelgelerdeCariSecimindeEfaturaKontrloluYapilsin` TINYINT(1) NULL,
    `BelgelerdeZararinaSatisUyarisiKontrolu` TINYINT(1) NULL,
    `EirsaliyeBakiyeBilgisiYazilsin` TINYINT(1) NULL,
    `EirsaliyeVadeYazilsin` TINYINT(1) NULL,
    `EfaturadaKgBilgisiYazilsin` TINYINT(1) NULL,
    `EIrsaliyedeKgBilgisiYazilsin` TINYINT(1) NULL,
    `PazarYeriEntegraKullaniciAdi` VARCHAR(250) NULL,
    `PazarYeriEntegraKullaniciSifresi` VARCHAR(100) NULL,
    `EntegraSonPageNo` INT NULL,
    `EfaturadaOncekiBakiyeGosterilmesin` TINYINT(1) NULL,
    `BankaEntegrasyonVsAppKey` VARCHAR(250) NULL,
    `BankaEntegrasyonVsSecret` VARCHAR(250) NULL,
    `OzelAlanCariStr1` VARCHAR(100) NULL,
    `OzelAlanCariStr2` VARCHAR(100) NULL,
    `OzelAlanCariStr3` VARCHAR(100) NULL,
    `OzelAlanCariStr4` VARCHAR(100) NULL,
    `OzelAlanCariStr5` VARCHAR(100) NULL,
    `OzelAlanCariStr6` VARCHAR(100) NULL,
    `OzelAlanCariStr7` VARCHAR(100) NULL,
    `OzelAlanCariStr8` VARCHAR(100) NULL,
    `OzelAlanCariStr9` VARCHAR(100) NULL,
    `OzelAlanCariStr10` VARCHAR(100) NULL,
    `OzelAlanCariDecimal1` DECIMAL(18,4) NULL,
    `OzelAlanCariDecimal2` DECIMAL(18,4) NULL,
    `OzelAlanCariDecimal3` DECIMAL(18,4) NULL,
    `OzelAlanCariDecimal4` DECIMAL(18,4) NULL,
    `OzelAlanCariDecimal5` DECIMAL(18,4) NULL,
    `OzelAlanCariDate1` DATETIME NULL,
    `OzelAlanCariDate2` DATETIME NULL,
    `OzelAlanCariDate3` DATETIME NULL,
    `OzelAlanCariDate4` DATETIME NULL,
    `OzelAlanCariDate5` DATETIME NULL,
    `BelgePlasiyerBosGelsin` TINYINT(1) NULL,
    `BelgeYeniGiristeKullanimDisiMalzemelerGelmesin` TINYINT(1) NULL,
    `BankaEntegrasyonEmail` VARCHAR(250) NULL,
    `BankaEntegrasyonSifre` VARCHAR(250) NULL,
    `BankaEntegrasyonApiKey` VARCHAR(250) NULL,
    `BankaEntegrasyonTipi` INT NULL,
    `FaturalardaBankaIlgiliKayitlarGizlensin` TINYINT(1) NULL,
    `DovizliEfaturaTLCinsindenGonder` TINYINT(1) NULL,
    `TopluVaryantKullanimi` TINYINT(1) NULL,
    `EfaturalardaAciklamadaSoforBilgisiYazilsin` TINYINT(1) NULL,
    `LotBarkodlariTumuGelsin` TINYINT(1) NULL,
    `EntegraEntegrasyonTuru` INT NULL,
    `EntegraDbYolu` TEXT NULL,
    `SiparislerAcilistaSiralansin` TINYINT(1) NULL,
    `SatisBelgelerAcilistaSiralansin` TINYINT(1) NULL,
    `AlisBelgelerAcilistaSiralansin` TINYINT(1) NULL,
    `EfaturaGonderirkenAyniTutarveFiyatliSatirlarOtoBirlestir` TINYINT(1) NULL,
    `HksKullaniciAdi` VARCHAR(250) NULL,
    `HksSifre` VARCHAR(250) NULL,
    `HksWebServisKodu` VARCHAR(50) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_turkish_ci;

CREATE TABLE IF NOT EXISTS `TasiyiciFirma` (
    `Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `SirketKodu` VARCHAR(50) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_turkish_ci;

CREATE TABLE IF NOT EXISTS `TasiyiciPersoneller` (
    `Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `SirketKodu` VARCHAR(50) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_turkish_ci;

CREATE TABLE IF NOT EXISTS `UretimReceteAmbalaj` (
    `Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `MalzemeId` INT NULL,
    `ReceteId` INT NULL,
    `SirketKodu` VARCHAR(50) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_turkish_ci;

CREATE TABLE IF NOT EXISTS `UretimReceteAsamaResimleri` (
    `Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `SirketKodu` VARCHAR(50) NULL,
    `UretimReceteAsamaId` INT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_turkish_ci;

CREATE TABLE IF NOT EXISTS `UretimReceteAsamalari` (
    `Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `DevirId` INT NULL,
    `MakineId` INT NULL,
    `ReceteId` INT NULL,
    `SirketKodu` VARCHAR(50) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_turkish_ci;

CREATE TABLE IF NOT EXISTS `UretimReceteAsamalariDokumanBelge` (
    `Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `UretimReceteAsamaId` INT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_turkish_ci;

CREATE TABLE IF NOT EXISTS `UretimReceteDetaylari` (
    `Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `MalzemeId` INT NULL,
    `ReceteId` INT NULL,
    `SirketKodu` VARCHAR(50) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_turkish_ci;

CREATE TABLE IF NOT EXISTS `UretimReceteGiderleri` (
    `Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `MalzemeId` INT NULL,
    `ReceteId` INT NULL,
    `SirketKodu` VARCHAR(50) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_turkish_ci;

CREATE TABLE IF NOT EXISTS `UretimReceteleri` (
    `ReceteId` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `DevirId` INT NULL,
    `IscilikMasrafMalzemeId` INT NULL,
    `MalzemeId` INT NULL,
    `SirketKodu` VARCHAR(50) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_turkish_ci;

CREATE TABLE IF NOT EXISTS `UretimRecetesiMasrafMerkeziBaglanti` (
    `Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `MasrafMerkeziId` INT NULL,
    `ReceteId` INT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_turkish_ci;

CREATE TABLE IF NOT EXISTS `UretimRecetesiTemelOrtakUretilecekMalzeme` (
    `Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `AmbalajId01` INT NULL,
    `AmbalajId02` INT NULL,
    `AmbalajId03` INT NULL,
    `AmbalajId04` INT NULL,
    `AmbalajId05` INT NULL,
    `AmbalajId06` INT NULL,
    `AmbalajId07` INT NULL,
    `AmbalajId08` INT NULL,
    `AmbalajId09` INT NULL,
    `AmbalajId10` INT NULL,
    `AmbalajId11` INT NULL,
    `AmbalajId12` INT NULL,
    `TemelReceteId` INT NULL,
    `UretilecekUrunId` INT NULL,
    `UretimAmbarId` INT NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_turkish_ci;

CREATE TABLE IF NOT EXISTS `VisaPoslar` (
    `Id` INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    `BankaHesapCozumId` INT NULL,
    `BankaHesapId` INT NULL,
    `SirketKodu` VARCHAR(50) NULL
) ENGINE=InnoDB DEFAULT CHARSET=utf8mb4 COLLATE=utf8mb4_turkish_ci;
