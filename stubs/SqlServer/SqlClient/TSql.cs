// Stand-in helper for the System.Data.SqlClient stand-in: rewrites the T-SQL forms the program sends
// (catalog views, DBCC SHRINKDATABASE, Convert style 103, [alias]=a+b, [name] quoting) into MariaDB SQL.
// A handful of targeted rewrites, not a parser.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using MySqlConnector;

namespace System.Data.SqlClient
{
    internal static class TSql
    {
        private const RegexOptions Opt = RegexOptions.IgnoreCase | RegexOptions.Singleline;
        private const string Literal = @"'(?:[^']|'')*'";

        internal static string Translate(string sql, MySqlConnection connection)
        {
            if (sql == null) return null;

            // DBCC SHRINKDATABASE ([db]) -> OPTIMIZE TABLE over that database's tables.
            Match m = Regex.Match(sql, @"^\s*DBCC\s+SHRINKDATABASE\s*\(\s*(?:\[(?<b>(?:[^\]]|\]\])*)\]|(?<w>\w+))\s*(?:,\s*\d+\s*)?\)\s*;?\s*$", Opt);
            if (m.Success) return Shrink(m.Groups["b"].Success ? m.Groups["b"].Value.Replace("]]", "]") : m.Groups["w"].Value, connection);

            // sys.tables/sys.columns/sys.types listing -> information_schema.columns of the current database, WHERE kept.
            m = Regex.Match(sql, @"^\s*select\b.*?\bfrom\s+sys\.tables\b.*?\bwhere\b(?<w>.*?)(?:\border\s+by\b.*)?$", Opt);
            if (m.Success)
            {
                string where = Regex.Replace(m.Groups["w"].Value.Trim().TrimEnd(';'), @"\b\w+\.name\b", "column_name");
                return "SELECT table_name AS table_name, column_name AS column_name, data_type AS data_type FROM information_schema.columns" +
                       " WHERE table_schema = DATABASE() AND table_name IN (SELECT table_name FROM information_schema.tables WHERE table_schema = DATABASE() AND table_type = 'BASE TABLE')" +
                       " AND (" + where + ") ORDER BY table_name, ordinal_position";
            }

            // sys.database_files -> one "file" holding the current database, size in 8 KB pages.
            sql = Regex.Replace(sql, @"\bsys\.database_files\b", "(SELECT SUM(data_length + index_length) DIV 8192 AS size FROM information_schema.tables WHERE table_schema = DATABASE()) AS `database_files`", Opt);
            // sys.databases -> the server's schemata (name, database_id).
            sql = Regex.Replace(sql, @"\bsys\.databases\b", "(SELECT SCHEMA_NAME COLLATE utf8mb3_bin AS name, CAST(ROW_NUMBER() OVER (ORDER BY SCHEMA_NAME) AS SIGNED) AS database_id FROM information_schema.SCHEMATA) AS `databases`", Opt);
            // Convert(datetime, s, 103) -> STR_TO_DATE(s, '%d-%m-%Y').
            sql = Regex.Replace(sql, @"\bConvert\s*\(\s*datetime\s*,\s*(?<e>(?:" + Literal + @"|[^,()'])+?)\s*,\s*103\s*\)", e => "STR_TO_DATE(" + Concat(e.Groups["e"].Value) + ", '%d-%m-%Y')", Opt);
            // [alias]=a+'-'+b in a select list -> CONCAT(a,'-',b) AS [alias].
            string operand = @"(?:" + Literal + @"|[@\w.]+)";
            sql = Regex.Replace(sql, @"(?<=(?:\bselect|,)\s*)\[(?<a>\w+)\]\s*=\s*(?<e>" + operand + @"(?:\s*\+\s*" + operand + ")*)", e => Concat(e.Groups["e"].Value) + " AS [" + e.Groups["a"].Value + "]", Opt);
            // [name] -> `name`, leaving string literals alone.
            return Regex.Replace(sql, Literal + @"|\[(?<n>(?:[^\]]|\]\])*)\]", e => e.Groups["n"].Success ? "`" + e.Groups["n"].Value.Replace("]]", "]").Replace("`", "``") + "`" : e.Value);
        }

        // T-SQL string concatenation a + b -> CONCAT(a, b).
        private static string Concat(string expr)
        {
            List<string> parts = Regex.Matches(expr, Literal + @"|[^+']+").Cast<Match>().Select(p => p.Value.Trim()).Where(p => p.Length > 0).ToList();
            return parts.Count > 1 ? "CONCAT(" + string.Join(", ", parts) + ")" : expr.Trim();
        }

        private static string Shrink(string database, MySqlConnection connection)
        {
            var tables = new List<string>();
            using (var cmd = new MySqlCommand("SELECT SCHEMA_NAME FROM information_schema.SCHEMATA WHERE SCHEMA_NAME = @db", connection))
            {
                cmd.Parameters.AddWithValue("@db", database);
                if (cmd.ExecuteScalar() == null) throw new SqlException("Database '" + database + "' does not exist. Make sure that the name is entered correctly.", 911, null);
                cmd.CommandText = "SELECT TABLE_NAME FROM information_schema.TABLES WHERE TABLE_SCHEMA = @db AND TABLE_TYPE = 'BASE TABLE'";
                using (MySqlDataReader r = cmd.ExecuteReader())
                {
                    while (r.Read()) tables.Add(r.GetString(0));
                }
            }
            string db = "`" + database.Replace("`", "``") + "`.";
            return tables.Count == 0 ? "DO 0" : "OPTIMIZE TABLE " + string.Join(", ", tables.Select(t => db + "`" + t.Replace("`", "``") + "`"));
        }
    }
}
