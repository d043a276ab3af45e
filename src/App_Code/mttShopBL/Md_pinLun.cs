/*
 * Records isRead and isSHow for updates of pinLun rows.
 */
namespace mttShopBL
{
    public class Md_pinLun : MdBase
    {
        public bool isRead { set { Values["isRead"] = value; } }
        public bool isSHow { set { Values["isSHow"] = value; } }
    }
}
