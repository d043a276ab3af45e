/*
 * Reads and writes per-user string values in the current request's ASP.NET session rather than in
 * browser cookies; the paging control keeps its page numbers here.
 */
using System.Web;
using System.Web.SessionState;

namespace MiteTo
{
    /// <summary>
    /// 每个用户各自的值，保存在 Session 中
    /// </summary>
    public class clsCookie
    {
        public HttpSessionState CkeSession
        {
            get { return HttpContext.Current.Session; }
        }

        public void AddCkeSession(string name, string value)
        {
            HttpContext.Current.Session[name] = value;
        }
    }
}
