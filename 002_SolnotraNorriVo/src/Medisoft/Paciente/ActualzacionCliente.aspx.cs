/*
 * Loads one patient's record into an edit form and saves the edited record back. Page_Load needs
 * the patient id in the query string and an employee object in Session["Empleado"]; it copies the
 * id into Session["idPaciente"], fills every lookup dropdown for the employee's gym, and then
 * fills the controls and the photo from the stored record. Saving does not post the page back:
 * client code calls the static page method actualizarpaciente with a JSON string, and
 * actualizarCliente takes the patient id from Session["idPaciente"]. That means a save only works
 * after this page has been loaded in the same session.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core;
using NorriVo.Core.BLL;
using NorriVo.Core.Session;
using Newtonsoft.Json;
using System.Data;
using System.IO;
using NorriVo.Core.DAL;

namespace Solnotra.NorriVo.Medisoft.Paciente
{
    public partial class ActualzacionCliente : System.Web.UI.Page
    {
        /// <summary>
        /// Replaced in Page_Load by the object stored in the session; the gym code taken from it
        /// scopes every lookup and patient query.
        /// </summary>
        private ObjSession session_Emp = new ObjSession();

        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // Redirect with false does not end the response, so the following return is what
                // stops the rest of the load from running.
                if (Request.QueryString["idPaciente"] == null)
                {
                    Response.Redirect(ResolveUrl("~/Medisoft/Paciente/HistoriaClinica.aspx"), false);
                    return;
                }
                // A null result means no employee is logged in, and the user is sent to the
                // employee start page instead.
                session_Emp = (ObjSession)Session["Empleado"];
                if (session_Emp == null)
                {
                    Response.Redirect(ResolveUrl("~/Empleado/Default.aspx"), false);
                    return;
                }
                idPaciente = Request.QueryString["idPaciente"];
                // actualizarCliente reads this session copy, not the query string, to decide which
                // patient to update.
                Session["idPaciente"] = Request.QueryString["idPaciente"];
                // The dropdowns are filled before cargarFormulario so that its SelectedValue
                // assignments find the items they select.
                cargarCombos(session_Emp.cdgimnasio);
                cargarFormulario(Request.QueryString["idPaciente"].ToString(), session_Emp.cdgimnasio);
            }
            catch (Exception ex)
            {
                // Exceptions from either loader are not rethrown here; the message goes into the
                // hidden field with the prefix "Error,".
                hdMensajeError.Value = ("Error,"+ex.Message);
            }
        }
        /// <summary>
        /// Fills each dropdown from a per-gym list. Each item is inserted at index 0, so the shown
        /// order is the reverse of the list: A, B, C displays as C, B, A. Then a "Seleccionar"
        /// entry with value "0" is inserted on top, so it is the first item and the default.
        /// </summary>
        private void cargarCombos(int cdgimnasio)
        {
            try
            {
                TipoIdentificacionBll _tipoIdentificacionBll = new TipoIdentificacionBll();
                List<gim_tipo_identificacion> _lstTipoIdentificacion = new List<gim_tipo_identificacion>();

                _lstTipoIdentificacion = _tipoIdentificacionBll.ListaTipoIdentificacionByGym(cdgimnasio);
                foreach (gim_tipo_identificacion _lcTipoid in _lstTipoIdentificacion)
                {
                    ddlTipoIdentificacion.Items.Insert(0, new ListItem(_lcTipoid.tipoiden_descripc.ToString(), _lcTipoid.tipoiden_codigo.ToString()));
                }
                ddlTipoIdentificacion.Items.Insert(0, new ListItem("Seleccionar", "0"));

                //Genero
                SexosBll _sexosBll = new SexosBll();
                List<gim_sexos> _lstGenero = new List<gim_sexos>();
                // Gender gets no "Seleccionar" placeholder, so with no stored value the first item
                // shown (the last one returned) is selected.
                _lstGenero = _sexosBll.listaSexos(cdgimnasio);
                foreach (gim_sexos _lcGenero in _lstGenero)
                {
                    ddlGenero.Items.Insert(0, new ListItem(_lcGenero.sex_nombre, _lcGenero.sex_codigo.ToString()));
                }

                //Profesion
                ProfesionesBll _profesionesBll = new ProfesionesBll();
                List<gim_profesiones> _lstProfesion = new List<gim_profesiones>();
                _lstProfesion = _profesionesBll.listadoProfesionesByGym(cdgimnasio);
                foreach (gim_profesiones _lcProfesion in _lstProfesion)
                {
                    ddlProfesion.Items.Insert(0, new ListItem(_lcProfesion.pro_descripc.ToString(), _lcProfesion.pro_codigo.ToString()));
                }
                ddlProfesion.Items.Insert(0, new ListItem("Seleccionar", "0"));

                //Barrio
                BarriosBll _barriosBll = new BarriosBll();
                List<gim_barrios> _lstBarrios = new List<gim_barrios>();
                _lstBarrios = _barriosBll.listadoBarriosByGym(cdgimnasio);
                foreach (gim_barrios _lcBarrios in _lstBarrios)
                {
                    ddlBarrio.Items.Insert(0, new ListItem(_lcBarrios.bar_descripcion.ToString(), _lcBarrios.bar_codigo.ToString()));
                }
                ddlBarrio.Items.Insert(0, new ListItem("Seleccionar", "0"));

                //Estrato
                EstratosBll _estratosBll = new EstratosBll();
                List<gim_estratos> _lstEstratos = new List<gim_estratos>();
                _lstEstratos = _estratosBll.listadoEstratosByGym(cdgimnasio);
                foreach (gim_estratos _lcEstratos in _lstEstratos)
                {
                    ddlEstrato.Items.Insert(0, new ListItem(_lcEstratos.estr_descripcion.ToString(), _lcEstratos.estr_codigo.ToString()));
                }
                ddlEstrato.Items.Insert(0, new ListItem("Seleccionar", "0"));

                //Como Supo
                ComoSupoBll _comoSupoBll = new ComoSupoBll();
                List<gim_como_supo> _lstComoSupo = new List<gim_como_supo>();
                _lstComoSupo = _comoSupoBll.listadoComoSupoByGym(cdgimnasio);
                foreach (gim_como_supo _lcComoSupo in _lstComoSupo)
                {
                    ddlComoSupo.Items.Insert(0, new ListItem(_lcComoSupo.com_descripcion.ToString(), _lcComoSupo.com_numero.ToString()));
                }
                ddlComoSupo.Items.Insert(0, new ListItem("Seleccionar", "0"));

                //Eps
                EPSBll _epsBll = new EPSBll();
                List<gim_eps> _lstEps = new List<gim_eps>();
                _lstEps = _epsBll.listadoEPSByGym(cdgimnasio);
                foreach (gim_eps _lcEps in _lstEps)
                {
                    ddlEps.Items.Insert(0, new ListItem(_lcEps.eps_nombre.ToString(), _lcEps.eps_codigo.ToString()));
                }
                ddlEps.Items.Insert(0, new ListItem("Seleccionar", "0"));

                //Medicina Prepagada
                MedicinaPrepagadaBll _medicinaPrepagadaBll = new MedicinaPrepagadaBll();
                List<gim_entMedicinaPrepa> _lstMedicinaPrepagada = new List<gim_entMedicinaPrepa>();
                _lstMedicinaPrepagada = _medicinaPrepagadaBll.listadoMedicinaPrepagadaByGym(cdgimnasio);
                foreach (gim_entMedicinaPrepa _lcMedicinaPrepagada in _lstMedicinaPrepagada)
                {
                    ddlMedicinaPrepagada.Items.Insert(0, new ListItem(_lcMedicinaPrepagada.entmedprep_descripcion.ToString(), _lcMedicinaPrepagada.entmedprep_codigo.ToString()));
                }
                ddlMedicinaPrepagada.Items.Insert(0, new ListItem("Seleccionar", "0"));

                //Medio Transporte
                MedioTransporteBll _medioTransporteBll = new MedioTransporteBll();
                List<gim_mediostransporte> _lstMedioTransporte = new List<gim_mediostransporte>();
                _lstMedioTransporte = _medioTransporteBll.listadoMedioTransporteByGym(cdgimnasio);
                foreach (gim_mediostransporte _lcMedioTransporte in _lstMedioTransporte)
                {
                    ddlMedioTransporte.Items.Insert(0, new ListItem(_lcMedioTransporte.medtrans_descripcion.ToString(), _lcMedioTransporte.medtrans_codigo.ToString()));
                }
                ddlMedioTransporte.Items.Insert(0, new ListItem("Seleccionar", "0"));
            }
            catch (Exception ex)
            {
                // Errors go back to Page_Load, which reports them through hdMensajeError.
                throw ex;
            }
        }
        /// <summary>
        /// Copies the stored patient row into the form controls. The query is by gym and
        /// identification. If it returns several rows, the values of the last row stay in the
        /// controls. If it returns none, the controls keep their empty defaults and hdFoto is left
        /// unset.
        /// </summary>
        private void cargarFormulario(String idPaciente, int cdgimnasio)
        {
            try
            {
                ClientesBll _clientesBll = new ClientesBll();
                DataTable dt = new DataTable();
                dt = _clientesBll.consultarInformacionPacienteEstricto(cdgimnasio, idPaciente);
                foreach (DataRow dr in dt.Rows)
                {
                    txtSucursal.Text = dr["suc_strNombre"].ToString();
                    txtIdentificacionPaciente.Text = dr["cli_identifi"].ToString();
                    ddlTipoIdentificacion.SelectedValue = dr["cli_tipo_identifi"].ToString();
                    // The stored full name is split on single spaces. "Ana Maria Jose" gives "Ana"
                    // and "Maria", and "Jose" is not shown. A double space, as in "Ana  Maria",
                    // gives an empty second name.
                    txtPrimerNombre.Text = dr["cli_nombres"].ToString().Split(' ')[0].ToString();
                    txtSegundoNombre.Text = dr["cli_nombres"].ToString().Split(' ').Length > 1 ? dr["cli_nombres"].ToString().Split(' ')[1].ToString() : "";
                    txtPrimerApellido.Text = dr["cli_primer_apellido"].ToString();
                    txtSegundoApellido.Text = dr["cli_segundo_apellido"].ToString();
                    txtDireccion.Text = dr["cli_direccio"].ToString();
                    txtTelefonoFijo.Text = dr["cli_telefono"].ToString();
                    txtTelefonoOficina.Text = dr["cli_telefono_oficina"].ToString();
                    txtTelefonoCelular.Text = dr["cli_celular"].ToString();
                    txtCorreo.Text = dr["cli_mail"].ToString();
                    TextfechaNacimiento.Text = dr["cli_fecha_nacimien"].ToString();
                    ddlGenero.SelectedValue = dr["cli_sexo"].ToString();
                    ddlBarrio.SelectedValue = dr["cli_barrio"].ToString();
                    ddlEstrato.SelectedValue = dr["cli_intestrato"].ToString();
                    ddlComoSupo.SelectedValue = dr["cli_cod_como_supo"].ToString();
                    ddlProfesion.SelectedValue = dr["pro_codigo"].ToString();
                    ddlMedioTransporte.SelectedValue = dr["cli_intmediotransp"].ToString();
                    txtUniversidad.Text = dr["cli_universidad"].ToString();
                    // The comparison ignores case. Any value other than the three listed leaves
                    // all three radio buttons unchecked.
                    switch (dr["cli_dispositivo"].ToString().ToLower())
                    {
                        case "android":
                            chkAndroid.Checked = true;
                            break;
                        case "iphone":
                            chkIphone.Checked = true;
                            break;
                        case "otro":
                            chkOtro.Checked = true;
                            break;
                    }
                    txtRH.Text = dr["cli_rh"].ToString();
                    txtNumeroHijos.Text = dr["cli_numero_hijos"].ToString();
                    txtNombreContacto.Text = dr["cli_nombre_Allamar"].ToString();
                    txtTelefonoContacto.Text = dr["cli_telefono_emergencia"].ToString();
                    ddlEps.SelectedValue = dr["cli_intepsc"].ToString();
                    txtTipoAfiliacion.Text = dr["cli_tipoAfiliacion"].ToString();
                    ddlMedicinaPrepagada.SelectedValue = dr["cli_intentmedicinaprepa"].ToString();
                    txtParentesco.Text = dr["cli_Parentesco"].ToString();

                    String archivo = String.Empty;
                    // Unless the identification is a single space, the photo path is
                    // FotosUsuarios/{gym}/{identification}.jpg. For example, gym 3 and
                    // identification 1020 give FotosUsuarios/3/1020.jpg, the same path
                    // actualizarCliente writes to.
                    if (dr["cli_identifi"].ToString() != null && dr["cli_identifi"].ToString() != " ")
                        archivo = HttpContext.Current.Server.MapPath("~/images/FotosUsuarios/") + cdgimnasio + "/" + dr["cli_identifi"].ToString() + ".jpg";
                    else
                        archivo = HttpContext.Current.Server.MapPath("~/images/MenuNuevo/Usuario.png");

                    byte[] bytes;
                    // If the patient photo cannot be read, for example because it does not exist
                    // yet, the default Usuario.png is read instead. A failure on that file
                    // propagates to Page_Load.
                    try
                    {
                        bytes = File.ReadAllBytes(archivo);
                    }
                    catch (Exception)
                    {
                        archivo = HttpContext.Current.Server.MapPath("~/images/MenuNuevo/Usuario.png");
                        bytes = File.ReadAllBytes(archivo);
                    }

                    // Only the bare base64 text is stored, with no data-URI prefix, so the client
                    // must add one before displaying it.
                    String imreBase64Data = Convert.ToBase64String(bytes);
                    hdFoto.Value = imreBase64Data;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Updates the existing client row from the first element of the posted JSON array. The
        /// function returns false when the session has no patient id or no client matches that id
        /// in the gym. Otherwise it overwrites the fields and returns whatever UpdateCliente
        /// reports. A missing JSON property or a value that cannot be converted throws, and
        /// actualizarpaciente turns that into false.
        /// </summary>
        private static Boolean actualizarCliente(dynamic json, int cdgimnasio)
        {
            try
            {
                ClientesBll _clientesBll = new ClientesBll();
                gim_clientes _cliente = new gim_clientes();
                String _idPaciente = HttpContext.Current.Session["idPaciente"] as String;
                if (String.IsNullOrEmpty(_idPaciente)) return false;
                _cliente = _clientesBll.GetClienteByIdentificacionYGym(_idPaciente, cdgimnasio);
                if (_cliente == null) return false;
                _cliente.cli_tipo_identifi = Convert.ToInt32(json[0].Tipoidentificacion.Value);
                // This is the reverse of the split in cargarFormulario. An empty second name
                // leaves a trailing space, so "Ana" and "" become "Ana ".
                _cliente.cli_nombres = json[0].primerNombre.Value + " " + json[0].segundoNombre.Value;
                _cliente.cli_primer_apellido = json[0].primerApellido.Value;
                _cliente.cli_segundo_apellido = json[0].segundoApellido.Value;
                _cliente.cli_fecha_nacimien = Convert.ToDateTime(json[0].fechaNacimiento.Value);
                _cliente.cli_direccio = json[0].direccion.Value;
                _cliente.cli_mail = json[0].correo.Value;
                _cliente.cli_telefono = json[0].telefonoFijo.Value;
                _cliente.cli_celular = json[0].telefonoCelular.Value;
                String telOficina = Convert.ToString(json[0].telefonoOficina.Value);
                // A blank office phone is stored as 0, and anything else must parse as a double.
                _cliente.cli_telefono_oficina = String.IsNullOrWhiteSpace(telOficina) ? 0 : Convert.ToDouble(telOficina);
                _cliente.cli_nombre_Allamar = json[0].nombreContacto.Value;
                _cliente.cli_telefono_emergencia = json[0].telefonoContacto.Value;
                _cliente.cli_rh = json[0].rh.Value;
                _cliente.cli_sexo = Convert.ToInt32(json[0].genero.Value);
                String foto = json[0].foto.Value;
                // The photo is expected as a data URL such as "data:image/jpeg;base64,...", and
                // only the text after the first comma is kept. With no comma, the index throws and
                // the whole update fails before anything is saved.
                foto = foto.Split(',')[1];
                byte[] btImg = Convert.FromBase64String(foto);
                String serverPath = HttpContext.Current.Server.MapPath("~/images/FotosUsuarios");
                System.IO.MemoryStream ms = new System.IO.MemoryStream(btImg, 0, btImg.Length);
                try
                {
                    ms.Write(btImg, 0, btImg.Length);
                    // The decoded image is written as JPEG to
                    // FotosUsuarios/{gym}/{identification}.jpg. Any failure here is swallowed, so
                    // the text fields are still updated even when the photo is not saved.
                    System.Drawing.Image image = System.Drawing.Image.FromStream(ms, true);
                    image.Save(serverPath + "/" + cdgimnasio+"/"+_cliente.cli_identifi + ".jpg", System.Drawing.Imaging.ImageFormat.Jpeg);
                }
                catch (Exception)
                {
                }
                _cliente.cli_barrio = Convert.ToInt32(json[0].barrio.Value);
                _cliente.cli_universidad = json[0].universidad.Value;
                _cliente.cli_profesion = Convert.ToInt32(json[0].profesion.Value);
                _cliente.cli_cod_como_supo = Convert.ToInt32(json[0].comoSupo.Value);
                _cliente.cli_dispositivo = json[0].dispositivoMovil.Value;
                String numeroHijos = Convert.ToString(json[0].numeroHijos.Value);
                // A blank number of children is stored as 0; otherwise the value must parse as an
                // integer.
                _cliente.cli_numero_hijos = String.IsNullOrWhiteSpace(numeroHijos) ? 0 : Convert.ToInt32(numeroHijos);
                // The same EPS value is stored twice: as sent, and converted to an integer for the
                // code column that cargarFormulario selects in ddlEps.
                _cliente.cli_eps = json[0].eps.Value;
                _cliente.cli_intepsc = Convert.ToInt32(json[0].eps.Value);
                _cliente.cli_tipoAfiliacion = json[0].tipoAfiliacion.Value;
                _cliente.cli_intentmedicinaprepa = Convert.ToInt32(json[0].prepagada.Value);
                _cliente.cli_intmediotransp = Convert.ToInt32(json[0].medioTransporte.Value);
                _cliente.cli_intestrato = Convert.ToInt32(json[0].estrato.Value);
                _cliente.cli_Parentesco = json[0].parentesco.Value;
                return _clientesBll.UpdateCliente(_cliente);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Page method called from client script with the form serialized as a JSON string. It
        /// returns false when no employee session exists, when the update reports failure, or when
        /// any exception is thrown. The caller therefore gets only true or false, never an error
        /// message.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static Boolean actualizarpaciente(String dato)
        {
            try
            {
                ObjSession session_Pro = new ObjSession();
                session_Pro = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (session_Pro == null)
                {
                    return false;
                }

                // Deserializing without a target type yields a dynamic JSON value, which
                // actualizarCliente indexes as an array.
                dynamic _json = JsonConvert.DeserializeObject(dato);
                if (actualizarCliente(_json, session_Pro.cdgimnasio))
                    return true;
                else
                    return false;
            }
            catch (Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Because the field is static, it holds one value for the whole application, and every
        /// Page_Load overwrites it; the save path reads the per-session copy instead.
        /// </summary>
        public static string idPaciente = string.Empty;
    }
}
