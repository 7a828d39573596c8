// Stand-in for Entity Framework 6 (System.Data.Entity) over MariaDB: DbSet<T> and its queries.
// A query is run by reading each table it names afresh (SELECT *) and running the LINQ in memory,
// with SQL's null semantics: a member read through a null row gives null (or the default).
using System.Collections;
using System.Collections.Generic;
using System.Data.Entity.Infrastructure;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace System.Data.Entity
{
    /// <summary>
    /// The rows of one table (the set's property name on the context); without track (AsNoTracking)
    /// each row read is a new object the context does not follow.
    /// </summary>
    public class DbSet<TEntity> : DbQuery<TEntity>, IDbSetSource
        where TEntity : class
    {
        private readonly DbContext context;
        private readonly string table;
        private readonly bool track;

        internal DbSet(DbContext context, string table)
            : this(context, table, true)
        {
        }

        private DbSet(DbContext context, string table, bool track)
            : base(null)
        {
            this.context = context;
            this.table = table;
            this.track = track;
        }

        public override Expression Expression
        {
            get { return Expression.Constant(this); }
        }

        /// <summary>Marks the entity to be inserted by the next SaveChanges.</summary>
        public virtual TEntity Add(TEntity entity)
        {
            context.Add(entity, table);
            return entity;
        }

        public virtual IEnumerable<TEntity> AddRange(IEnumerable<TEntity> entities)
        {
            List<TEntity> list = entities.ToList();
            foreach (TEntity entity in list)
            {
                context.Add(entity, table);
            }
            return list;
        }

        /// <summary>Marks the entity to be deleted by the next SaveChanges.</summary>
        public virtual TEntity Remove(TEntity entity)
        {
            context.Remove(entity);
            return entity;
        }

        /// <summary>Marks the entities to be deleted by the next SaveChanges.</summary>
        public virtual IEnumerable<TEntity> RemoveRange(IEnumerable<TEntity> entities)
        {
            List<TEntity> list = entities.ToList();
            foreach (TEntity entity in list)
            {
                context.Remove(entity);
            }
            return list;
        }

        /// <summary>The set's rows as new objects the context does not follow, read afresh by each query.</summary>
        public virtual DbQuery<TEntity> AsNoTracking()
        {
            return new DbSet<TEntity>(context, table, false);
        }

        public override IEnumerator<TEntity> GetEnumerator()
        {
            return context.Load<TEntity>(table, null, track).GetEnumerator();
        }

        IQueryable IDbSetSource.Load(Dictionary<object, object> substitutes)
        {
            return context.Load<TEntity>(table, track ? substitutes : null, track).AsQueryable();
        }
    }

    internal interface IDbSetSource
    {
        IQueryable Load(Dictionary<object, object> substitutes);
    }

    /// <summary>Runs queries over DbSets: see QueryRewriter.</summary>
    internal sealed class DbQueryProvider : IQueryProvider
    {
        public static readonly DbQueryProvider Instance = new DbQueryProvider();
        private static readonly IQueryProvider linqToObjects = new EnumerableQuery<int>(new int[0]);

        public IQueryable CreateQuery(Expression expression)
        {
            Type element = expression.Type.GetInterfaces().Concat(new[] { expression.Type })
                .First(t => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(IEnumerable<>)).GetGenericArguments()[0];
            return (IQueryable)Activator.CreateInstance(typeof(DbQuery<>).MakeGenericType(element), BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { expression }, null);
        }

        public IQueryable<TElement> CreateQuery<TElement>(Expression expression)
        {
            return new DbQuery<TElement>(expression);
        }

        public object Execute(Expression expression)
        {
            return linqToObjects.Execute(new QueryRewriter().Visit(expression));
        }

        public TResult Execute<TResult>(Expression expression)
        {
            QueryRewriter rewriter = new QueryRewriter();
            return rewriter.Tracked(linqToObjects.Execute<TResult>(rewriter.Visit(expression)));
        }

        /// <summary>The query's rows, each changed tracked entity given back as the tracked object.</summary>
        internal List<T> Enumerate<T>(Expression expression)
        {
            QueryRewriter rewriter = new QueryRewriter();
            return linqToObjects.Execute<IEnumerable<T>>(rewriter.Visit(expression)).Select(rewriter.Tracked).ToList();
        }
    }

    /// <summary>
    /// Prepares a query for LINQ to Objects: each DbSet it names (also through a captured variable
    /// or another query) becomes the rows read now, once per execution; member reads and instance
    /// calls on a null object give the default, as do Nullable.Value and casts of a null nullable,
    /// except as the item of a Contains, which a null item does not match (SQL's NULL IN (...)).
    /// </summary>
    internal sealed class QueryRewriter : ExpressionVisitor
    {
        private readonly Dictionary<object, Expression> loaded = new Dictionary<object, Expression>();

        /// <summary>
        /// Rows read for tracked entities whose values were changed in memory: the query sees the
        /// database's values, as SQL would, and its results give back the tracked object.
        /// </summary>
        private readonly Dictionary<object, object> substitutes = new Dictionary<object, object>();

        public T Tracked<T>(T result)
        {
            object entity;
            return result != null && substitutes.TryGetValue(result, out entity) ? (T)entity : result;
        }

        protected override Expression VisitConstant(ConstantExpression node)
        {
            return Source(node.Value) ?? node;
        }

        protected override Expression VisitMember(MemberExpression node)
        {
            object value;
            if (typeof(IEnumerable).IsAssignableFrom(node.Type) && node.Type != typeof(string) && TryEvaluate(node, out value))
            {
                Expression source = Source(value);
                if (source != null)
                {
                    return source;
                }
            }
            Expression target = Visit(node.Expression);
            if (target == null || target is ConstantExpression)
            {
                return node.Update(target);
            }
            if (Nullable.GetUnderlyingType(target.Type) != null && node.Member.Name == "Value")
            {
                return Safe(target, node.Type, t => Expression.MakeMemberAccess(t, node.Member));
            }
            if (!target.Type.IsValueType && !typeof(IQueryable).IsAssignableFrom(target.Type))
            {
                return Safe(target, node.Type, t => Expression.MakeMemberAccess(t, node.Member));
            }
            return node.Update(target);
        }

        protected override Expression VisitMethodCall(MethodCallExpression node)
        {
            Expression nullable = node.Object == null && node.Method.Name == "Contains" && node.Arguments.Count == 2 ? NullableOperand(node.Arguments[1]) : null;
            if (nullable != null)
            {
                // list.Contains((short)x) or list.Contains(x.Value): in SQL a null x is in no list.
                ParameterExpression item = Expression.Variable(nullable.Type);
                Expression contains = node.Update(null, new[] { Visit(node.Arguments[0]), Expression.Convert(Expression.Property(item, "Value"), node.Arguments[1].Type) });
                return Expression.Block(typeof(bool), new[] { item }, Expression.Assign(item, Visit(nullable)), Expression.AndAlso(Expression.Property(item, "HasValue"), contains));
            }
            Expression target = Visit(node.Object);
            List<Expression> arguments = node.Arguments.Select(Visit).ToList();
            if (target == null || target is ConstantExpression || target.Type.IsValueType || typeof(IQueryable).IsAssignableFrom(target.Type))
            {
                return node.Update(target, arguments);
            }
            return Safe(target, node.Type, t => Expression.Call(t, node.Method, arguments));
        }

        protected override Expression VisitUnary(UnaryExpression node)
        {
            Expression operand = Visit(node.Operand);
            if ((node.NodeType == ExpressionType.Convert || node.NodeType == ExpressionType.ConvertChecked)
                && Nullable.GetUnderlyingType(operand.Type) != null && node.Type.IsValueType && Nullable.GetUnderlyingType(node.Type) == null)
            {
                return Safe(operand, node.Type, t => node.Update(t));
            }
            return node.Update(operand);
        }

        /// <summary>The nullable that a cast to its value type or a .Value read takes; null for anything else.</summary>
        private static Expression NullableOperand(Expression expression)
        {
            UnaryExpression convert = expression as UnaryExpression;
            MemberExpression member = expression as MemberExpression;
            Expression operand = convert != null && (convert.NodeType == ExpressionType.Convert || convert.NodeType == ExpressionType.ConvertChecked) ? convert.Operand
                : member != null && member.Member.Name == "Value" ? member.Expression : null;
            return operand != null && Nullable.GetUnderlyingType(operand.Type) != null && Nullable.GetUnderlyingType(expression.Type) == null ? operand : null;
        }

        /// <summary>The rows of a DbSet, or the rewritten expression of another query; null for anything else.</summary>
        private Expression Source(object value)
        {
            Expression source = null;
            if (value is IDbSetSource)
            {
                if (!loaded.TryGetValue(value, out source))
                {
                    IQueryable rows = ((IDbSetSource)value).Load(substitutes);
                    loaded[value] = source = Expression.Constant(rows, typeof(IQueryable<>).MakeGenericType(rows.ElementType));
                }
            }
            else if (value is IQueryable && ((IQueryable)value).Provider is DbQueryProvider)
            {
                source = Visit(((IQueryable)value).Expression);
            }
            // A DbSet<T> typed read becomes an IQueryable<T> one: the operators take either.
            return source;
        }

        /// <summary>target is null (or a null nullable) ? default(type) : body(target), evaluating target once.</summary>
        private static Expression Safe(Expression target, Type type, Func<Expression, Expression> body)
        {
            ParameterExpression variable = target is ParameterExpression || target is MemberExpression ? null : Expression.Variable(target.Type);
            Expression value = variable ?? target;
            Expression isNull = Nullable.GetUnderlyingType(value.Type) != null
                ? (Expression)Expression.Not(Expression.Property(value, "HasValue"))
                : Expression.ReferenceEqual(value, Expression.Constant(null, value.Type));
            Expression result = Expression.Condition(isNull, Expression.Default(type), body(value), type);
            return variable == null ? result : Expression.Block(type, new[] { variable }, Expression.Assign(variable, target), result);
        }

        /// <summary>Values of a chain of field and property reads on a constant (a captured variable).</summary>
        private static bool TryEvaluate(Expression expression, out object value)
        {
            value = null;
            ConstantExpression constant = expression as ConstantExpression;
            if (constant != null)
            {
                value = constant.Value;
                return true;
            }
            MemberExpression member = expression as MemberExpression;
            object owner = null;
            if (member == null || (member.Expression != null && (!TryEvaluate(member.Expression, out owner) || owner == null)))
            {
                return false;
            }
            FieldInfo field = member.Member as FieldInfo;
            PropertyInfo property = member.Member as PropertyInfo;
            if (field != null)
            {
                value = field.GetValue(owner);
                return true;
            }
            if (property != null && property.GetIndexParameters().Length == 0)
            {
                value = property.GetValue(owner);
                return true;
            }
            return false;
        }
    }
}

namespace System.Data.Entity.Infrastructure
{
    /// <summary>A LINQ query over DbSets; each enumeration or execution reads the tables afresh.</summary>
    public class DbQuery<TResult> : IOrderedQueryable<TResult>
    {
        private readonly Expression expression;

        internal DbQuery(Expression expression)
        {
            this.expression = expression;
        }

        public virtual Expression Expression
        {
            get { return expression; }
        }

        public Type ElementType
        {
            get { return typeof(TResult); }
        }

        public IQueryProvider Provider
        {
            get { return DbQueryProvider.Instance; }
        }

        public virtual IEnumerator<TResult> GetEnumerator()
        {
            return DbQueryProvider.Instance.Enumerate<TResult>(Expression).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
