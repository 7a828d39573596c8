namespace ErpEntityLibrary
{
    /// <summary>
    /// Which database every Erp_EntitiyEntities built afterwards uses. ConnectionAdi is the name of
    /// a connection-string entry in the program's config; when no entry has that name it is taken
    /// as a database name on the server of the "Erp_EntitiyEntities" entry.
    /// </summary>
    public static class Baglanti
    {
        public const string VarsayilanConnectionAdi = "Erp_EntitiyEntities";

        public static string ConnectionAdi = VarsayilanConnectionAdi;
    }
}
