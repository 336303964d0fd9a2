/*
 * Serves page methods for the employee client-maintenance screen, with every operation scoped to
 * the gym code held in the logged-in employee's session object. Drop-down requests are routed by
 * name to sorted lookup lists. Other methods search clients, rebuild a family group, read the
 * gym's client-form configuration, look up special clients, retire a client, and change a client's
 * identification. Most methods read the "Empleado" session entry first and stop with a fixed
 * message when it is absent. Retirement updates the client before cancelling its recurrence, and
 * identification changes go straight to a stored procedure rather than through the business layer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Newtonsoft.Json.Linq;
using NorriVo.Core;
using NorriVo.Core.DAL;
using NorriVo.Core.Session;
using NorriVo.Core.BLL;
using NorriVo.Core.Entidades;
using Newtonsoft.Json;
using Solnotra.NorriVo.AppCode;

namespace Solnotra.NorriVo.Empleado.Maestros
{
    public partial class Empleado_Maestros_Clientes : System.Web.UI.Page
    {

        /// <summary>
        /// Returns the option list for the drop-down named by ddlName, always filtered by the
        /// session's gym code. The match is exact and case-sensitive, so a name outside the listed
        /// cases falls through and returns null instead of an empty list. idgrupo is only read for
        /// "Subgroups", where it narrows the list to one group; every other case ignores it.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<DropDownInfoEntityString> GetDropDownInformationgroup(string ddlName, int idgrupo)
        {
            try
            {
                ObjSession objSession = new ObjSession();
                // The cast yields null when no employee is stored in session, so the constructed
                // instance above is only a placeholder and the null check below is what guards
                // later uses of cdgimnasio.
                objSession = (ObjSession)HttpContext.Current.Session["Empleado"];

                if (objSession == null)
                {
                    // A fixed "DeadSession" message distinguishes an expired or missing session
                    // from data errors raised further down.
                    throw new Exception("DeadSession");
                }

                switch (ddlName)
                {
                    case "Profesions":
                        return GetlistProfesions(objSession.cdgimnasio);
                    case "Groups":
                        return GetlistGroups(objSession.cdgimnasio);
                    case "Subgroups":
                        return GetlistSubGroups(objSession.cdgimnasio, idgrupo);
                    case "HowdidyouKnow":
                        return GetlistHowdidyouKnow(objSession.cdgimnasio);
                    case "EPS":
                        return GetlistEPS(objSession.cdgimnasio);
                    case "Hobbies":
                        return GetlistHobbie(objSession.cdgimnasio);
                    case "TransportWays":
                        return GetlistTransportWays(objSession.cdgimnasio);
                    case "Estratos":
                        return GetlistEstratos(objSession.cdgimnasio);
                    case "Programs":
                        return GetlistProgram(objSession.cdgimnasio);
                    case "DocumentType":
                        return GetlistDocumentType(objSession.cdgimnasio);
                    case "Plan":
                        return GetlistPlan(objSession.cdgimnasio);
                    case "BranchOffices":
                        return GetlistBranchOffices(objSession.cdgimnasio);
                    case "Neighbourhood":
                        return GetlistNeighbourhood(objSession.cdgimnasio);
                    case "Machine":
                        return GetlistMachine(objSession.cdgimnasio);
                    case "Deposit":
                        return GetlistDeposit(objSession.cdgimnasio);
                    case "Seller":
                        return GetlistSeller(objSession.cdgimnasio);
                    case "Pais":
                        return GetlistPais(objSession.cdgimnasio);
                }
                return null;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Reports the outcome as text instead of throwing, so the caller always gets a string:
        /// either the success message or the message of whatever exception occurred.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static string DeleteFootprint(string dato)
        {
            try
            {
                // A null argument becomes id 0 and is still passed on. Non-numeric text such as
                // "abc" throws FormatException here, and that exception's message is returned.
                int id = dato != null ? Convert.ToInt32(dato) : 0;

                deleteFootPrint(id);

                return "La huella fue eliminada con exito";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Builds id/text pairs for every client that getConsultaCliente returns for the given
        /// search value in the session gym. Unlike most methods here it does not check for a
        /// missing session before using it.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<object> ConsultarClientes(string id)
        {
            try
            {
                ClientesBll obj = new ClientesBll();
                ObjSession objSession = new ObjSession();
                objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
                List<gim_clientes> lstclientes = new List<gim_clientes>();
                lstclientes = obj.getConsultaCliente(id, objSession.cdgimnasio);
                List<Object> jsondata = new List<Object>();
                foreach (var item in lstclientes)
                {
                    // Null name parts become empty strings, but the separating spaces are always
                    // kept. For example, names "Ana", first surname "Ruiz" and a null second
                    // surname give "Ana Ruiz " with a trailing space.
                    jsondata.Add(new
                    {
                        id = item.cli_identifi,
                        text = (item.cli_nombres == null ? "" : item.cli_nombres) + " " + (item.cli_primer_apellido == null ? "" : item.cli_primer_apellido) + " " + (item.cli_segundo_apellido == null ? "" : item.cli_segundo_apellido)
                    });
                }
                return jsondata;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Rebuilds a family group from an array of client identifications. The group is located
        /// through the first identification; if none exists, a new master row is inserted with the
        /// given entry-control settings. Then all detail rows of that group are cleared and each
        /// listed client is added back as an active member. Returns true once at least one member
        /// row has been inserted.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static bool AddFamilyGroup(dynamic jsonGroup, bool gim_gf_bitControlIngreso, int gim_gf_intNumlIngresos)
        {
            bool result = false;

            try
            {
                ObjSession objSession = new ObjSession();
                objSession = (ObjSession)HttpContext.Current.Session["Empleado"];

                if (objSession == null)
                {
                    throw new Exception("DeadSession");
                }

                gim_grupoFamiliar grupoFamiliar = new gim_grupoFamiliar();
                GrupoFamiliarDetalleBll grupoFamiliarDetalleBll = new GrupoFamiliarDetalleBll();
                // Only the first identification decides which group is reused, so members already
                // in other groups do not change the group chosen.
                grupoFamiliar = grupoFamiliarDetalleBll.GetFamilyGroupDetailByIdentification(jsonGroup[0], objSession.cdgimnasio);

                gim_grupoFamiliar_Maestro grupoFamiliarMaestro = new gim_grupoFamiliar_Maestro();
                GrupoFamiliarBll grupoFamiliarBll = new GrupoFamiliarBll();

                // These master values are only written when a new group is inserted; when an
                // existing group is found, its master row is left as it is.
                grupoFamiliarMaestro.gim_gf_bitControlIngreso = gim_gf_bitControlIngreso;
                grupoFamiliarMaestro.gim_gf_intNumlIngresos = gim_gf_intNumlIngresos;
                grupoFamiliarMaestro.gim_gf_fechamodificado = DateTime.Now;
                grupoFamiliarMaestro.cdgimnasio = objSession.cdgimnasio;
                grupoFamiliarMaestro.bits_replica = "111111111111111111111111111111";
                grupoFamiliarMaestro.bool_modificado_replica = true;
                grupoFamiliarMaestro.gim_modificado = 1;

                int grupoFamiliarId = 0;
                if (grupoFamiliar == null)
                {
                    if (jsonGroup != null)
                    {
                        grupoFamiliarId = grupoFamiliarBll.Insert(grupoFamiliarMaestro);
                    }
                    else
                    {
                        result = false;
                        throw new Exception("Error el no se pudo encontrar el grupo familiar");
                    }
                    
                }
                else
                {
                    // Reuses the existing group's id so the detail rows below attach to it.
                    grupoFamiliarId = grupoFamiliar.gim_gf_IDgrupo;
                }                

                string clientId = "";
                var familyGroupBll = new GrupoFamiliarDetalleBll();
                // Clears the group's current detail rows before re-adding them, so the final
                // membership is exactly the submitted list.
                familyGroupBll.DeleteList(grupoFamiliarId, objSession.cdgimnasio);

                foreach (var item in jsonGroup)
                {
                    gim_grupoFamiliar grupoFamiliarDetalle = new gim_grupoFamiliar();
                    clientId = item;
                    grupoFamiliarDetalle = familyGroupBll.GetFamilyGroupDetailByIdentification(clientId, objSession.cdgimnasio);
                    // If the client still has a detail row, that row is marked inactive and
                    // updated, then a fresh active row for this group is inserted. The client is
                    // never left with two active rows created by this loop.
                    if (grupoFamiliarDetalle != null)
                    {
                        grupoFamiliarDetalle.gim_gf_estado = false;
                        familyGroupBll.Update(grupoFamiliarDetalle);
                    }

                    grupoFamiliarDetalle = new gim_grupoFamiliar();
                    grupoFamiliarDetalle.gim_gf_IDgrupo = grupoFamiliarId;
                    grupoFamiliarDetalle.gim_gf_IDCliente = clientId;
                    grupoFamiliarDetalle.bool_modificado_replica = true;
                    grupoFamiliarDetalle.bits_replica = "111111111111111111111111111111";
                    grupoFamiliarDetalle.gim_gf_estado = true;
                    grupoFamiliarDetalle.gim_gf_fechamodificado = DateTime.Now;
                    grupoFamiliarDetalle.cdgimnasio = objSession.cdgimnasio;

                    familyGroupBll.Insert(grupoFamiliarDetalle);

                    result = true;
                }
                return result;
            }
            catch (Exception ex)
            {
                // Only the message is carried into the new exception; the original exception type
                // is not passed on.
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Lists the members of the family group that contains the given client, each with
        /// identification and full name. An empty result returns null rather than an empty list.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<FamilyGroupDetail> GetFamilyGroupByClientId(string id)
        {
            try
            {
                ObjSession objSession = new ObjSession();
                objSession = (ObjSession)HttpContext.Current.Session["Empleado"];

                GrupoFamiliarDetalleBll objGrupoFamiliarDetalleBll = new GrupoFamiliarDetalleBll();
                List<FamilyGroupDetail> list = new List<FamilyGroupDetail>();
                DataTable dt = new DataTable();
                dt = objGrupoFamiliarDetalleBll.GetListFamilyGroupDetailByIdentification(id, objSession.cdgimnasio);
                if (dt.Rows.Count == 0)
                    return null;
                foreach (DataRow row in dt.Rows)
                {
                    FamilyGroupDetail item = new FamilyGroupDetail();
                    item.identification = row["cli_identifi"].ToString();
                    // DBNull.ToString() gives an empty string, so a missing surname leaves a
                    // double or trailing space instead of failing; for example, "Ana", DBNull,
                    // "Ruiz" gives "Ana  Ruiz".
                    item.nombre = row["cli_nombres"].ToString() + " " + row["cli_primer_apellido"].ToString() + " " + row["cli_segundo_apellido"].ToString();
                    list.Add(item);
                }
                return list;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Maps the gym's configuration row to the flags that mark client-form fields as mandatory,
        /// plus the age of majority. Returns null when the gym has no configuration row.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static clientConfiguration selectClientConfiguration()
        {
            try
            {
                ObjSession objSession = new ObjSession();
                objSession = (ObjSession)HttpContext.Current.Session["Empleado"];

                if (objSession == null)
                {
                    throw new Exception("DeadSession");
                }

                ConfiguracionBll objConfiguracionBll = new ConfiguracionBll();
                tblConfiguracion configuration = new tblConfiguracion();
                configuration = objConfiguracionBll.GetConfiguration(objSession.cdgimnasio);
                if (configuration != null)
                {
                    clientConfiguration clientConfig = new clientConfiguration();

                    // Each nullable flag left unset in the database counts as not mandatory.
                    clientConfig.bitBarrioOBG = configuration.bitBarrioOBG ?? false;
                    clientConfig.bitCelularOBG = configuration.bitCelularOBG ?? false;
                    clientConfig.bitDireccionOBG = configuration.bitDireccionOBG ?? false;
                    clientConfig.bitEmailOBG = configuration.bitEmailOBG ?? false;
                    clientConfig.bitEpsOBG = configuration.bitEpsOBG ?? false;
                    clientConfig.bitFotoOBG = configuration.bitFotoOBG ?? false;
                    clientConfig.bitNovedadOBG = configuration.bitNovedadOBG ?? false;
                    clientConfig.bitTelefonoOBG = configuration.bitTelefonoOBG ?? false;
                    // A missing age-of-majority value becomes 0.
                    clientConfig.edadCliente = Convert.ToInt32(configuration.intAnosMayoriaEdad ?? 0);

                    return clientConfig;
                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// When UpdateVld is true the lookup is skipped and null is returned. When it is false, the
        /// special-client record matching cc in the session gym is returned, or null if there is
        /// none. The caller therefore gets null in both the "updating" case and the "not found"
        /// case.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static gim_clientes_especiales ClienteEspecial(bool UpdateVld, string cc)
        {
            try
            {
                bool Buscar = true;
                ObjSession objSession = new ObjSession();
              objSession = (ObjSession)HttpContext.Current.Session["Empleado"];

                if (objSession == null)
                {
                    throw new Exception("DeadSession");
                }

                if (UpdateVld)
                {
                    Buscar = false;
                }
                else
                {
                    Buscar = true;
                }
                var _obj = new ClientesEspecialesBll();
                var _Client = new gim_clientes_especiales();
                if (Buscar == true)
                {
                    _Client = _obj.GetClienteByIdentificacionYGym(cc, objSession.cdgimnasio);

                    if (_Client != null)
                    {
                        return _Client;
                    }
                    else
                    {
                        return null;
                    }

                }
                else
                {
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the business layer's retirement data for the client in the session gym. A null
        /// or empty clientId is rejected with a Spanish message before any query runs.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static eRetireClient ValidateTermPlanClientRetired(string clientId)
        {
            try
            {
                ObjSession objSession = new ObjSession();
                eRetireClient retireClienteData = new eRetireClient();
                ClientesBll objClientesBll = new ClientesBll();
                objSession = (ObjSession)HttpContext.Current.Session["Empleado"];

                if (objSession == null)
                {
                    throw new Exception("DeadSession");
                }

                if (!string.IsNullOrEmpty(clientId))
                {
                    retireClienteData = objClientesBll.GetRetireClientData(objSession.cdgimnasio, clientId);                    
                    return retireClienteData;
                }
                else
                {
                    throw new Exception("La identificación del cliente no fue enviada de forma correcta.");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Retires a client by setting cli_bitRetired and saving, then cancels the client's
        /// recurrence using the employee's identification. Returns false if the client is not found
        /// or the update reports failure. The order matters: the retirement is saved first, so a
        /// failed cancellation throws a message saying the client is already retired and the
        /// recurrence needs checking, and the retirement is not undone.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static bool RetireClient(string clientId)
        {
            try
            {
                ObjSession objSession = new ObjSession();
                ClientesBll objClientesBll = new ClientesBll();
                gim_clientes objClientes = new gim_clientes();
                objSession = (ObjSession)HttpContext.Current.Session["Empleado"];

                if (objSession == null)
                {
                    throw new Exception("DeadSession");
                }

                if (!string.IsNullOrEmpty(clientId))
                {
                    objClientes = objClientesBll.GetClienteByIdentificacion(clientId, objSession.cdgimnasio);
                    if (objClientes != null)
                    {
                        objClientes.cli_bitRetired = true;
                        if (objClientesBll.UpdateCliente(objClientes))
                        {
                            if(CancelRecurrence(clientId, objSession.cdgimnasio, objSession.IdentificacionUsuario))
                            {
                                return true;
                            }
                            else
                            {
                                throw new Exception("El cliente se retiró correctamente pero no fue posible cancelar la recurrencia de este, por favor validar.");
                            }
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
                    throw new Exception("La identificación del cliente no fue enviada de forma correcta.");
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Returns the client matching the identification in the session gym as a JSON string, for
        /// the identification-change screen. If no client is found the serialized result is "null".
        /// This method raises "SesionMuerta" instead of "DeadSession" for a missing session.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static string ConsultaClienteCambio(string identificacion)
        {
            try
            {
                ObjSession objSession = new ObjSession();
                objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (objSession == null)
                {
                    throw new Exception("SesionMuerta");
                }
                // Resolves to the static (int, string) overload below, not to this web method,
                // because the first argument is an int.
                return JsonConvert.SerializeObject(ConsultaClienteCambio(objSession.cdgimnasio, identificacion));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Changes a client's identification from identificacionActual to identificacionNueva in
        /// the session gym, recording the branch and employee that made the change. It returns true
        /// only when acciones finishes without throwing.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static bool GuardarCambiodeId(string identificacionActual, string identificacionNueva)
        {
            try
            {
                ObjSession objSession = new ObjSession();
                objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (objSession == null)
                {
                    throw new Exception("DeadSession");
                }
                return acciones(objSession.cdgimnasio, objSession.IdSucursal, objSession.IdentificacionUsuario,
                     identificacionActual, identificacionNueva);

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        
        /// <summary>
        /// Runs the stored procedure spClientesActualizaIdentificacion directly over a connection
        /// built from the data context's connection string. The procedure signals failure by
        /// returning rows: the first column of the first row is thrown as the exception message. An
        /// empty result counts as success.
        /// </summary>
        public static Boolean acciones(int cdgimnasio, int idsucursal, string indentificacionusuario,
                       string strIdentificacionVieja, string strIdentificacionNueva)
        {
            try
            {
                bool result = false;
                AbstractEntityDataContext dcx = new AbstractEntityDataContext();
                string connectionString = dcx.Connection.ConnectionString;
                System.Data.SqlClient.SqlConnection con = new System.Data.SqlClient.SqlConnection(connectionString);
                System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("spClientesActualizaIdentificacion", con);
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                // A CommandTimeout of 0 makes the command wait indefinitely, so a long-running
                // identification change is never cut off by a timeout.
                cmd.CommandTimeout = 0;
                cmd.Parameters.AddWithValue("@strIdentificacionNueva", strIdentificacionNueva);
                cmd.Parameters.AddWithValue("@strIdentificacionVieja", strIdentificacionVieja);
                cmd.Parameters.AddWithValue("@cambio_fecha_cambio", DateTime.Now);
                cmd.Parameters.AddWithValue("@cambio_sucursal", idsucursal);
                cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                cmd.Parameters.AddWithValue("@cambio_usuario", indentificacionusuario);
                System.Data.SqlClient.SqlDataAdapter ad = new System.Data.SqlClient.SqlDataAdapter(cmd);
                DataTable dt = new DataTable("XD");
                // SqlDataAdapter.Fill opens the closed connection itself and returns it to its
                // prior state, so no explicit Open is needed before this call.
                ad.Fill(dt);
                con.Close();
                if (dt.Rows.Count > 0)
                {
                    // Any row returned means the procedure refused the change; its text is raised
                    // to the caller, for example when the new identification is rejected by the
                    // procedure.
                    throw new Exception(dt.Rows[0][0].ToString());
                }

                result = true;
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Fetches the client entity by identification and gym through ClientesBll; whatever that
        /// returns, including null, is passed back unchanged.
        /// </summary>
        public static gim_clientes ConsultaClienteCambio(int cdgimnasio, string identificacion)
        {
            try
            {
                gim_clientes cliente = new gim_clientes();
                ClientesBll clienteBll = new ClientesBll();

                cliente = clienteBll.GetClienteByIdentificacion(identificacion, cdgimnasio);

                return cliente;
            }
            catch (Exception ex)
            {
                throw ex;
            }

        }


        /// <summary>
        /// Gets the profession options for the gym and orders them alphabetically by Description
        /// before returning. OrderBy is stable, so entries with equal descriptions keep the order
        /// the business layer gave them.
        /// </summary>
        public static List<DropDownInfoEntityString> GetlistProfesions(int cdgimnasio)
        {
            Funciones objFunciones = new Funciones();
            try
            {
                List<DropDownInfoEntityString> list = new List<DropDownInfoEntityString>();
                ProfesionesBll objProfesionesBll = new ProfesionesBll();
                list = objProfesionesBll.GetDropDownListInfo(cdgimnasio);
                list = list.OrderBy(o => o.Description).ToList();
                return list;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the gym's group options sorted by Description. The Key of a chosen group is what
        /// the client later sends back as idgrupo to load its subgroups.
        /// </summary>
        public static List<DropDownInfoEntityString> GetlistGroups(int cdgimnasio)
        {
            Funciones objFunciones = new Funciones();
            try
            {
                List<DropDownInfoEntityString> list = new List<DropDownInfoEntityString>();
                GruposBll objGruposBll = new GruposBll();
                list = objGruposBll.GetDropDownListInfo(cdgimnasio);
                list = list.OrderBy(o => o.Description).ToList();
                return list;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns only the subgroups of idgrupo within the gym, sorted by Description, so the
        /// subgroup list depends on the group selected first.
        /// </summary>
        public static List<DropDownInfoEntityString> GetlistSubGroups(int cdgimnasio, int idgrupo)
        {
            Funciones objFunciones = new Funciones();
            try
            {
                List<DropDownInfoEntityString> list = new List<DropDownInfoEntityString>();
                SubgruposBll objSubgruposBll = new SubgruposBll();
                list = objSubgruposBll.GetDropDownListInfo(cdgimnasio, idgrupo);
                list = list.OrderBy(o => o.Description).ToList();
                return list;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
