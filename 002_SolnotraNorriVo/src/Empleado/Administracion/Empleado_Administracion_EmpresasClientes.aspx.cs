/*
 * Runs an employee page for managing the client companies of the gym held in session. On the first
 * load it builds HTML option lists for the form's dropdowns. A set of static web methods lets the
 * browser script fetch sub-groups, the company list, a single company, and a company's linked
 * plans and extra charges, and also save changes. Every web method reads the "Empleado" session
 * object and uses its cdgimnasio to limit each query to the current gym. Saving inserts or updates
 * one company record, replaces its plan and extra-charge links from pipe-separated id strings, and
 * may send a confirmation email. Status strings start with "Exitoso," or "Error," so the caller
 * can split the status from the message.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using Newtonsoft.Json;
using Solnotra.NorriVo.AppCode;
using System;
using System.Collections.Generic;
using System.Data;
using System.Web.Services;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.Empleado.Administracion
{
    public partial class Empleado_Administracion_EmpresasClientes : System.Web.UI.Page
    {
        /// <summary>
        /// Each of these public fields holds raw option markup that cargarDatosCombos appends to.
        /// They start empty and are filled only on the first, non-postback request, so on a
        /// postback they stay empty.
        /// </summary>
        public string gruposList = "";
        public string planesList = "";
        public string cobrosList = "";
        public string barriosList = "";
        public string localidadesList = "";
        public string ciudadesList = "";
        public string departamentosList = "";
        public string paisesList = "";
        public string condicionesPagoList = "";
        public string monedasList = "";
        /// <summary>
        /// Unlike the other lists, this one gets no "Seleccione" option with value 0, so its first
        /// tax entry is what a select element shows by default.
        /// </summary>
        public string esquemaTributosFiscalesList = "";

        protected HiddenField hdMensajeError;
        protected HiddenField hdEjercicios;
        protected HiddenField hdidedit;
        /// <summary>
        /// Label text for the tax identifier. It stays "Nit" unless Page_Load finds the gym's own
        /// wording for term 1.
        /// </summary>
        public string pbStrgnNit = "Nit";
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                ObjSession objSesion = new ObjSession();
                Funciones objFun = new Funciones();

                // Cleared on every request so that an error message from an earlier postback is
                // not shown again.
                hdMensajeError.Value = "";

                // Respaldo con la sesion de variables
                objSesion = (ObjSession)Session["Empleado"];

                // Validamos que no se haya cerrado la sesion por seguridad
                if (!RegistrarSesion.ValidarSiHaySesion()) return;

                //// Traer terminos del sistema

                TerminosSistemaBll objTerminosSistemaBll = new TerminosSistemaBll();
                // The next statement replaces this instance with the query result, so its name and
                // initial contents are never used.
                DataTable dtTerminos = new DataTable("XD");

                // Trae el dato general en parametro 1
                dtTerminos = objTerminosSistemaBll.getTerminoSistema("ConsultaGymTerminoSistemReemplazo", objSesion.cdgimnasio, 0, "");

                if (dtTerminos != null)
                {
                    // The filter narrows only the DefaultView, not the table. If several rows have
                    // IDTermino 1, only the first row's Descripcion is used.
                    dtTerminos.DefaultView.RowFilter = "IDTermino = 1";

                    if (dtTerminos.DefaultView.Count > 0)
                    {
                        pbStrgnNit = dtTerminos.DefaultView[0]["Descripcion"].ToString();
                    }
                }

                // Cuando cargue la pagina
                if (!IsPostBack)
                {
                    // Dropdown markup is built only on the first GET. The lists use the gym id
                    // from the session object read above.
                    cargarDatosCombos(objSesion.cdgimnasio);
                }

            }
            catch (Exception ex)
            {
                // Any exception in this method, including those from the term query or from
                // cargarDatosCombos, ends up here as "Error," plus the message, and the page still
                // renders.
                hdMensajeError.Value = "Error," + ex.Message;
            }
        }
        /// <summary>
        /// Runs ten similar blocks, each loading one gym-scoped list and appending options whose
        /// value is the record's code and whose text is HTML-encoded. For groups, plans and extra
        /// charges, the text is first trimmed and then has newlines, carriage returns and both
        /// kinds of quote removed. For example, "  Plan 'Oro'\n" becomes "Plan Oro". The other
        /// lists are only trimmed and encoded.
        /// </summary>
        private void cargarDatosCombos(int cdGimnasioAct)
        {
            //Cargar Grupo
            GruposBll objGruposBll = new GruposBll();
            List<gim_grupos> ListaGrupos = objGruposBll.ListaGruposByGym(cdGimnasioAct);
            // The leading option uses value 0 as the "nothing chosen" choice. Each later list
            // repeats this, except the tax scheme list.
            gruposList += "<option value='0'>Seleccione</option>";
            foreach (gim_grupos objGru in ListaGrupos)
            {
                // The numeric group code goes into the attribute as it is. Only the description is
                // encoded.
                gruposList += "<option value='" + objGru.gim_codigo_grupo + "'>" + System.Web.HttpUtility.HtmlEncode(objGru.gim_descripcion_grupo.Trim().Replace("\n", string.Empty).Replace("\r", string.Empty).Replace("'", string.Empty).Replace("\"", string.Empty)) + "</option>";
            }
            //Cargar Plan
            PlanesBll objPlanesBll = new PlanesBll();
            List<gim_planes> listaPlan = objPlanesBll.ListaDePlanesByGymActivos(cdGimnasioAct);
            planesList += "<option value='0'>Seleccione</option>";
            foreach (gim_planes objPla in listaPlan)
            {
                planesList += "<option value='" + objPla.pla_codigo + "'>" + System.Web.HttpUtility.HtmlEncode(objPla.pla_descripc.Trim().Replace("\n", string.Empty).Replace("\r", string.Empty).Replace("'", string.Empty).Replace("\"", string.Empty)) + "</option>";
            }

            //Cargar Cobros adicionales
            CobrosAdicionalesBll objCobrosAdicionalesBll = new CobrosAdicionalesBll();
            List<gim_cobros_adicionales> listaCobros = objCobrosAdicionalesBll.GetListaCobrosAdicionales(cdGimnasioAct);
            cobrosList += "<option value='0'>Seleccione</option>";
            foreach (gim_cobros_adicionales objCob in listaCobros)
            {
                cobrosList += "<option value='" + objCob.nro_cobro + "'>" + System.Web.HttpUtility.HtmlEncode(objCob.detalle_cobro.Trim().Replace("\n", string.Empty).Replace("\r", string.Empty).Replace("'", string.Empty).Replace("\"", string.Empty)) + "</option>";
            }

            //Cargar Barrios
            BarriosBll objBarriosBll = new BarriosBll();
            List<gim_barrios> listaBarrios = objBarriosBll.listadoBarriosByGym(cdGimnasioAct);
            barriosList += "<option value='0'>Seleccione</option>";
            foreach (gim_barrios objBa in listaBarrios)
            {
                // Neighbourhood names are only trimmed before encoding, so a quote in the name
                // becomes an HTML entity instead of being removed.
                barriosList += "<option value='" + objBa.bar_codigo + "'>" + System.Web.HttpUtility.HtmlEncode(objBa.bar_descripcion.Trim()) + "</option>";
            }

            //Cargar Localidades
            LocalidadesBll objLocalidadesBll = new LocalidadesBll();
            List<eGenericEntity> listaLocalidades = objLocalidadesBll.getLocalidadesByGymSelect(cdGimnasioAct);
            localidadesList += "<option value='0'>Seleccione</option>";
            foreach (eGenericEntity objLoc in listaLocalidades)
            {
                // Here the id is passed through HtmlEncode as well, while the other numeric-code
                // lists write their codes directly.
                localidadesList += "<option value='" + System.Web.HttpUtility.HtmlEncode(objLoc.id) + "'>" + System.Web.HttpUtility.HtmlEncode(objLoc.value.Trim()) + "</option>";
            }

            //Cargar Ciudades
            CiudadesBll objCiudadesBll = new CiudadesBll();
            List<gim_ciudades> listaCiudades = objCiudadesBll.listaCiudadesByGym(cdGimnasioAct);
            ciudadesList += "<option value='0'>Seleccione</option>";
            foreach (gim_ciudades objCiu in listaCiudades)
            {
                ciudadesList += "<option value='" + objCiu.ciu_codigo + "'>" + System.Web.HttpUtility.HtmlEncode(objCiu.ciu_nombre.Trim()) + "</option>";
            }

            //Cargar Departamentos
            DepartamentosBll objDepartamentosBll = new DepartamentosBll();
            List<gim_departamentos> listaDepartamentos = objDepartamentosBll.listaDepartamentos(cdGimnasioAct);
            departamentosList += "<option value='0'>Seleccione</option>";
            foreach (gim_departamentos objDep in listaDepartamentos)
            {
                departamentosList += "<option value='" + objDep.dep_codigo + "'>" + System.Web.HttpUtility.HtmlEncode(objDep.dep_nombre.Trim()) + "</option>";
            }

            //Cargar Países
            PaisesBll objPaisesBll = new PaisesBll();
            // The country list is also requested with the gym id, like every other list in this
            // method.
            List<tblPaises> listaPaises = objPaisesBll.obtenerTodos(cdGimnasioAct);
            paisesList += "<option value='0'>Seleccione</option>";
            foreach (tblPaises objPai in listaPaises)
            {
                paisesList += "<option value='" + objPai.pai_codigo + "'>" + System.Web.HttpUtility.HtmlEncode(objPai.pai_nombre.Trim()) + "</option>";
            }

            //Cargar Condiciones de pago
            CondicionesdePagoBll objCondicionesdePagoBll = new CondicionesdePagoBll();
            List<tbl_Maestro_Condiciones_de_pago> listaCondicionesPago = objCondicionesdePagoBll.listadoCondcionesPagoByGym(cdGimnasioAct);
            condicionesPagoList += "<option value='0'>Seleccione</option>";
            foreach (tbl_Maestro_Condiciones_de_pago objCon in listaCondicionesPago)
            {
                condicionesPagoList += "<option value='" + objCon.id + "'>" + System.Web.HttpUtility.HtmlEncode(objCon.descripcion.Trim()) + "</option>";
            }

            //Cargar Monedas
            MonedasBll objMonedasBll = new MonedasBll();
            List<gim_divisas> listaMonedas = objMonedasBll.listadoMonedasByGym(cdGimnasioAct);
            monedasList += "<option value='0'>Seleccione</option>";
            foreach (gim_divisas objMon in listaMonedas)
            {
                monedasList += "<option value='" + objMon.div_intId + "'>" + System.Web.HttpUtility.HtmlEncode(objMon.div_strDescripcion.Trim()) + "</option>";
            }

            //Cargar Esquema de tributos fiscales
            ImpuestosBll objImpuestosBll = new ImpuestosBll();
            List<tbl_Maestro_Impuestos> listaImpuestosBll = objImpuestosBll.listadoImpuestosByGym(cdGimnasioAct);
            // The option value is the tax scheme's text code, not a number, and it is encoded like
            // the text.
            foreach (tbl_Maestro_Impuestos objImp in listaImpuestosBll)
            {
                esquemaTributosFiscalesList += "<option value='" + System.Web.HttpUtility.HtmlEncode(objImp.codigo_string) + "'>" + System.Web.HttpUtility.HtmlEncode(objImp.descripcion.Trim()) + "</option>";
            }
        }
        /// <summary>
        /// Builds and sends the registration email. It fetches the gym's template for tipo, or
        /// falls back to a fixed HTML body, then fills the placeholders and sends to the company
        /// address. Every text argument has Trim called on it, so none may be null. The method
        /// returns true whenever Enviar_Correo_Desde_Gimnasio returns, and an exception from the
        /// send reaches the caller.
        /// </summary>
        protected static bool EnvioCorreo(string tipo, string PrimerNombreContactoEmpresaC, string RazonSocialEmpresaC, int cdgimnasio, string TelefonoEmpresaC, string EmailEmpresaC)
        {
            bool resulta = false;
            EnvioMail objEnvioMail = new EnvioMail();

            //Cargar_Titulo
            FormatoCorreoBll objFormatoCorreoBll = new FormatoCorreoBll();
            string CuerpoCorreo = objFormatoCorreoBll.GetCuerpoFormato(tipo, cdgimnasio);
            string Titulo = "";
            GimnasioBll objGimnasioBll = new GimnasioBll();
            gim_gimnasio objGimnasio = objGimnasioBll.GetGymById(cdgimnasio);
            // If the gym or its name is missing, Titulo stays empty and the subject begins with "
            // - Autoinscripción".
            if (objGimnasio != null)
                if (objGimnasio.gim_nombre_gimnasio != null)
                    Titulo = objGimnasio.gim_nombre_gimnasio.Trim();

            //Cargar el diseño de la plantilla correo
            if (CuerpoCorreo != null && CuerpoCorreo != string.Empty)
            {
                // Each tag is replaced in three spellings: as written, all lowercase and all
                // uppercase. A template containing "##razonsocialempresac##" is therefore filled
                // too, but a mixed-case variant other than the original is not. In the as-written
                // replacement, the contact name goes in untrimmed.
                CuerpoCorreo = CuerpoCorreo.Replace("##PrimerNombreContactoEmpresaC##", PrimerNombreContactoEmpresaC).Replace("##PrimerNombreContactoEmpresaC##".ToLower(), PrimerNombreContactoEmpresaC.Trim()).Replace("##PrimerNombreContactoEmpresaC##".ToUpper(), PrimerNombreContactoEmpresaC.Trim());
                // The ##NombreContactoEmpresaC## tag is filled with the same contact argument, so
                // templates using either tag show the contact name.
                CuerpoCorreo = CuerpoCorreo.Replace("##NombreContactoEmpresaC##", PrimerNombreContactoEmpresaC.Trim()).Replace("##NombreContactoEmpresaC##".ToLower(), PrimerNombreContactoEmpresaC.Trim()).Replace("##NombreContactoEmpresaC##".ToUpper(), PrimerNombreContactoEmpresaC.Trim());
                CuerpoCorreo = CuerpoCorreo.Replace("##RazonSocialEmpresaC##", RazonSocialEmpresaC.Trim()).Replace("##RazonSocialEmpresaC##".ToLower(), RazonSocialEmpresaC.Trim()).Replace("##RazonSocialEmpresaC##".ToUpper(), RazonSocialEmpresaC.Trim());
                CuerpoCorreo = CuerpoCorreo.Replace("##TelefonoEmpresaC##", TelefonoEmpresaC.Trim()).Replace("##TelefonoEmpresaC##".ToLower(), TelefonoEmpresaC.Trim()).Replace("##TelefonoEmpresaC##".ToUpper(), TelefonoEmpresaC.Trim());
                CuerpoCorreo = CuerpoCorreo.Replace("##EmailEmpresaC##", EmailEmpresaC.Trim()).Replace("##EmailEmpresaC##".ToLower(), EmailEmpresaC.Trim()).Replace("##EmailEmpresaC##".ToUpper(), EmailEmpresaC.Trim());
            }
            else
            {
                // Used when the gym has no template for tipo or the template is empty. The body
                // starts with tipo itself, and the same tags are then filled below.
                CuerpoCorreo = tipo + @" </br> Cordial saludo, <br/> <br/> Se ha realizado la inscripsión de la empresa:<br/> 
                                ##PrimerNombreContactoEmpresaC##,
                                <br/>Empresa: ##RazonSocialEmpresaC##,
                               <br/> Teléfono: ##TelefonoEmpresaC##,
                               <br/> ##EmailEmpresaC##
                               <br/>Por favor no responder este email, es informativo.";
                CuerpoCorreo = CuerpoCorreo.Replace("##PrimerNombreContactoEmpresaC##", PrimerNombreContactoEmpresaC).Replace("##PrimerNombreContactoEmpresaC##".ToLower(), PrimerNombreContactoEmpresaC.Trim()).Replace("##PrimerNombreContactoEmpresaC##".ToUpper(), PrimerNombreContactoEmpresaC.Trim());
                CuerpoCorreo = CuerpoCorreo.Replace("##NombreContactoEmpresaC##", PrimerNombreContactoEmpresaC.Trim()).Replace("##NombreContactoEmpresaC##".ToLower(), PrimerNombreContactoEmpresaC.Trim()).Replace("##NombreContactoEmpresaC##".ToUpper(), PrimerNombreContactoEmpresaC.Trim());
                CuerpoCorreo = CuerpoCorreo.Replace("##RazonSocialEmpresaC##", RazonSocialEmpresaC.Trim()).Replace("##RazonSocialEmpresaC##".ToLower(), RazonSocialEmpresaC.Trim()).Replace("##RazonSocialEmpresaC##".ToUpper(), RazonSocialEmpresaC.Trim());
                CuerpoCorreo = CuerpoCorreo.Replace("##TelefonoEmpresaC##", TelefonoEmpresaC.Trim()).Replace("##TelefonoEmpresaC##".ToLower(), TelefonoEmpresaC.Trim()).Replace("##TelefonoEmpresaC##".ToUpper(), TelefonoEmpresaC.Trim());
                CuerpoCorreo = CuerpoCorreo.Replace("##EmailEmpresaC##", EmailEmpresaC.Trim()).Replace("##EmailEmpresaC##".ToLower(), EmailEmpresaC.Trim()).Replace("##EmailEmpresaC##".ToUpper(), EmailEmpresaC.Trim());
            }

            // The subject joins the gym name with fixed registration text. The company email
            // passed in is the recipient.
            objEnvioMail.Enviar_Correo_Desde_Gimnasio(cdgimnasio, EmailEmpresaC, Titulo + " - Autoinscripción Web de Empresas - ¡Confirmación de registro!",
                CuerpoCorreo);
            resulta = true;
            return resulta;
        }



        /// <summary>
        /// Returns option markup for the sub-groups of the chosen group within the session's gym,
        /// or an empty string when there is no session. Its first option has value 0 and no text,
        /// unlike the "Seleccione" entries on the page. Names are encoded but not trimmed.
        /// </summary>
        [WebMethod]
        public static string cargarDatosSubGrupo(int intidGrupo)
        {
            // Respaldo con la sesion de variables
            ObjSession objSesion = new ObjSession();
            objSesion = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (objSesion == null) return "";
            SubgruposBll objSubgruposBll = new SubgruposBll();
            List<gim_subgrupos> listaSubgruposxGym = objSubgruposBll.GetSubgruposxGrupos(intidGrupo, objSesion.cdgimnasio);
            string subgruposList = "<option value='0'></option>";
            foreach (gim_subgrupos objSubg in listaSubgruposxGym)
            {
                subgruposList += "<option value='" + objSubg.subg_intcodigo + "'>" + System.Web.HttpUtility.HtmlEncode(objSubg.subg_charnombre) + "</option>";
            }
            return subgruposList;
        }

        /// <summary>
        /// Returns null without a session. Otherwise it delegates to listEmpresasClientes with the
        /// gym id and the session's own NitGimnasio, which picks the gym's enterprise record.
        /// </summary>
        [WebMethod]
        public static DataEnterpriseClient cargarEmpresasClientes()
        {
            // Respaldo con la sesion de variables
            ObjSession objSesion = new ObjSession();
            objSesion = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (objSesion == null) return null;
            return listEmpresasClientes(objSesion.cdgimnasio, objSesion.NitGimnasio);

        }


        /// <summary>
        /// Returns the company found by nit in the session's gym as JSON text produced by
        /// JsonConvert, so the caller must parse the string it receives. If no company is found,
        /// the serializer yields the text "null".
        /// </summary>
        [WebMethod]
        public static string cargarEditarEmpresasClientes(string nit)
        {
            // Respaldo con la sesion de variables
            ObjSession objSesion = new ObjSession();
            objSesion = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (objSesion == null) return null;

            EmpresasClientesBll objEmpresasClientesBll = new EmpresasClientesBll();
            gim_empresasclientes objEmpresasClientes = objEmpresasClientesBll.getEmpresaByNit(nit, objSesion.cdgimnasio);
            return JsonConvert.SerializeObject(objEmpresasClientes);
        }

        /// <summary>
        /// Lists the plans linked to a company nit. Each row's pla_codigo is parsed with int.Parse,
        /// so a null or non-numeric value throws a FormatException and the call fails.
        /// </summary>
        [WebMethod]
        public static List<planes> generarDatosPlanesEmpresas(string nit)
        {
            // Respaldo con la sesion de variables
            ObjSession objSesion = new ObjSession();
            objSesion = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (objSesion == null) return null;

            List<planes> listaDevolver = new List<planes>();
            PlanesEmpresasClientesBll objPlanesEmpresasClientesBll = new PlanesEmpresasClientesBll(objSesion.cdgimnasio);
            DataTable dtPlanesEmpresas = objPlanesEmpresasClientesBll.getPlanesEmpresaNombrexGym(nit, objSesion.cdgimnasio);

            foreach (DataRow drFila in dtPlanesEmpresas.Rows)
            {
                planes objPlan = new planes();
                objPlan.idPlan = int.Parse(drFila["pla_codigo"].ToString());
                objPlan.descripcion = drFila["pla_descripc"].ToString();
                listaDevolver.Add(objPlan);
            }

            return listaDevolver;
        }

        /// <summary>
        /// Same shape as the plan method, reusing the planes class: idPlan carries the extra
        /// charge's nro_cobro and descripcion carries detalle_cobro.
        /// </summary>
        [WebMethod]
        public static List<planes> generarDatosCobroAdicionalEmpresas(string nit)
        {
            // Respaldo con la sesion de variables
            ObjSession objSesion = new ObjSession();
            objSesion = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (objSesion == null) return null;

            List<planes> listaDevolver = new List<planes>();
            PlanesEmpresasClientesBll objPlanesEmpresasClientesBll = new PlanesEmpresasClientesBll(objSesion.cdgimnasio);
            DataTable dtPlanesEmpresas = objPlanesEmpresasClientesBll.getCobroAdicionalEmpresaNombrexGym(nit, objSesion.cdgimnasio);

            foreach (DataRow drFila in dtPlanesEmpresas.Rows)
            {
                planes objPlan = new planes();
                objPlan.idPlan = int.Parse(drFila["nro_cobro"].ToString());
                objPlan.descripcion = drFila["detalle_cobro"].ToString();
                listaDevolver.Add(objPlan);
            }

            return listaDevolver;
        }

        /// <summary>
        /// Saves a client company for the session's gym. It maps every form value onto one record,
        /// checks the invoice email, parses the plan and extra-charge id lists, and then inserts or
        /// updates based on insertar. Link rows are written only after the main record is saved
        /// successfully. Failures of Insert or update return "Error," strings, while parse errors
        /// and the invoice-email check throw.
        /// </summary>
        [WebMethod]
        public static string guardarEmpresasClientes(string nit, string nombre, string contacto, string telefono, string direccion, string email,
            bool corporativo, bool convenio, int grupo, int subgrupo, int numempleados, bool factcxc, int codcobroadic, bool factultdiames,
            int numdiafact, string planes, string cobrosAdicionales, bool insertar, bool emprcli_bitRegistroBene, string emailInvoices,
            int typePersonID, string realNIT, string verificationDigit, int taxSystemID, string responsabilities, bool bitCambioNit,
            string Nit_Glo, string Esquema_de_tributos_fiscales, string Numero_de_registro_ID_tributario, string direccionExterior,
            string direccionInterior, int barrio, int localidad, int ciudad, int departamento, int pais, int condicionesPago, int moneda)
        {
            // Respaldo con la sesion de variables
            ObjSession objSesion = new ObjSession();
            objSesion = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (objSesion == null) return null;

            EmpresasClientesBll objEmpresasClientesBll = new EmpresasClientesBll(objSesion.cdgimnasio);
            gim_empresasclientes objEmpresaCliente = new gim_empresasclientes();
            objEmpresaCliente.emprcli_strNit = nit;
            objEmpresaCliente.emprcli_strNombre = nombre;
            objEmpresaCliente.emprcli_strContacto = contacto;
            objEmpresaCliente.emprcli_strTelefono = telefono;
            objEmpresaCliente.emprcli_strDireccion = direccion;
            objEmpresaCliente.emprcli_strEmail = email;
            objEmpresaCliente.emprcli_bitcorporativo = corporativo;
            objEmpresaCliente.emprcli_bitconvenio = convenio;
            objEmpresaCliente.emprcli_intgrupo = grupo;
            objEmpresaCliente.emprcli_intsubgrupo = subgrupo;
            objEmpresaCliente.emprcli_intnumempleados = numempleados;
            objEmpresaCliente.emprcli_boolFactCxC = factcxc;
            objEmpresaCliente.emprcli_intCodCobroAdic = codcobroadic;
            objEmpresaCliente.emprcli_boolFactUltDiaMes = factultdiames;
            objEmpresaCliente.emprcli_intNumDiaFact = numdiafact;
            objEmpresaCliente.cdgimnasio = objSesion.cdgimnasio;
            // The same fixed replica string is also set on every plan and extra-charge link row
            // below.
            objEmpresaCliente.bits_replica = "111111111111111111111111111111";
            // The record's flag is always saved as false. The emprcli_bitRegistroBene parameter is
            // only used to decide whether the email is sent.
            objEmpresaCliente.emprcli_bitRegistroBene = false;
            objEmpresaCliente.TypePersonID = typePersonID;
            objEmpresaCliente.TaxSystemID = taxSystemID;
            objEmpresaCliente.RealNIT = realNIT;
            objEmpresaCliente.VerificationDigit = verificationDigit;
            objEmpresaCliente.strResponsabilities = responsabilities;
            objEmpresaCliente.Esquema_de_tributos_fiscales = Esquema_de_tributos_fiscales;
            objEmpresaCliente.Numero_de_registro_ID_tributario = Numero_de_registro_ID_tributario;
            objEmpresaCliente.Direccion_exterior = direccionExterior;
            objEmpresaCliente.Direccion_interior = direccionInterior;
            // Location, payment-terms and currency ids are stored as text. A placeholder choice of
            // 0 is saved as "0".
            objEmpresaCliente.Barrio = barrio.ToString();
            objEmpresaCliente.Localidad = localidad.ToString();
            objEmpresaCliente.Ciudad = ciudad.ToString();
            objEmpresaCliente.Departamento = departamento.ToString();
            objEmpresaCliente.Pais = pais.ToString();
            objEmpresaCliente.Condiciones_de_pago = condicionesPago.ToString();
            objEmpresaCliente.Moneda = moneda.ToString();

            // This check runs before anything is written, so an empty or whitespace-only invoice
            // email saves nothing. It reaches the caller as an exception, not as an "Error,"
            // string.
            if (emailInvoices.Trim() == "") throw new Exception("No se permite vacio en el campo Contacto para recepción de facturas (correo)");
            objEmpresaCliente.EmailInvoices = emailInvoices;

            List<gim_empresasclientes_DetallePlanes> listaplanesempresa = new List<gim_empresasclientes_DetallePlanes>();
            // Plan codes arrive joined by pipes. For example, "12|15" gives two link rows with
            // codes 12 and 15, both tied to realNIT. An empty string gives an empty list. An empty
            // segment, such as from "12|", makes int.Parse throw.
            if (planes.Length > 0)
            {
                string[] aplanes = planes.Split("|".ToCharArray());
                foreach (string Planes in aplanes)
                {
                    gim_empresasclientes_DetallePlanes objPlaEmp = new gim_empresasclientes_DetallePlanes();
                    objPlaEmp.emprcliDP_FKpla_codigo = int.Parse(Planes);
                    // Links use realNIT, not the nit parameter that becomes emprcli_strNit on the
                    // company record.
                    objPlaEmp.emprcliDP_FKstrNit = realNIT;
                    objPlaEmp.cdgimnasio = objSesion.cdgimnasio;
                    objPlaEmp.emprcliDP_fechamodificado = DateTime.Now;
                    objPlaEmp.emprcliDP_modificado = 1;
                    objPlaEmp.bits_replica = "111111111111111111111111111111";
                    listaplanesempresa.Add(objPlaEmp);
                }
            }
            List<gim_empresasclientes_DetalleCobroAdicional> listaCobrosAdicionalesempresa = new List<gim_empresasclientes_DetalleCobroAdicional>();
            // Extra-charge codes follow the same pipe format and the same empty and parsing rules
            // as the plans above.
            if (cobrosAdicionales.Length > 0)
            {
                string[] aCobrosAdicionales = cobrosAdicionales.Split("|".ToCharArray());
                foreach (string CobrosAdicionales in aCobrosAdicionales)
                {
                    gim_empresasclientes_DetalleCobroAdicional objCobAdEmp = new gim_empresasclientes_DetalleCobroAdicional();
                    objCobAdEmp.FKcodigoCobro = int.Parse(CobrosAdicionales);
                    objCobAdEmp.FKstrNit = realNIT;
                    objCobAdEmp.cdgimnasio = objSesion.cdgimnasio;
                    objCobAdEmp.FechaCreacion = DateTime.Now;
                    objCobAdEmp.bits_replica = "111111111111111111111111111111";
                    listaCobrosAdicionalesempresa.Add(objCobAdEmp);
                }
            }
            

            // Used for both link tables and, on update, for the NIT-change procedure.
            PlanesEmpresasClientesBll objPlanesEmpresasClientesBll = new PlanesEmpresasClientesBll(objSesion.cdgimnasio);

            if (insertar)
            {
                if (objEmpresasClientesBll.Insert(objEmpresaCliente))
                {
                    objPlanesEmpresasClientesBll.GuardarPlanesEmpresasClienteNit(listaplanesempresa, objSesion.cdgimnasio, realNIT);
                    objPlanesEmpresasClientesBll.GuardarCobroAdicionalesEmpresasClienteNit(listaCobrosAdicionalesempresa, objSesion.cdgimnasio, realNIT);
                    //Envio del correo electronico en caso que el campo de correo este diligenciado y el check de Registrar como cliente Online este activado
                    string tipo = "";
                    // The email template name depends only on corporativo. A company that is not
                    // corporate gets the agreement template, even if convenio is false.
                    if (corporativo) {
                        tipo = "Inscripcion Empresas Corporativo";
                    } else {
                        tipo = "Inscripcion Empresas Convenio";
                    }
                    // The email goes out only when the company email is not blank and the caller
                    // asked for online registration.
                    if (email.Trim() != string.Empty && emprcli_bitRegistroBene)
                    {
                        EnvioCorreo(tipo, contacto, nombre, objSesion.cdgimnasio, telefono, email);
                    }
                    // The link saves and the email are not checked here, so this success text is
                    // returned once Insert has succeeded.
                    return "Exitoso,La empresa cliente se registró correctamente";
                }
                else
                {
                    return "Error,No se pudo insertar el registro";
                }
            }
            else
            {
                // When the NIT changes, the record is updated with Nit_Glo as its RealNIT. The
                // links below are still saved under the realNIT argument, and the procedure
                // receives both values.
                if (bitCambioNit)
                {
                    objEmpresaCliente.RealNIT = Nit_Glo;
                }
                if (objEmpresasClientesBll.updateEmpresaCliente(objEmpresaCliente))
                {
                    objPlanesEmpresasClientesBll.GuardarPlanesEmpresasClienteNit(listaplanesempresa, objSesion.cdgimnasio, realNIT);
                    objPlanesEmpresasClientesBll.GuardarCobroAdicionalesEmpresasClienteNit(listaCobrosAdicionalesempresa, objSesion.cdgimnasio, realNIT);
                    DataTable dtOut = new DataTable();
                    if (bitCambioNit)
                    {
                        // Runs the NIT-change procedure with an empty mode. Whether it returns any
                        // rows decides the success message at the end.
                        dtOut = objPlanesEmpresasClientesBll.spCambiodeNitEmpresaClientes(objSesion.cdgimnasio, realNIT, Nit_Glo, "");
                    }

                    //Envio del correo electronico en caso que el campo de correo este diligenciado y el check de Registrar como cliente Online este activado
                    string tipo = "";
                    if (corporativo) {
                        tipo = "Inscripcion Empresas Corporativo";
                    } else {
                        tipo = "Inscripcion Empresas Convenio";
                    }
                    if (email.Trim() != string.Empty && emprcli_bitRegistroBene)
                    {
                        EnvioCorreo(tipo, contacto, nombre, objSesion.cdgimnasio, telefono, email);
                    }

                    // This second call, with mode "Update", runs on every successful update
                    // whether or not bitCambioNit is set, and its result is discarded.
                    objPlanesEmpresasClientesBll.spCambiodeNitEmpresaClientes(objSesion.cdgimnasio, realNIT, Nit_Glo, "Update");

                    // dtOut stays the empty table created above unless the NIT-change branch ran
                    // and returned rows. In that case the plain update message is returned.
                    if (dtOut.Rows.Count > 0)
                    {
                        return "Exitoso,El campo NIT/Identificador único de la empresa cliente fue actualizado en toda la base de datos de manera correcta";
                    }
                    else
                    {
                        return "Exitoso,La empresa cliente se actualizó correctamente";
                    }
                    
                }
                else
                {
                    return "Error,No se pudo actualizar el registro";
                }
            }
        }

        /// <summary>
        /// Unlike the methods above, this one throws "SesionMuerta" when there is no session
        /// instead of returning null, so the caller sees a failed request.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<gim_companyResponsabilities> GetResponsabilitiesList()
        {
            // Respaldo con la sesion de variables
            ObjSession objSesion = new ObjSession();
            objSesion = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (objSesion == null) throw new Exception("SesionMuerta");

            CompanyResponsabilitiesBLL objCompanyResponsabilitiesBLL = new CompanyResponsabilitiesBLL(objSesion.cdgimnasio);
            List<gim_companyResponsabilities> listaCompanyResponsabilities = new List<gim_companyResponsabilities>();
            listaCompanyResponsabilities = objCompanyResponsabilitiesBLL.GetResponsabilities();

            return listaCompanyResponsabilities;
        }

        /// <summary>
        /// Returns the postal code of a neighbourhood in the session's gym. If GetBarrio returns
        /// null, reading codigo_postal throws a NullReferenceException.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static string GetCodigoPostalBarrioSelecionado(int idBarrio)
        {
            // Respaldo con la sesion de variables
            ObjSession objSesion = new ObjSession();
            objSesion = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (objSesion == null) throw new Exception("SesionMuerta");

            BarriosBll barrioBll = new BarriosBll(objSesion.cdgimnasio);
            gim_barrios barrio = new gim_barrios();
            barrio = barrioBll.GetBarrio(idBarrio, objSesion.cdgimnasio);

            return barrio.codigo_postal;
        }

        /// <summary>
        /// Builds everything the company grid needs in one object: the gym's client companies,
        /// whether the gym's enterprise has a technological supplier, and the person-type and
        /// tax-system lists. The enterprise is looked up by nitBranch. When it is missing, the
        /// method throws after the client query has already run.
        /// </summary>
        public static DataEnterpriseClient listEmpresasClientes(int cdgimnasio, string nitBranch)
        {
            DataEnterpriseClient dataEnterpriseClient = new DataEnterpriseClient();
            Funciones objFun = new Funciones();
            List<EmpresasClientes> listaDevuelta = new List<EmpresasClientes>();
            DataTable dtEmpresasClientes = new DataTable();
            dtEmpresasClientes = consultarEmpresasClientes(cdgimnasio);

            // Get Enterprise
            EmpresasBll enterpriseBll = new EmpresasBll(cdgimnasio);

            eEnterprise eEnterprise = new eEnterprise();
            eEnterprise = enterpriseBll.geteEnterprisewithoutscript(nitBranch, cdgimnasio);

            if (eEnterprise == null)
            {
                throw new Exception("No se encontro gimnasio por el nit");
            }

            // technologicalSupplierID is nullable. Any value, including 0, counts as having a
            // supplier.
            dataEnterpriseClient.haveTechnologicalSupplier = eEnterprise.technologicalSupplierID.HasValue ? true : false;
            
            // Every column is copied as text. Boolean columns become "True" or "False", and a
            // database null becomes an empty string.
            foreach (DataRow drEmpresasClientes in dtEmpresasClientes.Rows)
            {
                EmpresasClientes emc = new EmpresasClientes();
                emc.nit = drEmpresasClientes["emprcli_strNit"].ToString();
                emc.razonSocial = drEmpresasClientes["emprcli_strNombre"].ToString();
                emc.contacto = drEmpresasClientes["emprcli_strContacto"].ToString();
                emc.telefono = drEmpresasClientes["emprcli_strTelefono"].ToString();
                emc.direccion = drEmpresasClientes["emprcli_strDireccion"].ToString();
                emc.email = drEmpresasClientes["emprcli_strEmail"].ToString();
                // The beneficiaries field is filled from the employee count column.
                emc.befenicarios = drEmpresasClientes["emprcli_intnumempleados"].ToString();
                // The plan code is always "0" in this list. Linked plans come from
                // generarDatosPlanesEmpresas instead.
                emc.codPlan = "0";
                emc.convenio = drEmpresasClientes["emprcli_bitconvenio"].ToString();
                emc.corporativo = drEmpresasClientes["emprcli_bitcorporativo"].ToString();
                emc.diafactura = drEmpresasClientes["emprcli_intNumDiaFact"].ToString();
                emc.facturaultdia = drEmpresasClientes["emprcli_boolFactUltDiaMes"].ToString();
                emc.grupo = drEmpresasClientes["emprcli_intgrupo"].ToString();
                emc.subgrupo = drEmpresasClientes["emprcli_intsubgrupo"].ToString();
                emc.realNIT = drEmpresasClientes["RealNIT"].ToString();
                emc.verificationDigit = drEmpresasClientes["VerificationDigit"].ToString();
                emc.responsabilities = drEmpresasClientes["strResponsabilities"].ToString();
           
                listaDevuelta.Add(emc);
            }

            dataEnterpriseClient.listEnterpriseClient = listaDevuelta;

            // Get List Type Person
            TypePersonBll typePersonBll = new TypePersonBll(cdgimnasio);
            dataEnterpriseClient.listTypePerson = typePersonBll.getListTypePerson();

            TaxSystemBLL taxSystemBLL = new TaxSystemBLL(cdgimnasio);
            dataEnterpriseClient.listTaxSystem = taxSystemBLL.getListTaxSistem();

            return dataEnterpriseClient;
        }
        /// <summary>
        /// Returns the client companies of one gym as a DataTable. It is the table that
        /// listEmpresasClientes maps into EmpresasClientes objects.
        /// </summary>
        public static DataTable consultarEmpresasClientes(int cdgimnasio)
        {
            DataTable dtTemp = new DataTable();
            EmpresasClientesBll objEmpresasClientesBll = new EmpresasClientesBll(cdgimnasio);
            return dtTemp = objEmpresasClientesBll.consultarEmpresaClientePorGym(cdgimnasio);
        }

        #region Clases

        /// <summary>
        /// A string-only row for the client-side grid, filled column by column in
        /// listEmpresasClientes.
        /// </summary>
        public class EmpresasClientes
        {
            public string nit { get; set; }
            public string razonSocial { get; set; }
            public string contacto { get; set; }
            public string telefono { get; set; }
            public string direccion { get; set; }
            public string email { get; set; }
            public string facturaultdia { get; set; }
            public string diafactura { get; set; }
            public string convenio { get; set; }
            public string corporativo { get; set; }
            public string codPlan { get; set; }
            public string befenicarios { get; set; }
            public string grupo { get; set; }
            public string subgrupo { get; set; }
            public string realNIT { get; set; }
            public string verificationDigit { get; set; }
            public string responsabilities { get; set; }
        }

        /// <summary>
        /// Return type of cargarEmpresasClientes, grouping the company rows with the lookup lists
        /// and the supplier flag.
        /// </summary>
        public class DataEnterpriseClient
        {
            public List<EmpresasClientes> listEnterpriseClient { get; set; }
            public List<eGenericEntity> listTypePerson { get; set; }
            public List<eGenericEntity> listTaxSystem { get; set; }
            public Boolean haveTechnologicalSupplier { get; set; }
        }

        /// <summary>
        /// An id and text pair, returned for both linked plans and linked extra charges.
        /// </summary>
        public class planes
        {
            public int idPlan { get; set; }
            public string descripcion { get; set; }
        }
        #endregion
    }
}
