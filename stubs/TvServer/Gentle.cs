// Stand-in for the MediaPortal TV Server's persistence layer (Gentle.Framework), written from the calls EPG Cleaner
// makes; not a copy of the real product. Statements select rows of the in-memory XmlDatabase.
using System;
using System.Collections.Generic;
using System.Linq;
using TvDatabase;

namespace Gentle.Framework
{
    /// <summary>A row of a database table: Persist inserts (giving an id) or updates it, Remove deletes it.</summary>
    public abstract class Persistent
    {
        internal abstract int Id { get; set; }

        public void Persist()
        {
            XmlDatabase.Persist(this);
        }

        public void Remove()
        {
            XmlDatabase.Remove(this);
        }

        internal Persistent Copy()
        {
            return (Persistent)MemberwiseClone();
        }
    }

    public enum StatementType
    {
        Select
    }

    public enum Operator
    {
        Equals
    }

    /// <summary>Builds a select on the table of a type; columns are the property names with a lower-case first letter.</summary>
    public class SqlBuilder
    {
        private readonly Type _type;
        private readonly List<KeyValuePair<string, object>> _constraints = new List<KeyValuePair<string, object>>();

        public SqlBuilder(StatementType statementType, Type type)
        {
            _type = type;
        }

        public void AddConstraint(Operator op, string column, object value)
        {
            _constraints.Add(new KeyValuePair<string, object>(column, value));
        }

        public SqlStatement GetStatement(bool isExecutable)
        {
            return new SqlStatement(_type, _constraints.ToList());
        }
    }

    public class SqlStatement
    {
        private readonly Type _type;
        private readonly List<KeyValuePair<string, object>> _constraints;

        internal SqlStatement(Type type, List<KeyValuePair<string, object>> constraints)
        {
            _type = type;
            _constraints = constraints;
        }

        public SqlResult Execute()
        {
            return new SqlResult(XmlDatabase.Select(_type, _constraints));
        }
    }

    public class SqlResult
    {
        internal SqlResult(List<Persistent> rows)
        {
            Rows = rows;
        }

        internal List<Persistent> Rows { get; private set; }
    }

    public static class ObjectFactory
    {
        public static IList<T> GetCollection<T>(SqlResult result)
        {
            return result.Rows.Cast<T>().ToList();
        }
    }
}
