// Stand-in for the QueryBuilder library that 062's smart-group filters (GroupMaster, the
// *Filtering classes) use: builds the WHERE / GROUP BY / HAVING text a smart group is stored as,
// reads such a text back into its comparisons, and maps [DbColumn] properties to their columns.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using QueryBuilder.Clauses;
using QueryBuilder.Enums;

namespace QueryBuilder.Enums
{
    public enum Comparison
    {
        Equals = 0,
        Equal = Equals,
        isEqual = Equals,
        GreaterThan = 1,
        GreaterThanEquals = 2,
        GreaterThanOrEqual = GreaterThanEquals,
        LessThanEquals = 3,
        LessThanOrEqual = LessThanEquals,
        IsNotNull = 4
    }

    /// <summary>Where a comparison goes: the WHERE part (Normal, also called And) or the HAVING part.</summary>
    public enum StatementType
    {
        Normal = 0,
        And = Normal,
        Having = 1,
        MemberFacture = 2
    }

    public enum LogicOperator
    {
        Or
    }
}

namespace QueryBuilder
{
    /// <summary>A value written into the query text as it is (a function call or a parameter name).</summary>
    public class SqlLiteral
    {
        public SqlLiteral(string value)
        {
            Value = value;
        }

        public string Value { get; set; }

        public override string ToString()
        {
            return Value;
        }
    }

    public class WhereClauseData
    {
        public string field { get; set; }
        public object compareValue { get; set; }
        public Comparison @operator { get; set; }
        public StatementType EntityType { get; set; }
    }

    public class SelectQueryBuilder
    {
        private readonly List<WhereClause> _where = new List<WhereClause>();
        private readonly List<WhereClause> _having = new List<WhereClause>();
        private readonly List<string> _groupBy = new List<string>();

        public WhereClause AddWhere(string field, Comparison comparison, object value)
        {
            var clause = new WhereClause(field, comparison, value);
            _where.Add(clause);
            return clause;
        }

        public WhereClause AddHaving(string field, Comparison comparison, object value)
        {
            var clause = new WhereClause(field, comparison, value);
            _having.Add(clause);
            return clause;
        }

        public void GroupBy(params string[] columns)
        {
            _groupBy.AddRange(columns);
        }

        /// <summary>Splits "table.column" into its two parts ("column" alone gives one part).</summary>
        public string[] splitClassAndProperty(string field)
        {
            return field.Split(new[] { '.' }, 2);
        }

        public string BuildQuery()
        {
            var query = new StringBuilder();
            if (_where.Count > 0)
                query.Append("WHERE ").Append(string.Join(" AND ", _where.Select(w => w.ToString())));
            if (_groupBy.Count > 0)
                query.Append(query.Length > 0 ? " " : "").Append("GROUP BY ").Append(string.Join(", ", _groupBy));
            if (_having.Count > 0)
                query.Append(query.Length > 0 ? " " : "").Append("HAVING ").Append(string.Join(" AND ", _having.Select(w => w.ToString())));
            return query.ToString();
        }
    }

    /// <summary>Reads a query built by SelectQueryBuilder back into its comparisons, in their order.</summary>
    public static class Converter
    {
        private static readonly string[] Operators = { " IS NOT NULL", " >= ", " <= ", " = ", " > " };

        public static List<WhereClauseData> StringToWhereClause(string query, Func<string, string[]> splitClassAndProperty)
        {
            var result = new List<WhereClauseData>();
            if (string.IsNullOrWhiteSpace(query))
                return result;
            foreach (var part in Split(query, new[] { "WHERE ", " GROUP BY ", "GROUP BY ", " HAVING ", "HAVING " }, out var kinds).Select((text, i) => new { text, kind = kinds[i] }))
            {
                if (part.kind.Contains("GROUP BY"))
                    continue;
                var type = part.kind.Contains("HAVING") ? StatementType.Having : StatementType.Normal;
                foreach (var group in Split(part.text, new[] { " AND " }, out _))
                    foreach (var comparison in Split(Unwrap(group.Trim()), new[] { " OR " }, out _))
                    {
                        var data = Parse(comparison.Trim(), splitClassAndProperty);
                        data.EntityType = type;
                        result.Add(data);
                    }
            }
            return result;
        }

        private static WhereClauseData Parse(string comparison, Func<string, string[]> splitClassAndProperty)
        {
            foreach (var op in Operators)
            {
                int at = IndexAtTopLevel(comparison, op);
                if (at < 0)
                    continue;
                string field = string.Join(".", splitClassAndProperty(comparison.Substring(0, at).Trim()).Select(p => p.Trim()));
                string value = comparison.Substring(at + op.Length).Trim();
                var data = new WhereClauseData { field = field };
                switch (op.Trim())
                {
                    case "IS NOT NULL": data.@operator = Comparison.IsNotNull; data.compareValue = "NULL"; return data;
                    case ">=": data.@operator = Comparison.GreaterThanEquals; break;
                    case "<=": data.@operator = Comparison.LessThanEquals; break;
                    case ">": data.@operator = Comparison.GreaterThan; break;
                    default: data.@operator = Comparison.Equals; break;
                }
                // A period start "dateadd(day, -N, getdate())" reads back as its day count N.
                var period = Regex.Match(value, @"^dateadd\(day,\s*-(\d+),\s*getdate\(\)\)$", RegexOptions.IgnoreCase);
                if (period.Success)
                    data.compareValue = period.Groups[1].Value;
                else if (value.Length >= 2 && value[0] == '\'' && value[value.Length - 1] == '\'')
                    data.compareValue = value.Substring(1, value.Length - 2).Replace("''", "'");
                else
                    data.compareValue = value;
                return data;
            }
            throw new FormatException("Not a comparison: " + comparison);
        }

