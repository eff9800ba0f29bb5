// Stand-in for the maker's installation services (Ixlelin.Framework), which cannot be had: each
// reads its installation table of the database (see src/schema.sql). Only the members src/ calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework
{
    /// <summary>Whether a logon holds a right (ACCESS, ADDNEW, UPDATE, DELETE, SECURITY_CODE) on a screen.</summary>
    public class ZZDocsPermission
    {
        public string ZZLiveBlock { get; set; }
        public StreamContext Trans { get; set; }

        public bool AccessRight(string cUID_CODE, string cLOGON_ID, string cRight)
        {
            if (Util.Util.IsNullOrEmpty(cLOGON_ID)) return false;
            return Trans.Select("SELECT 1 FROM ZZDOCSRIGHT WHERE UID_CODE = @0 AND LOGON_ID = @1 AND RIGHT_CODE = @2",
                cUID_CODE, cLOGON_ID, cRight).Count > 0;
        }
    }

    /// <summary>
    /// The logon's security codes and right (ZZUSER). On a table that carries the ZSECURITY columns, a
    /// row may be seen when each of its codes is empty or the logon's, where the logon holds a code;
    /// changed and deleted when besides its ZSECURITY_RIGHT is not above the logon's right.
    /// </summary>
    public class ZZDataPermission
    {
        public string ZZLiveBlock { get; set; }
        public StreamContext Trans { get; set; }
        public string TABLE_NAME { get; set; }
        public string ZZLOGON_ID { get; set; }
        public VContexts ACCESS_AUTH = new VContexts();

        public void DataAccessRight()
        {
            ACCESS_AUTH = Trans.Select("SELECT * FROM ZZUSER WHERE LOGON_ID = @0", ZZLOGON_ID ?? "").FirstOrDefault() ?? new VContexts();
        }

        public void AccessCondition(Condition objCondition)
        {
            if (!objCondition.HasColumn("ZSECURITY_CODE1")) return;
            for (int i = 1; i <= 6; i++)
            {
                string cCode = ACCESS_AUTH.getValue("SECURITY_CODE" + i);
                if (cCode != "") objCondition.IsEmptyOr("ZSECURITY_CODE" + i, cCode);
            }
        }

        public void UpdateCondition(Condition objCondition)
        {
            if (!objCondition.HasColumn("ZSECURITY_CODE1")) return;
            AccessCondition(objCondition);
            objCondition.RightAtMost("ZSECURITY_RIGHT", ACCESS_AUTH.getInteger("SECURITY_RIGHT"));
        }

        public void DeleteCondition(Condition objCondition) { UpdateCondition(objCondition); }
    }

    /// <summary>An installation setting: "YES" or "NO", else the default.</summary>
    public class ZZSetting
    {
        public string ZZLOGON_ID { get; set; }
        public StreamContext Trans { get; set; }

        public bool getBoolean(string cCode, string cDefault)
        {
            VContexts objRow = Trans.Select("SELECT SETTING_VALUE FROM ZZSETTING WHERE SETTING_CODE = @0", cCode).FirstOrDefault();
            string cValue = (objRow == null ? "" : objRow.getValue("SETTING_VALUE")).ToUpperInvariant();
            if (cValue != "YES" && cValue != "NO") cValue = (cDefault ?? "").ToUpperInvariant();
            return cValue == "YES";
        }
    }

    /// <summary>Captions by screen and label (ZZCAPTION); the label itself when there is none.</summary>
    public class ZZCaptions
    {
        readonly Dictionary<string, string> _Captions = new Dictionary<string, string>();
        public string DbName { get; set; }

        public void LoadCaption()
        {
            StreamContext objTrans = new StreamContext(DbName);
            try { Load(objTrans); }
            finally { objTrans.Close(); }
        }

        internal void Load(StreamContext objTrans)
        {
            foreach (VContexts r in objTrans.Select("SELECT UID_CODE, LABEL_ID, CAPTION FROM ZZCAPTION"))
                _Captions[r.getValue("UID_CODE") + "|" + r.getValue("LABEL_ID")] = r.getValue("CAPTION");
        }

        public string Caption(string cUID_CODE, string cLabel)
        {
            string c;
            if (_Captions.TryGetValue(cUID_CODE + "|" + cLabel, out c) || _Captions.TryGetValue("|" + cLabel, out c)) return c;
            return cLabel;
        }

        public string Caption(string cLabel) { return Caption("", cLabel); }
    }

    /// <summary>The screen's default for a column (ZZDEFAULT) where one is set and the current value is empty.</summary>
    public class ZZDefault
    {
        Dictionary<string, string> _Defaults;
        readonly XConvert _Convert = new XConvert();
        public string UID_CODE { get; set; }
        public string ZZLiveBlock { get; set; }
        public StreamContext Trans { get; set; }
        public string ZZLOGON_ID { get; set; }

        string Lookup(string cColumn)
        {
            if (_Defaults == null)
                _Defaults = Trans.Select("SELECT COLUMN_NAME, DEFAULT_VALUE FROM ZZDEFAULT WHERE UID_CODE = @0", UID_CODE)
                    .ToDictionary(r => r.getValue("COLUMN_NAME"), r => r.getValue("DEFAULT_VALUE"));
            string c;
            return _Defaults.TryGetValue(cColumn, out c) ? c : null;
        }

        public string getDefault(string cColumn, string cValue)
        {
            return Util.Util.IsNullOrEmpty(cValue) ? Lookup(cColumn) ?? cValue : cValue;
        }
        public int getDefault(string cColumn, int nValue)
        {
            string c = nValue == 0 ? Lookup(cColumn) : null;
            return c == null ? nValue : _Convert.ToInt(c);
        }
        public decimal getDefault(string cColumn, decimal nValue)
        {
            string c = nValue == 0 ? Lookup(cColumn) : null;
            return c == null ? nValue : _Convert.ToDecimal(c);
        }
        public DateTime getDefault(string cColumn, DateTime dValue)
        {
            string c = dValue == DateTime.MinValue ? Lookup(cColumn) : null;
            return c == null ? dValue : _Convert.ToDateTime(c);
        }
    }

    /// <summary>
    /// Line keys of a header: LAST_NO, the next SERIAL_NO among the table's rows linked to the header,
    /// and DT_NO, PREFIX_CODE followed by the prefix's next serial (ZZKEYSERIAL), 16 characters at most.
    /// </summary>
    public class ZZHDKeyLib
    {
        string _LNK_COLUMN = "";
        public StreamContext Trans { get; set; }
        public string LNK_COLUMN_VALUE { get; set; }
        public string PREFIX_CODE { get; set; }
        public int LAST_NO { get; private set; }
        public string DT_NO { get; private set; }

        public void LNK_COLUMN(string cColumn, string cValue)
        {
            _LNK_COLUMN = cColumn;
            LNK_COLUMN_VALUE = cValue;
        }

        public void getSerial(string cTable)
        {
            VContexts objMax = Trans.Select("SELECT IFNULL(MAX(SERIAL_NO), 0) AS LAST_NO FROM " + StreamContext.Quote(cTable)
                + " WHERE " + StreamContext.Quote(_LNK_COLUMN) + " = @0", LNK_COLUMN_VALUE ?? "").First();
            LAST_NO = objMax.getInteger("LAST_NO") + 1;

            string cPrefix = PREFIX_CODE ?? "";
            Trans.Select("INSERT OR IGNORE INTO ZZKEYSERIAL (PREFIX_CODE, LAST_NO) VALUES (@0, 0)", cPrefix);
            Trans.Select("UPDATE ZZKEYSERIAL SET LAST_NO = LAST_NO + 1 WHERE PREFIX_CODE = @0", cPrefix);
            int nSerial = Trans.Select("SELECT LAST_NO FROM ZZKEYSERIAL WHERE PREFIX_CODE = @0", cPrefix).First().getInteger("LAST_NO");
            DT_NO = cPrefix + nSerial.ToString(new string('0', Math.Max(1, 16 - cPrefix.Length)), CultureInfo.InvariantCulture);
        }
    }

    /// <summary>A query definition by code (ZZSQL, ZZSQLCOL).</summary>
    public class ZZSQLStatement
    {
        public StreamContext Trans { get; set; }
        public string UID_CODE { get; set; }
        public string ZZLiveBlock { get; set; }
        /// <summary>The most rows the query returns; 0 for all.</summary>
        public int Restrict { get; set; }
        public ZZQLite oZZQLite { get; private set; }

        public void Process(string cQID_CODE)
        {
            VContexts objSQL = Trans.Select("SELECT FROM_TEXT, ORDER_TEXT FROM ZZSQL WHERE QID_CODE = @0", cQID_CODE).FirstOrDefault();
            if (objSQL == null) throw new ArgumentException("No query " + cQID_CODE);
            oZZQLite = new ZZQLite(Trans, objSQL.getValue("FROM_TEXT"), objSQL.getValue("ORDER_TEXT"));
            oZZQLite.Restrict = Restrict;
            foreach (VContexts c in Trans.Select("SELECT TABLE_NAME, COLUMN_NAME, NAME FROM ZZSQLCOL WHERE QID_CODE = @0 ORDER BY ORDINAL", cQID_CODE))
                oZZQLite.AttributeMappings.Add(new AttributeMapping { TableName = c.getValue("TABLE_NAME"), ColumnName = c.getValue("COLUMN_NAME"), Name = c.getValue("NAME") });
        }
    }

    /// <summary>
    /// A query being built. Its where clauses take only the query's own columns; their values are
    /// handed to the context as parameters, which QueryRows binds.
    /// </summary>
    public class ZZQLite
    {
        static int _Serial;
        readonly StreamContext _Trans;
        readonly string _From, _Order;
        readonly List<string> _Where = new List<string>();
        public List<AttributeMapping> AttributeMappings = new List<AttributeMapping>();
        public int Restrict { get; set; }
        public string SQLStatement { get; private set; }

        internal ZZQLite(StreamContext objTrans, string cFrom, string cOrder)
        {
            _Trans = objTrans;
            _From = cFrom;
            _Order = cOrder;
        }

        string Column(string cName)
        {
            AttributeMapping a = AttributeMappings.FirstOrDefault(m => string.Equals(m.TableName + "." + m.ColumnName, cName, StringComparison.OrdinalIgnoreCase)
                || string.Equals(m.ColumnName, cName, StringComparison.OrdinalIgnoreCase));
            return a == null ? null : a.TableName + "." + a.ColumnName;
        }

        string Bind(object objValue)
        {
            string cName = "@zq" + System.Threading.Interlocked.Increment(ref _Serial);
            _Trans.Bindings[cName] = objValue;
            return cName;
        }

        /// <summary>
        /// Key "": the column contains the text. Key ZZLOOKUP_ANY_COLUMN: any column of the ";" list
        /// contains it. An empty name, or one that is not a column of the query, adds nothing.
        /// </summary>
        public void AddXWhereClause(string cKey, string cColumns, string cText)
        {
            IEnumerable<string> aNames = cKey == "ZZLOOKUP_ANY_COLUMN" ? (cColumns ?? "").Split(';') : new[] { cColumns };
            List<string> aTerms = aNames.Select(Column).Where(c => c != null).Distinct().Select(c => "instr(" + c + ", " + Bind(cText ?? "") + ") > 0").ToList();
            if (aTerms.Count > 0) _Where.Add("(" + string.Join(" OR ", aTerms) + ")");
        }

        internal void AddSimpleWhereClause(string cTable, string cColumn, string cValue)
        {
            string c = Column(cTable + "." + cColumn);
            if (c == null) throw new ArgumentException(cTable + "." + cColumn + " is not a column of the query");
            _Where.Add(c + " = " + Bind(cValue ?? ""));
        }

        public void Make()
        {
            string cSQL = "SELECT " + string.Join(", ", AttributeMappings.Select(m => StreamContext.Quote(m.TableName + "." + m.ColumnName))) + " FROM " + _From;
            if (_Where.Count > 0) cSQL += " WHERE " + string.Join(" AND ", _Where);
            if (!string.IsNullOrEmpty(_Order)) cSQL += " ORDER BY " + _Order;
            if (Restrict > 0) cSQL += " LIMIT " + Restrict;
            SQLStatement = cSQL;
        }
    }

    /// <summary>Whether a column is part of its table's primary key.</summary>
    public class ZZCOLUMN
    {
        public StreamContext Trans { get; set; }
        public bool PK_COLUMN_BIT { get; private set; }

        public void getDefault(string cTable, string cColumn)
        {
            PK_COLUMN_BIT = Trans.PrimaryKey(cTable).Any(c => string.Equals(c, cColumn, StringComparison.OrdinalIgnoreCase));
        }
    }

    /// <summary>The fields an installation adds to a screen (ZZCDF), in ORDINAL order.</summary>
    public class ZZCDF
    {
        public string UID_CODE { get; set; }
        public StreamContext Trans { get; set; }
        public List<VContexts> ZZCDFS = new List<VContexts>();

        public void Process()
        {
            ZZCDFS = Trans.Select("SELECT * FROM ZZCDF WHERE UID_CODE = @0 ORDER BY ORDINAL", UID_CODE);
        }
    }

    /// <summary>The screen's field dependencies (ZZDEPEND): CONTROL_NAME, and DEPEND_NAME that follows it.</summary>
    public class XDepend
    {
        public string UID_CODE { get; set; }
        public StreamContext Trans { get; set; }
        public List<VContexts> Depends = new List<VContexts>();

        public void Process()
        {
            Depends = Trans.Select("SELECT CONTROL_NAME, DEPEND_NAME FROM ZZDEPEND WHERE UID_CODE = @0", UID_CODE);
        }
    }

    public class XOption
    {
        public string UID_CODE { get; set; }
        public StreamContext Trans { get; set; }
    }

    /// <summary>
    /// The buttons of the ";" listed button sets (ZZBTNS) of a class, where one is given, that show for
    /// the data status: DATA_STATUS_CODE empty, or a ";" list that holds it.
    /// </summary>
    public class ZZBTNS
    {
        public string BTNS_CODE { get; set; }
        public string UID_CODE { get; set; }
        public string BTN_CLASS_CODE { get; set; }
        public string VIEW_STAGEU_CODE { get; set; }
        public StreamContext Trans { get; set; }
        public string DATA_STATUS_CODE { get; set; }
        public List<VContexts> BTNS;

        public void Process()
        {
            BTNS = new List<VContexts>();
            foreach (string cSet in (BTNS_CODE ?? "").Split(';').Where(c => c != ""))
                foreach (VContexts b in Trans.Select("SELECT * FROM ZZBTNS WHERE BTNS_CODE = @0 ORDER BY ORDINAL", cSet))
                {
                    if (!Util.Util.IsNullOrEmpty(BTN_CLASS_CODE) && b.getValue("BTN_CLASS_CODE") != BTN_CLASS_CODE) continue;
                    string cStatus = b.getValue("DATA_STATUS_CODE");
                    if (cStatus == "" || cStatus.Split(';').Contains(DATA_STATUS_CODE ?? "")) BTNS.Add(b);
                }
        }
    }

    /// <summary>
    /// Stand-in for the sign-in service: a live block (ZZLIVEBLOCK) names the LOGON_ID and LOGON_LANG
    /// of a signed-in session; an unknown block gives empty values.
    /// </summary>
    public class XLiveManagement
    {
        static readonly XLiveManagement _Instance = new XLiveManagement();
        public static XLiveManagement getInstance() { return _Instance; }
        public string DbName { get; set; }

        public VContexts this[string cLiveBlock]
        {
            get
            {
                StreamContext objTrans = new StreamContext(DbName);
                try
                {
                    return objTrans.Select("SELECT LOGON_ID, LOGON_LANG FROM ZZLIVEBLOCK WHERE LIVE_BLOCK = @0", cLiveBlock ?? "")
                        .FirstOrDefault() ?? new VContexts();
                }
                finally { objTrans.Close(); }
            }
        }
    }
}
