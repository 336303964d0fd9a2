/*
 * Serves page methods for an employee's client screen; each [WebMethod] reads the "Empleado"
 * session object and uses its gym code (cdgimnasio) to scope calls into business-layer classes.
 * All of them except GetFamilyGroupByClientId throw "DeadSession" when that session entry is
 * missing. The methods look up a referrer's name, rebuild a family group from a list of
 * identifications, list a group's members, pass an identification change to acciones, return
 * per-gym required-field flags, and report a client's current plan or invoices in a date range.
 * ValidateCardCodes is a private helper that merges card-code conflicts into one message.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.UI;
using System.Web.Services;

namespace Solnotra.NorriVo.Empleado.Modulo
{
    public partial class Empleado_Modulo_ClientesRespaldo : System.Web.UI.Page
    {
        /// <summary>
        /// Checks each card against active client cards and active employee cards, and treats a
        /// non-null response as "already taken". Conflicts are joined with single spaces and
        /// wrapped with the "Error," prefix and closing sentence. A null or empty list, or no
        /// conflicts, returns an empty string, so callers can test for emptiness. Example: two
        /// cards where only the first is held by client 10 gives "Error,La tarjeta: X ya está
        /// registrada para el cliente: 10. Por lo tanto no es posible guardar el cliente."
        /// </summary>
        private static string ValidateCardCodes(List<eClientCard> clientCardList)
        {
            var message = string.Empty;
            // These starting instances are replaced on every loop pass and are never read if the
            // list is empty.
            eResponseExistCard resClient = new eResponseExistCard();
            eResponseExistCard resEmployees = new eResponseExistCard();
            EmpleadosBll eBll = new EmpleadosBll();
            ClientCardBll cBll = new ClientCardBll();

            if (clientCardList != null && clientCardList.Count > 0)
            {
                foreach (eClientCard obj in clientCardList)
                {
                    // Only the client check receives obj.clientId; the employee check uses just
                    // the gym and the code.
                    resClient = cBll.ValidateActiveCardCode(obj.gymId, obj.cardCode, obj.clientId);
                    resEmployees = eBll.ValidateActiveCardCode(obj.gymId, obj.cardCode);

                    if (resClient != null && resEmployees != null)
                    {
                        // A space is added only after the first conflict, so the message never
                        // starts with a separator.
                        if (!string.IsNullOrEmpty(message))
                        {
                            message += " ";
                        }

                        message += "La tarjeta: " + obj.cardCode + " ya está registrada para el cliente: " + resClient.userId + " y para el empleado: " + resEmployees.userId + ".";
                    }
                    else if (resClient != null && resEmployees == null)
                    {
                        if (!string.IsNullOrEmpty(message))
                        {
                            message += " ";
                        }

                        message += "La tarjeta: " + obj.cardCode + " ya está registrada para el cliente: " + resClient.userId + ".";
                    }
                    else if (resClient == null && resEmployees != null)
                    {
                        if (!string.IsNullOrEmpty(message))
                        {
                            message += " ";
                        }

                        message += "La tarjeta: " + obj.cardCode + " Ya está registrada para el empleado: " + resEmployees.userId + ".";
                    }
                }
            }

            // The wrapper is added only when at least one conflict was found, so "no problem"
            // stays an empty string.
            if (!string.IsNullOrEmpty(message))
            {
                message = "Error," + message + " Por lo tanto no es posible guardar el cliente.";
            }

            return message;
        }

        /// <summary>
        /// Returns the client's given names and both surnames joined by single spaces, with each
        /// null part treated as empty. For example, "Ana", null and "Ruiz" give "Ana  Ruiz" with a
        /// double space. A null id or an unknown client gives "".
        /// </summary>
        [WebMethod]
        public static string getReferName(string id)
        {
            ObjSession ObjSession = new ObjSession();
            // The ObjSession created on the line above is discarded; only the session value is
            // used.
            ObjSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            if (ObjSession == null)
            {
                // The "DeadSession" message is the signal a caller gets when the employee session
                // has expired.
                throw new Exception("DeadSession");
            }


            if (id != null)
            {


                ClientesBll cliente = new ClientesBll(ObjSession.cdgimnasio);

                // The lookup is limited to the logged-in gym, so the same identification in
                // another gym is not found.
                global::NorriVo.Core.DAL.gim_clientes clientes = cliente.GetClienteByIdentificacionYGym(id, ObjSession.cdgimnasio);

                if (clientes == null)
                {
                    return "";
                }



                return (clientes.cli_nombres == null ? "" : clientes.cli_nombres) + " " + (clientes.cli_primer_apellido == null ? "" : clientes.cli_primer_apellido) + " " + (clientes.cli_segundo_apellido == null ? "" : clientes.cli_segundo_apellido);
            }
            else
            {
                return "";
            }




        }

        /// <summary>
        /// Uses the first identification in jsonGroup to find an existing group. If none is found,
        /// it inserts a new master record and uses the returned id. It then deletes that group's
        /// detail rows and inserts an active row for every identification. Returns true once at
        /// least one member row has been inserted. The entry-control flag and count are saved only
        /// when a new master is inserted; an existing group keeps its stored values.
        /// </summary>
        [WebMethod]
        public static bool AddFamilyGroup(dynamic jsonGroup, bool gim_gf_bitControlIngreso, int gim_gf_intNumlIngresos)
        {
            bool Saver = false;
            try
            {
                ObjSession ObjSession = new ObjSession();
                ObjSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

                if (ObjSession == null)
                {
                    throw new Exception("DeadSession");
                }

                global::NorriVo.Core.DAL.gim_grupoFamiliar dgrupo = new global::NorriVo.Core.DAL.gim_grupoFamiliar();
                GrupoFamiliarDetalleBll egetGroup = new GrupoFamiliarDetalleBll();

                // Only the first element decides which group is reused; the other members do not
                // affect this lookup.
                dgrupo = egetGroup.GetFamilyGroupDetailByIdentification(
                    jsonGroup[0], ObjSession.cdgimnasio);
                global::NorriVo.Core.DAL.gim_grupoFamiliar_Maestro dgrupo_m = new global::NorriVo.Core.DAL.gim_grupoFamiliar_Maestro();

                GrupoFamiliarBll groupbll = new GrupoFamiliarBll();


                dgrupo_m.gim_gf_bitControlIngreso = gim_gf_bitControlIngreso;
                dgrupo_m.gim_gf_intNumlIngresos = gim_gf_intNumlIngresos;
                dgrupo_m.gim_gf_fechamodificado = DateTime.Now;
                dgrupo_m.cdgimnasio = ObjSession.cdgimnasio;
                dgrupo_m.bits_replica = "111111111111111111111111111111";
                dgrupo_m.bool_modificado_replica = true;
                dgrupo_m.gim_modificado = 1;

                // Remains 0 only if neither branch assigns it; both branches below set it or
                // throw.
                int grupoid = 0;

                if (dgrupo == null)
                {
                    if (jsonGroup != null)
                    {
                        grupoid = groupbll.Insert(dgrupo_m);
                    }
                    else
                    {

                        Saver = false;
                        throw new Exception("Error el no se pudo encontrar el grupo familiar");
                    }
                }
                else
                {
                    // An existing group keeps its id, so its detail rows are replaced in place.
                    grupoid = dgrupo.gim_gf_IDgrupo;

                }
                string IdCliente = "";

                GrupoFamiliarDetalleBll bllgetlist = new GrupoFamiliarDetalleBll();

                // Deleting must follow the choice of grupoid and come before the loop, so the
                // saved member set ends up equal to jsonGroup rather than being added to the old
                // rows.
                bllgetlist.DeleteList(grupoid, ObjSession.cdgimnasio);
                foreach (var client in jsonGroup)
                {
                    gim_grupoFamiliar groupDetail = new gim_grupoFamiliar();
                    IdCliente = client;
                    // This lookup runs after the delete, so it finds any row still linking this
                    // identification to a group. That row is marked inactive before the new active
                    // row is inserted.
                    groupDetail = bllgetlist.GetFamilyGroupDetailByIdentification(IdCliente,
                        ObjSession.cdgimnasio);
                    if (groupDetail != null)
                    {
                        groupDetail.gim_gf_estado = false;
                        bllgetlist.Update(groupDetail);
                    }
                    // A fresh entity is used for the insert, so the record that was just
                    // deactivated is not reused.
                    groupDetail = new gim_grupoFamiliar();

                    groupDetail.gim_gf_IDgrupo = grupoid;
                    groupDetail.gim_gf_IDCliente = IdCliente;

                    groupDetail.bool_modificado_replica = true;
                    groupDetail.bits_replica = "111111111111111111111111111111";

                    groupDetail.gim_gf_estado = true;
                    groupDetail.gim_gf_fechamodificado = DateTime.Now;
                    groupDetail.cdgimnasio = ObjSession.cdgimnasio;

                    bllgetlist.Insert(groupDetail);

                    // This is set on every pass, so an empty jsonGroup leaves Saver false.
                    Saver = true;
                }


                return Saver;
            }
            catch (Exception ex)
            {
                // The exception is rethrown with only its message, so the caller sees the text
                // without the inner exception.
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Returns the members linked to the given identification as identification plus full name.
        /// It returns null rather than an empty list when there are no rows. Null database values
        /// become empty strings through ToString, so missing surnames leave extra spaces in nombre.
        /// </summary>
        [WebMethod]
        public static List<FamilyGroupDetail> GetFamilyGroupByClientId(string id)
        {
            ObjSession ObjSession = new ObjSession();
            ObjSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];




            GrupoFamiliarDetalleBll bll = new GrupoFamiliarDetalleBll();
            List<FamilyGroupDetail> list = new List<FamilyGroupDetail>();



            DataTable dt = new DataTable();
            // This dereferences ObjSession without the DeadSession check used by the other
            // methods.
            dt = bll.GetListFamilyGroupDetailByIdentification(id, ObjSession.cdgimnasio);

            if (dt.Rows.Count == 0)
            {
                return null;
            }
            foreach (DataRow row in dt.Rows)
            {
                FamilyGroupDetail detail = new FamilyGroupDetail();
                detail.identification = row["cli_identifi"].ToString();
                detail.nombre = row["cli_nombres"].ToString() + " " + row["cli_primer_apellido"].ToString() + " " + row["cli_segundo_apellido"].ToString();
                list.Add(detail);
            }

            return list;
        }


        //guardar id anterior cliente y poner el id actual
        [WebMethod]
        public static bool GuardarCambiodeId(string identificacionActual, string identificacionNueva)
        {
            ObjSession ObjSession = new ObjSession();
            ObjSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            if (ObjSession == null)
            {
                throw new Exception("DeadSession");
            }

            return acciones(ObjSession.cdgimnasio, ObjSession.IdSucursal, ObjSession.IdentificacionUsuario, identificacionActual, identificacionNueva);
        }

        /// <summary>
        /// Copies the gym's nullable configuration flags into clientConfiguration, turning each
        /// null into false. Returns null when the gym has no configuration row.
        /// </summary>
        [WebMethod]
        public static clientConfiguration selectClientConfiguration()
        {
            ObjSession ObjSession = new ObjSession();
            ObjSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            if (ObjSession == null)
            {
                throw new Exception("DeadSession");
            }


            ConfiguracionBll configuracionBll = new ConfiguracionBll(ObjSession.cdgimnasio);

            tblConfiguracion configuracion = new tblConfiguracion();
            configuracion = configuracionBll.GetConfiguration(ObjSession.cdgimnasio);



            if (configuracion != null)
            {
                clientConfiguration dclientco = new clientConfiguration();
                dclientco.bitBarrioOBG = configuracion.bitBarrioOBG == null ? false : configuracion.bitBarrioOBG;
                dclientco.bitCelularOBG = configuracion.bitCelularOBG == null ? false : configuracion.bitCelularOBG;
                dclientco.bitDireccionOBG = configuracion.bitDireccionOBG == null ? false : configuracion.bitDireccionOBG;
                dclientco.bitEmailOBG = configuracion.bitEmailOBG == null ? false : configuracion.bitEmailOBG;
                dclientco.bitEpsOBG = configuracion.bitEpsOBG == null ? false : configuracion.bitEpsOBG;
                dclientco.bitFotoOBG = configuracion.bitFotoOBG == null ? false : configuracion.bitFotoOBG;
                dclientco.bitNovedadOBG = configuracion.bitNovedadOBG == null ? false : configuracion.bitNovedadOBG;
                dclientco.bitTelefonoOBG = configuracion.bitTelefonoOBG == null ? false : configuracion.bitTelefonoOBG;
                // A null age of majority becomes 0 through Convert.ToInt32.
                dclientco.edadCliente = Convert.ToInt32(configuracion.intAnosMayoriaEdad == null ? 0 : configuracion.intAnosMayoriaEdad);

                dclientco.bitPaisOBG = configuracion.bitPaisOBG == null ? false : configuracion.bitPaisOBG;
                dclientco.bitDepartamentoOBG = configuracion.bitDepartamentoOBG == null ? false : configuracion.bitDepartamentoOBG;
                dclientco.bitCiudadOBG = configuracion.bitCiudadOBG == null ? false : configuracion.bitCiudadOBG;
                // Same null-to-false rule as the lines above, written with the null-coalescing
                // operator.
                dclientco.bitValidateClientMail = configuracion.bitValidateClientMail ?? false;
                dclientco.bitValidaciondelnumerocelulardelosclientes = configuracion.bitValidaciondelnumerocelulardelosclientes ?? false;

                // Fields here map from differently named settings: HowKnow, bitEstratoOBG,
                // TrainingGoal and FirstTimeGym.
                dclientco.bitComoSupo = configuracion.HowKnow == null ? false : configuracion.HowKnow;
                dclientco.bitEstrato = configuracion.bitEstratoOBG == null ? false : configuracion.bitEstratoOBG;
                dclientco.bitObjetivosEntrenamiento = configuracion.TrainingGoal == null ? false : configuracion.TrainingGoal;
                dclientco.bitPrimeraVez = configuracion.FirstTimeGym == null ? false : configuracion.FirstTimeGym;



                return dclientco;
            }

            return null;

        }

        /// <summary>
        /// Returns a one-item list describing the client's current paid plan, or the current
        /// courtesy plan if no paid plan exists, or null when neither exists. Only the first row of
        /// each table is read.
        /// </summary>
        [WebMethod]
        public static List<PlanActual> ConsultaPlanActual(String identificacion)
        {
            ObjSession ObjSession = new ObjSession();
            ObjSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            if (ObjSession == null)
            {
                throw new Exception("DeadSession");
            }

            List<PlanActual> PlanActualList = new List<PlanActual>();
            PlanesUsuarioBll planUsuario = new PlanesUsuarioBll(ObjSession.cdgimnasio);

            DataTable dtPlan = new DataTable();
            DataTable dtCortesia = new DataTable();

            dtPlan = planUsuario.dtPlanActivoActual(identificacion, ObjSession.cdgimnasio);

            CobroRecuDebitoBll debitoBll = new CobroRecuDebitoBll(ObjSession.cdgimnasio);
            // The recurring-debit record is fetched before branching so both the paid-plan and
            // courtesy paths can use it.
            PEL_CobroRecuDebito DebitoRec = debitoBll.GetCobroRecuDebitoActivo(identificacion,ObjSession.cdgimnasio);

            

            if (dtPlan.Rows.Count > 0)
            {
                PlanActual Planes = new PlanActual();
                Planes.factura = dtPlan.Rows[0]["factura"].ToString();
                // Dates are turned into strings and parsed back with Convert.ToDateTime, so the
                // round trip depends on the server's current culture.
                Planes.fecha_compra = Convert.ToDateTime(dtPlan.Rows[0]["fecha_compra"].ToString());
                Planes.fecha_inicio = Convert.ToDateTime(dtPlan.Rows[0]["fecha_ini"].ToString());
                Planes.fecha_venc = Convert.ToDateTime(dtPlan.Rows[0]["fecha_venc"].ToString());
                Planes.producto = dtPlan.Rows[0]["plan"].ToString();                
                Planes.tipo = "Plan";

                // Debito is "No" when there is no active recurring-debit record or its
                // identification is null; otherwise it is the affirmative value.
                Planes.Debito = DebitoRec == null? "No": DebitoRec.crd_strIdentificacion == null ? "No": "SI";
                PlanActualList.Add(Planes);
            }
            else
            {
                // The courtesy query runs only when no paid plan was found, so a paid plan always
                // takes priority.
                dtCortesia = planUsuario.dtPlanActivoActualCortesia(identificacion, ObjSession.cdgimnasio);
                if (dtCortesia.Rows.Count > 0)
                {
                    PlanActual Cortesia = new PlanActual();
                    Cortesia.factura = dtCortesia.Rows[0]["factura"].ToString();
                    Cortesia.fecha_compra = Convert.ToDateTime(dtCortesia.Rows[0]["fecha_compra"].ToString());
                    Cortesia.fecha_inicio = Convert.ToDateTime(dtCortesia.Rows[0]["fecha_ini"].ToString());
                    Cortesia.fecha_venc = Convert.ToDateTime(dtCortesia.Rows[0]["fecha_venc"].ToString());
                    Cortesia.producto = dtCortesia.Rows[0]["plan"].ToString();                    
                    Cortesia.tipo = "Cortesia";
                    Cortesia.Debito = DebitoRec == null ? "No" : DebitoRec.crd_strIdentificacion == null ? "No" : "Si";
                    PlanActualList.Add(Cortesia);
                }
                else
                {
                    return null;
                }
            }


            return PlanActualList;
        }

        //FacturasCliente
        [WebMethod]
        public static List<PlanActual> ConsultaFacturasCliente(String identificacion, string fechadesde, string fechahasta)
        {
            ObjSession ObjSession = new ObjSession();
            ObjSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            if (ObjSession == null)
            {
                throw new Exception("DeadSession");
            }

            // A blank bound defaults to the current moment, so with both blank the range is a
            // single instant.
            DateTime desde = DateTime.Now;
            DateTime hasta = DateTime.Now;

            if (fechadesde.Trim() != String.Empty)
            {
                desde = Convert.ToDateTime(fechadesde);
            }
            if (fechahasta.Trim() != String.Empty)
            {
                hasta = Convert.ToDateTime(fechahasta);
            }

            List<PlanActual> PlanActualList = new List<PlanActual>();
            PlanesUsuarioBll planUsuario = new PlanesUsuarioBll(ObjSession.cdgimnasio);

            DataTable dtPlan = new DataTable();
            dtPlan = planUsuario.dtPlanCliente(identificacion, ObjSession.cdgimnasio, desde, hasta);

            if (dtPlan != null)
            {
                if (dtPlan.Rows.Count > 0)
                {

                    for (int i = 0; i < dtPlan.Rows.Count; i++)
                    {
                        PlanActual Planes = new PlanActual();
                        Planes.factura = dtPlan.Rows[i]["factura"].ToString();
                        Planes.fecha_compra = Convert.ToDateTime(dtPlan.Rows[i]["fecha_compra"].ToString());
                        Planes.fecha_inicio = Convert.ToDateTime(dtPlan.Rows[i]["fecha_ini"].ToString());
                        Planes.fecha_venc = Convert.ToDateTime(dtPlan.Rows[i]["fecha_venc"].ToString());
                        Planes.producto = dtPlan.Rows[i]["plan"].ToString();
                        // valor, idsucursal and iddian must parse as numbers; a non-numeric or
                        // empty cell makes the Convert call throw.
                        Planes.valor = Convert.ToDouble(dtPlan.Rows[i]["valor"].ToString());

                        Planes.idsucursal = Convert.ToInt32(dtPlan.Rows[i]["idsucursal"].ToString());
                        Planes.iddian = Convert.ToInt32(dtPlan.Rows[i]["iddian"].ToString());

                        // Invoices carry no debit status, so Debito is left empty.
                        Planes.Debito = "";

                        // Gym code and currency symbol come from the session and are attached to
                        // each row for the caller's display.
                        Planes.cdgimnasio = ObjSession.cdgimnasio;
                        Planes.simboloMoneda = ObjSession.strSimboloMoneda;
                        PlanActualList.Add(Planes);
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

            // Sorting happens after the loop. For example, purchases on the 3rd, 10th and 5th come
            // back as 10th, 5th, 3rd.
            var validar = PlanActualList.OrderByDescending(o => o.fecha_compra).ToList();
            return (validar);
        }
    }


}
