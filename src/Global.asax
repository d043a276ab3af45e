<%@ Application Language="C#" %>
<%@ Import Namespace="System.IO" %>
<script runat="server">
    // IIS 不区分网址大小写：网址找不到文件时，改写到忽略大小写后相同的文件
    void Application_BeginRequest(object sender, EventArgs e)
    {
        if (File.Exists(Request.PhysicalPath) || Directory.Exists(Request.PhysicalPath))
            return;
        string dir = Request.PhysicalApplicationPath;
        string url = Request.ApplicationPath.TrimEnd('/');
        foreach (string part in Request.AppRelativeCurrentExecutionFilePath.Substring(2).Split('/'))
        {
            string found = null;
            if (Directory.Exists(dir))
            {
                foreach (string entry in Directory.GetFileSystemEntries(dir))
                {
                    if (string.Equals(Path.GetFileName(entry), part, StringComparison.OrdinalIgnoreCase))
                        found = entry;
                }
            }
            if (found == null)
                return;
            dir = found;
            url += "/" + Path.GetFileName(found);
        }
        Context.RewritePath(url, Request.PathInfo, Request.Url.Query.TrimStart('?'));
    }
</script>
