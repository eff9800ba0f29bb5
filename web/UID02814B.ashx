<%@ WebHandler Language="C#" Class="UID02814BPage" %>
using System.Web;
using System.Web.UI;

// The page of screen UID02814B: each request runs the screen's action on it.
public class UID02814BPage : IHttpHandler
{
    public bool IsReusable { get { return false; } }

    public void ProcessRequest(HttpContext objHttpContext)
    {
        Ixlelin.UserPanel.UID02814BUI objAction = new Ixlelin.UserPanel.UID02814BUI();
        objAction.OnInit(objHttpContext);
        objAction.Process();
        objHttpContext.Response.ContentType = "text/html";
        objAction.Render(new HtmlTextWriter(objHttpContext.Response.Output));
    }
}
