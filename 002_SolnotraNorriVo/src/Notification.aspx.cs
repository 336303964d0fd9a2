/*
 * Page whose load handler does nothing; it has no server logic.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

public partial class Admin_Notification : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }
}
