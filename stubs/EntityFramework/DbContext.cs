// Stand-in for Entity Framework 6 (System.Data.Entity) over MariaDB through MySqlConnector:
// DbContext, Database, the change tracker and the configuration flags, with only the members the
// program calls.
using System.Collections.Generic;
using System.Configuration;
using System.Data.Common;
using System.Data.Entity.Infrastructure;
using System.Linq;
using System.Reflection;
using MySqlConnector;

namespace System.Data.Entity
{
    /// <summary>What SaveChanges will do with an entity.</summary>
    [Flags]
    public enum EntityState
    {
        Detached = 1,
        Unchanged = 2,
        Added = 4,
        Deleted = 8,
        Modified = 16
    }

    /// <summary>
    /// A unit of work over one database. The constructor creates every DbSet property of the derived
    /// class (the table is the property's name); rows a query reads are tracked, and SaveChanges
    /// writes added and changed entities.
    /// </summary>
    public class DbContext : IDisposable
    {
        private readonly Dictionary<Type, Dictionary<object, Entry>> tracked = new Dictionary<Type, Dictionary<object, Entry>>();
        private readonly List<Entry> added = new List<Entry>();
        private readonly List<Entry> removed = new List<Entry>();
        private readonly Dictionary<string, HashSet<string>> columns = new Dictionary<string, HashSet<string>>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// "name=X" (or a bare X) reads connection string X from the config; an EntityClient string
        /// gives its "provider connection string"; any other string is the connection string.
        /// </summary>
        public DbContext(string nameOrConnectionString)
        {
            Database = new Database(ResolveConnectionString(nameOrConnectionString));
            Configuration = new DbContextConfiguration();
            ChangeTracker = new DbChangeTracker(this);
            foreach (PropertyInfo property in GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                Type type = property.PropertyType;
                if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(DbSet<>) && property.CanWrite && property.GetIndexParameters().Length == 0)
                {
                    object set = Activator.CreateInstance(type, BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { this, property.Name }, null);
                    property.SetValue(this, set);
                }
            }
        }

        public Database Database { get; private set; }

        public DbContextConfiguration Configuration { get; private set; }

        public DbChangeTracker ChangeTracker { get; private set; }

        /// <summary>
        /// Inserts the added entities in the order they were added (an integer key is
        /// assigned by the database and written back), then updates every tracked entity whose
        /// values differ from those read. Returns the number of rows written.
        /// </summary>
        public virtual int SaveChanges()
        {
            List<Entry> changed = tracked.Values.SelectMany(d => d.Values).Where(e => !e.Map.Same(e.Entity, e.Original)).ToList();
            if (added.Count == 0 && changed.Count == 0 && removed.Count == 0)
            {
                return 0;
            }
            List<Entry> inserted = new List<Entry>();
            int count = Run((connection, database) =>
            {
                int written = 0;
                MySqlTransaction transaction = System.Transactions.Transaction.Current == null ? connection.BeginTransaction() : null;
                try
                {
                    foreach (Entry entry in removed)
                    {
                        using (MySqlCommand command = Command(connection, transaction, "DELETE FROM " + Quote(database, entry.Table) + " WHERE " + Quote(null, entry.Map.Key.Name) + " = @key"))
                        {
                            command.Parameters.AddWithValue("@key", EntityMap.ToDb(entry.Original[entry.Map.KeyIndex]));
                            written += command.ExecuteNonQuery();
                        }
                    }
                    foreach (Entry entry in added)
                    {
                        Insert(connection, transaction, database, entry);
                        inserted.Add(entry);
                        written++;
                    }
                    foreach (Entry entry in changed)
                    {
                        written += Update(connection, transaction, database, entry);
                    }
                    if (transaction != null)
                    {
                        transaction.Commit();
                    }
                }
                finally
                {
                    if (transaction != null)
                    {
                        transaction.Dispose();
                    }
                }
                return written;
            });
            added.Clear();
            removed.Clear();
            foreach (Entry entry in inserted.Concat(changed))
            {
                entry.Original = entry.Map.Values(entry.Entity);
                if (entry.Map.Key != null)
                {
                    Track(entry);
                }
            }
            return count;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            tracked.Clear();
            added.Clear();
        }

