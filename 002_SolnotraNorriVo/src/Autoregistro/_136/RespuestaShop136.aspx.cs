/*
 * Web Forms page whose Page_Load is empty, adding no server-side behavior.
 */
using System;

namespace Solnotra.NorriVo.Autoregistro._136
{

    public class RespuestaShop136 : System.Web.UI.Page
    {

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
