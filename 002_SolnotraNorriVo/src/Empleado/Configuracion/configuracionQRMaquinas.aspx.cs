/*
 * Page shell for the machine QR configuration: each load clears hdMensajeError, checks the session
 * on the first request and writes any exception into the hidden field as "Error,<message>".
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using Solnotra.NorriVo.AppCode;
using NorriVo.Core.Session;
using NorriVo.Core.Entidades;

namespace Solnotra.NorriVo.Empleado.Configuracion
{
    public partial class Empleado_Configuracion_configuracionQRMaquinas : System.Web.UI.Page
    {
        protected global::System.Web.UI.WebControls.HiddenField hdMensajeError;

        protected void Page_PreInit(Object sender, EventArgs e)
        {

        }
        protected void Page_Load(object sender, EventArgs e)
        {

            try
            {
                // The field is cleared first because a hidden field's value comes back on
                // postback, so an old error would otherwise show again.
                hdMensajeError.Value = "";
                ObjSession sesion = new ObjSession();
                sesion = (ObjSession)Session["Empleado"];

                if (!IsPostBack)
                {
                    if (!RegistrarSesion.ValidarSiHaySesion()) return;
                }
            }
            catch (Exception ex)
            {
                hdMensajeError.Value = "Error," + ex.Message;
            }
        }
    }
}
