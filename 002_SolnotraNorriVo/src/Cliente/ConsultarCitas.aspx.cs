/*
 * Lists the signed-in client's appointments in grv_Citas. Every request first confirms, through
 * Funciones.existeCliente_MSW, that the client exists in MSW for the session's MSW gym and branch.
 * When each row binds, the appointment's date and start time are combined into one moment. The
 * row's cancel button is hidden when that moment has passed or the status is CANCELADA. The cancel
 * handler reads the appointment id from the pressed button's CommandArgument. Errors from any step
 * are shown in lblMensaje at level 2.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using Solnotra.NorriVo.AppCode;

namespace Solnotra.NorriVo.Cliente
{
    public partial class ConsultarCitas : System.Web.UI.Page
    {
        protected void Page_PreInit(object sender, EventArgs e)
        {
            global::NorriVo.Core.Session.ObjSession objSession = new global::NorriVo.Core.Session.ObjSession();
            this.Theme = objSession.Seleccionar_Tema();
        }
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                //Validar Seguridad por el Rol que tenga
                if (Session["Cliente"] == null)
                {
                    Response.Redirect(this.ResolveUrl("~/Default.aspx"), false);
                    return;
                }
                global::NorriVo.Core.Session.ObjSession _objSession = new global::NorriVo.Core.Session.ObjSession();
                _objSession = (global::NorriVo.Core.Session.ObjSession)Session["Cliente"];
                Funciones objFunciones = new Funciones();
                // This check runs on postbacks too, so a client missing from MSW gets the error on
                // every request and cargarCitas is never reached.
                if (!objFunciones.existeCliente_MSW(_objSession.IdentificacionUsuario, _objSession.cdgimnasio_MSW, _objSession.IdSucursal_MSW))
                    throw new Exception("El cliente no existe en MSW, por favor contacte su gimnasio");
                if (!IsPostBack)
                {
                    cargarCitas();
                }
            }
            catch (Exception ex)
            {
                Funciones objFunciones = new Funciones();
                lblMensaje.Text = objFunciones.Mostrar_Mensaje(ex.Message,2);
            }
        }

        protected void btnCancelar_Click(object sender, EventArgs e)
        {
            global::NorriVo.Core.Session.ObjSession _objSession = new global::NorriVo.Core.Session.ObjSession();
           
            try
            {
                Button btn = new Button();
                // sender is the button in the grid row that raised the click. Convert.ToInt32
                // throws on a CommandArgument that is not a number, and the catch shows that
                // message.
                btn = (Button)sender;

                int idCita = Convert.ToInt32(btn.CommandArgument);

               
            }
            catch (Exception ex)
            {
                Funciones objFunciones = new Funciones();
                lblMensaje.Text = objFunciones.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        protected void grv_Citas_RowDataBound(object sender, GridViewRowEventArgs e)
        {
            try
            {
                if (e.Row.RowType == DataControlRowType.DataRow)
                {
                    // Cells are read by position: 1 holds the date, 2 the start time and 6 the
                    // status. Reordering the grid's columns changes what these lines parse.
                    DateTime fecheInicio= Convert.ToDateTime( e.Row.Cells[1].Text);
                    TimeSpan horaInicio=TimeSpan.Parse( e.Row.Cells[2].Text);
                    // Only the date part of the first cell is kept and the parsed time is appended
                    // to it, so a cell that carries a time of its own is overridden by the time
                    // cell. Both parses use the server's current culture.
                    DateTime fechaInicioMasHora = Convert.ToDateTime(fecheInicio.ToShortDateString() + " " + horaInicio);

                    string estadoCita = e.Row.Cells[6].Text.Trim();                                        

                    // The button stays only for appointments that are still in the future and not
                    // cancelled. An appointment starting exactly now counts as past.
                    if (fechaInicioMasHora <= DateTime.Now || estadoCita=="CANCELADA")
                    {
                        Button btnCancelar = new Button();
                        btnCancelar = (Button)e.Row.FindControl("btnCancelar");
                        btnCancelar.Visible = false;
                    }
                }
            }
            catch (Exception ex)
            {
                // The catch is inside the per-row handler, so a row that fails to parse writes its
                // message to lblMensaje while the other rows still bind.
                Funciones objFunciones = new Funciones();
                lblMensaje.Text = objFunciones.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        private void cargarCitas()
        {
            global::NorriVo.Core.Session.ObjSession _objSession = new global::NorriVo.Core.Session.ObjSession();
        }

    }
}
