/*
 * Handles the money side of self-registration. It turns a paid transaction and its detail row into
 * an invoice, stores a recurring charge tied to a saved card token, and checks registration form
 * data before payment. insertarFactura copies the detail amounts into an invoice entity, lets
 * GetFirstInvoice flag whether the invoice opens a new permanence cycle, fills in a client's
 * missing location from the branch, rejects non-final transaction states, and marks the
 * transaction used only after the insert succeeds. The recurring-charge builders share one
 * sequence: require the token, fill a pending record, derive the next payment date from the plan,
 * then hand it to the repository. ValidateDataRegister and ValidateDataRegisterMP run checks in a
 * fixed order and throw on the first failure with a user-facing message. The first makes address,
 * email and phone checks depend on per-gym configuration flags, while the second requires them
 * all.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Configuration;
using System.Net.Mail;
using Solnotra.NorriVo.AppCode;
using Solnotra.NorriVo.AppCode.Pagos;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;

namespace Solnotra.NorriVo.Autoregistro
{
    public partial class Autoregistro_Shop : System.Web.UI.Page
    {
        //METODO PARA INSERTAR LA FACTURA
        private static bool insertarFactura(PEL_Transaccion Tran, PEL_TransaccionDetalle TranDet, string Usuario, bool PlanSimultaneo)
        {
            // Returns true only when the invoice insert succeeds. Every failure path throws
            // instead of returning false, so callers must catch exceptions rather than test the
            // result.
            PlanesUsuarioBll PlanesUsuarioBll = new PlanesUsuarioBll();
            PEL_TransaccionesBll PELTransaccionesBll = new PEL_TransaccionesBll();

            eFactura facturaGenerada = new eFactura();
            eFactura fac = new eFactura();

            // Amount fields are carried over from the detail row in matching pairs without any
            // recalculation, so the invoice totals are exactly what the payment detail recorded.
            facturaGenerada.cdgimnasio = Tran.cdgimnasio;
            facturaGenerada.IdPlan = TranDet.det_intIdPlan;
            facturaGenerada.IdSucursal = TranDet.det_intIdSucursal;
            facturaGenerada.Identificacion = TranDet.det_strIdentificacion;
            facturaGenerada.FormaPago = Tran.tran_strMedioPago;
            facturaGenerada.Valor_SI = TranDet.det_dcmValor_SI;
            facturaGenerada.Valor_CI = TranDet.det_dcmValor_CI;
            facturaGenerada.ValorAdi_SI = TranDet.det_dcmValorAdi_SI;
            facturaGenerada.ValorAdi_CI = TranDet.det_dcmValorAdi_CI;
            facturaGenerada.FechaInicio = TranDet.det_dtmFechaInicio;
            facturaGenerada.ReferenciaPagoWeb = Tran.tran_strReferencia;
            // This assignment runs after the one taken from Tran, so the invoice keeps the detail
            // row's gym code whenever the two differ.
            facturaGenerada.cdgimnasio = TranDet.cdgimnasio;
            // The nullable admin cashing fields fall back to zero. For example, a null admin id
            // becomes 0 and null admin amounts become 0m, so the invoice never carries nulls here.
            facturaGenerada.cashingAdminId = Convert.ToInt32(TranDet.det_intAdminCashingId == null ? 0 : TranDet.det_intAdminCashingId);
            facturaGenerada.cashingAdminCI = Convert.ToDecimal(TranDet.det_dcmValorAdmin_CI == null ? 0 : TranDet.det_dcmValorAdmin_CI);
            facturaGenerada.cashingAdminSI = Convert.ToDecimal(TranDet.det_dcmValorAdmin_SI == null ? 0 : TranDet.det_dcmValorAdmin_SI);

            if (facturaGenerada != null)
            {
                // GetFirstInvoice writes firstInvoice and updatePreviousInvoices onto the object
                // it receives and returns that same object, so the reassignment keeps every field
                // set above.
                fac = GetFirstInvoice(TranDet, facturaGenerada);
                facturaGenerada = fac;
            }

            //Validar Factura Electronica
            EmpresasBll _enterpriseController = new EmpresasBll();
            gim_sucursales branch = new gim_sucursales();
            // The branch supplies the company NIT used for the enterprise lookup below, and that
            // lookup decides electronic invoicing. A branch must exist for this branch id and gym,
            // because its NIT is read without a null check.
            branch = _enterpriseController.GetNitByIdSucursal(TranDet.det_intIdSucursal, Tran.cdgimnasio);
            eEnterprise enterpriseEntity = new eEnterprise();

            enterpriseEntity = _enterpriseController.geteEnterprisewithoutscript(branch.suc_strfkGimnasioNit, Tran.cdgimnasio);

            ClientesBll _clientes = new ClientesBll(Tran.cdgimnasio);
            gim_clientes clienteDb = new gim_clientes();
            // A client found by identification has its country, department and city filled from
            // the branch only when the city is null or 0. A client that already has a city is left
            // untouched, and the update is saved immediately.
            clienteDb = _clientes.GetClienteByIdentificacion(TranDet.det_strIdentificacion, Tran.cdgimnasio);
            if (clienteDb != null)
            {
                if (branch != null && (clienteDb.cli_intCiudad == null || clienteDb.cli_intCiudad == 0))
                {
                    clienteDb.cli_intPais = branch.suc_Pais;
                    clienteDb.cli_intDepartamento = branch.suc_Departamento;
                    clienteDb.cli_intCiudad = branch.suc_Ciudad;

                    _clientes.UpdateCliente(clienteDb);
                }
            }

            // Electronic invoicing is switched on whenever the enterprise has any technological
            // supplier id, whatever its value.
            facturaGenerada.isElectronicInvoicing = enterpriseEntity.technologicalSupplierID == null ? false : true;
            facturaGenerada.PlanSimultaneo = PlanSimultaneo;

            // The state check comes after the lookups and the client location update. A failed,
            // rejected or pending transaction therefore still gets its client location saved
            // before this exception stops invoice creation.
            if (Tran.tran_strEstado == "FALLIDA" || Tran.tran_strEstado == "RECHAZADA" || Tran.tran_strEstado == "REJECTED" || Tran.tran_strEstado == "PENDIENTE")
            {
                throw new Exception("No se pude crear la factura ya que la transaccion se encuentra en el estado: " + Tran.tran_strEstado);
            }

            // tran_bitUsada is set and persisted only after the repository reports the invoice as
            // stored. When the insert returns false, the transaction stays unmarked and the user
            // is told the payment went through but the invoice did not.
            if (PlanesUsuarioBll.InsertFacturaEntity(facturaGenerada))
            {
                Tran.tran_bitUsada = true;
                PELTransaccionesBll.UpdateTransaccion(Tran);
                return true;
            }
            else
            {
                throw new Exception("Su pago fue exitoso pero ocurrió un error al guardar su factura, Por favor cierre sesión e inténtelo más tarde.");
            }

        }

        /// <summary>
        /// Decides where the invoice falls in the plan's permanence cycle. Both flags stay false
        /// unless the gym configuration turns on applyTermPlan and the plan has pla_bitPermanencia.
        /// For a 12-month plan: 0 prior invoices gives firstInvoice true; 5 gives 12-5=7&gt;0, so
        /// firstInvoice false; 12 gives 0, so both firstInvoice and updatePreviousInvoices are
        /// true, which starts a new cycle.
        /// </summary>
        private static eFactura GetFirstInvoice(PEL_TransaccionDetalle TranDet, eFactura fac)
        {
            PlanesUsuarioBll _planUsuarioBll = new PlanesUsuarioBll();
            ConfiguracionBll configurationBll = new ConfiguracionBll(TranDet.cdgimnasio);
            tblConfiguracion Configuration = new tblConfiguracion();
            gim_planes _planEntity = new gim_planes();
            PlanesBll _planBll = new PlanesBll();
            bool firstInvoice = false;
            bool updatePreviousInvoices = false;
            int cantidadFacturas = 0;
            int mesesPermanencia = 0;

            Configuration = configurationBll.GetConfiguration(TranDet.cdgimnasio);
            // A null configuration or a null applyTermPlan skips the whole permanence branch,
            // leaving both flags false.
            if (Configuration != null && Configuration.applyTermPlan != null)
            {
                if (Convert.ToBoolean(Configuration.applyTermPlan))
                {
                    _planEntity = _planBll.GetPlanByIdPlan(TranDet.det_intIdPlan, TranDet.cdgimnasio);
                    if (_planEntity != null && _planEntity.pla_bitPermanencia != null)
                    {
                        if (Convert.ToBoolean(_planEntity.pla_bitPermanencia))
                        {
                            // A null month count becomes 0. Then any existing invoice makes 0 -
                            // count ≤ 0, so every invoice after the first starts a new cycle and
                            // asks for previous invoices to be updated.
                            mesesPermanencia = Convert.ToInt32(_planEntity.pla_intMesesPermanencia == null ? 0 : _planEntity.pla_intMesesPermanencia);
                            // Invoices are counted per client identification, plan and gym, so
                            // buying a different plan starts its own count.
                            cantidadFacturas = _planUsuarioBll.GetQuantityInvoices("Quantity", TranDet.det_strIdentificacion, TranDet.det_intIdPlan, TranDet.cdgimnasio);
                            if (!(cantidadFacturas > 0))
                            {
                                firstInvoice = true;
                            }
                            else
                            {
                                if (!(mesesPermanencia - cantidadFacturas > 0))
                                {
                                    firstInvoice = true;
                                    updatePreviousInvoices = true;
                                }
                                else
                                {
                                    firstInvoice = false;
                                }
                            }
                        }
                    }
                }
            }

            fac.firstInvoice = firstInvoice;
            fac.updatePreviousInvoices = updatePreviousInvoices;

            return fac;
        }

        /// <summary>
        /// Builds a pending recurring-charge record for the given token and returns the cr_Id
        /// produced by this builder's own repository insert. It throws, after logging, when the
        /// token is unknown, before anything is written.
        /// </summary>
        private static int insertarCompraRecurrenteDatafast(PEL_TransaccionDetalle TranDet, string tokenAux)
        {
            Errores.dLogs errorLog = new Errores.dLogs();
            PEL_TokenBll _tokenBll = new PEL_TokenBll();
            PEL_Tokens _tokenDb = new PEL_Tokens();
            // The token must already be stored. Its record supplies the foreign key below, so a
            // missing token stops the recurrence outright instead of saving a charge with no card
            // behind it.
            _tokenDb = _tokenBll.GetTokenByIdToken(tokenAux);
            if (_tokenDb == null)
            {
                errorLog.EscribirError("No existe el token " + tokenAux + ". No se puede agregar la recurrencia.");
                throw new Exception("No existe el token " + tokenAux + ". No se puede agregar la recurrencia.");
            }

            PEL_CobrosRecurrentesBll _cRecurrenteBll = new PEL_CobrosRecurrentesBll();
            PEL_CobrosRecurrentes _cRecurrenteDb = new PEL_CobrosRecurrentes();

            _cRecurrenteDb.cdgimnasio = TranDet.cdgimnasio;
            _cRecurrenteDb.cr_intIdPlan = TranDet.det_intIdPlan;
            _cRecurrenteDb.cr_intIdSucursal = TranDet.det_intIdSucursal;
            // New recurrences start with zero retries, cr_bitEstado false and the last-retry time
            // set to now.
            _cRecurrenteDb.cr_intReintentos = 0;
            _cRecurrenteDb.cr_bitEstado = false;
            _cRecurrenteDb.cr_dtmFechaUltimoReintento = DateTime.Now;

            PlanesBll _planBll = new PlanesBll();
            gim_planes _planDb = new gim_planes();
            _planDb = _planBll.GetPlanByIdPlan(TranDet.det_intIdPlan, TranDet.cdgimnasio);
            // Without a plan record, the next payment is one calendar month after the start date.
            // For example, Mar 15 becomes Apr 15, and Jan 31 becomes the last day of February.
            // With a plan, the start date moves forward by the plan's day count; for example, 30
            // days from Mar 1 gives Mar 31.
            if (_planDb == null)
            {
                _cRecurrenteDb.cr_dtmFechaSiguientePago = TranDet.det_dtmFechaInicio.AddMonths(1);
            }
            else
            {
                DatosPago _datosPago = new DatosPago();
                int cantidadDias = _datosPago.calcularCantidadDiasPlan(TranDet.det_intIdPlan, TranDet.cdgimnasio);
                _cRecurrenteDb.cr_dtmFechaSiguientePago = TranDet.det_dtmFechaInicio.AddDays(cantidadDias);
            }
            Funciones _funciones = new Funciones();
            // The detail identification is trimmed, so it must not be null. Trimming keeps stray
            // spaces from producing a different key for the same client.
            _cRecurrenteDb.cr_strIdentificacion = TranDet.det_strIdentificacion.Trim();
            // The foreign key comes from the stored token record, not from the tokenAux string the
            // caller passed in.
            _cRecurrenteDb.FK_strTokenUtilizado = _tokenDb.tk_TokenId;
            // The gateway id comes from the gym's configured gateway, so that lookup must find one
            // for the gym.
            _cRecurrenteDb.cr_PaymentGatewayId = _funciones.getPaymenGatewayCodeByGym(_cRecurrenteDb.cdgimnasio).PaymentGatewayID;
            return _cRecurrenteBll.InsertCobroRecurrente1Datafast(_cRecurrenteDb, tokenAux).cr_Id;
        }

        /// <summary>
        /// Follows the same steps as the builder above: token check, pending fields, next-date
        /// rule, gateway id. Only the final repository call differs, so any change to the date or
        /// token logic has to be repeated in every builder here.
        /// </summary>
        private static int insertarCompraRecurrenteWompi(PEL_TransaccionDetalle TranDet, string tokenAux)
        {
            Errores.dLogs errorLog = new Errores.dLogs();
            PEL_TokenBll _tokenBll = new PEL_TokenBll();
            PEL_Tokens _tokenDb = new PEL_Tokens();
            _tokenDb = _tokenBll.GetTokenByIdToken(tokenAux);
            if (_tokenDb == null)
            {
                errorLog.EscribirError("No existe el token " + tokenAux + ". No se puede agregar la recurrencia.");
                throw new Exception("No existe el token " + tokenAux + ". No se puede agregar la recurrencia.");
            }

            PEL_CobrosRecurrentesBll _cRecurrenteBll = new PEL_CobrosRecurrentesBll();
            PEL_CobrosRecurrentes _cRecurrenteDb = new PEL_CobrosRecurrentes();

            _cRecurrenteDb.cdgimnasio = TranDet.cdgimnasio;
            _cRecurrenteDb.cr_intIdPlan = TranDet.det_intIdPlan;
            _cRecurrenteDb.cr_intIdSucursal = TranDet.det_intIdSucursal;
            _cRecurrenteDb.cr_intReintentos = 0;
            _cRecurrenteDb.cr_bitEstado = false;
            _cRecurrenteDb.cr_dtmFechaUltimoReintento = DateTime.Now;

            PlanesBll _planBll = new PlanesBll();
            gim_planes _planDb = new gim_planes();
            _planDb = _planBll.GetPlanByIdPlan(TranDet.det_intIdPlan, TranDet.cdgimnasio);
            if (_planDb == null)
            {
                _cRecurrenteDb.cr_dtmFechaSiguientePago = TranDet.det_dtmFechaInicio.AddMonths(1);
            }
            else
            {
                DatosPago _datosPago = new DatosPago();
                int cantidadDias = _datosPago.calcularCantidadDiasPlan(TranDet.det_intIdPlan, TranDet.cdgimnasio);
                _cRecurrenteDb.cr_dtmFechaSiguientePago = TranDet.det_dtmFechaInicio.AddDays(cantidadDias);
            }
            Funciones _funciones = new Funciones();
            _cRecurrenteDb.cr_strIdentificacion = TranDet.det_strIdentificacion.Trim();
            _cRecurrenteDb.FK_strTokenUtilizado = _tokenDb.tk_TokenId;
            _cRecurrenteDb.cr_PaymentGatewayId = _funciones.getPaymenGatewayCodeByGym(_cRecurrenteDb.cdgimnasio).PaymentGatewayID;
            return _cRecurrenteBll.InsertCobroRecurrente1Wompi(_cRecurrenteDb, tokenAux).cr_Id;
        }

        private static int insertarCompraRecurrenteMercadoPago(PEL_TransaccionDetalle TranDet, string tokenAux)
        {
            Errores.dLogs errorLog = new Errores.dLogs();
            PEL_TokenBll _tokenBll = new PEL_TokenBll();
            PEL_Tokens _tokenDb = new PEL_Tokens();

            // An unknown token is logged and rethrown with the same message as in the other
            // builders.
            _tokenDb = _tokenBll.GetTokenByIdToken(tokenAux);
            if (_tokenDb == null)
            {
                errorLog.EscribirError("No existe el token " + tokenAux + ". No se puede agregar la recurrencia.");
                throw new Exception("No existe el token " + tokenAux + ". No se puede agregar la recurrencia.");
            }

            PEL_CobrosRecurrentesBll _cRecurrenteBll = new PEL_CobrosRecurrentesBll();
            PEL_CobrosRecurrentes _cRecurrenteDb = new PEL_CobrosRecurrentes();

            _cRecurrenteDb.cdgimnasio = TranDet.cdgimnasio;
            _cRecurrenteDb.cr_intIdPlan = TranDet.det_intIdPlan;
            _cRecurrenteDb.cr_intIdSucursal = TranDet.det_intIdSucursal;
            _cRecurrenteDb.cr_intReintentos = 0;
            _cRecurrenteDb.cr_bitEstado = false;
            _cRecurrenteDb.cr_dtmFechaUltimoReintento = DateTime.Now;

            PlanesBll _planBll = new PlanesBll();
            gim_planes _planDb = new gim_planes();
            _planDb = _planBll.GetPlanByIdPlan(TranDet.det_intIdPlan, TranDet.cdgimnasio);
            if (_planDb == null)
            {
                _cRecurrenteDb.cr_dtmFechaSiguientePago = TranDet.det_dtmFechaInicio.AddMonths(1);
            }
            else
            {
                DatosPago _datosPago = new DatosPago();
                int cantidadDias = _datosPago.calcularCantidadDiasPlan(TranDet.det_intIdPlan, TranDet.cdgimnasio);
                _cRecurrenteDb.cr_dtmFechaSiguientePago = TranDet.det_dtmFechaInicio.AddDays(cantidadDias);
            }
            Funciones _funciones = new Funciones();
            _cRecurrenteDb.cr_strIdentificacion = TranDet.det_strIdentificacion.Trim();
            _cRecurrenteDb.FK_strTokenUtilizado = _tokenDb.tk_TokenId;
            _cRecurrenteDb.cr_PaymentGatewayId = _funciones.getPaymenGatewayCodeByGym(_cRecurrenteDb.cdgimnasio).PaymentGatewayID;
            return 0;
        }

        /// <summary>
        /// Same record-building steps as the other builders, but the token foreign key is the
        /// trimmed incoming string and the insert call takes no separate token argument.
        /// </summary>
        private static int insertarCompraRecurrente(PEL_TransaccionDetalle TranDet, string tokenAux)
        {
            Errores.dLogs errorLog = new Errores.dLogs();
            PEL_TokenBll _tokenBll = new PEL_TokenBll();
            PEL_Tokens _tokenDb = new PEL_Tokens();

            _tokenDb = _tokenBll.GetTokenByIdToken(tokenAux);
            if (_tokenDb == null)
            {
                errorLog.EscribirError("No existe el token " + tokenAux + ". No se puede agregar la recurrencia.");
                throw new Exception("No existe el token " + tokenAux + ". No se puede agregar la recurrencia.");
            }

            PEL_CobrosRecurrentesBll _cRecurrenteBll = new PEL_CobrosRecurrentesBll();
            PEL_CobrosRecurrentes _cRecurrenteDb = new PEL_CobrosRecurrentes();

            _cRecurrenteDb.cdgimnasio = TranDet.cdgimnasio;
            _cRecurrenteDb.cr_intIdPlan = TranDet.det_intIdPlan;
            _cRecurrenteDb.cr_intIdSucursal = TranDet.det_intIdSucursal;
            _cRecurrenteDb.cr_intReintentos = 0;
            _cRecurrenteDb.cr_bitEstado = false;
            _cRecurrenteDb.cr_dtmFechaUltimoReintento = DateTime.Now;

            PlanesBll _planBll = new PlanesBll();
            gim_planes _planDb = new gim_planes();
            _planDb = _planBll.GetPlanByIdPlan(TranDet.det_intIdPlan, TranDet.cdgimnasio);
            if (_planDb == null)
            {
                _cRecurrenteDb.cr_dtmFechaSiguientePago = TranDet.det_dtmFechaInicio.AddMonths(1);
            }
            else
            {
                DatosPago _datosPago = new DatosPago();
                int cantidadDias = _datosPago.calcularCantidadDiasPlan(TranDet.det_intIdPlan, TranDet.cdgimnasio);
                _cRecurrenteDb.cr_dtmFechaSiguientePago = TranDet.det_dtmFechaInicio.AddDays(cantidadDias);
            }
            Funciones _funciones = new Funciones();
            _cRecurrenteDb.cr_strIdentificacion = TranDet.det_strIdentificacion.Trim();
            // The lookup above used tokenAux untrimmed, while the stored key is trimmed.
            // Surrounding spaces can therefore pass the lookup yet be dropped in the saved record.
            _cRecurrenteDb.FK_strTokenUtilizado = tokenAux.Trim();
            _cRecurrenteDb.cr_PaymentGatewayId = _funciones.getPaymenGatewayCodeByGym(_cRecurrenteDb.cdgimnasio).PaymentGatewayID;
            return _cRecurrenteBll.InsertCobroRecurrente1(_cRecurrenteDb).cr_Id;
        }

        /// <summary>
        /// Runs the checks in a fixed order and throws on the first failure, so the user sees one
        /// message at a time. Branch, plan and type checks use the cdgimnasio argument, while
        /// configuration and email checks use datos.cdgimnasio.
        /// </summary>
        private static void ValidateDataRegister(eDatosRegistro datos, int cdgimnasio, bool dataCommerce)
        {
            // The payment method is required only when dataCommerce is true; otherwise a null
            // metodoPago passes.
            if (dataCommerce)
            {
                if (datos.metodoPago == null)
                {
                    throw new Exception("Seleccione metodo de pago");
                }
            }

            Funciones _funciones = new Funciones();

            ConfiguracionBll configurationBll = new ConfiguracionBll(datos.cdgimnasio);
            tblConfiguracion Configuration = new tblConfiguracion();
            // This configuration controls whether the address, email, cell and phone checks run
            // further down, so it must be found for the gym.
            Configuration = configurationBll.GetConfiguration(datos.cdgimnasio);

            // The branch is checked before the plan because the plan is looked up inside that
            // branch's list.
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

            if (!ValidateNoEmpty(datos.identifiClient))
            {
                throw new Exception("Por favor ingrese identificación del cliente");
            }

            // "Mayor" marks an adult. Any other value is treated as a guardian id and must not be
            // blank; for example, "  " trims to empty and throws.
            if (datos.acudientId != "Mayor")
            {
                if (String.IsNullOrEmpty(datos.acudientId.Trim()))
                {
                    throw new Exception("Usted es menor de edad, por favor ingrese la identificación de su acudiente.");
                }
            }

            // Throws its own message when the identification does not match its document type, so
            // there is no return value to test.
            ValidateEquiIdentificacion(datos.identifiClient, datos.typeIdentifiClient, cdgimnasio);

            if (!ValidateNoEmpty(datos.nameClient))
            {
                throw new Exception("Por favor ingrese el nombre.");
            }

            // Names pass through the same character check as the address field.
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

            // When the address flag is off, the address is not checked at all. Unlike the MP
            // variant, an empty address is never rejected here.
            if (Convert.ToBoolean(Configuration.bitDireccionOBG))
            {
                if (!ValidateValidAddres(datos.addres))
                {
                    throw new Exception("Solo se permiten letras sin caracteres acentuados o especiales en el campo dirección.");
                }
            }

            if (Convert.ToBoolean(Configuration.bitEmailOBG))
            {
                // The email check receives the client identification and gym as well as the
                // address.
                if (!ValidateValidEmail(datos.mail, datos.identifiClient, datos.cdgimnasio))
                {
                    throw new Exception("Formato de correo electrónico inválido.");
                }
            }

            if (Convert.ToBoolean(Configuration.bitCelularOBG))
            {
                if (!ValidateValidCellPhone(datos.cellPhone))
                {
                    throw new Exception("Solo se permiten números sin espacios en el campo celular");
                }
            }

            // The landline number uses the same digits-only validator as the cell number.
            if (Convert.ToBoolean(Configuration.bitTelefonoOBG))
            {
                if (!ValidateValidCellPhone(datos.phone))
                {
                    throw new Exception("Solo se permiten números sin espacios en el campo teléfono.");
                }
            }

            // Birth date is checked in three steps: present, then well-formed, then within range.
            // Each step runs only if the one before it passed.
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

            if (!ValidateNoEmpty(datos.genero))
            {
                throw new Exception("Por favor ingrese el su fecha de nacimiento.");
            }
        }

        /// <summary>
        /// Same order as ValidateDataRegister, but address, email, cell and phone are always
        /// required, each with an empty check and a format check. No configuration is read, and the
        /// identification-to-document-type check is not run.
        /// </summary>
        private static void ValidateDataRegisterMP(eDatosRegistro datos, int cdgimnasio, bool dataCommerce)
        {
            if (dataCommerce)
            {
                if (datos.metodoPago == null)
                {
                    throw new Exception("Seleccione metodo de pago");
                }
            }

            Funciones _funciones = new Funciones();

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

            if (!ValidateNoEmpty(datos.identifiClient))
            {
                throw new Exception("Por favor ingrese identificación del cliente");
            }

            if (datos.acudientId != "Mayor")
            {
                if (String.IsNullOrEmpty(datos.acudientId.Trim()))
                {
                    throw new Exception("Usted es menor de edad, por favor ingrese la identificación de su acudiente.");
                }
            }

            if (!ValidateNoEmpty(datos.nameClient))
            {
                throw new Exception("Por favor ingrese el nombre.");
            }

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

            // This check is unconditional here, whereas the other variant leaves it to the gym's
            // address flag.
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

            if (!ValidateValidEmail(datos.mail, datos.identifiClient, datos.cdgimnasio))
            {
                throw new Exception("Formato de correo electrónico inválido.");
            }

            if (!ValidateNoEmpty(datos.cellPhone))
            {
                throw new Exception("Por favor ingrese el numero de celular.");
            }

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

            if (!ValidateNoEmpty(datos.genero))
            {
                throw new Exception("Por favor ingrese el su fecha de nacimiento.");
            }

        }

        /// <summary>
        /// A branch is valid when getBranchByGymAndId finds it for this gym.
        /// </summary>
        private static bool ValidateBranch(int idBranch, int cdgimnasio)
        {
            eListaSucuRest branch = getBranchByGymAndId(cdgimnasio, idBranch);
            if (branch != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// The plan must appear in the list for this gym and branch. Note the argument order: gym,
        /// plan, branch.
        /// </summary>
        private static bool ValidatePlan(int idBranch, int cdgimnasio, int idPlan)
        {
            eListaValoresPlan plan = getPlanByGymAndId(cdgimnasio, idPlan, idBranch);
            if (plan != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Whitespace-only input counts as empty. The field must not be null, because Trim is
        /// called on it directly.
        /// </summary>
        private static bool ValidateNoEmpty(string field)
        {
            return !String.IsNullOrEmpty(field.Trim());
        }

        /// <summary>
        /// A type is valid when the gym has an identification type with this id.
        /// </summary>
        private static bool ValidateTypeIdentificacion(int typeIdentificacion, int cdgimnasio)
        {
            TipoIdentificacionBll _TipoIdentificacionBll = new TipoIdentificacionBll();
            gim_tipo_identificacion TipoIde = _TipoIdentificacionBll.GetTipoId(typeIdentificacion, cdgimnasio);
            if (TipoIde != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Maps the identification type to a document code and applies that code's format rule. A
        /// missing equivalence or an unrecognised code throws the same message.
        /// </summary>
        private static void ValidateEquiIdentificacion(string identificacion, int typeIdentificacion, int cdgimnasio)
        {
            ConfiguracionBll _configuracion = new ConfiguracionBll(cdgimnasio);
            // When bitIdentificacionString is true, the CC and CI format rules are bypassed; other
            // codes are unaffected.
            bool bitIdentificacionString = _configuracion.getConfiguration(cdgimnasio).bitIdentificacionString;
            gim_Equivalencias _equivalencia = getEquivalenciaTypeIdentificacion(typeIdentificacion, cdgimnasio);
            if (_equivalencia != null)
            {
                // The code is trimmed, so padded stored values still match the cases.
                switch (_equivalencia.equi_strEquivalencia.Trim())
                {
                    case "CC":
                        // A CC passes when ValidateEquivalenciaCC accepts it or the string flag is
                        // set. Otherwise it survives only if it starts with '0' and the whole
                        // string parses as Int32: "0123456" passes, "0AB12" throws, "123A" throws,
                        // and "012345678901" overflows Int32 and throws. identificacion[0] relies
                        // on the earlier non-empty check.
                        if (!ValidateEquivalenciaCC(identificacion) && bitIdentificacionString == false)
                        {
                            if (Convert.ToString(identificacion[0]) == "0")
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
                    case "CI":
                        // CI follows exactly the same rule as CC, including the configuration
                        // bypass and the leading-zero fallback.
                        if (!ValidateEquivalenciaCC(identificacion) && bitIdentificacionString == false)
                        {
                            if (Convert.ToString(identificacion[0]) == "0")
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
                        break;
                    case "RUC":
                        // RUC reuses the CC validator but has no configuration bypass and no
                        // leading-zero fallback.
                        if (!ValidateEquivalenciaCC(identificacion))
                        {
                            throw new Exception("Formato incorrecto para el tipo de documento RUC");
                        }
                        break;
                    // Any code not listed here is rejected with the same message as a missing
                    // equivalence.
                    default:
                        throw new Exception("El tipo de identificacion no tiene equivalencia valida");
                }
            }
            else
            {
                throw new Exception("El tipo de identificacion no tiene equivalencia valida");
            }
        }

        private static gim_Equivalencias getEquivalenciaTypeIdentificacion(int typeIdentificacion, int cdgimnasio)
        {
            EquivalenciasBLL _equivalenciaBll = new EquivalenciasBLL();
            gim_Equivalencias _equivalenciaDb = new gim_Equivalencias();
            // The table name and numeric arguments are passed as given. The result is returned
            // unchanged, and the caller treats null as no equivalence.
            _equivalenciaDb = _equivalenciaBll.GetEquivalencia("gim_tipo_identificacion", typeIdentificacion, cdgimnasio, 3, 0);

            return _equivalenciaDb;
        }

    }
}
