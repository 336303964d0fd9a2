/*
 * Code-behind whose load handler is empty, so every declared label, panel, radio button and button
 * keeps whatever state the markup gives it.
 */
using System;
using NorriVo.Core.DAL;
using Solnotra.NorriVo.AppCode;
using NorriVo.Core.BLL;
using NorriVo.Core.Session;
using NorriVo.Core.Helpers;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.Cliente.Amigos
{
    public partial class Cliente_Amigos_Materialize2 : System.Web.UI.Page
    {
        #region EVENTOS PAGE
        protected void Page_Load(object sender, EventArgs e)
        {
            
        }
        #endregion
    }
}
