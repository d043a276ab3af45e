/*
 * Write-only model that stores file display settings in Values, under keys matching the property
 * names.
 */
namespace mttShopBL
{
    public class Md_proFileShow : MdBase
    {
        public bool show { set { Values["show"] = value; } }
        public string showFile { set { Values["showFile"] = value; } }
        public int BackId { set { Values["BackId"] = value; } }
        public string fileName { set { Values["fileName"] = value; } }
    }
}
