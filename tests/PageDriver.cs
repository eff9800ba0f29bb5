/*
 * Runs UID02814BUI in-process and replays its HTML as a browser would. Open puts URL-encoded
 * fields on the query string of a new HttpContext and sets it as HttpContext.Current. It then
 * calls OnInit, Process and Render in that order, clears the context, and returns the markup. Form
 * scrapes what a browser would post, and Post and Click resend it with ZZEventArgs, ZZEventStatus
 * and ZZEventOpts set. Value, Editable and GridKeys inspect single fields and grid rows. Every
 * pattern expects double-quoted attributes preceded by a space, so markup written otherwise goes
 * unseen.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using Ixlelin.UserPanel;

/// <summary>Runs the page as the web host does, and posts its form back as a browser would.</summary>
static class PageDriver
{
    public static string Open(Dictionary<string, string> aFields)
    {
        // Even a post travels on the query string; XRequest reads the posted value first and then
        // the query string's, so the page gets it either way.
        string cQuery = string.Join("&", aFields.Select(f => HttpUtility.UrlEncode(f.Key) + "=" + HttpUtility.UrlEncode(f.Value)));
        StringWriter objOutput = new StringWriter();
        HttpContext.Current = new HttpContext(new HttpRequest("UID02814B.ashx", "http://localhost/UID02814B.ashx", cQuery), new HttpResponse(objOutput));
        UID02814BUI objAction = new UID02814BUI();
        objAction.OnInit(HttpContext.Current);
        objAction.Process();
        objAction.Render(new HtmlTextWriter(objOutput));
        // Clearing the context keeps a later call from seeing this request; XRequest then gives
        // "".
        HttpContext.Current = null;
        return objOutput.ToString();
    }

    /// <summary>Enters the tab of a document's lines, signed in through a live block.</summary>
    public static string Enter(string cLiveBlock, string cUDT_NO)
    {
        // ZZPanel:UID02814A:XUDT_NO carries the document number, and RETRIEVE:ACTIVETAB is the
        // event posted on entering the tab.
        return Open(new Dictionary<string, string> { { "ZZLiveBlock", cLiveBlock }, { "ZZPanel:UID02814A:XUDT_NO", cUDT_NO }, { "ZZEventArgs", "RETRIEVE:ACTIVETAB" } });
    }

    /// <summary>The values the page's form posts: inputs, text areas and the chosen options.</summary>
    public static Dictionary<string, string> Form(string cHtml)
    {
        Dictionary<string, string> aFields = new Dictionary<string, string>();
        foreach (Match m in Regex.Matches(cHtml, "<input [^>]*>"))
        {
            string cName = Attr(m.Value, "name");
            // Unnamed, disabled and unchecked checkbox inputs are skipped. Any other input posts
            // its value, or "" when it has none, and a later input with the same name overwrites
            // an earlier one.
            if (cName == null || m.Value.Contains(" disabled") || (m.Value.Contains("checkbox") && !m.Value.Contains(" checked"))) continue;
            aFields[cName] = Attr(m.Value, "value") ?? "";
        }
        // A text area is matched only when name is its first attribute and its text holds no '<';
        // both name and text are HTML-decoded.
        foreach (Match m in Regex.Matches(cHtml, "<textarea name=\"([^\"]*)\"[^>]*>([^<]*)</textarea>"))
            aFields[HttpUtility.HtmlDecode(m.Groups[1].Value)] = HttpUtility.HtmlDecode(m.Groups[2].Value);
        foreach (Match m in Regex.Matches(cHtml, "<select name=\"([^\"]*)\">(.*?)</select>"))
            aFields[HttpUtility.HtmlDecode(m.Groups[1].Value)] = Attr(Regex.Match(m.Groups[2].Value, "<option[^>]* selected>|<option[^>]*>").Value, "value");
        return aFields;
    }

    /// <summary>Clicks a button: the event, the status it asks for and its options, with fields changed first.</summary>
    public static string Post(string cHtml, string cArgs, string cStatus, string cOpts = "", Dictionary<string, string> aChanges = null)
    {
        Dictionary<string, string> aFields = Form(cHtml);
        // Changes overwrite scraped values. The three event fields are set last, so they win over
        // any hidden input of the same name.
        foreach (KeyValuePair<string, string> c in aChanges ?? new Dictionary<string, string>()) aFields[c.Key] = c.Value;
        aFields["ZZEventArgs"] = cArgs;
        aFields["ZZEventStatus"] = cStatus;
        aFields["ZZEventOpts"] = cOpts;
        return Open(aFields);
    }

    /// <summary>Clicks a toolbar button: what its script posts, with fields changed first.</summary>
    public static string Click(string cHtml, string cButton, Dictionary<string, string> aChanges = null)
    {
        string cTag = Regex.Match(cHtml, "<button [^>]*name=\"Btn_" + cButton + "\"[^>]*>").Value;
        // The onclick must be exactly ZZFire('args','status','opts'), and its three quoted parts
        // become the event, the status and the options.
        Match m = Regex.Match(Attr(cTag, "onclick") ?? "", "^ZZFire\\('([^']*)','([^']*)','([^']*)'\\)$");
        // Throwing makes a test that clicks a missing button fail here rather than post a form
        // with no event.
        if (!m.Success) throw new System.InvalidOperationException("no button " + cButton);
        return Post(cHtml, m.Groups[1].Value, m.Groups[2].Value, m.Groups[3].Value, aChanges);
    }

    public static string Attr(string cTag, string cName)
    {
        // The leading space keeps " value=" from matching inside another attribute such as
        // data-value. The first match wins, and the result is HTML-decoded, or null when the
        // attribute is absent.
        Match m = Regex.Match(cTag, " " + cName + "=\"([^\"]*)\"");
        return m.Success ? HttpUtility.HtmlDecode(m.Groups[1].Value) : null;
    }

    public static string Value(string cHtml, string cName)
    {
        string v;
        // Null rather than "" when the form would not post the field, so tests can tell an absent
        // field from an empty one.
        return Form(cHtml).TryGetValue(cName, out v) ? v : null;
    }

    public static bool Editable(string cHtml, string cName)
    {
        Match m = Regex.Match(cHtml, "<(input|textarea)[^>]* name=\"" + Regex.Escape(cName) + "\"[^>]*>");
        // Editable means only not readonly and not hidden; a disabled field still counts.
        return m.Success && !m.Value.Contains(" readonly") && !m.Value.Contains("type=\"hidden\"");
    }

    /// <summary>The grid's rows: the key each picks, and whether it is the marked one.</summary>
    public static List<string> GridKeys(string cHtml, out string cPointer)
    {
        cPointer = null;
        List<string> aKeys = new List<string>();
        foreach (Match m in Regex.Matches(cHtml, "<tr( class=\"pointer\")? onclick=\"([^\"]*)\""))
        {
            // A row's key is the last quoted text before the closing ')' of its decoded onclick.
            string cKey = Regex.Match(HttpUtility.HtmlDecode(m.Groups[2].Value), "'([^']*)'\\)$").Groups[1].Value;
            aKeys.Add(cKey);
            // The marked row must carry class="pointer" right after <tr. cPointer keeps the last
            // such row, or stays null when there is none.
            if (m.Groups[1].Success) cPointer = cKey;
        }
        return aKeys;
    }
}