        private static string Unwrap(string text)
        {
            while (text.Length > 1 && text[0] == '(' && text[text.Length - 1] == ')' && IndexAtTopLevel(text.Substring(1, text.Length - 2), ")") < 0
                   && Depth(text.Substring(1, text.Length - 2)) == 0)
                text = text.Substring(1, text.Length - 2).Trim();
            return text;
        }

        private static int Depth(string text)
        {
            int depth = 0;
            foreach (char c in text)
            {
                if (c == '(') depth++;
                else if (c == ')' && --depth < 0) return -1;
            }
            return depth;
        }

        /// <summary>Position of token outside brackets and quotes, or -1.</summary>
        private static int IndexAtTopLevel(string text, string token, int from = 0)
        {
            int depth = 0;
            bool quoted = false;
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (c == '\'') quoted = !quoted;
                if (!quoted && depth == 0 && i >= from && string.CompareOrdinal(text, i, token, 0, token.Length) == 0)
                    return i;
                if (quoted) continue;
                if (c == '(') depth++;
                else if (c == ')') depth--;
            }
            return -1;
        }

        private static List<string> Split(string text, string[] separators, out List<string> kinds)
        {
            var parts = new List<string>();
            kinds = new List<string>();
            string kind = "";
            int start = 0;
            for (int i = 0; i < text.Length;)
            {
                string found = separators.FirstOrDefault(s => IndexAtTopLevel(text, s, i) == i);
                if (found == null) { i++; continue; }
                if (i > start || parts.Count > 0 || kind != "")
                {
                    if (text.Substring(start, i - start).Trim().Length > 0) { parts.Add(text.Substring(start, i - start)); kinds.Add(kind); }
                }
                kind = found;
                i += found.Length;
                start = i;
            }
            if (text.Substring(start).Trim().Length > 0) { parts.Add(text.Substring(start)); kinds.Add(kind); }
            return parts;
        }
    }
}

namespace QueryBuilder.Clauses
{
    /// <summary>One comparison on a field, with further comparisons on the same field joined by OR.</summary>
    public class WhereClause
    {
        private readonly string _field;
        private readonly List<Tuple<Comparison, object>> _comparisons = new List<Tuple<Comparison, object>>();

        public WhereClause(string field, Comparison comparison, object value)
        {
            _field = field;
            _comparisons.Add(Tuple.Create(comparison, value));
        }

        /// <summary>
        /// The logic argument is ignored: every added comparison joins with OR, the only operator
        /// this stub defines.
        /// </summary>
        public void AddClause(LogicOperator logic, Comparison comparison, object value)
        {
            _comparisons.Add(Tuple.Create(comparison, value));
        }

        public override string ToString()
        {
            return "(" + string.Join(" OR ", _comparisons.Select(c => Render(c.Item1, c.Item2))) + ")";
        }

        private string Render(Comparison comparison, object value)
        {
            switch (comparison)
            {
                case Comparison.IsNotNull: return _field + " IS NOT NULL";
                case Comparison.GreaterThan: return _field + " > " + Format(value);
                case Comparison.GreaterThanEquals: return _field + " >= " + Format(value);
                case Comparison.LessThanEquals: return _field + " <= " + Format(value);
                default: return _field + " = " + Format(value);
            }
        }

        private static string Format(object value)
        {
            if (value == null) return "NULL";
            if (value is SqlLiteral) return value.ToString();
            if (value is string s) return "'" + s.Replace("'", "''") + "'";
            if (value is bool b) return b ? "1" : "0";
            if (value is DateTime d) return "'" + d.ToString("yyyy/MM/dd HH:mm:ss", CultureInfo.InvariantCulture) + "'";
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }
    }
}

namespace QueryBuilder.MapProperties
{
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Class, AllowMultiple = false)]
    public class DbColumnAttribute : Attribute
    {
        public DbColumnAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }

    public class AttributeName
    {
        public string DbColumnName { get; set; }
        public string PropertyName { get; set; }
        public object Data { get; set; }
    }

    public static class ReadMappings
    {
        /// <summary>Every property of the object that carries [DbColumn], with its column and current value.</summary>
        public static List<AttributeName> GetColumnMapping<T>(T entity)
        {
            return entity.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Select(p => new { p, column = p.GetCustomAttribute<DbColumnAttribute>() })
                .Where(x => x.column != null)
                .Select(x => new AttributeName { DbColumnName = x.column.Name, PropertyName = x.p.Name, Data = x.p.GetValue(entity) })
                .ToList();
        }
    }
}
