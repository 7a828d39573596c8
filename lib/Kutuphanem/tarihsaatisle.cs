using System;

namespace Kutuphanem
{
    public static class tarihsaatisle
    {
        /// <summary>1 January of the year, 00:00.</summary>
        public static DateTime belirli_YilinYilBasi_tarihi(int yil)
        {
            return new DateTime(yil, 1, 1);
        }

        /// <summary>31 December of the year, 00:00 (the closing voucher's date).</summary>
        public static DateTime belirli_YilinYilSonu_tarihi(int yil)
        {
            return new DateTime(yil, 12, 31);
        }
    }
}
