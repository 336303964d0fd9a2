/*
 * Builds a list of reservation codes, typed or scanned into TextBox_Lector, and shows them in
 * GridView_Lector. Validating marks each code through ReservasBll.UpdateEstadoLector and reports
 * the ones that fail. The list is kept in Session["Codigos"], so it persists across postbacks, and
 * a fresh GET clears it. Client script can trigger the add, validate and reset actions by posting
 * a handler name as the event target, which Page_Load dispatches.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using NorriVo.Core.BLL;
using Solnotra.NorriVo.AppCode;
using System.Collections.Generic;

namespace Solnotra.NorriVo.Empleado.Reservas
{
    public partial class Empleado_LectorReservas : System.Web.UI.Page
    {

        /// <summary>
        /// Código de reservas, permite almacenar la lista de códigos
        /// mediante la sesión
        /// </summary>
        public List<global::NorriVo.Core.Helpers.eLectorReseva> Codigos
        {
            // Holds the list of codes in session so it survives postbacks; a null value is
            // replaced by the getter with a new list.
            set
            {

                Session["Codigos"] = value;
                
            }
            get
            {

                if (Session["Codigos"] == null)
                {

                    List<global::NorriVo.Core.Helpers.eLectorReseva> p = new List<global::NorriVo.Core.Helpers.eLectorReseva>();
                    Session["Codigos"] = p;


                }

                return (List<global::NorriVo.Core.Helpers.eLectorReseva>)Session["Codigos"];
            }
        }

        #region Eventos de la página
        protected void Page_PreInit(Object sender, EventArgs e)
        {

        }

        protected void Page_Load(object sender, EventArgs e)
        {

            global::NorriVo.Core.Session.ObjSession User = new global::NorriVo.Core.Session.ObjSession();
            Funciones objFuncion = new Funciones();

            if (!RegistrarSesion.ValidarSiHaySesion())
                return;
            lblMensaje.Text = "";
            User = (global::NorriVo.Core.Session.ObjSession)Session["Empleado"];

            // Registering a postback reference makes the page emit the __doPostBack script and
            // hidden fields that the client script relies on.
            ClientScript.GetPostBackEventReference(this, string.Empty);

            // Page.postEventSourceID names the __EVENTTARGET hidden field, which is matched
            // against these literal handler names. They run inside Page_Load, before any regular
            // control event.
            if (Request.Form[postEventSourceID] == "btn_Reiniciar_Click")
            {
                btn_Reiniciar_Click(this, new EventArgs());
            }

            if (Request.Form[postEventSourceID] == "btn_Validar_Click")
            {
                btn_Validar_Click(this, new EventArgs());
            }

            if (Request.Form[postEventSourceID] == "Button_Agregar_Click")
            {
                Button_Agregar_Click(this, new EventArgs());

            }

            // Setting null makes the Codigos getter create a new empty list on its next read.
            if (!IsPostBack)
                Codigos = null;
        }


        #endregion
      

        /// <summary>
        /// Validation errors thrown by agregarAlLog are shown as error messages.
        /// </summary>
        protected void Button_Agregar_Click(object sender, EventArgs e)
        {
            Funciones objFuncion = new Funciones();
            try
            {
                agregarAlLog();
            }
            catch (Exception ex)
            {
                lblMensaje.Text = objFuncion.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        protected void btnBorrar_Click(object sender, EventArgs e)
        {
            Funciones objFuncion = new Funciones();
            try
            {
                // The delete link carries the code in CommandArgument. A code no longer in the
                // list only redraws the grid.
                LinkButton bt = (LinkButton)sender;
                string codigo = bt.CommandArgument;

                global::NorriVo.Core.Helpers.eLectorReseva grm = new global::NorriVo.Core.Helpers.eLectorReseva();


                grm = Codigos.Find(p => p.codigo == codigo);

                if (grm != null)
                {
                    Codigos.Remove(grm);
                }

                FillGrid();
            }
            catch (Exception ex)
            {
                lblMensaje.Text = objFuncion.Mostrar_Mensaje(ex.Message, 2);
            }
        }

        // Permite llenar el gridview
        private void FillGrid()
        {

            // The container around the grid is hidden while the list is empty.
            if (Codigos.Count == 0)
            {
                bornones.Visible = false;
                bornones.Visible = false;
            }
            else
            {
                bornones.Visible = true;
                bornones.Visible = true;
            }

            GridView_Lector.DataSource = Codigos;
            GridView_Lector.DataBind();

        }

        /// <summary>
        /// Sends every code shown in the grid to UpdateEstadoLector for the employee's gym and
        /// collects the codes it rejects.
        /// </summary>
        protected void btn_Validar_Click(object sender, EventArgs e)
        {
            //Variables session
            global::NorriVo.Core.Session.ObjSession User = new global::NorriVo.Core.Session.ObjSession();
            User = (global::NorriVo.Core.Session.ObjSession)Session["Empleado"];
            Funciones objFuncion = new Funciones();
            try
            {

                List<String> _errorCodigos = new List<String>();

                foreach (GridViewRow row in GridView_Lector.Rows)
                {
                    ReservasBll objbll = new ReservasBll();


                    // The code is read from the grid's second cell. A value Convert.ToInt64 cannot
                    // parse throws and stops the loop, leaving earlier rows already updated.
                    if (objbll.UpdateEstadoLector(Convert.ToInt64(row.Cells[1].Text), User.cdgimnasio) == false)
                        _errorCodigos.Add(row.Cells[1].Text);


                }

                string _errorCodigos_String = "";


                foreach (String _errorCodigo in _errorCodigos)
                {

                    // Each rejected code gets its own line. For example, codes 15 and 22 failing
                    // produce two "<br/>" lines.
                    _errorCodigos_String += "<br/> " + _errorCodigo + " Ya se encuentra asistida o anulada, por favor verifique";
                }

                // Both branches clear the list and the grid, so rejected codes must be entered
                // again.
                if (_errorCodigos_String != "")
                {
                    lblMensaje.Text = objFuncion.Mostrar_Mensaje("No se actualizó el estado de las siguientes reservas: " + _errorCodigos_String, 2);
                    Codigos = new List<global::NorriVo.Core.Helpers.eLectorReseva>();
                    TextBox_Lector.Text = "";
                    FillGrid();
                    global::NorriVo.Core.Helpers.eLectorReseva _objClaseCodigos = new global::NorriVo.Core.Helpers.eLectorReseva();
                }
                else
                {
                    lblMensaje.Text = objFuncion.Mostrar_Mensaje("Se actualizaron las reservas con exito", 1);
                    Codigos = new List<global::NorriVo.Core.Helpers.eLectorReseva>();
                    TextBox_Lector.Text = "";
                    FillGrid();
                }
            }
            catch (Exception ex)
            {
                lblMensaje.Text = objFuncion.Mostrar_Mensaje(ex.Message, 2);
            }
        }
        /// <summary>
        /// Empties the list, the input box and the grid.
        /// </summary>
        protected void btn_Reiniciar_Click(object sender, EventArgs e)
        {
            Codigos = new List<global::NorriVo.Core.Helpers.eLectorReseva>();
            TextBox_Lector.Text = "";
            FillGrid();
        }

        /// <summary>
        /// Permite adicionar un código a la lista, siempre y cuando el
        /// código no se encuentre ya en la lista
        /// </summary>
        private void agregarAlLog()
        {
            Funciones objFuncion = new Funciones();
            // Empty input and non-numeric input are rejected by throwing, and the caller shows the
            // message.
            if (String.IsNullOrEmpty(TextBox_Lector.Text))
            {
                TextBox_Lector.Focus();
                throw new Exception("Por favor digíte o lea un código.");
            }

            if (objFuncion.IsNumeric(TextBox_Lector.Text) == false)
            {
                TextBox_Lector.Focus();
                TextBox_Lector.Text = String.Empty;
                throw new Exception("Solo se permten números.");
            }

            global::NorriVo.Core.Helpers.eLectorReseva _objClaseCodigos = new global::NorriVo.Core.Helpers.eLectorReseva();
            global::NorriVo.Core.Helpers.eLectorReseva _objClaseCodigosEliminar = new global::NorriVo.Core.Helpers.eLectorReseva();

            _objClaseCodigos.codigo = TextBox_Lector.Text;

            // A code already in the list is removed and then re-added at the end. Scanning 5, 8
            // and then 5 again gives 8, 5 rather than a duplicate.
            _objClaseCodigosEliminar = Codigos.Find(p => p.codigo == TextBox_Lector.Text);
            if (_objClaseCodigosEliminar != null)
                Codigos.Remove(_objClaseCodigosEliminar);


            Codigos.Add(_objClaseCodigos);
            FillGrid();
            // The box is cleared and refocused so the next code can be read straight away.
            TextBox_Lector.Text = "";
            lblMensaje.Text = "";
            TextBox_Lector.Focus();


        }



    }
}
