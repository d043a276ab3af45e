/*
 * Each setter records its value under the matching Brand column name, so assigning a property
 * twice keeps only the last value.
 */
namespace mttShopBL
{
    public class Md_Brand : MdBase
    {
        public int attType { set { Values["attType"] = value; } }
        public string BName { set { Values["BName"] = value; } }
        public string Bvalue { set { Values["Bvalue"] = value; } }
        public bool isShow { set { Values["isShow"] = value; } }
        public int ProId { set { Values["ProId"] = value; } }
        public string addTime { set { Values["addTime"] = value; } }
    }
}
