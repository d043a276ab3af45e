/*
 * Static, stateless helpers: strip script blocks and on-event attributes from submitted HTML,
 * stamp the current time, count rows via DbHelper.Query, and hex-encode an MD5 of text.
 */
using System;
using System.Data;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using mttShopBL;

namespace MiteTo
{
    public static class clsCommon
    {
        /// <summary>
        /// 去掉提交的 HTML 中的 script 元素和 on…= 事件属性
        /// </summary>
        public static string FilterHTML(string text)
        {
            string old;
            // Loops until a pass changes nothing, so fragments that join into a new script tag or
            // handler after a removal are stripped too.
            do
            {
                old = text;
                // An unclosed script tag is removed through to the end of the text.
                text = Regex.Replace(text, @"<script[\s\S]*?(</script\s*>|$)", "", RegexOptions.IgnoreCase);
                text = Regex.Replace(text, @"(<[^>]*?)([\s/]+|(?<=[""']))on\w+\s*=\s*(""[^""]*""|'[^']*'|[^\s>]*)", "$1", RegexOptions.IgnoreCase);
            }
            while (text != old);
            return text;
        }

        public static string strDate()
        {
            return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
        }

        /// <summary>
        /// 记录数
        /// </summary>
        public static string CountTable(string tn, string table, string strWhere, string field)
        {
            DataTable dt = DbHelper.Query(tn, "SELECT count(" + field + ") FROM " + table + " " + strWhere, null);
            // A null result yields "0"; otherwise the first cell of the first row is returned.
            if (dt == null)
                return "0";
            return dt.Rows[0][0].ToString();
        }

        public static string strMd5Admin(string text)
        {
            byte[] hash = MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(text));
            return BitConverter.ToString(hash).Replace("-", "").ToLower();
        }
    }
}
