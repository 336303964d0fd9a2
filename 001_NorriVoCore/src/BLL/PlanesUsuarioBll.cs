using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace NorriVo.Core.BLL
{
    public class PlanesUsuarioBll
    {
        #region constructores
        private int _cdgimnasio = 0;

        public PlanesUsuarioBll(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }

        public PlanesUsuarioBll()
        {
            _cdgimnasio = 0;
        }
        #endregion

        #region metodos

        /// <summary>
        /// The current plan is the one expiring soonest among those not yet expired, compared
        /// against the current time and not the date. Annulled invoices, plan 999 and invoices
        /// bought and expiring the same day are left out. Returns null if the client has nothing
        /// active.
        /// </summary>
        public gim_planes_usuario GetPlanActualDelCliente(string Identificacion, int cdgimnasio)
        {
            using (AbstractEntityDataContext context = this.instanciaOBJCn())
            {
                gim_planes_usuario planUsuario = context.gim_planes_usuario
                    .Where(pu => pu.plusu_identifi_cliente.Trim() == Identificacion.Trim()
                        && pu.cdgimnasio == cdgimnasio
                        && pu.plusu_est_anulada != true
                        && pu.plusu_codigo_plan != 999
                        && Convert.ToDateTime(pu.plusu_fecha_compra).Date != Convert.ToDateTime(pu.plusu_fecha_vcto).Date
                        && pu.plusu_fecha_vcto >= DateTime.Now)
                    .OrderBy(pu => pu.plusu_fecha_vcto).FirstOrDefault();

                return planUsuario;
            }
        }

        /// <summary>
        /// Same selection as GetPlanActualDelCliente, projected into eInvoiceOrCourtesy with
        /// receipt type "F" (invoice). The start and expiry dates are cast directly, so the row
        /// needs both.
        /// </summary>
        public eInvoiceOrCourtesy GetPlanActualDelClienteEntity(string Identificacion, int cdgimnasio)
        {
            using (AbstractEntityDataContext context = this.instanciaOBJCn())
            {
                eInvoiceOrCourtesy planUsuario = context.gim_planes_usuario
                    .Where(pu => pu.plusu_identifi_cliente.Trim() == Identificacion.Trim()
                        && pu.cdgimnasio == cdgimnasio
                        && pu.plusu_est_anulada != true
                        && pu.plusu_codigo_plan != 999
                        && Convert.ToDateTime(pu.plusu_fecha_compra).Date != Convert.ToDateTime(pu.plusu_fecha_vcto).Date
                        && pu.plusu_fecha_vcto >= DateTime.Now)
                    .OrderBy(pu => pu.plusu_fecha_vcto).Select(pu => new eInvoiceOrCourtesy
                    {
                        invoiceId = pu.cdplusu,
                        numeroFact = pu.plusu_numero_fact,
                        planCode = pu.plusu_codigo_plan,
                        datetimeInitialDate = (DateTime)pu.plusu_fecha_inicio,
                        datetimeFinalDate = (DateTime)pu.plusu_fecha_vcto,
                        dianCode = pu.plusu_fkdia_codigo,
                        resolution = "",
                        receiptType = "F"
                    }).FirstOrDefault();

                return planUsuario;
            }
        }

        /// <summary>
        /// Latest non-annulled plan by expiry that has not been marked avisado. There is no date
        /// filter, so an expired plan can be returned.
        /// </summary>
        public gim_planes_usuario GetUltimoPlanDelCliente(string Identificacion, int cdgimnasio)
        {
            using (AbstractEntityDataContext context = this.instanciaOBJCn())
            {
                gim_planes_usuario planUsuario = context.gim_planes_usuario
                    .Where(pu => pu.plusu_identifi_cliente.Trim() == Identificacion.Trim()
                        && pu.cdgimnasio == cdgimnasio
                        && pu.plusu_est_anulada != true
                        && pu.plusu_codigo_plan != 999
                        && pu.plusu_avisado != true)
                    .OrderByDescending(pu => pu.plusu_fecha_vcto).FirstOrDefault();

                return planUsuario;
            }
        }

        public gim_planes_usuario GetPlanUsuarioByCdplusu(int cdplusu)
        {
            using (AbstractEntityDataContext context = this.instanciaOBJCn())
            {
                gim_planes_usuario plusu = context.gim_planes_usuario.FirstOrDefault(p => p.cdplusu == cdplusu);
                return plusu;
            }
        }

        /// <summary>
        /// Active plans that still have tickets left: expiry compared against the current time and
        /// a total ticket count above 0. Soonest expiry first.
        /// </summary>
        public List<gim_planes_usuario> GetListaPlanesUsuariosVigentes(string identificacion, int cdgimnasio)
        {
            using (AbstractEntityDataContext context = this.instanciaOBJCn())
            {
                List<gim_planes_usuario> plus = context.gim_planes_usuario
                    .Where(pu => pu.plusu_identifi_cliente.Trim() == identificacion.Trim()
                        && pu.cdgimnasio == cdgimnasio
                        && pu.plusu_est_anulada != true
                        && pu.plusu_codigo_plan != 999
                        && Convert.ToDateTime(pu.plusu_fecha_compra).Date != Convert.ToDateTime(pu.plusu_fecha_vcto).Date
                        && pu.plusu_fecha_vcto >= DateTime.Now
                        && pu.plusu_intcantidadtotaltiquetes > 0).OrderBy(pu => pu.plusu_fecha_vcto).ToList();
                return plus;
            }
        }

        /// <summary>
        /// Plan history of one client in the gym, oldest purchase first. Only rows whose plan code
        /// exists in gim_planes for the same gym are returned.
        /// </summary>
        public List<object> GetHistorialPlanes(string Identificacion, int cdgimnasio)
        {
            using (AbstractEntityDataContext db = this.instanciaOBJCn())
            {
                var listaHistorialPlanes = (from plusu in db.gim_planes_usuario
                                            from plan in db.gim_planes
                                            where plusu.plusu_identifi_cliente.Trim() == Identificacion.Trim() && plusu.cdgimnasio == cdgimnasio
                                            && plan.pla_codigo == plusu.plusu_codigo_plan && plan.cdgimnasio == cdgimnasio
                                            orderby plusu.plusu_fecha_compra
                                            select new
                                            {
                                                NombrePlan = plan.pla_descripc,
                                                FechaCompra = plusu.plusu_fecha_compra,
                                                FechaInicio = plusu.plusu_fecha_inicio,
                                                FechaVencimiento = plusu.plusu_fecha_vcto,
                                                Valor = plusu.plusu_valor,
                                                NumFactura = plusu.plusu_numero_fact,
                                                TipoCompra = (Convert.ToBoolean(plusu.plusu_bitregistroonline) == true ? "COMPRA ONLINE" : "COMPRA PRESENCIAL")
                                            }).ToList<object>();
                return listaHistorialPlanes;
            }
        }

        /// <summary>
        /// The client's non-annulled invoices of plan idPlan (at most one row, the latest bought).
        /// An empty table means the client never bought that plan, which is how a plan's
        /// prerequisite is checked.
        /// </summary>
        public DataTable TablaPlanesCliente(int cdgimnasio, string Identificacion, int idPlan)
        {
            FuncionesGenerales fg = new FuncionesGenerales();
            using (AbstractEntityDataContext context = this.instanciaOBJCn())
            {
                var planes = (from pu in context.gim_planes_usuario
                              where pu.plusu_identifi_cliente.Trim() == Identificacion.Trim() && pu.cdgimnasio == cdgimnasio
                              && pu.plusu_codigo_plan == idPlan && pu.plusu_est_anulada != true
                              orderby pu.plusu_fecha_compra descending
                              select new
                              {
                                  cdplusu = pu.cdplusu,
                                  factura = pu.plusu_numero_fact,
                                  plan = pu.plusu_codigo_plan,
                                  fecha_compra = pu.plusu_fecha_compra,
                                  fecha_ini = pu.plusu_fecha_inicio,
                                  fecha_venc = pu.plusu_fecha_vcto
                              }).Take(1).ToList();

                DataTable dt = fg.LINQToDataTable(planes);
                dt.TableName = "tblPrerequisito";
                return dt;
            }
        }

        /// <summary>
        /// The client's current paid plan (same selection as GetPlanActualDelCliente) as a table
        /// with the columns plan, factura, facturaid, fecha_ini, fecha_venc, fecha_compra, valor
        /// (value plus VAT), idsucursal and iddian; empty when the client has no active plan.
        /// </summary>
        public DataTable dtPlanActivoActual(string Identificacion, int cdgimnasio)
        {
            FuncionesGenerales fg = new FuncionesGenerales();
            using (AbstractEntityDataContext context = this.instanciaOBJCn())
            {
                var planActual = (from pu in context.gim_planes_usuario
                                  join plan in context.gim_planes on pu.plusu_codigo_plan equals plan.pla_codigo
                                  where pu.plusu_identifi_cliente.Trim() == Identificacion.Trim() && pu.cdgimnasio == cdgimnasio
                                  && plan.cdgimnasio == cdgimnasio && pu.plusu_est_anulada != true
                                  && pu.plusu_codigo_plan != 999
                                  && Convert.ToDateTime(pu.plusu_fecha_compra).Date != Convert.ToDateTime(pu.plusu_fecha_vcto).Date
                                  && pu.plusu_fecha_vcto >= DateTime.Now
                                  orderby pu.plusu_fecha_vcto
                                  select new
                                  {
                                      plan = plan.pla_descripc,
                                      factura = pu.plusu_numero_fact,
                                      facturaid = pu.cdplusu,
                                      fecha_ini = pu.plusu_fecha_inicio,
                                      fecha_venc = pu.plusu_fecha_vcto,
                                      fecha_compra = pu.plusu_fecha_compra,
                                      valor = (pu.plusu_valor + pu.plusu_valor_iva),
                                      idsucursal = pu.plusu_sucursal,
                                      iddian = pu.plusu_fkdia_codigo
                                  }).Take(1).ToList();

                DataTable dt = fg.LINQToDataTable(planActual);
                dt.TableName = "tbl";
                return dt;
            }
        }

        /// <summary>
        /// The client's current courtesy (gim_planes_usuario_especiales), with the same selection
        /// and columns as dtPlanActivoActual; empty when the client has no active courtesy.
        /// </summary>
        public DataTable dtPlanActivoActualCortesia(string Identificacion, int cdgimnasio)
        {
            FuncionesGenerales fg = new FuncionesGenerales();
            using (AbstractEntityDataContext context = this.instanciaOBJCn())
            {
                var cortesiaActual = (from pu in context.gim_planes_usuario_especiales
                                      join plan in context.gim_planes on pu.plusu_codigo_plan equals plan.pla_codigo
                                      where pu.plusu_identifi_cliente.Trim() == Identificacion.Trim() && pu.cdgimnasio == cdgimnasio
                                      && plan.cdgimnasio == cdgimnasio && pu.plusu_est_anulada != true
                                      && pu.plusu_codigo_plan != 999
                                      && Convert.ToDateTime(pu.plusu_fecha_compra).Date != Convert.ToDateTime(pu.plusu_fecha_vcto).Date
                                      && pu.plusu_fecha_vcto >= DateTime.Now
                                      orderby pu.plusu_fecha_vcto
                                      select new
                                      {
                                          plan = plan.pla_descripc,
                                          factura = pu.plusu_numero_fact,
                                          facturaid = pu.cdplusuesp,
                                          fecha_ini = pu.plusu_fecha_inicio,
                                          fecha_venc = pu.plusu_fecha_vcto,
                                          fecha_compra = pu.plusu_fecha_compra,
                                          valor = (pu.plusu_valor + pu.plusu_valor_iva),
                                          idsucursal = pu.plusu_sucursal,
                                          iddian = pu.plusu_fkdia_codigo
                                      }).Take(1).ToList();

                DataTable dt = fg.LINQToDataTable(cortesiaActual);
                dt.TableName = "tbl";
                return dt;
            }
        }

        /// <summary>
        /// Runs procedure spInvoices with the given action for one client of the gym (for example
        /// "GetPendingCreditsByRegistration": the client's credits still to be paid, with their
        /// date in cre_fecha). planId narrows the action to one plan where it uses it; 0 means any.
        /// </summary>
        public DataSet GetInvoicesByClient(int gymId, string clientId, string action, int planId)
        {
            using (AbstractEntityDataContext dcx = this.instanciaOBJCn())
            {
                string strcnx = dcx.Connection.ConnectionString;
                using (SqlConnection cnx = new SqlConnection(strcnx))
                {
                    SqlCommand cmd = new SqlCommand("spInvoices", cnx);
                    cmd.CommandTimeout = 0;
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@gymId", gymId);
                    cmd.Parameters.AddWithValue("@clientId", clientId);
                    cmd.Parameters.AddWithValue("@planId", planId);
                    cmd.Parameters.AddWithValue("@action", action);
                    SqlDataAdapter da = new SqlDataAdapter(cmd);
                    DataSet ds = new DataSet();
                    da.Fill(ds);
                    da.Dispose();
                    cmd.Dispose();
                    return ds;
                }
            }
        }

        /// <summary>
        /// Data for the purchase contract of invoice invoiceId of client clientId at branch
        /// branchId: client details, plan name, purchase and start dates, plan value (with VAT),
        /// inscription value (the price of the plan's inscription plan, 0 when it has none),
        /// branch name, payment forms of the invoice and the gym's contract text (contract type
        /// 1). Online purchases (paid by card through the web) show the payment forms as card
        /// type, with the client as card holder. Returns null when no such non-annulled invoice
        /// exists.
        /// </summary>
        public eDataToDownloadContract GetDataContract(int gymId, int branchId, int invoiceId, string clientId)
        {
            using (AbstractEntityDataContext db = this.instanciaOBJCn())
            {
                gim_planes_usuario factura = db.gim_planes_usuario.FirstOrDefault(pu => pu.cdgimnasio == gymId
                    && pu.plusu_sucursal == branchId
                    && pu.plusu_numero_fact == invoiceId
                    && pu.plusu_identifi_cliente.Trim() == clientId.Trim()
                    && pu.plusu_est_anulada != true);
                if (factura == null)
                    return null;

                gim_clientes cliente = db.gim_clientes.FirstOrDefault(c => c.cdgimnasio == gymId && c.cli_identifi.Trim() == clientId.Trim());
                gim_planes plan = db.gim_planes.FirstOrDefault(pl => pl.cdgimnasio == gymId && pl.pla_codigo == factura.plusu_codigo_plan);
                gim_sucursales sucursal = db.gim_sucursales.FirstOrDefault(su => su.cdgimnasio == gymId && su.suc_intpkIdentificacion == branchId);
                gim_contrato contrato = db.gim_contrato.FirstOrDefault(co => co.cdgimnasio == gymId && co.int_fkTipoContrato == 1);

                double valorInscripcion = 0;
                if (plan != null && plan.pla_planinscripcion != null && plan.pla_planinscripcion != 0)
                {
                    gim_planes planInscripcion = db.gim_planes.FirstOrDefault(pl => pl.cdgimnasio == gymId && pl.pla_codigo == plan.pla_planinscripcion);
                    if (planInscripcion != null)
                        valorInscripcion = Convert.ToDouble(planInscripcion.pla_valor);
                }

                List<string> formasPago = (from det in db.gim_detalle_factura
                                           join fp in db.gim_formas_pago on det.det_codigo_pago equals fp.pag_codigo
                                           where det.cdgimnasio == gymId && fp.cdgimnasio == gymId
                                           && det.det_factura == invoiceId && det.det_sucursal == branchId
                                           && det.det_fkdia_codigo == factura.plusu_fkdia_codigo
                                           select fp.pag_descrip).Distinct().ToList();

                string nombreCliente = cliente == null ? "" :
                    (cliente.cli_nombres + " " + cliente.cli_primer_apellido + " " + cliente.cli_segundo_apellido).Trim();
                bool esTarjeta = factura.plusu_bitregistroonline == true;

                return new eDataToDownloadContract
                {
                    clientName = nombreCliente,
                    clientId = factura.plusu_identifi_cliente.Trim(),
                    clientAddress = cliente == null ? "" : cliente.cli_direccio,
                    clientTelephone = cliente == null ? "" : cliente.cli_telefono,
                    clientCelular = cliente == null ? "" : cliente.cli_celular,
                    clientMail = cliente == null ? "" : cliente.cli_mail,
                    planType = plan == null ? "" : plan.pla_descripc,
                    buyDate = factura.plusu_fecha_compra == null ? "" : factura.plusu_fecha_compra.Value.ToString("dd/MM/yyyy"),
                    startDate = factura.plusu_fecha_inicio == null ? "" : factura.plusu_fecha_inicio.Value.ToString("dd/MM/yyyy"),
                    inscriptionValue = valorInscripcion,
                    planValue = Convert.ToDouble(factura.plusu_valor ?? 0) + Convert.ToDouble(factura.plusu_valor_iva ?? 0),
                    branchName = sucursal == null ? "" : sucursal.suc_strNombre,
                    cardType = string.Join(", ", formasPago),
                    cardHolder = esTarjeta ? nombreCliente : "",
                    contract = contrato == null ? "" : contrato.cont_texto,
                    isCardType = esTarjeta
                };
            }
        }

        /// <summary>
        /// The referrer's plan that a referral campaign extends: among the client's non-annulled
        /// plans still in force (expiry from now on, plan 999 left out), the one expiring last.
        /// Null when the client has no plan in force.
        /// </summary>
        public gim_planes_usuario GetPlanReferente(string Identificacion, int cdgimnasio)
        {
            using (AbstractEntityDataContext context = this.instanciaOBJCn())
            {
                return context.gim_planes_usuario
                    .Where(pu => pu.plusu_identifi_cliente.Trim() == Identificacion.Trim()
                        && pu.cdgimnasio == cdgimnasio
                        && pu.plusu_est_anulada != true
                        && pu.plusu_codigo_plan != 999
                        && pu.plusu_fecha_vcto >= DateTime.Now)
                    .OrderByDescending(pu => pu.plusu_fecha_vcto).FirstOrDefault();
            }
        }

        /// <summary>
        /// Saves the changed values of an invoice (plan of a client) read before: the stored row
        /// with the same cdplusu takes every mapped column of planUsuario. Returns false when that
        /// row no longer exists.
        /// </summary>
        public bool UpdatePlanUsuario(gim_planes_usuario planUsuario)
        {
            using (AbstractEntityDataContext context = this.instanciaOBJCn())
            {
                gim_planes_usuario actual = context.gim_planes_usuario.FirstOrDefault(pu => pu.cdplusu == planUsuario.cdplusu);
                if (actual == null)
                    return false;

                foreach (System.Reflection.PropertyInfo pi in typeof(gim_planes_usuario).GetProperties())
                {
                    if (!pi.CanWrite || pi.GetCustomAttributes(typeof(System.Data.Linq.Mapping.ColumnAttribute), true).Length == 0)
                        continue;
                    System.Data.Linq.Mapping.ColumnAttribute col = (System.Data.Linq.Mapping.ColumnAttribute)pi.GetCustomAttributes(typeof(System.Data.Linq.Mapping.ColumnAttribute), true)[0];
                    if (col.IsPrimaryKey || col.IsDbGenerated)
                        continue;
                    pi.SetValue(actual, pi.GetValue(planUsuario, null), null);
                }
                context.SubmitChanges();
                return true;
            }
        }

        /// <summary>
        /// Creates the invoice of a web purchase with procedure spInsertarFacturasCompletas (insert
        /// type 1, the number assigned by the procedure): plan, branch, client, payment form,
        /// values with tax (the VAT is the difference between the values with and without tax),
        /// start date, payment reference and the additional charge. Returns true once the
        /// procedure ran.
        /// </summary>
        public bool InsertFacturaEntity(eFactura factura)
        {
            using (AbstractEntityDataContext context = this.instanciaOBJCn())
            {
                context.spInsertarFacturasCompletas(1, 0, factura.cdgimnasio, factura.Identificacion, factura.IdPlan, "999999",
                    Convert.ToDouble(factura.Valor_CI), factura.FormaPago, factura.IdSucursal, factura.IdSucursal,
                    Convert.ToDouble(factura.Valor_CI - factura.Valor_SI), factura.FechaInicio, factura.IdSucursal,
                    Convert.ToDouble(factura.Valor_CI), factura.ReferenciaPagoWeb, Convert.ToDouble(factura.ValorAdi_CI), "0");
                return true;
            }
        }

        /// <summary>
        /// Number of invoices of plan planId that the client has in the gym, from procedure
        /// spInvoices with the given action (for example "Quantity"): the first value of its
        /// first row, 0 when it returns none.
        /// </summary>
        public int GetQuantityInvoices(string action, string clientId, int planId, int gymId)
        {
            using (DataSet ds = GetInvoicesByClient(gymId, clientId, action, planId))
            {
                if (ds == null || ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0 || ds.Tables[0].Rows[0][0] == DBNull.Value)
                    return 0;
                return Convert.ToInt32(ds.Tables[0].Rows[0][0]);
            }
        }

        /// <summary>
        /// Plan valid today: the start date is on or before today and the expiry is on or after
        /// today, both compared by date only. With overlaps, the one expiring last wins.
        /// </summary>
        public gim_planes_usuario GetUltimoPlanDelClienteVigente(string Identificacion, int cdgimnasio)
        {
            using (AbstractEntityDataContext context = this.instanciaOBJCn())
            {
                return context.gim_planes_usuario
                    .Where(pu => pu.plusu_identifi_cliente.Trim() == Identificacion.Trim()
                        && pu.cdgimnasio == cdgimnasio
                        && pu.plusu_est_anulada != true
                        && pu.plusu_codigo_plan != 999
                        && Convert.ToDateTime(pu.plusu_fecha_inicio).Date <= DateTime.Now.Date
                        && Convert.ToDateTime(pu.plusu_fecha_vcto).Date >= DateTime.Now.Date)
                    .OrderByDescending(pu => pu.plusu_fecha_vcto).FirstOrDefault();
            }
        }

        /// <summary>
        /// Invoice numbers are unique only within a gym, so the gym is part of the key.
        /// </summary>
        public gim_planes_usuario GetPlanByNumFactura(double NumeroFactura, int cdgimnasio)
        {
            using (AbstractEntityDataContext context = this.instanciaOBJCn())
            {
                return context.gim_planes_usuario.FirstOrDefault(p => p.plusu_numero_fact == NumeroFactura && p.cdgimnasio == cdgimnasio);
            }
        }

        /// <summary>
        /// The invoice (plan of a client) with id cdplusu; null when there is none.
        /// </summary>
        public gim_planes_usuario GetPlanUsuarioById(int cdplusu)
        {
            return GetPlanUsuarioByCdplusu(cdplusu);
        }

        /// <summary>
        /// Invoice number numeroFactura of client Identificacion in the gym; null when there is none.
        /// </summary>
        public gim_planes_usuario PlanUsuarioNumIdent(int numeroFactura, int cdgimnasio, string Identificacion)
        {
            using (AbstractEntityDataContext context = this.instanciaOBJCn())
            {
                return context.gim_planes_usuario.FirstOrDefault(p => p.plusu_numero_fact == numeroFactura
                    && p.cdgimnasio == cdgimnasio
                    && p.plusu_identifi_cliente.Trim() == Identificacion.Trim());
            }
        }

        #endregion

        #region private Methods
        private AbstractEntityDataContext instanciaOBJCn()
        {
            return (_cdgimnasio == 0) ? new AbstractEntityDataContext() : new AbstractEntityDataContext(_cdgimnasio);
        }
        #endregion
    }
}