        /// <summary>Marks a tracked entity to be deleted, or drops one that was only added.</summary>
        internal void Remove(object entity)
        {
            if (added.RemoveAll(e => ReferenceEquals(e.Entity, entity)) > 0)
            {
                return;
            }
            foreach (Dictionary<object, Entry> byKey in tracked.Values)
            {
                foreach (KeyValuePair<object, Entry> pair in byKey)
                {
                    if (ReferenceEquals(pair.Value.Entity, entity))
                    {
                        byKey.Remove(pair.Key);
                        removed.Add(pair.Value);
                        return;
                    }
                }
            }
            throw new InvalidOperationException("The object cannot be deleted because it was not found in the ObjectStateManager.");
        }

        /// <summary>The entities the context holds: added, read (changed or not) and marked to be deleted.</summary>
        internal IEnumerable<DbEntityEntry> Entries()
        {
            return added.Select(e => new DbEntityEntry(this, e.Entity, EntityState.Added))
                .Concat(tracked.Values.SelectMany(d => d.Values).Select(e => new DbEntityEntry(this, e.Entity, e.Map.Same(e.Entity, e.Original) ? EntityState.Unchanged : EntityState.Modified)))
                .Concat(removed.Select(e => new DbEntityEntry(this, e.Entity, EntityState.Deleted)))
                .ToList();
        }

        /// <summary>Stops following the entity: the next SaveChanges neither inserts, updates nor deletes it.</summary>
        internal void Detach(object entity)
        {
            added.RemoveAll(e => ReferenceEquals(e.Entity, entity));
            removed.RemoveAll(e => ReferenceEquals(e.Entity, entity));
            foreach (Dictionary<object, Entry> byKey in tracked.Values)
            {
                foreach (object key in byKey.Where(pair => ReferenceEquals(pair.Value.Entity, entity)).Select(pair => pair.Key).ToList())
                {
                    byKey.Remove(key);
                }
            }
        }

        internal void Add(object entity, string table)
        {
            if (entity == null)
            {
                throw new ArgumentNullException("entity");
            }
            if (added.Any(e => ReferenceEquals(e.Entity, entity)))
            {
                return;
            }
            EntityMap map = EntityMap.For(entity.GetType());
            if (map.Key != null)
            {
                Dictionary<object, Entry> byKey;
                Entry existing;
                if (tracked.TryGetValue(map.Type, out byKey) && byKey.TryGetValue(map.Key.Get(entity), out existing) && ReferenceEquals(existing.Entity, entity))
                {
                    return;
                }
            }
            added.Add(new Entry { Entity = entity, Map = map, Table = table });
        }

        /// <summary>
        /// Reads every row of the table; rows already tracked come back as the tracked objects, or,
        /// given substitutes, as the row read when the tracked object was changed in memory. Without
        /// track every row is a new object that the context does not follow.
        /// </summary>
        internal List<T> Load<T>(string table, Dictionary<object, object> substitutes, bool track = true)
        {
            EntityMap map = EntityMap.For(typeof(T));
            return Run((connection, database) =>
            {
                List<T> rows = new List<T>();
                using (MySqlCommand command = Command(connection, null, "SELECT * FROM " + Quote(database, table)))
                using (MySqlDataReader reader = command.ExecuteReader())
                {
                    int[] ordinals = map.Ordinals(reader);
                    object[] values = new object[reader.FieldCount];
                    while (reader.Read())
                    {
                        reader.GetValues(values);
                        object[] row = map.Row(values, ordinals);
                        Entry entry = null;
                        Dictionary<object, Entry> byKey;
                        if (track && map.Key != null && tracked.TryGetValue(map.Type, out byKey))
                        {
                            byKey.TryGetValue(row[map.KeyIndex], out entry);
                        }
                        if (entry == null)
                        {
                            entry = new Entry { Entity = map.Create(row), Original = row, Map = map, Table = table };
                            if (track && map.Key != null)
                            {
                                Track(entry);
                            }
                        }
                        else if (substitutes != null && !map.Same(entry.Entity, row))
                        {
                            object read = map.Create(row);
                            substitutes[read] = entry.Entity;
                            rows.Add((T)read);
                            continue;
                        }
                        rows.Add((T)entry.Entity);
                    }
                }
                return rows;
            });
        }

