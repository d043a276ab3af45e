/*
 * Builds a three-level TreeView of product categories from one query and hands the picked
 * category's Uid back to the window that opened this page. Rows are read in ServerSort order, and
 * each row's depth is taken from the number of underscore-separated parts in its ServerSort value.
 * Choosing a node writes its Uid to window.returnValue and closes the window.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using mttShopBL;
using MiteTo;
public partial class admin_Product_ShowProClass : conn
{
    clsCookie cookie = new clsCookie();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            ShowList();

        }
    }
    /// <summary>
    /// 显示商品类别
    /// </summary>
    protected void ShowList()
    {
        ProClassTv.Nodes.Clear();
        int i;
        // Only categories whose backs list contains ",1," are read, in ServerSort order.
        DataTable dypro = BLproClass.getDtb("GetClassOneIdTn", "WHERE charindex(',1,',backs)>0 order by ServerSort", "oneTitle,Uid,ServerSort"); //根取商品类别
        if (dypro == null)
            return;
        // Node1 and Node2 always hold the most recent first- and second-level nodes, so each
        // deeper row is attached to the nearest preceding parent. This relies on ServerSort
        // placing children right after their parent. A second-level row read before any
        // first-level row goes under a node that is never added to the tree.
        TreeNode Node1 = new TreeNode();
        TreeNode Node2 = new TreeNode();
        TreeNode Node3 = new TreeNode();
        if (dypro.Rows.Count > 0)
        {
            for (i = 0; i < dypro.Rows.Count; i++)
            {
                string strLb = dypro.Rows[i]["ServerSort"].ToString();
                // For example, "3_7" splits into 2 parts, giving depth 2. Any value with 3 or more
                // parts is treated as third level and added under Node2.
                int depth = strLb.Split('_').Length;
                if (depth == 1)
                {
                    Node1 = new TreeNode();
                    Node1.Text = dypro.Rows[i]["oneTitle"].ToString();
                    Node1.Value = dypro.Rows[i]["Uid"].ToString();
                    Node1.Expanded = false;
                    ProClassTv.Nodes.Add(Node1);

                }
                else if (depth == 2)
                {
                    Node2 = new TreeNode();
                    Node2.Text = dypro.Rows[i]["oneTitle"].ToString();
                    Node2.Value = dypro.Rows[i]["Uid"].ToString();
                    Node2.Expanded = false;
                    Node1.ChildNodes.Add(Node2);

                }
                else
                {
                    Node3 = new TreeNode();
                    Node3.Text = dypro.Rows[i]["oneTitle"].ToString();
                    Node3.Value = dypro.Rows[i]["Uid"].ToString();
                    Node3.Expanded = false;
                    Node2.ChildNodes.Add(Node3);

                }
            }

        }
    }
    protected void ProClassTv_SelectedNodeChanged(object sender, EventArgs e)
    {
       // The node's Value (its Uid) is placed inside single quotes in the script sent to the
       // browser.
       clsJavaScript.ResponseScript("window.returnValue='"+ ProClassTv.SelectedNode.Value +"';window.close();");
    }
}
