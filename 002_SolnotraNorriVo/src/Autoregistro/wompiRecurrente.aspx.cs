/*
 * Turns a paid online transaction into an invoice, registers recurring charges against a stored
 * card token, and validates the data a client enters when self-registering. insertarFactura copies
 * the transaction header and detail into an eFactura, lets GetFirstInvoice set the term-plan
 * flags, fills in the client's missing city from the branch, and saves the invoice only for
 * accepted transaction states. After a successful save it marks the transaction as used. The
 * recurrence methods share one pattern: look up the token, build a PEL_CobrosRecurrentes row,
 * compute the next charge date from the plan, and hand it to a gateway-specific insert.
 * ValidateDataRegister runs the field checks in a fixed order and stops at the first failure with
 * a user-facing Spanish message.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Net.Http;
using NorriVo.Core.BLL;
using Newtonsoft.Json.Linq;
using NorriVo.Core.Entidades;
using System.Net.Sockets;
using Solnotra.NorriVo.AppCode;
using Pagos = Solnotra.NorriVo.AppCode.Pagos;
using System.Web.Script.Serialization;

namespace Solnotra.NorriVo.Autoregistro
{
    public partial class Cliente_WompiRecurrente : System.Web.UI.Page
    {

        #region Generar Factura, Recurrencia, Token
        /// <summary>
        /// Throws instead of returning false on both failure paths, so callers get true or an
        /// exception, never false. Usuario is accepted but not read here. PlanSimultaneo is copied
        /// onto the invoice unchanged.
        /// </summary>
        private static bool insertarFactura(global::NorriVo.Core.DAL.PEL_Transaccion Tran, global::NorriVo.Core.DAL.PEL_TransaccionDetalle TranDet,
          string Usuario = "", bool PlanSimultaneo = false)
        {
            PlanesUsuarioBll PlanB = new PlanesUsuarioBll();
            PEL_TransaccionesBll TransB = new PEL_TransaccionesBll();
            eFactura TFac = new eFactura();
            eFactura TFacOutput = new eFactura();

            // Nullable admin-cashing fields become 0 when absent, so the invoice always carries
            // numeric values for them.
            TFac = new eFactura()
            {
                cdgimnasio = Tran.cdgimnasio,
                IdPlan = TranDet.det_intIdPlan,
                IdSucursal = TranDet.det_intIdSucursal,
                Identificacion = TranDet.det_strIdentificacion,
                FormaPago = Tran.tran_strMedioPago,
                Valor_SI = TranDet.det_dcmValor_SI,
                Valor_CI = TranDet.det_dcmValor_CI,
                ValorAdi_SI = TranDet.det_dcmValorAdi_SI,
                ValorAdi_CI = TranDet.det_dcmValorAdi_CI,
                FechaInicio = TranDet.det_dtmFechaInicio,
                ReferenciaPagoWeb = Tran.tran_strReferencia,
                cashingAdminId = Convert.ToInt32(TranDet.det_intAdminCashingId == null ? 0 : TranDet.det_intAdminCashingId),
                cashingAdminCI = Convert.ToDecimal(TranDet.det_dcmValorAdmin_CI == null ? 0 : TranDet.det_dcmValorAdmin_CI),
                cashingAdminSI = Convert.ToDecimal(TranDet.det_dcmValorAdmin_SI == null ? 0 : TranDet.det_dcmValorAdmin_SI)
            };
            if (TFac != null)
            {
                // GetFirstInvoice sets firstInvoice and updatePreviousInvoices on the same object
                // and returns it, so TFac keeps every field set above.
                TFacOutput = GetFirstInvoice(TranDet, TFac);
                TFac = TFacOutput;
            }

            EmpresasBll nBL = new EmpresasBll();
            global::NorriVo.Core.DAL.gim_sucursales NitSuc = new global::NorriVo.Core.DAL.gim_sucursales();
            // The branch record supplies both the company NIT for the enterprise lookup and the
            // location used to fill in the client below.
            NitSuc = nBL.GetNitByIdSucursal(TranDet.det_intIdSucursal, Tran.cdgimnasio);
            eEnterprise eEnterprise = new eEnterprise();
            eEnterprise = nBL.geteEnterprisewithoutscript(NitSuc.suc_strfkGimnasioNit, Tran.cdgimnasio);
            ClientesBll cBL = new ClientesBll(Tran.cdgimnasio);
            global::NorriVo.Core.DAL.gim_clientes cliente = new global::NorriVo.Core.DAL.gim_clientes();
            cliente = cBL.GetClienteByIdentificacion(TranDet.det_strIdentificacion, Tran.cdgimnasio);

            // Only a client with no city, or city 0, is updated. Country, department and city are
            // all overwritten from the branch so the three stay consistent, and the change is
            // persisted before the invoice is inserted.
            if (cliente != null && NitSuc != null && (cliente.cli_intCiudad == null || cliente.cli_intCiudad == 0))
            {
                cliente.cli_intPais = NitSuc.suc_Pais;
                cliente.cli_intDepartamento = NitSuc.suc_Departamento;
                cliente.cli_intCiudad = NitSuc.suc_Ciudad;
                cBL.UpdateCliente(cliente);
            }
            // Electronic invoicing is on exactly when the enterprise has a technological supplier
            // ID. With no ID the flag is false.
            if (eEnterprise.technologicalSupplierID != null)
            {
                TFac.isElectronicInvoicing = (eEnterprise.technologicalSupplierID == null ? false : true);
            }
            else
            {
                TFac.isElectronicInvoicing = false;
            }
            TFac.PlanSimultaneo = PlanSimultaneo;
            // States FALLIDA, RECHAZADA, REJECTED and PENDIENTE block invoicing. Any other value,
            // including an unlisted state, lets the invoice through. For example, APROBADA passes
            // and PENDIENTE throws the message below with the state appended.
            if (Tran.tran_strEstado != "FALLIDA" && Tran.tran_strEstado != "RECHAZADA" && Tran.tran_strEstado != "REJECTED" && Tran.tran_strEstado != "PENDIENTE")
            {
                // The transaction is flagged used only after the invoice insert succeeds. A failed
                // insert leaves tran_bitUsada unchanged and throws a message saying the payment
                // went through.
                if (PlanB.InsertFacturaEntity(TFac))
                {
                    Tran.tran_bitUsada = true;
                    TransB.UpdateTransaccion(Tran);
                    return true;
                }
                else
                {
                    throw new Exception("Su pago fue exitoso pero ocurrió un error al guardar su factura, " +
                        "Por favor cierre sesión e inténtelo más tarde.");
                }
            }
            else
            {
                throw new Exception("No se pude crear la factura ya que la transaccion se encuentra en el estado: " + Tran.tran_strEstado);

            }
        }

        /// <summary>
        /// Decides whether the invoice starts a new term for plans with a minimum stay. Both flags
        /// stay false unless the gym configuration enables applyTermPlan and the plan has
        /// pla_bitPermanencia set.
        /// </summary>
        private static eFactura GetFirstInvoice(global::NorriVo.Core.DAL.PEL_TransaccionDetalle TranDet, eFactura fac)
        {
            PlanesUsuarioBll PlanB = new PlanesUsuarioBll();
            ConfiguracionBll confB = new ConfiguracionBll(TranDet.cdgimnasio);
            global::NorriVo.Core.DAL.tblConfiguracion conf = new global::NorriVo.Core.DAL.tblConfiguracion();
            global::NorriVo.Core.DAL.gim_planes plan = new global::NorriVo.Core.DAL.gim_planes();
            PlanesBll PlanBL = new PlanesBll();
            Boolean isFirstInvoice = false;
            Boolean isUpdatePreviousInvoices = false;
            int cantidadFacturasPlan = 0;
            int meses = 0;

            conf = confB.GetConfiguration(TranDet.cdgimnasio);

            if (conf != null && conf.applyTermPlan != null &&  Convert.ToBoolean(conf.applyTermPlan))
            {
                plan = PlanBL.GetPlanByIdPlan(TranDet.det_intIdPlan, TranDet.cdgimnasio);

                if (plan != null && plan.pla_bitPermanencia != null && Convert.ToBoolean(plan.pla_bitPermanencia))
                {
                    // A missing term length counts as 0 months, so any existing invoice for the
                    // plan then falls into the term-completed branch.
                    meses = Convert.ToInt32(plan.pla_intMesesPermanencia == null ? 0 : plan.pla_intMesesPermanencia);
                    // The count is taken per client identification, plan and gym, not per branch.
                    cantidadFacturasPlan = PlanB.GetQuantityInvoices("Quantity", TranDet.det_strIdentificacion, TranDet.det_intIdPlan, TranDet.cdgimnasio);

                    // Worked cases with a 12-month term. With 0 invoices, this is the first
                    // invoice. With 12 invoices, 12 - 12 = 0, so it is a first invoice and
                    // previous invoices are updated. With 5 invoices, 12 - 5 = 7, so it is not a
                    // first invoice.
                    if (cantidadFacturasPlan <= 0)
                    {
                        isFirstInvoice = true;

                    }
                    else if(meses - (cantidadFacturasPlan) <= 0)
                    {
                        isFirstInvoice = true;
                        isUpdatePreviousInvoices = true;
                    }
                    else
                    {
                        isFirstInvoice = false;
                    }
                }
            }
            fac.firstInvoice = isFirstInvoice;
            fac.updatePreviousInvoices = isUpdatePreviousInvoices;

            return fac;
        }

        /// <summary>
        /// Registers a recurring charge for the Datafast gateway. A token not found is logged and
        /// rethrown, so no row is built for an unknown token.
        /// </summary>
        private static int insertarCompraRecurrenteDatafast(global::NorriVo.Core.DAL.PEL_TransaccionDetalle TranDet, string tokenAux)
        {
            Errores.dLogs Loggy = new Errores.dLogs();
            PEL_TokenBll TokenB = new PEL_TokenBll();
            global::NorriVo.Core.DAL.PEL_Tokens Token = new global::NorriVo.Core.DAL.PEL_Tokens();
            Token = TokenB.GetTokenByIdToken(tokenAux);

            if(Token == null)
            {
                Loggy.EscribirError("No existe el token " + tokenAux + ". No se puede agregar la recurrencia.");
                throw new Exception("No existe el token " + tokenAux + ". No se puede agregar la recurrencia.");
            }

            PEL_CobrosRecurrentesBll PCR_BL = new PEL_CobrosRecurrentesBll();
            global::NorriVo.Core.DAL.PEL_CobrosRecurrentes PCR_Entity = new global::NorriVo.Core.DAL.PEL_CobrosRecurrentes();

            PCR_Entity.cdgimnasio = TranDet.cdgimnasio;
            PCR_Entity.cr_intIdPlan = TranDet.det_intIdPlan;
            PCR_Entity.cr_intIdSucursal = TranDet.det_intIdSucursal;
            // A new recurrence starts with zero retries, cr_bitEstado false, and the last-retry
            // time set to now.
            PCR_Entity.cr_intReintentos = 0;
            PCR_Entity.cr_bitEstado = false;
            PCR_Entity.cr_dtmFechaUltimoReintento = DateTime.Now;

            PlanesBll plan = new PlanesBll();
            global::NorriVo.Core.DAL.gim_planes plann = new global::NorriVo.Core.DAL.gim_planes();
            plann = plan.GetPlanByIdPlan(TranDet.det_intIdPlan, TranDet.cdgimnasio);

            // Without a plan record, the next charge is one calendar month after the detail's
            // start date. With a plan, it is the start date plus the plan's length in days from
            // calcularCantidadDiasPlan, for example start plus 30 days for a 30-day plan.
            if (plann == null)
            {
                PCR_Entity.cr_dtmFechaSiguientePago = TranDet.det_dtmFechaInicio.AddMonths(1);
            }
            else
            {
                Solnotra.NorriVo.AppCode.Pagos.DatosPago datos = new Pagos.DatosPago();
                var diasPlan = datos.calcularCantidadDiasPlan(TranDet.det_intIdPlan, TranDet.cdgimnasio);
                PCR_Entity.cr_dtmFechaSiguientePago = TranDet.det_dtmFechaInicio.AddDays(diasPlan);
            }
            Funciones util = new Funciones();
            // The identification is trimmed so stored recurrences match regardless of surrounding
            // spaces in the detail.
            PCR_Entity.cr_strIdentificacion = TranDet.det_strIdentificacion.Trim();
            PCR_Entity.FK_strTokenUtilizado = Token.tk_TokenId;
            // The gateway ID comes from the gym's configured gateway, not from which method was
            // called.
            PCR_Entity.cr_PaymentGatewayId = util.getPaymenGatewayCodeByGym(PCR_Entity.cdgimnasio).PaymentGatewayID;
            // Returns the ID of the stored row. Both the entity and the raw token string are
            // passed to the Datafast insert.
            return PCR_BL.InsertCobroRecurrente1Datafast(PCR_Entity, tokenAux).cr_Id;
        }

        /// <summary>
        /// Same construction as the Datafast variant, but the row is stored through the Wompi
        /// insert. The token key saved on the row is the token record's tk_TokenId rather than the
        /// string passed in.
        /// </summary>
        private static int insertarCompraRecurrenteWompi(global::NorriVo.Core.DAL.PEL_TransaccionDetalle TranDet, string tokenAux)
        {
            Errores.dLogs Loggy = new Errores.dLogs();
            PEL_TokenBll TokenB = new PEL_TokenBll();
            global::NorriVo.Core.DAL.PEL_Tokens Token = new global::NorriVo.Core.DAL.PEL_Tokens();
            Token = TokenB.GetTokenByIdToken(tokenAux);

            if (Token == null)
            {
                Loggy.EscribirError("No existe el token " + tokenAux + ". No se puede agregar la recurrencia.");
                throw new Exception("No existe el token " + tokenAux + ". No se puede agregar la recurrencia.");
            }

            PEL_CobrosRecurrentesBll PCR_BL = new PEL_CobrosRecurrentesBll();
            global::NorriVo.Core.DAL.PEL_CobrosRecurrentes PCR_Entity = new global::NorriVo.Core.DAL.PEL_CobrosRecurrentes();

            PCR_Entity.cdgimnasio = TranDet.cdgimnasio;
            PCR_Entity.cr_intIdPlan = TranDet.det_intIdPlan;
            PCR_Entity.cr_intIdSucursal = TranDet.det_intIdSucursal;
            PCR_Entity.cr_intReintentos = 0;
            PCR_Entity.cr_bitEstado = false;
            PCR_Entity.cr_dtmFechaUltimoReintento = DateTime.Now;

            PlanesBll plan = new PlanesBll();
            global::NorriVo.Core.DAL.gim_planes plann = new global::NorriVo.Core.DAL.gim_planes();
            plann = plan.GetPlanByIdPlan(TranDet.det_intIdPlan, TranDet.cdgimnasio);

            // Same rule as the other variants: one month after start when the plan is not found,
            // otherwise start plus the plan's day count.
            if (plann == null)
            {
                PCR_Entity.cr_dtmFechaSiguientePago = TranDet.det_dtmFechaInicio.AddMonths(1);
            }
            else
            {
                Solnotra.NorriVo.AppCode.Pagos.DatosPago datos = new Pagos.DatosPago();
                var diasPlan = datos.calcularCantidadDiasPlan(TranDet.det_intIdPlan, TranDet.cdgimnasio);
                PCR_Entity.cr_dtmFechaSiguientePago = TranDet.det_dtmFechaInicio.AddDays(diasPlan);
            }
            Funciones util = new Funciones();
            PCR_Entity.cr_strIdentificacion = TranDet.det_strIdentificacion.Trim();
            PCR_Entity.FK_strTokenUtilizado = Token.tk_TokenId;
            PCR_Entity.cr_PaymentGatewayId = util.getPaymenGatewayCodeByGym(PCR_Entity.cdgimnasio).PaymentGatewayID;
            // The caller receives cr_Id of the entity returned by the Wompi insert.
            return PCR_BL.InsertCobroRecurrente1Wompi(PCR_Entity, tokenAux).cr_Id;

        }

        /// <summary>
        /// Repeats the token lookup and entity construction of the other gateway variants. A
        /// missing token is logged and thrown exactly as there.
        /// </summary>
        private static int insertarCompraRecurrenteMercadoPago(global::NorriVo.Core.DAL.PEL_TransaccionDetalle TranDet, string tokenAux)
        {
            Errores.dLogs Loggy = new Errores.dLogs();
            PEL_TokenBll TokenB = new PEL_TokenBll();
            global::NorriVo.Core.DAL.PEL_Tokens Token = new global::NorriVo.Core.DAL.PEL_Tokens();
            Token = TokenB.GetTokenByIdToken(tokenAux);

            if (Token == null)
            {
                Loggy.EscribirError("No existe el token " + tokenAux + ". No se puede agregar la recurrencia.");
                throw new Exception("No existe el token " + tokenAux + ". No se puede agregar la recurrencia.");
            }

            PEL_CobrosRecurrentesBll PCR_BL = new PEL_CobrosRecurrentesBll();
            global::NorriVo.Core.DAL.PEL_CobrosRecurrentes PCR_Entity = new global::NorriVo.Core.DAL.PEL_CobrosRecurrentes();

            PCR_Entity.cdgimnasio = TranDet.cdgimnasio;
            PCR_Entity.cr_intIdPlan = TranDet.det_intIdPlan;
            PCR_Entity.cr_intIdSucursal = TranDet.det_intIdSucursal;
            PCR_Entity.cr_intReintentos = 0;
            PCR_Entity.cr_bitEstado = false;
            PCR_Entity.cr_dtmFechaUltimoReintento = DateTime.Now;

            PlanesBll plan = new PlanesBll();
            global::NorriVo.Core.DAL.gim_planes plann = new global::NorriVo.Core.DAL.gim_planes();
            plann = plan.GetPlanByIdPlan(TranDet.det_intIdPlan, TranDet.cdgimnasio);

            if (plann == null)
            {
                PCR_Entity.cr_dtmFechaSiguientePago = TranDet.det_dtmFechaInicio.AddMonths(1);
            }
            else
            {
                Solnotra.NorriVo.AppCode.Pagos.DatosPago datos = new Pagos.DatosPago();
                var diasPlan = datos.calcularCantidadDiasPlan(TranDet.det_intIdPlan, TranDet.cdgimnasio);
                PCR_Entity.cr_dtmFechaSiguientePago = TranDet.det_dtmFechaInicio.AddDays(diasPlan);
            }
            Funciones util = new Funciones();
            PCR_Entity.cr_strIdentificacion = TranDet.det_strIdentificacion.Trim();
            PCR_Entity.FK_strTokenUtilizado = Token.tk_TokenId;
            PCR_Entity.cr_PaymentGatewayId = util.getPaymenGatewayCodeByGym(PCR_Entity.cdgimnasio).PaymentGatewayID;
            return 0;
        }

        /// <summary>
        /// Generic recurrence insert with no gateway-specific call. Unlike the Datafast and Wompi
        /// variants, it stores the trimmed tokenAux string as the token key, while still requiring
        /// the token to exist.
        /// </summary>
        private static int insertarCompraRecurrente(global::NorriVo.Core.DAL.PEL_TransaccionDetalle TranDet, string tokenAux)
        {
            Errores.dLogs Loggy = new Errores.dLogs();
            PEL_TokenBll tokenbll = new PEL_TokenBll();
            global::NorriVo.Core.DAL.PEL_Tokens token = new global::NorriVo.Core.DAL.PEL_Tokens();
            token = tokenbll.GetTokenByIdToken(tokenAux);

            if (token == null)
            {
                Loggy.EscribirError("No existe el token " + tokenAux + ". No se puede agregar la recurrencia.");
                throw new Exception("No existe el token " + tokenAux + ". No se puede agregar la recurrencia.");
            }

            PEL_CobrosRecurrentesBll COBRECU = new PEL_CobrosRecurrentesBll();
            global::NorriVo.Core.DAL.PEL_CobrosRecurrentes COBRECUENTI = new global::NorriVo.Core.DAL.PEL_CobrosRecurrentes();

            COBRECUENTI.cdgimnasio = TranDet.cdgimnasio;
            COBRECUENTI.cr_intIdPlan = TranDet.det_intIdPlan;
            COBRECUENTI.cr_intIdSucursal = TranDet.det_intIdSucursal;
            COBRECUENTI.cr_intReintentos = 0;
            COBRECUENTI.cr_bitEstado = false;
            COBRECUENTI.cr_dtmFechaUltimoReintento = DateTime.Now;

            PlanesBll plan = new PlanesBll();
            global::NorriVo.Core.DAL.gim_planes plann = new global::NorriVo.Core.DAL.gim_planes();
            plann = plan.GetPlanByIdPlan(TranDet.det_intIdPlan, TranDet.cdgimnasio);

            // Next-charge date follows the same rule as the other variants: one month, or the
            // plan's day count.
            if (plann == null)
            {
                COBRECUENTI.cr_dtmFechaSiguientePago = TranDet.det_dtmFechaInicio.AddMonths(1);
            }
            else
            {
                Solnotra.NorriVo.AppCode.Pagos.DatosPago datos = new Pagos.DatosPago();
                var diasPlan = datos.calcularCantidadDiasPlan(TranDet.det_intIdPlan, TranDet.cdgimnasio);
                COBRECUENTI.cr_dtmFechaSiguientePago = TranDet.det_dtmFechaInicio.AddDays(diasPlan);
            }
            Funciones util = new Funciones();
            COBRECUENTI.cr_strIdentificacion = TranDet.det_strIdentificacion.Trim();
            COBRECUENTI.FK_strTokenUtilizado = tokenAux.Trim();
            COBRECUENTI.cr_PaymentGatewayId = util.getPaymenGatewayCodeByGym(COBRECUENTI.cdgimnasio).PaymentGatewayID;
            // Only the entity is passed here; the token string is not sent separately.
            return COBRECU.InsertCobroRecurrente1(COBRECUENTI).cr_Id;
        }

        #endregion

        /// <summary>
        /// Checks run top to bottom and the first failing one throws, so the user sees one message
        /// at a time. Reordering changes which error is reported first. dataCommerce only controls
        /// whether a payment method is required.
        /// </summary>
        private static void ValidateDataRegister(eDatosRegistro datos, int cdgimnasio, bool dataCommerce)
        {
            if (dataCommerce)
            {
                if (datos.metodoPago == null)
                {
                    throw new Exception("Seleccione metodo de pago");
                }
            }

            Funciones _Util = new Funciones();

            // The plan check takes the branch too, so a plan valid at another branch of the same
            // gym is rejected.
            if (!ValidateBranch(datos.idBranch, cdgimnasio))
            {
                throw new Exception("La sucursal enviada no es valida.");
            }

            if (!ValidatePlan(datos.idBranch, cdgimnasio, datos.idPlan))
            {
                throw new Exception("El plan enviado no es valido.");
            }

            if (!ValidateTypeIdentificacion(datos.typeIdentifiClient, cdgimnasio))
            {
                throw new Exception("El tipo de identificación enviado no es valido.");
            }

            // Emptiness of the identification is checked before its format, which guarantees
            // ValidateEquiIdentificacion a value with at least one character.
            if (!ValidateNoEmpty(datos.identifiClient))
            {
                throw new Exception("Por favor ingrese identificación del cliente");
            }
            // The literal Mayor marks an adult and skips the guardian check. Any other value must
            // be non-blank after trimming, and acudientId must not be null.
            if (datos.acudientId != "Mayor")
            {
                if (String.IsNullOrEmpty(datos.acudientId.Trim()))
                {
                    throw new Exception("Usted es menor de edad, por favor ingrese la identificación de su acudiente.");
                }
            }
            ValidateEquiIdentificacion(datos.identifiClient, datos.typeIdentifiClient, cdgimnasio);

            if (!ValidateNoEmpty(datos.nameClient))
            {
                throw new Exception("Por favor ingrese el nombre.");
            }
            // Names, surnames and the address all go through the same character check.
            if (!ValidateValidAddres(datos.nameClient))
            {
                throw new Exception("Solo se permiten letras sin caracteres acentuados o especiales en el campo nombres.");
            }
            if (!ValidateNoEmpty(datos.lastName))
            {
                throw new Exception("Por favor ingrese el apellido.");
            }
            if (!ValidateValidAddres(datos.lastName))
            {
                throw new Exception("Solo se permiten letras sin caracteres acentuados o especiales en el campo apellidos.");
            }
            if (!ValidateNoEmpty(datos.addres))
            {
                throw new Exception("Por favor ingrese la dirección.");
            }

            if (!ValidateValidAddres(datos.addres))
            {
                throw new Exception("Solo se permiten letras sin caracteres acentuados o especiales en el campo dirección.");
            }

            if (!ValidateNoEmpty(datos.mail))
            {
                throw new Exception("Por favor ingrese el correo electrónico.");
            }
            // The e-mail check uses the gym code stored in datos and the client identification,
            // not the cdgimnasio parameter.
            if (!ValidateValidEmail(datos.mail, datos.identifiClient, datos.cdgimnasio))
            {
                throw new Exception("Formato de correo electrónico inválido.");
            }

            if (!ValidateNoEmpty(datos.cellPhone))
            {
                throw new Exception("Por favor ingrese el numero de celular.");
            }
            // Cell phone and landline share one digits-only check, and both are mandatory.
            if (!ValidateValidCellPhone(datos.cellPhone))
            {
                throw new Exception("Solo se permiten números sin espacios en el campo celular");
            }
            if (!ValidateNoEmpty(datos.phone))
            {
                throw new Exception("Por favor ingrese el numero de teléfono.");
            }
            if (!ValidateValidCellPhone(datos.phone))
            {
                throw new Exception("Solo se permiten números sin espacios en el campo teléfono.");
            }
            // Birth date goes through three steps in order: presence, then parseable format, then
            // the range check in ValidateValidBirthDate.
            if (!ValidateNoEmpty(datos.birthDate))
            {
                throw new Exception("Por favor ingrese el su fecha de nacimiento.");
            }
            if (!ValidateBirthDate(datos.birthDate))
            {
                throw new Exception("Formato de fecha de nacimiento invalido");
            }
            if (!ValidateValidBirthDate(datos.birthDate))
            {
                throw new Exception("La fecha de nacimiento debe ser mayor a hoy");
            }

            // Gender is only checked for presence, not against a list of values.
            if (!ValidateNoEmpty(datos.genero))
            {
                throw new Exception("Por favor seleccione el género.");
            }

        }

        /// <summary>
        /// The branch is valid exactly when the lookup for this gym and ID returns a record.
        /// </summary>
        private static bool ValidateBranch(int idBranch, int cdgimnasio)
        {
            eListaSucuRest sucursal = getBranchByGymAndId(cdgimnasio, idBranch);

            if (sucursal != null)
            {
                return true;
            }
            return false;
        }

        private static bool ValidatePlan(int idBranch, int cdgimnasio, int idPlan)
        {
            eListaValoresPlan plan = getPlanByGymAndId(cdgimnasio, idPlan, idBranch);
            if (plan != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The field must not be null, since Trim is called before the emptiness test.
        /// Whitespace-only input counts as empty.
        /// </summary>
        private static bool ValidateNoEmpty(string field)
        {
            return !String.IsNullOrEmpty(field.Trim());
        }

        /// <summary>
        /// A type ID is accepted only if it exists for this gym's identification types.
        /// </summary>
        private static bool ValidateTypeIdentificacion(int typeIdentificacion, int cdgimnasio)
        {
            TipoIdentificacionBll typeBLL = new TipoIdentificacionBll();
            global::NorriVo.Core.DAL.gim_tipo_identificacion typeIdentitification = typeBLL.GetTipoId(typeIdentificacion, cdgimnasio);
            if (typeIdentitification != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Maps the gym's identification type to a standard code and applies that code's format
        /// rule. A type with no equivalence, or with a code not listed below, is rejected with the
        /// same message.
        /// </summary>
        private static void ValidateEquiIdentificacion(string identificacion, int typeIdentificacion, int cdgimnasio)
        {

            ConfiguracionBll config = new ConfiguracionBll(cdgimnasio);
            // When bitIdentificacionString is true, a failed CC or CI format check is tolerated
            // and the identification is accepted as typed.
            Boolean bitIdentiString = config.getConfiguration(cdgimnasio).bitIdentificacionString;

            global::NorriVo.Core.DAL.gim_Equivalencias equivalence = getEquivalenciaTypeIdentificacion(typeIdentificacion, cdgimnasio);
            if (equivalence != null)
            {
                switch (equivalence.equi_strEquivalencia.Trim())
                {
                    case "CC":
                        if (!ValidateEquivalenciaCC(identificacion))
                        {

                            if (bitIdentiString == false)
                            {
                                // A value failing the CC rule is still accepted if it starts with
                                // 0 and parses as a 32-bit integer. For example, 0123 parses to
                                // 123 and passes. A value starting with 0 that is too long for
                                // Int32, or contains letters, throws. A value not starting with 0
                                // throws.
                                if (identificacion[0].ToString() == "0")
                                {
                                    try
                                    {
                                        Convert.ToInt32(identificacion);
                                    }
                                    catch (Exception)
                                    {
                                        throw new Exception("Formato incorrecto para el tipo de documento CC");
                                    }
                                }
                                else
                                {
                                    throw new Exception("Formato incorrecto para el tipo de documento CC");
                                }
                            }
                        }
                        break;
                    case "CE":
                        if (!ValidateEquivalenciaCE(identificacion))
                        {
                            throw new Exception("Formato incorrecto para el tipo de documento CE");
                        }
                        break;
                    case "TI":
                        if (!ValidateEquivalenciaTI(identificacion))
                        {
                            throw new Exception("Formato incorrecto para el tipo de documento TI");
                        }
                        break;
                    case "NIT":
                        if (!ValidateEquivalenciaNIT(identificacion))
                        {
                            throw new Exception("Formato incorrecto para el tipo de documento NIT");
                        }
                        break;
                    case "SSN":
                        if (!ValidateEquivalenciaSSN(identificacion))
                        {
                            throw new Exception("Formato incorrecto para el tipo de documento SSN");
                        }
                        break;
                    case "PPN":
                        if (!ValidateEquivalenciaPPN(identificacion))
                        {
                            throw new Exception("Formato incorrecto para el tipo de documento PPN");
                        }
                        break;
                    case "LIC":
                        if (!ValidateEquivalenciaLIC(identificacion))
                        {
                            throw new Exception("Formato incorrecto para el tipo de documento LIC");
                        }
                        break;
                    case "TAX":
                        if (!ValidateEquivalenciaTAX(identificacion))
                        {
                            throw new Exception("Formato incorrecto para el tipo de documento TAX");
                        }
                        break;
                    // CI follows exactly the same rules as CC, including the leading-zero
                    // allowance and the configuration bypass.
                    case "CI":
                        if (!ValidateEquivalenciaCC(identificacion))
                        {

                            if (bitIdentiString == false)
                            {
                                if (identificacion[0].ToString() == "0")
                                {
                                    try
                                    {
                                        Convert.ToInt32(identificacion);
                                    }
                                    catch (Exception)
                                    {
                                        throw new Exception("Formato incorrecto para el tipo de documento CI");
                                    }
                                }
                                else
                                {
                                    throw new Exception("Formato incorrecto para el tipo de documento CI");
                                }
                            }
                        }

                        break;

                    // RUC uses the CC format check but without the leading-zero allowance or the
                    // configuration bypass.
                    case "RUC":
                        if (!ValidateEquivalenciaCC(identificacion))
                        {
                            throw new Exception("Formato incorrecto para el tipo de documento RUC");
                        }
                        break;
                    default:
                        throw new Exception("El tipo de identificacion no tiene equivalencia valida");
                }
            }
            else
            {
                throw new Exception("El tipo de identificacion no tiene equivalencia valida");
            }
        }

        /// <summary>
        /// Returns null when no equivalence exists, which ValidateEquiIdentificacion treats as an
        /// invalid type.
        /// </summary>
        private static global::NorriVo.Core.DAL.gim_Equivalencias getEquivalenciaTypeIdentificacion(int typeIdentificacion, int cdgimnasio)
        {
            EquivalenciasBLL equivalenceBLL = new EquivalenciasBLL();
            global::NorriVo.Core.DAL.gim_Equivalencias equivalence = equivalenceBLL.GetEquivalencia("gim_tipo_identificacion", typeIdentificacion, cdgimnasio, 3, 0);
            return equivalence;
        }

        private static bool ValidateEquivalenciaCC(string equi)
        {
            Funciones Util = new Funciones();
            return Util.ValidarCC(equi);
        }

        private static bool ValidateEquivalenciaCE(string equi)
        {
            Funciones Util = new Funciones();
            return Util.ValidarCE(equi);
        }

        private static bool ValidateEquivalenciaTI(string equi)
        {
            Funciones Util = new Funciones();
            return Util.ValidarTI(equi);
        }

        private static bool ValidateEquivalenciaNIT(string equi)
        {
            Funciones Util = new Funciones();
            return Util.ValidarNIT(equi);
        }

        private static bool ValidateEquivalenciaSSN(string equi)
        {
            Funciones Util = new Funciones();
            return Util.ValidarSSN(equi);
        }

        /// <summary>
        /// PPN, LIC and TAX share one validator, so they accept exactly the same formats.
        /// </summary>
        private static bool ValidateEquivalenciaPPN(string equi)
        {
            Funciones Util = new Funciones();
            return Util.ValidarPPN_LIC_TAX(equi);
        }

        private static bool ValidateEquivalenciaLIC(string equi)
        {
            Funciones Util = new Funciones();
            return Util.ValidarPPN_LIC_TAX(equi);
        }

        private static bool ValidateEquivalenciaTAX(string equi)
        {
            Funciones Util = new Funciones();
            return Util.ValidarPPN_LIC_TAX(equi);
        }

        /// <summary>
        /// Used for names and surnames as well as the address, so all three fields accept the same
        /// character set.
        /// </summary>
        private static bool ValidateValidAddres(string addres)
        {
            Funciones Util = new Funciones();
            return Util.SoloLetrasYNumerosYEspacio(addres);
        }
    }
}
