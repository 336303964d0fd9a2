/*
 * Server-side page methods for the employee client screen, exposed to the browser through
 * WebMethod. Most of them read the "Empleado" session object to get the gym code (cdgimnasio), and
 * throw "DeadSession" when it is missing. They then hand the work to the business-layer classes
 * and shape the results into strings, DTO lists or null for the client script. The helper
 * ValidateCardCodes builds a single user-facing conflict message. AddFamilyGroup rewrites the
 * membership of a family group. The query methods turn DataTable rows into PlanActual or
 * FamilyGroupDetail objects.
 */
using NorriVo.Core.Entidades;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Session;
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.Services;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using System.Drawing.Text;
using System.Drawing.Imaging;

namespace Solnotra.NorriVo.Empleado.Modulo
{
    public partial class Empleado_Modulo_Clientes : Page
    {

        /// <summary>
        /// Checks each card against the active client cards, passing the card's own client id, and
        /// against the active employee cards. A non-null response from either lookup counts as a
        /// conflict. A null or empty list, or a list with no conflicts, returns an empty string, so
        /// callers can test for an empty result to know that saving may proceed.
        /// </summary>
        private static string ValidateCardCodes(List<eClientCard> clientCardList)
        {
            string message = string.Empty;
            eResponseExistCard response = new eResponseExistCard();
            eResponseExistCard responseEmp = new eResponseExistCard();
            EmpleadosBll employeeBLL = new EmpleadosBll();
            ClientCardBll clientCardBll = new ClientCardBll();
            if(clientCardList != null && clientCardList.Count > 0)
            {
                foreach(eClientCard clientCard in clientCardList)
                {
                    // Both lookups run for every card, and the two responses are overwritten on
                    // each pass, so each message sentence reflects only the current card.
                    response = clientCardBll.ValidateActiveCardCode(clientCard.gymId, clientCard.cardCode, clientCard.clientId);
                    responseEmp = employeeBLL.ValidateActiveCardCode(clientCard.gymId, clientCard.cardCode);
                    // There are three conflict cases: client and employee, client only, and
                    // employee only. When both responses are null, nothing is appended for that
                    // card.
                    if(response != null && responseEmp != null)
                    {
                        // A space is added only between sentences, never before the first one.
                        if (!string.IsNullOrEmpty(message))
                        {
                            message += " ";
                        }
                        message += "La tarjeta: " + clientCard.cardCode + " ya está registrada para el cliente: " + response.userId + " y para el empleado: " + responseEmp.userId + ".";
                    }
                    else if (response != null && responseEmp == null)
                    {
                        if (!string.IsNullOrEmpty(message))
                        {
                            message += " ";
                        }
                        message += "La tarjeta: " + clientCard.cardCode + " ya está registrada para el cliente: " + response.userId + ".";
                    }
                    else if (response == null && responseEmp != null)
                    {
                        if (!string.IsNullOrEmpty(message))
                        {
                            message += " ";
                        }
                        message += "La tarjeta: " + clientCard.cardCode + " Ya está registrada para el empleado: " + responseEmp.userId + ".";
                    }
                }
            }

            if (!string.IsNullOrEmpty(message))
            {
                // The wrapper is applied only when at least one conflict was found. For example,
                // conflicts on cards A and B give "Error,La tarjeta: A … . La tarjeta: B … . Por
                // lo tanto no es posible guardar el cliente."
                message = "Error," + message + " Por lo tanto no es posible guardar el cliente.";
            }

            return message;
        }
        [WebMethod]
        public static string getReferName(string id)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null)
            {
                throw new Exception("DeadSession");
            }
            // A null id, or an id that matches no client in this gym, returns an empty string.
            if (id != null)
            {
                ClientesBll cliBll = new ClientesBll(objSession.cdgimnasio);
                gim_clientes cliente = cliBll.GetClienteByIdentificacionYGym(id, objSession.cdgimnasio);
                if (cliente == null)
                {
                    return "";
                }
                // Null name parts become empty strings but the separators stay. For example, names
                // "Ana", first surname "Ruiz" and a null second surname give "Ana Ruiz " with a
                // trailing space.
                return (cliente.cli_nombres ?? "") + " " + (cliente.cli_primer_apellido ?? "") + " " + (cliente.cli_segundo_apellido ?? "");
            }else
            {
                return "";
            }

        }

        /// <summary>
        /// jsonGroup is iterated as a sequence of client identifications. Its first element decides
        /// whether an existing group is reused or a new master record is created. After that, the
        /// group's detail rows are replaced by exactly the identifications sent.
        /// </summary>
        [WebMethod]
        public static bool AddFamilyGroup(dynamic jsonGroup, bool gim_gf_bitControlIngreso, int gim_gf_intNumlIngresos)
        {
            bool AddGF = false;
            try
            {
                ObjSession objSession = new ObjSession();
                objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (objSession == null)
                {
                    throw new Exception("DeadSession");
                }

                gim_grupoFamiliar FamilyGroupDetail = new gim_grupoFamiliar();
                GrupoFamiliarDetalleBll GroupDetailBll = new GrupoFamiliarDetalleBll();

                // Looks up the group detail of the first listed client only. The other members do
                // not affect which group id is chosen.
                FamilyGroupDetail = GroupDetailBll.GetFamilyGroupDetailByIdentification(jsonGroup[0], objSession.cdgimnasio);
                   
                // The master record is filled in on every call, but it is stored only when a new
                // group has to be inserted below. The entry-control settings are therefore not
                // written to a group that already exists.
                gim_grupoFamiliar_Maestro GFMaestro = new gim_grupoFamiliar_Maestro();
                GrupoFamiliarBll GrupoFamiliarBll = new GrupoFamiliarBll();
                GFMaestro.gim_gf_bitControlIngreso = gim_gf_bitControlIngreso;
                GFMaestro.gim_gf_intNumlIngresos = gim_gf_intNumlIngresos;
                GFMaestro.gim_gf_fechamodificado = DateTime.Now;
                GFMaestro.cdgimnasio = objSession.cdgimnasio;
                GFMaestro.bits_replica = "111111111111111111111111111111";
                GFMaestro.bool_modificado_replica = true;
                GFMaestro.gim_modificado = 1;
                int id = 0;
                // When the first client has no group, Insert creates the master and its returned
                // id becomes the group id. Otherwise the first client's existing gim_gf_IDgrupo is
                // reused.
                if (FamilyGroupDetail == null)
                {
                    if (jsonGroup != null)
                    {
                        id = GrupoFamiliarBll.Insert(GFMaestro);
                    }
                    else
                    {
                        AddGF = false;
                        throw new Exception("Error el no se pudo encontrar el grupo familiar");
                    }
                    
                }
                else
                {
                    id = FamilyGroupDetail.gim_gf_IDgrupo;
                }
                    
                string cliente_id = "";
                GrupoFamiliarDetalleBll GFDetalleBll = new GrupoFamiliarDetalleBll();
                // Clears the group's current detail rows before re-adding them, so a member left
                // out of jsonGroup drops out of the group.
                GFDetalleBll.DeleteList(id, objSession.cdgimnasio);
                foreach (var item in jsonGroup)
                {
                    gim_grupoFamiliar GF_Detalle = new gim_grupoFamiliar();
                    cliente_id = item;

                    // If the client still has a detail row, which may belong to a different group,
                    // it is marked inactive before the new active row is inserted. This moves the
                    // client into this group rather than leaving two active memberships.
                    GF_Detalle = GFDetalleBll.GetFamilyGroupDetailByIdentification(cliente_id, objSession.cdgimnasio);

                    if(GF_Detalle != null)
                    {
                        GF_Detalle.gim_gf_estado = false;
                        GFDetalleBll.Update(GF_Detalle);
                    }


                    // A fresh entity replaces the looked-up one, so the insert never reuses the
                    // old row's key.
                    GF_Detalle = new gim_grupoFamiliar();
                    GF_Detalle.gim_gf_IDgrupo = id;
                    GF_Detalle.gim_gf_IDCliente = cliente_id;
                    GF_Detalle.bool_modificado_replica = true;
                    GF_Detalle.bits_replica = "111111111111111111111111111111";
                    GF_Detalle.gim_gf_estado = true;
                    GF_Detalle.gim_gf_fechamodificado = DateTime.Now;
                    GF_Detalle.cdgimnasio = objSession.cdgimnasio;
                    GFDetalleBll.Insert(GF_Detalle);
                    // The result becomes true once at least one member has been inserted. An empty
                    // jsonGroup returns false.
                    AddGF = true;
                }

                return AddGF;
            }
            catch (Exception ex)
            {

                // The caller receives a new Exception that carries only the original message text,
                // such as "DeadSession".
                throw new Exception(ex.Message);
            }

        }

        /// <summary>
        /// Returns null instead of an empty list when the client has no family group rows. Each row
        /// becomes an identification plus a full name joined by single spaces.
        /// </summary>
        [WebMethod]
        public static List<FamilyGroupDetail> GetFamilyGroupByClientId(string id)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            GrupoFamiliarDetalleBll grupofamiliar = new GrupoFamiliarDetalleBll();
            List<FamilyGroupDetail> list = new List<FamilyGroupDetail>();
            DataTable p_dt = new DataTable();
            // objSession.cdgimnasio is read directly here, with no DeadSession check before it.
            p_dt = grupofamiliar.GetListFamilyGroupDetailByIdentification(id, objSession.cdgimnasio);
            if (p_dt.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                foreach (DataRow item in p_dt.Rows)
                {
                    FamilyGroupDetail fmg = new FamilyGroupDetail();
                    fmg.identification = item["cli_identifi"].ToString();
                    // ToString on a DBNull gives an empty string, so missing surnames leave extra
                    // spaces rather than failing.
                    fmg.nombre = item["cli_nombres"].ToString() + " " + item["cli_primer_apellido"].ToString() + " " + item["cli_segundo_apellido"].ToString();
                    list.Add(fmg);
                }
                return list;
            }
        }

        [WebMethod]
        public static bool GuardarCambiodeId(string identificacionActual, string identificacionNueva)
        {

            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null)
            {
                throw new Exception("DeadSession");
            }
            // Passes the gym, branch and logged-in user from the session, together with the
            // current and new identification, and returns acciones' result unchanged.
            return acciones(objSession.cdgimnasio, objSession.IdSucursal, objSession.IdentificacionUsuario, identificacionActual, identificacionNueva);
        }

        /// <summary>
        /// Converts the gym's configuration row into the flags the client form uses to decide which
        /// fields are mandatory. It returns null when no configuration row exists.
        /// </summary>
        [WebMethod]
        public static clientConfiguration selectClientConfiguration()
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null)
            {
                throw new Exception("DeadSession");
            }
            ConfiguracionBll Config = new ConfiguracionBll(objSession.cdgimnasio);
            tblConfiguracion p_config = new tblConfiguracion();
            p_config = Config.GetConfiguration(objSession.cdgimnasio);
            if (p_config != null)
            {
                // Each nullable flag that is unset falls back to false, and an unset age of
                // majority becomes 0. Several client flags are filled from differently named
                // columns: HowKnow, bitEstratoOBG, TrainingGoal and FirstTimeGym.
                clientConfiguration clientConfiguration = new clientConfiguration()
                {
                    bitBarrioOBG = p_config.bitBarrioOBG.HasValue ? p_config.bitBarrioOBG : false,
                    bitCelularOBG = p_config.bitCelularOBG.HasValue ? p_config.bitCelularOBG : false,
                    bitDireccionOBG = p_config.bitDireccionOBG.HasValue ? p_config.bitDireccionOBG : false,
                    bitEmailOBG = p_config.bitEmailOBG.HasValue ? p_config.bitEmailOBG : false,
                    bitEpsOBG = p_config.bitEpsOBG.HasValue ? p_config.bitEpsOBG : false,
                    bitFotoOBG = p_config.bitFotoOBG.HasValue ? p_config.bitFotoOBG : false,
                    bitNovedadOBG = p_config.bitNovedadOBG.HasValue ? p_config.bitNovedadOBG : false,
                    bitTelefonoOBG = p_config.bitTelefonoOBG.HasValue ? p_config.bitTelefonoOBG : false,
                    edadCliente = Convert.ToInt32(p_config.intAnosMayoriaEdad.HasValue ? p_config.intAnosMayoriaEdad : 0),
                    bitPaisOBG = p_config.bitPaisOBG.HasValue ? p_config.bitPaisOBG : false,
                    bitDepartamentoOBG = p_config.bitDepartamentoOBG.HasValue ? p_config.bitDepartamentoOBG : false,
                    bitCiudadOBG = p_config.bitCiudadOBG.HasValue ? p_config.bitCiudadOBG : false,
                    bitValidateClientMail = p_config.bitValidateClientMail.HasValue ? p_config.bitValidateClientMail.GetValueOrDefault() : false,
                    bitValidaciondelnumerocelulardelosclientes= p_config.bitValidaciondelnumerocelulardelosclientes.HasValue ? p_config.bitValidaciondelnumerocelulardelosclientes.GetValueOrDefault() : false,
                    bitComoSupo = p_config.HowKnow.HasValue ? p_config.HowKnow : false,
                    bitEstrato = p_config.bitEstratoOBG.HasValue ? p_config.bitEstratoOBG : false,
                    bitObjetivosEntrenamiento = p_config.TrainingGoal.HasValue ? p_config.TrainingGoal : false,
                    bitPrimeraVez = p_config.FirstTimeGym.HasValue ? p_config.FirstTimeGym : false
            }; ;
                return clientConfiguration;
            }
            else
            {
                return null;
            }
        }


        /// <summary>
        /// Reports a single current plan. An active paid plan is tried first and a courtesy plan
        /// only when none exists. When neither exists the result is null, never an empty list.
        /// </summary>
        [WebMethod]
        public static List<PlanActual> ConsultaPlanActual(string identificacion)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null)
            {
                throw new Exception("DeadSession");
            }
            List<PlanActual> list = new List<PlanActual>();
            PlanesUsuarioBll plan = new PlanesUsuarioBll(objSession.cdgimnasio);
            DataTable pl = new DataTable();
            DataTable pc = new DataTable();


            pl = plan.dtPlanActivoActual(identificacion, objSession.cdgimnasio);
            CobroRecuDebitoBll cobrorecu = new CobroRecuDebitoBll(objSession.cdgimnasio);
            // The recurring-debit lookup runs before the branch so that both plan kinds can report
            // it.
            PEL_CobroRecuDebito cobrorecuD = cobrorecu.GetCobroRecuDebitoActivo(identificacion, objSession.cdgimnasio);
            if (pl.Rows.Count > 0)
            {
                // Only the first row of the table is used. Dates are parsed from their string form
                // with Convert.ToDateTime, which follows the current culture.
                PlanActual plActual = new PlanActual()
                {
                    factura = pl.Rows[0]["factura"].ToString(),
                    fecha_compra = Convert.ToDateTime(pl.Rows[0]["fecha_compra"].ToString()),
                    fecha_inicio = Convert.ToDateTime(pl.Rows[0]["fecha_ini"].ToString()),
                    fecha_venc = Convert.ToDateTime(pl.Rows[0]["fecha_venc"].ToString()),
                    producto = pl.Rows[0]["plan"].ToString(),
                    tipo = "Plan",
                    Debito = cobrorecuD == null ? "No" : cobrorecuD.crd_strIdentificacion == null ? "No" : "SI"
                };

                list.Add(plActual);
            }
            else
            {
                pc = plan.dtPlanActivoActualCortesia(identificacion, objSession.cdgimnasio);
                if (pc.Rows.Count > 0)
                {
                    PlanActual plActual = new PlanActual()
                    {
                        factura = pc.Rows[0]["factura"].ToString(),
                        fecha_compra = Convert.ToDateTime(pc.Rows[0]["fecha_compra"].ToString()),
                        fecha_inicio = Convert.ToDateTime(pc.Rows[0]["fecha_ini"].ToString()),
                        fecha_venc = Convert.ToDateTime(pc.Rows[0]["fecha_venc"].ToString()),
                        producto = pc.Rows[0]["plan"].ToString(),
                        tipo = "Cortesia",
                        Debito = cobrorecuD == null ? "No" : cobrorecuD.crd_strIdentificacion == null ? "No" : "Si"
                    };
                    list.Add(plActual);
                }
                else
                {
                    return null;
                }
            }
            return list;
        }

        /// <summary>
        /// Lists a client's plan invoices in a date range and returns them newest purchase first. A
        /// null table or zero rows gives null rather than an empty list.
        /// </summary>
        [WebMethod]
        public static List<PlanActual> ConsultaFacturasCliente(string identificacion, string fechadesde, string fechahasta)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null)
            {
                throw new Exception("DeadSession");
            }
            // A blank or whitespace-only bound falls back to the current time. With both bounds
            // blank, the range therefore collapses to the moment of the call.
            DateTime fechaDes = DateTime.Now;
            DateTime fechaHas = DateTime.Now;
            if (fechadesde.Trim() != String.Empty)
            {
                fechaDes = Convert.ToDateTime(fechadesde);
            }
            if (fechahasta.Trim() != String.Empty)
            {
                fechaHas = Convert.ToDateTime(fechahasta);
            }
            List<PlanActual> list = new List<PlanActual>();
            PlanesUsuarioBll plan = new PlanesUsuarioBll(objSession.cdgimnasio);

            DataTable pl = new DataTable();
            pl = plan.dtPlanCliente(identificacion, objSession.cdgimnasio, fechaDes, fechaHas);
            if (pl != null)
            {
                if (pl.Rows.Count > 0)
                {
                    // Each row is parsed in full: valor as a double, and idsucursal and iddian as
                    // integers. Each item also carries the session's gym code and currency symbol
                    // so the client can display and link invoices.
                    for (int i = 0; i < pl.Rows.Count; i++)
                    {
                        PlanActual plActual = new PlanActual()
                        {
                            factura = pl.Rows[i]["factura"].ToString(),
                            fecha_compra = Convert.ToDateTime(pl.Rows[i]["fecha_compra"].ToString()),
                            fecha_inicio = Convert.ToDateTime(pl.Rows[i]["fecha_ini"].ToString()),
                            fecha_venc = Convert.ToDateTime(pl.Rows[i]["fecha_venc"].ToString()),
                            producto = pl.Rows[i]["plan"].ToString(),
                            valor = Convert.ToDouble(pl.Rows[i]["valor"].ToString()),
                            idsucursal = Convert.ToInt32(pl.Rows[i]["idsucursal"].ToString()),
                            iddian = Convert.ToInt32(pl.Rows[i]["iddian"].ToString()),
                            Debito = "",
                            cdgimnasio = objSession.cdgimnasio,
                            simboloMoneda= objSession.strSimboloMoneda 
                        };
                        list.Add(plActual);
                    }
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

            // Sorted descending by fecha_compra, so the most recent purchase comes first whatever
            // order the query returned.
            List<PlanActual> lsOrdered = list.OrderByDescending(o => o.fecha_compra).ToList();
            return lsOrdered;

        }


    }



}
