/*
 * Static helpers on this page read a client's plan data and record appointment locks through the
 * business-layer classes. ultimoPlanUsuario looks for the latest regular plan the client has not
 * been notified about. If there is none, it builds an equivalent regular plan object from the
 * first current, non-notified special plan. detallePlanUsuario loads a plan's details by code.
 * dayLockAppointment reads the gym configuration to decide whether to block the client from
 * booking in a specialty, and for how many days, then stores a block record. getSpecialityID maps
 * an employee to a medical module id.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;

namespace Solnotra.NorriVo.Medisoft.Paciente
{
    public partial class HistoriaClinica : System.Web.UI.Page
    {


        /// <summary>
        /// Returns a regular plan, or one filled in from a special plan; callers get either a
        /// non-null object or an exception, never null.
        /// </summary>
        public static gim_planes_usuario ultimoPlanUsuario(string identificacion, int cdgimnasio)
        {
            try
            {
                PlanesUsuarioBll objPlanUsuarioBll = new PlanesUsuarioBll();

                gim_planes_usuario itemPlanUsuario = new gim_planes_usuario();

                List<gim_planes_usuario_especiales> lstPlanesUsarioEspeciales = new List<gim_planes_usuario_especiales>();
                PlanesUsuarioEspecialBll objPlanUsuarioEspecialBll = new PlanesUsuarioEspecialBll();
                // The regular plan takes priority; special plans are queried only when this lookup
                // returns null.
                itemPlanUsuario = objPlanUsuarioBll.GetUltimoPlanDelClienteNoAvisado(identificacion, cdgimnasio);
                if (itemPlanUsuario == null)
                {
                    // Only the first element of this list is used, so the BLL's ordering decides
                    // which special plan wins when several are current.
                    lstPlanesUsarioEspeciales = objPlanUsuarioEspecialBll.GetListaPlanesUsuariosEspecialesVigentesNoAvisadas(identificacion, cdgimnasio);
                    if (lstPlanesUsarioEspeciales.Count > 0)
                    {
                        // A fresh object replaces the null result so the special plan's fields can
                        // be copied into the regular plan shape field by field.
                        itemPlanUsuario = new gim_planes_usuario();
                        itemPlanUsuario.bits_replica = lstPlanesUsarioEspeciales[0].bits_replica;
                        itemPlanUsuario.bool_modificado_replica = lstPlanesUsarioEspeciales[0].bool_modificado_replica;
                        itemPlanUsuario.cdgimnasio = lstPlanesUsarioEspeciales[0].cdgimnasio;
                        // The returned key is the special plan's own key (cdplusuesp), not a key
                        // from the regular plans table.
                        itemPlanUsuario.cdplusu = lstPlanesUsarioEspeciales[0].cdplusuesp;
                        itemPlanUsuario.plusu_avisado = lstPlanesUsarioEspeciales[0].plusu_avisado;
                        itemPlanUsuario.plusu_bitAbonado = lstPlanesUsarioEspeciales[0].plusu_bitAbonado;
                        itemPlanUsuario.plusu_bitBolsaDinero = lstPlanesUsarioEspeciales[0].plusu_bitBolsaDinero;
                        itemPlanUsuario.plusu_bitCambioPlan = lstPlanesUsarioEspeciales[0].plusu_bitCambioPlan;
                        itemPlanUsuario.plusu_bitEsConvenio = lstPlanesUsarioEspeciales[0].plusu_bitEsConvenio;
                        itemPlanUsuario.plusu_bitregistroonline = lstPlanesUsarioEspeciales[0].plusu_bitregistroonline;
                        itemPlanUsuario.plusu_Cantidad = lstPlanesUsarioEspeciales[0].plusu_cantidad;
                        itemPlanUsuario.plusu_codigo_plan = lstPlanesUsarioEspeciales[0].plusu_codigo_plan;
                        itemPlanUsuario.plusu_com_numero = lstPlanesUsarioEspeciales[0].plusu_com_numero;
                        itemPlanUsuario.plusu_comercial = lstPlanesUsarioEspeciales[0].plusu_comercial;
                        itemPlanUsuario.plusu_descripc_anulada = lstPlanesUsarioEspeciales[0].plusu_descripc_anulada;
                        itemPlanUsuario.plusu_descuento = lstPlanesUsarioEspeciales[0].plusu_descuento;
                        itemPlanUsuario.plusu_dias_congelados = lstPlanesUsarioEspeciales[0].plusu_dias_congelados;
                        itemPlanUsuario.plusu_emp_autoriza = lstPlanesUsarioEspeciales[0].plusu_emp_autoriza;
                        itemPlanUsuario.plusu_empresasclientes = lstPlanesUsarioEspeciales[0].plusu_empresasclientes;
                        itemPlanUsuario.plusu_est_anulada = lstPlanesUsarioEspeciales[0].plusu_est_anulada;
                        itemPlanUsuario.plusu_est_copia = lstPlanesUsarioEspeciales[0].plusu_est_copia;
                        itemPlanUsuario.plusu_est_impreso = lstPlanesUsarioEspeciales[0].plusu_est_impreso;
                        itemPlanUsuario.plusu_fecha_anulada = lstPlanesUsarioEspeciales[0].plusu_fecha_anulada;
                        itemPlanUsuario.plusu_fecha_autoriza = lstPlanesUsarioEspeciales[0].plusu_fecha_autoriza;
                        itemPlanUsuario.plusu_fecha_compra = lstPlanesUsarioEspeciales[0].plusu_fecha_compra;
                        itemPlanUsuario.plusu_fecha_inicio = lstPlanesUsarioEspeciales[0].plusu_fecha_inicio;
                        itemPlanUsuario.plusu_fecha_vcto = lstPlanesUsarioEspeciales[0].plusu_fecha_vcto;
                        // The special plan's day code may be null, but the regular plan's field is
                        // set to a plain int, so null becomes 0; a stored 3 stays 3.
                        if (lstPlanesUsarioEspeciales[0].plusu_fkdia_codigo == null)
                        {
                            itemPlanUsuario.plusu_fkdia_codigo = 0;
                        }
                        else
                        {
                            itemPlanUsuario.plusu_fkdia_codigo = Convert.ToInt32(lstPlanesUsarioEspeciales[0].plusu_fkdia_codigo);
                        }
                        itemPlanUsuario.plusu_forma_pago = lstPlanesUsarioEspeciales[0].plusu_forma_pago;
                        itemPlanUsuario.plusu_identifi_beca = lstPlanesUsarioEspeciales[0].plusu_identifi_beca;
                        itemPlanUsuario.plusu_identifi_cliente = lstPlanesUsarioEspeciales[0].plusu_identifi_cliente;
                        itemPlanUsuario.plusu_identifi_desc = lstPlanesUsarioEspeciales[0].plusu_identifi_desc;
                        itemPlanUsuario.plusu_intcantidadtotaltiquetes = lstPlanesUsarioEspeciales[0].plusu_intcantidadtotaltiquetes;
                        itemPlanUsuario.plusu_intfkSucursalPlan = lstPlanesUsarioEspeciales[0].plusu_intfkSucursalPlan;
                        itemPlanUsuario.plusu_intturno = lstPlanesUsarioEspeciales[0].plusu_intturno;                       
                        // Same null-to-0 mapping as the day code: a null modification marker is
                        // stored as 0.
                        itemPlanUsuario.plusu_modificado = lstPlanesUsarioEspeciales[0].plusu_modificado==null? 0 :Convert.ToInt32(lstPlanesUsarioEspeciales[0].plusu_modificado);
                        itemPlanUsuario.plusu_motivo_descuento = lstPlanesUsarioEspeciales[0].plusu_motivo_descuento;
                        // These two values go through Convert.ToInt32 without an explicit null
                        // check; Convert.ToInt32 on a null object or string yields 0.
                        itemPlanUsuario.plusu_nueva_factura = Convert.ToInt32(lstPlanesUsarioEspeciales[0].plusu_nueva_factura);
                        itemPlanUsuario.plusu_numero_fact = Convert.ToInt32(lstPlanesUsarioEspeciales[0].plusu_numero_fact);
                        itemPlanUsuario.plusu_numero_fact_titular = lstPlanesUsarioEspeciales[0].plusu_numero_fact_titular;
                        itemPlanUsuario.plusu_puntosdisponibles = lstPlanesUsarioEspeciales[0].plusu_puntosdisponibles;
                        itemPlanUsuario.plusu_sede = lstPlanesUsarioEspeciales[0].plusu_sede;
                        itemPlanUsuario.plusu_strAutorizacion = lstPlanesUsarioEspeciales[0].plusu_strAutorizacion;
                        itemPlanUsuario.plusu_sucursal = lstPlanesUsarioEspeciales[0].plusu_sucursal;
                        itemPlanUsuario.plusu_tiq_disponible = lstPlanesUsarioEspeciales[0].plusu_tiq_disponible;
                        itemPlanUsuario.plusu_usuario = lstPlanesUsarioEspeciales[0].plusu_usuario;
                        itemPlanUsuario.plusu_usuario_anula = lstPlanesUsarioEspeciales[0].plusu_usuario_anula;
                        itemPlanUsuario.plusu_valor = lstPlanesUsarioEspeciales[0].plusu_valor;
                        itemPlanUsuario.plusu_valor_iva = lstPlanesUsarioEspeciales[0].plusu_valor_iva;
                    }
                    else
                    {
                        // Thrown inside the try, so it passes through the catch below and reaches
                        // the caller with this message.
                        throw new Exception("No se encontro plan de usuario");
                    }
                }

                return itemPlanUsuario;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// The parameters arrive as (gym, plan) but GetPlanByIdPlan takes (plan, gym); keep that
        /// order when changing either signature.
        /// </summary>
        public static gim_planes detallePlanUsuario(int cdgimnasio, int codPlan)
        {
            try
            {
                PlanesBll objPlanes = new PlanesBll();

                return objPlanes.GetPlanByIdPlan(codPlan, cdgimnasio);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Decides whether attending this appointment blocks the client, and for how many days.
        /// Every path that does not throw returns true, whether or not a block was written.
        /// </summary>
        private static bool dayLockAppointment(int intPkCita, int? nextAppointmentDays, int especialidad, string clientID, int cdgimnasio)
        {

            try
            {
                ClientesBll objBuscarCliente = new ClientesBll();
                gim_clientes dtObjCliente = new gim_clientes();
                // The identification is trimmed for this lookup, while the block record below
                // stores clientID as passed in.
                dtObjCliente = objBuscarCliente.GetClienteByIdentificacion(clientID.Trim(), cdgimnasio);

                // A missing client stops the method before the configuration is read, so no block
                // can be created for an unknown identification.
                if (dtObjCliente == null)
                    throw new Exception("No se encontro registros del cliente.");
                ConfiguracionBll objBllConfiguracion = new ConfiguracionBll();
                tblConfiguracion itemConf = new tblConfiguracion();

                // These defaults mean no block is written when the configuration is absent or its
                // lock flag is null.
                bool? lockCustomer = false;
                int? lockDayValue = 0;
                // Per-appointment day count; it is used only when the configuration locks clients
                // but does not fix the number of days.
                int? daysLockValue = nextAppointmentDays;

                itemConf = objBllConfiguracion.GetConfiguration(cdgimnasio);

                if (itemConf != null && itemConf.lockUserByAttendedAppointment != null)
                {
                    lockCustomer = itemConf.lockUserByAttendedAppointment;

                    // A fixed day count from configuration takes priority over the per-appointment
                    // value; both need lockUserByAttendedAppointment to be true.
                    if (itemConf.setDaysLockByAttendedAppointment != null && itemConf.setDaysLockByAttendedAppointment == true && itemConf.lockUserByAttendedAppointment == true)
                    {
                        lockCustomer = true;
                        // The configured count may be null; in that case the check below skips the
                        // block even though lockCustomer is true.
                        lockDayValue = itemConf.numberLockDaysAttendedAppointment;
                    }
                    else if (itemConf.lockUserByAttendedAppointment != null && itemConf.lockUserByAttendedAppointment == true)
                    {
                        lockCustomer = true;
                        // Example: lock flag true, fixed-days flag false, nextAppointmentDays 7,
                        // so the client is blocked for 7 days; a null value here means no block.
                        lockDayValue = daysLockValue;
                    }
                    else
                    {
                        // Lock flag explicitly false: no block, whatever day counts are set.
                        lockCustomer = false;
                    }

                }

                // Example: lock true and fixed days true with a configured count of 15 gives
                // dias_bloqueo 15 and fecha_bloqueo 15 days from now.
                if ((bool)lockCustomer && lockDayValue != null)
                {
                    gim_bloqueo_citas block = new gim_bloqueo_citas();
                    // Every block written here is marked as using a defined day count and as
                    // active.
                    block.bitbloqueardiasdef = true;
                    block.cdgimnasio = cdgimnasio;
                    block.dias_bloqueo = (int)lockDayValue;
                    block.especialidad = especialidad;
                    block.estado = true;
                    // Each DateTime.Now is read separately, so fecha and the base of fecha_bloqueo
                    // can differ by a few ticks.
                    block.fecha = DateTime.Now;
                    block.fecha_bloqueo = DateTime.Now.AddDays((int)lockDayValue);
                    block.identidicacion = clientID;
                    block.idcita = intPkCita;
                    // The client's lock flag is set on the loaded entity so
                    // UpdateLockAttendedAppointment can save it together with the block record.
                    dtObjCliente.lockedByNotAttendance = lockCustomer;

                    // A false result from the update still falls through to return true below;
                    // only exceptions tell the caller that something failed.
                    if (objBuscarCliente.UpdateLockAttendedAppointment(block, dtObjCliente))
                    {
                        return true;
                    }
                }

                return true;
            }
            catch (Exception exception)
            {
                throw exception;
            }
        }

        /// <summary>
        /// Resolves the medical module linked to an employee and returns its ModuleID as the
        /// specialty id; an employee with no module gets an exception instead of a default value.
        /// </summary>
        private static int getSpecialityID(string employedID, int cdgimnasio)
        {
            try
            {
                ModuleMedicalModuleBll __moduleMedicalBll = new ModuleMedicalModuleBll();
                ModuleMedicalModule __module = new ModuleMedicalModule();
                // The lookup is scoped by gym, so the same employee id can map to different
                // modules in different gyms.
                __module = __moduleMedicalBll.getByEmployed(employedID, cdgimnasio);

                if (__module == null)
                {
                    throw new Exception("El empledo no tiene asociada una especialidad");
                }

                return __module.ModuleID;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


    }
}
