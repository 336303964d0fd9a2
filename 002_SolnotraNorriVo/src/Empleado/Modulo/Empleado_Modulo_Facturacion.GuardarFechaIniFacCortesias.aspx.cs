/*
 * Changes the start date or the expiry date of either an invoiced membership plan or a
 * complimentary (cortesía) plan for the gym held in the employee session. The request's tipo
 * chooses a start change or an expiry change, and tipoDePlan chooses an invoice or a cortesía,
 * which gives four branches. Each branch looks the plan up by its number, checks the new date
 * against the other end of the period, and runs a stored procedure that writes the change. The
 * invoice branches also record before and after JSON snapshots through MovementsBll, and a start
 * change on a package plan passes new dates on to each of its cortesías. Every path that finishes
 * returns true, and any failure reaches the caller as an exception.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Helpers;
using NorriVo.Core.Session;
using Microsoft.CSharp.RuntimeBinder;
using Microsoft.Reporting.WebForms;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing.Imaging;
using System.Linq;
using System.Net.Http;
using System.Web;
using System.Web.Script.Serialization;
using System.Web.Services;
using System.Web.UI;
using MSCaptcha;

namespace Solnotra.NorriVo.Empleado.Modulo
{
    public partial class Empleado_Modulo_Facturacion : Page
    {
        /// <summary>
        /// Page method called from the client with the modal's data in objCambioFecha. A tipo of
        /// "CambiarFechaInicio" is a start change, and any other value is handled as an expiry
        /// change. A tipoDePlan of "Factura" is an invoiced plan, and any other value is a
        /// cortesía. Each completed path ends by running a stored procedure, so the result is true.
        /// A missing session, a bad date or a failed query is reported by throwing, never by
        /// returning false.
        /// </summary>
        [WebMethod]
        public static bool guardarFechaIni_FacCortesias(objCambioFechaOD2704 objCambioFecha, string tipo)
        {
            ObjSession objSession = new ObjSession();
            // The employee session supplies the gym code, the branch and the user identification.
            // Every query, stored procedure call and audit record below uses these values.
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null)
            {
                // When no employee is logged in, the caller gets the fixed message "DeadSession"
                // and nothing else runs.
                throw new Exception("DeadSession"); ;
            }
            // Only the two Factura branches fill this from the invoiced plan. In the cortesía
            // branches it stays 0, and that 0 is what reaches @plusu_fkdia_codigo.
            int diaCodigo = 0;
            // Set only when the invoiced plan's definition is a package and the invoice has
            // cortesías. It skips the start-versus-expiry check and makes the new expiry equal the
            // new start.
            bool esPaquete = false;
            // Becomes true right after a stored procedure's Fill returns, and it is the method's
            // return value.
            bool eventoEjecutado = false;
            // Si el tipo es cambiar inicio
            if (tipo == "CambiarFechaInicio")
            {
                // si es el tipo de plan factura:
                if (objCambioFecha.tipoDePlan == "Factura")
                {
                    var connetionString = "";
                    using (var _ctx = new AbstractEntityDataContext(objSession.cdgimnasio))
                    {

                        // The stored procedures below open their own SqlConnection with this
                        // string, so they reach the same gym database as the LINQ queries.
                        connetionString = _ctx.Connection.ConnectionString;
                        // The invoiced plan, found by its own number in the gym.
                        var plan = (from pu in _ctx.gim_planes_usuario
                                    where pu.cdgimnasio == objSession.cdgimnasio && pu.plusu_numero_fact == Convert.ToInt32(objCambioFecha.numeroDelPlan)
                                    select pu).FirstOrDefault();
                        if (plan != null)
                        {
                            // se saca el dia del plan.
                            diaCodigo = plan.plusu_fkdia_codigo;
                        }
                        // The raw tipo string is forwarded as @strTipoAccionUpd, so the procedure
                        // receives exactly the action name the client sent.
                        var tipoAccion = tipo;
                        // # factura del plan seleccionado
                        var noFactura = plan.plusu_numero_fact;
                        var usuario = objSession.IdentificacionUsuario;
                        // se consulta el plan con el # de factura
                        PlanesUsuarioBll plan_usuarioBll = new PlanesUsuarioBll(objSession.cdgimnasio);
                        // Loads the plan a second time through the business layer by its invoice
                        // number. This copy is the one snapshotted before the update and edited
                        // for the after snapshot.
                        gim_planes_usuario entPlan = plan_usuarioBll.GetPlanByNumFactura(Convert.ToInt32(noFactura), objSession.cdgimnasio);
                        //Se llena el movimientos antes del registro
                        MovementsBll movementsBll = new MovementsBll(objSession.cdgimnasio);
                        ConvertEntityToJSON<ePlanUsuarioMovements> jsonMovement = new ConvertEntityToJSON<ePlanUsuarioMovements>();
                        ePlanUsuarioMovements entMovement = null;
                        if (entPlan != null)
                        {
                            // The movement entity is the shape written to the audit log. Building
                            // it here captures the plan's values before the procedure changes
                            // them.
                            entMovement = GetGim_planes_usuarioEntityToMovement(entPlan);
                        }
                        // Stays empty when no plan or movement entity is found, and is passed as
                        // the before image to InsertMovement once the update has run.
                        string antesMov = "";
                        if (entMovement != null)
                        {
                            antesMov = jsonMovement.GetJSONFromEntity(entMovement);
                        }
                        //end antes movimiento

                        //datos selecionados modal 
                        string Fecha_Modal_Inicio = objCambioFecha.nuevaFechaCambioInicio;
                        string Entered_Date = objCambioFecha.fechaVencimientoActual;
                        int? idcodigoplan = plan.plusu_codigo_plan;
                        int diauso = diaCodigo;
                        string obsveracion = objCambioFecha.otroCambioFechaInicio;
                        string cantidadVen = objCambioFecha.cantidadVent;
                        // Convert.ToDateTime throws a FormatException on an unparseable modal
                        // date, and it does so before any write is made.
                        DateTime Fecha_Cortesia_Inicio = Convert.ToDateTime(Fecha_Modal_Inicio);
                        // con el número de factura, reviso si el plan tiene adms.
                        DateTime Fecha_Vencimiento_Aux = Convert.ToDateTime(Entered_Date);
                                        
                        // These are the cortesías attached to the same invoice number. They decide
                        // whether the plan counts as a package, and they are the rows the cascade
                        // below updates.
                        List<gim_planes_usuario_especiales> entPlanCortesias = plan_usuarioBll.GetCorteciasByNumFactura(Convert.ToInt32(noFactura), objSession.cdgimnasio);
                        gim_planes entPaquetePlan = new gim_planes();
                        PlanesBll planB = new PlanesBll(objSession.cdgimnasio);
                        // A plan code that is null or 0 skips the plan-definition lookup, so
                        // esPaquete stays false and the normal date check applies.
                        if (idcodigoplan != 0 && idcodigoplan != null)
                        {
                            entPaquetePlan = planB.GetPlanByIdPlan(Convert.ToInt32(idcodigoplan), objSession.cdgimnasio);
                            if (entPaquetePlan!=null)
                            {
                                if (entPaquetePlan.bitPaquete)
                                {
                                    // A package with no cortesías on this invoice is treated like
                                    // an ordinary plan. For example, bitPaquete true with 3
                                    // cortesías gives esPaquete true, while bitPaquete true with 0
                                    // cortesías gives false.
                                    esPaquete = entPlanCortesias != null && entPlanCortesias.Count!=0 ? true:false;
                                }
                            }
                        }

                        // si el plan no tiene cortesias, entonces debe cumplir que la fecha de inicio sea menor a la de vencimiento.
                        
                        if (esPaquete==false)
                        {
                            // Dates are compared by date only, so a start on the same day as the
                            // current expiry passes and a start one day later throws.
                            if (Fecha_Cortesia_Inicio.Date > Fecha_Vencimiento_Aux.Date)
                            {
                                throw new Exception("No se puede poner una fecha de inicio mayor de la de vencimiento");
                            }
                        }
                        
                        // Computes the new end from the plan code, the new start and the quantity
                        // sold (cantidadVent). A non-numeric quantity makes Convert.ToInt32 throw
                        // here, before the procedure runs.
                        DateTime Fecha_nuevaFin = FechasFinAsign(objSession.cdgimnasio, "", Convert.ToString(idcodigoplan), Fecha_Modal_Inicio, Convert.ToInt32(cantidadVen));

                        DateTime Fecha_modalVcto = DateTime.Now;
                        DateTime Fecha_modalInicio = DateTime.Now;
                        // A package gets an expiry equal to its new start, because the time is
                        // carried by its cortesías. Any other plan gets the computed end. With a
                        // start of day D, a package sends D as both dates, while a normal plan
                        // sends D and whatever FechasFinAsign returned.
                        Fecha_modalVcto = esPaquete ? Convert.ToDateTime(Fecha_Modal_Inicio) : Convert.ToDateTime(Fecha_nuevaFin);
                        Fecha_modalInicio = Convert.ToDateTime(Fecha_Modal_Inicio);
                        using (SqlConnection conn = new SqlConnection(connetionString))
                        {
                            using (SqlCommand cmd = new SqlCommand("[spFacturas_Est]", conn))
                            {
                                cmd.CommandType = CommandType.StoredProcedure;
                                // A CommandTimeout of 0 lets the procedure run with no time limit.
                                cmd.CommandTimeout = 0;

                                cmd.Parameters.AddWithValue("@strTipoAccionUpd", tipoAccion);
                                // Both dates are sent as formatted strings rather than DateTime
                                // parameters.
                                cmd.Parameters.AddWithValue("@plusu_fecha_inicio", Fecha_modalInicio.ToString("yyyy/MM/dd"));
                                cmd.Parameters.AddWithValue("@plusu_fecha_vcto", Fecha_modalVcto.ToString("yyyy/MM/dd"));
                                cmd.Parameters.AddWithValue("@plusu_numero_fact", noFactura);
                                cmd.Parameters.AddWithValue("@plusu_fkdia_codigo", diauso);
                                cmd.Parameters.AddWithValue("@cdgimnasio", objSession.cdgimnasio);
                                // A null observation is sent as an empty string.
                                cmd.Parameters.AddWithValue("@plusu_descripc_anulada", obsveracion != null ? obsveracion : "");
                                cmd.Parameters.AddWithValue("@idsucursal", objSession.IdSucursal);
                                cmd.Parameters.AddWithValue("@plusu_usuario", objSession.IdentificacionUsuario);

                                DataTable dt = new DataTable("XD");
                                SqlDataAdapter sql = new SqlDataAdapter(cmd);
                                // Fill is what executes the procedure, and the returned table is
                                // not read. If the procedure raises an error, the exception leaves
                                // here, so eventoEjecutado stays false and no audit record is
                                // written.
                                sql.Fill(dt);
                                conn.Close();
                                // Now we can set event executed because no error was ocurred
                                eventoEjecutado = true;

                                // se guarda el movimiento del plan update
                                if (entPlan != null)
                                {
                                    // The after image copies the values just sent to the procedure
                                    // onto the plan loaded earlier. It is not read back from the
                                    // database.
                                    entPlan.plusu_fecha_inicio = Fecha_modalInicio;
                                    entPlan.plusu_fecha_vcto = Fecha_modalVcto;
                                    entPlan.plusu_descripc_anulada = obsveracion != null ? obsveracion : "";
                                    entPlan.plusu_usuario = objSession.IdentificacionUsuario;
                                    entMovement = GetGim_planes_usuarioEntityToMovement(entPlan);
                                    if (entMovement != null)
                                    {
                                        string despues = jsonMovement.GetJSONFromEntity(entMovement);
                                        // Writes one audit row for the invoiced plan, holding the
                                        // JSON before and after images.
                                        movementsBll.InsertMovement("gim_planes_usuario", "Facturas", "U", entPlan.cdgimnasio, antesMov, despues);
                                    }
                                }

                                // The cascade runs only for a package whose invoice has cortesías.
                                // Other plans stop after their own update.
                                if (entPlanCortesias!=null && entPlanCortesias.Count>0 && esPaquete==true)
                                {
                                    // se modifica también cada plan de cortesias con Fecha_Cortesia_Inicio = Fecha_Modal_Inicio y Fecha_Cortesia_Fin = Fecha_DNueva.              
                                    int totalItems = entPlan.plusu_Cantidad.Value != 1 ? entPlanCortesias.Count() / entPlan.plusu_Cantidad.Value : 1;
                                    // totalItems is the number of cortesías per unit sold. It is
                                    // the cortesía count divided by plusu_Cantidad using integer
                                    // division, or 1 when the quantity is 1. With 6 cortesías and
                                    // a quantity of 3 it is 2, so the list is handled as
                                    // consecutive blocks of 2.
                                    for (var i = 0; i < entPlanCortesias.Count(); i++)
                                    {
                                        PlanesUsuarioEspecialBll plan_usuarioEspecialBll = new PlanesUsuarioEspecialBll(objSession.cdgimnasio);
                                        gim_planes_usuario_especiales planAnte = new gim_planes_usuario_especiales();
                                        // From the second block on, each cortesía starts from the
                                        // expiry of the item totalItems positions earlier. With
                                        // totalItems 2, item 2 follows item 0 and item 3 follows
                                        // item 1. That earlier item is read back after its own
                                        // stored procedure call in this loop. Fecha_Modal_Inicio
                                        // keeps the value set here for later items. When
                                        // totalItems is 1 the condition never holds, and every
                                        // cortesía starts on the modal start date.
                                        if (i > (totalItems - 1) && totalItems > 1)
                                        {
                                            planAnte = new gim_planes_usuario_especiales();
                                            planAnte = plan_usuarioEspecialBll.GetPlanByNumFactura(Convert.ToDouble(entPlanCortesias[i - totalItems].plusu_numero_fact), objSession.cdgimnasio);
                                            // Stored as a dd/MM/yyyy string because it is parsed
                                            // again by Convert.ToDateTime a few lines below.
                                            Fecha_Modal_Inicio = Convert.ToDateTime(planAnte.plusu_fecha_vcto).ToString("dd/MM/yyyy");
                                        }
                                        // Reads the current cortesía by its own number. Its JSON
                                        // becomes the before image for this item's audit row.
                                        gim_planes_usuario_especiales plancortesia = plan_usuarioEspecialBll.GetPlanByNumFactura(Convert.ToDouble(entPlanCortesias[i].plusu_numero_fact), objSession.cdgimnasio);
                                        MovementsBll movementsBllCtesias = new MovementsBll(objSession.cdgimnasio);
                                        //Se llena el movimientos antes del registro
                                        ConvertEntityToJSON<gim_planes_usuario_especiales> jsonMovementc = new ConvertEntityToJSON<gim_planes_usuario_especiales>();
                                        string antesMovc = "";
                                        if (plancortesia != null)
                                        {
                                            antesMovc = jsonMovementc.GetJSONFromEntity(plancortesia);
                                        }

                                        // Each cortesía's end is computed for a quantity of 1,
                                        // starting from whatever start applies to this item.
                                        DateTime Fecha_nuevaFinCtesDias = FechasFinAsign_Esp(objSession.cdgimnasio, "", Convert.ToString(entPlanCortesias[i].plusu_codigo_plan), Fecha_Modal_Inicio, 1);
                                        DateTime Fecha_modalVctoEsp = DateTime.Now;
                                        DateTime Fecha_modalInicioEsp = DateTime.Now;

                                        Fecha_modalVctoEsp = Convert.ToDateTime(Fecha_nuevaFinCtesDias);
                                        Fecha_modalInicioEsp = Convert.ToDateTime(Fecha_Modal_Inicio);
                                        // Uses the same context connection string as the invoice
                                        // update, so all cortesía writes go to the same gym
                                        // database.
                                        var connetionStringDos = _ctx.Connection.ConnectionString;
                                        using (SqlConnection connEsp = new SqlConnection(connetionStringDos))
                                        {
                                            using (SqlCommand cmdEsp = new SqlCommand("[spFacturas_Est_Esp]", connEsp))
                                            {
                                                cmdEsp.CommandType = CommandType.StoredProcedure;
                                                cmdEsp.CommandTimeout = 0;

                                                cmdEsp.Parameters.AddWithValue("@strTipoAccionUpd", tipoAccion);
                                                cmdEsp.Parameters.AddWithValue("@plusu_fecha_inicio", Fecha_modalInicioEsp.ToString("yyyy/MM/dd"));
                                                cmdEsp.Parameters.AddWithValue("@plusu_fecha_vcto", Fecha_modalVctoEsp.ToString("yyyy/MM/dd"));
                                                // Each call targets the cortesía's own number, not
                                                // the invoice's number.
                                                cmdEsp.Parameters.AddWithValue("@plusu_numero_fact", entPlanCortesias[i].plusu_numero_fact);
                                                cmdEsp.Parameters.AddWithValue("@plusu_fkdia_codigo", diauso);
                                                cmdEsp.Parameters.AddWithValue("@cdgimnasio", objSession.cdgimnasio);
                                                cmdEsp.Parameters.AddWithValue("@plusu_descripc_anulada", obsveracion);
                                                cmdEsp.Parameters.AddWithValue("@idsucursal", objSession.IdSucursal);
                                                cmdEsp.Parameters.AddWithValue("@plusu_usuario", objSession.IdentificacionUsuario);

                                                DataTable resultadoEsp = new DataTable("XD");
                                                SqlDataAdapter sqlEsp = new SqlDataAdapter(cmdEsp);
                                                // Runs the procedure once per cortesía. An error
                                                // here stops the loop, and items already processed
                                                // keep their changes and audit rows.
                                                sqlEsp.Fill(resultadoEsp);
                                                connEsp.Close();
                                                // Now we can set the event executed to true
                                                eventoEjecutado = true;

                                                string despuesE = "";
                                                // se guarda el movimiento del plan update
                                                if (plancortesia != null)
                                                {
                                                    // The after image takes Fecha_modalInicio and
                                                    // Fecha_modalVcto, which are the values computed for
                                                    // the invoiced plan before the loop. It does not use
                                                    // this item's Esp dates.
                                                    plancortesia.plusu_fecha_inicio = Fecha_modalInicio;
                                                    plancortesia.plusu_fecha_vcto = Fecha_modalVcto;
                                                    plancortesia.plusu_descripc_anulada = obsveracion;
                                                    plancortesia.plusu_usuario = objSession.IdentificacionUsuario;

                                                    despuesE = jsonMovementc.GetJSONFromEntity(plancortesia);
                                                }
                                                // Writes one audit row per cortesía. When
                                                // plancortesia is null, both images stay empty
                                                // strings.
                                                movementsBllCtesias.InsertMovement("gim_planes_usuario_especiales", "Cortesías", "U", plancortesia.cdgimnasio, antesMovc, despuesE);
                                            }
                                        }
                                    }
                                }
                            }
                        }



                    }
                }
                // es el tipo de plan cortesías
                else
                {
                    // Holds the connection string, the action name and the cortesía number for the
                    // cortesía start-change call.
                    var valUserString = "";
                    var descUser = "";
                    double descUserInt = 0;

                    using (var _ctx = new AbstractEntityDataContext(objSession.cdgimnasio))
                    {
                        // The stored procedure below connects with this same string, so it works
                        // on the database the cortesía was read from.
                        valUserString = _ctx.Connection.ConnectionString;
                        // Looks up the complimentary plan by its own number in the gym.
                        var cortesia = (from pue in _ctx.gim_planes_usuario_especiales
                                        where pue.cdgimnasio == objSession.cdgimnasio && pue.plusu_numero_fact == Convert.ToInt32(objCambioFecha.numeroDelPlan)
                                        select pue).FirstOrDefault();
                        // descUser carries the action name sent as @strTipoAccionUpd.
                        descUser = tipo;
                        // # factura del plan seleccionado
                        descUserInt = cortesia.plusu_numero_fact;
                        var identificacionUsuario = objSession.IdentificacionUsuario;
                        var gimDian = new gim_dian();
                        int diaTrans = 0;
                        if (gimDian != null)
                        {
                            diaTrans = gimDian.dia_codigo;
                        }


                        if (descUser == "CambiarFechaInicio")
                        {
                            // si es cambiar inicio
                            //datos selecionados modal 
                            string Fecha_Cortesia_Inicio = objCambioFecha.nuevaFechaCambioInicio;
                            string Fin_Plan_Titular = objCambioFecha.fechaVencimientoActual;
                            int? Plan_Cortesia = cortesia.plusu_codigo_plan;
                            int diaHoy = diaCodigo;
                            string otroCambioFechaInicio = objCambioFecha.otroCambioFechaInicio;
                            // A cortesía start change always computes its end for a single unit.
                            int cantUsada = 1;
                            DateTime FecModalInicioAux = Convert.ToDateTime(Fecha_Cortesia_Inicio);
                            DateTime FecVctoCortesiaAux = Convert.ToDateTime(Fin_Plan_Titular);

                            // Equality is rejected here, unlike the invoice branch. A start on the
                            // same day as the titular plan's end throws, because the parsed end is
                            // at midnight and the start's date is not later than it.
                            if (FecModalInicioAux.Date >= FecVctoCortesiaAux)
                            {
                                throw new Exception("No se puede poner una fecha de inicio mayor de la de vencimiento");
                            }

                            // The new end is computed by FechasFinAsign from the cortesía's plan
                            // code and the new start, with a quantity of 1.
                            DateTime Fecha_nuevaFinCtes = FechasFinAsign(objSession.cdgimnasio, "", Convert.ToString(Plan_Cortesia), Fecha_Cortesia_Inicio, Convert.ToInt32(cantUsada));

                            DateTime Fecha_modalVcto = DateTime.Now;
                            DateTime Fecha_modalInicio = DateTime.Now;

                            Fecha_modalVcto = Convert.ToDateTime(Fecha_nuevaFinCtes);
                            Fecha_modalInicio = Convert.ToDateTime(Fecha_Cortesia_Inicio);
                            using (SqlConnection conn = new SqlConnection(valUserString))
                            {
                                // Updates the cortesía row through spFacturas_Est_Esp. This branch
                                // writes no audit movement.
                                using (SqlCommand cmd = new SqlCommand("[spFacturas_Est_Esp]", conn))
                                {
                                    cmd.CommandType = CommandType.StoredProcedure;
                                    cmd.CommandTimeout = 0;

                                    cmd.Parameters.AddWithValue("@strTipoAccionUpd", descUser);
                                    cmd.Parameters.AddWithValue("@plusu_fecha_inicio", Fecha_modalInicio.ToString("yyyy/MM/dd"));
                                    cmd.Parameters.AddWithValue("@plusu_fecha_vcto", Fecha_modalVcto.ToString("yyyy/MM/dd"));
                                    cmd.Parameters.AddWithValue("@plusu_numero_fact", descUserInt);
                                    // diaHoy comes from diaCodigo, which is 0 on this branch.
                                    cmd.Parameters.AddWithValue("@plusu_fkdia_codigo", diaHoy);
                                    cmd.Parameters.AddWithValue("@cdgimnasio", objSession.cdgimnasio);
                                    cmd.Parameters.AddWithValue("@plusu_descripc_anulada", otroCambioFechaInicio);
                                    cmd.Parameters.AddWithValue("@idsucursal", objSession.IdSucursal);
                                    cmd.Parameters.AddWithValue("@plusu_usuario", objSession.IdentificacionUsuario);

                                    DataTable resultadoEsp = new DataTable("XD");
                                    SqlDataAdapter sql = new SqlDataAdapter(cmd);
                                    sql.Fill(resultadoEsp);
                                    conn.Close();
                                    // Now we can set the event executed to true
                                    eventoEjecutado = true;
                                }
                            }
                        }
                    }
                }
            }
            // si es el tipo de cambiar vcto
            else
            {
                // Si es tipo plan
                if (objCambioFecha.tipoDePlan == "Factura")
                {
                    // Expiry change for an invoiced plan. Only the expiry date and the ticket
                    // counts are sent, so the start date is left as it is.
                    using (var _ctx = new AbstractEntityDataContext(objSession.cdgimnasio))
                    {
                        var plan = (from pu in _ctx.gim_planes_usuario
                                    where pu.cdgimnasio == objSession.cdgimnasio && pu.plusu_numero_fact == Convert.ToInt32(objCambioFecha.numeroDelPlan)
                                    select pu).FirstOrDefault();
                        if (plan != null)
                        {
                            // se saca el dia del plan.
                            diaCodigo = plan.plusu_fkdia_codigo;
                        }
                        var tipoAccion = tipo;
                        // numero de la factura del plan
                        var noFactura = plan.plusu_numero_fact;
                        var usuario = objSession.IdentificacionUsuario;
                        // se consulta el plan con el # de factura
                        PlanesUsuarioBll plan_usuarioBll = new PlanesUsuarioBll(objSession.cdgimnasio);
                        // A second load through the business layer, used for the before and after
                        // audit snapshots, as in the start-change branch.
                        gim_planes_usuario entPlan = plan_usuarioBll.GetPlanByNumFactura(Convert.ToInt32(noFactura), objSession.cdgimnasio);
                        //Se llena el movimientos antes del registro
                        MovementsBll movementsBll = new MovementsBll(objSession.cdgimnasio);
                        ConvertEntityToJSON<ePlanUsuarioMovements> jsonMovement = new ConvertEntityToJSON<ePlanUsuarioMovements>();
                        ePlanUsuarioMovements entMovement = null;
                        if (entPlan != null)
                        {
                            entMovement = GetGim_planes_usuarioEntityToMovement(entPlan);
                        }
                        string antesMov = "";
                        if (entMovement != null)
                        {
                            antesMov = jsonMovement.GetJSONFromEntity(entMovement);
                        }
                        //end antes movimiento

                        // si es cambiar fecha de vencimiento

                        //datos selecionados modal 
                        string Fecha_modal_nuevoVCTO = objCambioFecha.nuevaFechaCambioVCTO;
                        // Both ticket counts are passed to the procedure as the strings received
                        // from the modal.
                        string Mod_TiqDisponible = objCambioFecha.plusu_tiq_disponible;
                        int diaActual = diaCodigo;
                        string Fecha_Inicio_Plan = objCambioFecha.fechaInicioActual;
                        string Otro_Cambio_Vto = objCambioFecha.otroCambioFechaVCTO;
                        string Mod_TiqDisponible_Ent = objCambioFecha.plusu_tiq_disponibleEnt;

                        DateTime Fecha_CortesiaI_aux = Convert.ToDateTime(Fecha_Inicio_Plan);
                        DateTime Fecha_CortesiaVCTO_aux = Convert.ToDateTime(Fecha_modal_nuevoVCTO);

                        // The new expiry must be strictly later than the start by date. An expiry
                        // on the start day itself throws.
                        if (Fecha_CortesiaVCTO_aux.Date <= Fecha_CortesiaI_aux.Date)
                        {
                            throw new Exception("No se puede poner una fecha de vencimiento menor de la de inicio");
                        }

                        DateTime Fecha_modalVcto = DateTime.Now;

                        Fecha_modalVcto = Convert.ToDateTime(Fecha_modal_nuevoVCTO);

                        var connetionString = _ctx.Connection.ConnectionString;
                        using (SqlConnection conn = new SqlConnection(connetionString))
                        {
                            // spFacturas_Est is called here without @plusu_fecha_inicio, so the
                            // procedure receives only the expiry-related values.
                            using (SqlCommand cmd = new SqlCommand("[spFacturas_Est]", conn))
                            {
                                cmd.CommandType = CommandType.StoredProcedure;
                                cmd.CommandTimeout = 0;

                                cmd.Parameters.AddWithValue("@strTipoAccionUpd", tipoAccion);
                                cmd.Parameters.AddWithValue("@plusu_fecha_vcto", Fecha_modalVcto.ToString("yyyy/MM/dd"));
                                cmd.Parameters.AddWithValue("@plusu_tiq_disponible", Mod_TiqDisponible);
                                cmd.Parameters.AddWithValue("@plusu_tiq_disponibleEnt", Mod_TiqDisponible_Ent);
                                cmd.Parameters.AddWithValue("@plusu_numero_fact", noFactura);
                                cmd.Parameters.AddWithValue("@cdgimnasio", objSession.cdgimnasio);
                                cmd.Parameters.AddWithValue("@plusu_fkdia_codigo", diaActual);
                                cmd.Parameters.AddWithValue("@plusu_descripc_anulada", Otro_Cambio_Vto);
                                cmd.Parameters.AddWithValue("@idsucursal", objSession.IdSucursal);
                                cmd.Parameters.AddWithValue("@plusu_usuario", objSession.IdentificacionUsuario);

                                DataTable dt1 = new DataTable("XD");
                                SqlDataAdapter sql1 = new SqlDataAdapter(cmd);
                                sql1.Fill(dt1);
                                conn.Close();
                                // Now we can set the event executed to true
                                eventoEjecutado = true;
                                // se guarda el movimiento del plan update
                                if (entPlan != null)
                                {
                                    entPlan.plusu_fecha_vcto = Fecha_modalVcto;
                                    // Convert.ToInt32 turns a null string into 0 and throws a
                                    // FormatException on non-numeric text. This conversion happens
                                    // after the procedure has already run.
                                    entPlan.plusu_tiq_disponible = Convert.ToInt32(Mod_TiqDisponible);
                                    entPlan.plusu_descripc_anulada = Otro_Cambio_Vto;
                                    entPlan.plusu_usuario = objSession.IdentificacionUsuario;
                                    entMovement = GetGim_planes_usuarioEntityToMovement(entPlan);
                                    if (entMovement != null)
                                    {
                                        string despues = jsonMovement.GetJSONFromEntity(entMovement);
                                        // Writes the invoiced plan's audit row for the expiry
                                        // change.
                                        movementsBll.InsertMovement("gim_planes_usuario", "Facturas", "U", entPlan.cdgimnasio, antesMov, despues);
                                    }
                                }
                            }
                        }

                    }
                }
                // si es cambiar vcto de el tipo de plan cortesías
                else
                {
                    // Expiry change for a cortesía. It applies the same date check and calls
                    // spFacturas_Est_Esp, and it writes no audit row.
                    using (var _ctx = new AbstractEntityDataContext(objSession.cdgimnasio))
                    {
                        var cortesia = (from pue in _ctx.gim_planes_usuario_especiales
                                        where pue.cdgimnasio == objSession.cdgimnasio && pue.plusu_numero_fact == Convert.ToInt32(objCambioFecha.numeroDelPlan)
                                        select pue).FirstOrDefault();
                        var tipoAccion = tipo;
                        // numero de la factura del plan
                        var noFactura = cortesia.plusu_numero_fact;
                        var usuario = objSession.IdentificacionUsuario;
                        var gimDian = new gim_dian();

                        int diaHoy = 0;
                        if (gimDian != null)
                        {
                            diaHoy = gimDian.dia_codigo;
                        }

                        //datos selecionados modal 
                        string Fecha_modal_nuevoVCTO = objCambioFecha.nuevaFechaCambioVCTO;
                        string Mod_TiqDisponible = objCambioFecha.plusu_tiq_disponible;
                        // diaActual comes from diaCodigo, which is 0 on this branch, and it is
                        // sent as @plusu_fkdia_codigo.
                        int diaActual = diaCodigo;
                        string Fecha_Inicio_Plan = objCambioFecha.fechaInicioActual;
                        string Otro_Cambio_Vto = objCambioFecha.otroCambioFechaVCTO;
                        string Mod_TiqDisponible_Ent = objCambioFecha.plusu_tiq_disponibleEnt;

                        DateTime Fecha_CortesiaI_aux = Convert.ToDateTime(Fecha_Inicio_Plan);
                        DateTime Fecha_CortesiaVCTO_aux = Convert.ToDateTime(Fecha_modal_nuevoVCTO);

                        // Same rule as the invoice branch: the expiry must fall on a later day
                        // than the start.
                        if (Fecha_CortesiaVCTO_aux.Date <= Fecha_CortesiaI_aux.Date)
                        {
                            throw new Exception("No se puede poner una fecha de vencimiento menor de la de inicio");
                        }

                        var connetionString = _ctx.Connection.ConnectionString;
                        using (SqlConnection conn = new SqlConnection(connetionString))
                        {

                            using (SqlCommand cmd = new SqlCommand("[spFacturas_Est_Esp]", conn))
                            {
                                cmd.CommandType = CommandType.StoredProcedure;
                                cmd.CommandTimeout = 0;

                                cmd.Parameters.AddWithValue("@strTipoAccionUpd", tipoAccion);
                                // The expiry is taken straight from the parsed modal value, with
                                // no recalculation.
                                cmd.Parameters.AddWithValue("@plusu_fecha_vcto", Fecha_CortesiaVCTO_aux.ToString("yyyy/MM/dd"));
                                cmd.Parameters.AddWithValue("@plusu_tiq_disponible", Mod_TiqDisponible);
                                cmd.Parameters.AddWithValue("@plusu_tiq_disponibleEnt", Mod_TiqDisponible_Ent);
                                cmd.Parameters.AddWithValue("@plusu_numero_fact", noFactura);
                                cmd.Parameters.AddWithValue("@cdgimnasio", objSession.cdgimnasio);
                                cmd.Parameters.AddWithValue("@plusu_fkdia_codigo", diaActual);
                                cmd.Parameters.AddWithValue("@plusu_descripc_anulada", Otro_Cambio_Vto);
                                cmd.Parameters.AddWithValue("@idsucursal", objSession.IdSucursal);
                                cmd.Parameters.AddWithValue("@plusu_usuario", objSession.IdentificacionUsuario);

                                DataTable resultadoEsp = new DataTable("XD");
                                SqlDataAdapter sql1 = new SqlDataAdapter(cmd);
                                // The cortesía update runs here, and nothing is recorded in the
                                // movements log for it.
                                sql1.Fill(resultadoEsp);
                                conn.Close();
                                // Now we can set the event executed to true
                                eventoEjecutado = true;
                            }
                        }
                    }
                }
            }
            // Every branch that completes sets this to true after its procedure call, so a
            // completed request always returns true.
            return eventoEjecutado;
        }
    }
}
