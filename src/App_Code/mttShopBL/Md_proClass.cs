/*
 * Field values for proClass rows; each setter stores its value under its own name, which is the
 * column BLproClass Insert or Update writes.
 */
namespace mttShopBL
{
    public class Md_proClass : MdBase
    {
        public string oneTitle { set { Values["oneTitle"] = value; } }
        public string oneImg { set { Values["oneImg"] = value; } }
        public string SimpContent { set { Values["SimpContent"] = value; } }
        public string one_keys { set { Values["one_keys"] = value; } }
        public string one_miaos { set { Values["one_miaos"] = value; } }
        public string FieldName { set { Values["FieldName"] = value; } }
        public string tempName { set { Values["tempName"] = value; } }
        public bool IsPros { set { Values["IsPros"] = value; } }
        public int sort { set { Values["sort"] = value; } }
        public string showType { set { Values["showType"] = value; } }
        public int BackId { set { Values["BackId"] = value; } }
        /// <summary>
        /// clsDropList.dtbProClass matches Backs by searching for ',rootId,', so each id must sit
        /// between commas for the class to be found.
        /// </summary>
        public string Backs { set { Values["Backs"] = value; } }
        public string ServerSort { set { Values["ServerSort"] = value; } }
    }
}
