// Stand-in for the maker's framework utilities (Ixlelin.Framework.Util), which cannot be had.
// Only the members src/ calls.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Text;
using System.Web;
using Dot.StreamObject;

namespace Ixlelin.Framework.Util
{
    public class LogisticException : Exception
    {
        public LogisticException(string cName, string cLogistic, string cRefx) : base(cName + ": " + cLogistic)
        {
            Name = cName;
            Logistic = cLogistic;
            Refx = cRefx;
        }

        public string Name { get; private set; }
        public string Logistic { get; private set; }
        public string Refx { get; private set; }
    }

    public static class Util
    {
        public static bool IsNullOrEmpty(string cValue) { return string.IsNullOrEmpty(cValue); }
    }

    public static class ZZGeneral
    {
        public static string Base64Encoder(string cText)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(cText ?? ""));
        }

        /// <summary>The current request's value: the posted one first, then the query string's; "" when absent.</summary>
        public static string XRequest(string cName)
        {
            HttpContext objContext = HttpContext.Current;
            if (objContext == null) return "";
            return objContext.Request.Form[cName] ?? objContext.Request.QueryString[cName] ?? "";
        }

        static string _DbName;

        /// <summary>
        /// The database file named by the DbName setting, relative to the application's folder; read
        /// once, since Mono's configuration is the web host's once System.Web has started.
        /// </summary>
        public static string DbName()
        {
            if (_DbName == null)
                _DbName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ConfigurationManager.AppSettings["DbName"] ?? "");
            return _DbName;
        }
    }

    public static class ZZTrace
    {
        /// <summary>Debug lines are written only while this is on.</summary>
        public static bool IXLELIN_DEBUG_LOG = false;

        public static void Debug(string cFile, string cMessage)
        {
            if (IXLELIN_DEBUG_LOG) Console.Error.WriteLine(cFile + ": " + cMessage);
        }
        public static void Error(string cFile, string cMessage) { Console.Error.WriteLine(cFile + ": ERROR " + cMessage); }
        public static void Error(string cFile, Exception ex) { Error(cFile, ex.ToString()); }
    }

    /// <summary>Splits "a|b" on Separator, decodes each piece from Base64, then splits it on Separatorb into name and value.</summary>
    public class Spliter
    {
        readonly string _Text;
        readonly Dictionary<string, string> _Values = new Dictionary<string, string>();

        public Spliter(string cText)
        {
            _Text = cText ?? "";
            Separator = '|';
            Separatorb = '=';
        }

        public char Separator { get; set; }
        public char Separatorb { get; set; }
        public bool DecodeBase64 { get; set; }

        public void Split()
        {
            _Values.Clear();
            foreach (string cPiece in _Text.Split(Separator))
            {
                if (cPiece == "") continue;
                string cPair = DecodeBase64 ? Encoding.UTF8.GetString(Convert.FromBase64String(cPiece)) : cPiece;
                int i = cPair.IndexOf(Separatorb);
                if (i < 0) _Values[cPair] = "";
                else _Values[cPair.Substring(0, i)] = cPair.Substring(i + 1);
            }
        }

        public string this[string cName]
        {
            get { string v; return _Values.TryGetValue(cName, out v) ? v : ""; }
        }
    }

    /// <summary>Conversions between texts and values, in the invariant culture; "" stands for 0 and DateTime.MinValue.</summary>
    public class XConvert
    {
        public string ZZLiveBlock { get; set; }
        public StreamContext Trans { get; set; }

        public string ToString(string cValue) { return cValue ?? ""; }
        public string ToString(int nValue) { return nValue.ToString(CultureInfo.InvariantCulture); }
        public string ToString(decimal nValue) { return nValue.ToString("0.##########", CultureInfo.InvariantCulture); }
        public string ToString(DateTime dValue)
        {
            if (dValue == DateTime.MinValue) return "";
            return dValue.ToString(dValue.TimeOfDay == TimeSpan.Zero ? "yyyy-MM-dd" : "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }
        public string ToDateTimeString(DateTime dValue)
        {
            return dValue == DateTime.MinValue ? "" : dValue.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }

        public int ToInt(string cValue)
        {
            int n;
            return int.TryParse((cValue ?? "").Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out n) ? n : 0;
        }
        public decimal ToDecimal(string cValue)
        {
            decimal n;
            return decimal.TryParse((cValue ?? "").Trim(), NumberStyles.Number, CultureInfo.InvariantCulture, out n) ? n : 0;
        }
        public DateTime ToDateTime(string cValue)
        {
            DateTime d;
            return DateTime.TryParse((cValue ?? "").Trim(), CultureInfo.InvariantCulture, DateTimeStyles.None, out d) ? d : DateTime.MinValue;
        }
    }

    /// <summary>Rows of a query result: the declared columns, then one VContexts a row, with its PK_DATA.</summary>
    public class Wxf
    {
        public List<AttributeMapping> Columns = new List<AttributeMapping>();
        public List<VContexts> Rows = new List<VContexts>();
        VContexts _Row;

        public void XDeclareStart() { Columns.Clear(); Rows.Clear(); }
        public void XDeclare(AttributeMapping objAttributeMap) { Columns.Add(objAttributeMap); }
        public void XDeclareFinal() { }

        public void AddNew() { _Row = new VContexts(); }
        public object this[string cName]
        {
            get { return _Row.getValue(cName); }
            set { _Row.setValue(cName, value); }
        }
        public string PK_DATA
        {
            get { return _Row.getValue("PK_DATA"); }
            set { _Row.setValue("PK_DATA", value); }
        }
        public void Update() { Rows.Add(_Row); }
    }
}
