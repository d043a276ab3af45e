/*
 * Emits client script into the page handling the current request: alerts, an alert followed by a
 * redirect, click confirmations, and an in-page dialog that hosts another url in an iframe. Every
 * startup script goes through ResponseScript, which needs HttpContext.Current.Handler to be a
 * Page.
 */
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace MiteTo
{
    /// <summary>
    /// 向页面输出客户端脚本
    /// </summary>
    public static class clsJavaScript
    {
        public static void ResponseScript(string js)
        {
            Page page = (Page)HttpContext.Current.Handler;
            // The script text is also the registration key, so registering the same script twice
            // in one request emits it once.
            page.ClientScript.RegisterStartupScript(typeof(clsJavaScript), js, js, true);
        }

        public static void Show(string msg)
        {
            // Single quotes are escaped because msg sits inside a single-quoted JavaScript string,
            // so it's becomes it\'s.
            ResponseScript("alert('" + msg.Replace("'", "\\'") + "');");
        }

        public static void ShowAndRedirect(string msg, string url)
        {
            ResponseScript("alert('" + msg.Replace("'", "\\'") + "');location.href='" + url + "';");
        }

        public static void ShowConfirm(WebControl control, string msg)
        {
            control.Attributes.Add("onclick", "return confirm('" + msg + "');");
        }

        /// <summary>
        /// 在本页中以对话框打开 url，把它返回的值放入元素 id 并触发其 change 事件
        /// </summary>
        public static void ShowModelessDialog(string url, string name, string features, string id)
        {
            // Turns 'dialogWidth=600px;dialogHeight=400px' into 'width:600px;height:400px'; a
            // missing key leaves its value empty.
            string size = "width:" + Regex.Match(features, "dialogWidth=([^;]+)").Groups[1].Value + ";height:" + Regex.Match(features, "dialogHeight=([^;]+)").Groups[1].Value;
            ResponseScript("(function(){var d=document.createElement('dialog');"
                + "d.innerHTML='<button type=\"button\" onclick=\"this.parentNode.close()\">关闭</button><br /><iframe name=\"" + name + "\" src=\"" + url + "\" style=\"" + size + ";border:0\"></iframe>';"
                + "document.body.appendChild(d);d.showModal();"
                + "window.dialogReturn=function(v){d.close();var e=document.getElementById('" + id + "');e.value=v;e.dispatchEvent(new Event('change'));};})();");
        }
    }
}
