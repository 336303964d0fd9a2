/*
 * Declares the error hidden field and the main container div for the markup, but its load handler
 * is empty, so no server code in this class reads or writes them.
 */
using System;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.Session;
using NorriVo.Core.Entidades;
using Solnotra.NorriVo.AppCode;

namespace Solnotra.NorriVo.Empleado.Principal
{
    public class Empleado_Principal_RestorePassword : System.Web.UI.Page
    {
        protected HiddenField hdMensajeError;
        protected System.Web.UI.HtmlControls.HtmlGenericControl divContenedorPrincipal1;

        protected void Page_Load(object sender, EventArgs e)
        {
          
        }


    }
}
