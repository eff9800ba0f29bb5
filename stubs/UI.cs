// Stand-in for the maker's page framework (Ixlelin.Framework.UI), which cannot be had: the controls,
// the form, the grid and the window that writes one HTML page. Only the members src/ calls.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.UI
{
    /// <summary>The request's status values; Window writes them back as hidden fields.</summary>
    public class XStatus
    {
        internal static readonly string[] EventNames = { "ZZEventArgs", "ZZEventOpts", "ZZEventStatus", "ZZEventStage" };
        static readonly string[] StatusNames = { "ZZLiveBlock", "LOGON_LANG", "ZZVIEW_STATUS_CODE", "ZZVIEW_STAGEU_CODE", "IsPostBack" };
        internal readonly Dictionary<string, string> Values = new Dictionary<string, string>();

        public void OnInit(HttpContext objHttpContext)
        {
            foreach (string cName in EventNames.Concat(StatusNames))
                Values[cName] = Window.Posted(objHttpContext, cName) ?? "";
        }

        public string this[string cName]
        {
            get { string v; return Values.TryGetValue(cName, out v) ? v : ""; }
            set { Values[cName] = value ?? ""; }
        }
    }

    /// <summary>A field of the form. The value is editable where the view status is listed in STATUS_CODE.</summary>
    public class AComponent
    {
        public AComponent()
        {
            Name = OnBlurEvents = STATUS_CODE = Caption = Text = Title = UGET_CODE = "";
            COLSPAN = ROWSPAN = 1;
        }

        public string Name { get; set; }
        public string OnBlurEvents { get; set; }
        public int Length { get; set; }
        public int Height { get; set; }
        public int Decimal_Point { get; set; }
        public string STATUS_CODE { get; set; }
        public bool Compulsory { get; set; }
        public string Caption { get; set; }
        public int COLSPAN { get; set; }
        public int ROWSPAN { get; set; }
        public int Index { get; set; }
        public bool NEW_LINE { get; set; }
        public bool NEW_CELL { get; set; }
        public bool LINE_REVEAL { get; set; }
        public string Text { get; set; }
        public string Title { get; set; }
        public string UGET_CODE { get; set; }
        public WebBrowser Browser { get; set; }

        internal virtual bool Posted { get { return true; } }
        internal bool Hidden { get { return STATUS_CODE.Split(',').Contains("HIDDEN"); } }
        internal bool Editable(string cViewStatus)
        {
            return !Util.Util.IsNullOrEmpty(cViewStatus) && STATUS_CODE.Split(',').Contains(cViewStatus);
        }

        internal virtual string Html(bool bEditable, StreamContext objTrans)
        {
            StringBuilder sb = new StringBuilder("<input type=\"text\"" + Window.Attr("name", Name) + Window.Attr("value", Text));
            if (Length > 0) sb.Append(Window.Attr("size", Math.Min(Length, 40).ToString()) + Window.Attr("maxlength", Length.ToString()));
            if (Title != "") sb.Append(Window.Attr("title", Title));
            if (!bEditable) return sb.Append(" readonly>").ToString();
            if (OnBlurEvents != "") sb.Append(Window.Attr("onblur", OnBlurEvents));
            if (Browser == null) return sb.Append(">").ToString();
            sb.Append(Window.Attr("list", "lst_" + Name) + "><datalist" + Window.Attr("id", "lst_" + Name) + ">");
            foreach (string cValue in Browser.Values(objTrans)) sb.Append("<option" + Window.Attr("value", cValue) + ">");
            return sb.Append("</datalist>").ToString();
        }
    }

    public class WebTextBox : AComponent { }
    public class WebDigitBox : AComponent { }
    public class WebFloatBox : AComponent { }
    public class WebDateBox : AComponent { }

    public class WebMemoBox : AComponent
    {
        internal override string Html(bool bEditable, StreamContext objTrans)
        {
            return "<textarea" + Window.Attr("name", Name) + " cols=\"60\" rows=\"2\"" + (bEditable ? "" : " readonly") + ">"
                + HttpUtility.HtmlEncode(Text) + "</textarea>";
        }
    }

    /// <summary>Checked posts "Y".</summary>
    public class WebCheckBox : AComponent
    {
        internal override string Html(bool bEditable, StreamContext objTrans)
        {
            string cBox = "<input type=\"checkbox\" value=\"Y\"" + (Text == "Y" ? " checked" : "");
            if (bEditable) return cBox + Window.Attr("name", Name) + ">";
            return cBox + " disabled><input type=\"hidden\"" + Window.Attr("name", Name) + Window.Attr("value", Text) + ">";
        }
    }

    /// <summary>A shown value that is not posted.</summary>
    public class WebCaption : AComponent
    {
        internal override bool Posted { get { return false; } }
        internal override string Html(bool bEditable, StreamContext objTrans)
        {
            return "<span" + Window.Attr("id", Name) + ">" + HttpUtility.HtmlEncode(Text) + "</span>";
        }
    }

    public class WebHideBox : AComponent { }

    /// <summary>A picker of the values that ACTIVE_FIELD ("TABLE.COLUMN") holds.</summary>
    public class WebBrowser
    {
        public string UGET_CODE { get; set; }
        public string Data_Viewer { get; set; }
        public string ACTIVE_FIELD { get; set; }

        internal List<string> Values(StreamContext objTrans)
        {
            string[] a = (ACTIVE_FIELD ?? "").Split('.');
            if (a.Length != 2 || objTrans == null) return new List<string>();
            string cColumn = StreamContext.Quote(a[1]);
            return objTrans.Select("SELECT DISTINCT " + cColumn + " AS V FROM " + StreamContext.Quote(a[0]) + " ORDER BY " + cColumn + " LIMIT 200")
                .Select(r => r.getValue("V")).ToList();
        }
    }

    /// <summary>The lookup's column choice; HIDDEN in STATUS_CODE posts the choice, or the first, unseen.</summary>
    public class WebOption
    {
        internal readonly List<KeyValuePair<string, string>> Options = new List<KeyValuePair<string, string>>();

        public WebOption()
        {
            Name = STATUS_CODE = VIEW_STATUS_CODE = VIEW_STAGEU_CODE = Text = "";
        }

        public string Name { get; set; }
        public string STATUS_CODE { get; set; }
        public string VIEW_STATUS_CODE { get; set; }
        public string VIEW_STAGEU_CODE { get; set; }
        public string Text { get; set; }

        public void Add(string cKey, string cCaption) { Options.Add(new KeyValuePair<string, string>(cKey, cCaption)); }

        internal string Html()
        {
            string cValue = Text != "" || Options.Count == 0 ? Text : Options[0].Key;
            if (STATUS_CODE.Split(',').Contains("HIDDEN"))
                return "<input type=\"hidden\"" + Window.Attr("name", Name) + Window.Attr("value", cValue) + ">";
            StringBuilder sb = new StringBuilder("<select" + Window.Attr("name", Name) + ">");
            foreach (KeyValuePair<string, string> o in Options)
                sb.Append("<option" + Window.Attr("value", o.Key) + (o.Key == cValue ? " selected" : "") + ">" + HttpUtility.HtmlEncode(o.Value) + "</option>");
            return sb.Append("</select>").ToString();
        }
    }

    /// <summary>The lookup: a search text and its column choice; searching posts RETRIEVE:LOOKUP.</summary>
    public class WebLookup
    {
        public WebLookup()
        {
            Name = "Txt_Lookup";
            Text = "";
        }

        public string Name { get; set; }
        public string UGET_CODE { get; set; }
        public StreamContext Trans { get; set; }
        public string DbName { get; set; }
        public WebOption XWebOption { get; set; }
        public string Text { get; set; }
    }

    /// <summary>Values per tab screen, kept across requests in the page; also the tabs themselves.</summary>
    public class WebPanels
    {
        internal readonly Dictionary<string, string> Values = new Dictionary<string, string>();
        internal readonly List<KeyValuePair<string, string>> Tabs = new List<KeyValuePair<string, string>>();

        public string this[string cUID_CODE, string cKey]
        {
            get { string v; return Values.TryGetValue(cUID_CODE + ":" + cKey, out v) ? v : ""; }
            set { Values[cUID_CODE + ":" + cKey] = value ?? ""; }
        }

        public VContexts getVContexts(string cUID_CODE, string cKey)
        {
            VContexts objValues = new VContexts();
            string cPrefix = cUID_CODE + ":" + cKey + ".";
            foreach (KeyValuePair<string, string> v in Values.Where(v => v.Key.StartsWith(cPrefix)))
                objValues.setValue(v.Key.Substring(cPrefix.Length), v.Value);
            return objValues;
        }

        public void setValue(string cUID_CODE, string cKey, VContexts objValues)
        {
            foreach (string cName in objValues.Names) this[cUID_CODE, cKey + "." + cName] = objValues.getValue(cName);
        }
    }

    /// <summary>The tab screens of the group (ZZTAB) that holds UID_CODE.</summary>
    public class dbTab
    {
        public string UID_CODE { get; set; }
        public StreamContext Trans { get; set; }
        public WebPanels Panels { get; private set; }

        public void Create()
        {
            Panels = new WebPanels();
            ZZCaptions objCaptions = new ZZCaptions();
            objCaptions.Load(Trans);
            foreach (VContexts t in Trans.Select("SELECT UID_CODE, LABEL_ID FROM ZZTAB WHERE TAB_GROUP IN (SELECT TAB_GROUP FROM ZZTAB WHERE UID_CODE = @0) ORDER BY ORDINAL", UID_CODE))
                Panels.Tabs.Add(new KeyValuePair<string, string>(t.getValue("UID_CODE"), objCaptions.Caption(t.getValue("LABEL_ID"))));
        }
    }

    /// <summary>Buttons: caption, the event each posts, the view status it asks for, its options and the view statuses it shows in.</summary>
    public class WebBTNS
    {
        internal readonly List<string[]> Buttons = new List<string[]>();
    }

    /// <summary>The toolbar: the buttons of BTNS_CODE for the data status.</summary>
    public class dbToolbar
    {
        public string BTNS_CODE { get; set; }
        public string UID_CODE { get; set; }
        public StreamContext Trans { get; set; }
        public string DATA_STATUS_CODE { get; set; }
        public WebBTNS XWebBTNS { get; private set; }

        public void Process()
        {
            ZZBTNS objBTNS = new ZZBTNS { BTNS_CODE = BTNS_CODE, UID_CODE = UID_CODE, Trans = Trans, DATA_STATUS_CODE = DATA_STATUS_CODE };
            objBTNS.Process();
            ZZCaptions objCaptions = new ZZCaptions();
            objCaptions.Load(Trans);
            XWebBTNS = new WebBTNS();
            foreach (VContexts b in objBTNS.BTNS)
                XWebBTNS.Buttons.Add(new[] { b.getValue("BTN_CODE"), objCaptions.Caption(UID_CODE, b.getValue("LABEL_ID")), b.getValue("EVENT_ARGS"), b.getValue("EVENT_STATUS"),
                    b.getValue("EVENT_OPTS"), b.getValue("VIEW_STATUS_CODE") });
        }
    }

    /// <summary>The form: its fields, and the security fields (AuthObject) shown after them.</summary>
    public class XForm
    {
        internal readonly List<AComponent> Objects = new List<AComponent>();
        internal readonly List<AComponent> AuthObjects = new List<AComponent>();
        public string UID_CODE { get; set; }
        public string DbName { get; set; }

        public void AddObject(AComponent objComponent) { Objects.Add(objComponent); }
        public void AuthObject(AComponent objComponent) { AuthObjects.Add(objComponent); }

        /// <summary>Leaving a field that another follows refreshes the screen.</summary>
        public void AddXDepend(List<VContexts> aDepends)
        {
            foreach (VContexts d in aDepends)
                foreach (AComponent c in Objects.Where(o => o.Name == d.getValue("CONTROL_NAME") && o.OnBlurEvents == ""))
                    c.OnBlurEvents = "RefreshData('','DEPEND','" + HttpUtility.JavaScriptStringEncode(c.Name) + "');";
        }
    }

    /// <summary>
    /// The grid of query USQL_CODE, PageSize rows a page; each row picks its line (RETRIEVE:PICKUP with
    /// ZZEventOpts = its PK_DATA); the row whose PK_DATA is Pointer_Value is marked.
    /// </summary>
    public class WebCellsPanel
    {
        readonly List<Action<ZZQLite>> _Clauses = new List<Action<ZZQLite>>();
        internal Wxf Page = new Wxf();
        internal int Pages = 1;

        public WebCellsPanel()
        {
            Name = "Wxf";
            Pointer_Value = "";
            VIEW_STATUS = new VContexts();
        }

        public string ZZMUKI_EDITION { get; set; }
        public string Name { get; set; }
        public string UID_CODE { get; set; }
        public string USQL_CODE { get; set; }
        public string STATUS_CODE { get; set; }
        public bool IsRender { get; set; }
        public string DbName { get; set; }
        public int PageSize { get; set; }
        public bool WxfLook_Up { get; set; }
        public StreamContext Trans { get; set; }
        public string VIEW_STATUS_CODE { get; set; }
        public string VIEW_STAGEU_CODE { get; set; }
        public string ZZEventArgs { get; set; }
        public string Pointer_Value { get; set; }
        /// <summary>The grid's state: PAGE, the page shown.</summary>
        public VContexts VIEW_STATUS { get; set; }

        public void OnInit(HttpContext objHttpContext)
        {
            string cPage = Window.Posted(objHttpContext, Name + "_PAGE");
            if (cPage != null) VIEW_STATUS.setValue("PAGE", cPage);
        }

        public void AddSimpleWhereClause(string cTable, string cColumn, string cValue)
        {
            _Clauses.Add(q => q.AddSimpleWhereClause(cTable, cColumn, cValue));
        }

        public void AddXWhereClause(string cKey, string cColumns, string cText)
        {
            _Clauses.Add(q => q.AddXWhereClause(cKey, cColumns, cText));
        }

        public void Process()
        {
            ZZSQLStatement objSQL = new ZZSQLStatement { Trans = Trans, UID_CODE = UID_CODE };
            objSQL.Process(USQL_CODE);
            ZZQLite objQL = objSQL.oZZQLite;
            foreach (Action<ZZQLite> a in _Clauses) a(objQL);
            objQL.Make();
            QueryRows qryRows = new QueryRows(Trans);
            qryRows.CommandText = objQL.SQLStatement;
            qryRows.Open();
            List<object[]> aRows = new List<object[]>();
            for (; !qryRows.EOF; qryRows.MoveNext()) aRows.Add(objQL.AttributeMappings.Select((m, i) => qryRows[i]).ToArray());
            qryRows.Close();

            int nSize = PageSize > 0 ? PageSize : 15;
            Pages = Math.Max(1, (aRows.Count + nSize - 1) / nSize);
            int nPage = Math.Min(Math.Max(1, VIEW_STATUS.getInteger("PAGE")), Pages);
            VIEW_STATUS.setValue("PAGE", nPage);

            ZZCOLUMN objZZCOLUMN = new ZZCOLUMN { Trans = Trans };
            Page = new Wxf();
            Page.XDeclareStart();
            foreach (AttributeMapping m in objQL.AttributeMappings) Page.XDeclare(m);
            foreach (object[] aRow in aRows.Skip((nPage - 1) * nSize).Take(nSize))
            {
                Page.AddNew();
                List<string> aKey = new List<string>();
                for (int i = 0; i < aRow.Length; i++)
                {
                    AttributeMapping m = objQL.AttributeMappings[i];
                    Page[m.Name] = aRow[i];
                    objZZCOLUMN.getDefault(m.TableName, m.ColumnName);
                    if (objZZCOLUMN.PK_COLUMN_BIT) aKey.Add(ZZGeneral.Base64Encoder(m.ColumnName + "=" + Page[m.Name]));
                }
                Page.PK_DATA = string.Join("|", aKey);
                Page.Update();
            }
        }

        internal string Html()
        {
            StringBuilder sb = new StringBuilder("<table" + Window.Attr("id", Name) + " class=\"grid\"><tr>");
            foreach (AttributeMapping m in Page.Columns) sb.Append("<th>" + HttpUtility.HtmlEncode(m.Name) + "</th>");
            sb.Append("</tr>");
            foreach (VContexts r in Page.Rows)
            {
                string cPK = r.getValue("PK_DATA");
                sb.Append("<tr" + (cPK == Pointer_Value ? " class=\"pointer\"" : "")
                    + Window.Attr("onclick", Window.Fire("RETRIEVE:PICKUP", "VIEW", cPK)) + ">");
                foreach (AttributeMapping m in Page.Columns) sb.Append("<td>" + HttpUtility.HtmlEncode(r.getValue(m.Name)) + "</td>");
                sb.Append("</tr>");
            }
            int nPage = VIEW_STATUS.getInteger("PAGE");
            sb.Append("</table><input type=\"hidden\"" + Window.Attr("name", Name + "_PAGE") + Window.Attr("value", nPage.ToString()) + ">");
            if (nPage > 1) sb.Append("<button type=\"button\"" + Window.Attr("onclick", "ZZPage('" + Name + "'," + (nPage - 1) + ")") + ">&lt;</button>");
            sb.Append(" " + nPage + " / " + Pages + " ");
            if (nPage < Pages) sb.Append("<button type=\"button\"" + Window.Attr("onclick", "ZZPage('" + Name + "'," + (nPage + 1) + ")") + ">&gt;</button>");
            return sb.ToString();
        }
    }

    /// <summary>
    /// The page. OnInit loads the posted values into every control that was added; Render writes one
    /// HTML page: a form posting to the same page, the exceptions, the toolbar, the tabs, the lookup,
    /// the form fields in Index order and the grid.
    /// </summary>
    public class Window
    {
        const string Script = "function ZZFire(a,s,o){var f=document.forms[0];f.ZZEventArgs.value=a;f.ZZEventStatus.value=s;f.ZZEventOpts.value=o;f.submit();}"
            + "function RefreshData(u,m,n){ZZFire('DEFAULT',document.forms[0].ZZVIEW_STATUS_CODE.value,'');}"
            + "function ZZPage(g,p){var f=document.forms[0];f[g+'_PAGE'].value=p;ZZFire('',f.ZZVIEW_STATUS_CODE.value,'');}";
        WebPanels _Panels = new WebPanels();
        WebLookup _Lookup;
        readonly List<XForm> _Forms = new List<XForm>();
        readonly List<WebCellsPanel> _WxfPanels = new List<WebCellsPanel>();
        WebBTNS _ToolBar = new WebBTNS();
        string _Path = "";

        public StreamContext Trans { get; set; }
        public string ZZLiveBlock { get; set; }
        public string LOGON_LANG { get; set; }
        public string DbName { get; set; }
        public string VIEW_STATUS_CODE { get; set; }
        public string VIEW_STAGEU_CODE { get; set; }
        public XStatus WindowsStatus { get; set; }
        public string UID_CODE { get; set; }
        public string Template { get; set; }
        public List<LogisticException> Exceptions { get; set; }

        public void AddPanels(WebPanels objPanels) { _Panels = objPanels; }
        public void AddLookUp(WebLookup objLookup) { _Lookup = objLookup; }
        public void AddWebForm(XForm objForm) { _Forms.Add(objForm); }
        public void AddWxfPanel(WebCellsPanel objPanel) { _WxfPanels.Add(objPanel); }
        public void AddToolBar(WebBTNS objBTNS) { _ToolBar = objBTNS; }

        /// <summary>The posted value, else the query string's; null when the request has neither.</summary>
        internal static string Posted(HttpContext objHttpContext, string cName)
        {
            return objHttpContext.Request.Form[cName] ?? objHttpContext.Request.QueryString[cName];
        }

        internal static string Attr(string cName, string cValue)
        {
            return " " + cName + "=\"" + HttpUtility.HtmlAttributeEncode(cValue ?? "") + "\"";
        }

        internal static string Fire(string cArgs, string cStatus, string cOpts)
        {
            return "ZZFire('" + HttpUtility.JavaScriptStringEncode(cArgs) + "','" + HttpUtility.JavaScriptStringEncode(cStatus)
                + "','" + HttpUtility.JavaScriptStringEncode(cOpts) + "')";
        }

        public void OnInit(HttpContext objHttpContext)
        {
            _Path = objHttpContext.Request.Path;
            // New (DEFAULT asking for ADDNEW from another view status) starts an empty line: only the
            // fields its options name keep their posted values.
            string[] aKept = Posted(objHttpContext, "ZZEventArgs") == "DEFAULT" && Posted(objHttpContext, "ZZEventStatus") == "ADDNEW"
                && Posted(objHttpContext, "ZZVIEW_STATUS_CODE") != "ADDNEW" ? (Posted(objHttpContext, "ZZEventOpts") ?? "").Split(';') : null;
            foreach (AComponent c in _Forms.SelectMany(f => f.Objects).Where(c => c.Posted && (aKept == null || aKept.Contains(c.Name))))
            {
                string cValue = Posted(objHttpContext, c.Name);
                if (cValue != null) c.Text = cValue;
                else if (c is WebCheckBox && Posted(objHttpContext, "IsPostBack") != null) c.Text = "";
            }
            if (_Lookup != null)
            {
                _Lookup.Text = Posted(objHttpContext, _Lookup.Name) ?? _Lookup.Text;
                if (_Lookup.XWebOption != null) _Lookup.XWebOption.Text = Posted(objHttpContext, _Lookup.XWebOption.Name) ?? _Lookup.XWebOption.Text;
            }
            foreach (string cKey in objHttpContext.Request.Form.AllKeys.Concat(objHttpContext.Request.QueryString.AllKeys))
                if (cKey != null && cKey.StartsWith("ZZPanel:") && !_Panels.Values.ContainsKey(cKey.Substring(8)))
                    _Panels.Values[cKey.Substring(8)] = Posted(objHttpContext, cKey);
        }

        public void Render(HtmlTextWriter objTextWriter)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>" + HttpUtility.HtmlEncode(UID_CODE) + "</title>"
                + "<style>.pointer{background:#ffd}.compulsory{font-weight:bold}.exceptions{color:#b00}</style><script>" + Script + "</script></head><body>");
            sb.Append("<form method=\"post\"" + Attr("action", _Path) + ">");
            if (WindowsStatus != null)
                foreach (KeyValuePair<string, string> v in WindowsStatus.Values)
                {
                    string cValue = XStatus.EventNames.Contains(v.Key) ? "" : v.Key == "IsPostBack" ? "1" : v.Value;
                    sb.Append("<input type=\"hidden\"" + Attr("name", v.Key) + Attr("value", cValue) + ">");
                }
            foreach (KeyValuePair<string, string> v in _Panels.Values)
                sb.Append("<input type=\"hidden\"" + Attr("name", "ZZPanel:" + v.Key) + Attr("value", v.Value) + ">");

            if (Exceptions != null && Exceptions.Count > 0)
            {
                sb.Append("<ul class=\"exceptions\">");
                foreach (LogisticException ex in Exceptions)
                    sb.Append("<li>" + HttpUtility.HtmlEncode(ex.Name + ": " + ex.Logistic + (ex.Refx != "" ? " (" + ex.Refx + ")" : "")) + "</li>");
                sb.Append("</ul>");
            }

            sb.Append("<div class=\"toolbar\">");
            // A button that names view statuses shows only in those (Save New in ADDNEW, Save in UPDATE).
            foreach (string[] b in _ToolBar.Buttons.Where(b => b[5] == "" || b[5].Split(';').Contains(VIEW_STATUS_CODE ?? "")))
                sb.Append("<button type=\"button\"" + Attr("name", "Btn_" + b[0]) + Attr("onclick", Fire(b[2], b[3], b[4])) + ">" + HttpUtility.HtmlEncode(b[1]) + "</button> ");
            sb.Append("</div><div class=\"tabs\">");
            foreach (KeyValuePair<string, string> t in _Panels.Tabs)
                sb.Append(t.Key == UID_CODE
                    ? "<button type=\"button\"" + Attr("onclick", Fire("RETRIEVE:ACTIVETAB", "VIEW", "")) + "><b>" + HttpUtility.HtmlEncode(t.Value) + "</b></button> "
                    : "<span>" + HttpUtility.HtmlEncode(t.Value) + "</span> ");
            sb.Append("</div>");

            if (_Lookup != null)
                sb.Append("<div class=\"lookup\">" + (_Lookup.XWebOption != null ? _Lookup.XWebOption.Html() : "")
                    + "<input type=\"text\"" + Attr("name", _Lookup.Name) + Attr("value", _Lookup.Text) + ">"
                    + "<button type=\"button\" name=\"Btn_LOOKUP\"" + Attr("onclick", Fire("RETRIEVE:LOOKUP", "VIEW", "")) + ">?</button></div>");

            foreach (XForm f in _Forms)
            {
                sb.Append(Fields(f.Objects.OrderBy(c => c.Index).ToList(), true));
                if (f.AuthObjects.Count > 0) sb.Append(Fields(f.AuthObjects, false));
            }
            foreach (WebCellsPanel p in _WxfPanels.Where(p => p.IsRender)) sb.Append(p.Html());
            sb.Append("</form></body></html>");
            objTextWriter.Write(sb.ToString());
        }

        string Fields(List<AComponent> aObjects, bool bForm)
        {
            StringBuilder sb = new StringBuilder(bForm ? "<table class=\"form\"><tr>" : "<table class=\"security\"><tr>");
            bool bFirst = true;
            foreach (AComponent c in aObjects)
            {
                if (c.Hidden || c is WebHideBox)
                {
                    sb.Append("<td style=\"display:none\"><input type=\"hidden\"" + Attr("name", c.Name) + Attr("value", c.Text) + "></td>");
                    continue;
                }
                if (c.NEW_LINE && !bFirst) sb.Append("</tr><tr>");
                bFirst = false;
                sb.Append("<td" + (c.Compulsory ? " class=\"compulsory\"" : "") + ">" + HttpUtility.HtmlEncode(c.Caption) + (c.Compulsory ? " *" : "") + "</td>");
                sb.Append("<td" + (c.COLSPAN > 1 ? Attr("colspan", c.COLSPAN.ToString()) : "") + ">" + c.Html(c.Editable(VIEW_STATUS_CODE), Trans) + "</td>");
            }
            return sb.Append("</tr></table>").ToString();
        }
    }
}
