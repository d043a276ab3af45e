/*
 * Setters record UserPrice column values; unassigned columns are left out of inserts.
 */
namespace mttShopBL
{
    public class Md_UserPrice : MdBase
    {
        public int BTId { set { Values["BTId"] = value; } }
        public double Price { set { Values["Price"] = value; } }
        public int ProId { set { Values["ProId"] = value; } }
    }
}
