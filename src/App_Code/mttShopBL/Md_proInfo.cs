/*
 * Field values for proInfo rows, kept in MdBase.Values under their own names for BLproInfo Insert
 * and Update, so a partial update that sets only Status and upTime leaves every other column as it
 * was.
 */
namespace mttShopBL
{
    public class Md_proInfo : MdBase
    {
        /// <summary>
        /// show is a string here but a bool in Md_proFileShow; each writes to its own table's
        /// column.
        /// </summary>
        public string show { set { Values["show"] = value; } }
        public bool Status { set { Values["Status"] = value; } }
        /// <summary>
        /// addTime and upTime are written as the text given; nothing here formats or checks them.
        /// </summary>
        public string addTime { set { Values["addTime"] = value; } }
        public string upTime { set { Values["upTime"] = value; } }
        public bool IsPro { set { Values["IsPro"] = value; } }
        public int sort { set { Values["sort"] = value; } }
        public bool IsDelete { set { Values["IsDelete"] = value; } }
        public string OpUserName { set { Values["OpUserName"] = value; } }
        public int OpUserId { set { Values["OpUserId"] = value; } }
        public string spare1 { set { Values["spare1"] = value; } }
        public string spare2 { set { Values["spare2"] = value; } }
        public string spare3 { set { Values["spare3"] = value; } }
        public string spare4 { set { Values["spare4"] = value; } }
        public string spare5 { set { Values["spare5"] = value; } }
        public bool IsGroup { set { Values["IsGroup"] = value; } }
        /// <summary>
        /// Hits is written only when assigned, so an update that leaves it unset keeps the stored
        /// count.
        /// </summary>
        public int Hits { set { Values["Hits"] = value; } }
        public string NO { set { Values["NO"] = value; } }
        public string proNo { set { Values["proNo"] = value; } }
        public string unit { set { Values["unit"] = value; } }
        public int surplus { set { Values["surplus"] = value; } }
        public int proPay { set { Values["proPay"] = value; } }
        public string norms { set { Values["norms"] = value; } }
        public string BrandAtt { set { Values["BrandAtt"] = value; } }
        /// <summary>
        /// Only oldPrice can be read back; reading it before it is set throws KeyNotFoundException,
        /// and the cast works because the setter stores a double.
        /// </summary>
        public double oldPrice { get { return (double)Values["oldPrice"]; } set { Values["oldPrice"] = value; } }
        public double Integral { set { Values["Integral"] = value; } }
        public double VipPrice { set { Values["VipPrice"] = value; } }
        public double NowPrice { set { Values["NowPrice"] = value; } }
        public string proContent { set { Values["proContent"] = value; } }
        public string SimpContent { set { Values["SimpContent"] = value; } }
        public int oneId { set { Values["oneId"] = value; } }
        public string proTitle { set { Values["proTitle"] = value; } }
        public string subTitle { set { Values["subTitle"] = value; } }
        public string proImg { set { Values["proImg"] = value; } }
        public string proImgs { set { Values["proImgs"] = value; } }
        public string GroupId { set { Values["GroupId"] = value; } }
    }
}
