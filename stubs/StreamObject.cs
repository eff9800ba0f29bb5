// Stand-in for the maker's data layer (Dot.StreamObject), which cannot be had: entities mapped by
// attributes, read and written through SQLite (Mono.Data.Sqlite). Only the members src/ calls.
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace Dot.StreamObject
{
    [AttributeUsage(AttributeTargets.Property)]
    public class AttributeMapping : Attribute
    {
        public string TableName { get; set; }
        public string ColumnName { get; set; }
        /// <summary>The name a query column has in a result.</summary>
        public string Name { get; set; }
    }

    public class EntityObject
    {
        /// <summary>True once the entity was read from the database.</summary>
        public bool Verified { get; set; }
    }

    /// <summary>Named values; a missing name reads "" (or 0, false).</summary>
    public class VContexts
    {
        readonly Dictionary<string, object> _Values = new Dictionary<string, object>();

        public void setValue(string cName, object objValue) { _Values[cName] = objValue; }
        public IEnumerable<string> Names { get { return _Values.Keys; } }

        public string getValue(string cName)
        {
            object objValue;
            if (!_Values.TryGetValue(cName, out objValue) || objValue == null || objValue is DBNull) return "";
            return Convert.ToString(objValue, CultureInfo.InvariantCulture);
        }
        public int getInteger(string cName)
        {
            int i;
            return int.TryParse(getValue(cName), NumberStyles.Any, CultureInfo.InvariantCulture, out i) ? i : 0;
        }
        public bool getBoolean(string cName)
        {
            string v = getValue(cName).ToUpperInvariant();
            return v == "Y" || v == "YES" || v == "1" || v == "TRUE";
        }
    }

    /// <summary>One connection to the database file; while Writeable, the first command begins a transaction.</summary>
    public class StreamContext
    {
        readonly SqliteConnection _Connection;
        SqliteTransaction _Transaction;
        bool _Writeable;
        /// <summary>Named parameter values that queries built elsewhere (ZZQLite) hand to QueryRows.</summary>
        internal readonly Dictionary<string, object> Bindings = new Dictionary<string, object>();

        public StreamContext(string cDbName)
        {
            _Connection = new SqliteConnection("Data Source=" + cDbName + ";Default Timeout=10");
            _Connection.Open();
        }

        public bool Writeable
        {
            get { return _Writeable; }
            set { _Writeable = value; }
        }

        public void Commit()
        {
            if (_Transaction == null) return;
            _Transaction.Commit();
            _Transaction = null;
        }

        public void RollBack()
        {
            if (_Transaction == null) return;
            _Transaction.Rollback();
            _Transaction = null;
        }

        public void Close()
        {
            if (_Transaction != null) { _Transaction.Rollback(); _Transaction = null; }
            _Writeable = false;
            _Connection.Close();
        }

        internal SqliteCommand Command(string cSQL, IEnumerable<KeyValuePair<string, object>> objParameters)
        {
            if (_Writeable && _Transaction == null) _Transaction = _Connection.BeginTransaction();
            SqliteCommand cmd = _Connection.CreateCommand();
            cmd.Transaction = _Transaction;
            cmd.CommandText = cSQL;
            if (objParameters != null)
                foreach (KeyValuePair<string, object> p in objParameters) cmd.Parameters.Add(new SqliteParameter(p.Key, ToDb(p.Value)));
            return cmd;
        }

        internal List<object[]> Query(string cSQL, IEnumerable<KeyValuePair<string, object>> objParameters, int nTop)
        {
            List<object[]> aRows = new List<object[]>();
            using (SqliteCommand cmd = Command(cSQL, objParameters))
            using (IDataReader rdr = cmd.ExecuteReader())
            {
                while ((nTop <= 0 || aRows.Count < nTop) && rdr.Read())
                {
                    object[] aRow = new object[rdr.FieldCount];
                    rdr.GetValues(aRow);
                    aRows.Add(aRow);
                }
            }
            return aRows;
        }

        /// <summary>Rows of installation data as named values; the values are the parameters @0, @1, ...</summary>
        internal List<VContexts> Select(string cSQL, params object[] aValues)
        {
            List<VContexts> aRows = new List<VContexts>();
            using (SqliteCommand cmd = Command(cSQL, aValues.Select((v, i) => new KeyValuePair<string, object>("@" + i, v))))
            using (IDataReader rdr = cmd.ExecuteReader())
            {
                while (rdr.Read())
                {
                    VContexts objRow = new VContexts();
                    for (int i = 0; i < rdr.FieldCount; i++) objRow.setValue(rdr.GetName(i), rdr.GetValue(i));
                    aRows.Add(objRow);
                }
            }
            return aRows;
        }

        internal int Execute(string cSQL, IEnumerable<KeyValuePair<string, object>> objParameters)
        {
            using (SqliteCommand cmd = Command(cSQL, objParameters)) return cmd.ExecuteNonQuery();
        }

        static object ToDb(object objValue)
        {
            if (objValue is DateTime)
            {
                DateTime d = (DateTime)objValue;
                return d == DateTime.MinValue ? (object)DBNull.Value : d.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            }
            if (objValue is decimal) return (double)(decimal)objValue;
            return objValue ?? DBNull.Value;
        }

        internal static object FromDb(object objValue, Type objType)
        {
            if (objValue == null || objValue is DBNull)
                return objType == typeof(string) ? "" : Activator.CreateInstance(objType);
            if (objType == typeof(DateTime))
                return objValue is DateTime ? objValue : DateTime.Parse(Convert.ToString(objValue, CultureInfo.InvariantCulture), CultureInfo.InvariantCulture);
            if (objType == typeof(string) && objValue is DateTime)
                return ((DateTime)objValue).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            return Convert.ChangeType(objValue, objType, CultureInfo.InvariantCulture);
        }

        /// <summary>The primary key columns of a table, from its own schema.</summary>
        internal List<string> PrimaryKey(string cTable)
        {
            return Query("SELECT name FROM pragma_table_info(@t) WHERE pk > 0 ORDER BY pk",
                new[] { new KeyValuePair<string, object>("@t", cTable) }, 0).Select(r => (string)r[0]).ToList();
        }

        public List<EntityObject> RetrieveEntitys(CriteriaRetrieve objCriteria)
        {
            return RetrieveEntitys<EntityObject>(objCriteria);
        }

        public List<T> RetrieveEntitys<T>(CriteriaRetrieve objCriteria) where T : EntityObject
        {
            EntityMap objMap = EntityMap.Of(objCriteria.EntityType);
            List<KeyValuePair<string, object>> aParameters = new List<KeyValuePair<string, object>>();
            string cSQL = objMap.SelectSql;
            string cWhere = objCriteria.WhereClause(aParameters);
            if (cWhere != "") cSQL += " WHERE " + cWhere;
            if (objCriteria.Orders.Count > 0)
                cSQL += " ORDER BY " + string.Join(", ", objCriteria.Orders.Select(o => Quote(o.Key) + (o.Value ? " ASC" : " DESC")));
            if (objCriteria.Top > 0) cSQL += " LIMIT " + objCriteria.Top;
            List<T> aEntitys = new List<T>();
            foreach (object[] aRow in Query(cSQL, aParameters, 0))
            {
                EntityObject objEntity = (EntityObject)Activator.CreateInstance(objCriteria.EntityType);
                objMap.Fill(objEntity, aRow);
                aEntitys.Add((T)objEntity);
            }
            return aEntitys;
        }

        /// <summary>The first row the criteria find, or null.</summary>
        public EntityObject RetrieveEntity(CriteriaRetrieve objCriteria)
        {
            return RetrieveEntitys(objCriteria).FirstOrDefault();
        }

        /// <summary>Fills the entity from the row with its primary key; Verified tells whether one was found.</summary>
        public void RetrieveEntity(EntityObject objEntity)
        {
            EntityMap objMap = EntityMap.Of(objEntity.GetType());
            List<KeyValuePair<string, object>> aParameters;
            string cSQL = objMap.SelectSql
                + " WHERE " + KeyClause(objMap, objEntity, out aParameters);
            object[] aRow = Query(cSQL, aParameters, 1).FirstOrDefault();
            objEntity.Verified = aRow != null;
            if (aRow != null) objMap.Fill(objEntity, aRow);
        }

        /// <summary>Inserts a new entity, or updates the row of a Verified one.</summary>
        public void SaveChanges(EntityObject objEntity)
        {
            EntityMap objMap = EntityMap.Of(objEntity.GetType());
            List<KeyValuePair<string, object>> aParameters = new List<KeyValuePair<string, object>>();
            int i = 0;
            foreach (KeyValuePair<string, PropertyInfo> c in objMap.Columns)
                aParameters.Add(new KeyValuePair<string, object>("@v" + i++, c.Value.GetValue(objEntity, null)));
            if (objEntity.Verified)
            {
                List<KeyValuePair<string, object>> aKey;
                string cKey = KeyClause(objMap, objEntity, out aKey);
                Execute("UPDATE " + Quote(objMap.Table) + " SET "
                    + string.Join(", ", objMap.Columns.Select((c, j) => Quote(c.Key) + " = @v" + j)) + " WHERE " + cKey,
                    aParameters.Concat(aKey));
            }
            else
            {
                Execute("INSERT INTO " + Quote(objMap.Table) + " (" + string.Join(", ", objMap.Columns.Select(c => Quote(c.Key)))
                    + ") VALUES (" + string.Join(", ", aParameters.Select(p => p.Key)) + ")", aParameters);
                objEntity.Verified = true;
            }
        }

        public void DeleteEntity(EntityObject objEntity)
        {
            EntityMap objMap = EntityMap.Of(objEntity.GetType());
            List<KeyValuePair<string, object>> aKey;
            Execute("DELETE FROM " + Quote(objMap.Table) + " WHERE " + KeyClause(objMap, objEntity, out aKey), aKey);
            objEntity.Verified = false;
        }

        string KeyClause(EntityMap objMap, EntityObject objEntity, out List<KeyValuePair<string, object>> aParameters)
        {
            aParameters = new List<KeyValuePair<string, object>>();
            List<string> aTerms = new List<string>();
            foreach (string cColumn in PrimaryKey(objMap.Table))
            {
                string cName = "@k" + aParameters.Count;
                aParameters.Add(new KeyValuePair<string, object>(cName, objMap.Property(cColumn).GetValue(objEntity, null)));
                aTerms.Add(Quote(cColumn) + " = " + cName);
            }
            if (aTerms.Count == 0) throw new InvalidOperationException("Table " + objMap.Table + " has no primary key");
            return string.Join(" AND ", aTerms);
        }

        internal static string Quote(string cName)
        {
            if (!Regex.IsMatch(cName, @"^[A-Za-z_][A-Za-z0-9_]*(\.[A-Za-z_][A-Za-z0-9_]*)?$"))
                throw new ArgumentException("Not a column or table name: " + cName);
            return cName;
        }
    }

    /// <summary>The table and columns of an entity type, from its properties' AttributeMapping.</summary>
    internal class EntityMap
    {
        static readonly Dictionary<Type, EntityMap> _Maps = new Dictionary<Type, EntityMap>();
        public string Table;
        public List<KeyValuePair<string, PropertyInfo>> Columns = new List<KeyValuePair<string, PropertyInfo>>();

        public static EntityMap Of(Type objType)
        {
            lock (_Maps)
            {
                EntityMap objMap;
                if (_Maps.TryGetValue(objType, out objMap)) return objMap;
                objMap = new EntityMap();
                foreach (PropertyInfo p in objType.GetProperties())
                {
                    AttributeMapping a = (AttributeMapping)Attribute.GetCustomAttribute(p, typeof(AttributeMapping));
                    if (a == null) continue;
                    if (objMap.Table == null) objMap.Table = a.TableName;
                    if (a.TableName == objMap.Table) objMap.Columns.Add(new KeyValuePair<string, PropertyInfo>(a.ColumnName, p));
                }
                if (objMap.Table == null) throw new ArgumentException(objType.Name + " maps no table");
                return _Maps[objType] = objMap;
            }
        }

        public string SelectSql
        {
            get { return "SELECT " + string.Join(", ", Columns.Select(c => StreamContext.Quote(c.Key))) + " FROM " + StreamContext.Quote(Table); }
        }

        /// <summary>The column's name as mapped ("TABLE.COLUMN" or "COLUMN"), or null when it is not one.</summary>
        public string Column(string cName)
        {
            if (cName == null) return null;
            int i = cName.IndexOf('.');
            if (i >= 0)
            {
                if (!string.Equals(cName.Substring(0, i), Table, StringComparison.OrdinalIgnoreCase)) return null;
                cName = cName.Substring(i + 1);
            }
            foreach (KeyValuePair<string, PropertyInfo> c in Columns)
                if (string.Equals(c.Key, cName, StringComparison.OrdinalIgnoreCase)) return c.Key;
            return null;
        }

        public PropertyInfo Property(string cColumn)
        {
            return Columns.First(c => string.Equals(c.Key, cColumn, StringComparison.OrdinalIgnoreCase)).Value;
        }

        public void Fill(EntityObject objEntity, object[] aRow)
        {
            for (int i = 0; i < Columns.Count; i++)
                Columns[i].Value.SetValue(objEntity, StreamContext.FromDb(aRow[i], Columns[i].Value.PropertyType), null);
            objEntity.Verified = true;
        }
    }

    public class CriteriaRetrieve
    {
        readonly List<Condition> _Conditions = new List<Condition>();
        internal readonly List<KeyValuePair<string, bool>> Orders = new List<KeyValuePair<string, bool>>();

        public CriteriaRetrieve(Type objType)
        {
            EntityType = objType;
        }

        public Type EntityType { get; private set; }
        /// <summary>The most rows retrieved; 0 for all.</summary>
        public int Top { get; set; }

        public void OrderBy(string cColumn, bool bAscending)
        {
            Orders.Add(new KeyValuePair<string, bool>(Map.Column(cColumn) ?? cColumn, bAscending));
        }

        public Condition NewCondition()
        {
            Condition objCondition = new Condition(Map);
            _Conditions.Add(objCondition);
            return objCondition;
        }

        internal EntityMap Map { get { return EntityMap.Of(EntityType); } }

        internal string WhereClause(List<KeyValuePair<string, object>> aParameters)
        {
            return string.Join(" AND ", _Conditions.Select(c => c.Sql(aParameters)).Where(s => s != ""));
        }
    }

    /// <summary>
    /// Terms of one condition are ANDed; the sub-groups made from it are ORed with each other and
    /// ANDed with its terms. A sub-group that holds nothing adds nothing.
    /// </summary>
    public class Condition
    {
        readonly EntityMap _Map;
        readonly List<Func<List<KeyValuePair<string, object>>, string>> _Terms = new List<Func<List<KeyValuePair<string, object>>, string>>();
        readonly List<Condition> _Groups = new List<Condition>();

        internal Condition(EntityMap objMap)
        {
            _Map = objMap;
        }

        internal bool HasColumn(string cColumn) { return _Map.Column(cColumn) != null; }

        public void Equals(string cColumn, object objValue) { Compare(cColumn, "=", objValue); }
        public void GreaterThan(string cColumn, object objValue) { Compare(cColumn, ">", objValue); }
        public void LessThan(string cColumn, object objValue) { Compare(cColumn, "<", objValue); }
        internal void RightAtMost(string cColumn, int nRight)
        {
            string c = Column(cColumn);
            _Terms.Add(p => "IFNULL(" + c + ", 0) <= " + Add(p, nRight));
        }
        internal void IsEmptyOr(string cColumn, object objValue)
        {
            string c = Column(cColumn);
            _Terms.Add(p => "(IFNULL(" + c + ", '') = '' OR " + c + " = " + Add(p, objValue) + ")");
        }

        /// <summary>The column contains the text. An empty or unknown column adds nothing.</summary>
        public void Expression(string cColumn, string cText)
        {
            string c = _Map.Column(cColumn);
            if (c == null) return;
            _Terms.Add(p => "instr(" + c + ", " + Add(p, cText ?? "") + ") > 0");
        }

        public Condition NewCondition()
        {
            Condition objCondition = new Condition(_Map);
            _Groups.Add(objCondition);
            return objCondition;
        }

        void Compare(string cColumn, string cOperator, object objValue)
        {
            string c = Column(cColumn);
            _Terms.Add(p => c + " " + cOperator + " " + Add(p, objValue));
        }

        string Column(string cColumn)
        {
            string c = _Map.Column(cColumn);
            if (c == null) throw new ArgumentException(cColumn + " is not a column of " + _Map.Table);
            return c;
        }

        static string Add(List<KeyValuePair<string, object>> aParameters, object objValue)
        {
            string cName = "@p" + aParameters.Count;
            aParameters.Add(new KeyValuePair<string, object>(cName, objValue));
            return cName;
        }

        internal string Sql(List<KeyValuePair<string, object>> aParameters)
        {
            List<string> aParts = _Terms.Select(t => t(aParameters)).ToList();
            List<string> aGroups = _Groups.Select(g => g.Sql(aParameters)).Where(s => s != "").ToList();
            if (aGroups.Count > 0) aParts.Add("((" + string.Join(") OR (", aGroups) + "))");
            return string.Join(" AND ", aParts);
        }
    }

    /// <summary>Rows of a SQL text; its parameters are the values the context holds under their names.</summary>
    public class QueryRows
    {
        readonly StreamContext _Trans;
        List<object[]> _Rows = new List<object[]>();
        int _Index;

        public QueryRows(StreamContext objTrans)
        {
            _Trans = objTrans;
        }

        public string CommandText { get; set; }
        /// <summary>The most rows read; 0 for all.</summary>
        public int Top { get; set; }

        public void Open()
        {
            List<KeyValuePair<string, object>> aParameters = _Trans.Bindings
                .Where(b => Regex.IsMatch(CommandText, Regex.Escape(b.Key) + @"\b")).ToList();
            _Rows = _Trans.Query(CommandText, aParameters, Top);
            _Index = 0;
        }

        public bool EOF { get { return _Index >= _Rows.Count; } }
        public object this[int i] { get { return _Rows[_Index][i]; } }
        public void MoveNext() { _Index++; }
        public void Close() { _Rows = new List<object[]>(); _Index = 0; }
    }
}
