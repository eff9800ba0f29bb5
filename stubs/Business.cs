// Stand-in for the maker's business base classes (Ixlelin.Framework.Business), which cannot be had.
// Only the members src/ calls.
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;

namespace Ixlelin.Framework.Business
{
    /// <summary>A string map whose missing keys read "".</summary>
    public class XData : Dictionary<string, string>
    {
        public new string this[string cKey]
        {
            get { string v; return TryGetValue(cKey, out v) ? v : ""; }
            set { base[cKey] = value; }
        }
    }

    public class XEventArgs
    {
        public XEventArgs()
        {
            UDEF_CODE = Events = STATUS_CODE = Sender = "";
            Top = 100;
            Data = new XData();
        }

        public string UDEF_CODE { get; set; }
        public string Events { get; set; }
        public string STATUS_CODE { get; set; }
        public string Sender { get; set; }
        public int Top { get; set; }
        public XData Data { get; set; }
    }

    public class BLogic
    {
        public StreamContext Trans { get; set; }
        public string ZZLiveBlock { get; set; }
        public string ZZLOGON_ID { get; set; }
    }

    /// <summary>
    /// A screen's action. Process dispatches the request's event, "EVENT" or "EVENT:CODE" in
    /// ZZEventArgs: RETRIEVE, DEFAULT, ADDNEW, UPDATE, DELETE, or any other to OnUserDef.
    /// </summary>
    public class BaseAction
    {
        public StreamContext Trans { get; set; }
        public string DbName { get; set; }
        public string ZZEventArgs { get; set; }
        public string ZZVIEW_STATUS_CODE { get; set; }

        public virtual void OnInit(HttpContext objHttpContext) { }
        public virtual void Render(HtmlTextWriter objTextWriter) { }
        public virtual void OnRetrieve(string cDefined_Code) { }
        public virtual void OnDefault() { }
        public virtual void OnAddNew() { }
        public virtual void OnUpdate() { }
        public virtual void OnDelete() { }
        public virtual void OnUserDef(string cAction_Code, string cDefined_Code) { }

        public virtual void Process()
        {
            string cArgs = ZZEventArgs ?? "";
            int i = cArgs.IndexOf(':');
            string cEvent = (i < 0 ? cArgs : cArgs.Substring(0, i)).Trim().ToUpperInvariant();
            string cCode = i < 0 ? "" : cArgs.Substring(i + 1).Trim();
            switch (cEvent)
            {
                case "": break;
                case "RETRIEVE": OnRetrieve(cCode); break;
                case "DEFAULT": OnDefault(); break;
                case "ADDNEW": OnAddNew(); break;
                case "UPDATE": OnUpdate(); break;
                case "DELETE": OnDelete(); break;
                default: OnUserDef(cEvent, cCode); break;
            }
        }
    }
}
