/*
 * Reads and updates Mercado Pago subscription rows for one gym, and records an audit movement
 * after each write. Every method opens its own data context through instanciaOBJCn, so no tracked
 * entity is shared between calls. Each write follows the same order: load the row by ID and gym,
 * serialize it to JSON as the before image, change fields, call SubmitChanges, serialize again as
 * the after image, and pass both images to MovementsBll.InsertMovement with "I" or "U". Cancelling
 * by ID also inserts a gim_CancelacionPlan record through CancelacionPlanBll.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Helpers;
using System;
using System.Data;
using System.Linq;

namespace NorriVo.Core.BLL
{
    public class SuscripcionMercadoPagoBll
    {
        /// <summary>
        /// Zero means no gym was given to the constructor, and instanciaOBJCn then builds the
        /// parameterless context.
        /// </summary>
        int _cdgimnasio = 0;

        public SuscripcionMercadoPagoBll(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }

        public SuscripcionMercadoPagoBll()
        {
            _cdgimnasio = 0;
        }

        /// <summary>
        /// Builds a new context for each call, so the caller of each public method owns and
        /// disposes it. For example, new SuscripcionMercadoPagoBll(15) yields new
        /// AbstractEntityDataContext(15), while the parameterless constructor yields new
        /// AbstractEntityDataContext().
        /// </summary>
        private AbstractEntityDataContext instanciaOBJCn()
        {
            if (_cdgimnasio == 0)
                return new AbstractEntityDataContext();
            else
                return new AbstractEntityDataContext(_cdgimnasio);
        }

        public PEL_SUSCRIPCION_MERCADO_PAGO GetSuscripcionId(int cdgimnasio, int ID)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                // A CommandTimeout of 0 lets database commands run with no time limit instead of
                // the default.
                objCn.CommandTimeout = 0;
                // Returns null when no row matches both the gym and the ID.
                return objCn.PEL_SUSCRIPCION_MERCADO_PAGO.Where(p => p.cdgimnasio == cdgimnasio && p.ID == ID).FirstOrDefault();
            }
        }

        public PEL_SUSCRIPCION_MERCADO_PAGO GetSuscripcionActiva(int cdgimnasio, string identificacion)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                objCn.CommandTimeout = 0;
                // Only active rows (bitEstado true) count. If one identification has several
                // active rows, FirstOrDefault returns whichever the query yields first, and null
                // if there are none.
                return objCn.PEL_SUSCRIPCION_MERCADO_PAGO.Where(p => p.cdgimnasio == cdgimnasio && p.Identificacion == identificacion && p.bitEstado == true).FirstOrDefault();
            }
        }

        /// <summary>
        /// The argument order is (id, cdgimnasio), the reverse of GetSuscripcionId. The query joins
        /// subscription to client on identification and requires both rows to belong to the same
        /// gym. Only inactive subscriptions match, so an active ID returns null. The full name
        /// joins three parts with spaces, tipo is always empty and idCancelacion is always 0. This
        /// query sets no CommandTimeout, so it uses the context default.
        /// </summary>
        public eCancelacionPlan GetSuscripcionCancelacion(int id, int cdgimnasio)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                return objCn.PEL_SUSCRIPCION_MERCADO_PAGO
                    .Join(objCn.gim_clientes, cp => cp.Identificacion, c => c.cli_identifi, (cp, c) => new { cp, c })
                    .Where(h => h.cp.cdgimnasio == cdgimnasio && h.c.cdgimnasio == h.cp.cdgimnasio && h.cp.ID == id && h.cp.bitEstado == false)
                    .Select(h => new eCancelacionPlan
                    {
                        identificacion = h.cp.Identificacion,
                        fechaCancela = Convert.ToDateTime(h.cp.FechaAnulacion).ToShortDateString(),
                        motivo = h.cp.MotivoAnulacion,
                        nombre = h.c.cli_nombres + " " + h.c.cli_primer_apellido + " " + h.c.cli_segundo_apellido,
                        tipo = "",
                        idCancelacion = 0,
                        horaCancela = Convert.ToDateTime(h.cp.FechaAnulacion).ToShortTimeString()
                    }).FirstOrDefault();
            }

        }
        /// <summary>
        /// Returns true whenever no exception occurs. The row is saved before the movement is
        /// logged, so a failure while logging leaves the insert in place.
        /// </summary>
        public bool InsertSuscripcion(PEL_SUSCRIPCION_MERCADO_PAGO datos)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                objCn.CommandTimeout = 0;
                objCn.PEL_SUSCRIPCION_MERCADO_PAGO.InsertOnSubmit(datos);
                objCn.SubmitChanges();

                MovementsBll _movementsBll = new MovementsBll(datos.cdgimnasio);
                ConvertEntityToJSON<PEL_SUSCRIPCION_MERCADO_PAGO> convertJSON = new ConvertEntityToJSON<PEL_SUSCRIPCION_MERCADO_PAGO>();
                // An insert has no prior state, so the before image is an empty string.
                string jsonEdit = string.Empty;
                string jsonSubmit = convertJSON.GetJSONFromEntity(datos);
                _movementsBll.InsertMovement("PEL_SUSCRIPCION_MERCADO_PAGO", "PEL_SUSCRIPCION_MERCADO_PAGO", "I", datos.cdgimnasio, jsonEdit, jsonSubmit);

                return true;
            }
        }

        /// <summary>
        /// Returns false when no row matches datos.ID and datos.cdgimnasio. Only those two fields
        /// of datos are read. The cancellation reason is always the fixed new-subscription text,
        /// and the cancellation time is the server's local time.
        /// </summary>
        public bool updateInactivarSuscripcion(PEL_SUSCRIPCION_MERCADO_PAGO datos)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                objCn.CommandTimeout = 0;
                PEL_SUSCRIPCION_MERCADO_PAGO objUpdPSP = new PEL_SUSCRIPCION_MERCADO_PAGO();

                objUpdPSP = objCn.PEL_SUSCRIPCION_MERCADO_PAGO.Where(p => p.ID == datos.ID && p.cdgimnasio == datos.cdgimnasio).FirstOrDefault();
                if (objUpdPSP == null)
                    return false;
                else
                {
                    MovementsBll _movementsBll = new MovementsBll(objUpdPSP.cdgimnasio);
                    ConvertEntityToJSON<PEL_SUSCRIPCION_MERCADO_PAGO> convertJSON = new ConvertEntityToJSON<PEL_SUSCRIPCION_MERCADO_PAGO>();
                    // Serialize before the field changes below, so the logged pair holds the real
                    // before and after states.
                    string jsonEdit = convertJSON.GetJSONFromEntity(objUpdPSP);

                    objUpdPSP.bitEstado = false;
                    objUpdPSP.FechaAnulacion = DateTime.Now;
                    objUpdPSP.MotivoAnulacion = "El cliente activa una nueva suscripción.";
                    objCn.SubmitChanges();
                    string jsonSubmit = convertJSON.GetJSONFromEntity(objUpdPSP);
                    _movementsBll.InsertMovement("PEL_SUSCRIPCION_MERCADO_PAGO", "PEL_SUSCRIPCION_MERCADO_PAGO", "U", objUpdPSP.cdgimnasio, jsonEdit, jsonSubmit);

                    return true;
                }
            }
        }

        /// <summary>
        /// Copies every listed field from datos onto the stored row, including null or default
        /// values, so the caller must send a fully populated entity. ID and cdgimnasio only locate
        /// the row and are never changed. Returns false when the row does not exist.
        /// </summary>
        public bool update(PEL_SUSCRIPCION_MERCADO_PAGO datos)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                objCn.CommandTimeout = 0;
                PEL_SUSCRIPCION_MERCADO_PAGO objUpdPSP = new PEL_SUSCRIPCION_MERCADO_PAGO();

                objUpdPSP = objCn.PEL_SUSCRIPCION_MERCADO_PAGO.Where(p => p.ID == datos.ID && p.cdgimnasio == datos.cdgimnasio).FirstOrDefault();
                if (objUpdPSP == null)
                    return false;
                else
                {
                    MovementsBll _movementsBll = new MovementsBll(objUpdPSP.cdgimnasio);
                    ConvertEntityToJSON<PEL_SUSCRIPCION_MERCADO_PAGO> convertJSON = new ConvertEntityToJSON<PEL_SUSCRIPCION_MERCADO_PAGO>();
                    // This is the before image, taken from the row as loaded and before any field
                    // is copied.
                    string jsonEdit = convertJSON.GetJSONFromEntity(objUpdPSP);

                    objUpdPSP.bitEstado = datos.bitEstado;
                    objUpdPSP.FechaAnulacion = datos.FechaAnulacion;
                    objUpdPSP.MotivoAnulacion = datos.MotivoAnulacion;
                    objUpdPSP.bitCambiodeFechadeIniciodelPlanVigente = datos.bitCambiodeFechadeIniciodelPlanVigente;
                    objUpdPSP.bitCambiodeFechadeVencimientodelPlanVigente = datos.bitCambiodeFechadeVencimientodelPlanVigente;
                    objUpdPSP.bitCambiodelPlandelCliente = datos.bitCambiodelPlandelCliente;
                    objUpdPSP.bitCambiodelTipodeIvadelaResolucionDIAN = datos.bitCambiodelTipodeIvadelaResolucionDIAN;
                    objUpdPSP.bitCambiodeSucursal = datos.bitCambiodeSucursal;
                    objUpdPSP.bitCambioPorcentajedelPreciodelPlan = datos.bitCambioPorcentajedelPreciodelPlan;
                    objUpdPSP.bitCambioPorcentajeIvadelaResolucionDIAN = datos.bitCambioPorcentajeIvadelaResolucionDIAN;
                    objUpdPSP.bitCambioPreciodelPlan = datos.bitCambioPreciodelPlan;
                    objUpdPSP.bitCancelarSuscripcion = datos.bitCancelarSuscripcion;
                    objUpdPSP.bitCobrodeCuotadeAdministracion = datos.bitCobrodeCuotadeAdministracion;
                    objUpdPSP.bitNuevoValorDelaSuscrpcion = datos.bitNuevoValorDelaSuscrpcion;
                    objUpdPSP.bitRetirodeCliente = datos.bitRetirodeCliente;
                    objUpdPSP.FechaProximoPago = datos.FechaProximoPago;
                    objUpdPSP.FechaUltimoReintento = datos.FechaUltimoReintento;
                    objUpdPSP.Identificacion = datos.Identificacion;
                    objUpdPSP.intIdPaymentGatewayId = datos.intIdPaymentGatewayId;
                    objUpdPSP.intIdPlan = datos.intIdPlan;
                    objUpdPSP.intIdResolucionDIAN = datos.intIdResolucionDIAN;
                    objUpdPSP.intIdSucursal = datos.intIdSucursal;
                    objUpdPSP.intReintentos = datos.intReintentos;

                    // One SubmitChanges writes all copied fields together, and the movement below
                    // is logged only after it succeeds.
                    objCn.SubmitChanges();
                    string jsonSubmit = convertJSON.GetJSONFromEntity(objUpdPSP);
                    _movementsBll.InsertMovement("PEL_SUSCRIPCION_MERCADO_PAGO", "PEL_SUSCRIPCION_MERCADO_PAGO", "U", objUpdPSP.cdgimnasio, jsonEdit, jsonSubmit);

                    return true;
                }
            }
        }

        /// <summary>
        /// Deactivates the subscription whose ID is idRecurrencia with the caller's reason, logs
        /// the change, and then records a plan cancellation. It returns false only when the row is
        /// missing. Otherwise it returns the result of InsertCancelacionPlan.
        /// </summary>
        public bool DeleteSuscripcionClienteDebitoById(int cdgimnasio, string Motivo, int idRecurrencia)
        {
            using (AbstractEntityDataContext objCn = instanciaOBJCn())
            {
                objCn.CommandTimeout = 0;
                PEL_SUSCRIPCION_MERCADO_PAGO objUpdPSP = new PEL_SUSCRIPCION_MERCADO_PAGO();

                objUpdPSP = objCn.PEL_SUSCRIPCION_MERCADO_PAGO.Where(p => p.ID == idRecurrencia && p.cdgimnasio == cdgimnasio).FirstOrDefault();
                if (objUpdPSP == null)
                    return false;
                else
                {
                    MovementsBll _movementsBll = new MovementsBll(objUpdPSP.cdgimnasio);
                    ConvertEntityToJSON<PEL_SUSCRIPCION_MERCADO_PAGO> convertJSON = new ConvertEntityToJSON<PEL_SUSCRIPCION_MERCADO_PAGO>();
                    string jsonEdit = convertJSON.GetJSONFromEntity(objUpdPSP);

                    objUpdPSP.bitEstado = false;
                    objUpdPSP.FechaAnulacion = DateTime.Now;
                    objUpdPSP.MotivoAnulacion = Motivo;
                    // The subscription change is committed here in its own context, separately
                    // from the cancellation insert below, so a failure after this point does not
                    // roll it back.
                    objCn.SubmitChanges();
                    string jsonSubmit = convertJSON.GetJSONFromEntity(objUpdPSP);
                    _movementsBll.InsertMovement("PEL_SUSCRIPCION_MERCADO_PAGO", "PEL_SUSCRIPCION_MERCADO_PAGO", "U", objUpdPSP.cdgimnasio, jsonEdit, jsonSubmit);

                    // The cancellation record reuses the plan, branch and identification of the
                    // row just deactivated, and links back to it through can_id_recurrencia.
                    CancelacionPlanBll _CancelacionPlanBll = new CancelacionPlanBll(cdgimnasio);
                    gim_CancelacionPlan objCancelacionPlan = new gim_CancelacionPlan();
                    objCancelacionPlan.can_dtmFechaCancelacion = DateTime.Now;
                    objCancelacionPlan.can_intIdPlanCancelado = objUpdPSP.intIdPlan;
                    objCancelacionPlan.can_intIdSucursal = objUpdPSP.intIdSucursal;
                    objCancelacionPlan.can_strIdentificacionCliente = objUpdPSP.Identificacion;
                    // A null Motivo throws here, after the subscription update and its movement
                    // are already saved. For example, a Motivo of " Mora " gives the type
                    // "Suscripcion MP Mora".
                    objCancelacionPlan.can_strTipoCancelacion = "Suscripcion MP " + Motivo.Trim();
                    objCancelacionPlan.cdgimnasio = cdgimnasio;
                    objCancelacionPlan.can_id_recurrencia = idRecurrencia;

                    // The method's result depends on this insert, so true means both the
                    // deactivation and the cancellation record were written.
                    return _CancelacionPlanBll.InsertCancelacionPlan(objCancelacionPlan);
                }
            }
        }
    }
}
