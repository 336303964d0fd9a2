/*
 * Runs the medical survey step of client self-registration for gyms that handle medical
 * appointments. On first load it binds the gym's survey questions to grvPreguntas and fills the
 * EPS and prepaid health lists. On submit, validar checks every answer and selection.
 * guardarEncuesta then saves a survey header and one answer row per question, and may flag the
 * client as high risk. After that the client record and any typed "other" entities are saved. Each
 * step reads the logged-in client from Session["Cliente"], and exceptions end up as a message in
 * lblMensaje. On success, registration step 3 is recorded and the browser moves on to booking a
 * medical appointment.
 */
#region Namespaces

using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI.WebControls;

#endregion //Namespaces

namespace Solnotra.NorriVo.Autoregistro
{
    /// <summary>
    /// Descripcion:Encuesta que debe diligenciar el cliente para su ingreso a gimnasios que 
    ///             maneja citas medicas        
    /// </summary>
    public partial class EncuestaMedica : System.Web.UI.Page
    {
        #region Eventos

        /// <summary>
        /// Every request is guarded here: with no session client the page sends the user to login,
        /// and the id query value is passed on so the gym context is kept.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                if (Session["Cliente"] == null)
                {
                    // Passing true ends the response, so nothing below runs for a visitor without
                    // a session.
                    Response.Redirect(this.ResolveUrl("~/Cliente/Principal/IniciaSession.aspx?id=" + Request["id"]), true);
                    return;
                }
                // The new ObjSession is replaced at once by the stored instance, so all later
                // reads use the session client. The cast fails if Session["Cliente"] holds another
                // type.
                global::NorriVo.Core.Session.ObjSession objSession = new global::NorriVo.Core.Session.ObjSession();
                objSession = (global::NorriVo.Core.Session.ObjSession)Session["Cliente"];
                // The page stops here when registration is unfinished and
                // redireccionarAlPasoRegistro reports that it sent the user elsewhere. Clients who
                // have already finished registration still get the survey.
                if (!objSession.terminoRegistro(objSession.Usuario, objSession.cdgimnasio))
                    if (objSession.redireccionarAlPasoRegistro(objSession.Usuario, objSession.cdgimnasio, HttpContext.Current.Request.Url.AbsolutePath))
                        return;
                // Clears any message kept from an earlier postback before new errors are written.
                lblMensaje.Text = "";
                // Pressing Enter in a field submits through btn_Siguiente, so the same validation
                // runs as for a click.
                Page.Form.DefaultButton = btn_Siguiente.UniqueID;
                // Questions and lists are bound only on the first request. On postbacks the grid
                // rows and selected values come back from view state, and validar and
                // guardarEncuesta read them from there.
                if (!IsPostBack)
                {
                    cargarEncuesta(objSession.cdgimnasio);
                    cargarCombos(objSession.cdgimnasio);
                }
            }
            catch (Exception p)
            {
                // Errors from the redirect helpers, cargarEncuesta or cargarCombos are shown in
                // lblMensaje instead of failing the page.
                AppCode.Funciones f = new AppCode.Funciones();
                lblMensaje.Text = f.Mostrar_Mensaje(p.Message, 2);
            }
        }

        /// <summary>
        /// Each failure throws an Exception whose message the final catch shows, so the order of
        /// the steps below is the order in which the user meets problems.
        /// </summary>
        protected void btn_Siguiente_Click(object sender, EventArgs e)
        {
            try
            {
                // Runs before anything is written, so an unanswered question or a missing
                // selection saves nothing.
                validar();
                global::NorriVo.Core.Session.ObjSession objSession = new global::NorriVo.Core.Session.ObjSession();
                objSession = (global::NorriVo.Core.Session.ObjSession)Session["Cliente"];
                //guardar encuesta
                if (!guardarEncuesta()) throw new Exception("Ocurrió un error al guardar su encuesta, por favor intente nuevamente.");
                //Actualizar datos cliente
                if (consultarEncuestaCliente(objSession.cdgimnasio, objSession.IdentificacionUsuario, objSession.IdSucursal))
                {
                    // Reached only when consultarEncuestaCliente finds a survey header for this
                    // client, gym and branch, such as the one guardarEncuesta has just inserted.
                    global::NorriVo.Core.BLL.ClientesBll c = new global::NorriVo.Core.BLL.ClientesBll();
                    global::NorriVo.Core.DAL.gim_clientes cli = new global::NorriVo.Core.DAL.gim_clientes();
                    cli = c.GetClienteByIdentificacionYGym(objSession.IdentificacionUsuario, objSession.cdgimnasio);
                    if (cli == null) throw new Exception("Cliente no existe. No se puede continuar con el proceso.");

                    // The EPS value is stored twice, as text in cli_eps and as a number in
                    // cli_intepsc. A non-numeric value makes Convert.ToInt32 throw before
                    // UpdateCliente is called.
                    cli.cli_eps = ddl_EPS.SelectedValue.ToString();
                    cli.cli_intepsc = Convert.ToInt32(ddl_EPS.SelectedValue.ToString());
                    cli.cli_intentmedicinaprepa = Convert.ToInt32(ddl_Salud_Prepagada.SelectedValue);
                    // cli_modificado is set to 1 on every save from this page.
                    cli.cli_modificado = 1;
                    if (!c.UpdateCliente(cli)) throw new Exception("Ocurrió un error al actualizar sus datos, por favor intente nuevamente.");

                    //Guardar informacion otra EPS u otra Entidad de Salud
                    global::NorriVo.Core.BLL.OtrosMaestrosBll o = new global::NorriVo.Core.BLL.OtrosMaestrosBll();
                    AppCode.Funciones f = new AppCode.Funciones();
                    // An "other" EPS also gets a gim_OtrosMaestros row that ties the selected code
                    // and the client to the typed name; validar has already required that text.
                    if (f.IsOtro(ddl_EPS.SelectedItem.Text))
                    {
                        global::NorriVo.Core.DAL.gim_OtrosMaestros Otro = new global::NorriVo.Core.DAL.gim_OtrosMaestros();
                        Otro.cdgimnasio = objSession.cdgimnasio;
                        Otro.otro_FKintCodigoMestro = Convert.ToInt32(ddl_EPS.SelectedValue);
                        Otro.otro_FKstrIdentificacion = objSession.IdentificacionUsuario;
                        Otro.otro_strDescipcion = txt_OtraEPS.Text.Trim();
                        // The table name marks which master list the code belongs to in the shared
                        // gim_OtrosMaestros store; the prepaid branch below uses
                        // gim_entMedicinaPrepa.
                        Otro.otro_strTablaMaestro = "gim_eps";
                        o.Insert(Otro);
                    }
                    if (f.IsOtro(ddl_Salud_Prepagada.SelectedItem.Text))
                    {
                        global::NorriVo.Core.DAL.gim_OtrosMaestros Otro = new global::NorriVo.Core.DAL.gim_OtrosMaestros();
                        Otro.cdgimnasio = objSession.cdgimnasio;
                        Otro.otro_FKintCodigoMestro = Convert.ToInt32(ddl_Salud_Prepagada.SelectedValue);
                        Otro.otro_FKstrIdentificacion = objSession.IdentificacionUsuario;
                        Otro.otro_strDescipcion = txt_OtraEntidadSalud.Text.Trim();
                        Otro.otro_strTablaMaestro = "gim_entMedicinaPrepa";
                        o.Insert(Otro);
                    }

                    // siguiente paso
                    global::NorriVo.Core.BLL.PasosRegistroBll p = new global::NorriVo.Core.BLL.PasosRegistroBll();
                    // Step 3 is stored with the booking URL before redirecting, so the client's
                    // registration progress points at the appointment page.
                    p.InsertarPaso(objSession.Usuario, objSession.cdgimnasio, 3, "~/Cliente/CitaMedica/ReservarCita.aspx?id=" + Request["id"]);
                    // With endResponse false the request finishes normally, so no
                    // ThreadAbortException reaches the catch below.
                    Response.Redirect(this.ResolveUrl("~/Cliente/CitaMedica/ReservarCita.aspx?id=" + Request["id"]), false);
                }
                else
                {
                    // A missing header after the save is reported to the user as an unfilled
                    // survey.
                    throw new Exception("Por favor diligencia su encuesta médica");
                }
            }
            catch (Exception p)
            {
                AppCode.Funciones f = new AppCode.Funciones();
                lblMensaje.Text = f.Mostrar_Mensaje(p.Message, 2);
            }
        }

        #endregion //Eventos

        #region Metodos

        /// <summary>
        /// Throws on the first problem found, in this order: unanswered question, no EPS, empty
        /// other-EPS text, no prepaid entity, empty other-entity text. It also shows or hides the
        /// free-text fields to match the current selections.
        /// </summary>
        private void validar()
        {
            AppCode.Funciones funciones = new AppCode.Funciones();
            ///* VALIDACION PREGUNTAS DE LA ENCUESTA MEDICA*/
            foreach (GridViewRow item in grvPreguntas.Rows)
            {
                RadioButton rb_Si = new RadioButton();
                RadioButton rb_No = new RadioButton();
                // Each grid row holds a rbtn_SI and rbtn_NO pair. A question passes only when one
                // of the two is checked, and the error message quotes the text in the row's first
                // cell.
                rb_Si = (RadioButton)item.FindControl("rbtn_SI");
                rb_No = (RadioButton)item.FindControl("rbtn_NO");
                if (!rb_Si.Checked && !rb_No.Checked) throw new Exception("Por favor responda la pregunta: "
                    + grvPreguntas.Rows[item.RowIndex].Cells[0].Text);
            }

            ///* VALIDACION EPS */
            if (ddl_EPS.SelectedIndex == 0)
            {
                // Index 0 counts as no selection. Focus is set so the user lands on the list after
                // the postback.
                ddl_EPS.Focus();
                throw new Exception("Por favor seleccione su EPS.");
            }

            // IsOtro decides from the item's display text whether the chosen EPS needs a typed
            // name.
            if (funciones.IsOtro(ddl_EPS.SelectedItem.Text))
            {
                txt_OtraEPS.Visible = true;
                lbl_txt_OtraEPS.Visible = true;
                // Because of Trim, input made only of whitespace counts as empty.
                if (String.IsNullOrEmpty(txt_OtraEPS.Text.Trim()))
                {
                    txt_OtraEPS.Focus();
                    throw new Exception("Por favor especifica cual otra EPS.");
                }
            }
            else {
                // Hiding the field again when a named EPS is chosen stops a leftover "other" text
                // box from showing.
                txt_OtraEPS.Visible = false;
                lbl_txt_OtraEPS.Visible = false;
            }
            
            ///* VALIDACION SALUD PRPEPAGADA */
            if (ddl_Salud_Prepagada.SelectedIndex == 0)
            {
                // Same rule as the EPS list: index 0 means nothing is chosen.
                ddl_Salud_Prepagada.Focus();
                throw new Exception("Por favor seleccione su entidad de salud prepagada.");
            }

            if (funciones.IsOtro(ddl_Salud_Prepagada.SelectedItem.Text))
            {
                txt_OtraEntidadSalud.Visible = true;
                lbl_txt_OtraEntidadSalud.Visible = true;
                if (String.IsNullOrEmpty(txt_OtraEntidadSalud.Text.Trim()))
                {
                    txt_OtraEntidadSalud.Focus();
                    throw new Exception("Por favor especifica cual otra entidad de salud.");
                }
            }
            else {
                txt_OtraEntidadSalud.Visible = false;
                lbl_txt_OtraEntidadSalud.Visible = false;
            }
        }

        /// <summary>
        /// Fills both lists through their BLL classes, which return the list to use. A list with a
        /// single item holds only its index 0 entry, which validar never accepts, so the page
        /// reports the gym as not configured.
        /// </summary>
        private void cargarCombos(int cdgimnasio)
        {
            global::NorriVo.Core.BLL.EPSBll EPS = new global::NorriVo.Core.BLL.EPSBll(cdgimnasio);
            ddl_EPS = EPS.llenarDDL(ddl_EPS, cdgimnasio);
            if(ddl_EPS.Items.Count == 1) throw new Exception("El gimnasio no tiene configuradas las EPS");

            global::NorriVo.Core.BLL.MedicinaPrepagadaBll MedicinaPrepagada = new global::NorriVo.Core.BLL.MedicinaPrepagadaBll(cdgimnasio);
            ddl_Salud_Prepagada = MedicinaPrepagada.llenarDDL(ddl_Salud_Prepagada, cdgimnasio);
            if(ddl_Salud_Prepagada.Items.Count == 1) throw new Exception("El gimnasio no tiene configuradas las entidades de salud prepagada");
        }

        /// <summary>
        /// Loads the gym's questions. A null table throws; an empty table binds an empty grid,
        /// which guardarEncuesta later rejects.
        /// </summary>
        private void cargarEncuesta(int cdgimnasio)
        {
            System.Data.DataTable dtEncuesta = new System.Data.DataTable();
            global::NorriVo.Core.BLL.EncuestaInicialBll encbll = new global::NorriVo.Core.BLL.EncuestaInicialBll();
            dtEncuesta = encbll.consultarEncuestaGimnasio(cdgimnasio);
            if (dtEncuesta == null) throw new Exception("No se encontró la encuesta.");
            grvPreguntas.DataSource = dtEncuesta;
            grvPreguntas.DataBind();
        }

        /// <summary>
        /// Turns each grid row into an eListaEncuesta, using the IdPregunta data key as the code
        /// and "1" when Sí is checked or "0" otherwise. Example: rows answered Sí, No, Sí give "1",
        /// "0", "1". The list is then passed to guardarEncuestaDetalle.
        /// </summary>
        private bool guardarEncuesta()
        {
            System.Data.DataTable dtInsertarEncuestas = new System.Data.DataTable();
            List<eListaEncuesta> elista = new List<eListaEncuesta>();

            dtInsertarEncuestas.TableName = "Respuestas";
            dtInsertarEncuestas.Columns.Add("IdPregunta", typeof(int));
            dtInsertarEncuestas.Columns.Add("Observacion", typeof(string));
            dtInsertarEncuestas.Columns.Add("Respuesta", typeof(Boolean));

            eListaEncuesta encuestas;
            foreach (GridViewRow _rowP in grvPreguntas.Rows)
            {
                // The grid must list IdPregunta among its data key names for this lookup to read
                // the question id.
                int _idPregunta = Convert.ToInt32(grvPreguntas.DataKeys[_rowP.RowIndex].Values["IdPregunta"]);
                RadioButton rbSI = new RadioButton();
                rbSI = (RadioButton)_rowP.FindControl("rbtn_SI");
                dtInsertarEncuestas.Rows.Add(_idPregunta, "", rbSI.Checked);
                
                encuestas = new eListaEncuesta();
                encuestas.codigopregunta = _idPregunta.ToString();
                encuestas.respuesta = rbSI.Checked ? "1" : "0";
                elista.Add(encuestas);
            }

            global::NorriVo.Core.Session.ObjSession _objSession = new global::NorriVo.Core.Session.ObjSession();
            _objSession = (global::NorriVo.Core.Session.ObjSession)Session["Cliente"];
            // An empty grid means the gym has no survey for this branch; it is reported as an
            // error and no empty header is saved.
            if (elista.Count > 0)
            {
                return guardarEncuestaDetalle(_objSession.cdgimnasio, _objSession.IdentificacionUsuario, _objSession.IdSucursal, elista);
            }
            else throw new Exception("El gimnasio no tiene configurada la encuesta en esta sucursal. Por favor contacte su gimnasio.");
        }

        /// <summary>
        /// Saves in three dependent steps: header, then answers, then the high-risk check. A zero
        /// header id or a failed answer save returns false without running the next step, and rows
        /// already written stay in place.
        /// </summary>
        private bool guardarEncuestaDetalle(int cdgimnasio, string identificacioncliente, int idsucursal, List<eListaEncuesta> listaencuesta)
        {
            bool _swEncuesta = true;

            //Guardar encabezado encuesta
            int _idencuestainicial = guardarEncabezadoEncuesta(cdgimnasio, identificacioncliente, idsucursal, "Externo");
            // Zero is the failure value that guardarEncabezadoEncuesta returns.
            if (_idencuestainicial != 0)
            {

                //Guardar detalle encuesta
                if (guardarDetalleEncuesta(listaencuesta, _idencuestainicial, cdgimnasio.ToString(), "Externo"))
                {
                    //Actualizar estado cliente
                    _swEncuesta = actualizarClienteAltoriesgo(identificacioncliente, cdgimnasio, _idencuestainicial);
                }
                else
                {
                    _swEncuesta = false;
                }
            }
            else
            {
                _swEncuesta = false;
            }
            return _swEncuesta;
        }

        /// <summary>
        /// Builds an active tblEncuestaInicial for the client, gym and branch, dated now, and
        /// returns the id produced by the insert. Any exception is swallowed and returned as 0.
        /// </summary>
        private int guardarEncabezadoEncuesta(int cdgimnasio, string identificacioncliente, int idsucursal, string usuario)
        {
            int _idncuentainicial = 0;

            try
            {
                global::NorriVo.Core.BLL.EncuestaInicialBll encbll = new global::NorriVo.Core.BLL.EncuestaInicialBll();
                global::NorriVo.Core.DAL.tblEncuestaInicial enc = new global::NorriVo.Core.DAL.tblEncuestaInicial();

                enc.bitActivo = true;
                enc.datFechaCreacion = DateTime.Now;
                enc.intEmpresa = Convert.ToInt32(cdgimnasio);
                enc.strIdCliente = identificacioncliente;
                enc.strUsuarioCreacion = usuario;
                enc.intIdSucursal = Convert.ToInt32(idsucursal);
                // SE GENERA CONSECUTIVO BASE DE DATOS
                _idncuentainicial = encbll.insertarEncuestaInicial(enc);
                
                return _idncuentainicial;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Inserts one tblRespuestaAnamnesis per answer, each linked to the header id and its
        /// question. Each call overwrites _resultadoInsert, so only the last insert sets the
        /// result; an empty list returns false.
        /// </summary>
        private bool guardarDetalleEncuesta(List<eListaEncuesta> lista, int encuestainicial, string cdgimnasio, string usuario)
        {
            bool _resultadoInsert = false;

            try
            {
                global::NorriVo.Core.BLL.RespuestaAnamnesisBll encbll = new global::NorriVo.Core.BLL.RespuestaAnamnesisBll();
                global::NorriVo.Core.DAL.tblRespuestaAnamnesis enc = new global::NorriVo.Core.DAL.tblRespuestaAnamnesis();
                foreach (eListaEncuesta item in lista)
                {
                    enc = new global::NorriVo.Core.DAL.tblRespuestaAnamnesis();
                    // Converts "1" or "0" to the number 1 or 0, then to true or false.
                    enc.bitRespuesta = Convert.ToBoolean(Convert.ToInt32(item.respuesta));
                    enc.datFechaCreacion = DateTime.Now;
                    enc.intEmpresa = Convert.ToInt32(cdgimnasio);
                    enc.intFkAnamnesis = Convert.ToInt32(item.codigopregunta);
                    enc.intFkEncuestaInicial = encuestainicial;
                    enc.strUsuarioCreacion = usuario;
                    _resultadoInsert = encbll.insertarRespuestaPregunta(enc);
                }
                return _resultadoInsert;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// True when a survey header exists for the client in this gym and branch; the answers are
        /// not checked.
        /// </summary>
        private bool consultarEncuestaCliente(int cdgimnasio, string identificacion, int idsucursal)
        {
            global::NorriVo.Core.BLL.EncuestaInicialBll enc = new global::NorriVo.Core.BLL.EncuestaInicialBll();
            global::NorriVo.Core.DAL.tblEncuestaInicial encuesta = enc.consultarEncuestaCliente(cdgimnasio, identificacion,idsucursal);
            if (encuesta == null) return false;
            return true;
        }

        /// <summary>
        /// Marks the client as high risk when consultarAnamnesisFalsa returns any row for this
        /// survey. With no rows nothing is updated and the result is true, so only a failed update
        /// makes the save fail.
        /// </summary>
        private bool actualizarClienteAltoriesgo(string identificacion, int cdgimnasio, int idencuesta)
        {
            global::NorriVo.Core.BLL.EncuestaInicialBll enc = new global::NorriVo.Core.BLL.EncuestaInicialBll();
            System.Data.DataTable dtAnamnesis = new System.Data.DataTable();
            global::NorriVo.Core.BLL.ClientesBll clienteBLL = new global::NorriVo.Core.BLL.ClientesBll();
            
            dtAnamnesis = enc.consultarAnamnesisFalsa(cdgimnasio, idencuesta, identificacion);
            if (dtAnamnesis != null && dtAnamnesis.Rows.Count > 0)
            {
                return clienteBLL.UpdateAltoRiesgoCliente(identificacion, cdgimnasio, true);
            }
            return true;
        }

        #endregion //Metodos

        #region Clases

        /// <summary>
        /// Carries one answer from guardarEncuesta to guardarDetalleEncuesta: codigopregunta holds
        /// the question id as text and respuesta holds "1" or "0".
        /// </summary>
        public class eListaEncuesta
        {
            public string codigopregunta { get; set; }
            public string respuesta { get; set; }
        }

        #endregion //Clases
    }
}