        private void Track(Entry entry)
        {
            Dictionary<object, Entry> byKey;
            if (!tracked.TryGetValue(entry.Map.Type, out byKey))
            {
                tracked[entry.Map.Type] = byKey = new Dictionary<object, Entry>();
            }
            byKey[entry.Map.Key.Get(entry.Entity)] = entry;
        }

        private void Insert(MySqlConnection connection, MySqlTransaction transaction, string database, Entry entry)
        {
            HashSet<string> existing = Columns(connection, transaction, database, entry.Table);
            EntityMap map = entry.Map;
            object[] values = map.Values(entry.Entity);
            // An integer key is an identity column: as EF6 does, the value the entity holds is not sent.
            bool generated = map.Key != null && map.IsIntegerKey;
            List<string> names = new List<string>();
            using (MySqlCommand command = Command(connection, transaction, null))
            {
                for (int i = 0; i < map.Properties.Length; i++)
                {
                    if ((generated && i == map.KeyIndex) || !existing.Contains(map.Properties[i].Name))
                    {
                        continue;
                    }
                    names.Add(map.Properties[i].Name);
                    command.Parameters.AddWithValue("@p" + i, EntityMap.ToDb(values[i]));
                }
                command.CommandText = "INSERT INTO " + Quote(database, entry.Table) + " (" + string.Join(", ", names.Select(n => Quote(null, n))) + ") VALUES ("
                    + string.Join(", ", command.Parameters.Cast<MySqlParameter>().Select(p => p.ParameterName)) + ")";
                command.ExecuteNonQuery();
                if (generated)
                {
                    map.Key.Set(entry.Entity, Convert.ChangeType(command.LastInsertedId, map.Key.Type));
                }
            }
        }

        private int Update(MySqlConnection connection, MySqlTransaction transaction, string database, Entry entry)
        {
            HashSet<string> existing = Columns(connection, transaction, database, entry.Table);
            EntityMap map = entry.Map;
            object[] values = map.Values(entry.Entity);
            List<string> sets = new List<string>();
            using (MySqlCommand command = Command(connection, transaction, null))
            {
                for (int i = 0; i < map.Properties.Length; i++)
                {
                    if (i != map.KeyIndex && !EntityMap.Same(values[i], entry.Original[i]) && existing.Contains(map.Properties[i].Name))
                    {
                        sets.Add(Quote(null, map.Properties[i].Name) + " = @p" + i);
                        command.Parameters.AddWithValue("@p" + i, EntityMap.ToDb(values[i]));
                    }
                }
                if (sets.Count == 0)
                {
                    return 0;
                }
                command.Parameters.AddWithValue("@key", EntityMap.ToDb(entry.Original[map.KeyIndex]));
                command.CommandText = "UPDATE " + Quote(database, entry.Table) + " SET " + string.Join(", ", sets)
                    + " WHERE " + Quote(null, map.Key.Name) + " = @key";
                command.ExecuteNonQuery();
                return 1;
            }
        }

