/*
 * Runs a branch (sucursal) maintenance page. On the first GET, Page_Load fills public string
 * fields with ready-made HTML option markup for the page's drop-downs. Everything else runs
 * through static page methods called from script. Each one reads the "Empleado" session object and
 * scopes every business-layer call to its cdgimnasio. guardarSucursalUpdate is the central path:
 * it validates the data, checks code uniqueness and the branch limit, and builds a gim_sucursales
 * entity. It may take the branch out of pre-opening and enforces location rules when commerce data
 * exists, then inserts or updates and finally rewrites benefits and the main image. Results come
 * back as "Exitoso,"/"Error," prefixed strings or as exceptions whose message is the user-facing
 * text.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.Session;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using System.Data;
using System.Web.Services;
using System.Drawing;
using System.IO;
using Solnotra.NorriVo.wsMelleTia;
using Solnotra.NorriVo.AppCode;
using Newtonsoft.Json;
using NorriVo.Core.Entidades;

namespace Solnotra.NorriVo.Empleado.Maestros
{
    public partial class SucursalesNew : System.Web.UI.Page
    {
        #region Atributos Privados
        /// <summary>
        /// Reset to empty at the start of every load and set to "Error," plus the exception message
        /// when loading fails; nothing in this class reads it back.
        /// </summary>
        private string hdMensajeError = "";
        #endregion
        #region atributos publicos

        /// <summary>
        /// These fields hold concatenated option tags that the page markup emits during render. A
        /// new page object is built per request, so they start empty each time, and only a
        /// non-postback load fills them.
        /// </summary>
        public string empresasList = "";
        public string empleadosList = "";
        public string paisesList = "";
        public string dptoList = "";
        public string ciudadesList = "";
        public string resDianList = "";
        public string resDianOnlineList = "";
        public string dividsaList = "";

        #endregion

        #region Eventos
        /// <summary>
        /// Loads the drop-down data only on the first request. Any exception in that work is caught
        /// and turned into the error text instead of reaching the user as an unhandled page error.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                hdMensajeError = "";
                ObjSession usuarioSesion = new ObjSession();
                // If the session slot is empty the cast gives null. The ValidarSiHaySesion check
                // below runs before the first use of cdgimnasio, and the method returns early when
                // it fails.
                usuarioSesion = (ObjSession)Session["Empleado"];

                // Postbacks skip the loading entirely, so on a postback every option field stays
                // empty.
                if (!IsPostBack)
                {
                    if (!AppCode.RegistrarSesion.ValidarSiHaySesion())
                    {
                        return;
                    }
                    // The gym id is passed explicitly, but cargarDatosCombos also reads the
                    // session again for the location and currency lists; both come from the same
                    // session object here.
                    cargarDatosCombos(usuarioSesion.cdgimnasio);

                }
            }
            catch (Exception ex)
            {
                // The message is prefixed with "Error," to match the "Exitoso,"/"Error,"
                // convention the page methods use for their results.
                hdMensajeError = "Error," + ex.Message;
            }
        }

        /// <summary>
        /// Builds each list by appending one option tag per record to its field. Companies,
        /// employees and resolutions use the gym id parameter; countries, departments, cities and
        /// currencies use the session's cdgimnasio.
        /// </summary>
        private void cargarDatosCombos(int cdGimnasioAct)
        {
            ObjSession usuarioSesion = new ObjSession();
            usuarioSesion = (ObjSession)HttpContext.Current.Session["Empleado"];

            //Cargar Empresas
            EmpresasBll objEmpresaBLL = new EmpresasBll(cdGimnasioAct);
            List<gim_empresas> templateEmpresa = objEmpresaBLL.ListsRazonSocialGym2(cdGimnasioAct);
            foreach (gim_empresas p in templateEmpresa)
            {
                // The company list has no placeholder entry, so the first company is the default
                // selection; the option value is the company's NIT.
                empresasList = empresasList + "<option value='" + p.gim_nit + "'>" + p.gim_razon_social + "</option>";
            }

            //Cargar Empleados Activos
            EmpleadosBll objEmpBLL = new EmpleadosBll(cdGimnasioAct);
            DataTable templateEmpleado = objEmpBLL.GetListadoEmpleadosActivos(cdGimnasioAct);

            // Starts with value 0 "Ninguno" so a branch can have no contact employee. Here the
            // value and text are HTML-encoded before concatenation; the other lists insert their
            // values directly.
            empleadosList = "<option value='0'>Ninguno</option>";
            foreach (DataRow p in templateEmpleado.Rows)
            {
                empleadosList = empleadosList + "<option value='" + HttpUtility.HtmlEncode(Convert.ToString(p["identifica"])) + "'>" + HttpUtility.HtmlEncode(Convert.ToString(p["nombres"])) + "</option>";
            }

            //Cargar Resolución Dian
            DianBll objDianBLL = new DianBll(cdGimnasioAct);
            List<gim_dian> templateDian = objDianBLL.ListaDian(cdGimnasioAct);
            // Both resolution lists come from one query. Every resolution goes into resDianList,
            // but only those with dia_bitventaonline true go into resDianOnlineList. A null flag
            // counts as false through "?? false", so such a resolution appears only in the local
            // list.
            resDianList = "<option value='0'>Ninguna</option>";
            resDianOnlineList = "<option value='0'>Ninguna</option>";
            foreach (gim_dian p in templateDian)
            {
                resDianList = resDianList + "<option value='" + p.dia_codigo + "'>" + p.dia_resolucion + "</option>";

                if (p.dia_bitventaonline ?? false)
                {
                    resDianOnlineList = resDianOnlineList + "<option value='" + p.dia_codigo + "'>" + p.dia_resolucion + "</option>";
                }
            }

            PaisesBll listaPais = new PaisesBll();
            List<tblPaises> listaTblPaises = new List<tblPaises>();

            // Countries start with a value-0 "Seleccione" placeholder. A null or empty result
            // leaves only the placeholder, and the later location checks treat 0 as "not chosen".
            paisesList = "<option value='0'>Seleccione</option>";
            listaTblPaises = listaPais.obtenerTodos(usuarioSesion.cdgimnasio);
            if (listaTblPaises != null && listaTblPaises.Count > 0)
            {
                foreach (tblPaises p in listaTblPaises)
                {
                    paisesList = paisesList + "<option value='" + p.pai_codigo + "'>" + p.pai_nombre + "</option>";
                }
            }

            DepartamentosBll listDep = new DepartamentosBll();
            List<gim_departamentos> listaDepartamento = new List<gim_departamentos>();

            // Loads every department for the gym with no country filter; GetDataSelect narrows the
            // list to one country when the user picks a country.
            dptoList = "<option value='0'>Seleccione</option>";
            listaDepartamento = listDep.listaDepartamentos(usuarioSesion.cdgimnasio);
            if (listaDepartamento != null && listaDepartamento.Count > 0)
            {
                foreach (gim_departamentos p in listaDepartamento)
                {
                    dptoList = dptoList + "<option value='" + p.dep_codigo + "'>" + p.dep_nombre + "</option>";
                }
            }

            CiudadesBll listCiu = new CiudadesBll();
            List<gim_ciudades> listaCiudad = new List<gim_ciudades>();

            ciudadesList = "<option value='0'>Seleccione</option>";
            // Likewise loads all cities of the gym; GetDataSelect with "ddlDpto" later narrows
            // them to one department.
            listaCiudad = listCiu.listaCiudadesByGym(usuarioSesion.cdgimnasio);
            if (listaCiudad != null && listaCiudad.Count > 0)
            {
                foreach (gim_ciudades p in listaCiudad)
                {
                    ciudadesList = ciudadesList + "<option value='" + p.ciu_codigo + "'>" + p.ciu_nombre + "</option>";
                }
            }

            SucursalesBll sucBll = new SucursalesBll(cdGimnasioAct);
            List<gim_divisas> listaDvisa = new List<gim_divisas>();

            // Currencies are only checked for null; an empty list leaves just the value-0
            // placeholder.
            listaDvisa = sucBll.ListasDivisas(usuarioSesion.cdgimnasio);
            dividsaList = "<option value='0'>Seleccione</option>";

            if (listaDvisa != null)
            {
                foreach (var p in listaDvisa)
                {
                    dividsaList = dividsaList + "<option value='" + p.div_intId + "'>" + p.div_strDescripcion + "</option>";
                }
            }
        }
        #endregion

        #region Metodos
        /// <summary>
        /// Returns null both when there is no session and when the gym has no branches, because
        /// listSucursales returns null on zero rows. The caller must treat null as "nothing to
        /// show".
        /// </summary>
        [WebMethod]
        public static List<Sucursales> cargarSucursales()
        {
            ObjSession s = new ObjSession();
            s = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (s == null)
            {
                return null;
            }

            return listSucursales(s.cdgimnasio, s.IdSucursal);

        }

        /// <summary>
        /// Loads one branch for editing and normalises endHour to "HH:mm" text for the time input.
        /// For example, "1900-01-01 12:30:00" becomes "12:30". Text that Convert.ToDateTime cannot
        /// parse under the current culture is replaced with the current time of day instead of
        /// failing the request.
        /// </summary>
        [WebMethod]
        public static eBranchComplete cargarEditarSucursales(int id)
        {
            ObjSession s = new ObjSession();
            s = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (s == null)
            {
                // The literal message "DeadSession" is what these methods throw when the session
                // has expired, so script can tell an expired session apart from other errors.
                throw new Exception("DeadSession");
            }

            SucursalesBll c = new SucursalesBll(s.cdgimnasio);

            eBranchComplete template = new eBranchComplete();
            template = c.GetBranchByIdSpecial(id, s.cdgimnasio);

            if (template != null)
            {
                if (!string.IsNullOrEmpty(template.endHour))
                {
                    try
                    {
                        template.endHour = Convert.ToDateTime(template.endHour).ToString("HH:mm");
                    }
                    catch
                    {
                        template.endHour = DateTime.Now.ToString("HH:mm");
                    }
                }
            }
            return template;
        }

        /// <summary>
        /// Saves a branch in a fixed order. Validation and the duplicate-code and branch-limit
        /// checks come first, before any write. Then the entity is built, the optional exit from
        /// pre-opening runs, and the location fields are checked. Only after all of that does it
        /// insert or update, followed by benefits (and images on update). Rule failures return an
        /// "Error," string, while hard conflicts and missing location data throw.
        /// </summary>
        [WebMethod]
        public static string guardarSucursalUpdate(SucursalesUpdateSave SupdSav)
        {
            ObjSession s = new ObjSession();
            int CodSucursal = 0;
            s = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (s == null)
            {
                throw new Exception("DeadSession");
            }

            // Runs before any database call, so equal local and web resolutions are rejected
            // without a single lookup.
            ValidateBranchData(SupdSav);

            SucursalesBll c = new SucursalesBll(s.cdgimnasio);
            gim_sucursales templateValidate = new gim_sucursales();
            // This lookup by branch code does three jobs. It finds duplicates on insert, gives the
            // stored pre-opening flag on update, and decides whether commerce data is loaded. On
            // update it finds whichever row currently holds the submitted code, so a changed code
            // gives null here.
            templateValidate = c.GetBranchByIdCod(SupdSav.suc_strCodigo, s.cdgimnasio);

            if (SupdSav.insertar && templateValidate != null)
            {
                return "Error,No se pudo insertar el registro. Ya existe el código ingresado";
            }

            DataTable d = new DataTable();
            d = c.consultaSucursales(s.cdgimnasio);
            int sucursalesconsultadas = d.Rows.Count;

            // The branch limit comes from the request in cantidadlicencia and is compared with the
            // number of existing rows. With a limit of 5 and 5 rows the insert is refused; with 4
            // rows it goes ahead. Updates skip this check.
            if (SupdSav.insertar && SupdSav.cantidadlicencia <= sucursalesconsultadas)
            {
                return "Error,No se pudo insertar el registro. Excede la cantidad de sucursales permitidas";
            }

            gim_sucursales t = new gim_sucursales();
            if (SupdSav.insertar)
            {
                // A new primary key is taken from getIdConsecutivo. If ValidateBranch reports that
                // id as already used, the method throws instead of returning an error string, and
                // nothing has been written yet.
                CodSucursal = c.getIdConsecutivo(s.cdgimnasio);

                if (c.ValidateBranch(s.cdgimnasio, CodSucursal))
                {
                    throw new Exception("Ya existe una sucursal con el código asignado, por lo tanto no se puede guardar esta.");
                }
                t.suc_intpkIdentificacion = CodSucursal;
                t.suc_strCodigo = SupdSav.suc_strCodigo;
            }
            else
            {
                // On update the primary key comes from the request, while the code may change; the
                // row to change is identified by this id, not by the code.
                t.suc_intpkIdentificacion = SupdSav.suc_intpkIdentificacion;
                t.suc_strCodigo = SupdSav.suc_strCodigo;
            }

            t.suc_strNombre = SupdSav.suc_strNombre;
            t.suc_strTelefono = SupdSav.suc_strTelefono;
            t.suc_strDireccion = SupdSav.suc_strDireccion;
            t.suc_strfkEmpleado = SupdSav.suc_strfkEmpleado;
            t.suc_intfkCodigoDian = Convert.ToInt32(SupdSav.suc_intfkCodigoDian);

            t.suc_intfkCodigoDianWeb = Convert.ToInt32(SupdSav.suc_intfkCodigoDianWeb);

            // Stores the end-of-morning-shift time on today's date. The date is formatted
            // "yyyy/MM/dd", then a space and the time text are appended before parsing. For
            // example, hora "18:30" gives today at 18:30. Malformed time text makes DateTime.Parse
            // throw before anything is saved.
            t.suc_dtmHoraFinTurnoManana = DateTime.Parse(DateTime.Now.ToString("yyyy/MM/dd") + ' ' + SupdSav.hora);
            t.suc_strDescripcionCampo1 = SupdSav.suc_strDescripcionCampo1;
            t.suc_strDescripcionCampo2 = SupdSav.suc_strDescripcionCampo2;
            t.suc_strDescripcionCampo3 = SupdSav.suc_strDescripcionCampo3;
            t.cdgimnasio = s.cdgimnasio;
            // Every insert and update writes this same fixed bits_replica value, replacing
            // whatever the row held before.
            t.bits_replica = "111111111111111111111111111111";
            t.suc_strCodInfraestructuraCob = SupdSav.suc_strCodInfraestructuraCob;
            t.suc_strIDCentro_TG = SupdSav.suc_strIDCentro_TG;
            t.suc_strToken_TG = SupdSav.suc_strToken_TG;
            t.strNuCLA = SupdSav.strNuCLA;
            t.suc_bitActiva = SupdSav.suc_bitActiva;
            t.suc_bitCambiarFechaInicioDiaCompra = SupdSav.suc_bitCambiarFechaInicioDiaCompra;
            t.suc_bitPermiteCambioPlan = SupdSav.suc_bitPermiteCambioPlan;
            t.suc_Codigo_MSW = SupdSav.suc_Codigo_MSW;
            t.suc_modificado = SupdSav.suc_modificado;
            t.suc_strDatoCorreo = SupdSav.suc_strDatoCorreo;
            t.suc_strDatoFtp = SupdSav.suc_strDatoFtp;
            t.suc_strDatoPagina = SupdSav.suc_strDatoPagina;
            t.suc_strfkGimnasioNit = SupdSav.suc_strfkGimnasioNit;
            t.suc_strHorario = SupdSav.suc_strHorario;
            t.suc_strMail = SupdSav.suc_strMail;
            t.suc_strCodCompInterfazCont = SupdSav.suc_strCodCompInterfazCont;
            t.div_intId = Convert.ToInt32(SupdSav.div_intId);
            t.GuardarImprimeFactura = SupdSav.GuardarImprimeFactura;
            t.apiTokenForTechnologicalSupplier = SupdSav.apiTokenForTechnologicalSupplier;

            // sacarPreapertura becomes true only for a transition: the stored row was in
            // pre-opening and the request now sets swPreapertura to false. A stored false with a
            // requested false, or any insert (templateValidate null or insert rejected earlier),
            // leaves it false.
            bool sacarPreapertura = false;

            if (templateValidate != null && Convert.ToBoolean(templateValidate.swPreapertura) == true && SupdSav.swPreapertura == false)
            {
                sacarPreapertura = true;
            }

            t.swPreapertura = SupdSav.swPreapertura;
            t.suc_strCodCentroCostos = SupdSav.suc_strCodCentroCostos;
            t.CodeHealthServiceProvider = SupdSav.codeHealthServiceProvider;
            t.HealthAdministratorEntityCode = SupdSav.healthAdministratorEntityCode;
            t.NameHealthAdministratorEntity = SupdSav.nameHealthAdministratorEntity;
            t.suc_strMediosDePago = SupdSav.suc_strMediosDePago;
            t.ApplyCommissionDebitAccount = SupdSav.applyCommissionDA;
            t.CommissionDebitAccountId = SupdSav.commissionDAId;
            t.EstablishmentInvoiceNumber = SupdSav.EstablishmentInvoiceNumber;
            // Holds the extra pre-opening summary that is appended to the update result message;
            // it stays empty when no transition happens.
            string strSacarPreapertura = "";

            // Takes the branch out of pre-opening only on an update that turns the flag off. The
            // opening date is set from the request, then TblSacardeAperturaSucursal is called with
            // the branch id and the acting user's identification, and it returns a table of
            // counts.
            if (SupdSav.suc_dtmFechaApertura.ToString() != "" && SupdSav.insertar == false && sacarPreapertura == true)
            {
                t.suc_dtmFechaApertura = Convert.ToDateTime(SupdSav.suc_dtmFechaApertura);
                DataSet xSP = new DataSet("Preapertura");
                xSP = c.TblSacardeAperturaSucursal(s.cdgimnasio, SupdSav.suc_intpkIdentificacion, s.IdentificacionUsuario);

                if (xSP.Tables[0].Rows.Count > 0)
                {
                    // Each count column that comes back empty is treated as "0" so the string
                    // comparisons below work. For example, an empty CantFacturas with
                    // CantCortesias "3" still builds the detailed message.
                    string CantCobrosRecurrente = xSP.Tables[0].Rows[0]["CantCobrosRecurrente"].ToString() == "" ? "0" : xSP.Tables[0].Rows[0]["CantCobrosRecurrente"].ToString();
                    string CantDebitoAutomatico = xSP.Tables[0].Rows[0]["CantDebitoAutomatico"].ToString() == "" ? "0" : xSP.Tables[0].Rows[0]["CantDebitoAutomatico"].ToString();
                    string CantFacturas = xSP.Tables[0].Rows[0]["CantFacturas"].ToString() == "" ? "0" : xSP.Tables[0].Rows[0]["CantFacturas"].ToString();
                    string CantCortesias = xSP.Tables[0].Rows[0]["CantCortesias"].ToString() == "" ? "0" : xSP.Tables[0].Rows[0]["CantCortesias"].ToString();

                    // Only invoices and courtesies decide which message is built; the
                    // recurring-charge and automatic-debit counts are reported but never tested.
                    if (CantFacturas != "0" || CantCortesias != "0")
                    {
                        strSacarPreapertura = " " +
                        "<br> Se saco la sucursal de preapertura de manera exitosa. " +
                        "<br> Cantidad de planes actualizados en su vigencia: " + CantFacturas + " " +
                        "<br> Cantidad de Cortesia/Abonos actualizados en su vigencia: " + CantCortesias + " " +
                        "<br> Cantidad de débitos automáticos actualizados en su fecha del siguiente cobro: " + CantCobrosRecurrente + " " +
                        "<br> Cantidad de cuentas actualizadas como pendientes por inscribir: " + CantDebitoAutomatico + "";
                    }
                    else
                    {
                        strSacarPreapertura = " No se encontraron Facturas/Cortesias/Abonos para sacar de Preapertura";
                    }
                }
                else
                {
                    // No result row means the exit from pre-opening did not happen. The fields are
                    // reset and an exception is thrown, so the built entity is discarded and
                    // neither Update nor Insert runs.
                    t.suc_dtmFechaApertura = null;
                    t.swPreapertura = true;
                    throw new Exception("No se pudo sacar la sucursal de preapertura por favor pongase en contacto con el equipo de proyectos de SOLNOTRA Avance");
                }
            }

            DataCommerceBll objBLL = new DataCommerceBll(s.cdgimnasio);
            eDataCommerce objData = new eDataCommerce();

            // Commerce configuration is looked up only for an update whose code matched an
            // existing row; inserts, or updates whose code is new, always take the lenient
            // location path below. When several rows come back, only the first is used.
            if (SupdSav.insertar == false && templateValidate != null)
            {
                List<eDataCommerce> li = new List<eDataCommerce>();
                li = objBLL.getByGymBranch(s.cdgimnasio, SupdSav.suc_intpkIdentificacion);
                if (li.Count > 0)
                {
                    objData = li[0];
                }
                else
                {
                    objData = null;
                }
            }
            else
            {
                objData = null;
            }


            // Without commerce data, country, department and city are copied as given, including 0
            // for "Seleccione". These are int properties, so their ToString is never empty and the
            // 0 fallbacks are not reached through that test.
            if (objData == null)
            {
                if (SupdSav.suc_Pais.ToString() != String.Empty)
                {
                    t.suc_Pais = Convert.ToInt32(SupdSav.suc_Pais);
                }
                else
                {
                    t.suc_Pais = 0;
                }

                if (SupdSav.suc_Departamento.ToString() != String.Empty)
                {
                    t.suc_Departamento = Convert.ToInt32(SupdSav.suc_Departamento);
                }
                else
                {
                    t.suc_Departamento = 0;
                }

                if (SupdSav.suc_Ciudad.ToString() != String.Empty)
                {
                    t.suc_Ciudad = Convert.ToInt32(SupdSav.suc_Ciudad);
                }
                else
                {
                    t.suc_Ciudad = 0;
                }
            }
            else
            {
                // With commerce data all three locations are mandatory, and 0 is rejected. They
                // are checked in order country, department, city, and the first one missing throws
                // with its own message. For example, country 57 and department 5 with city 0 fails
                // on the city.
                if (SupdSav.suc_Pais.ToString() != String.Empty && SupdSav.suc_Pais.ToString() != "0")
                {
                    t.suc_Pais = Convert.ToInt32(SupdSav.suc_Pais);
                }
                else
                {
                    throw new Exception("La sucursal está configurada para compras en línea, por lo tanto el campo de pais es obligatorio seleccionarlo.");
                }

                if (SupdSav.suc_Departamento.ToString() != String.Empty && SupdSav.suc_Departamento.ToString() != "0")
                {
                    t.suc_Departamento = Convert.ToInt32(SupdSav.suc_Departamento);
                }
                else
                {
                    throw new Exception("La sucursal está configurada para compras en línea, por lo tanto el campo departamento es obligatorio seleccionarlo.");
                }

                if (SupdSav.suc_Ciudad.ToString() != String.Empty && SupdSav.suc_Ciudad.ToString() != "0")
                {
                    t.suc_Ciudad = Convert.ToInt32(SupdSav.suc_Ciudad);
                }
                else
                {
                    throw new Exception("La sucursal está configurada para compras en línea, por lo tanto el campo de ciudad es obligatorio seleccionarlo.");
                }
            }

            if (SupdSav.insertar)
            {
                // On insert the benefits are stored under the newly generated CodSucursal. imgList
                // is ignored on this path; images are handled only after an update.
                if (c.Insert(t))
                {
                    SaveBranchBenefits(s.cdgimnasio, CodSucursal, SupdSav.benefitsList);
                    return "Exitoso,La Sucursal se registró correctamente";
                }
                else
                {
                    return "Error,No se pudo insertar el registro";
                }
            }
            else
            {
                int codigoSuc = SupdSav.suc_intpkIdentificacion;
                // Re-reads the row by primary key, so an update to an id that no longer exists for
                // this gym returns an error string instead of calling Update.
                gim_sucursales x = c.GetBranchById(codigoSuc, s.cdgimnasio);
                if (x != null)
                {
                    try
                    {
                        t.suc_intpkIdentificacion = SupdSav.suc_intpkIdentificacion;
                    }
                    catch (Exception ex)
                    {
                        throw new Exception(ex.Message);
                    }

                    // Update runs first and the image and benefit changes follow only when it
                    // succeeds. The pre-opening summary is appended to both the success and
                    // failure messages.
                    if (c.Update(t))
                    {
                        SaveBranchImages(s.cdgimnasio, SupdSav.suc_intpkIdentificacion, SupdSav.imgList, s.IdentificacionUsuario);
                        SaveBranchBenefits(s.cdgimnasio, SupdSav.suc_intpkIdentificacion, SupdSav.benefitsList);
                        return "Exitoso,La Sucursal se actualizó correctamente " + strSacarPreapertura;
                    }
                    else
                    {
                        return "Error,No se pudo actualizar el registro " + strSacarPreapertura;
                    }
                }
                else
                {
                    return "Error,No se pudo actualizar el registro " + strSacarPreapertura;
                }
            }
        }

        /// <summary>
        /// Rejects a branch whose local and web invoicing resolutions are the same id. This
        /// includes both left at "Ninguna", where both values are 0 and equal, so at least one
        /// resolution must differ from the other.
        /// </summary>
        private static void ValidateBranchData(SucursalesUpdateSave supdSav)
        {
            if (supdSav.suc_intfkCodigoDian == supdSav.suc_intfkCodigoDianWeb)
            {
                throw new Exception("La resolución de facturación web debe ser diferente a la resolución de facturación local.");
            }
        }

        /// <summary>
        /// Row shape returned to the branch grid; listSucursales fills one instance per row of the
        /// "SeleccionarTodoParaTabla" query.
        /// </summary>
        public class Sucursales
        {
            public int idRegistro { get; set; }
            public string codigo { get; set; }
            public string nombre { get; set; }
            public string empresa { get; set; }
            public string direccion { get; set; }
            public string telefono { get; set; }
            public string contacto { get; set; }
            public string IdTokenTG { get; set; }
            public string TokenTG { get; set; }
            public string resolucion { get; set; }

            public bool bitActivo { get; set; }

            public string suc_Codigo_MSW { get; set; }
            public string suc_strCodInfraestructuraCob { get; set; }
            public string suc_strCodCompInterfazCont { get; set; }
        }

        /// <summary>
        /// JSON body bound for guardarSucursalUpdate. insertar chooses insert or update;
        /// benefitsList and imgList are comma-separated numeric ids; hora is time-of-day text and
        /// suc_dtmFechaApertura is date text. The gym id written to the branch is taken from the
        /// session in guardarSucursalUpdate.
        /// </summary>
        public class SucursalesUpdateSave
        {
            public int suc_intpkIdentificacion { get; set; }
            public string suc_strfkGimnasioNit { get; set; }
            public string suc_strCodigo { get; set; }
            public string suc_strNombre { get; set; }
            public string suc_strDireccion { get; set; }
            public string suc_strTelefono { get; set; }
            public string suc_strfkEmpleado { get; set; }
            public int suc_intfkCodigoDian { get; set; }
            public bool suc_bitActiva { get; set; }
            public bool suc_bitCambiarFechaInicioDiaCompra { get; set; }
            public bool suc_bitPermiteCambioPlan { get; set; }
            public string suc_strDescripcionCampo1 { get; set; }
            public string suc_strDescripcionCampo2 { get; set; }
            public string suc_strDescripcionCampo3 { get; set; }
            public DateTime suc_dtmHoraFinTurnoManana { get; set; }
            public string suc_strDatoCorreo { get; set; }
            public string suc_strDatoFtp { get; set; }
            public string suc_strDatoPagina { get; set; }
            public int suc_modificado { get; set; }
            public int bool_modificado_replica { get; set; }
            public int cdgimnasio { get; set; }
            public int suc_Codigo_MSW { get; set; }
            public int suc_intfkCodigoDianWeb { get; set; }
            public string strNuCLA { get; set; }
            public string bits_replica { get; set; }
            public string suc_strCodInfraestructuraCob { get; set; }
            public string suc_strIDCentro_TG { get; set; }
            public string suc_strToken_TG { get; set; }
            public int suc_Ciudad { get; set; }
            public int suc_Departamento { get; set; }
            public string suc_strHorario { get; set; }
            public string suc_strCodCompInterfazCont { get; set; }
            public int suc_Pais { get; set; }
            public string suc_dtmFechaApertura { get; set; }
            public bool GuardarImprimeFactura { get; set; }
            public bool swPreapertura { get; set; }
            public string suc_strMail { get; set; }
            public int div_intId { get; set; }
            public bool insertar { get; set; }
            /// <summary>
            /// Every comma-separated entry must parse as an int, because SaveBranchBenefits
            /// converts each one and throws on the first that does not.
            /// </summary>
            public string benefitsList { get; set; }
            /// <summary>
            /// Only the first comma-separated entry is used; SaveBranchImages treats it as the id
            /// of the branch's main image.
            /// </summary>
            public string imgList { get; set; }

            /// <summary>
            /// Maximum number of branches allowed; an insert is refused once the existing branch
            /// count reaches this value.
            /// </summary>
            public int cantidadlicencia { get; set; }
            public string suc_strCodCentroCostos { get; set; }
            public string healthAdministratorEntityCode { get; set; }
            public string nameHealthAdministratorEntity { get; set; }
            public string codeHealthServiceProvider { get; set; }
            public string suc_strMediosDePago { get; set; }
            public bool applyCommissionDA { get; set; }
            public int commissionDAId { get; set; }
            public string hora { get; set; }
            public string EstablishmentInvoiceNumber { get; set; }
            public string apiTokenForTechnologicalSupplier { get; set; }

        }

        /// <summary>
        /// Result item for CargardatosEmpresaMelleTia; only numerosucursalescrear is filled there.
        /// </summary>
        public class EmpresaMelleTia
        {
            public int numerosucursalescrear { get; set; }
            public string codigo { get; set; }
        }


        #region Maestros Complentarios
        /// <summary>
        /// Feeds the cascading location selects. selectId names the select that changed: "ddlPais"
        /// returns the departments of country codDptoPais, and "ddlDpto" returns the cities of that
        /// department. Any other id returns an empty list, while a valid id with no matches returns
        /// null.
        /// </summary>
        [WebMethod]
        public static List<EKeyValue> GetDataSelect(string selectId, int codDptoPais)
        {
            ObjSession s = new ObjSession();
            s = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (s == null)
            {
                throw new Exception("Debe Iniciar Sesión.");
            }

            // A code of 0 means the placeholder is selected, so the call is refused. The ToString
            // empty test can never be true for an int.
            if (string.IsNullOrEmpty(selectId) || codDptoPais == 0 || codDptoPais.ToString() == String.Empty)
            {
                throw new Exception("Ocurrió un error al consultar los maestros.");
            }

            List<EKeyValue> listCombos = new List<EKeyValue>();

            switch (selectId)
            {
                case "ddlPais":
                    DepartamentosBll listDep = new DepartamentosBll(s.cdgimnasio);
                    List<gim_departamentos> listaDepartamento = new List<gim_departamentos>();

                    listaDepartamento = listDep.listaDepartamentos(s.cdgimnasio, codDptoPais);
                    if (listaDepartamento != null && listaDepartamento.Count > 0)
                    {
                        foreach (gim_departamentos p in listaDepartamento)
                        {
                            EKeyValue objItem = new EKeyValue();
                            objItem.key = p.dep_codigo.ToString();
                            objItem.value = p.dep_nombre;
                            listCombos.Add(objItem);
                        }
                    }
                    else
                    {
                        // Null, not an empty list, signals "no items for this parent"; script has
                        // to handle both null and a list.
                        listCombos = null;
                    }
                    break;

                case "ddlDpto":
                    CiudadesBll listCiu = new CiudadesBll(s.cdgimnasio);
                    List<gim_ciudades> listaCiudad = new List<gim_ciudades>();

                    listaCiudad = listCiu.listaCiudadesByGym(s.cdgimnasio, codDptoPais);
                    if (listaCiudad != null && listaCiudad.Count > 0)
                    {
                        foreach (gim_ciudades p in listaCiudad)
                        {
                            EKeyValue objItem = new EKeyValue();
                            objItem.key = p.ciu_codigo.ToString();
                            objItem.value = p.ciu_nombre;
                            listCombos.Add(objItem);
                        }
                    }
                    else
                    {
                        listCombos = null;
                    }
                    break;
            }

            return listCombos;
        }

        /// <summary>
        /// Picks the benefit list by branch id. 0 returns the benefits offered for a new branch, a
        /// positive id returns those tied to that branch, and a negative id returns the empty list
        /// created above.
        /// </summary>
        [WebMethod]
        public static List<eBenefitsSpecial> GetBenefits(int branchId)
        {
            ObjSession s = new ObjSession();
            List<eBenefitsSpecial> listCombos = new List<eBenefitsSpecial>();
            BeneficiosBll objBeneficios = new BeneficiosBll();

            s = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (s == null)
            {
                throw new Exception("Debe Iniciar Sesión.");
            }

            if (branchId == 0)
            {
                listCombos = objBeneficios.GetBenefitsToNewBranch(s.cdgimnasio);
            }
            else if (branchId > 0)
            {
                listCombos = objBeneficios.GetBenefitsToBranch(s.cdgimnasio, branchId);
            }

            return listCombos;
        }

        /// <summary>
        /// Returns one benefit's details for the gym in the session; whatever the business layer
        /// returns, including null, is passed through as is.
        /// </summary>
        [WebMethod]
        public static eBenefitsSpecial GetSpecificBenefit(int benefitId)
        {
            ObjSession s = new ObjSession();
            eBenefitsSpecial objItem = new eBenefitsSpecial();
            BeneficiosBll objBeneficios = new BeneficiosBll();

            s = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (s == null)
            {
                throw new Exception("Debe Iniciar Sesión.");
            }

            objItem = objBeneficios.GetSpecificBenefit(s.cdgimnasio, benefitId);

            return objItem;
        }
        #endregion

        #region Imagenes

        /// <summary>
        /// Returns the stored images of one branch for the gym in the session; the session check
        /// runs before any lookup.
        /// </summary>
        [WebMethod]
        public static List<eImages> LoadImages(int branchId)
        {
            ObjSession s = new ObjSession();
            s = (ObjSession)HttpContext.Current.Session["Empleado"];
            List<eImages> listCombos = new List<eImages>();
            BranchImagesBll imageBLL = new BranchImagesBll();

            if (s == null)
            {
                throw new Exception("Debe Iniciar Sesión.");
            }

            listCombos = imageBLL.GetBranchImages(s.cdgimnasio, branchId);

            return listCombos;
        }

        /// <summary>
        /// Builds the key (gym, branch, image id) plus the modifying user and time, and returns the
        /// business layer's success flag unchanged.
        /// </summary>
        [WebMethod]
        public static bool DeleteImage(int branchId, int imageId)
        {
            ObjSession s = new ObjSession();
            s = (ObjSession)HttpContext.Current.Session["Empleado"];

            BranchImagesBll imageBLL = new BranchImagesBll();
            ImagenesSucursal objImage = new ImagenesSucursal();

            if (s == null)
            {
                throw new Exception("Debe Iniciar Sesión.");
            }

            objImage.cdgimnasio = s.cdgimnasio;
            objImage.imgSuc_intFKIdSuc = branchId;
            objImage.imgSuc_intPKId = imageId;
            objImage.imgSuc_dtmModifiedDate = DateTime.Now;
            objImage.imgSuc_strModifiedUser = s.IdentificacionUsuario;

            if (imageBLL.Delete(objImage))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Stores one image from a canvas data string. The Base64 text is decoded, and the image
        /// goes to a folder per gym and branch that is created on demand. The file is named with a
        /// sanitised name behind a timestamp, re-encoded as JPEG and written to disk, and then a
        /// database record is inserted. If the text cannot be decoded, the null byte array makes
        /// the MemoryStream constructor throw before any file is written.
        /// </summary>
        [WebMethod]
        public static bool SaveImage(int branchId, string imageCanvas, string imageName)
        {
            ObjSession s = new ObjSession();
            s = (ObjSession)HttpContext.Current.Session["Empleado"];
            BranchImagesBll imageBLL = new BranchImagesBll();
            ImagenesSucursal objImage = new ImagenesSucursal();

            if (s == null)
            {
                throw new Exception("Debe Iniciar Sesión.");
            }

            byte[] imageBytes = Base64ToImage(imageCanvas);
            string uploadPath = HttpContext.Current.Server.MapPath("~/images/Sucursales/" + s.cdgimnasio + "/" + branchId + "/");

            if (!Directory.Exists(uploadPath))
            {
                Directory.CreateDirectory(uploadPath);
            }

            // Spaces are removed and GetFileName keeps only the last path segment, so "../a/mi
            // foto.png" becomes "mifoto.png".
            imageName = Path.GetFileName(imageName.Replace(" ", ""));
            // The millisecond timestamp prefix "yyyyMMddHHmmssfff_" keeps repeated uploads of the
            // same name from overwriting each other in one folder.
            imageName = DateTime.Now.ToString("yyyyMMddHHmmssfff") + "_" + imageName;
            string baseFolder = Path.GetFullPath(uploadPath);
            uploadPath = Path.GetFullPath(uploadPath + imageName);

            // Compares the full path of the final file with the full path of the branch folder and
            // refuses any name that resolves outside that folder.
            if (!uploadPath.StartsWith(baseFolder, StringComparison.OrdinalIgnoreCase))
            {
                throw new Exception("El nombre de la imagen no es válido.");
            }

            MemoryStream ms = new MemoryStream(imageBytes);
            ms.Write(imageBytes, 0, imageBytes.Length);

            // Decoding with validation on throws when the bytes are not a readable image. The file
            // is always saved in JPEG format, whatever extension the stored name keeps.
            System.Drawing.Image ImagenFinal = System.Drawing.Image.FromStream(ms, true);
            ImagenFinal.Save(uploadPath, System.Drawing.Imaging.ImageFormat.Jpeg);

            objImage.cdgimnasio = s.cdgimnasio;
            objImage.imgSuc_intFKIdSuc = branchId;
            objImage.imgSuc_strNombreImg = imageName;
            objImage.stateImg = true;
            objImage.imgSuc_dtmCreatedDate = DateTime.Now;
            objImage.imgSuc_strCreatedUser = s.IdentificacionUsuario;

            if (imageBLL.Insert(objImage))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Drops the first 22 characters and decodes the rest as Base64. Input shorter than 22
        /// characters, or text that is not valid Base64 after the cut, returns null instead of
        /// throwing.
        /// </summary>
        private static Byte[] Base64ToImage(string base64String)
        {
            try
            {
                base64String = base64String.Remove(0, 22);
                Byte[] bytes = Convert.FromBase64String(base64String);
                return bytes;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Makes the first id in imgList the branch's main image. If a main image already exists
        /// with a different id, UpdateMain runs and then that id is updated. If none exists, the id
        /// is updated directly, and if it already is the main image nothing happens. An empty
        /// imgList changes nothing, and a non-numeric first entry throws.
        /// </summary>
        private static void SaveBranchImages(int gymId, int branchId, string imgList, string userId)
        {
            BranchImagesBll imageBLL = new BranchImagesBll();
            ImagenesSucursal item = new ImagenesSucursal();

            if (!string.IsNullOrEmpty(imgList))
            {
                string[] listString = imgList.Split(',');

                // Split always returns at least one element, so this check is always true once
                // imgList is non-empty.
                if (listString.Length > 0)
                {
                    item = imageBLL.GetSpecificBranchImageMain(gymId, branchId);

                    if (item != null)
                    {
                        if (item.imgSuc_intPKId != Convert.ToInt32(listString[0].ToString()))
                        {
                            imageBLL.UpdateMain(gymId, branchId, userId);

                            ImagenesSucursal t = new ImagenesSucursal();
                            t.cdgimnasio = gymId;
                            t.imgSuc_intFKIdSuc = branchId;
                            t.imgSuc_intPKId = Convert.ToInt32(listString[0].ToString());
                            t.imgSuc_dtmModifiedDate = DateTime.Now;
                            t.imgSuc_strModifiedUser = userId;

                            imageBLL.Update(t);
                        }
                    }
                    else
                    {
                        ImagenesSucursal t = new ImagenesSucursal();
                        t.cdgimnasio = gymId;
                        t.imgSuc_intFKIdSuc = branchId;
                        t.imgSuc_intPKId = Convert.ToInt32(listString[0].ToString());
                        t.imgSuc_dtmModifiedDate = DateTime.Now;
                        t.imgSuc_strModifiedUser = userId;

                        imageBLL.Update(t);
                    }
                }
            }
        }
        #endregion

        #region Beneficios
        /// <summary>
        /// Replaces the branch's benefits: all existing links are deleted, then one link is
        /// inserted per id. For example, "3,7" deletes everything, then inserts 3 and 7. A null or
        /// empty list only deletes, so sending no benefits clears them all. A non-numeric entry
        /// throws after the delete, keeping only the ids inserted before it, and repeated ids are
        /// inserted as given.
        /// </summary>
        private static void SaveBranchBenefits(int gymId, int branchId, string benefitsList)
        {
            BranchBenefitsBll benefitsBLL = new BranchBenefitsBll();

            if (!string.IsNullOrEmpty(benefitsList))
            {
                string[] listString = benefitsList.Split(',');

                if (listString.Length > 0)
                {
                    benefitsBLL.Delete(gymId, branchId);

                    foreach (var item in listString)
                    {
                        BeneficioSucursal t = new BeneficioSucursal();
                        t.IdBeneficio = Convert.ToInt32(item.ToString());
                        t.IdSucursal = branchId;
                        t.cdgimansio = gymId;

                        benefitsBLL.Insert(t);
                    }
                }
            }
            else
            {
                benefitsBLL.Delete(gymId, branchId);
            }
        }
        #endregion

        /// <summary>
        /// Runs the "SeleccionarTodoParaTabla" query for the gym and branch, and maps each row by
        /// column name into a Sucursales item. Zero rows give null rather than an empty list. The
        /// id must parse as an int and suc_bitActiva must read as "True" or "False", otherwise the
        /// conversion throws.
        /// </summary>
        public static List<Sucursales> listSucursales(int cdgimnasio, int idsucursal)
        {

            Funciones fu = new Funciones();
            List<Sucursales> loc = new List<Sucursales>();
            DataTable d = new DataTable();
            SucursalesBll sba = new SucursalesBll(cdgimnasio);
            d = sba.SpConsultaSucursales("SeleccionarTodoParaTabla", cdgimnasio, idsucursal);
            if (d.Rows.Count == 0)
            {
                return null;
            }

            foreach (DataRow p in d.Rows)
            {
                Sucursales jal = new Sucursales();
                jal.idRegistro = int.Parse(p["suc_intpkIdentificacion"].ToString());
                jal.codigo = p["suc_strCodigo"].ToString();
                jal.nombre = p["suc_strNombre"].ToString();
                jal.empresa = p["gim_nombre_gimnasio"].ToString();
                jal.direccion = p["suc_strDireccion"].ToString();
                jal.telefono = p["suc_strTelefono"].ToString();
                jal.contacto = p["emp_nombre"].ToString();
                jal.resolucion = p["dia_resolucion"].ToString();
                jal.IdTokenTG = p["suc_strIDCentro_TG"].ToString();
                jal.TokenTG = p["suc_strToken_TG"].ToString();
                jal.suc_Codigo_MSW = p["suc_Codigo_MSW"].ToString();
                jal.suc_strCodInfraestructuraCob = p["suc_strCodInfraestructuraCob"].ToString();
                jal.suc_strCodCompInterfazCont = p["suc_strCodCompInterfazCont"].ToString();
                jal.bitActivo = Convert.ToBoolean(p["suc_bitActiva"].ToString());

                loc.Add(jal);
            }

            return loc;
        }
        /// <summary>
        /// Passes through the company and resolution branch table from the business layer
        /// unchanged.
        /// </summary>
        public static DataTable consultarSucursales(int cdgimnasio)
        {
            DataTable d = new DataTable();
            SucursalesBll sba = new SucursalesBll(cdgimnasio);
            return d = sba.consultaSucursalesEmpresaResolucion(cdgimnasio);
        }

        #endregion

        /// <summary>
        /// Reads the gym's IdMelleTia, converts it to an int and back to text, and asks the SOAP
        /// service for the active plan. It returns a list with at most one item carrying the
        /// maximum number of branches. A null table or one with no rows gives an empty list. The
        /// using block disposes the client even when the call throws.
        /// </summary>
        [WebMethod]
        public static List<EmpresaMelleTia> CargardatosEmpresaMelleTia()
        {
            ObjSession s = new ObjSession();
            s = (ObjSession)HttpContext.Current.Session["Empleado"];
            List<EmpresaMelleTia> empresamelleTia = new List<EmpresaMelleTia>();

            if (s == null)
            {
                throw new Exception("DeadSession");
            }

            using (wsMelleTiaSoapClient wsMelleTia = new wsMelleTiaSoapClient())
            {
                DataTable tbMelleTia = new DataTable("tbMelleTia");

                GimnasioBll c = new GimnasioBll(s.cdgimnasio);
                gim_gimnasio z = new gim_gimnasio();
                z = c.GetGymById(s.cdgimnasio);

                // A non-numeric IdMelleTia makes Convert.ToInt32 throw here, before the service is
                // called.
                int IdPaw = Convert.ToInt32(z.IdMelleTia.ToString());

                tbMelleTia = wsMelleTia.EmpresaPlanActivoVigente(IdPaw.ToString());
                if (tbMelleTia != null)
                {
                    if (tbMelleTia.Rows.Count > 0)
                    {
                        EmpresaMelleTia p = new EmpresaMelleTia();
                        p.numerosucursalescrear = Convert.ToInt32(tbMelleTia.Rows[0]["intCantidadMaximaSucursales"].ToString() != null ? tbMelleTia.Rows[0]["intCantidadMaximaSucursales"].ToString() : "0");
                        empresamelleTia.Add(p);
                    }
                }

                return empresamelleTia;
            }
        }

        #region Consultar Resolución
        /// <summary>
        /// Checks that the invoice numbers already issued fit the chosen resolution. Success
        /// returns an empty string; problems are reported only as exceptions whose HTML message
        /// lists the affected branches.
        /// </summary>
        [WebMethod]
        public static string ConsultarConsetivoDian(string dia_codigo, string intsuc)
        {
            string resp = string.Empty;

            // An empty, null or literal "undefined" code, as sent by script when nothing is
            // selected, returns the empty string at once without even checking the session.
            if (dia_codigo != "" && dia_codigo != null && dia_codigo != "undefined")

            {

                ObjSession s = new ObjSession();
                s = (ObjSession)HttpContext.Current.Session["Empleado"];

                if (s == null)
                {
                    throw new Exception("DeadSession");
                }

                SucursalesBll c = new SucursalesBll(s.cdgimnasio);
                List<EmpresaMelleTia> empresamelleTia = new List<EmpresaMelleTia>();

                DataTable dt = new DataTable("XD");

                // First queries with branch "0"; only when that returns no rows does it query
                // again with the given intsuc.
                dt = c.TablaConsecutivoDian(s.cdgimnasio, dia_codigo, "0");
                if (dt.Rows.Count == 0)
                {
                    dt = c.TablaConsecutivoDian(s.cdgimnasio, dia_codigo, intsuc);
                }
                if (dt.Rows.Count > 0)
                {
                    int fact = 0;
                    int actu = 0;
                    int ini = 0;
                    int desde = 0;
                    int hasta = 0;
                    string suc = string.Empty;
                    bool arLeng = false;
                    bool erLeng = false;

                    // The resolution's current number and upper limit are read from the first row
                    // only and used as the bounds for every row.
                    actu = Convert.ToInt32(dt.Rows[0]["actual"].ToString());
                    hasta = Convert.ToInt32(dt.Rows[0]["hasta"].ToString());

                    string mt = "Debes cambiar el número actual de esta resolución. </br> Se encontraron facturas que superan el número registrado. </br> Número actual resolución: <b>" + actu + "</b>";
                    string me = "Debes cambiar el número de terminación (Rango superior) de esta resolución. </br> Se encontraron facturas que superan ese número. </br> Número actual resolución: <b>" + actu + "</b></br>Rago superior actual: <b>" + hasta + "</b>";

                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        fact = Convert.ToInt32(dt.Rows[i]["factura"].ToString());
                        ini = Convert.ToInt32(dt.Rows[i]["inicio"].ToString());
                        desde = Convert.ToInt32(dt.Rows[i]["desde"].ToString());
                        suc = dt.Rows[i]["SUCURSAL"].ToString();

                        // Each row falls into at most one group. If factura exceeds the current
                        // number it goes in the current-number message; otherwise, if it reaches
                        // the upper limit, it goes in the range message. For example, with actual
                        // 600 and hasta 500, invoice 550 is not above 600 but is at least 500, so
                        // it lands in the range message.
                        if (fact > actu)
                        {
                            mt = mt + "</br>Sucursal: <b>" + suc + "</b> último número de factura actual: <b>" + fact + "</b>";
                            arLeng = true;
                        }
                        else if (fact >= hasta)
                        {
                            me = me + "</br>Sucursal: <b>" + suc + "</b> último número de factura actual: <b>" + fact + "</b>";
                            erLeng = true;
                        }
                    }

                    // When both problems exist, the range error is thrown first and the
                    // current-number error is not reported in the same call.
                    if (erLeng)
                    {
                        throw new Exception(me);
                    }

                    if (arLeng)
                    {
                        throw new Exception(mt);
                    }
                }
            }

            return resp;
        }
        #endregion

        /// <summary>
        /// Obtiene la lista de cobros adicionales para el select
        /// </summary>
        [WebMethod]
        public static List<EKeyValue> GetAdditionalCashingList()
        {
            ObjSession s = new ObjSession();
            s = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (s == null)
            {
                throw new Exception("DeadSession");
            }

            // Maps each additional charge to a key/value pair (nro_cobro as text, detalle_cobro).
            // A null or empty result gives an empty list, never null.
            List<EKeyValue> listAdditionalCashing = new List<EKeyValue>();
            CobrosAdicionalesBll CobrosAdicionalesBll = new CobrosAdicionalesBll(s.cdgimnasio);
            List<gim_cobros_adicionales> List = new List<gim_cobros_adicionales>();

            List = CobrosAdicionalesBll.GetAdditionalCashingList(s.cdgimnasio);

            if (List != null && List.Count > 0)
            {
                foreach (gim_cobros_adicionales p in List)
                {
                    EKeyValue objItem = new EKeyValue();
                    objItem.key = p.nro_cobro.ToString();
                    objItem.value = p.detalle_cobro;
                    listAdditionalCashing.Add(objItem);
                }
            }

            return listAdditionalCashing;
        }
    }
}
