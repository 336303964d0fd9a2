/*
 * Turns a stored web payment into an invoice, emails the client a link to download their contract,
 * and records approved recurring debit-account payments as new transactions. generateInvoice loads
 * a transaction and its detail by reference and passes them to generarFactura. generarFactura
 * calls insertarFactura, which builds the invoice, sets term-plan flags through GetFirstInvoice,
 * rejects failed states, stores the invoice and flags the transaction as used. After that,
 * generarFactura resolves the client id, reads the latest invoice and contract data, sends the
 * email and logs the send. None of the three invoice methods returns false: each returns true or
 * throws. createTransacctionCollectAPPROVED_BBVA_GrupoFamiliar stores a header and detail pair and
 * returns their shared reference.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Net.Http;
using System.Net.Http.Headers;
using client = MercadoPago.Client;
using config = MercadoPago.Config;
using common = MercadoPago.Common;
using resources = MercadoPago.Resource.Payment;
using paymentClient = MercadoPago.Client.Payment;
using Newtonsoft.Json;
using Solnotra.NorriVo.AppCode;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using NorriVo.Core.DAL;
using NorriVo.Core.BLL;
using NorriVo.Core.Helpers;
using EnvioMail = NorriVo.Core.Helpers.EnvioMail;



namespace Solnotra.NorriVo.Empleado.Informacion
{
    public partial class Empleado_Informacion_DetalleTransacciones : Page
    {
        ObjSession session_Emp = new ObjSession();

        /// <summary>
        /// Loads the transaction header and its detail row by the same reference and gym, then
        /// hands both to generarFactura. Because the chain returns true or throws, callers must
        /// treat an exception as the only failure signal.
        /// </summary>
        private static bool generateInvoice(string referenceCollect, int cdgimnasio)
        {

            PEL_Transaccion tranDetailDbModel = new PEL_Transaccion();

            PEL_TransaccionDetalle transactionDetail = new PEL_TransaccionDetalle();

            PEL_TransaccionesBll transaccionesBll = new PEL_TransaccionesBll(cdgimnasio);

            tranDetailDbModel = transaccionesBll.Get(referenceCollect, cdgimnasio);
            transactionDetail = transaccionesBll.GetTransactionDetalleByReferencia(referenceCollect, cdgimnasio);

            if (generarFactura(tranDetailDbModel, transactionDetail))
            {
                return true;
            }
            else
            {
                throw new Exception("Su pago fue aprobado pero ocurrio un error al generra la factura");
            }


        }

        /// <summary>
        /// The invoice must be stored before anything else runs, because the invoice id used for
        /// the contract lookup, the download link and the email log is read back from the database
        /// afterwards.
        /// </summary>
        private static bool generarFactura(
    global::NorriVo.Core.DAL.PEL_Transaccion Tran,
    global::NorriVo.Core.DAL.PEL_TransaccionDetalle TranDet)
        {

            EnvioMail envio_email = new EnvioMail();

            PasosRegistroBll PasosRBLL = new PasosRegistroBll();

            eDataToDownloadContract infoToDowloadContract = new eDataToDownloadContract();

            PlanesUsuarioBll PlaUsuBLL = new PlanesUsuarioBll(Tran.cdgimnasio);

            DetalleFacturaBll detFacturaBll = new DetalleFacturaBll();


            var client = new gim_clientes();
            var clientBll = new ClientesBll();
            // The client is found by the detail's identification within the transaction's gym, and
            // its mail address is both the invoice's user and the email recipient.
            client = clientBll.GetClienteByIdentificacionYGym(TranDet.det_strIdentificacion, Tran.cdgimnasio);
            var gimnasio = new gim_gimnasio();
            var gymBll = new GimnasioBll();
            gimnasio = gymBll.GetGymById(TranDet.cdgimnasio);

            if (insertarFactura(Tran, TranDet, client.cli_mail))
            {
                // This runs only after insertarFactura succeeds, so the registration step is never
                // recorded for an invoice that was not stored.
                PasosRBLL.InsertarPaso1(client.cli_mail, Tran.cdgimnasio, 6, "~/Cliente/Principal/Principal.aspx?id=" + Tran.cdgimnasio);


                //envio de mail

                //obtener información necesaria para enviar contrato pdf
                string IdCliente = GetIdClient(TranDet.det_strIdentificacion, Tran.cdgimnasio);

                // Reads the invoice id for this payment reference and client after the insert; the
                // same id feeds the contract data lookup, the download link and the email log
                // entry.
                int LastInvoiceId = detFacturaBll.GetLastInvoice(TranDet.FK_strReferencia, Tran.cdgimnasio, IdCliente);

                // These defaults let the email body be built even when no contract data is found
                // or a field is null: empty text for contract and plan type, and "0" for the
                // inscription value.
                string _contract = string.Empty;
                string _planType = string.Empty;
                string _inscriptionValue = "0";


                infoToDowloadContract = PlaUsuBLL.GetDataContract(Tran.cdgimnasio, TranDet.det_intIdSucursal, LastInvoiceId, IdCliente);

                if (infoToDowloadContract != null)
                {
                    if (infoToDowloadContract.contract != null)
                    {
                        _contract = infoToDowloadContract.contract;
                    }

                    if (infoToDowloadContract.planType != null)
                    {
                        _planType = infoToDowloadContract.planType;
                    }

                    // Copies the inscription value as text; for example, a value of 50000 becomes
                    // "50000" in the email body.
                    if (infoToDowloadContract.inscriptionValue.ToString() != "")
                    {
                        _inscriptionValue = infoToDowloadContract.inscriptionValue.ToString();
                    }
                }
                // fin obtener información

                HttpRequest request = HttpContext.Current.Request;

                // Combines scheme, host and port with the virtual application path, so the link
                // points inside the site even when it runs under a sub-path.
                string url = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath;

                // The contract link carries gym, branch, resolved client id and invoice id as
                // query values, matching the data used to fetch the contract above.
                string hyperlink = url + "/Cliente/HistoriaClinica/DownloadContract.aspx?id="
                    + Tran.cdgimnasio + "&branchId=" + TranDet.det_intIdSucursal + "&clientId=" + IdCliente + ""
                    + "&invoiceId=" + LastInvoiceId + "";

                // The anchor markup is built here and passed into the body builder as ready-made
                // HTML.
                string HREF = "<a href=\"" + hyperlink.ToString().Trim() + "\">Contrato PDF</a>";


                // Subject is the gym name followed by " - Pago Exitoso "; the body receives the
                // full name from the three name fields joined by single spaces, and the plan start
                // date formatted as yyyy/MM/dd.
                if (envio_email.Enviar_Correo_Desde_Gimnasio(
                    Tran.cdgimnasio,
                    client.cli_mail,
                    gimnasio.gim_nombre_gimnasio + " - Pago Exitoso ",
                    envio_email.Body_Mail_Web_Successfull_Pay(
                            client.cli_nombres + " "
                            + client.cli_primer_apellido + " "
                            + client.cli_segundo_apellido,
                            client.cli_mail,
                            TranDet.det_strNombreSucursal,
                            TranDet.det_strNombrePlan,
                            TranDet.det_dtmFechaInicio.ToString("yyyy/MM/dd"),
                            _contract,
                            _planType,
                           _inscriptionValue, client.cli_mail, IdCliente, HREF, Tran.cdgimnasio, IdCliente))
                    )
                {
                    // A log entry is written only when the send call reports success, so a failed
                    // email leaves no record here.
                    LogEmailSendingHelper _logEmailSending = new LogEmailSendingHelper();
                    _logEmailSending.InsertLogEmailSending(TranDet.cdgimnasio, TranDet.det_intIdSucursal, LastInvoiceId, client.cli_identifi, "Pago Exitoso Web", TranDet.det_intIdPlan, client.cli_mail);
                }
            }
            else
            {
                throw new Exception("Su pago fue exitoso pero ocurrió un error al guardar su factura, Por favor cierre sesión e inténtelo más tarde.");
            }
            return true;



        }



        /// <summary>
        /// Maps the transaction header and detail into an invoice entity, applies term-plan flags,
        /// rejects failed states and stores the invoice. It returns true on success and throws
        /// otherwise.
        /// </summary>
        private static bool insertarFactura(PEL_Transaccion Tran,
           PEL_TransaccionDetalle TranDet, string Usuario
           )
        {
            PlanesUsuarioBll fac = new PlanesUsuarioBll(Tran.cdgimnasio);
            PEL_TransaccionesBll transaccionesBll = new PEL_TransaccionesBll();
            eFactura DBFac = new eFactura();
            eFactura newInoice = new eFactura();
            DBFac.cdgimnasio = Tran.cdgimnasio;
            DBFac.IdPlan = TranDet.det_intIdPlan;
            DBFac.IdSucursal = TranDet.det_intIdSucursal;
            DBFac.Identificacion = TranDet.det_strIdentificacion;
            DBFac.FormaPago = Tran.tran_strMedioPago;
            DBFac.Valor_SI = TranDet.det_dcmValor_SI;
            DBFac.Valor_CI = TranDet.det_dcmValor_CI;
            DBFac.ValorAdi_SI = TranDet.det_dcmValorAdi_SI;
            DBFac.ValorAdi_CI = TranDet.det_dcmValorAdi_CI;
            DBFac.FechaInicio = TranDet.det_dtmFechaInicio;
            DBFac.ReferenciaPagoWeb = Tran.tran_strReferencia;
            // Overwrites the gym taken from the header, so the gym stored on the invoice is the
            // one on the detail row.
            DBFac.cdgimnasio = TranDet.cdgimnasio;
            // Nullable admin and commission values fall back to zero; for example, a detail with
            // no admin cashing id gives cashingAdminId 0.
            DBFac.cashingAdminId = Convert.ToInt32(TranDet.det_intAdminCashingId.HasValue ? TranDet.det_intAdminCashingId : 0);
            DBFac.cashingAdminCI = Convert.ToDecimal(TranDet.det_dcmValorAdmin_CI.HasValue ? TranDet.det_dcmValorAdmin_CI : 0);
            DBFac.cashingAdminSI = Convert.ToDecimal(TranDet.det_dcmValorAdmin_SI.HasValue ? TranDet.det_dcmValorAdmin_SI : 0);
            DBFac.commissionDAValueCI = Convert.ToDecimal(TranDet.det_dcmCommissionValueDA_CI.HasValue ? TranDet.det_dcmCommissionValueDA_CI : 0);
            DBFac.commissionDAValueSI = Convert.ToDecimal(TranDet.det_dcmCommissionValueDA_SI.HasValue ? TranDet.det_dcmCommissionValueDA_SI : 0);

            if (DBFac != null)
            {
                // Term-plan flags are set on the entity before the state check, and the entity
                // returned by GetFirstInvoice replaces the one being built.
                newInoice = GetFirstInvoice(TranDet, DBFac);
                DBFac = newInoice;
            }


            // Only these three exact, case-sensitive states block invoicing; any other state,
            // including the "APPROVED DC" set by the debit-account method, goes on to insertion.
            if (Tran.tran_strEstado == "FALLIDA" || Tran.tran_strEstado == "RECHAZADA" || Tran.tran_strEstado == "REJECTED")
            {
                throw new Exception("No se pude crear la factura ya que la transaccion se encuentra en el estado: " + Tran.tran_strEstado);
            }

            if (fac.InsertFacturaEntity(DBFac))
            {
                // The transaction is flagged as used only after its invoice is stored, so a failed
                // insert leaves it unflagged.
                Tran.tran_bitUsada = true;
                transaccionesBll.UpdateTransaccion(Tran);
                return true;
            }
            else
            {
                throw new Exception("Su pago fue exitoso pero ocurrió un error al guardar su factura, Por favor cierre sesión e inténtelo más tarde.");
            }

        }

        //Validar permanencia en primer y ultimo pago
        private static eFactura GetFirstInvoice(PEL_TransaccionDetalle TranDet, eFactura fac)
        {
            // Both flags stay false unless the gym configuration applies term plans and the plan
            // has permanence enabled. In that case, no earlier invoices marks this one as first.
            // Otherwise the plan's permanence months minus the invoice count decides: with 12
            // months, 5 invoices gives 7 and no flags, while 12 invoices gives 0 and sets both
            // first and update-previous. If the month count is null it is treated as 0, so any
            // existing invoice sets both flags.
            PlanesUsuarioBll _planUsu = new PlanesUsuarioBll(TranDet.cdgimnasio);
            ConfiguracionBll _confBll = new ConfiguracionBll();
            tblConfiguracion _conf = new tblConfiguracion();
            gim_planes _pla = new gim_planes();
            PlanesBll _plaBll = new PlanesBll();
            bool _firstIvoice = false;
            bool _updatePreviousInvoices = false;
            int _qtyInvoices = 0;
            int _months = 0;
            _conf = _confBll.GetConfiguration(TranDet.cdgimnasio);
            if (_conf != null && _conf.applyTermPlan.HasValue)
            {
                if (Convert.ToBoolean(_conf.applyTermPlan))
                {
                    _pla = _plaBll.GetPlanByIdPlan(TranDet.det_intIdPlan, TranDet.cdgimnasio);
                    if (_pla != null && _pla.pla_bitPermanencia.HasValue)
                    {
                        if (Convert.ToBoolean(_pla.pla_bitPermanencia))
                        {
                            _months = Convert.ToInt32(_pla.pla_intMesesPermanencia.HasValue ? _pla.pla_intMesesPermanencia : 0);
                            // Counts this identification's invoices for the same plan within the
                            // gym; the "Quantity" argument is passed through as it stands.
                            _qtyInvoices = _planUsu.GetQuantityInvoices("Quantity", TranDet.det_strIdentificacion, TranDet.det_intIdPlan, TranDet.cdgimnasio);
                            if (_qtyInvoices <= 0)
                            {
                                _firstIvoice = true;
                            }
                            else {
                                if (_months - _qtyInvoices <= 0)
                                {
                                    _firstIvoice = true;
                                    _updatePreviousInvoices = true;
                                }
                                else {
                                    _firstIvoice = false;
                                }
                            }
                        }
                    }
                }
            }
            // The entity passed in is changed and returned, so the caller's reference and the
            // result are the same object.
            fac.firstInvoice = _firstIvoice;
            fac.updatePreviousInvoices = _updatePreviousInvoices;
            return fac;
        }



        //Se obtiene el id del cliente en la BD
        private static string GetIdClient(string clientId, int gymId)
        {
            // If the helper judges the trimmed value numeric, it is returned as the client id.
            // Otherwise the client is looked up by that identification text and its stored
            // identification is returned. Both a missing client and any exception fall back to the
            // trimmed input.
            try
            {
                FuncionesVarias _func = new FuncionesVarias();
                if (_func.IsNumeric(clientId.Trim()))
                {
                    return clientId.Trim();
                }
                else
                {
                    gim_clientes _dbClient = new gim_clientes();
                    ClientesBll _client = new ClientesBll(gymId);
                    _dbClient = _client.GetClienteByIdentifiString(clientId.Trim(), gymId);
                    if (_dbClient != null)
                    {
                        return _dbClient.cli_identifi.ToString().Trim();
                    }
                    else
                    {
                        return clientId = clientId.Trim();
                    }
                }
            }
            catch (Exception)
            {
                return clientId.Trim();
            }
        }

		#region Pago Grupo Familiar

        /// <summary>
        /// Carries the amounts for a family-group debit payment, each with and without IVA, along
        /// with the reference under which the transaction is stored.
        /// </summary>
        public class eValuePlan_GrupoFamiliarBBVA
        {
            public decimal valuePlanWithoutIva { get; set; }
            public decimal valuePlanWithIva { get; set; }
            public decimal valueAdditionalPaymentWithoutIva { get; set; }
            public decimal valueAdditionalPaymentWithIva { get; set; }
            public decimal valueAdminPaymentWithoutIva { get; set; }
            public decimal valueAdminPaymentWithIva { get; set; }
            public decimal valueCommissionDAWithIVA { get; set; }
            public decimal valueCommissionDAWithoutIVA { get; set; }
            public int debitAccountID_GrupoFamiliar { get; set; }
            public string referenceCollect_GrupoFamiliar { get; set; }

        }

        #endregion

        /// <summary>
        /// Builds an approved debit-account transaction header and its detail row from the given
        /// values and account data, inserts them together and returns the reference. That reference
        /// is the key generateInvoice uses to load both records.
        /// </summary>
        private static string createTransacctionCollectAPPROVED_BBVA_GrupoFamiliar(
            eValuePlan_GrupoFamiliarBBVA values,
            int cdgimnasio,
            eDebitAccount debitAccount,
            eAccountDebitAccount account,
            DateTime dtCollect)
        {
            //Se inicializan las entidades BLL y DAL
            PEL_Transaccion entidadTransaccion = new PEL_Transaccion();
            PEL_TransaccionDetalle entidadTransaccionDetalle = new PEL_TransaccionDetalle();
            PEL_TransaccionesBll transaccionesBLL = new PEL_TransaccionesBll(cdgimnasio);

            //Se agregan los datos correspondientes a la transaccion

            #region Tabla_Transaccion
            entidadTransaccion.tran_strReferencia = values.referenceCollect_GrupoFamiliar;
            Funciones _fn = new Funciones();
            // The numeric column gets the account id when it passes the numeric check and 1
            // otherwise, while the text column below always keeps the original value.
            entidadTransaccion.tran_intTransactionId = _fn.IsNumeric2(account.accountDebitAccountID.ToString()) == true ? Convert.ToInt32(account.accountDebitAccountID) : 1;
            entidadTransaccion.strTransactionId = account.accountDebitAccountID.ToString();
            entidadTransaccion.tran_strAutorizacion_CUS = "";
            entidadTransaccion.tran_strCodigoFranquicia = "";
            entidadTransaccion.tran_strReasonCode = "";
            entidadTransaccion.tran_strReasonText = "La transacción se encuentra aprobada";
            entidadTransaccion.tran_strNombreBanco = "";
            entidadTransaccion.tran_strTipoMoneda = "COP";
            entidadTransaccion.tran_strTokenUtilizado = account.accountDebitAccountID.ToString();
            entidadTransaccion.tran_strMedioPago = "DC"; //Debito Cuenta
            entidadTransaccion.tran_strTipoPago = "RECURRENTE DC";
            // The header date is the current server time, while the plan start date on the detail
            // is derived from the collection date.
            entidadTransaccion.tran_dtmFecha = DateTime.Now;
            entidadTransaccion.tran_strEstado = "APPROVED DC";
            // Unlike web payments, which insertarFactura flags only after invoicing, this
            // transaction is stored already marked as used.
            entidadTransaccion.tran_bitUsada = true;
            entidadTransaccion.tran_modificado = 1;
            entidadTransaccion.cdgimnasio = cdgimnasio;
            entidadTransaccion.bits_replica = "111111111111111111111111111111";
            #endregion

            #region Tabla_TransaccionDealle

            entidadTransaccionDetalle.FK_strReferencia = entidadTransaccion.tran_strReferencia;

            //Logica agregada para identificar la cedula del cliente, porque si es herefrido se guarda la identificacion del referido
            //porque la cedula del cliente viene nula, esto porque se cambio la forma de obtener los codigos de descuento aplicado.
            if (account.ClientID_Autoregistro != null)
            {
                // The self-registration id takes priority only when it is non-null and non-empty;
                // otherwise the account's client id is stored.
                if (account.ClientID_Autoregistro != "")
                {
                    entidadTransaccionDetalle.det_strIdentificacion = account.ClientID_Autoregistro;
                }
                else
                {
                    entidadTransaccionDetalle.det_strIdentificacion = account.clientID;
                }
            }
            else
            {
                entidadTransaccionDetalle.det_strIdentificacion = account.clientID;
            }

            entidadTransaccionDetalle.det_strTipoCompra = "PAGO DC";
            entidadTransaccionDetalle.det_intIdSucursal = debitAccount.branchID;
            entidadTransaccionDetalle.det_strNombreSucursal = debitAccount.branchName;
            entidadTransaccionDetalle.det_intIdPlan = debitAccount.planID;
            entidadTransaccionDetalle.det_strNombrePlan = debitAccount.planName;
            entidadTransaccionDetalle.det_dcmValor_SI = values.valuePlanWithoutIva;
            entidadTransaccionDetalle.det_dcmValor_CI = values.valuePlanWithIva;
            entidadTransaccionDetalle.det_dcmValorAdi_SI = values.valueAdditionalPaymentWithoutIva;
            entidadTransaccionDetalle.det_dcmValorAdi_CI = values.valueAdditionalPaymentWithIva;
            // The start date is computed from the debit account's client id, not from the
            // identification chosen above.
            entidadTransaccionDetalle.det_dtmFechaInicio = calculateInitDate(debitAccount.clientID, dtCollect,cdgimnasio);
            entidadTransaccionDetalle.det_strIdentificacionMemb = "";
            entidadTransaccionDetalle.det_strCorreoMembresia = "";
            entidadTransaccionDetalle.det_modificado = 1;
            entidadTransaccionDetalle.cdgimnasio = cdgimnasio;
            entidadTransaccionDetalle.bits_replica = "111111111111111111111111111111";
            // Left null here; if an invoice is later built from this detail, insertarFactura turns
            // it into 0.
            entidadTransaccionDetalle.det_intAdminCashingId = null;
            entidadTransaccionDetalle.det_dcmValorAdmin_SI = values.valueAdminPaymentWithoutIva;
            entidadTransaccionDetalle.det_dcmValorAdmin_CI = values.valueAdminPaymentWithIva;
            entidadTransaccionDetalle.det_dcmCommissionValueDA_SI = values.valueCommissionDAWithoutIVA;
            entidadTransaccionDetalle.det_dcmCommissionValueDA_CI = values.valueCommissionDAWithIVA;
            //codigos de descuento
            ModComProgramActividadBll _modUdB = new ModComProgramActividadBll(cdgimnasio);
            // Each of the three discount codes is checked separately against its own table.
            var _desActividad = _modUdB.Getgim_ModCom_Det_CodigoPromocion(debitAccount.clientID, debitAccount.strCodigoPromoActividad);
            EmpresasClientesBll _empresas = new EmpresasClientesBll(cdgimnasio);
            gim_empresasclientes _empresa = new gim_empresasclientes();
            _empresa = _empresas.getEmpresaByPromocionalCode(debitAccount.strCodigoPromoConvenio, cdgimnasio);
            gim_Campanas _campana = new gim_Campanas();
            CampanasBLL _campanaBll = new CampanasBLL(cdgimnasio);
            _campana = _campanaBll.consultarCampana(cdgimnasio, debitAccount.strCodigoPromoCampana);
            // A code is copied onto the detail only when its lookup found a record; otherwise that
            // field is left unset.
            if (_desActividad != null)
            {
                entidadTransaccionDetalle.det_strCodigoPromoActividad = debitAccount.strCodigoPromoActividad;
            }
            if (_empresa != null)
            {
                entidadTransaccionDetalle.det_strCodigoConvenio = debitAccount.strCodigoPromoConvenio;
            }
            if (_campana != null)
            {
                entidadTransaccionDetalle.det_strCodigoPromoCampana = debitAccount.strCodigoPromoCampana;
            }

            #endregion

            // Header and detail go in through one call, and the detail is linked to the header by
            // the reference set above.
            transaccionesBLL.InsertTransaction(entidadTransaccion, entidadTransaccionDetalle);

            return entidadTransaccion.tran_strReferencia;

        }


    }
}
