/*
 * Backs an employee page for registering visitors and prospects at one site, through static page
 * methods that the browser calls. Each method reads the logged-in employee from
 * Session["Empleado"], stops or returns early when there is none, and scopes every business-layer
 * call to session.cdgimnasio. GetDataSelect fills the dropdowns and GetVisitorData loads an
 * existing person. SaveVisitor and EditVisitor run ValidateData, then build entities with the
 * CreateEntity helpers and store either a prospect or a visitor with a visit. GetVisits, GetVisit
 * and CloseVisit follow the visits afterwards, and EliminarDatosdeVisitante blanks a prospect's
 * personal data when the employee has permission.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using Solnotra.NorriVo.AppCode;
using Solnotra.NorriVo.wsMelleTia;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.Services;
using System.Web.UI;

namespace Solnotra.NorriVo.Empleado.Administracion
{
    /// <summary>
    /// Page whose only instance state is the delete-permission flag; every web method is static, so
    /// none of them can see that flag and each reads the session again.
    /// </summary>
    public class Empleado_Administracion_Visitors : Page
    {
        /// <summary>
        /// Set only on the first non-postback load that has a session; every other request gets a
        /// fresh page instance where it stays false.
        /// </summary>
        public bool bitpermisoEliminarDatos = false;

        protected void Page_Load(object sender, EventArgs e)
        {
            // With no session nothing is computed, and the page renders with the delete flag left
            // at false.
            if (!RegistrarSesion.ValidarSiHaySesion())
            {

            }
            else
            {
                // Checked only on the first GET, because a postback builds a new page instance and
                // the flag is not carried over.
                if (!IsPostBack)
                {
                    ObjSession session = new ObjSession();
                    // The new ObjSession above is replaced at once by the stored object; a value
                    // of another type in that key makes this cast throw InvalidCastException.
                    session = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
                    bitpermisoEliminarDatos = PermiteEliminarDatos(session);
                }
            }
        }

        /// <summary>
        /// Whether the central platform gives the employee's role permission 34, erasing a visitor's data: the page
        /// shows the button by it, and EliminarDatosdeVisitante refuses the erase without it.
        /// </summary>
        private static bool PermiteEliminarDatos(ObjSession session)
        {
            // The using block disposes the SOAP client on every exit, including the early return
            // from inside the loop.
            using (wsMelleTiaSoapClient pawClient = new wsMelleTiaSoapClient())
            {
                // The rows are looked up by the employee's identification and cdgimnasio_MSW, and
                // column index 2 is read as a permission number; a cell whose text is not an
                // integer (DBNull gives "") makes Convert.ToInt32 throw FormatException.
                DataTable dtPermiso = pawClient.ConsultarPermisos(0, "ListarPorIdentification", session.IdentificacionUsuario, session.cdgimnasio_MSW);
                foreach (DataRow dr in dtPermiso.Rows)
                {
                    // The first matching row ends the search, so duplicate rows for the same
                    // permission change nothing.
                    if (Convert.ToInt32(dr[2].ToString()) == 34)
                    {
                        return true;
                    }
                }
            }
            // An empty table, or one with no matching row, denies the permission.
            return false;
        }


        #region "WEB SERVICES SECTION"
        /// <summary>
        /// Lists the visitors in a date range for the current site; unlike the other methods, a
        /// missing session yields null instead of an exception.
        /// </summary>
        [WebMethod]
        public static List<eVisitors> GetVisitors(string fechadesde, string fechahasta)
        {
            ObjSession session = new ObjSession();
            session = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            if (session == null)
            {
                return null;
            }
            List<eVisitors> listVisitors = new List<eVisitors>();
            VisitorsBll visitorsBll = new VisitorsBll(session.cdgimnasio);
            DateTime desde = DateTime.Now;
            DateTime hasta = DateTime.Now;

            // If either bound is blank, both are replaced with the current month: for month 3 the
            // prefix ends in "/03", diasDeMes is 31, and the range runs from day 01 to day 31.
            if (fechadesde == "" || fechahasta == "")
            {
                string year = DateTime.Now.Year.ToString();
                string month = DateTime.Now.Month.ToString();
                string fechaParamInicial = string.Empty;
                // Pads one-digit months with a leading zero, so month 3 becomes "03" and month 11
                // stays "11".
                fechaParamInicial = year + "/" + (month.Length > 1 ? month : "0" + month);
                int diasDeMes = DateTime.DaysInMonth(Convert.ToInt32(year), Convert.ToInt32(month)); //OBTIENE LOS DIAS QUE CONTIENE EL MES EN ESPECIFICO/
                // Both bounds are midnight values; how the end bound is compared with each
                // visitor's dates is left to VisitorsBll.GetVisitors.
                desde = Convert.ToDateTime(fechaParamInicial + "/" + "01");
                hasta = Convert.ToDateTime(fechaParamInicial + "/" + diasDeMes);
            }
            else
            {
                // The client's strings are parsed with the server's current culture, and text that
                // does not parse throws FormatException back to the caller.
                desde = Convert.ToDateTime(fechadesde);
                hasta = Convert.ToDateTime(fechahasta);
            }

            // A reversed range is rejected; equal bounds pass, which selects a single day.
            if (hasta < desde) throw new Exception("La fecha hasta no puede ser menor a la fecha desde");
            if (desde > hasta) throw new Exception("La fecha desde no puede ser mayor a la fecha hasta");
            // The site id reaches the business layer twice: once through the constructor and once
            // as an argument.
            listVisitors = visitorsBll.GetVisitors(session.cdgimnasio, desde, hasta);
            return listVisitors;
        }

        /// <summary>
        /// Turns a dropdown element id into a key/value list for that dropdown, with every lookup
        /// limited to the session's site.
        /// </summary>
        [WebMethod]
        public static List<EKeyValue> GetDataSelect(string selectId)
        {
            ObjSession session = new ObjSession();
            session = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            if (session == null)
            {
                throw new Exception("Debe iniciar sesión.");
            }

            // All the business objects and lists are built before selectId is checked, even though
            // only one branch uses them.
            List<EKeyValue> listData = new List<EKeyValue>();
            TipoIdentificacionBll tipoIdentificacionBll = new TipoIdentificacionBll(session.cdgimnasio);
            List<gim_tipo_identificacion> lstTipoIdentificacion = new List<gim_tipo_identificacion>();

            SexosBll sexosBll = new SexosBll(session.cdgimnasio);
            List<gim_sexos> lstSexos = new List<gim_sexos>();

            EPSBll epsBll = new EPSBll(session.cdgimnasio);
            List<gim_eps> lstEPS = new List<gim_eps>();

            SucursalesBll sucursalesBll = new SucursalesBll(session.cdgimnasio);
            List<gim_sucursales> lstSucursales = new List<gim_sucursales>();

            ComoSupoBll comoSupoBll = new ComoSupoBll(session.cdgimnasio);
            List<gim_como_supo> lstComoSupo = new List<gim_como_supo>();

            EmpleadosBll empleadosBll = new EmpleadosBll(session.cdgimnasio);
            List<gim_empleados> lstEmpleados = new List<gim_empleados>();

            // An empty id and an id with no matching case (the default branch) both throw the same
            // message.
            if (string.IsNullOrEmpty(selectId))
            {
                throw new Exception("Error al consultar los maestros.");
            }

            // The six employee dropdowns share one list, so they are folded into the "employee"
            // case; a new employee dropdown must be added to this condition or it reaches the
            // default branch.
            if (selectId == "ddlCommercialAdviser" || selectId == "ddlVisitedPerson" || selectId == "ddlWhoAuthorized" || selectId == "ddlVisitedPersonVisit" || selectId == "ddlWhoAuthorizedVisit" || selectId == "ddlWhoRegistered")
            {
                selectId = "employee";
            }

            switch (selectId)
            {
                case "ddlIdType":
                    lstTipoIdentificacion = tipoIdentificacionBll.ListaTipoIdentificacionByGym(session.cdgimnasio);

                    if (lstTipoIdentificacion != null && lstTipoIdentificacion.Count > 0)
                    {
                        foreach (gim_tipo_identificacion tipoIdentificacion in lstTipoIdentificacion)
                        {
                            EKeyValue keyValue = new EKeyValue();
                            // Keys are the codes as strings and a null description becomes "", so
                            // each option always has both parts.
                            keyValue.key = tipoIdentificacion.tipoiden_codigo.ToString();
                            keyValue.value = tipoIdentificacion.tipoiden_descripc == null ? "" : tipoIdentificacion.tipoiden_descripc.ToString();
                            listData.Add(keyValue);
                        }
                    }
                    break;
                case "ddlGenre":
                    lstSexos = sexosBll.listaSexos(session.cdgimnasio);

                    if (lstSexos != null && lstSexos.Count > 0)
                    {
                        foreach (gim_sexos sexo in lstSexos)
                        {
                            EKeyValue keyValue = new EKeyValue();
                            keyValue.key = sexo.sex_codigo.ToString();
                            keyValue.value = sexo.sex_nombre == null ? "" : sexo.sex_nombre.ToString();
                            listData.Add(keyValue);
                        }
                    }
                    break;
                case "ddlEPS":
                    lstEPS = epsBll.listadoEPSByGym(session.cdgimnasio);

                    if (lstEPS != null && lstEPS.Count > 0)
                    {
                        foreach (gim_eps eps in lstEPS)
                        {
                            EKeyValue keyValue = new EKeyValue();
                            keyValue.key = eps.eps_codigo.ToString();
                            keyValue.value = eps.eps_nombre == null ? "" : eps.eps_nombre.ToString();
                            listData.Add(keyValue);
                        }
                    }
                    break;
                case "ddlBranch":
                    lstSucursales = sucursalesBll.listaSucursalesByGym(session.cdgimnasio);

                    if (lstSucursales != null && lstSucursales.Count > 0)
                    {
                        foreach (gim_sucursales sucursal in lstSucursales)
                        {
                            EKeyValue keyValue = new EKeyValue();
                            // Branch options are keyed by suc_intpkIdentificacion; this is the
                            // value that comes back later as branchId.
                            keyValue.key = sucursal.suc_intpkIdentificacion.ToString();
                            keyValue.value = sucursal.suc_strNombre == null ? "" : sucursal.suc_strNombre.ToString();
                            listData.Add(keyValue);
                        }
                    }
                    break;
                case "ddlHowKnew":
                    lstComoSupo = comoSupoBll.listadoComoSupoByGym(session.cdgimnasio);

                    if (lstComoSupo != null && lstComoSupo.Count > 0)
                    {
                        foreach (gim_como_supo comoSupo in lstComoSupo)
                        {
                            EKeyValue keyValue = new EKeyValue();
                            keyValue.key = comoSupo.com_numero.ToString();
                            keyValue.value = comoSupo.com_descripcion == null ? "" : comoSupo.com_descripcion.ToString();
                            listData.Add(keyValue);
                        }
                    }
                    break;
                case "employee":
                    lstEmpleados = empleadosBll.GetEmployeesList(session.cdgimnasio);

                    if (lstEmpleados != null && lstEmpleados.Count > 0)
                    {
                        foreach (gim_empleados empleado in lstEmpleados)
                        {
                            EKeyValue keyValue = new EKeyValue();
                            // An employee with no identification gets key "0", the same value
                            // ValidateData treats as no selection for the visited person and the
                            // authorizer.
                            keyValue.key = empleado.emp_identifi == null ? "0" : empleado.emp_identifi.ToString();
                            // Name parts are joined with spaces, and a null part becomes a single
                            // space: name "A", a null first surname and second surname "B" give
                            // "A" followed by three spaces, then "B".
                            keyValue.value = ((empleado.emp_nombre == null ? " " : empleado.emp_nombre.ToString()) + " " + (empleado.emp_primer_apellido == null ? " " : empleado.emp_primer_apellido.ToString()) + " " + (empleado.emp_segundo_apellido == null ? " " : empleado.emp_segundo_apellido.ToString()));
                            listData.Add(keyValue);
                        }
                    }
                    break;
                default:
                    throw new Exception("Error al consultar los maestros.");
            }
            return listData;
        }

        /// <summary>
        /// Loads one person's data for the form: visitorType asks for the inviting client's name to
        /// be added, and isEdition sets which table is searched first.
        /// </summary>
        [WebMethod]
        public static eVisitorData GetVisitorData(string visitorId, bool visitorType, bool isEdition)
        {
            ObjSession session = new ObjSession();
            session = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            if (session == null)
            {
                throw new Exception("Debe iniciar sesión.");
            }

            eVisitorData visitorData = new eVisitorData();
            VisitorsBll visitorsBll = new VisitorsBll();
            ClientesEspecialesBll clientesEspecialesBll = new ClientesEspecialesBll();
            gim_clientes cliente = new gim_clientes();
            gim_clientes_especiales clientesEspeciales = new gim_clientes_especiales();
            ClientesBll clientesBll = new ClientesBll();

            // For a new registration, data is loaded only when ValidateVisitor finds the id in the
            // visitor table; otherwise the result is null even if a prospect record exists.
            if (!isEdition)
            {
                bool validaVisitor = false;
                validaVisitor = visitorsBll.ValidateVisitor(visitorId, session.cdgimnasio);

                if (validaVisitor)
                {
                    // If ValidateVisitor passed but no visitor data comes back, the prospect table
                    // is tried as a fallback.
                    visitorData = visitorsBll.GetSpecificVisitor(visitorId, session.cdgimnasio);
                    if (visitorData == null)
                    {
                        visitorData = clientesEspecialesBll.GetSpecificVisitor_Esp(visitorId, session.cdgimnasio);
                    }
                }
                else
                {
                    visitorData = null;
                }
            }
            else
            {
                // Editing looks up the prospect record first and uses the visitor record only when
                // no prospect is found.
                visitorData = clientesEspecialesBll.GetSpecificVisitor_Esp(visitorId, session.cdgimnasio);
                if (visitorData == null)
                {
                    visitorData = visitorsBll.GetSpecificVisitor(visitorId, session.cdgimnasio);
                }
            }

            if (visitorType)
            {
                // The inviter's name is filled only when data was found and carries a userId; if
                // there is no matching client, userName is left as it came.
                if (visitorData != null && !String.IsNullOrEmpty(visitorData.userId))
                {
                    cliente = clientesBll.GetClienteByIdentificacionYGym(visitorData.userId, session.cdgimnasio);
                    if (cliente != null)
                    {
                        // Null name parts become "", but the separating spaces stay, so a missing
                        // middle part leaves a double space.
                        visitorData.userName = (cliente.cli_nombres == null ? "" : cliente.cli_nombres) + " " + (cliente.cli_primer_apellido == null ? "" : cliente.cli_primer_apellido) + " " + (cliente.cli_segundo_apellido == null ? "" : cliente.cli_segundo_apellido);
                    }
                }
            }

            var photoB64 = string.Empty;
            // The stored photo bytes are sent back as plain base64 with no "data:" prefix, while
            // Base64ToImage strips 22 leading characters from the photos it receives.
            if (visitorData != null && visitorData.photos != null)
            {
                var imgByte = visitorData.photos.ToArray();
                var base64 = Convert.ToBase64String(imgByte);
                photoB64 = base64;
                visitorData.photo = photoB64;
            }

            var IMGCarnetdevacunaciondeCOVID19B64 = string.Empty;
            // The vaccination card image and its flag always come from the prospect record matched
            // by visitorData.visitorId, even when the rest of the data came from the visitor
            // table.
            if (visitorData != null)
            {
                global::NorriVo.Core.DAL.gim_clientes_especiales Especial = new global::NorriVo.Core.DAL.gim_clientes_especiales();
                Especial = clientesEspecialesBll.GetClienteByIdentificacionYGym(visitorData.visitorId, session.cdgimnasio);
                if (Especial != null)
                {
                    if (Especial.IMGCarnetdevacunaciondeCOVID19 != null)
                    {
                        var imgByte = Especial.IMGCarnetdevacunaciondeCOVID19.ToArray();
                        var base64 = Convert.ToBase64String(imgByte);
                        IMGCarnetdevacunaciondeCOVID19B64 = base64;
                        visitorData.IMGCarnetdevacunaciondeCOVID19 = IMGCarnetdevacunaciondeCOVID19B64;
                    }
                    // Whenever a prospect record exists its flag overwrites the one already
                    // loaded, even when that record has no image.
                    visitorData.bitCarnetdevacunaciondeCOVID19 = Especial.bitCarnetdevacunaciondeCOVID19;
                }
            }
            // Can return null when no record was found, so the page has to handle a null result.
            return visitorData;
        }

        /// <summary>
        /// Stores a prospect, or stores a visitor together with a new visit, and returns a code
        /// string that tells the page which path ran and whether it succeeded; validation and rule
        /// failures throw instead.
        /// </summary>
        [WebMethod]
        public static string SaveVisitor(eVisitorData visitorData)
        {
            ObjSession session = new ObjSession();
            session = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            if (session == null)
            {
                throw new Exception("Error al guardar el visitante, debido a que no se ha iniciado sesión.");
            }

            // Throws on the first invalid field, so nothing below runs on bad input.
            ValidateData(visitorData, session.cdgimnasio, false);

            // Prospect path: the identification must not belong to a client or to an existing
            // prospect before the new prospect is inserted.
            if (visitorData.isPotentialClient)
            {
                ClientesBll clientesBll = new ClientesBll();
                if (clientesBll.ValidateClient(visitorData.visitorId, session.cdgimnasio))
                {
                    throw new Exception("Ya existe un cliente guardado con esta identificación, por lo tanto esta persona no puede ser prospecto.");
                }
                else
                {
                    ClientesEspecialesBll clientesesBll = new ClientesEspecialesBll();
                    if (clientesesBll.ValidateSpecialClient(visitorData.visitorId, session.cdgimnasio))
                    {
                        throw new Exception("Ya existe un prospecto guardado con esta identificación, por lo tanto esta persona no puede ser prospecto de nuevo.");
                    }

                    // CreateEntityClientSpecial turns visitorId into a number, so a non-numeric
                    // identification throws FormatException before the insert happens.
                    if (clientesesBll.Insert(CreateEntityClientSpecial(visitorData), session.cdgimnasio, session.IdentificacionUsuario))
                    {
                        // A referral row is written only when an inviting client was given; the
                        // result of that insert does not change the returned code.
                        if (!String.IsNullOrEmpty(visitorData.userId))
                        {
                            gim_referidos entidad = new gim_referidos();
                            ReferidosNetBll referidosNetBll = new ReferidosNetBll();
                            entidad.ref_strIdReferido = Convert.ToDouble(visitorData.userId); //ID CLIENTE GANA BENEFICIO
                            entidad.ref_clireferente = Convert.ToDouble(visitorData.visitorId); //ID NUEVAMENTE CREADO
                            // Today holds the date with a midnight time, so the referral records
                            // only the day.
                            entidad.ref_fechareferido = DateTime.Today;
                            entidad.ref_beneficioredimido = false;
                            entidad.ref_diasredimido = false;

                            referidosNetBll.Insert(entidad, session.cdgimnasio);
                        }

                        return "Insert-SpecialClient";
                    }
                    else
                    {
                        return "Error-SpecialClient";
                    }
                }
            }
            else
            {
                // Visit path, with three cases: a known visitor is updated, a prospect who is not
                // yet a visitor is updated and also added as a visitor, and a new person is added
                // as a visitor; every case ends with a visit insert.
                VisitorsBll visitorsBll = new VisitorsBll();
                ClientesEspecialesBll clientesesBll = new ClientesEspecialesBll();
                VisitBll visitBll = new VisitBll();

                if (visitorsBll.ValidateVisitor(visitorData.visitorId, session.cdgimnasio))
                {
                    if (visitorsBll.UpdateVisitor(CreateEntityVisitor(visitorData, session.cdgimnasio), session.cdgimnasio, session.IdentificacionUsuario))
                    {
                        // A visitor can have only one open visit; when ActiveVisit reports one,
                        // the save ends with an exception instead of a code.
                        if (visitBll.ActiveVisit(visitorData.visitorId, session.cdgimnasio))
                        {
                            throw new Exception("Este visitante en el momento tiene una visita vigente, para poder guardar esta visita primero debe finalizar la activa.");
                        }

                        if (visitBll.Insert(CreateEntityVisit(visitorData, session.cdgimnasio), session.cdgimnasio, session.IdentificacionUsuario))
                        {
                            return "Update-Visitor-Visit";
                        }
                        else
                        {
                            return "Error-Insert-Visit";
                        }
                    }
                    else
                    {
                        return "Error-Update-Visitor";
                    }
                }
                else
                {
                    if (clientesesBll.ValidateSpecialClient(visitorData.visitorId, session.cdgimnasio))
                    {
                        if (clientesesBll.UpdateSpecialClient(CreateEntityClientSpecial(visitorData), session.cdgimnasio, session.IdentificacionUsuario))
                        {
                            // The result of this visitor insert is not used; the returned code
                            // depends only on the visit insert.
                            visitorsBll.Insert(CreateEntityVisitor(visitorData, session.cdgimnasio), session.cdgimnasio, session.IdentificacionUsuario);
                            if (visitBll.Insert(CreateEntityVisit(visitorData, session.cdgimnasio), session.cdgimnasio, session.IdentificacionUsuario))
                            {
                                return "Update-SpecialClient-Visit";
                            }
                            else
                            {
                                return "Error-Insert-Visit";
                            }
                        }
                        else
                        {
                            return "Error-Update-SpecialClient";
                        }
                    }
                    else
                    {
                        if (visitorsBll.Insert(CreateEntityVisitor(visitorData, session.cdgimnasio), session.cdgimnasio, session.IdentificacionUsuario))
                        {
                            if (visitBll.Insert(CreateEntityVisit(visitorData, session.cdgimnasio), session.cdgimnasio, session.IdentificacionUsuario))
                            {
                                return "Insert-Visitor-Visit";
                            }
                            else
                            {
                                return "Error-Insert-Visit";
                            }
                        }
                        else
                        {
                            return "Error-Insert-Visitor";
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Updates a person's data without creating a visit; the isPotentialClient argument, not
        /// the field of the same name in visitorData, selects the table that is updated.
        /// </summary>
        [WebMethod]
        public static string EditVisitor(eVisitorData visitorData, bool isPotentialClient)
        {
            ObjSession session = new ObjSession();
            session = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            if (session == null)
            {
                throw new Exception("Error al editar el visitante, debido a que no se ha iniciado sesión.");
            }

            // With isEdition true the validation skips the visit fields (visited person,
            // authorizer, time, reason and elements).
            ValidateData(visitorData, session.cdgimnasio, true);
            VisitorsBll visitorsBll = new VisitorsBll();
            ClientesEspecialesBll clientesesBll = new ClientesEspecialesBll();

            if (isPotentialClient)
            {
                if (clientesesBll.UpdateSpecialClient(CreateEntityClientSpecial(visitorData), session.cdgimnasio, session.IdentificacionUsuario))
                {
                    return "Update-SpecialClient";
                }
                else
                {
                    return "Error-Update-SpecialClient";
                }
            }
            else
            {
                if (visitorsBll.UpdateVisitor(CreateEntityVisitor(visitorData, session.cdgimnasio), session.cdgimnasio, session.IdentificacionUsuario))
                {
                    return "Update-Visitor";
                }
                else
                {
                    return "Error-Update-Visitor";
                }
            }
        }

        /// <summary>
        /// Returns the visit history of a visitor; an id found only among prospects fails the
        /// visitor check and throws.
        /// </summary>
        [WebMethod]
        public static List<eVisit> GetVisits(string visitorId)
        {
            ObjSession session = new ObjSession();
            session = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            if (session == null)
            {
                throw new Exception("Por favor inicie sesión.");
            }

            if (string.IsNullOrEmpty(visitorId))
            {
                throw new Exception("La identificación del visitante no fue enviada, por favor revisar.");
            }

            VisitorsBll visitorsBll = new VisitorsBll();
            if (visitorsBll.ValidateVisitor(visitorId, session.cdgimnasio))
            {
                VisitBll visitBll = new VisitBll();
                List<eVisit> listVisits = new List<eVisit>();
                listVisits = visitBll.GetVisits(visitorId, session.cdgimnasio);
                return listVisits;
            }
            else
            {
                throw new Exception("El visitante seleccionado no existe en Gymsoft.");
            }
        }

        /// <summary>
        /// Returns one visit after checking that it exists for the session's site; only visitId 0
        /// is rejected as not sent.
        /// </summary>
        [WebMethod]
        public static eVisit GetVisit(int visitId)
        {
            ObjSession session = new ObjSession();
            session = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            if (session == null)
            {
                throw new Exception("Por favor inicie sesión.");
            }

            if (string.IsNullOrEmpty(visitId.ToString()) || visitId == 0)
            {
                throw new Exception("El número de la visita no se envió correctamente.");
            }

            VisitBll visitBll = new VisitBll();
            if (visitBll.ValidateVisit(visitId, session.cdgimnasio))
            {
                eVisit visit = new eVisit();
                visit = visitBll.GetVisit(visitId, session.cdgimnasio);
                return visit;
            }
            else
            {
                throw new Exception("La visita seleccionada no existe en Gymsoft.");
            }
        }

        /// <summary>
        /// Closes an open visit: missing or zero visit data throws, while an id unknown at this
        /// site or a failed update returns false.
        /// </summary>
        [WebMethod]
        public static bool CloseVisit(eVisit visit)
        {
            ObjSession session = new ObjSession();
            session = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            if (session == null)
            {
                throw new Exception("No se puede cerrar la visita, debe iniciar sesión.");
            }

            if (visit != null && visit.visitId != 0 && visit.visitId.ToString() != "")
            {
                VisitBll visitBll = new VisitBll();
                if (visitBll.ValidateVisit(visit.visitId, session.cdgimnasio))
                {
                    // The entity sent here carries only the closing fields and the id, which is
                    // why UpdateVisit gets a partial Visit.
                    if (visitBll.UpdateVisit(CreateEntityVisitToClose(visit, session.cdgimnasio), session.cdgimnasio))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                throw new Exception("No se puede cerrar la visita, los datos de esta no fueron enviados de forma correcta.");
            }
        }

        /// <summary>
        /// Returns the full client entity for the inviting user id after checking that this client
        /// exists at the session's site.
        /// </summary>
        [WebMethod]
        public static gim_clientes GetUser(string userId)
        {
            ObjSession session = new ObjSession();
            session = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            if (session == null)
            {
                throw new Exception("Por favor inicie sesión.");
            }

            if (string.IsNullOrEmpty(userId))
            {
                throw new Exception("El usuario que invita no fue enviado correctamente.");
            }

            ClientesBll clientesBll = new ClientesBll();
            gim_clientes cliente = new gim_clientes();
            if (clientesBll.ValidateClient(userId, session.cdgimnasio))
            {
                cliente = clientesBll.GetClienteByIdentificacionYGym(userId, session.cdgimnasio);
                return cliente;
            }
            else
            {
                throw new Exception("El usuario que invita no existe en Gymsoft, por favor ingrese una identificación correcta.");
            }
        }

        /// <summary>
        /// Builds a new visit stamped with the current time, with an id reserved by visitBll.GetId
        /// for the site before the insert.
        /// </summary>
        private static Visit CreateEntityVisit(eVisitorData visitorData, int gymId)
        {
            Visit visit = new Visit();
            VisitBll visitBll = new VisitBll();

            visit.Branch = visitorData.branchId;
            visit.DateVisit = DateTime.Now;
            visit.ElementsIn = visitorData.elementsIn;
            visit.Id = visitBll.GetId(gymId);
            visit.VisitedPerson = visitorData.visitedPerson;
            visit.VisitorId = visitorData.visitorId;
            visit.VisitReason = visitorData.visitReason;
            visit.VisitTime = visitorData.visitTime;
            visit.WhoAuthorized = visitorData.whoAuthorized;

            return visit;
        }

        /// <summary>
        /// Fills only the fields a close needs and records the session employee as the modifier; it
        /// depends on the session, which CloseVisit checks before calling it.
        /// </summary>
        private static Visit CreateEntityVisitToClose(eVisit visit, int gymId)
        {
            ObjSession session = new ObjSession();
            session = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            Visit visitToClose = new Visit();
            visitToClose.Id = visit.visitId;
            visitToClose.ElementsOut = visit.elementsOut;
            visitToClose.DateFinalizeVisit = DateTime.Now;
            visitToClose.ModifiedDate = DateTime.Now;
            visitToClose.ModifiedUser = session.IdentificacionUsuario;
            visitToClose.Observations = visit.observations;

            return visitToClose;
        }

        /// <summary>
        /// Maps form data to a visitor entity; a null photo makes photo.ToString() throw, and a
        /// dateBornStr that does not parse throws FormatException.
        /// </summary>
        private static Visitors CreateEntityVisitor(eVisitorData visitorData, int gymId)
        {
            Visitors visitor = new Visitors();
            VisitorsBll visitorsBll = new VisitorsBll();

            visitor.vis_dtmDateBorn = Convert.ToDateTime(visitorData.dateBornStr);
            visitor.vis_dtmRegisterDate = DateTime.Now;
            visitor.vis_imgPhoto = Base64ToImage(visitorData.photo.ToString());
            visitor.vis_intBranch = visitorData.branchId;
            visitor.vis_intEPS = visitorData.eps;
            visitor.vis_intGenre = visitorData.genre;
            visitor.vis_intTypeId = visitorData.idType;
            visitor.vis_strAddress = visitorData.address;
            visitor.vis_strEmail = visitorData.email;
            visitor.vis_strFirstLastName = visitorData.firstLastName;
            visitor.vis_strName = visitorData.name;
            visitor.vis_strPhone = visitorData.phone;
            visitor.vis_strSecondLastName = visitorData.secondLastName;
            visitor.vis_strVisitorId = visitorData.visitorId;
            visitor.vis_EntryFingerprint = visitorData.entryFingerprint;
            visitor.bitCortesia = visitorData.courtesy;
            // A null card flag counts as false, and the card image is decoded only when the flag
            // is true, so an image sent with the flag off is dropped.
            visitor.bitCarnetCOVID19 = ((visitorData.bitCarnetdevacunaciondeCOVID19) != null && (Convert.ToBoolean(visitorData.bitCarnetdevacunaciondeCOVID19) == true));
            visitor.imgCarnetCOVID19 = ((visitorData.bitCarnetdevacunaciondeCOVID19) != null && (Convert.ToBoolean(visitorData.bitCarnetdevacunaciondeCOVID19) == true) ? Base64ToImage(visitorData.IMGCarnetdevacunaciondeCOVID19) : null);
            return visitor;
        }

        /// <summary>
        /// Maps form data to a prospect entity; visitorId and a non-empty userId must be numeric
        /// text, and a null userId throws on ToString().
        /// </summary>
        private static gim_clientes_especiales CreateEntityClientSpecial(eVisitorData visitorData)
        {
            gim_clientes_especiales clientesEspeciales = new gim_clientes_especiales();
            clientesEspeciales.cli_comercial = visitorData.commercialAdviser;
            clientesEspeciales.cli_como_supo = visitorData.howKnew.ToString();
            clientesEspeciales.cli_cortesia = visitorData.courtesy;
            clientesEspeciales.cli_direccion = visitorData.address;
            clientesEspeciales.cli_dtmDateBorn = Convert.ToDateTime(visitorData.dateBornStr);
            clientesEspeciales.cli_email = visitorData.email;
            clientesEspeciales.cli_envioemail = visitorData.authorizeEmail;
            clientesEspeciales.cli_envioSMS = visitorData.authorizeSMS;
            clientesEspeciales.cli_fecha_ingreso = DateTime.Now;
            clientesEspeciales.cli_foto = Base64ToImage(visitorData.photo.ToString());
            clientesEspeciales.cli_identifi = Convert.ToDouble(visitorData.visitorId);
            clientesEspeciales.cli_intfkSucursal = visitorData.branchId;
            clientesEspeciales.cli_nombres = visitorData.name;
            clientesEspeciales.cli_primer_apellido = visitorData.firstLastName;
            clientesEspeciales.cli_segundo_apellido = visitorData.secondLastName;
            // A blank inviter is stored as 0, the same value EliminarDatosdeVisitante writes when
            // it clears this field.
            clientesEspeciales.cli_strIdInvita = (visitorData.userId.ToString() == "" ? 0 : Convert.ToDouble(visitorData.userId));
            clientesEspeciales.cli_telefono = visitorData.phone;
            clientesEspeciales.cli_tipo_identifi = visitorData.idType;
            clientesEspeciales.cli_intEPS = visitorData.eps;
            clientesEspeciales.cli_Genre = visitorData.genre;
            // branchId fills both cli_intfkSucursal and cli_sede.
            clientesEspeciales.cli_sede = visitorData.branchId;
            clientesEspeciales.cli_EntryFingerprint = visitorData.entryFingerprint;
            clientesEspeciales.bitCarnetdevacunaciondeCOVID19 = visitorData.bitCarnetdevacunaciondeCOVID19;
            clientesEspeciales.IMGCarnetdevacunaciondeCOVID19 = visitorData.bitCarnetdevacunaciondeCOVID19 == true ? Base64ToImage(visitorData.IMGCarnetdevacunaciondeCOVID19) : null;
            return clientesEspeciales;
        }

        /// <summary>
        /// Checks run in a fixed order and the first failure throws its message, so the user sees
        /// one problem at a time; the lookups confirm each selected code exists for the site.
        /// </summary>
        private static void ValidateData(eVisitorData visitorData, int gymId, bool isEdition)
        {
            Funciones fn = new Funciones();

            // Zero means the dropdown had no selection; a non-zero code still has to pass
            // ValidateIdType for this site.
            if (string.IsNullOrEmpty(visitorData.idType.ToString()) || visitorData.idType == 0)
            {
                throw new Exception("Debe seleccionar el tipo de identificación del visitante.");
            }

            var tipoId = new TipoIdentificacionBll();
            if (!tipoId.ValidateIdType(visitorData.idType, gymId))
            {
                throw new Exception("El tipo de identificación seleccionado no es válido.");
            }

            if (string.IsNullOrEmpty(visitorData.visitorId))
            {
                throw new Exception("Debe ingresar la identificación del visitante.");
            }

            if (string.IsNullOrEmpty(visitorData.name))
            {
                throw new Exception("Debe ingresar el nombre del visitante.");
            }

            if (string.IsNullOrEmpty(visitorData.firstLastName))
            {
                throw new Exception("Debe ingresar el primer apellido del visitante.");
            }

            // Only checks that a value is present; parsing happens later in CreateEntityVisitor or
            // CreateEntityClientSpecial.
            if (string.IsNullOrEmpty(visitorData.dateBornStr.ToString()))
            {
                throw new Exception("Debe seleccionar la fecha de nacimiento del visitante.");
            }

            if (string.IsNullOrEmpty(visitorData.genre.ToString()) || visitorData.genre == 0)
            {
                throw new Exception("Debe seleccionar el género del visitante.");
            }

            var genre = new SexosBll();
            if (!genre.ValidateGenre(visitorData.genre, gymId))
            {
                throw new Exception("El género seleccionado no es válido.");
            }

            // Email is optional, but a value that is given must pass fn.IsEmail.
            if(!String.IsNullOrEmpty(visitorData.email))
            {
                if (!fn.IsEmail(visitorData.email))
                {
                    throw new Exception("Debe ingresar un email válido.");
                }
            }

            // The inviting user is optional; when one is given, that client must exist at this
            // site.
            if (!string.IsNullOrEmpty(visitorData.userId))
            {
                var bllCliente = new ClientesBll();
                if (!bllCliente.ValidateClient(visitorData.userId, gymId))
                {
                    throw new Exception("El usuario que invita no existe en Gymsoft, por favor ingrese una identificación correcta.");
                }
            }

            // Visit fields are required only when saving a new visit, that is, not editing and not
            // registering a prospect.
            if (!isEdition)
            {
                if (!visitorData.isPotentialClient)
                {
                    // "0" is the key GetDataSelect gives employees without an identification, so
                    // it is treated here as no selection.
                    if (string.IsNullOrEmpty(visitorData.visitedPerson.ToString()) || visitorData.visitedPerson == "0")
                    {
                        throw new Exception("Está registrando una visita, por lo tanto debe seleccionar quien es la persona visitada.");
                    }
                    else
                    {
                        var visitedPerson = new EmpleadosBll();
                        if (!visitedPerson.ValidateEmployeeGym(visitorData.visitedPerson.ToString(), gymId))
                        {
                            throw new Exception("El empleado seleccionado como persona visitada no existe en gymsoft.");
                        }
                    }

                    if (string.IsNullOrEmpty(visitorData.whoAuthorized.ToString()) || visitorData.whoAuthorized == "0")
                    {
                        throw new Exception("Está registrando una visita, por lo tanto debe seleccionar quien autorizó la visita.");
                    }
                    else
                    {
                        var whoAuthorized = new EmpleadosBll();
                        if (!whoAuthorized.ValidateEmployeeGym(visitorData.whoAuthorized.ToString(), gymId))
                        {
                            throw new Exception("El empleado seleccionado como persona visitada no existe en gymsoft.");
                        }
                    }

                    // The visit time must be strictly positive, so zero or a negative value is
                    // rejected.
                    if (string.IsNullOrEmpty(visitorData.visitTime.ToString()) || !(visitorData.visitTime > 0))
                    {
                        throw new Exception("Está registrando una visita, por lo tanto debe ingresar el tiempo de visita.");
                    }

                    if (string.IsNullOrEmpty(visitorData.visitReason))
                    {
                        throw new Exception("Está registrando una visita, por lo tanto debe ingresar el motivo de la visita.");
                    }

                    if (string.IsNullOrEmpty(visitorData.elementsIn))
                    {
                        throw new Exception("Está registrando una visita, por lo tanto debe ingresar los elementos con los que ingresa.");
                    }
                }
            }
        }

        /// <summary>
        /// Decodes a data-URL image by cutting a fixed 22 characters, the length of the
        /// "data:image/png;base64," prefix shown below, then decoding the rest.
        /// </summary>
        private static Byte[] Base64ToImage(string base64String)
        {
            //data:image/png;base64,
            try
            {
                // Any other prefix length leaves stray characters, so the decode fails; null
                // input, or input shorter than 22 characters, also throws, and every such
                // exception ends in the null return below.
                base64String = base64String.Remove(0, 22);
                byte[] imageBytes = Convert.FromBase64String(base64String);
                return imageBytes;
            }
            catch (Exception e)
            {
                return null;
            }
        }

        /// <summary>
        /// Erases a prospect's personal data by overwriting the record, after checking the
        /// permission again on the server instead of relying on the page flag.
        /// </summary>
        [WebMethod]
        public static bool EliminarDatosdeVisitante(string identificacion)
        {
            ObjSession session = new ObjSession();
            session = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (session == null)
            {
                // This message differs from the others, so the page can tell an expired session
                // apart from a business error.
                throw new Exception("DeadSession");
            }

            if (!PermiteEliminarDatos(session))
            {
                throw new Exception("No tiene permiso para eliminar los datos del visitante.");
            }

            global::NorriVo.Core.DAL.gim_clientes_especiales entidad = new global::NorriVo.Core.DAL.gim_clientes_especiales();
            ClientesEspecialesBll clientesEspecialesBll = new ClientesEspecialesBll();
            // Only prospect records are searched, so an identification that exists only as a
            // visitor reaches the not-found exception.
            entidad = clientesEspecialesBll.GetClienteByIdentificacionYGym(identificacion, session.cdgimnasio);
            if (entidad != null)
            {
                // Personal fields are overwritten with placeholders, zeros, false or null, while
                // cli_identifi, the identification type and cli_Genre stay unchanged, so the
                // record can still be found by its identification.
                entidad.cli_comercial = "0";
                entidad.cli_como_supo = "0";
                entidad.cli_cortesia = false;
                entidad.cli_direccion = "XXXXXXXXXX";
                // Birth date and entry date are set to the current time, which replaces the
                // originals.
                entidad.cli_dtmDateBorn = DateTime.Now;
                entidad.cli_email = "XXXXXXXXXX";
                entidad.cli_envioemail = false;
                entidad.cli_envioSMS = false;
                entidad.cli_fecha_ingreso = DateTime.Now;
                entidad.cli_foto = null;
                entidad.cli_intfkSucursal = 0;
                entidad.cli_nombres = "XXXXXXXXXX";
                entidad.cli_primer_apellido = "XXXXXXXXXX";
                entidad.cli_segundo_apellido = "XXXXXXXXXX";
                entidad.cli_strIdInvita = 0;
                entidad.cli_telefono = "XXXXXXXXXX";
                entidad.cli_intEPS = 0;
                entidad.cli_sede = 0;
                entidad.cli_EntryFingerprint = false;
                entidad.bitCarnetdevacunaciondeCOVID19 = false;
                entidad.IMGCarnetdevacunaciondeCOVID19 = null;

                // UpdateSpecialClientBorrado is used for this erase instead of
                // UpdateSpecialClient, and a failed update returns false rather than throwing.
                if (clientesEspecialesBll.UpdateSpecialClientBorrado(entidad, session.cdgimnasio, session.IdentificacionUsuario))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                throw new Exception("No se encontro el cliente para poder eliminar sus datos");
            }
        }
        #endregion
    }
}
