/*
 * Names stored column codes; each enum has one member with an explicit value, and callers cast it
 * to the column's number, as DovizTipi.TL for bank lines.
 */
namespace ErpEntityLibrary
{
    /// <summary>MuhasebeFisleri.Turu values.</summary>
    public enum MuhasebeKaydiTuru : short
    {
        KapanisKaydi = 99
    }

    /// <summary>DovizTuru values.</summary>
    public enum DovizTipi
    {
        TL = 1
    }

    /// <summary>Siparisler.Turu values.</summary>
    public enum FiyatTuru
    {
        Satis = 2
    }

    /// <summary>Siparisler.GerceklesmeDurumu values.</summary>
    public enum UrunGerceklesmeDurumu
    {
        Gercellesti = 1
    }
}
