/*
 * Page code-behind whose Page_Load is empty, so only the markup renders.
 */
using System;
using System.Web.UI;


namespace Solnotra.NorriVo.Cliente
{
    public partial class Cliente_TestPay : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }
    }


}