        /// <summary>The table's column names, read once per database and table.</summary>
        private HashSet<string> Columns(MySqlConnection connection, MySqlTransaction transaction, string database, string table)
        {
            string name = Quote(database, table);
            HashSet<string> names;
            if (!columns.TryGetValue(name, out names))
            {
                names = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                using (MySqlCommand command = Command(connection, transaction, "SELECT * FROM " + name + " LIMIT 0"))
                using (MySqlDataReader reader = command.ExecuteReader())
                {
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        names.Add(reader.GetName(i));
                    }
                }
                columns[name] = names;
            }
            return names;
        }

        private MySqlCommand Command(MySqlConnection connection, MySqlTransaction transaction, string text)
        {
            MySqlCommand command = new MySqlCommand(text, connection, transaction);
            if (Database.CommandTimeout.HasValue)
            {
                command.CommandTimeout = Database.CommandTimeout.Value;
            }
            return command;
        }

        /// <summary>
        /// Runs work on a connection opened for it. Inside a TransactionScope the connection enlists,
        /// and MySqlConnector keeps its session in the transaction after Close and hands it to the
        /// next connection with the same string: so every context on the same server shares one
        /// session (and one transaction) per scope, whatever database it reads.
        /// </summary>
        private TResult Run<TResult>(Func<MySqlConnection, string, TResult> work)
        {
            string database;
            string connectionString = Database.Server(out database);
            using (MySqlConnection connection = new MySqlConnection(connectionString))
            {
                connection.Open();
                return work(connection, database);
            }
        }

        private static string Quote(string database, string name)
        {
            string quoted = "`" + name.Replace("`", "``") + "`";
            return string.IsNullOrEmpty(database) ? quoted : "`" + database.Replace("`", "``") + "`." + quoted;
        }

        private static string ResolveConnectionString(string nameOrConnectionString)
        {
            if (nameOrConnectionString == null)
            {
                throw new ArgumentNullException("nameOrConnectionString");
            }
            string value = nameOrConnectionString.Trim();
            string name = null;
            if (value.StartsWith("name=", StringComparison.OrdinalIgnoreCase))
            {
                name = value.Substring(5).Trim();
            }
            else if (value.IndexOf('=') < 0)
            {
                name = value;
            }
            if (name != null)
            {
                ConnectionStringSettings setting = ConfigurationManager.ConnectionStrings[name];
                if (setting == null)
                {
                    throw new InvalidOperationException("No connection string named '" + name + "' could be found in the application config file.");
                }
                value = setting.ConnectionString;
            }
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = value;
            object inner;
            return builder.TryGetValue("provider connection string", out inner) && inner != null ? inner.ToString() : value;
        }

        private sealed class Entry
        {
            public object Entity;
            public object[] Original;
            public EntityMap Map;
            public string Table;
        }
    }

    /// <summary>The context's database: its connection and the timeout its commands get.</summary>
    public class Database
    {
        private string lastSource;
        private string lastServer;
        private string lastDatabase;

        internal Database(string connectionString)
        {
            Connection = new MySqlConnection(connectionString);
        }

        /// <summary>
        /// The connection whose ConnectionString the program reads and rewrites (SQL Server keys
        /// such as "initial catalog" are kept as written). It is never opened itself, so its
        /// string keeps the password and stays writable after queries.
        /// </summary>
        public DbConnection Connection { get; private set; }

        /// <summary>Seconds each command may run; null leaves MySqlConnector's default.</summary>
        public int? CommandTimeout { get; set; }

        /// <summary>
        /// The connection string the context's commands run on: the keys of Connection's string that
        /// MySqlConnector knows, without the database, which is returned separately.
        /// </summary>
        internal string Server(out string database)
        {
            string source = Connection.ConnectionString;
            if (source != lastSource)
            {
                DbConnectionStringBuilder given = new DbConnectionStringBuilder();
                given.ConnectionString = source;
                MySqlConnectionStringBuilder builder = new MySqlConnectionStringBuilder();
                foreach (string key in given.Keys)
                {
                    try
                    {
                        builder[key] = given[key];
                    }
                    catch (ArgumentException)
                    {
                        // SQL Server-only keywords (MultipleActiveResultSets, App, ...) have no meaning here.
                    }
                }
                lastDatabase = builder.Database;
                builder.Database = "";
                lastServer = builder.ConnectionString;
                lastSource = source;
            }
            database = lastDatabase;
            return lastServer;
        }
    }
}

namespace System.Data.Entity.Infrastructure
{
    /// <summary>The entities a context follows, each with its state.</summary>
    public class DbChangeTracker
    {
        private readonly DbContext context;

        internal DbChangeTracker(DbContext context)
        {
            this.context = context;
        }

        public IEnumerable<DbEntityEntry> Entries()
        {
            return context.Entries();
        }
    }

    /// <summary>One entity a context follows; setting State to Detached makes the context let go of it.</summary>
    public class DbEntityEntry
    {
        private readonly DbContext context;
        private EntityState state;

        internal DbEntityEntry(DbContext context, object entity, EntityState state)
        {
            this.context = context;
            Entity = entity;
            this.state = state;
        }

        public object Entity { get; private set; }

        public EntityState State
        {
            get { return state; }
            set
            {
                if (value != EntityState.Detached)
                {
                    throw new NotSupportedException("Only detaching an entity is supported.");
                }
                context.Detach(Entity);
                state = value;
            }
        }
    }

    /// <summary>EF6's configuration switches; here plain flags (there are no proxies or lazy loading).</summary>
    public class DbContextConfiguration
    {
        internal DbContextConfiguration()
        {
            ProxyCreationEnabled = true;
            LazyLoadingEnabled = true;
        }

        public bool ProxyCreationEnabled { get; set; }

        public bool LazyLoadingEnabled { get; set; }
    }
}
