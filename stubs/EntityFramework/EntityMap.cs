// Stand-in for Entity Framework 6 (System.Data.Entity) over MariaDB: how an entity class maps to
// its table (public scalar properties = columns, matched by name ignoring case; [Key], else Id/ID).
using System.Collections.Concurrent;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace System.Data.Entity
{
    internal sealed class EntityMap
    {
        private static readonly ConcurrentDictionary<Type, EntityMap> maps = new ConcurrentDictionary<Type, EntityMap>();
        private readonly Func<object> create;

        private EntityMap(Type type)
        {
            Type = type;
            Properties = type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.GetSetMethod() != null && p.GetIndexParameters().Length == 0
                    && IsScalar(p.PropertyType) && !p.IsDefined(typeof(NotMappedAttribute), true))
                .Select(p => new MappedProperty(p))
                .ToArray();
            // Only the first [Key] property becomes the key, and the rest stay plain columns;
            // Entity Framework 6 makes a composite key from every [Key] property.
            KeyIndex = Array.FindIndex(Properties, p => p.Info.IsDefined(typeof(KeyAttribute), true));
            if (KeyIndex < 0)
            {
                // A property named after the class plus Id, such as BlogId, never becomes the key
                // here, though Entity Framework 6's key convention accepts that name.
                KeyIndex = Array.FindIndex(Properties, p => p.Name == "Id" || p.Name == "ID");
            }
            if (KeyIndex >= 0)
            {
                Key = Properties[KeyIndex];
                Type keyType = Nullable.GetUnderlyingType(Key.Type) ?? Key.Type;
                IsIntegerKey = keyType == typeof(int) || keyType == typeof(long) || keyType == typeof(short)
                    || keyType == typeof(uint) || keyType == typeof(ulong) || keyType == typeof(ushort) || keyType == typeof(byte);
            }
            create = Expression.Lambda<Func<object>>(Expression.New(type)).Compile();
        }

        public Type Type { get; private set; }

        public MappedProperty[] Properties { get; private set; }

        /// <summary>The key property, or null when the class has none (its rows are then not tracked).</summary>
        public MappedProperty Key { get; private set; }

        public int KeyIndex { get; private set; }

        public bool IsIntegerKey { get; private set; }

        public static EntityMap For(Type type)
        {
            return maps.GetOrAdd(type, t => new EntityMap(t));
        }

        /// <summary>For each reader column, the index of its property, or -1.</summary>
        public int[] Ordinals(IDataRecord record)
        {
            int[] ordinals = new int[record.FieldCount];
            for (int i = 0; i < ordinals.Length; i++)
            {
                string name = record.GetName(i);
                // Columns match on the property name alone, so a [Column("name")] attribute is not
                // used here, unlike Entity Framework 6, which maps the property to that column
                // name.
                ordinals[i] = Array.FindIndex(Properties, p => string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase));
            }
            return ordinals;
        }

        /// <summary>Property values of one row; a property without a column keeps its default.</summary>
        public object[] Row(object[] columnValues, int[] ordinals)
        {
            object[] row = Properties.Select(p => p.Default).ToArray();
            for (int i = 0; i < ordinals.Length; i++)
            {
                if (ordinals[i] >= 0)
                {
                    row[ordinals[i]] = Properties[ordinals[i]].FromDb(columnValues[i]);
                }
            }
            return row;
        }

        public object Create(object[] row)
        {
            object entity = create();
            for (int i = 0; i < Properties.Length; i++)
            {
                Properties[i].Set(entity, row[i]);
            }
            return entity;
        }

        public object[] Values(object entity)
        {
            object[] values = new object[Properties.Length];
            for (int i = 0; i < values.Length; i++)
            {
                values[i] = Properties[i].Get(entity);
            }
            return values;
        }

        public bool Same(object entity, object[] original)
        {
            for (int i = 0; i < Properties.Length; i++)
            {
                if (!Same(Properties[i].Get(entity), original[i]))
                {
                    return false;
                }
            }
            return true;
        }

        public static bool Same(object a, object b)
        {
            byte[] x = a as byte[];
            byte[] y = b as byte[];
            return x != null && y != null ? x.SequenceEqual(y) : Equals(a, b);
        }

        public static object ToDb(object value)
        {
            if (value == null)
            {
                return DBNull.Value;
            }
            return value is Enum ? Convert.ChangeType(value, Enum.GetUnderlyingType(value.GetType())) : value;
        }

        private static bool IsScalar(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            // Unsigned integers and char count as columns here, as all primitives do; Entity
            // Framework 6 does not map unsigned integer properties.
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime)
                || type == typeof(DateTimeOffset) || type == typeof(TimeSpan) || type == typeof(Guid) || type == typeof(byte[]);
        }
    }

    internal sealed class MappedProperty
    {
        private readonly Type underlying;

        public MappedProperty(PropertyInfo info)
        {
            Info = info;
            Name = info.Name;
            Type = info.PropertyType;
            underlying = Nullable.GetUnderlyingType(Type) ?? Type;
            Default = Type.IsValueType && Nullable.GetUnderlyingType(Type) == null ? Activator.CreateInstance(Type) : null;
            ParameterExpression entity = Expression.Parameter(typeof(object));
            ParameterExpression value = Expression.Parameter(typeof(object));
            MemberExpression property = Expression.Property(Expression.Convert(entity, info.DeclaringType), info);
            Get = Expression.Lambda<Func<object, object>>(Expression.Convert(property, typeof(object)), entity).Compile();
            Set = Expression.Lambda<Action<object, object>>(Expression.Assign(property, Expression.Convert(value, Type)), entity, value).Compile();
        }

        public PropertyInfo Info { get; private set; }

        public string Name { get; private set; }

        public Type Type { get; private set; }

        public object Default { get; private set; }

        public Func<object, object> Get { get; private set; }

        public Action<object, object> Set { get; private set; }

        /// <summary>A column value as this property's type (DBNull gives null, or the default of a non-nullable type).</summary>
        public object FromDb(object value)
        {
            if (value == null || value is DBNull)
            {
                // A null column for a non-nullable property gives that type's default here, so 0
                // for an int; Entity Framework 6 throws when it materializes such a row.
                return Default;
            }
            if (underlying.IsInstanceOfType(value))
            {
                return value;
            }
            if (underlying.IsEnum)
            {
                return Enum.ToObject(underlying, Convert.ChangeType(value, Enum.GetUnderlyingType(underlying), CultureInfo.InvariantCulture));
            }
            if (underlying == typeof(string))
            {
                return Convert.ToString(value, CultureInfo.InvariantCulture);
            }
            if (underlying == typeof(Guid))
            {
                return new Guid(value.ToString());
            }
            return Convert.ChangeType(value, underlying, CultureInfo.InvariantCulture);
        }
    }
}
