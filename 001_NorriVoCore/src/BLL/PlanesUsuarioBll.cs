/*
 * Reads and writes a client's plan invoices (gim_planes_usuario) and courtesies
 * (gim_planes_usuario_especiales) for the billing, contract, report and sync screens. Almost every
 * method opens its own context through instanciaOBJCn, runs one query filtered by gym and client,
 * and returns an entity, a projection or a DataTable. Common filters recur: annulled invoices and
 * plan code 999 are left out, identifications are compared trimmed, and "current" means expiry on
 * or after now. Invoices are written by GuardarFactura, by the procedure
 * spInsertarFacturasCompletas, and by the reflection copies in UpdatePlanUsuario and
 * RetornarPlanesUsuarioModificados.
 */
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
        /// <summary>
        /// Only selects the connection in instanciaOBJCn; 0, the value the parameterless
        /// constructor sets, means the default connection. The gym the queries filter on is always
        /// the cdgimnasio argument of each method, which need not equal this field.
        /// </summary>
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
                // The client is compared trimmed on both sides, with the soonest expiry first:
                // given invoices expiring tomorrow and next month, tomorrow's is current. An
                // invoice bought and expiring on the same calendar date never counts, whatever the
                // hours. One that has not started yet still counts as long as its expiry lies
                // ahead.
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
                // Same filter and order as GetPlanActualDelCliente, projected inside the query.
                // resolution is always "" here; dianCode carries the invoice's resolution code
                // instead.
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
                // Descending expiry: given one invoice that expired last month and one expiring
                // next year (even if not started), the latter is returned. An invoice already
                // marked avisado is skipped even when it is the latest, so the answer can be an
                // older one.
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
                // The row id alone identifies the invoice, so no gym filter is applied; the result
                // is null when the id does not exist.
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
                // The ticket-count condition keeps only plans with a positive total, so a plan
                // whose total is 0 or null is left out even while in force. The rest is the filter
                // of GetPlanActualDelCliente, but every match is returned.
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
                // The two from clauses with the code-and-gym condition act as an inner join.
                // Unlike the other history methods, annulled invoices and plan 999 are included
                // here, as long as that plan code exists in gim_planes.
                var listaHistorialPlanes = (from plusu in db.gim_planes_usuario
                                            from plan in db.gim_planes
                                            where plusu.plusu_identifi_cliente.Trim() == Identificacion.Trim() && plusu.cdgimnasio == cdgimnasio
                                            && plan.pla_codigo == plusu.plusu_codigo_plan && plan.cdgimnasio == cdgimnasio
                                            orderby plusu.plusu_fecha_compra
                                            select new
                                            {
                                                // TipoCompra is "COMPRA ONLINE" only for a true
                                                // online flag; any other value, null included, shows
                                                // as presencial.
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
                // Descending purchase date with Take(1): of several purchases of the plan only the
                // latest comes back, so the table has zero or one row.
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
                // Inner join with gim_planes on code and gym: an invoice whose plan code has no
                // row for this gym is not reported here, although GetPlanActualDelCliente, which
                // needs no plan row, would return it. Take(1) after the ascending expiry order
                // keeps only the invoice that expires soonest.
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
                                      // valor adds value and VAT; when either is null the sum is
                                      // null, since both nullable arithmetic and SQL give null.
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
                // Same query as dtPlanActivoActual over the courtesy table. facturaid here is the
                // courtesy id cdplusuesp, so it cannot be compared with the cdplusu that
                // dtPlanActivoActual returns.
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
            // The data context is opened only to borrow its connection string, which follows the
            // gym chosen by instanciaOBJCn; the procedure runs on a separate SqlConnection.
            using (AbstractEntityDataContext dcx = this.instanciaOBJCn())
            {
                string strcnx = dcx.Connection.ConnectionString;
                using (SqlConnection cnx = new SqlConnection(strcnx))
                {
                    SqlCommand cmd = new SqlCommand("spInvoices", cnx);
                    // CommandTimeout 0 lets the procedure run with no time limit.
                    cmd.CommandTimeout = 0;
                    cmd.CommandType = CommandType.StoredProcedure;
                    // All four parameters are always sent, so planId 0 reaches the procedure as 0
                    // and the procedure decides what it means.
                    cmd.Parameters.AddWithValue("@gymId", gymId);
                    cmd.Parameters.AddWithValue("@clientId", clientId);
                    cmd.Parameters.AddWithValue("@planId", planId);
                    cmd.Parameters.AddWithValue("@action", action);
                    SqlDataAdapter da = new SqlDataAdapter(cmd);
                    DataSet ds = new DataSet();
                    // Fill opens the closed connection, loads one table per result set and closes
                    // the connection again.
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
                // Gym, branch, number, client (trimmed) and non-annulled must all match. This row
                // drives every other lookup, and without it the method returns null before any
                // other query runs.
                gim_planes_usuario factura = db.gim_planes_usuario.FirstOrDefault(pu => pu.cdgimnasio == gymId
                    && pu.plusu_sucursal == branchId
                    && pu.plusu_numero_fact == invoiceId
                    && pu.plusu_identifi_cliente.Trim() == clientId.Trim()
                    && pu.plusu_est_anulada != true);
                if (factura == null)
                    return null;

                // Client, plan, branch and contract may each be missing; their fields then become
                // "" instead of failing.
                gim_clientes cliente = db.gim_clientes.FirstOrDefault(c => c.cdgimnasio == gymId && c.cli_identifi.Trim() == clientId.Trim());
                gim_planes plan = db.gim_planes.FirstOrDefault(pl => pl.cdgimnasio == gymId && pl.pla_codigo == factura.plusu_codigo_plan);
                gim_sucursales sucursal = db.gim_sucursales.FirstOrDefault(su => su.cdgimnasio == gymId && su.suc_intpkIdentificacion == branchId);
                gim_contrato contrato = db.gim_contrato.FirstOrDefault(co => co.cdgimnasio == gymId && co.int_fkTipoContrato == 1);

                double valorInscripcion = 0;
                // pla_planinscripcion names another plan whose price is the inscription: plan A
                // pointing to plan B priced 50000 gives inscriptionValue 50000. Null or 0 means no
                // inscription, and a missing plan B also leaves 0.
                if (plan != null && plan.pla_planinscripcion != null && plan.pla_planinscripcion != 0)
                {
                    gim_planes planInscripcion = db.gim_planes.FirstOrDefault(pl => pl.cdgimnasio == gymId && pl.pla_codigo == plan.pla_planinscripcion);
                    if (planInscripcion != null)
                        valorInscripcion = Convert.ToDouble(planInscripcion.pla_valor);
                }

                // Payment lines are matched on invoice number, branch and the invoice's own
                // resolution, so a same-numbered invoice of another resolution adds nothing.
                // Distinct keeps one name per form: two card payments show the card name once, and
                // cardType joins the names with ", ".
                List<string> formasPago = (from det in db.gim_detalle_factura
                                           join fp in db.gim_formas_pago on det.det_codigo_pago equals fp.pag_codigo
                                           where det.cdgimnasio == gymId && fp.cdgimnasio == gymId
                                           && det.det_factura == invoiceId && det.det_sucursal == branchId
                                           && det.det_fkdia_codigo == factura.plusu_fkdia_codigo
                                           select fp.pag_descrip).Distinct().ToList();

                // Name parts are joined with spaces and trimmed at the ends; a missing middle part
                // leaves two spaces inside.
                string nombreCliente = cliente == null ? "" :
                    (cliente.cli_nombres + " " + cliente.cli_primer_apellido + " " + cliente.cli_segundo_apellido).Trim();
                // Only a true online flag marks a card purchase; null counts as presencial and
                // leaves cardHolder empty.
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
                // Unlike GetPlanActualDelCliente, the order is descending and same-day purchases
                // are kept: given plans expiring next week and next month, next month's is
                // returned.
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
        /// Saves the changed values of an invoice (plan of a client): the stored row with the same
        /// key (gym, number, branch and resolution) takes every mapped column of planUsuario.
        /// Returns false when that row no longer exists.
        /// </summary>
        public bool UpdatePlanUsuario(gim_planes_usuario planUsuario)
        {
            using (AbstractEntityDataContext context = this.instanciaOBJCn())
            {
                // The row is found by its business key, not by cdplusu, so planUsuario can be a
                // detached copy that was built or deserialized elsewhere.
                gim_planes_usuario actual = context.gim_planes_usuario.FirstOrDefault(pu => pu.cdgimnasio == planUsuario.cdgimnasio && pu.plusu_numero_fact == planUsuario.plusu_numero_fact
                    && pu.plusu_sucursal == planUsuario.plusu_sucursal && pu.plusu_fkdia_codigo == planUsuario.plusu_fkdia_codigo);
                if (actual == null)
                    return false;

                // Every writable property with a ColumnAttribute is a candidate; association
                // properties carry none and are skipped.
                foreach (System.Reflection.PropertyInfo pi in typeof(gim_planes_usuario).GetProperties())
                {
                    if (!pi.CanWrite || pi.GetCustomAttributes(typeof(System.Data.Linq.Mapping.ColumnAttribute), true).Length == 0)
                        continue;
                    System.Data.Linq.Mapping.ColumnAttribute col = (System.Data.Linq.Mapping.ColumnAttribute)pi.GetCustomAttributes(typeof(System.Data.Linq.Mapping.ColumnAttribute), true)[0];
                    // The primary key and database-generated columns are left untouched. Every
                    // other column is copied as it is, so a property left null or at its default
                    // in planUsuario overwrites the stored value.
                    if (col.IsPrimaryKey || col.IsDbGenerated)
                        continue;
                    pi.SetValue(actual, pi.GetValue(planUsuario, null), null);
                }
                // Change tracking in LINQ to SQL sends only the columns whose values differ from
                // those loaded.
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
                // The arguments are positional, and the procedure fixes their meaning. The VAT is
                // Valor_CI minus Valor_SI: 119000 with tax and 100000 without send 19000. In the
                // sixth position this call sends "999999" where insertarFacturaMembresia sends the
                // buyer's identification, and in the last position "0" where it sends the company.
                context.spInsertarFacturasCompletas(1, 0, factura.cdgimnasio, factura.Identificacion, factura.IdPlan, "999999",
                    Convert.ToDouble(factura.Valor_CI), factura.FormaPago, factura.IdSucursal, factura.IdSucursal,
                    Convert.ToDouble(factura.Valor_CI - factura.Valor_SI), factura.FechaInicio, factura.IdSucursal,
                    Convert.ToDouble(factura.Valor_CI), factura.ReferenciaPagoWeb, Convert.ToDouble(factura.ValorAdi_CI), "0");
                // True whenever the call does not throw; a procedure error surfaces as an
                // exception, never as false.
                return true;
            }
        }

        /// <summary>
        /// Saves an invoice of the employee billing screens from the JSON they post (first element of
        /// the array): the header dato[0] into gim_planes_usuario, the lines dato2 into
        /// gim_planes_usuario_Detalle and the payments dato4 into gim_detalle_factura, under
        /// resolution idDian, whose counter gives the number (dia_numero_actual + 1, as the screens
        /// show it); one SubmitChanges, so one transaction. Amounts may carry a decimal comma, dates
        /// come as dd/MM/yyyy. bitAbonado marks the automatic invoices of a subscriber company's
        /// receivables (empresaAbonado). Returns the new invoice number.
        /// </summary>
        public string GuardarFactura(Newtonsoft.Json.Linq.JToken factura, int cdgimnasio, int idDian, int idSucursal, string usuario, string empresaAbonado, bool bitAbonado)
        {
            // Lenient number reader: it trims, turns a comma into a point and parses with the
            // invariant culture; a missing token or unparsable text gives 0. "12,5" gives 12.5,
            // while "1.234,56" becomes "1.234.56", fails to parse and gives 0.
            Func<Newtonsoft.Json.Linq.JToken, double> num = t => { double v; return t != null && double.TryParse(t.ToString().Trim().Replace(",", "."), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out v) ? v : 0; };
            // A missing or blank value gives null. Any other text must match dd/MM/yyyy exactly or
            // ParseExact throws, so a one-digit day without its leading zero fails.
            Func<Newtonsoft.Json.Linq.JToken, DateTime?> fecha = t => t == null || t.ToString().Trim() == "" ? (DateTime?)null : DateTime.ParseExact(t.ToString().Trim(), "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture);
            // Only the text "true", in any case, is true; "1" or "si" read as false.
            Func<Newtonsoft.Json.Linq.JToken, bool> si = t => t != null && t.ToString().Trim().ToLower() == "true";
            // The header is the first element of dato inside the first element of the posted
            // array; a missing dato throws before anything is read from the database.
            Newtonsoft.Json.Linq.JToken enc = factura[0]["dato"][0];
            // Every row this method inserts carries this same replica marker in bits_replica.
            string replica = "111111111111111111111111111111";
            using (AbstractEntityDataContext context = this.instanciaOBJCn())
            {
                // First throws when the resolution does not exist for the gym, before anything has
                // changed.
                gim_dian resolucion = context.gim_dian.First(d => d.dia_codigo == idDian && d.cdgimnasio == cdgimnasio);
                // The number is the resolution counter plus one, and the counter is set to that
                // number in the same submit: a counter of 1500 gives invoice 1501 and leaves 1501
                // stored. cantidad is at least 1, so a missing, zero or negative getcantidad gives
                // 1; getidplan is truncated to an integer.
                int numero = resolucion.dia_numero_actual + 1, idPlan = (int)num(enc["getidplan"]), cantidad = Math.Max(1, (int)num(enc["getcantidad"]));
                resolucion.dia_numero_actual = numero;
                // Marks the resolution row as modified, as the modificado flags of the inserted
                // rows do.
                resolucion.dia_modificado = 1;
                // The plan may be missing; its ticket fields then fall back to 0.
                gim_planes plan = context.gim_planes.FirstOrDefault(p => p.pla_codigo == idPlan && p.cdgimnasio == cdgimnasio);
                // Without dato4 the invoice gets no payment lines and a null plusu_forma_pago.
                Newtonsoft.Json.Linq.JToken pagos = factura[0]["dato4"] ?? new Newtonsoft.Json.Linq.JArray();
                // Tickets: for pla_tipo "T" or pla_tipoMensualidad "D", the plan quantity times
                // cantidad (10 × 3 = 30), otherwise 0. plusu_forma_pago stores only the first
                // payment's code. plusu_descripc_anulada takes getdescripcion, or getmotivo when
                // that is blank. plusu_intfkSucursalPlan falls back to the selling branch when
                // getsucursalplan is 0 or missing. plusu_empresasclientes takes empresaAbonado
                // when bitAbonado is set, otherwise getEmpresa or "0". A missing getidentificacion
                // makes Trim throw.
                context.gim_planes_usuario.InsertOnSubmit(new gim_planes_usuario
                {
                    cdgimnasio = cdgimnasio, plusu_numero_fact = numero, plusu_fkdia_codigo = idDian, plusu_sucursal = idSucursal, plusu_sede = idSucursal,
                    plusu_fecha_compra = DateTime.Now, plusu_identifi_cliente = ((string)enc["getidentificacion"]).Trim(), plusu_codigo_plan = idPlan,
                    plusu_tiq_disponible = plan != null && (plan.pla_tipo == "T" || plan.pla_tipoMensualidad == "D") ? (plan.pla_cantidad ?? 0) * cantidad : 0,
                    plusu_intcantidadtotaltiquetes = plan != null ? plan.pla_can_tiq_spi ?? 0 : 0,
                    plusu_fecha_inicio = fecha(enc["getfechainicio"]), plusu_fecha_vcto = fecha(enc["getfechavcto"]), plusu_Cantidad = cantidad,
                    plusu_valor = num(enc["getvalor"]), plusu_valor_iva = num(enc["getiva"]), plusu_descuento = num(enc["getdescuento"]),
                    plusu_identifi_desc = num(enc["getusuariodescCC"]), plusu_motivo_descuento = (int)num(enc["getmotivodesc"]),
                    plusu_descripc_anulada = (string)enc["getdescripcion"] != null && ((string)enc["getdescripcion"]).Trim() != "" ? (string)enc["getdescripcion"] : (string)enc["getmotivo"],
                    plusu_forma_pago = pagos.Any() ? Convert.ToString((int)num(pagos[0]["getcodigopago"])) : null,
                    plusu_intfkSucursalPlan = num(enc["getsucursalplan"]) > 0 ? (int)num(enc["getsucursalplan"]) : idSucursal,
                    plusu_comercial = num(enc["getComercial"]), plusu_strAutorizacion = (string)enc["getAutorizacion"] ?? "",
                    plusu_empresasclientes = bitAbonado ? empresaAbonado : (string)enc["getEmpresa"] ?? "0",
                    plusu_bitAbonado = bitAbonado, plusu_bitBolsaDinero = si(enc["getBitBolsaDinero"]), plusu_bitCambioPlan = si(enc["getglo_cambioPlan"]),
                    plusu_usuario = usuario, plusu_est_impreso = false, plusu_est_copia = false, plusu_est_anulada = false, plusu_avisado = false,
                    plusu_dias_congelados = 0, plusu_modificado = 1, plusu_numero_fact_titular = 0, plusu_puntosdisponibles = 0,
                    bool_modificado_replica = true, bits_replica = replica
                });
                // One detail row is added per dato2 element; none when dato2 is missing.
                foreach (Newtonsoft.Json.Linq.JToken l in factura[0]["dato2"] ?? new Newtonsoft.Json.Linq.JArray())
                {
                    // Line totals include VAT: Subtotal is total minus iva, and the rate is iva
                    // over that subtotal, rounded to two decimals. Total 119000 and iva 19000 give
                    // Subtotal 100000 and porcentajeIva 19. A zero or negative subtotal gives rate
                    // 0 instead of a division.
                    double total = num(l["gettotalf"]), iva = num(l["getivaf"]);
                    // A type of "plan", trimmed and in any case, marks a plan line; any other
                    // value, or none, is an additional charge.
                    bool esPlan = ((string)l["gettipof"] ?? "").Trim().ToLower() == "plan";
                    context.gim_planes_usuario_Detalle.InsertOnSubmit(new gim_planes_usuario_Detalle
                    {
                        cdgimnasio = cdgimnasio, Numero_de_factura = numero, intSucursal = idSucursal, intCodigo_DIAN = idDian,
                        bitEsPlan = esPlan, Tipo_producto = esPlan ? "PLAN" : "COBRO ADICIONAL", Codigo_producto = (int)num(l["getcodigof"]),
                        Descripcion = (string)l["getdescripcionf"] ?? "", ValorUnitario = num(l["getvaloruf"]), cantidad_venta = num(l["getcantidadf"]),
                        Subtotal = total - iva, Iva_Venta = iva, Total = total, porcentajeIva = total - iva > 0 ? Math.Round(iva * 100 / (total - iva), 2) : 0,
                        porcentajeDescuento = 0, Total_Descuento = 0, bitCuotaAdministracion = si(l["isAdministration"]), bits_replica = replica
                    });
                }
                // det_numero continues from the highest value in the whole table, across gyms and
                // invoices, and each payment takes the next one: a maximum of 800 and two payments
                // give 801 and 802. An empty table starts at 1.
                int detNumero = context.gim_detalle_factura.Max(d => (int?)d.det_numero) ?? 0;
                foreach (Newtonsoft.Json.Linq.JToken p in pagos)
                    context.gim_detalle_factura.InsertOnSubmit(new gim_detalle_factura
                    {
                        det_numero = ++detNumero, det_factura = numero, det_fkdia_codigo = idDian, det_sucursal = idSucursal, det_sede = idSucursal, cdgimnasio = cdgimnasio,
                        det_codigo_pago = (int)num(p["getcodigopago"]), det_valor_pago = num(p["getvalorpago"]), det_comprobante_fp = (string)p["getcomprobante"],
                        Detalle = (string)p["getdescripcion"], dataphoneProviderId = (int)num(p["getProveedorDatafono"]),
                        det_modificado = 1, bool_modificado_replica = true, bits_replica = replica
                    });
                // If any insert fails, SubmitChanges throws and none of the invoice, its lines,
                // its payments or the counter change is saved.
                context.SubmitChanges();
                // The number is returned as text, without the resolution prefix.
                return numero.ToString();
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
                // No DataSet, no table, no row or a DBNull first value all give 0; the DataSet is
                // disposed once the count has been read.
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
                // Both sides are compared by date only. A plan expiring today at 00:00 therefore
                // counts all of today, unlike the methods that compare with DateTime.Now, and one
                // starting tomorrow does not count yet. With descending expiry, the valid plan
                // that ends last wins among overlapping ones.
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
                // NumeroFactura is a double compared with the invoice number, so a value with a
                // fraction matches nothing. Annulled invoices are not excluded.
                return context.gim_planes_usuario.FirstOrDefault(p => p.plusu_numero_fact == NumeroFactura && p.cdgimnasio == cdgimnasio);
            }
        }

        /// <summary>
        /// The invoice (plan of a client) with id cdplusu; null when there is none.
        /// </summary>
        public gim_planes_usuario GetPlanUsuarioById(int cdplusu)
        {
            // Alias of GetPlanUsuarioByCdplusu.
            return GetPlanUsuarioByCdplusu(cdplusu);
        }

        /// <summary>
        /// Invoice number numeroFactura of client Identificacion in the gym; null when there is none.
        /// </summary>
        public gim_planes_usuario PlanUsuarioNumIdent(int numeroFactura, int cdgimnasio, string Identificacion)
        {
            using (AbstractEntityDataContext context = this.instanciaOBJCn())
            {
                // No annulment filter, so an annulled invoice with that number is returned too.
                return context.gim_planes_usuario.FirstOrDefault(p => p.plusu_numero_fact == numeroFactura
                    && p.cdgimnasio == cdgimnasio
                    && p.plusu_identifi_cliente.Trim() == Identificacion.Trim());
            }
        }


        /// <summary>
        /// One line of the consolidated sales report for the branch and range: the action names
        /// the concept (UnidadesNuevas, TotalAfiliados, TotalPorFormaPago, ...), and
        /// sp_InformeVentasConsolidado returns its rows. cantidad is the number of rows (or the
        /// sum of a cantidad column), total the sum of a total/valor column, and a payment-method
        /// breakdown is built when the rows carry idFormaPago.
        /// </summary>
        public ObjetoInforme getTotalVentasConsolidado(int idSucursal, DateTime fecIni, DateTime fecFin, int cdgimnasio, string accion, int formaPago, string nit)
        {
            ObjetoInforme informe = new ObjetoInforme();
            // The result starts with the branch, total "0" and an empty breakdown, which is
            // exactly what comes back when the procedure returns no table.
            informe.sucursal = idSucursal.ToString();
            informe.total = "0";
            informe.fPagList = new List<FormaPago>();

            // InformeBll runs sp_InformeVentasConsolidado for the concept named by accion; only
            // its first table is read.
            DataSet ds = new InformeBll(cdgimnasio).GetDatosInformeVentasConsolidado(cdgimnasio, idSucursal, fecIni, fecFin, accion, formaPago, 0, nit, true);
            if (ds == null || ds.Tables.Count == 0)
                return informe;

            DataTable dt = ds.Tables[0];
            // A "total" column is preferred over "valor". With neither, total stays "0" and every
            // breakdown value is 0.
            string colValor = dt.Columns.Contains("total") ? "total" : (dt.Columns.Contains("valor") ? "valor" : null);
            // Rows with cantidad 2, 1 and 4 give 7; without that column the same three rows give
            // 3. DBNull counts as 0.
            informe.cantidad = dt.Columns.Contains("cantidad")
                ? dt.AsEnumerable().Sum(r => r["cantidad"] == DBNull.Value ? 0 : Convert.ToInt32(r["cantidad"]))
                : dt.Rows.Count;
            if (colValor != null)
                informe.total = dt.AsEnumerable().Sum(r => r[colValor] == DBNull.Value ? 0 : Convert.ToDouble(r[colValor])).ToString();

            if (dt.Columns.Contains("idFormaPago"))
            {
                // Rows are grouped by idFormaPago with DBNull as 0, so payments without a form end
                // up together in one group with id 0.
                foreach (var grupo in dt.AsEnumerable().GroupBy(r => r["idFormaPago"] == DBNull.Value ? 0 : Convert.ToInt32(r["idFormaPago"])))
                {
                    double valor = colValor == null ? 0 : grupo.Sum(r => r[colValor] == DBNull.Value ? 0 : Convert.ToDouble(r[colValor]));
                    // Each entry takes the FormaPago name of its group's first row ("" without
                    // that column), the group's summed value as a number and as text, and its row
                    // count as quantity, even when the rows carry a cantidad column.
                    informe.fPagList.Add(new FormaPago
                    {
                        id = grupo.Key,
                        name = dt.Columns.Contains("FormaPago") ? grupo.First()["FormaPago"].ToString() : "",
                        value = valor,
                        total = valor.ToString(),
                        quantity = grupo.Count()
                    });
                }
            }
            return informe;
        }

        /// <summary>
        /// Expiry dates of the client's latest plan: the plan expiry, and the enrolment expiry,
        /// which is that expiry plus the enrolment days of its plan (pla_diasinscripcion): the
        /// enrolment stays paid that many days after the plan ends. Null when the client has no plan.
        /// </summary>
        public ePlanActualInscripcion GetVencimientoPlanDelClienteConDiasInscripcion(string Identificacion, int cdgimnasio)
        {
            // GetUltimoPlanDelCliente supplies the plan, so it can be expired or not yet started,
            // as long as it is not marked avisado.
            gim_planes_usuario planUsuario = GetUltimoPlanDelCliente(Identificacion, cdgimnasio);
            if (planUsuario == null)
                return null;

            using (AbstractEntityDataContext context = this.instanciaOBJCn())
            {
                // A plan without enrolment days, or missing from gim_planes, adds 0.
                int diasInscripcion = context.gim_planes
                    .Where(p => p.cdgimnasio == cdgimnasio && p.pla_codigo == planUsuario.plusu_codigo_plan)
                    .Select(p => p.pla_diasinscripcion).FirstOrDefault() ?? 0;
                // Convert.ToDateTime reads a null expiry as DateTime.MinValue. An expiry on the
                // 1st of a 31-day month plus 30 enrolment days gives fecha_vcto_ins on the 31st.
                DateTime vencimiento = Convert.ToDateTime(planUsuario.plusu_fecha_vcto);

                return new ePlanActualInscripcion
                {
                    fecha_vcto = vencimiento,
                    fecha_vcto_ins = vencimiento.AddDays(diasInscripcion)
                };
            }
        }

        /// <summary>
        /// Balance of a money-bag invoice (number and resolution): its value with tax, what the
        /// plans, subscriber plans and courtesies charged to it (plusu_numero_fact_titular and
        /// plusu_fkdia_codigo) used, and what is
        /// left in valorAbonados. An empty table when the invoice is not a money bag.
        /// </summary>
        public DataTable obtenerValoresBolsaDinero(int cdgimnasio, int numeroFactura, int idResolucion)
        {
            using (AbstractEntityDataContext context = this.instanciaOBJCn())
            {
                DataTable dt = new DataTable("BolsaDinero");
                dt.Columns.Add("numeroFactura", typeof(int));
                dt.Columns.Add("identificacion", typeof(string));
                dt.Columns.Add("valorFactura", typeof(double));
                dt.Columns.Add("valorConsumido", typeof(double));
                dt.Columns.Add("valorAbonados", typeof(double));

                // Only a non-annulled invoice flagged as a money bag qualifies; any other invoice
                // leaves the table with its columns and no row.
                gim_planes_usuario bolsa = context.gim_planes_usuario.FirstOrDefault(pu => pu.cdgimnasio == cdgimnasio
                    && pu.plusu_numero_fact == numeroFactura && pu.plusu_fkdia_codigo == idResolucion
                    && pu.plusu_est_anulada != true && pu.plusu_bitBolsaDinero == true);
                if (bolsa == null)
                    return dt;

                // A null value or VAT counts as 0.
                double valorFactura = (bolsa.plusu_valor ?? 0) + (bolsa.plusu_valor_iva ?? 0);
                // Plans charged to the bag point to it through plusu_numero_fact_titular within
                // the same resolution; other bags are not counted. The (double?) cast makes a Sum
                // over no rows come back null, and ?? turns that into 0 instead of an exception. A
                // bag of 1000000 with charged plans of 300000 and 200000 leaves 500000.
                double valorConsumido = context.gim_planes_usuario
                    .Where(pu => pu.cdgimnasio == cdgimnasio && pu.plusu_numero_fact_titular == numeroFactura
                        && pu.plusu_fkdia_codigo == idResolucion && pu.plusu_est_anulada != true
                        && pu.plusu_bitBolsaDinero != true)
                    .Sum(pu => (double?)((pu.plusu_valor ?? 0) + (pu.plusu_valor_iva ?? 0))) ?? 0;
                // Subscriber plans and courtesies charged to the bag are kept among the special plans.
                valorConsumido += context.gim_planes_usuario_especiales
                    .Where(pe => pe.cdgimnasio == cdgimnasio && pe.plusu_numero_fact_titular == numeroFactura
                        && pe.plusu_fkdia_codigo == idResolucion && pe.plusu_est_anulada != true)
                    .Sum(pe => (double?)((pe.plusu_valor ?? 0) + (pe.plusu_valor_iva ?? 0))) ?? 0;

                // valorAbonados is the plain difference, so it goes negative when more than the
                // bag holds was charged to it.
                dt.Rows.Add(bolsa.plusu_numero_fact, bolsa.plusu_identifi_cliente, valorFactura, valorConsumido, valorFactura - valorConsumido);
                return dt;
            }
        }

        /// <summary>
        /// The invoice of client cc with this number in the branch, for electronic invoicing;
        /// null when there is none.
        /// </summary>
        public gim_planes_usuario getFacturaFE(int cdgimnasio, int idFactura, int idSucursal, string cc)
        {
            using (AbstractEntityDataContext context = this.instanciaOBJCn())
            {
                // No annulment filter, so an annulled invoice is returned too.
                return context.gim_planes_usuario.FirstOrDefault(pu => pu.cdgimnasio == cdgimnasio
                    && pu.plusu_numero_fact == idFactura && pu.plusu_sucursal == idSucursal
                    && pu.plusu_identifi_cliente.Trim() == cc.Trim());
            }
        }

        /// <summary>
        /// Id (cdplusu) of the client's current plan; when there is none, the id (cdplusuesp) of
        /// the current courtesy; 0 when neither exists.
        /// </summary>
        public int GetIdPlanOCortesiaActualDelCliente(string Identificacion, int cdgimnasio)
        {
            // Uses the current moment, of which only the date counts.
            return GetIdPlanOCortesiaActualDelClienteByClassDate(Identificacion, cdgimnasio, DateTime.Now);
        }

        /// <summary>
        /// As GetIdPlanOCortesiaActualDelCliente, for the plan or courtesy valid on the class date.
        /// </summary>
        public int GetIdPlanOCortesiaActualDelClienteByClassDate(string Identificacion, int cdgimnasio, DateTime fechaClase)
        {
            using (AbstractEntityDataContext context = this.instanciaOBJCn())
            {
                // Only the date of fechaClase matters: a class at 18:00 uses whatever is valid
                // that whole day.
                DateTime fecha = fechaClase.Date;
                // Invoices are tried first, soonest expiry first, so of two overlapping plans the
                // one ending first is used. Courtesies are read only when no invoice covers the
                // date.
                gim_planes_usuario plan = context.gim_planes_usuario
                    .Where(pu => pu.plusu_identifi_cliente.Trim() == Identificacion.Trim()
                        && pu.cdgimnasio == cdgimnasio
                        && pu.plusu_est_anulada != true
                        && pu.plusu_codigo_plan != 999
                        && Convert.ToDateTime(pu.plusu_fecha_inicio).Date <= fecha
                        && Convert.ToDateTime(pu.plusu_fecha_vcto).Date >= fecha)
                    .OrderBy(pu => pu.plusu_fecha_vcto).FirstOrDefault();
                if (plan != null)
                    return plan.cdplusu;

                // The courtesy query has no plan-999 condition.
                gim_planes_usuario_especiales cortesia = context.gim_planes_usuario_especiales
                    .Where(pe => pe.plusu_identifi_cliente.Trim() == Identificacion.Trim()
                        && pe.cdgimnasio == cdgimnasio
                        && pe.plusu_est_anulada != true
                        && Convert.ToDateTime(pe.plusu_fecha_inicio).Date <= fecha
                        && Convert.ToDateTime(pe.plusu_fecha_vcto).Date >= fecha)
                    .OrderBy(pe => pe.plusu_fecha_vcto).FirstOrDefault();
                return cortesia == null ? 0 : cortesia.cdplusuesp;
            }
        }

        /// <summary>
        /// Points (megas) the client has available in the gym: the sum of the client's movements
        /// in gim_megas.
        /// </summary>
        public int GetMegasDisponibles(int cdgimnasio, string Identificacion)
        {
            using (AbstractEntityDataContext context = this.instanciaOBJCn())
            {
                // Every movement row of the client adds its points. The (int?) cast turns the sum
                // over no rows into null, and ?? makes it 0.
                return context.gim_megas
                    .Where(m => m.cdgimnasio == cdgimnasio && m.intmeg_identifi_cliente.Trim() == Identificacion.Trim())
                    .Sum(m => (int?)m.intmeg_puntos) ?? 0;
            }
        }

        /// <summary>
        /// Number of clients (identifications) that sp_InformeDemograficoObjetivos lists for the
        /// branch, range and action; the parameter is the filter value of the action (how they
        /// heard of the gym, objective, gender, first time), the ages bound the age actions.
        /// </summary>
        private int contarClientesDemografico(int cdgimnasio, int idSucursal, DateTime fechaDesde, DateTime fechaHasta, string accion, int parametro, int edadDesde, int edadHasta, bool incluirFactura, bool incluirCortesia)
        {
            // Each row of the first table counts as one; no DataSet or no table gives 0.
            DataSet ds = new InformeBll(cdgimnasio).GetDatosInformeDemografico(cdgimnasio, idSucursal, fechaDesde, fechaHasta, parametro, accion, edadDesde, edadHasta, incluirFactura, incluirCortesia);
            return (ds == null || ds.Tables.Count == 0) ? 0 : ds.Tables[0].Rows.Count;
        }

        /// <summary>
        /// The wrappers below differ only in the action name and in which of parametro and the age
        /// bounds they fill; the unused ones go as 0. Each "Activos..." and "Inscritos..." pair
        /// shares its filter value, and the procedure decides what each action counts.
        /// </summary>
        public int listaIdentificacionClientesActivosBySucursalFecha(int cdgimnasio, int idSucursal, DateTime fechaDesde, DateTime fechaHasta, bool incluirFactura, bool incluirCortesia)
        {
            return contarClientesDemografico(cdgimnasio, idSucursal, fechaDesde, fechaHasta, "Activos", 0, 0, 0, incluirFactura, incluirCortesia);
        }

        public int listaIdentificacionClientesInscritosBySucursalFecha(int cdgimnasio, int idSucursal, DateTime fechaDesde, DateTime fechaHasta, bool incluirFactura, bool incluirCortesia)
        {
            return contarClientesDemografico(cdgimnasio, idSucursal, fechaDesde, fechaHasta, "Inscritos", 0, 0, 0, incluirFactura, incluirCortesia);
        }

        public int listaIdentificacionClientesActivosBySucursalFechaComoSupo(int cdgimnasio, int idSucursal, DateTime fechaDesde, DateTime fechaHasta, int idComoSupo, bool incluirFactura, bool incluirCortesia)
        {
            return contarClientesDemografico(cdgimnasio, idSucursal, fechaDesde, fechaHasta, "ActivosComoSupo", idComoSupo, 0, 0, incluirFactura, incluirCortesia);
        }

        public int listaIdentificacionClientesInscritosBySucursalFechaComoSupo(int cdgimnasio, int idSucursal, DateTime fechaDesde, DateTime fechaHasta, int idComoSupo, bool incluirFactura, bool incluirCortesia)
        {
            return contarClientesDemografico(cdgimnasio, idSucursal, fechaDesde, fechaHasta, "InscritosComoSupo", idComoSupo, 0, 0, incluirFactura, incluirCortesia);
        }

        public int listaIdentificacionClientesActivosBySucursalFechaEdad(int cdgimnasio, int idSucursal, DateTime fechaDesde, DateTime fechaHasta, int edadDesde, int edadHasta, bool incluirFactura, bool incluirCortesia)
        {
            return contarClientesDemografico(cdgimnasio, idSucursal, fechaDesde, fechaHasta, "ActivosEdad", 0, edadDesde, edadHasta, incluirFactura, incluirCortesia);
        }

        public int listaIdentificacionClientesInscritosBySucursalFechaEdad(int cdgimnasio, int idSucursal, DateTime fechaDesde, DateTime fechaHasta, int edadDesde, int edadHasta, bool incluirFactura, bool incluirCortesia)
        {
            return contarClientesDemografico(cdgimnasio, idSucursal, fechaDesde, fechaHasta, "InscritosEdad", 0, edadDesde, edadHasta, incluirFactura, incluirCortesia);
        }

        public int listaIdentificacionClientesActivosBySucursalFechaObjetivo(int cdgimnasio, int idSucursal, DateTime fechaDesde, DateTime fechaHasta, int idObjetivo, bool incluirFactura, bool incluirCortesia)
        {
            return contarClientesDemografico(cdgimnasio, idSucursal, fechaDesde, fechaHasta, "ActivosObjetivo", idObjetivo, 0, 0, incluirFactura, incluirCortesia);
        }

        public int listaIdentificacionClientesInscritosBySucursalFechaObjetivo(int cdgimnasio, int idSucursal, DateTime fechaDesde, DateTime fechaHasta, int idObjetivo, bool incluirFactura, bool incluirCortesia)
        {
            return contarClientesDemografico(cdgimnasio, idSucursal, fechaDesde, fechaHasta, "InscritosObjetivo", idObjetivo, 0, 0, incluirFactura, incluirCortesia);
        }

        public int listaIdentificacionClientesActivosBySucursalFechaGenero(int cdgimnasio, int idSucursal, DateTime fechaDesde, DateTime fechaHasta, int idGenero, bool incluirFactura, bool incluirCortesia)
        {
            return contarClientesDemografico(cdgimnasio, idSucursal, fechaDesde, fechaHasta, "ActivosGenero", idGenero, 0, 0, incluirFactura, incluirCortesia);
        }

        public int listaIdentificacionClientesInscritosBySucursalFechaGenero(int cdgimnasio, int idSucursal, DateTime fechaDesde, DateTime fechaHasta, int idGenero, bool incluirFactura, bool incluirCortesia)
        {
            return contarClientesDemografico(cdgimnasio, idSucursal, fechaDesde, fechaHasta, "InscritosGenero", idGenero, 0, 0, incluirFactura, incluirCortesia);
        }

        /// <summary>
        /// primeraVez is 1 for clients on their first enrolment, 0 for returning ones.
        /// </summary>
        public int listaIdentificacionClientesActivosBySucursalFechaPrimeraVez(int cdgimnasio, int idSucursal, DateTime fechaDesde, DateTime fechaHasta, int primeraVez, bool incluirFactura, bool incluirCortesia)
        {
            return contarClientesDemografico(cdgimnasio, idSucursal, fechaDesde, fechaHasta, "ActivosPrimeraVez", primeraVez, 0, 0, incluirFactura, incluirCortesia);
        }

        public int listaIdentificacionClientesInscritosBySucursalFechaPrimeraVez(int cdgimnasio, int idSucursal, DateTime fechaDesde, DateTime fechaHasta, int primeraVez, bool incluirFactura, bool incluirCortesia)
        {
            return contarClientesDemografico(cdgimnasio, idSucursal, fechaDesde, fechaHasta, "InscritosPrimeraVez", primeraVez, 0, 0, incluirFactura, incluirCortesia);
        }


        /// <summary>
        /// Invoice report for one gym from vw_consultafactura. With filtrarFechas set, purchases
        /// from fechaFiltroDesde to fechaFiltroHasta, both inclusive by date; otherwise the three
        /// months up to fechaFiltroDesde, as the courtesy report does.
        /// </summary>
        public DataTable consultaFacturasUsuariosGymComp(int cdGimnasio, bool filtrarFechas, DateTime fechaFiltroDesde, DateTime fechaFiltroHasta)
        {
            FuncionesGenerales fg = new FuncionesGenerales();
            using (AbstractEntityDataContext context = this.instanciaOBJCn())
            {
                // No time limit for this query.
                context.CommandTimeout = 0;
                // Without filtrarFechas, the range runs from three months before fechaFiltroDesde
                // up to fechaFiltroDesde, and fechaFiltroHasta is ignored: a desde on the 15th
                // gives the 15th three months earlier to the 15th. Both ends are compared by date,
                // so both are inclusive.
                DateTime desde = filtrarFechas ? fechaFiltroDesde.Date : fechaFiltroDesde.AddMonths(-3).Date;
                DateTime hasta = filtrarFechas ? fechaFiltroHasta.Date : fechaFiltroDesde.Date;
                List<vw_consultafactura> listFacturas = context.vw_consultafactura.Where(PU => PU.cdgimnasio == cdGimnasio && Convert.ToDateTime(PU.plusu_fecha_compra).Date >= desde && Convert.ToDateTime(PU.plusu_fecha_compra).Date <= hasta).ToList();
                DataTable dtFacturas = fg.LINQToDataTable<vw_consultafactura>(listFacturas);
                // The table name tells the two modes apart.
                dtFacturas.TableName = filtrarFechas ? "dtFacturaFecha" : "dtFactura";
                return dtFacturas;
            }
        }

        /// <summary>
        /// Non-annulled plans (invoices) of the client, newest purchase first; plan 999 is left out.
        /// </summary>
        public List<gim_planes_usuario> GetHistorialPlanesValidas(string Identificacion, int cdgimnasio)
        {
            using (AbstractEntityDataContext context = this.instanciaOBJCn())
            {
                // Expired and future invoices are both kept; only annulled ones and plan 999 are
                // left out.
                return context.gim_planes_usuario
                    .Where(pu => pu.plusu_identifi_cliente.Trim() == Identificacion.Trim()
                        && pu.cdgimnasio == cdgimnasio
                        && pu.plusu_est_anulada != true
                        && pu.plusu_codigo_plan != 999)
                    .OrderByDescending(pu => pu.plusu_fecha_compra).ToList();
            }
        }

        /// <summary>
        /// True when the client has a current (not expired, not annulled) invoice.
        /// </summary>
        public bool IsFacturaActiva(int cdgimnasio, string Identificacion)
        {
            // Courtesies do not count. Note that the argument order differs from
            // GetPlanActualDelCliente.
            return GetPlanActualDelCliente(Identificacion, cdgimnasio) != null;
        }

        /// <summary>
        /// Id (cdplusu) of the client's current plan in the gym; 0 when there is none.
        /// </summary>
        public int GetPlanActualDelClientebyGim(string Identificacion, int cdgimnasio)
        {
            gim_planes_usuario plan = GetPlanActualDelCliente(Identificacion, cdgimnasio);
            // Same selection as GetPlanActualDelCliente, reduced to its id.
            return plan == null ? 0 : plan.cdplusu;
        }

        /// <summary>
        /// The client's current special plan (courtesy); null when there is none.
        /// </summary>
        public gim_planes_usuario_especiales GetPlanEspecialActualDelCliente(string Identificacion, int cdgimnasio)
        {
            // The courtesy object is created with this object's gym code, not with cdgimnasio.
            return new PlanesUsuarioEspecialBll(_cdgimnasio).GetPlanActualDelCliente(Identificacion, cdgimnasio);
        }

        /// <summary>
        /// The latest current plan of the client that has not been warned about yet (plusu_avisado);
        /// null when there is none.
        /// </summary>
        public gim_planes_usuario GetUltimoPlanDelClienteNoAvisado(string Identificacion, int cdgimnasio)
        {
            using (AbstractEntityDataContext context = this.instanciaOBJCn())
            {
                // Like GetUltimoPlanDelCliente, but only invoices whose expiry still lies ahead
                // qualify.
                return context.gim_planes_usuario
                    .Where(pu => pu.plusu_identifi_cliente.Trim() == Identificacion.Trim()
                        && pu.cdgimnasio == cdgimnasio
                        && pu.plusu_est_anulada != true
                        && pu.plusu_codigo_plan != 999
                        && pu.plusu_avisado != true
                        && pu.plusu_fecha_vcto >= DateTime.Now)
                    .OrderByDescending(pu => pu.plusu_fecha_vcto).FirstOrDefault();
            }
        }

        /// <summary>
        /// A gifted invoice: the non-annulled invoice with this number in the branch; null when
        /// there is none.
        /// </summary>
        public gim_planes_usuario GetPlanByNumFacturaRegalo(int NumeroFactura, int cdgimnasio, int idSucursal)
        {
            using (AbstractEntityDataContext context = this.instanciaOBJCn())
            {
                // Only non-annulled invoices, with no client condition.
                return context.gim_planes_usuario.FirstOrDefault(p => p.plusu_numero_fact == NumeroFactura
                    && p.cdgimnasio == cdgimnasio && p.plusu_sucursal == idSucursal && p.plusu_est_anulada != true);
            }
        }

        /// <summary>
        /// Invoice by number, client, resolution (DIAN code) and branch; null when there is none.
        /// </summary>
        public gim_planes_usuario GetPlanByNumFacturaDianid(int NumeroFactura, int cdgimnasio, string Identificacion, int idDian, int idSucursal)
        {
            using (AbstractEntityDataContext context = this.instanciaOBJCn())
            {
                return context.gim_planes_usuario.FirstOrDefault(p => p.plusu_numero_fact == NumeroFactura
                    && p.cdgimnasio == cdgimnasio && p.plusu_identifi_cliente.Trim() == Identificacion.Trim()
                    && p.plusu_fkdia_codigo == idDian && p.plusu_sucursal == idSucursal);
            }
        }

        /// <summary>
        /// Invoice by number, client and resolution (DIAN code); null when there is none.
        /// </summary>
        public gim_planes_usuario PlandeusuarioIdentificacionFactResolucion(int NumeroFactura, string Identificacion, int cdgimnasio, int idDian)
        {
            using (AbstractEntityDataContext context = this.instanciaOBJCn())
            {
                return context.gim_planes_usuario.FirstOrDefault(p => p.plusu_numero_fact == NumeroFactura
                    && p.cdgimnasio == cdgimnasio && p.plusu_identifi_cliente.Trim() == Identificacion.Trim()
                    && p.plusu_fkdia_codigo == idDian);
            }
        }

        /// <summary>
        /// Invoice of client cc by number in the branch; null when there is none.
        /// </summary>
        public gim_planes_usuario GetFacturaIDSuc(string Identificacion, int cdgimnasio, int NumeroFactura, int idSucursal)
        {
            // Reorders the arguments for getFacturaFE, so annulled invoices are returned too.
            return getFacturaFE(cdgimnasio, NumeroFactura, idSucursal, Identificacion);
        }

        /// <summary>
        /// Invoice by number, resolution (DIAN code) and client; null when there is none.
        /// </summary>
        public gim_planes_usuario getFacturaCedulaNumeroResolucion(int cdgimnasio, int NumeroFactura, int idDian, string Identificacion)
        {
            // Reorders the arguments for PlandeusuarioIdentificacionFactResolucion.
            return PlandeusuarioIdentificacionFactResolucion(NumeroFactura, Identificacion, cdgimnasio, idDian);
        }

        /// <summary>
        /// Invoice by its replication key: number, branch, gym and DIAN code; null when there is none.
        /// </summary>
        public gim_planes_usuario GetPlanUsuario(int NumeroFact, int IdSucursal, int cdgimnasio, int fkDian)
        {
            using (AbstractEntityDataContext context = this.instanciaOBJCn())
            {
                // The same four-part key that UpdatePlanUsuario and
                // RetornarPlanesUsuarioModificados use to find a stored invoice.
                return context.gim_planes_usuario.FirstOrDefault(p => p.plusu_numero_fact == NumeroFact && p.plusu_sucursal == IdSucursal && p.cdgimnasio == cdgimnasio && p.plusu_fkdia_codigo == fkDian);
            }
        }

        /// <summary>
        /// Inserts the invoice as it comes.
        /// </summary>
        public bool InsertPlanUsuario(gim_planes_usuario planUsuario)
        {
            using (AbstractEntityDataContext context = this.instanciaOBJCn())
            {
                // SubmitChanges reads any database-generated columns back into planUsuario.
                context.gim_planes_usuario.InsertOnSubmit(planUsuario);
                context.SubmitChanges();
                return true;
            }
        }

        /// <summary>
        /// Moves the client's current plan to another branch. False when the client has no current
        /// plan.
        /// </summary>
        public bool changeplanbranch(string Identificacion, int cdgimnasio, int idSucursal)
        {
            using (AbstractEntityDataContext context = this.instanciaOBJCn())
            {
                // Same choice as GetPlanActualDelCliente, except that invoices bought and expiring
                // on the same day are not excluded.
                gim_planes_usuario planUsuario = context.gim_planes_usuario
                    .Where(pu => pu.plusu_identifi_cliente.Trim() == Identificacion.Trim()
                        && pu.cdgimnasio == cdgimnasio
                        && pu.plusu_est_anulada != true
                        && pu.plusu_codigo_plan != 999
                        && pu.plusu_fecha_vcto >= DateTime.Now)
                    .OrderBy(pu => pu.plusu_fecha_vcto).FirstOrDefault();
                if (planUsuario == null)
                    return false;
                // Only plusu_sucursal changes; plusu_sede and plusu_intfkSucursalPlan keep their
                // values.
                planUsuario.plusu_sucursal = idSucursal;
                context.SubmitChanges();
                return true;
            }
        }

        /// <summary>
        /// Invoices flagged plusu_modificado = 1, pending sync from the web to the local program.
        /// </summary>
        public DataTable Consultar_PlanesUsuarioModificadosWEBtoNET(int cdgimnasio)
        {
            using (AbstractEntityDataContext context = this.instanciaOBJCn())
            {
                // Annulled and plan-999 rows are included: every row flagged 1 is sent.
                List<gim_planes_usuario> planes = context.gim_planes_usuario.Where(p => p.plusu_modificado == 1 && p.cdgimnasio == cdgimnasio).ToList();
                DataTable dt = new FuncionesGenerales().LINQToDataTable(planes);
                dt.TableName = "gim_planes_usuario";
                return dt;
            }
        }

        /// <summary>
        /// Clears the pending-sync flag for one invoice, matched on number, branch, gym and DIAN
        /// code. Returns true even when no row matches.
        /// </summary>
        public bool CambiarEstadoPlanesUsuarioWEBtoNET(int NumeroFact, int IdSucursal, int cdgimnasio, int fkDian)
        {
            using (AbstractEntityDataContext context = this.instanciaOBJCn())
            {
                // Uses the same key as GetPlanUsuario, so a row cleared here is the row the local
                // program sent.
                gim_planes_usuario planUsuario = context.gim_planes_usuario.FirstOrDefault(p => p.plusu_numero_fact == NumeroFact && p.plusu_sucursal == IdSucursal && p.cdgimnasio == cdgimnasio && p.plusu_fkdia_codigo == fkDian);
                if (planUsuario != null)
                {
                    planUsuario.plusu_modificado = 0;
                    context.SubmitChanges();
                }
                return true;
            }
        }

        /// <summary>
        /// Courtesies that belong to the invoice (num_facturaPertenecia).
        /// </summary>
        public List<gim_planes_usuario_especiales> GetCorteciasByNumFactura(int NumeroFactura, int cdgimnasio)
        {
            using (AbstractEntityDataContext context = this.instanciaOBJCn())
            {
                // Matched by invoice number alone, unlike consultaPlanesCompartidosFactura, which
                // also needs resolution and branch.
                return context.gim_planes_usuario_especiales.Where(pe => pe.cdgimnasio == cdgimnasio
                    && pe.num_facturaPertenecia == NumeroFactura && pe.plusu_est_anulada != true).ToList();
            }
        }

        /// <summary>
        /// Non-annulled invoices of the client, newest purchase first, optionally only those bought
        /// between the two dates (by date). The valor column is the base value plus IVA.
        /// </summary>
        private DataTable dtPlanesCliente(string Identificacion, int cdgimnasio, DateTime? fechaDesde, DateTime? fechaHasta)
        {
            FuncionesGenerales fg = new FuncionesGenerales();
            using (AbstractEntityDataContext context = this.instanciaOBJCn())
            {
                // Each optional bound is written as "null or condition", so one query serves both
                // callers, and GetValueOrDefault avoids reading .Value inside the expression. Both
                // bounds compare dates only and are inclusive. The join drops invoices whose plan
                // has no row for this gym.
                var listaHistorialPlanes = from pu in context.gim_planes_usuario
                                           join plan in context.gim_planes on pu.plusu_codigo_plan equals plan.pla_codigo
                                           where pu.plusu_identifi_cliente.Trim() == Identificacion.Trim() && pu.cdgimnasio == cdgimnasio
                                           && plan.cdgimnasio == cdgimnasio && pu.plusu_est_anulada != true
                                           && pu.plusu_codigo_plan != 999
                                           && (fechaDesde == null || Convert.ToDateTime(pu.plusu_fecha_compra).Date >= fechaDesde.GetValueOrDefault().Date)
                                           && (fechaHasta == null || Convert.ToDateTime(pu.plusu_fecha_compra).Date <= fechaHasta.GetValueOrDefault().Date)
                                           orderby pu.plusu_fecha_compra descending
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
                                           };
                DataTable dt = fg.LINQToDataTable(listaHistorialPlanes.ToList());
                dt.TableName = "tbl";
                return dt;
            }
        }

        /// <summary>
        /// No date bounds: the whole non-annulled history.
        /// </summary>
        public DataTable dtPlanAllClients(string Identificacion, int cdgimnasio)
        {
            return dtPlanesCliente(Identificacion, cdgimnasio, null, null);
        }

        /// <summary>
        /// Both dates are inclusive by date, whatever their time parts.
        /// </summary>
        public DataTable dtPlanCliente(string Identificacion, int cdgimnasio, DateTime FechaDesde, DateTime FechaHasta)
        {
            return dtPlanesCliente(Identificacion, cdgimnasio, FechaDesde, FechaHasta);
        }

        /// <summary>
        /// The client's courtesies bought between the two dates (by date), in the shape of
        /// dtCortesiasAllClients.
        /// </summary>
        public DataTable dtCortesiasCliente(string Identificacion, int cdgimnasio, DateTime FechaDesde, DateTime FechaHasta)
        {
            // All courtesies are loaded, then filtered in memory: Clone copies the columns without
            // rows, and ImportRow copies each kept row.
            DataTable todas = new PlanesUsuarioEspecialBll(_cdgimnasio).dtCortesiasAllClients(Identificacion, cdgimnasio);
            DataTable dt = todas.Clone();
            foreach (DataRow row in todas.Rows)
            {
                // Rows without a purchase date are dropped.
                if (row["fecha_compra"] == DBNull.Value) continue;
                DateTime compra = Convert.ToDateTime(row["fecha_compra"]).Date;
                // Both sides are compared by date, so a FechaHasta at 08:00 still keeps a purchase
                // made at 23:00 that day.
                if (compra >= FechaDesde.Date && compra <= FechaHasta.Date)
                    dt.ImportRow(row);
            }
            return dt;
        }


        /// <summary>
        /// GetInvoicesByClient with the arguments in the order this caller gives them.
        /// </summary>
        public DataSet GetInvoicesClient(string action, string clientId, int planId, int gymId)
        {
            return GetInvoicesByClient(gymId, clientId, action, planId);
        }

        /// <summary>
        /// The client's latest plan while its enrolment still holds: until its expiry plus the
        /// enrolment days of its plan (pla_diasinscripcion). Null otherwise.
        /// </summary>
        public gim_planes_usuario GetPlanActualDelClienteWithDiasinscripcion(string Identificacion, int cdgimnasio)
        {
            // If the latest plan expired 20 days ago, 30 enrolment days keep the enrolment date
            // ahead and the plan is returned, while 10 days give null. The comparison is by date,
            // so the last enrolment day still counts.
            ePlanActualInscripcion vencimientos = GetVencimientoPlanDelClienteConDiasInscripcion(Identificacion, cdgimnasio);
            if (vencimientos == null || vencimientos.fecha_vcto_ins.Date < DateTime.Now.Date)
                return null;
            // The returned plan comes from the same selection, read a second time.
            return GetUltimoPlanDelCliente(Identificacion, cdgimnasio);
        }

        /// <summary>
        /// Invoice number, plan name and expiry (dd/MM/yyyy) of the latest current plan not yet
        /// warned about; null when there is none.
        /// </summary>
        public ePlanClient getLastPlanClientNotWarned(string Identificacion, int cdgimnasio)
        {
            gim_planes_usuario planUsuario = GetUltimoPlanDelClienteNoAvisado(Identificacion, cdgimnasio);
            if (planUsuario == null)
                return null;
            using (AbstractEntityDataContext context = this.instanciaOBJCn())
            {
                // A plan code missing from gim_planes gives an empty name.
                string nombrePlan = context.gim_planes.Where(p => p.cdgimnasio == cdgimnasio && p.pla_codigo == planUsuario.plusu_codigo_plan)
                    .Select(p => p.pla_descripc).FirstOrDefault();
                return new ePlanClient
                {
                    numberInvoice = planUsuario.plusu_numero_fact,
                    planName = nombrePlan ?? "",
                    dateExpired = planUsuario.plusu_fecha_vcto == null ? "" : Convert.ToDateTime(planUsuario.plusu_fecha_vcto).ToString("dd/MM/yyyy")
                };
            }
        }

        /// <summary>
        /// Plan history of the client with the branch of each invoice, newest purchase first;
        /// annulled invoices and plan 999 are left out.
        /// </summary>
        public List<eListaPlanes> GetHistorialPlanesConPreaList(string Identificacion, int cdgimnasio)
        {
            using (AbstractEntityDataContext db = this.instanciaOBJCn())
            {
                // Plans are joined by code, with the gym tested in the where clause. Branches are
                // left-joined on branch and gym, so an invoice whose branch row is missing stays
                // in the list with Sucursal null.
                var lista = (from plusu in db.gim_planes_usuario
                             join plan in db.gim_planes on plusu.plusu_codigo_plan equals plan.pla_codigo
                             join suc in db.gim_sucursales on new { id = plusu.plusu_sucursal, gym = plusu.cdgimnasio } equals new { id = suc.suc_intpkIdentificacion, gym = suc.cdgimnasio } into sucj
                             from suc in sucj.DefaultIfEmpty()
                             where plusu.plusu_identifi_cliente.Trim() == Identificacion.Trim() && plusu.cdgimnasio == cdgimnasio
                             && plan.cdgimnasio == cdgimnasio && plusu.plusu_est_anulada != true && plusu.plusu_codigo_plan != 999
                             orderby plusu.plusu_fecha_compra descending
                             select new
                             {
                                 NombrePlan = plan.pla_descripc,
                                 Sucursal = suc.suc_strNombre,
                                 FechaCompra = plusu.plusu_fecha_compra,
                                 FechaInicio = plusu.plusu_fecha_inicio,
                                 FechaVencimiento = plusu.plusu_fecha_vcto,
                                 Valor = plusu.plusu_valor,
                                 NumFactura = plusu.plusu_numero_fact,
                                 Online = plusu.plusu_bitregistroonline,
                                 IdSucursal = plusu.plusu_sucursal,
                                 IdDian = plusu.plusu_fkdia_codigo
                             }).ToList();
                // The payment forms of each invoice's payment lines, by name.
                List<int> facturas = lista.Select(x => x.NumFactura).Distinct().ToList();
                // Payment lines are read for every invoice number of the list at once, and the
                // (int?) cast gives both sides of the composite key the same types. The query
                // narrows by number only; the later match on branch and resolution keeps out the
                // lines of same-numbered invoices elsewhere.
                var formas = (from det in db.gim_detalle_factura
                              join fp in db.gim_formas_pago on new { cod = det.det_codigo_pago, gym = det.cdgimnasio } equals new { cod = (int?)fp.pag_codigo, gym = fp.cdgimnasio }
                              where det.cdgimnasio == cdgimnasio && facturas.Contains(det.det_factura)
                              select new { det.det_factura, det.det_sucursal, det.det_fkdia_codigo, fp.pag_descrip }).ToList();

                // Only FechaInicio is formatted here (dd/MM/yyyy, or "" when null); the other
                // dates stay as stored. An invoice with no payment lines gets an empty list.
                return lista.Select(x => new eListaPlanes
                {
                    NombrePlan = x.NombrePlan,
                    Sucursal = x.Sucursal,
                    FechaCompra = x.FechaCompra,
                    FechaInicio = x.FechaInicio == null ? "" : Convert.ToDateTime(x.FechaInicio).ToString("dd/MM/yyyy"),
                    FechaVencimiento = x.FechaVencimiento,
                    Valor = x.Valor,
                    NumFactura = x.NumFactura,
                    TipoCompra = x.Online == true ? "COMPRA ONLINE" : "COMPRA PRESENCIAL",
                    IdSucursal = x.IdSucursal,
                    FormasPago = formas.Where(f => f.det_factura == x.NumFactura && f.det_sucursal == x.IdSucursal && f.det_fkdia_codigo == x.IdDian)
                        .Select(f => f.pag_descrip).ToList()
                }).ToList();
            }
        }

        /// <summary>
        /// The client's non-annulled invoices bought online, newest first, with their purchase,
        /// start and expiry dates.
        /// </summary>
        public DataTable GetHistorialPlanesOnline(string Identificacion, int cdgimnasio)
        {
            using (AbstractEntityDataContext db = this.instanciaOBJCn())
            {
                // No plan-999 condition and no join here, so invoices of plans missing from
                // gim_planes are kept.
                var lista = (from plusu in db.gim_planes_usuario
                             where plusu.plusu_identifi_cliente.Trim() == Identificacion.Trim() && plusu.cdgimnasio == cdgimnasio
                             && plusu.plusu_est_anulada != true && plusu.plusu_bitregistroonline == true
                             orderby plusu.plusu_fecha_compra descending
                             select new
                             {
                                 NumFactura = plusu.plusu_numero_fact,
                                 CodPlan = plusu.plusu_codigo_plan,
                                 FechaCompra = plusu.plusu_fecha_compra,
                                 FechaInicio = plusu.plusu_fecha_inicio,
                                 FechaVencimiento = plusu.plusu_fecha_vcto,
                                 IdSucursal = plusu.plusu_sucursal
                             }).ToList();
                DataTable dt = new FuncionesGenerales().LINQToDataTable(lista);
                dt.TableName = "HistorialPlanesOnline";
                return dt;
            }
        }

        /// <summary>
        /// Plan history of the client for the API, newest purchase first, dates as dd/MM/yyyy.
        /// </summary>
        public List<PlanUserHistory> GetHistorialPlanesApi(string Identificacion, int cdgimnasio)
        {
            using (AbstractEntityDataContext db = this.instanciaOBJCn())
            {
                // Annulled invoices are included and reported through StateAnulled; plan 999 is
                // left out.
                var lista = (from plusu in db.gim_planes_usuario
                             join plan in db.gim_planes on plusu.plusu_codigo_plan equals plan.pla_codigo
                             join suc in db.gim_sucursales on new { id = plusu.plusu_sucursal, gym = plusu.cdgimnasio } equals new { id = suc.suc_intpkIdentificacion, gym = suc.cdgimnasio } into sucj
                             from suc in sucj.DefaultIfEmpty()
                             where plusu.plusu_identifi_cliente.Trim() == Identificacion.Trim() && plusu.cdgimnasio == cdgimnasio
                             && plan.cdgimnasio == cdgimnasio && plusu.plusu_codigo_plan != 999
                             orderby plusu.plusu_fecha_compra descending
                             select new { plusu, plan.pla_descripc, plan.pla_tipo, suc.suc_strNombre }).ToList();

                // expirantionPlan compares with the current time, so an invoice expiring today at
                // 00:00 is "Vencido" by morning; no expiry date counts as "Vigente".
                return lista.Select(x => new PlanUserHistory
                {
                    InvoiceNumber = x.plusu.plusu_numero_fact,
                    TypeSale = x.plusu.plusu_bitregistroonline == true ? "COMPRA ONLINE" : "COMPRA PRESENCIAL",
                    IdPlan = Convert.ToString(x.plusu.plusu_codigo_plan),
                    PlanName = x.pla_descripc,
                    SaleDate = x.plusu.plusu_fecha_compra == null ? "" : Convert.ToDateTime(x.plusu.plusu_fecha_compra).ToString("dd/MM/yyyy"),
                    StartDate = x.plusu.plusu_fecha_inicio == null ? "" : Convert.ToDateTime(x.plusu.plusu_fecha_inicio).ToString("dd/MM/yyyy"),
                    ExpirantionDate = x.plusu.plusu_fecha_vcto == null ? "" : Convert.ToDateTime(x.plusu.plusu_fecha_vcto).ToString("dd/MM/yyyy"),
                    StateAnulled = x.plusu.plusu_est_anulada == true ? "SI" : "NO",
                    StateNotify = x.plusu.plusu_avisado == true ? "SI" : "NO",
                    PlanType = Convert.ToString(x.pla_tipo),
                    Branch = x.suc_strNombre,
                    Value = x.plusu.plusu_valor,
                    expirantionPlan = x.plusu.plusu_fecha_vcto != null && x.plusu.plusu_fecha_vcto < DateTime.Now,
                    expirantionPlanDes = x.plusu.plusu_fecha_vcto != null && x.plusu.plusu_fecha_vcto < DateTime.Now ? "Vencido" : "Vigente"
                }).ToList();
            }
        }


        /// <summary>
        /// Type, name, dates and cost (value plus IVA) of a client's plan for the contract.
        /// </summary>
        private ePlanVigenteClienteParaContrato planParaContrato(gim_planes_usuario planUsuario, int cdgimnasio)
        {
            // Convert.ToDateTime turns a null date into DateTime.MinValue, and a missing plan
            // gives an empty type and name; a null value or VAT counts as 0.
            if (planUsuario == null)
                return null;
            using (AbstractEntityDataContext db = this.instanciaOBJCn())
            {
                gim_planes plan = db.gim_planes.FirstOrDefault(pl => pl.cdgimnasio == cdgimnasio && pl.pla_codigo == planUsuario.plusu_codigo_plan);
                return new ePlanVigenteClienteParaContrato
                {
                    strTipoPlan = plan == null ? "" : plan.pla_tipo,
                    strNombrePlan = plan == null ? "" : plan.pla_descripc,
                    dtmFechaCompraPlan = Convert.ToDateTime(planUsuario.plusu_fecha_compra),
                    dtmFechaInicioPlan = Convert.ToDateTime(planUsuario.plusu_fecha_inicio),
                    dtmFechaVencimientoPlan = Convert.ToDateTime(planUsuario.plusu_fecha_vcto),
                    dblCostoPlan = Convert.ToDouble(planUsuario.plusu_valor ?? 0) + Convert.ToDouble(planUsuario.plusu_valor_iva ?? 0)
                };
            }
        }

        /// <summary>
        /// The client's current plan for the contract; null when there is none.
        /// </summary>
        public ePlanVigenteClienteParaContrato GetPlanActualDelClienteParaContrato(string Identificacion, int cdgimnasio)
        {
            // GetPlanActualDelCliente chooses the plan, and its null passes straight through.
            return planParaContrato(GetPlanActualDelCliente(Identificacion, cdgimnasio), cdgimnasio);
        }

        /// <summary>
        /// The client's latest non-annulled invoice of plan codPlan in the branch, for the
        /// contract; null when there is none.
        /// </summary>
        public ePlanVigenteClienteParaContrato GetPlanClienteParaContratoPorCodPlan(string Identificacion, int cdgimnasio, int idSucursal, int codPlan)
        {
            using (AbstractEntityDataContext context = this.instanciaOBJCn())
            {
                // The latest purchase of that plan in that branch, expired or not.
                gim_planes_usuario planUsuario = context.gim_planes_usuario
                    .Where(pu => pu.plusu_identifi_cliente.Trim() == Identificacion.Trim()
                        && pu.cdgimnasio == cdgimnasio && pu.plusu_sucursal == idSucursal
                        && pu.plusu_codigo_plan == codPlan && pu.plusu_est_anulada != true)
                    .OrderByDescending(pu => pu.plusu_fecha_compra).FirstOrDefault();
                return planParaContrato(planUsuario, cdgimnasio);
            }
        }

        /// <summary>
        /// Contract data for a plan not yet invoiced: the client's data, the plan and its price at
        /// the branch (gim_planes_sucursal, else the plan's own value), its inscription value, the
        /// branch name and the gym's contract text (contract type 1); purchase and start dates are
        /// today and there are no payment forms. Null when the plan does not exist.
        /// </summary>
        public eDataToDownloadContract GetDataContractSoloPlan(int gymId, int branchId, int codPlan, string clientId)
        {
            using (AbstractEntityDataContext db = this.instanciaOBJCn())
            {
                // Only the plan must exist; every other record may be missing and then gives "".
                gim_planes plan = db.gim_planes.FirstOrDefault(pl => pl.cdgimnasio == gymId && pl.pla_codigo == codPlan);
                if (plan == null)
                    return null;

                gim_clientes cliente = db.gim_clientes.FirstOrDefault(c => c.cdgimnasio == gymId && c.cli_identifi.Trim() == clientId.Trim());
                gim_sucursales sucursal = db.gim_sucursales.FirstOrDefault(su => su.cdgimnasio == gymId && su.suc_intpkIdentificacion == branchId);
                gim_contrato contrato = db.gim_contrato.FirstOrDefault(co => co.cdgimnasio == gymId && co.int_fkTipoContrato == 1);
                // A price row for this plan and branch wins over the plan's own value.
                gim_planes_sucursal planSucursal = db.gim_planes_sucursal.FirstOrDefault(ps => ps.cdgimnasio == gymId && ps.plansuc_intpkPlan == codPlan && ps.plansuc_intpkSucursal == branchId);

                double valorInscripcion = 0;
                // Same inscription rule as in GetDataContract.
                if (plan.pla_planinscripcion != null && plan.pla_planinscripcion != 0)
                {
                    gim_planes planInscripcion = db.gim_planes.FirstOrDefault(pl => pl.cdgimnasio == gymId && pl.pla_codigo == plan.pla_planinscripcion);
                    if (planInscripcion != null)
                        valorInscripcion = Convert.ToDouble(planInscripcion.pla_valor);
                }

                string nombreCliente = cliente == null ? "" :
                    (cliente.cli_nombres + " " + cliente.cli_primer_apellido + " " + cliente.cli_segundo_apellido).Trim();

                return new eDataToDownloadContract
                {
                    clientName = nombreCliente,
                    clientId = clientId.Trim(),
                    clientAddress = cliente == null ? "" : cliente.cli_direccio,
                    clientTelephone = cliente == null ? "" : cliente.cli_telefono,
                    clientCelular = cliente == null ? "" : cliente.cli_celular,
                    clientMail = cliente == null ? "" : cliente.cli_mail,
                    planType = plan.pla_descripc,
                    buyDate = DateTime.Now.ToString("dd/MM/yyyy"),
                    startDate = DateTime.Now.ToString("dd/MM/yyyy"),
                    inscriptionValue = valorInscripcion,
                    planValue = planSucursal != null ? Convert.ToDouble(planSucursal.plansuc_floValor) : Convert.ToDouble(plan.pla_valor),
                    branchName = sucursal == null ? "" : sucursal.suc_strNombre,
                    cardType = "",
                    cardHolder = "",
                    contract = contrato == null ? "" : contrato.cont_texto,
                    isCardType = false
                };
            }
        }


        /// <summary>
        /// Web purchase of a plan by the client: InsertFacturaEntity with these values.
        /// </summary>
        public bool InsertFactura(int IdPlan, int IdSucursal, string Identificacion, string FormaPago, decimal Valor_SI, decimal Valor_CI, decimal ValorAdi_SI, decimal ValorAdi_CI, DateTime FechaInicio, string ReferenciaPagoWeb, int cdgimnasio)
        {
            // ValorAdi_SI is filled in, but InsertFacturaEntity sends only ValorAdi_CI to the
            // procedure.
            return InsertFacturaEntity(new eFactura
            {
                IdPlan = IdPlan,
                IdSucursal = IdSucursal,
                Identificacion = Identificacion,
                FormaPago = FormaPago,
                Valor_SI = Valor_SI,
                Valor_CI = Valor_CI,
                ValorAdi_SI = ValorAdi_SI,
                ValorAdi_CI = ValorAdi_CI,
                FechaInicio = FechaInicio,
                ReferenciaPagoWeb = ReferenciaPagoWeb,
                cdgimnasio = cdgimnasio
            });
        }

        /// <summary>
        /// Web purchase of a membership for another person: the invoice is made out to the member
        /// (IdentificacionMemb) through spInsertarFacturasCompletas, with the buyer as the invoice's
        /// user (plusu_usuario), so the buyer's gifted memberships can be listed.
        /// </summary>
        public bool InsertFacturaMembresia(int IdPlan, int IdSucursal, string Identificacion, string IdentificacionMemb, string FormaPago, decimal Valor_SI, decimal Valor_CI, decimal ValorAdi_SI, decimal ValorAdi_CI, DateTime FechaInicio, string ReferenciaPagoWeb, int cdgimnasio)
        {
            // "0" goes as the company when no company pays.
            return insertarFacturaMembresia(IdPlan, IdSucursal, Identificacion, IdentificacionMemb, FormaPago, Valor_SI, Valor_CI, ValorAdi_CI, FechaInicio, ReferenciaPagoWeb, cdgimnasio, "0");
        }

        /// <summary>
        /// As InsertFacturaMembresia, for a membership a company pays: the company's
        /// identification goes to plusu_empresasclientes.
        /// </summary>
        public bool InsertFacturaMembresiaClientesEmpresa(int IdPlan, int IdSucursal, string Identificacion, string IdentificacionMemb, string FormaPago, decimal Valor_SI, decimal Valor_CI, decimal ValorAdi_SI, decimal ValorAdi_CI, DateTime FechaInicio, string ReferenciaPagoWeb, int cdgimnasio, string IdentificacionEmpresa)
        {
            return insertarFacturaMembresia(IdPlan, IdSucursal, Identificacion, IdentificacionMemb, FormaPago, Valor_SI, Valor_CI, ValorAdi_CI, FechaInicio, ReferenciaPagoWeb, cdgimnasio, IdentificacionEmpresa);
        }

        private bool insertarFacturaMembresia(int IdPlan, int IdSucursal, string Identificacion, string IdentificacionMemb, string FormaPago, decimal Valor_SI, decimal Valor_CI, decimal ValorAdi_CI, DateTime FechaInicio, string ReferenciaPagoWeb, int cdgimnasio, string empresasClientes)
        {
            using (AbstractEntityDataContext context = this.instanciaOBJCn())
            {
                // Same call as InsertFacturaEntity with three differences: the holder is
                // IdentificacionMemb, the sixth argument is the buyer's Identificacion instead of
                // "999999", and the last one is empresasClientes instead of "0". Valor_SI serves
                // only to derive the VAT.
                context.spInsertarFacturasCompletas(1, 0, cdgimnasio, IdentificacionMemb, IdPlan, Identificacion,
                    Convert.ToDouble(Valor_CI), FormaPago, IdSucursal, IdSucursal,
                    Convert.ToDouble(Valor_CI - Valor_SI), FechaInicio, IdSucursal,
                    Convert.ToDouble(Valor_CI), ReferenciaPagoWeb, Convert.ToDouble(ValorAdi_CI), empresasClientes);
                return true;
            }
        }

        /// <summary>
        /// Memberships the client bought for other people (invoices whose user, plusu_usuario, is
        /// the client and whose holder is someone else), newest first.
        /// </summary>
        public List<object> ListadoMembresiasRegaladas1(string Identificacion, int cdgimnasio)
        {
            using (AbstractEntityDataContext db = this.instanciaOBJCn())
            {
                // Both identifications are trimmed. Invoices the client bought for themselves are
                // left out, as are plan codes without a gim_planes row for the gym.
                return (from plusu in db.gim_planes_usuario
                        join plan in db.gim_planes on plusu.plusu_codigo_plan equals plan.pla_codigo
                        where plusu.cdgimnasio == cdgimnasio && plan.cdgimnasio == cdgimnasio
                        && plusu.plusu_usuario.Trim() == Identificacion.Trim()
                        && plusu.plusu_identifi_cliente.Trim() != Identificacion.Trim()
                        && plusu.plusu_est_anulada != true
                        orderby plusu.plusu_fecha_compra descending
                        select new
                        {
                            NumFactura = plusu.plusu_numero_fact,
                            Identificacion = plusu.plusu_identifi_cliente,
                            NombrePlan = plan.pla_descripc,
                            FechaCompra = plusu.plusu_fecha_compra,
                            FechaInicio = plusu.plusu_fecha_inicio,
                            FechaVencimiento = plusu.plusu_fecha_vcto,
                            Valor = plusu.plusu_valor
                        }).ToList<object>();
            }
        }

        /// <summary>
        /// Saves the invoice with its changed branch and salesperson: UpdatePlanUsuario.
        /// </summary>
        public bool UpdatePlanUsuarioSucursal(gim_planes_usuario planUsuario)
        {
            // Copies every mapped column, not only branch and salesperson, so planUsuario must
            // carry the rest of the invoice unchanged.
            return UpdatePlanUsuario(planUsuario);
        }

        /// <summary>
        /// Non-annulled invoices of plan codPlan in the branch (0: all) active at some point of the range
        /// (start on or before hasta, expiry on or after desde).
        /// </summary>
        public DataTable listaPlanesActivosByCodigoSucursalFecha(int cdgimnasio, int idSucursal, int codPlan, DateTime fechaDesde, DateTime fechaHasta)
        {
            using (AbstractEntityDataContext db = this.instanciaOBJCn())
            {
                // Overlap test: an invoice running from the 1st to the 30th overlaps a range from
                // the 25th to the 5th of the next month, because it starts before the range ends
                // and expires after it starts. The bounds keep the time parts they were passed
                // with.
                var lista = db.gim_planes_usuario.Where(pu => pu.cdgimnasio == cdgimnasio && (idSucursal == 0 || pu.plusu_sucursal == idSucursal)
                        && pu.plusu_codigo_plan == codPlan && pu.plusu_est_anulada != true
                        && pu.plusu_fecha_inicio <= fechaHasta && pu.plusu_fecha_vcto >= fechaDesde)
                    .Select(pu => new { pu.plusu_numero_fact, pu.plusu_identifi_cliente, pu.plusu_fecha_inicio, pu.plusu_fecha_vcto }).ToList();
                DataTable dt = new FuncionesGenerales().LINQToDataTable(lista);
                dt.TableName = "PlanesActivos";
                return dt;
            }
        }

        /// <summary>
        /// As listaPlanesActivosByCodigoSucursalFecha, one row per client.
        /// </summary>
        public DataTable listaPlanesActivosByCodigoSucursalFechaUnica(int cdgimnasio, int idSucursal, int codPlan, DateTime fechaDesde, DateTime fechaHasta)
        {
            using (AbstractEntityDataContext db = this.instanciaOBJCn())
            {
                // Identifications are trimmed before Distinct, so " 123" and "123" count once.
                var lista = db.gim_planes_usuario.Where(pu => pu.cdgimnasio == cdgimnasio && (idSucursal == 0 || pu.plusu_sucursal == idSucursal)
                        && pu.plusu_codigo_plan == codPlan && pu.plusu_est_anulada != true
                        && pu.plusu_fecha_inicio <= fechaHasta && pu.plusu_fecha_vcto >= fechaDesde)
                    .Select(pu => new { plusu_identifi_cliente = pu.plusu_identifi_cliente.Trim() }).Distinct().ToList();
                DataTable dt = new FuncionesGenerales().LINQToDataTable(lista);
                dt.TableName = "PlanesActivosUnica";
                return dt;
            }
        }

        /// <summary>
        /// Non-annulled invoices of plan codPlan sold in the branch (0: all) within the range.
        /// </summary>
        public DataTable listaPlanesVendidosByCodigoSucursalFecha(int cdgimnasio, int idSucursal, int codPlan, DateTime fechaDesde, DateTime fechaHasta)
        {
            using (AbstractEntityDataContext db = this.instanciaOBJCn())
            {
                // Both ends are inclusive with their time parts, so a fechaHasta at midnight
                // leaves out purchases made later that day.
                var lista = db.gim_planes_usuario.Where(pu => pu.cdgimnasio == cdgimnasio && (idSucursal == 0 || pu.plusu_sucursal == idSucursal)
                        && pu.plusu_codigo_plan == codPlan && pu.plusu_est_anulada != true
                        && pu.plusu_fecha_compra >= fechaDesde && pu.plusu_fecha_compra <= fechaHasta)
                    .Select(pu => new { pu.plusu_numero_fact, pu.plusu_identifi_cliente, pu.plusu_fecha_compra }).ToList();
                DataTable dt = new FuncionesGenerales().LINQToDataTable(lista);
                dt.TableName = "PlanesVendidos";
                return dt;
            }
        }

        /// <summary>
        /// Months (ANIO, MES and the month's name strMES) in which the gym has invoices, newest
        /// first.
        /// </summary>
        public DataTable getTablaPeriodoGymFacturas(int cdgimnasio)
        {
            using (AbstractEntityDataContext db = this.instanciaOBJCn())
            {
                // Year and month are made distinct in the database; the ordering is done in
                // memory.
                var periodos = db.gim_planes_usuario.Where(pu => pu.cdgimnasio == cdgimnasio && pu.plusu_fecha_compra != null)
                    .Select(pu => new { ANIO = pu.plusu_fecha_compra.Value.Year, MES = pu.plusu_fecha_compra.Value.Month })
                    .Distinct().ToList()
                    .OrderByDescending(p => p.ANIO).ThenByDescending(p => p.MES);
                DataTable dt = new DataTable("tblFactPeriodo");
                dt.Columns.Add("ANIO", typeof(int));
                dt.Columns.Add("MES", typeof(int));
                dt.Columns.Add("strMES", typeof(string));
                // Month names are in Spanish, lowercase, as the es-ES culture writes them.
                System.Globalization.CultureInfo es = new System.Globalization.CultureInfo("es-ES");
                foreach (var p in periodos)
                    dt.Rows.Add(p.ANIO, p.MES, es.DateTimeFormat.GetMonthName(p.MES));
                return dt;
            }
        }

        /// <summary>
        /// The courtesies (shared plans) that belong to the invoice and resolution, in the branch.
        /// </summary>
        public DataTable consultaPlanesCompartidosFactura(int cdgimnasio, int numeroFactura, int idSucursal, int idResolucion)
        {
            using (AbstractEntityDataContext db = this.instanciaOBJCn())
            {
                // All four keys must match, plus non-annulled: the owner invoice's number and
                // resolution, and the branch.
                var lista = db.gim_planes_usuario_especiales.Where(pe => pe.cdgimnasio == cdgimnasio
                        && pe.num_facturaPertenecia == numeroFactura && pe.num_resolucionPertenecia == idResolucion
                        && pe.plusu_sucursal == idSucursal && pe.plusu_est_anulada != true)
                    .Select(pe => new { pe.cdplusuesp, pe.plusu_numero_fact, pe.plusu_identifi_cliente, pe.plusu_codigo_plan, pe.plusu_fecha_inicio, pe.plusu_fecha_vcto }).ToList();
                DataTable dt = new FuncionesGenerales().LINQToDataTable(lista);
                dt.TableName = "PlanesCompartidos";
                return dt;
            }
        }

        /// <summary>
        /// The courtesies that belong to the invoice and resolution in the branch, with the
        /// member's identification and name, plan number and type, current dates and the tickets
        /// left (facttiquetesentradas).
        /// </summary>
        public DataTable ConsultaFacturasCortesias(int cdgimnasio, int numeroFactura, int idSucursal, int idResolucion)
        {
            using (AbstractEntityDataContext db = this.instanciaOBJCn())
            {
                // Clients are left-joined on identification and gym, so a courtesy of an unknown
                // client still shows, with an empty name.
                var lista = (from pe in db.gim_planes_usuario_especiales
                             join pl in db.gim_planes on pe.plusu_codigo_plan equals pl.pla_codigo
                             join cl in db.gim_clientes on new { id = pe.plusu_identifi_cliente, gym = pe.cdgimnasio } equals new { id = cl.cli_identifi, gym = cl.cdgimnasio } into clj
                             from cl in clj.DefaultIfEmpty()
                             where pe.cdgimnasio == cdgimnasio && pl.cdgimnasio == cdgimnasio
                             && pe.num_facturaPertenecia == numeroFactura && pe.num_resolucionPertenecia == idResolucion
                             && pe.plusu_sucursal == idSucursal && pe.plusu_est_anulada != true
                             select new
                             {
                                 IdentificacionDelAfiliado = pe.plusu_identifi_cliente,
                                 NombreDelAfiliado = cl == null ? "" : (cl.cli_nombres + " " + cl.cli_primer_apellido + " " + cl.cli_segundo_apellido),
                                 NumeroDelPlan = pe.plusu_codigo_plan,
                                 TipoDePlan = pl.pla_descripc,
                                 FechaInicioActual = pe.plusu_fecha_inicio,
                                 FechaVctoActual = pe.plusu_fecha_vcto,
                                 facttiquetesentradas = pe.plusu_tiq_disponible
                             }).ToList();
                DataTable dt = new FuncionesGenerales().LINQToDataTable(lista);
                dt.TableName = "FacturasCortesias";
                return dt;
            }
        }


        /// <summary>
        /// Product lines of the invoice (number, resolution and branch) from
        /// gim_planes_usuario_Detalle.
        /// </summary>
        public List<gim_planes_usuario_Detalle> DetalleFacturaNuevo2023(int cdgimnasio, int numeroFactura, int idDian, int idSucursal)
        {
            using (AbstractEntityDataContext db = this.instanciaOBJCn())
            {
                // No annulment check: the lines come back whatever the state of their invoice.
                return db.gim_planes_usuario_Detalle.Where(d => d.cdgimnasio == cdgimnasio && d.Numero_de_factura == numeroFactura
                    && d.intCodigo_DIAN == idDian && d.intSucursal == idSucursal).OrderBy(d => d.id).ToList();
            }
        }

        /// <summary>
        /// Product lines of the invoice: id (product code), detalle, cantidad, valoruni (unit
        /// value), poriva (VAT rate) and tipo (product type).
        /// </summary>
        public DataTable consultaFacturaDet(int cdgimnasio, int numeroFactura, int idDian, int idSucursal)
        {
            DataTable dt = new DataTable("FacturaDetalle");
            dt.Columns.Add("id", typeof(string));
            dt.Columns.Add("detalle", typeof(string));
            dt.Columns.Add("cantidad", typeof(double));
            dt.Columns.Add("valoruni", typeof(double));
            dt.Columns.Add("poriva", typeof(double));
            dt.Columns.Add("tipo", typeof(string));
            // Keeps lines whose bitEsPlan is not true, null included; plan lines go to
            // consultaFacturaDetPlan. A null quantity or unit value becomes 0, and id is the
            // product code as text.
            foreach (gim_planes_usuario_Detalle d in DetalleFacturaNuevo2023(cdgimnasio, numeroFactura, idDian, idSucursal).Where(d => d.bitEsPlan != true))
                dt.Rows.Add(d.Codigo_producto.ToString(), d.Descripcion, d.cantidad_venta ?? 0, d.ValorUnitario ?? 0, d.porcentajeIva, d.Tipo_producto);
            return dt;
        }

        /// <summary>
        /// The plan lines of the invoice (bitEsPlan), in the shape of consultaFacturaDet.
        /// </summary>
        public DataTable consultaFacturaDetPlan(int cdgimnasio, int numeroFactura, int idDian, int idSucursal)
        {
            // consultaFacturaDet is called only for its column layout; Clone keeps the columns and
            // drops its rows.
            DataTable dt = consultaFacturaDet(cdgimnasio, numeroFactura, idDian, idSucursal).Clone();
            foreach (gim_planes_usuario_Detalle d in DetalleFacturaNuevo2023(cdgimnasio, numeroFactura, idDian, idSucursal).Where(d => d.bitEsPlan == true))
                dt.Rows.Add(d.Codigo_producto.ToString(), d.Descripcion, d.cantidad_venta ?? 0, d.ValorUnitario ?? 0, d.porcentajeIva, d.Tipo_producto);
            return dt;
        }

        public DataTable consultaFacturaDetPlan3(int cdgimnasio, int numeroFactura, int idDian, int idSucursal)
        {
            // Alias of consultaFacturaDetPlan.
            return consultaFacturaDetPlan(cdgimnasio, numeroFactura, idDian, idSucursal);
        }

        /// <summary>
        /// Payment forms of the invoice: id (payment form code), detalle (its name), valor,
        /// comprobante (voucher) and lote (batch number), with the bank, cheque and note of the payment.
        /// </summary>
        public DataTable consultaFacturaDetForm(int cdgimnasio, int numeroFactura, int idDian, int idSucursal)
        {
            using (AbstractEntityDataContext db = this.instanciaOBJCn())
            {
                // Payment forms are left-joined on code and gym, so a payment line whose code
                // matches no form still shows, with detalle "".
                var lista = (from det in db.gim_detalle_factura
                             join fp in db.gim_formas_pago on new { cod = det.det_codigo_pago, gym = det.cdgimnasio } equals new { cod = (int?)fp.pag_codigo, gym = fp.cdgimnasio } into fpj
                             from fp in fpj.DefaultIfEmpty()
                             where det.cdgimnasio == cdgimnasio && det.det_factura == numeroFactura
                             && det.det_fkdia_codigo == idDian && det.det_sucursal == idSucursal
                             select new
                             {
                                 id = det.det_codigo_pago,
                                 detalle = fp == null ? "" : fp.pag_descrip,
                                 valor = det.det_valor_pago,
                                 comprobante = det.det_comprobante_fp,
                                 lote = det.NumerodeLote,
                                 det.Codigo_del_banco,
                                 det.Nombre_del_banco,
                                 det.Numero_del_cheque,
                                 det.Detalle
                             }).ToList();
                DataTable dt = new FuncionesGenerales().LINQToDataTable(lista);
                dt.TableName = "FacturaFormasPago";
                return dt;
            }
        }

        /// <summary>
        /// Print and mail data of invoice fac (resolution dian) of client cc, as the invoice mail
        /// reads it: the client (nombre_cliente, dirCliente, telCliente, mail), the plan (codplan,
        /// descripcionPlan, pla_tipoPlan: M monthly, T ticket book), the header's value before VAT,
        /// VAT and discount (factotal, factiva, factdesc; procentajeDesc the discount's share of
        /// the value before it), its dates (fechagen the purchase, fechaini, fechafin), the client
        /// company (empresa) and the resolution's prefix and number (EstablishmentInvoiceNumber,
        /// InvoiceNumber); empty when there is no such invoice.
        /// </summary>
        public DataTable consultarDatosFacturaImpresion(int cdgimnasio, string Identificacion, int numeroFactura, int idDian)
        {
            using (AbstractEntityDataContext db = this.instanciaOBJCn())
            {
                // Plan, client and resolution are left-joined, so a missing one gives "" fields
                // rather than a lost row. procentajeDesc is the discount over value plus discount:
                // a value of 90000 after a 10000 discount gives 10000 × 100 / 100000 = 10, and
                // both zero give 0. Annulled invoices are not excluded.
                var lista = (from pu in db.gim_planes_usuario
                             join pl in db.gim_planes on new { cod = pu.plusu_codigo_plan, gym = pu.cdgimnasio } equals new { cod = (int?)pl.pla_codigo, gym = pl.cdgimnasio } into plj
                             from pl in plj.DefaultIfEmpty()
                             join cl in db.gim_clientes on new { id = pu.plusu_identifi_cliente, gym = pu.cdgimnasio } equals new { id = cl.cli_identifi, gym = cl.cdgimnasio } into clj
                             from cl in clj.DefaultIfEmpty()
                             join di in db.gim_dian on new { cod = pu.plusu_fkdia_codigo, gym = pu.cdgimnasio } equals new { cod = di.dia_codigo, gym = di.cdgimnasio } into dij
                             from di in dij.DefaultIfEmpty()
                             where pu.cdgimnasio == cdgimnasio && pu.plusu_numero_fact == numeroFactura
                             && pu.plusu_fkdia_codigo == idDian && pu.plusu_identifi_cliente.Trim() == Identificacion.Trim()
                             select new
                             {
                                 factura = pu.plusu_numero_fact,
                                 identificacion = pu.plusu_identifi_cliente,
                                 nombre_cliente = cl == null ? "" : ((cl.cli_nombres ?? "") + " " + (cl.cli_primer_apellido ?? "") + " " + (cl.cli_segundo_apellido ?? "")).Trim(),
                                 dirCliente = cl == null ? "" : cl.cli_direccio ?? "",
                                 telCliente = cl == null ? "" : cl.cli_telefono ?? "",
                                 mail = cl == null ? "" : cl.cli_mail ?? "",
                                 codplan = pu.plusu_codigo_plan,
                                 descripcionPlan = pl == null ? "" : pl.pla_descripc,
                                 pla_tipoPlan = pl == null ? "" : pl.pla_tipo,
                                 fechagen = pu.plusu_fecha_compra,
                                 fechaini = pu.plusu_fecha_inicio,
                                 fechafin = pu.plusu_fecha_vcto,
                                 factotal = pu.plusu_valor ?? 0,
                                 factiva = pu.plusu_valor_iva ?? 0,
                                 factdesc = pu.plusu_descuento ?? 0,
                                 procentajeDesc = (pu.plusu_valor ?? 0) + (pu.plusu_descuento ?? 0) == 0 ? 0 : (pu.plusu_descuento ?? 0) * 100 / ((pu.plusu_valor ?? 0) + (pu.plusu_descuento ?? 0)),
                                 empresa = pu.plusu_empresasclientes ?? "",
                                 EstablishmentInvoiceNumber = di == null ? "" : di.dia_prefijo ?? "",
                                 InvoiceNumber = pu.plusu_numero_fact,
                                 sucursal = pu.plusu_sucursal
                             }).ToList();
                DataTable dt = new FuncionesGenerales().LINQToDataTable(lista);
                dt.TableName = "DatosFacturaImpresion";
                return dt;
            }
        }

        /// <summary>
        /// The client's invoices that can be reactivated, from procedure spInvoices (action
        /// GetInvoicesToReactivation), with columns named as the properties of
        /// eInvoicesToReactivation.
        /// </summary>
        public List<eInvoicesToReactivation> GetInvoicesToReactivation(int gymId, string clientId)
        {
            List<eInvoicesToReactivation> lista = new List<eInvoicesToReactivation>();
            using (DataSet ds = GetInvoicesByClient(gymId, clientId, "GetInvoicesToReactivation", 0))
            {
                if (ds == null || ds.Tables.Count == 0)
                    return lista;
                DataTable dt = ds.Tables[0];
                // A missing column and DBNull both read as null. Numeric fields then become 0, and
                // text fields become "", since Convert.ToString of null is empty.
                Func<DataRow, string, object> valor = (r, c) => dt.Columns.Contains(c) && r[c] != DBNull.Value ? r[c] : null;
                foreach (DataRow r in dt.Rows)
                {
                    lista.Add(new eInvoicesToReactivation
                    {
                        gymId = gymId,
                        invoiceId = Convert.ToInt32(valor(r, "invoiceId") ?? 0),
                        branchId = Convert.ToInt32(valor(r, "branchId") ?? 0),
                        dianId = Convert.ToInt32(valor(r, "dianId") ?? 0),
                        clientId = clientId,
                        userId = Convert.ToString(valor(r, "userId")),
                        planId = Convert.ToInt32(valor(r, "planId") ?? 0),
                        planName = Convert.ToString(valor(r, "planName")),
                        tickets = Convert.ToInt32(valor(r, "tickets") ?? 0)
                    });
                }
            }
            return lista;
        }


        /// <summary>
        /// Members of the family group the client belongs to (GrupoFamiliarDetalleBll); the branch
        /// does not filter.
        /// </summary>
        public DataTable consultarGrupoFamiliar(int cdgimnasio, string Identificacion, int idSucursal)
        {
            // GrupoFamiliarDetalleBll is created without a gym code; the gym goes in as an
            // argument.
            return new GrupoFamiliarDetalleBll().GetListFamilyGroupDetailByIdentification(Identificacion, cdgimnasio);
        }

        /// <summary>
        /// Sales by salesperson (plusu_comercial) in the range: one row per non-annulled invoice
        /// with the salesperson, client contact data, product, values and branch. An asesor of ""
        /// or "0" means every salesperson, a branch of 0 every branch, a nit of "" or "0" every
        /// company.
        /// </summary>
        public DataTable GetInformeVentasXAsesor(string cdAsesor, int cdgimnasio, DateTime fechaDesde, DateTime fechaHasta, int idSucursal, string nit)
        {
            bool todosAsesores = string.IsNullOrWhiteSpace(cdAsesor) || cdAsesor.Trim() == "0";
            double asesor = todosAsesores ? 0 : Convert.ToDouble(cdAsesor);
            bool todasEmpresas = string.IsNullOrWhiteSpace(nit) || nit.Trim() == "0";
            using (AbstractEntityDataContext db = this.instanciaOBJCn())
            {
                db.CommandTimeout = 0;
                // Invoices without a salesperson (null or 0) are always left out. Both ends of the
                // range are inclusive with their time parts, and the nit is compared as stored,
                // without trimming.
                var ventas = (from pu in db.gim_planes_usuario
                              join pl in db.gim_planes on new { cod = pu.plusu_codigo_plan, gym = pu.cdgimnasio } equals new { cod = (int?)pl.pla_codigo, gym = pl.cdgimnasio } into plj
                              from pl in plj.DefaultIfEmpty()
                              join cl in db.gim_clientes on new { id = pu.plusu_identifi_cliente, gym = pu.cdgimnasio } equals new { id = cl.cli_identifi, gym = cl.cdgimnasio } into clj
                              from cl in clj.DefaultIfEmpty()
                              join su in db.gim_sucursales on new { id = pu.plusu_sucursal, gym = pu.cdgimnasio } equals new { id = su.suc_intpkIdentificacion, gym = su.cdgimnasio } into suj
                              from su in suj.DefaultIfEmpty()
                              where pu.cdgimnasio == cdgimnasio && pu.plusu_est_anulada != true && pu.plusu_comercial != null && pu.plusu_comercial != 0
                              && pu.plusu_fecha_compra >= fechaDesde && pu.plusu_fecha_compra <= fechaHasta
                              && (todosAsesores || pu.plusu_comercial == asesor)
                              && (idSucursal == 0 || pu.plusu_sucursal == idSucursal)
                              && (todasEmpresas || pu.plusu_empresasclientes == nit)
                              orderby pu.plusu_comercial, pu.plusu_fecha_compra
                              select new
                              {
                                  comercial = pu.plusu_comercial,
                                  numeroFactura = pu.plusu_numero_fact,
                                  fechaGeneracion = pu.plusu_fecha_compra,
                                  idCliente = pu.plusu_identifi_cliente,
                                  nombreCliente = cl == null ? "" : (cl.cli_nombres + " " + cl.cli_primer_apellido + " " + cl.cli_segundo_apellido),
                                  telefonoCliente = cl == null ? "" : cl.cli_telefono,
                                  celularCliente = cl == null ? "" : cl.cli_celular,
                                  correoCliente = cl == null ? "" : cl.cli_mail,
                                  producto = pl == null ? "" : pl.pla_descripc,
                                  subTotal = pu.plusu_valor ?? 0,
                                  iva = pu.plusu_valor_iva ?? 0,
                                  sucursal = su == null ? "" : su.suc_strNombre
                              }).ToList();

                // Employees are read once and matched in memory for each row.
                var empleados = db.gim_empleados.Where(e => e.cdgimnasio == cdgimnasio)
                    .Select(e => new { e.emp_identifi, e.emp_nombre, e.emp_primer_apellido, e.emp_segundo_apellido }).ToList();

                DataTable dt = new DataTable("VentasXAsesor");
                foreach (string col in new[] { "idAsesor", "nombreAsesor", "numeroFactura", "fechaGeneracion", "idCliente", "nombreCliente", "telefonoCliente", "celularCliente", "correoCliente", "producto", "sucursal" })
                    dt.Columns.Add(col, typeof(string));
                dt.Columns.Add("subTotal", typeof(double));
                dt.Columns.Add("iva", typeof(double));
                dt.Columns.Add("total", typeof(double));
                foreach (var v in ventas)
                {
                    // The salesperson code is stored as a number; ToString("0") turns 1234567.0
                    // into "1234567" so it can be compared with the employee's trimmed text
                    // identification.
                    string idAsesor = Convert.ToDouble(v.comercial).ToString("0");
                    var emp = empleados.FirstOrDefault(e => e.emp_identifi.Trim() == idAsesor);
                    // total is subtotal plus VAT. When no employee matches, the name stays empty
                    // while idAsesor keeps the code.
                    dt.Rows.Add(idAsesor,
                        emp == null ? "" : (emp.emp_nombre + " " + emp.emp_primer_apellido + " " + emp.emp_segundo_apellido).Trim(),
                        v.numeroFactura.ToString(),
                        v.fechaGeneracion == null ? "" : v.fechaGeneracion.Value.ToString("dd/MM/yyyy"),
                        v.idCliente, v.nombreCliente, v.telefonoCliente, v.celularCliente, v.correoCliente, v.producto, v.sucursal,
                        v.subTotal, v.iva, v.subTotal + v.iva);
                }
                return dt;
            }
        }


        /// <summary>
        /// Invoices of the billing module for the branch. Dates come as text; a blank date with
        /// every other filter at its neutral value (0 or "0") gives today to tomorrow, as the
        /// courtesy and subscriber modules do, and a blank date with some filter set is no bound.
        /// numerofactura 0, identificacion/empleado/comercial/plan "0" or "" mean any; congelado 1
        /// keeps invoices with frozen days; bitFacturaVigente keeps those not yet expired.
        /// </summary>
        public DataTable ConsultaFacturasModulo(int cdgimnasio, int sucursal, string fechadesde, string fechahasta, int numerofactura, string identificacion, string empleado, string comercial, string plan, int congelado, bool bitFacturaVigente)
        {
            // For the text filters, blank and "0" both mean no filter.
            Func<string, bool> neutro = v => string.IsNullOrWhiteSpace(v) || v.Trim() == "0";
            // True only when every filter other than the dates, congelado and bitFacturaVigente is
            // neutral.
            bool sinFiltros = numerofactura == 0 && neutro(identificacion) && neutro(empleado) && neutro(comercial) && neutro(plan);
            // With everything blank, the range runs from today's midnight to the midnight two days
            // later, exclusive: today and tomorrow. A given fechahasta gets a day added, so its
            // whole day counts. A blank date with a filter set leaves that side open, and a
            // non-empty date that does not parse throws.
            DateTime? desde = !string.IsNullOrWhiteSpace(fechadesde) ? Convert.ToDateTime(fechadesde).Date : (sinFiltros ? DateTime.Now.Date : (DateTime?)null);
            DateTime? hasta = !string.IsNullOrWhiteSpace(fechahasta) ? Convert.ToDateTime(fechahasta).Date.AddDays(1) : (sinFiltros ? DateTime.Now.Date.AddDays(2) : (DateTime?)null);
            string ident = neutro(identificacion) ? null : identificacion.Trim();
            string usuario = neutro(empleado) ? null : empleado.Trim();
            // A non-numeric salesperson or plan throws here, before any query runs.
            double? idComercial = neutro(comercial) ? (double?)null : Convert.ToDouble(comercial);
            int? codPlan = neutro(plan) ? (int?)null : Convert.ToInt32(plan);
            // One instant for the whole query, so every row is tested against the same now.
            DateTime ahora = DateTime.Now;

            using (AbstractEntityDataContext db = this.instanciaOBJCn())
            {
                db.CommandTimeout = 0;
                // Always one branch, never all. Identification and employee are compared exactly
                // as stored, without trimming, unlike the other client queries. Annulled invoices
                // are included and shown in ANULADO.
                var facturas = (from pu in db.gim_planes_usuario
                                join pl in db.gim_planes on new { cod = pu.plusu_codigo_plan, gym = pu.cdgimnasio } equals new { cod = (int?)pl.pla_codigo, gym = pl.cdgimnasio } into plj
                                from pl in plj.DefaultIfEmpty()
                                join cl in db.gim_clientes on new { id = pu.plusu_identifi_cliente, gym = pu.cdgimnasio } equals new { id = cl.cli_identifi, gym = cl.cdgimnasio } into clj
                                from cl in clj.DefaultIfEmpty()
                                join su in db.gim_sucursales on new { id = pu.plusu_sucursal, gym = pu.cdgimnasio } equals new { id = su.suc_intpkIdentificacion, gym = su.cdgimnasio } into suj
                                from su in suj.DefaultIfEmpty()
                                join di in db.gim_dian on new { id = pu.plusu_fkdia_codigo, gym = pu.cdgimnasio } equals new { id = di.dia_codigo, gym = di.cdgimnasio } into dij
                                from di in dij.DefaultIfEmpty()
                                where pu.cdgimnasio == cdgimnasio && pu.plusu_sucursal == sucursal
                                && (desde == null || pu.plusu_fecha_compra >= desde)
                                && (hasta == null || pu.plusu_fecha_compra < hasta)
                                && (numerofactura == 0 || pu.plusu_numero_fact == numerofactura)
                                && (ident == null || pu.plusu_identifi_cliente == ident)
                                && (usuario == null || pu.plusu_usuario == usuario)
                                && (idComercial == null || pu.plusu_comercial == idComercial)
                                && (codPlan == null || pu.plusu_codigo_plan == codPlan)
                                && (congelado != 1 || pu.plusu_dias_congelados > 0)
                                && (!bitFacturaVigente || pu.plusu_fecha_vcto >= ahora)
                                orderby pu.plusu_fecha_compra descending
                                select new
                                {
                                    pu.plusu_numero_fact,
                                    pu.plusu_identifi_cliente,
                                    CLIENTE = cl == null ? "" : (cl.cli_nombres + " " + cl.cli_primer_apellido + " " + cl.cli_segundo_apellido),
                                    pu.plusu_codigo_plan,
                                    PRODUCTO = pl == null ? "" : pl.pla_descripc,
                                    pu.plusu_fecha_compra,
                                    pu.plusu_fecha_inicio,
                                    pu.plusu_fecha_vcto,
                                    pu.plusu_valor,
                                    pu.plusu_valor_iva,
                                    pu.plusu_comercial,
                                    pu.plusu_fkdia_codigo,
                                    pu.plusu_est_anulada,
                                    VENDIDO_EN = su == null ? "" : su.suc_strNombre,
                                    PREFIJO = di == null ? "" : di.dia_prefijo,
                                    pu.EstablishmentInvoiceNumber,
                                    pu.InvoiceNumber
                                }).ToList();

                var empleados = db.gim_empleados.Where(e => e.cdgimnasio == cdgimnasio)
                    .Select(e => new { e.emp_identifi, e.emp_nombre, e.emp_primer_apellido }).ToList();

                DataTable dt = new DataTable("FacturasModulo");
                foreach (string col in new[] { "NUMERO_FACTURA", "DOCUMENTO", "CLIENTE", "COD_PLAN", "PRODUCTO", "FECHA_COMPRA", "FECHA_INICIO", "FECHA_VENCIMIENTO",
                    "VALOR", "IVA", "TOTAL", "COMERCIAL", "IDCOMERCIAL", "DIAN", "ANULADO", "VENDIDO_EN", "PREFIJO", "ESTABLECIMIENTO", "FACTURERO" })
                    dt.Columns.Add(col, typeof(string));
                foreach (var f in facturas)
                {
                    // An invoice without a salesperson shows IDCOMERCIAL "0" and an empty
                    // COMERCIAL. The numeric code is written without decimals so it can match the
                    // employee identification.
                    string idCom = f.plusu_comercial == null ? "0" : Convert.ToDouble(f.plusu_comercial).ToString("0");
                    var com = empleados.FirstOrDefault(e => e.emp_identifi.Trim() == idCom);
                    double valor = f.plusu_valor ?? 0, iva = f.plusu_valor_iva ?? 0;
                    // Every column is text: dates are dd/MM/yyyy, or "" when null, and TOTAL is
                    // value plus VAT.
                    dt.Rows.Add(f.plusu_numero_fact.ToString(), f.plusu_identifi_cliente, f.CLIENTE, Convert.ToString(f.plusu_codigo_plan ?? 0), f.PRODUCTO,
                        f.plusu_fecha_compra == null ? "" : f.plusu_fecha_compra.Value.ToString("dd/MM/yyyy"),
                        f.plusu_fecha_inicio == null ? "" : f.plusu_fecha_inicio.Value.ToString("dd/MM/yyyy"),
                        f.plusu_fecha_vcto == null ? "" : f.plusu_fecha_vcto.Value.ToString("dd/MM/yyyy"),
                        valor.ToString(), iva.ToString(), (valor + iva).ToString(),
                        com == null ? "" : (com.emp_nombre + " " + com.emp_primer_apellido).Trim(), idCom,
                        f.plusu_fkdia_codigo.ToString(), f.plusu_est_anulada == true ? "SI" : "NO", f.VENDIDO_EN, f.PREFIJO ?? "",
                        f.EstablishmentInvoiceNumber ?? "", f.InvoiceNumber ?? "");
                }
                return dt;
            }
        }


        /// <summary>
        /// Stores the invoices sent from the local program (one row per invoice, columns named as
        /// the mapped columns of gim_planes_usuario): an invoice already stored under the same
        /// number, branch, gym and DIAN code takes the row's values, any other is inserted; both
        /// are left with plusu_modificado = 0. Returns the keys processed (plusu_numero_fact,
        /// plusu_sucursal, cdgimnasio, plusu_fkdia_codigo), in a table named Procesados.
        /// </summary>
        public DataTable RetornarPlanesUsuarioModificados(DataTable dtPlanesUsuario, int cdgimnasio)
        {
            DataTable procesados = new DataTable("Procesados");
            procesados.Columns.Add("plusu_numero_fact", typeof(int));
            procesados.Columns.Add("plusu_sucursal", typeof(int));
            procesados.Columns.Add("cdgimnasio", typeof(int));
            procesados.Columns.Add("plusu_fkdia_codigo", typeof(int));
            // Null or empty input gives the empty key table.
            if (dtPlanesUsuario == null || dtPlanesUsuario.Rows.Count == 0)
                return procesados;

            // The columns to copy are worked out once: writable, mapped, present by name in the
            // input table and not database-generated. Input columns that match no property are
            // ignored, and the primary key, unless generated, is copied like any other column.
            var columnas = typeof(gim_planes_usuario).GetProperties()
                .Where(pi => pi.CanWrite && dtPlanesUsuario.Columns.Contains(pi.Name))
                .Select(pi => new { pi, col = (System.Data.Linq.Mapping.ColumnAttribute)pi.GetCustomAttributes(typeof(System.Data.Linq.Mapping.ColumnAttribute), true).FirstOrDefault() })
                .Where(x => x.col != null && !x.col.IsDbGenerated).ToList();

            using (AbstractEntityDataContext context = this.instanciaOBJCn())
            {
                foreach (DataRow row in dtPlanesUsuario.Rows)
                {
                    // The three key columns must be present and not DBNull, or Convert throws; the
                    // gym comes from the argument, not from the row.
                    int numero = Convert.ToInt32(row["plusu_numero_fact"]);
                    int sucursal = Convert.ToInt32(row["plusu_sucursal"]);
                    int fkDian = Convert.ToInt32(row["plusu_fkdia_codigo"]);
                    // Same four-part key as UpdatePlanUsuario and GetPlanUsuario.
                    gim_planes_usuario plan = context.gim_planes_usuario.FirstOrDefault(p => p.plusu_numero_fact == numero && p.plusu_sucursal == sucursal && p.cdgimnasio == cdgimnasio && p.plusu_fkdia_codigo == fkDian);
                    bool nuevo = plan == null;
                    if (nuevo)
                        plan = new gim_planes_usuario();
                    foreach (var c in columnas)
                    {
                        object valor = row[c.pi.Name] == DBNull.Value ? null : row[c.pi.Name];
                        Type destino = Nullable.GetUnderlyingType(c.pi.PropertyType) ?? c.pi.PropertyType;
                        // A null for a non-nullable value property is skipped, so the property
                        // keeps its stored value, or its default on a new row.
                        if (valor == null && destino.IsValueType && Nullable.GetUnderlyingType(c.pi.PropertyType) == null)
                            continue;
                        // Convert.ChangeType converts to the underlying type of nullable
                        // properties: a decimal 12 in the table goes into an int? property as 12,
                        // and text that does not convert throws.
                        c.pi.SetValue(plan, valor == null ? null : Convert.ChangeType(valor, destino), null);
                    }
                    // The gym is forced to the argument whatever the row held, and the flag is
                    // cleared so the row is not reported as pending again.
                    plan.cdgimnasio = cdgimnasio;
                    plan.plusu_modificado = 0;
                    if (nuevo)
                        context.gim_planes_usuario.InsertOnSubmit(plan);
                    // One submit per row: when a row fails, earlier rows stay saved, the exception
                    // propagates and the key table is not returned.
                    context.SubmitChanges();
                    procesados.Rows.Add(numero, sucursal, cdgimnasio, fkDian);
                }
            }
            return procesados;
        }


        /// <summary>
        /// The client's non-annulled invoices that carry a health-care additional charge
        /// (gim_cobros_adicionales.CashingsHealthCare, through gim_cobro_factura) and that no
        /// medical consultation has used yet (MedicalConsultation.cdplusu): id is the invoice id
        /// (cdplusu), value the charge and invoice number, ClinicalHistoryID the client's clinical
        /// history (0 when there is none).
        /// </summary>
        public List<eCashingsHealthCare> getCashingsHealthCarebyClient(int cdgimnasio, string clientId)
        {
            using (AbstractEntityDataContext db = this.instanciaOBJCn())
            {
                // Keyed by the charge number as text, because the invoice link holds
                // nro_cobro_factura as text; for duplicate numbers the first description is kept.
                var cobrosSalud = db.gim_cobros_adicionales.Where(c => c.cdgimnasio == cdgimnasio && c.CashingsHealthCare == true)
                    .Select(c => new { c.nro_cobro, c.detalle_cobro }).ToList()
                    .GroupBy(c => c.nro_cobro.ToString()).ToDictionary(g => g.Key, g => g.First().detalle_cobro);
                // A gym without health-care charges returns an empty list before the other queries
                // run.
                if (cobrosSalud.Count == 0)
                    return new List<eCashingsHealthCare>();

                // FirstOrDefault on an int gives 0 when the client has no clinical history.
                int historia = db.ClinicHistory.Where(h => h.cdgimnasio == cdgimnasio && h.ClientID.Trim() == clientId.Trim())
                    .Select(h => h.ClinicalHistoryID).FirstOrDefault();
                // Ids of invoices already used by any medical consultation, read without a gym
                // condition.
                List<int> usadas = db.MedicalConsultation.Where(m => m.cdplusu != null).Select(m => m.cdplusu.Value).ToList();

                // Charges are linked to the invoice by number, resolution, branch and gym.
                var cobrosFacturas = (from pu in db.gim_planes_usuario
                                      join cf in db.gim_cobro_factura on new { fac = pu.plusu_numero_fact, dian = pu.plusu_fkdia_codigo, suc = pu.plusu_sucursal, gym = pu.cdgimnasio }
                                          equals new { fac = cf.numero_fact_cobro, dian = cf.cob_fkdia_codigo, suc = cf.cobro_sucursal, gym = cf.cdgimnasio }
                                      where pu.cdgimnasio == cdgimnasio && pu.plusu_identifi_cliente.Trim() == clientId.Trim() && pu.plusu_est_anulada != true
                                      orderby pu.plusu_fecha_compra descending
                                      select new { pu.cdplusu, pu.plusu_numero_fact, cf.nro_cobro_factura }).ToList();

                // Links without a charge number are skipped. Grouping by invoice id shows an
                // invoice with several health charges once, described by the first of them, as
                // "<detalle_cobro> - Factura 1501".
                return cobrosFacturas
                    .Where(c => c.nro_cobro_factura != null && cobrosSalud.ContainsKey(c.nro_cobro_factura.Trim()) && !usadas.Contains(c.cdplusu))
                    .GroupBy(c => c.cdplusu)
                    .Select(g => new eCashingsHealthCare
                    {
                        id = g.Key,
                        value = cobrosSalud[g.First().nro_cobro_factura.Trim()] + " - Factura " + g.First().plusu_numero_fact,
                        ClinicalHistoryID = historia
                    }).ToList();
            }
        }

        #endregion

        #region private Methods
        private AbstractEntityDataContext instanciaOBJCn()
        {
            // Gym code 0 uses the data context's default connection; any other code uses the gym's
            // own.
            return (_cdgimnasio == 0) ? new AbstractEntityDataContext() : new AbstractEntityDataContext(_cdgimnasio);
        }
        #endregion
        #region Informes de facturas (filas completas)
        /// <summary>
        /// Invoice report of the billing reports (InformeFacturaModulo, InformeIngresoAppModulo): one
        /// row per invoice with its plan, values, seller, branch, client data, entries in the plan's
        /// period and payment forms. The date pairs come as "yyyy/MM/dd" or empty (no bound);
        /// numeric filters at 0 and text filters empty or "0" mean any.
        /// </summary>
        public DataTable ConsultaFacturasSpFiltro1(eFacturaFiltroModulo cFiltro, int cdgimnasio, string IdentificacionUsuario)
        {
            // The filter's fields map one to one onto the report, with no company filter, no
            // EMPRESA column and no invoice-number filter.
            return ConsultaFacturasCompletas(cdgimnasio,
                cFiltro.txtFcreacionini, cFiltro.txtFcreacionfin, cFiltro.txtFinicioini, cFiltro.txtFiniciofin,
                cFiltro.txtFvencimientoini, cFiltro.txtFvencimientofin, cFiltro.bitBolsadinero, cFiltro.intplan,
                cFiltro.intsucursal, cFiltro.intformapago, cFiltro.intresolucion, cFiltro.strempleado,
                cFiltro.stridentificacion, cFiltro.strnombre, cFiltro.ddlcomercialEmpleado, null, 0, false);
        }

        /// <summary>
        /// Invoices of the information module's billing page (Empleado/Informacion/Facturacion), in
        /// the full row shape of ConsultaFacturasSpFiltro1: purchased between the two dates (text,
        /// whole days), of the branch (0: every branch). Plan and invoice number 0, identification
        /// empty or "0", employee and seller DBNull, empty or "0" mean any. The sale type (cdTipo,
        /// 1 by default) does not narrow the rows.
        /// </summary>
        public DataTable ConsultaFacturasSp(int cdgimnasio, string fechaDesde, string fechaHasta, int cdPlan, int numeroFactura, string identificacion,
            object empleado, object comercial, int cdTipo, int sucursal)
        {
            // Null or DBNull means no employee or salesperson filter; any other value is used
            // through ToString.
            string usuario = empleado == null || empleado == DBNull.Value ? null : empleado.ToString();
            string idComercial = comercial == null || comercial == DBNull.Value ? null : comercial.ToString();
            // Only the purchase dates bound the rows; start and expiry dates, money bag, payment
            // form, resolution and name stay unfiltered.
            return ConsultaFacturasCompletas(cdgimnasio, fechaDesde, fechaHasta, "", "", "", "", false, cdPlan, sucursal, 0, 0,
                usuario, identificacion, null, idComercial, null, numeroFactura, false);
        }

        /// <summary>
        /// ConsultaFacturasSpFiltro1 with the client company (plusu_empresasclientes) as a filter
        /// (strEmpresa empty or "0": every company) and the EMPRESA column (its business name).
        /// </summary>
        public DataTable ConsultaFacturasSpFiltro1Empresas(eFacturaFiltroModuloEmpresa cFiltro, int cdgimnasio, string IdentificacionUsuario)
        {
            // A null strEmpresa becomes "", which counts as neutral: every company is kept, but
            // the EMPRESA column appears.
            return ConsultaFacturasCompletas(cdgimnasio,
                cFiltro.txtFcreacionini, cFiltro.txtFcreacionfin, cFiltro.txtFinicioini, cFiltro.txtFiniciofin,
                cFiltro.txtFvencimientoini, cFiltro.txtFvencimientofin, cFiltro.bitBolsadinero, cFiltro.intplan,
                cFiltro.intsucursal, cFiltro.intformapago, cFiltro.intresolucion, cFiltro.strempleado,
                cFiltro.stridentificacion, cFiltro.strnombre, cFiltro.ddlcomercialEmpleado, cFiltro.strEmpresa ?? "", 0, true);
        }

        /// <summary>
        /// Administration fee report: the invoices of plans that carry an administration fee
        /// (pla_bitAdministration, fee = additional charge pla_intAdministracion) bought in the range,
        /// with BIT_CUOTAADMINTIRACION 1 when the invoice has its administration charge
        /// (gim_cobro_factura.cobro_bitIsAdministration) and 0 when it is pending. txtSucursal 0 or
        /// empty: every branch; txtEstado "0" pending only, "1" paid only, anything else both.
        /// </summary>
        public DataTable ConsultaspRpCuotaAdminitracion(eRptCuotaadminitracion cFiltro, int cdgimnasio)
        {
            // A blank start is no bound. A given end gets a day added and is compared with <, so
            // its whole day counts.
            DateTime? desde = string.IsNullOrWhiteSpace(cFiltro.txtDateInicio) ? (DateTime?)null : Convert.ToDateTime(cFiltro.txtDateInicio).Date;
            DateTime? hasta = string.IsNullOrWhiteSpace(cFiltro.txtDateFinal) ? (DateTime?)null : Convert.ToDateTime(cFiltro.txtDateFinal).Date.AddDays(1);
            int sucursal = 0;
            // Text that is not a number leaves 0, which means every branch.
            int.TryParse((cFiltro.txtSucursal ?? "").Trim(), out sucursal);
            string ident = string.IsNullOrWhiteSpace(cFiltro.strID) || cFiltro.strID.Trim() == "0" ? null : cFiltro.strID.Trim();
            // Upper-cased once, for a case-insensitive substring match against the names in
            // memory.
            string nombre = string.IsNullOrWhiteSpace(cFiltro.strNombre) ? null : cFiltro.strNombre.Trim().ToUpper();
            // Anything other than "0" or "1", blank included, keeps both states.
            string estado = (cFiltro.txtEstado ?? "").Trim();

            using (AbstractEntityDataContext db = this.instanciaOBJCn())
            {
                db.CommandTimeout = 0;
                var planes = db.gim_planes.Where(p => p.cdgimnasio == cdgimnasio && p.pla_bitAdministration == true)
                    .Select(p => new { p.pla_codigo, p.pla_descripc, p.pla_intAdministracion }).ToList();
                // Codes are held as int? so that Contains matches the nullable plan column in the
                // query; a gym with no such plans gives no rows.
                List<int?> codigos = planes.Select(p => (int?)p.pla_codigo).ToList();

                IQueryable<gim_planes_usuario> q = db.gim_planes_usuario.Where(pu => pu.cdgimnasio == cdgimnasio && pu.plusu_est_anulada != true && codigos.Contains(pu.plusu_codigo_plan));
                if (desde != null) q = q.Where(pu => pu.plusu_fecha_compra >= desde);
                if (hasta != null) q = q.Where(pu => pu.plusu_fecha_compra < hasta);
                if (sucursal > 0) q = q.Where(pu => pu.plusu_sucursal == sucursal);
                if (ident != null) q = q.Where(pu => pu.plusu_identifi_cliente == ident);
                var facturas = q.OrderBy(pu => pu.plusu_fecha_compra)
                    .Select(pu => new { pu.plusu_numero_fact, pu.plusu_identifi_cliente, pu.plusu_codigo_plan, pu.plusu_fecha_compra, pu.plusu_sucursal, pu.plusu_fkdia_codigo }).ToList();

                var cobros = db.gim_cobros_adicionales.Where(c => c.cdgimnasio == cdgimnasio)
                    .Select(c => new { c.nro_cobro, c.detalle_cobro, c.valor_cobro }).ToList();
                // Every administration charge of the gym is loaded once and matched to the
                // invoices in memory.
                var pagadas = db.gim_cobro_factura.Where(c => c.cdgimnasio == cdgimnasio && c.cobro_bitIsAdministration)
                    .Select(c => new { c.numero_fact_cobro, c.cobro_sucursal, c.cob_fkdia_codigo, c.cobro_valor }).ToList();
                var sucursales = db.gim_sucursales.Where(s => s.cdgimnasio == cdgimnasio).Select(s => new { s.suc_intpkIdentificacion, s.suc_strNombre }).ToList();
                // Names are fetched only for the clients in the result, in batches.
                Dictionary<string, string> nombres = NombresClientes(db, cdgimnasio, facturas.Select(f => f.plusu_identifi_cliente));

                DataTable dt = new DataTable("CuotaAdministracion");
                foreach (string col in new[] { "IDENTIFICACION", "NOMBRE", "COIGO_PLAN", "DESCRIPCION_PLAN", "NUMERO_FACTURA", "FECHA_COMPRA",
                    "BIT_CUOTAADMINTIRACION", "DESCRIPCION_COBRO_ADICIONAL", "VALOR_CUOTA", "NOMBRE_SUCURSAL" })
                    dt.Columns.Add(col, typeof(string));
                foreach (var f in facturas)
                {
                    string cliente;
                    nombres.TryGetValue((f.plusu_identifi_cliente ?? "").Trim(), out cliente);
                    cliente = cliente ?? "";
                    // The name filter runs after loading, so clients without a name never pass it.
                    if (nombre != null && !cliente.ToUpper().Contains(nombre)) continue;
                    var plan = planes.FirstOrDefault(p => p.pla_codigo == f.plusu_codigo_plan);
                    // The expected charge is the additional charge whose number is the plan's
                    // pla_intAdministracion.
                    var cobro = cobros.FirstOrDefault(c => plan != null && c.nro_cobro == plan.pla_intAdministracion);
                    // An invoice counts as paid when an administration charge exists for its
                    // number, branch and resolution.
                    var pago = pagadas.FirstOrDefault(c => c.numero_fact_cobro == f.plusu_numero_fact && c.cobro_sucursal == f.plusu_sucursal && c.cob_fkdia_codigo == f.plusu_fkdia_codigo);
                    if (estado == "0" && pago != null) continue;
                    if (estado == "1" && pago == null) continue;
                    var suc = sucursales.FirstOrDefault(s => s.suc_intpkIdentificacion == f.plusu_sucursal);
                    // VALOR_CUOTA shows the amount paid when the fee is paid. Otherwise it shows
                    // the charge's listed value, or "0" when the plan's charge is unknown. Dates
                    // are written yyyy/MM/dd.
                    dt.Rows.Add(f.plusu_identifi_cliente, cliente, Convert.ToString(f.plusu_codigo_plan), plan == null ? "" : plan.pla_descripc,
                        f.plusu_numero_fact.ToString(), f.plusu_fecha_compra == null ? "" : f.plusu_fecha_compra.Value.ToString("yyyy/MM/dd"),
                        pago != null ? "1" : "0", cobro == null ? "" : cobro.detalle_cobro,
                        pago != null ? pago.cobro_valor.ToString() : (cobro == null ? "0" : Convert.ToString(cobro.valor_cobro ?? 0)),
                        suc == null ? "" : suc.suc_strNombre);
                }
                return dt;
            }
        }

        /// <summary>
        /// Names ("nombres apellido apellido") of the gym's clients with the given identifications,
        /// read in groups so that no query carries too many parameters.
        /// </summary>
        private static Dictionary<string, string> NombresClientes(AbstractEntityDataContext db, int cdgimnasio, IEnumerable<string> identificaciones)
        {
            Dictionary<string, string> nombres = new Dictionary<string, string>();
            // Nulls are dropped, and identifications are trimmed and de-duplicated before
            // batching.
            List<string> ids = identificaciones.Where(i => i != null).Select(i => i.Trim()).Distinct().ToList();
            // Batches of 1000 keep each query's Contains list well under the 2100 parameters SQL
            // Server accepts in one command: 2500 identifications make queries of 1000, 1000 and
            // 500.
            for (int i = 0; i < ids.Count; i += 1000)
            {
                List<string> grupo = ids.Skip(i).Take(1000).ToList();
                foreach (var c in db.gim_clientes.Where(c => c.cdgimnasio == cdgimnasio && grupo.Contains(c.cli_identifi))
                    .Select(c => new { c.cli_identifi, c.cli_nombres, c.cli_primer_apellido, c.cli_segundo_apellido }).ToList())
                    nombres[c.cli_identifi.Trim()] = ((c.cli_nombres ?? "") + " " + (c.cli_primer_apellido ?? "") + " " + (c.cli_segundo_apellido ?? "")).Trim();
            }
            return nombres;
        }

        /// <summary>
        /// The full invoice rows of the billing reports. Dates are text ("" = no bound; the end date
        /// takes its whole day). empresa null: no EMPRESA column and no company filter. numeroFactura 0:
        /// any. soloNoAnuladas false keeps annulled invoices (ANULADA SI).
        /// </summary>
        private DataTable ConsultaFacturasCompletas(int cdgimnasio, string compraIni, string compraFin, string inicioIni, string inicioFin,
            string vctoIni, string vctoFin, bool soloBolsaDinero, int plan, int sucursal, int formaPago, int resolucion, string empleado,
            string identificacion, string nombre, string comercial, string empresa, int numeroFactura, bool conEmpresa)
        {
            // Blank or "0" means no filter.
            Func<string, bool> neutro = v => string.IsNullOrWhiteSpace(v) || v.Trim() == "0";
            // A start bound is midnight of its day. An end bound is the following midnight,
            // compared with <, so an end of the 10th admits everything before the 11th begins.
            // Text that does not parse throws.
            Func<string, DateTime?> desde = v => string.IsNullOrWhiteSpace(v) ? (DateTime?)null : Convert.ToDateTime(v).Date;
            Func<string, DateTime?> hasta = v => string.IsNullOrWhiteSpace(v) ? (DateTime?)null : Convert.ToDateTime(v).Date.AddDays(1);
            DateTime? cIni = desde(compraIni), cFin = hasta(compraFin), iIni = desde(inicioIni), iFin = hasta(inicioFin), vIni = desde(vctoIni), vFin = hasta(vctoFin);
            string ident = neutro(identificacion) ? null : identificacion.Trim();
            string usuario = neutro(empleado) ? null : empleado.Trim();
            double? idComercial = neutro(comercial) ? (double?)null : Convert.ToDouble(comercial);
            // A null empresa filters the same as a neutral one; whether EMPRESA appears depends
            // only on conEmpresa.
            string nit = (empresa == null || neutro(empresa)) ? null : empresa.Trim();
            // Upper-cased for a case-insensitive match done in memory after loading.
            string textoNombre = string.IsNullOrWhiteSpace(nombre) ? null : nombre.Trim().ToUpper();
            // Age, FINALIZADO and the entry average are all worked out against today's date.
            DateTime hoy = DateTime.Now.Date;

            using (AbstractEntityDataContext db = this.instanciaOBJCn())
            {
                db.CommandTimeout = 0;
                // Each filter joins the query only when set. Annulled invoices stay in and are
                // reported in ANULADA.
                IQueryable<gim_planes_usuario> q = db.gim_planes_usuario.Where(pu => pu.cdgimnasio == cdgimnasio);
                if (cIni != null) q = q.Where(pu => pu.plusu_fecha_compra >= cIni);
                if (cFin != null) q = q.Where(pu => pu.plusu_fecha_compra < cFin);
                if (iIni != null) q = q.Where(pu => pu.plusu_fecha_inicio >= iIni);
                if (iFin != null) q = q.Where(pu => pu.plusu_fecha_inicio < iFin);
                if (vIni != null) q = q.Where(pu => pu.plusu_fecha_vcto >= vIni);
                if (vFin != null) q = q.Where(pu => pu.plusu_fecha_vcto < vFin);
                if (soloBolsaDinero) q = q.Where(pu => pu.plusu_bitBolsaDinero == true);
                if (plan > 0) q = q.Where(pu => pu.plusu_codigo_plan == plan);
                if (sucursal > 0) q = q.Where(pu => pu.plusu_sucursal == sucursal);
                if (resolucion > 0) q = q.Where(pu => pu.plusu_fkdia_codigo == resolucion);
                if (numeroFactura > 0) q = q.Where(pu => pu.plusu_numero_fact == numeroFactura);
                if (ident != null) q = q.Where(pu => pu.plusu_identifi_cliente == ident);
                if (usuario != null) q = q.Where(pu => pu.plusu_usuario == usuario);
                if (idComercial != null) q = q.Where(pu => pu.plusu_comercial == idComercial);
                if (nit != null) q = q.Where(pu => pu.plusu_empresasclientes == nit);
                // The payment-form filter is an EXISTS over the payment lines of the same number,
                // branch and resolution, so an invoice paid only partly with that form still
                // qualifies.
                if (formaPago > 0)
                    q = q.Where(pu => db.gim_detalle_factura.Any(d => d.cdgimnasio == pu.cdgimnasio && d.det_factura == pu.plusu_numero_fact
                        && d.det_sucursal == pu.plusu_sucursal && d.det_fkdia_codigo == pu.plusu_fkdia_codigo && d.det_codigo_pago == formaPago));
                // Oldest purchase first; every column below is filled from this list.
                List<gim_planes_usuario> facturas = q.OrderBy(pu => pu.plusu_fecha_compra).ToList();

                // Lookup tables are loaded once per call and searched in memory for each invoice.
                var planes = db.gim_planes.Where(p => p.cdgimnasio == cdgimnasio).Select(p => new { p.pla_codigo, p.pla_descripc, p.pla_tarifa, p.pla_intfkClasificacion }).ToList();
                var clasificaciones = db.gim_clasificacion_plan.Where(c => c.cdgimnasio == cdgimnasio).ToList();
                var sucursales = db.gim_sucursales.Where(s => s.cdgimnasio == cdgimnasio).Select(s => new { s.suc_intpkIdentificacion, s.suc_strNombre }).ToList();
                var empleados = db.gim_empleados.Where(e => e.cdgimnasio == cdgimnasio).Select(e => new { e.emp_identifi, e.emp_nombre, e.emp_primer_apellido, e.emp_segundo_apellido }).ToList();
                var resoluciones = db.gim_dian.Where(d => d.cdgimnasio == cdgimnasio).Select(d => new { d.dia_codigo, d.dia_resolucion, d.dia_prefijo }).ToList();
                var comoSupo = db.gim_como_supo.Where(c => c.cdgimnasio == cdgimnasio).ToList();
                var profesiones = db.gim_profesiones.Where(c => c.cdgimnasio == cdgimnasio).ToList();
                var barrios = db.gim_barrios.Where(c => c.cdgimnasio == cdgimnasio).ToList();
                var hobbies = db.gim_hobbies.Where(c => c.cdgimnasio == cdgimnasio).ToList();
                var niveles = db.gim_nivel_ingresos.Where(c => c.cdgimnasio == cdgimnasio).ToList();
                var sexos = db.gim_sexos.Where(c => c.cdgimnasio == cdgimnasio).ToList();
                var formas = db.gim_formas_pago.Where(c => c.cdgimnasio == cdgimnasio).Select(c => new { c.pag_codigo, c.pag_descrip }).ToList();
                var empresas = conEmpresa ? db.gim_empresas.Where(e => e.cdgimnasio == cdgimnasio).Select(e => new { e.gim_nit, e.gim_razon_social }).ToList() : null;
                // Active recurring charges only (cr_bitEstado); they drive DEBITO_AUTOMATICO.
                var recurrentes = db.PEL_CobrosRecurrentes.Where(c => c.cdgimnasio == cdgimnasio && c.cr_bitEstado).Select(c => new { c.cr_strIdentificacion, c.cr_intIdPlan }).ToList();

                List<string> ids = facturas.Where(f => f.plusu_identifi_cliente != null).Select(f => f.plusu_identifi_cliente.Trim()).Distinct().ToList();
                Dictionary<string, gim_clientes> clientes = new Dictionary<string, gim_clientes>();
                Dictionary<string, DateTime?> primeraCompra = new Dictionary<string, DateTime?>();
                List<KeyValuePair<string, DateTime>> entradas = new List<KeyValuePair<string, DateTime>>();
                // Min and Max over the nullable dates give null for an empty list or all-null
                // dates; no entries are then loaded and every count is 0.
                DateTime? minInicio = facturas.Min(f => f.plusu_fecha_inicio), maxVcto = facturas.Max(f => f.plusu_fecha_vcto);
                // Clients are read in batches of 1000 to keep each Contains list within the
                // parameter limit, as in NombresClientes.
                for (int i = 0; i < ids.Count; i += 1000)
                {
                    List<string> grupo = ids.Skip(i).Take(1000).ToList();
                    foreach (gim_clientes c in db.gim_clientes.Where(c => c.cdgimnasio == cdgimnasio && grupo.Contains(c.cli_identifi)).ToList())
                        clientes[c.cli_identifi.Trim()] = c;
                    // The first purchase is taken over all non-annulled invoices of the client in
                    // the gym, not only those in the report, so an invoice is NUEVA only when
                    // nothing was bought earlier.
                    foreach (var p in db.gim_planes_usuario.Where(pu => pu.cdgimnasio == cdgimnasio && pu.plusu_est_anulada != true && grupo.Contains(pu.plusu_identifi_cliente))
                        .GroupBy(pu => pu.plusu_identifi_cliente).Select(g => new { id = g.Key, primera = g.Min(pu => pu.plusu_fecha_compra) }).ToList())
                        primeraCompra[p.id.Trim()] = p.primera;
                    // One window, from the earliest start to the day after the latest expiry in
                    // the report, covers every invoice; the per-invoice counts are made in memory.
                    if (minInicio != null && maxVcto != null)
                        foreach (var e in db.gim_entradas_usuarios.Where(e => e.cdgimnasio == cdgimnasio && grupo.Contains(e.enusu_identifi)
                            && e.enusu_fecha_entrada >= minInicio.Value.Date && e.enusu_fecha_entrada < maxVcto.Value.Date.AddDays(1))
                            .Select(e => new { e.enusu_identifi, e.enusu_fecha_entrada }).ToList())
                            entradas.Add(new KeyValuePair<string, DateTime>(e.enusu_identifi.Trim(), e.enusu_fecha_entrada.Value));
                }
                // Payment codes are keyed by "number|branch|resolution", so each invoice finds
                // only its own lines.
                List<KeyValuePair<string, int?>> pagos = new List<KeyValuePair<string, int?>>();
                List<int> numeros = facturas.Select(f => f.plusu_numero_fact).Distinct().ToList();
                for (int i = 0; i < numeros.Count; i += 1000)
                {
                    List<int> grupo = numeros.Skip(i).Take(1000).ToList();
                    foreach (var d in db.gim_detalle_factura.Where(d => d.cdgimnasio == cdgimnasio && grupo.Contains(d.det_factura))
                        .Select(d => new { d.det_factura, d.det_sucursal, d.det_fkdia_codigo, d.det_codigo_pago }).ToList())
                        pagos.Add(new KeyValuePair<string, int?>(d.det_factura + "|" + d.det_sucursal + "|" + d.det_fkdia_codigo, d.det_codigo_pago));
                }
                // A lookup returns an empty sequence for a missing key, so an invoice without
                // payments or a client without entries needs no special check.
                ILookup<string, int?> detalles = pagos.ToLookup(d => d.Key, d => d.Value);
                ILookup<string, DateTime> entradasCliente = entradas.ToLookup(e => e.Key, e => e.Value);

                // Returns the given id itself when no employee matches, and "" for a blank id.
                Func<string, string> nombreEmpleado = idEmp =>
                {
                    if (string.IsNullOrWhiteSpace(idEmp)) return "";
                    var emp = empleados.FirstOrDefault(e => e.emp_identifi != null && e.emp_identifi.Trim() == idEmp.Trim());
                    return emp == null ? idEmp.Trim() : ((emp.emp_nombre ?? "") + " " + (emp.emp_primer_apellido ?? "") + " " + (emp.emp_segundo_apellido ?? "")).Trim();
                };
                // An unknown branch gives "".
                Func<int?, string> nombreSucursal = idSuc => sucursales.Where(s => s.suc_intpkIdentificacion == idSuc).Select(s => s.suc_strNombre).FirstOrDefault() ?? "";
                Func<bool?, string> siNo = b => b == true ? "SI" : "NO";

                DataTable dt = new DataTable("FacturasCompletas");
                // The order of values in fila must follow this column order exactly; EMPRESA is
                // the sixth column only when conEmpresa is set.
                List<string> columnas = new List<string> { "NUMERO_FACTURA", "COD_PLAN", "PRODUCTO", "DOCUMENTO", "CLIENTE" };
                if (conEmpresa) columnas.Add("EMPRESA");
                columnas.AddRange(new[] { "FECHA_COMPRA", "MES_COMPRA", "ANO_COMPRA", "FECHA_INICIO", "FECHA_VENCIMIENTO", "VALOR", "IVA", "TOTAL",
                    "PLAN_TIPO_TARIFA", "PLAN_PERTENECE_A", "VENDIDO_EN", "EMPLEADO", "COMERCIAL", "ANULADA", "FECHA_ANULADA", "FINALIZADO", "TIPO_VENTA",
                    "FACTURA_COMO_SUPO", "CLIENTE_FECHA_NACIMIENTO", "CLIENTE_EDAD", "CLIENTE_FECHA_INGRESO", "CLIENTE_DIRECCION", "CLIENTE_CORREO",
                    "CLIENTE_TELEFONO", "CLIENTE_CELULAR", "CLIENTE_FAX", "CLIENTE_TELEFONO_OFICINA", "CLIENTE_TIPO_SANGRE", "CLIENTE_SEXO", "CLIENTE_SUCURSAL",
                    "CLIENTE_COMO_SUPO", "CLIENTE_PROFESION", "CLIENTE_BARRIO", "CLIENTE_HIJOS", "CLIENTE_UNIVERSIDAD", "CLIENTE_EPS", "CLIENTE_HOBBIE_PRINCIPAL",
                    "CLIENTE_NIVEL_INGRESOS", "CLIENTE_OPCION1", "CLIENTE_OPCION2", "CLIENTE_OPCION3", "NUMERO_DE_ESTRADAS", "PROMEDIO_ENTRADAS",
                    "FACTURA_RENOVADA", "AUTOMATIZACION", "BOLSA_DE_DINERO", "RESOLUCION", "OBSERVACIONES", "DEBITO_AUTOMATICO", "FORMAS_DE_PAGO", "strClasificacionPlan" });
                foreach (string col in columnas) dt.Columns.Add(col, typeof(string));

                foreach (gim_planes_usuario f in facturas)
                {
                    string idCliente = (f.plusu_identifi_cliente ?? "").Trim();
                    gim_clientes cl;
                    clientes.TryGetValue(idCliente, out cl);
                    string nombreCliente = cl == null ? "" : ((cl.cli_nombres ?? "") + " " + (cl.cli_primer_apellido ?? "") + " " + (cl.cli_segundo_apellido ?? "")).Trim();
                    // The name filter runs here, so invoices of unknown clients never pass it.
                    if (textoNombre != null && !nombreCliente.ToUpper().Contains(textoNombre)) continue;

                    var pl = planes.FirstOrDefault(p => p.pla_codigo == f.plusu_codigo_plan);
                    var clasif = pl == null ? null : clasificaciones.FirstOrDefault(c => c.intpkClasificacionPlan == pl.pla_intfkClasificacion);
                    var res = resoluciones.FirstOrDefault(r => r.dia_codigo == f.plusu_fkdia_codigo);
                    double valor = f.plusu_valor ?? 0, iva = f.plusu_valor_iva ?? 0;
                    DateTime? primera;
                    primeraCompra.TryGetValue(idCliente, out primera);
                    // An invoice is RENOVADA when its purchase is later than the client's first
                    // purchase; the first invoice, and any bought at that same instant, stay
                    // NUEVA.
                    bool renovada = primera != null && f.plusu_fecha_compra != null && f.plusu_fecha_compra > primera;
                    int numEntradas = 0;
                    double promedio = 0;
                    // Entries count from the start date up to the day after expiry. Weeks run from
                    // the start to tomorrow's midnight while the plan runs, or to the day after
                    // expiry once it has ended. A plan started 14 days ago, still running, with 6
                    // entries spans 15 days: 15 / 7 ≈ 2.14 weeks, average 2.8. A plan not started
                    // yet gives 0.
                    if (f.plusu_fecha_inicio != null && f.plusu_fecha_vcto != null)
                    {
                        DateTime ini = f.plusu_fecha_inicio.Value.Date, fin = f.plusu_fecha_vcto.Value.Date.AddDays(1);
                        numEntradas = entradasCliente[idCliente].Count(e => e >= ini && e < fin);
                        double semanas = ((hoy < fin ? hoy.AddDays(1) : fin) - ini).TotalDays / 7.0;
                        promedio = semanas > 0 ? Math.Round(numEntradas / semanas, 2) : 0;
                    }
                    // Payment codes are shown by name, an unknown code as its number, each once,
                    // joined by ", ".
                    string formasPago = string.Join(", ", detalles[f.plusu_numero_fact + "|" + f.plusu_sucursal + "|" + f.plusu_fkdia_codigo]
                        .Select(c => formas.Where(fp => fp.pag_codigo == c).Select(fp => fp.pag_descrip).FirstOrDefault() ?? Convert.ToString(c)).Distinct());
                    string edad = "";
                    if (cl != null && cl.cli_fecha_nacimien != null)
                    {
                        DateTime nac = cl.cli_fecha_nacimien.Value.Date;
                        // One year less when this year's birthday has not come yet: someone born
                        // 30 years ago tomorrow is 29.
                        int anos = hoy.Year - nac.Year;
                        if (nac > hoy.AddYears(-anos)) anos--;
                        edad = anos.ToString();
                    }

                    // The first five values match the first five columns; the EMPRESA value is
                    // added only when that column exists.
                    List<object> fila = new List<object> { f.plusu_numero_fact.ToString(), Convert.ToString(f.plusu_codigo_plan), pl == null ? "" : pl.pla_descripc, idCliente, nombreCliente };
                    // The company's business name, or the stored nit itself when no company has
                    // it.
                    if (conEmpresa) fila.Add(empresas.Where(e => e.gim_nit == f.plusu_empresasclientes).Select(e => e.gim_razon_social).FirstOrDefault() ?? (f.plusu_empresasclientes ?? ""));
                    // FINALIZADO is SI when the expiry date is before today. AUTOMATIZACION
                    // repeats the online flag as SI/NO. DEBITO_AUTOMATICO is SI when an active
                    // recurring charge exists for this client and plan. PLAN_PERTENECE_A uses
                    // plusu_intfkSucursalPlan, or the selling branch when that is null. COMERCIAL
                    // looks up the code without decimals, and RESOLUCION joins prefix and
                    // resolution text.
                    fila.AddRange(new object[] {
                        f.plusu_fecha_compra == null ? "" : f.plusu_fecha_compra.Value.ToString("yyyy/MM/dd HH:mm:ss"),
                        f.plusu_fecha_compra == null ? "" : f.plusu_fecha_compra.Value.Month.ToString(),
                        f.plusu_fecha_compra == null ? "" : f.plusu_fecha_compra.Value.Year.ToString(),
                        f.plusu_fecha_inicio == null ? "" : f.plusu_fecha_inicio.Value.ToString("yyyy/MM/dd"),
                        f.plusu_fecha_vcto == null ? "" : f.plusu_fecha_vcto.Value.ToString("yyyy/MM/dd"),
                        valor.ToString(), iva.ToString(), (valor + iva).ToString(),
                        pl == null ? "" : (pl.pla_tarifa ?? ""),
                        nombreSucursal(f.plusu_intfkSucursalPlan ?? f.plusu_sucursal),
                        nombreSucursal(f.plusu_sucursal),
                        nombreEmpleado(f.plusu_usuario),
                        f.plusu_comercial == null || f.plusu_comercial == 0 ? "" : nombreEmpleado(Convert.ToDouble(f.plusu_comercial).ToString("0")),
                        siNo(f.plusu_est_anulada),
                        f.plusu_fecha_anulada == null ? "" : f.plusu_fecha_anulada.Value.ToString("yyyy/MM/dd"),
                        f.plusu_fecha_vcto != null && f.plusu_fecha_vcto.Value.Date < hoy ? "SI" : "NO",
                        f.plusu_bitregistroonline == true ? "EN LINEA" : "PRESENCIAL",
                        comoSupo.Where(c => c.com_numero == f.plusu_com_numero).Select(c => c.com_descripcion).FirstOrDefault() ?? "",
                        cl == null || cl.cli_fecha_nacimien == null ? "" : cl.cli_fecha_nacimien.Value.ToString("dd/MM/yyyy"),
                        edad,
                        cl == null || cl.cli_fecha_ingreso == null ? "" : cl.cli_fecha_ingreso.Value.ToString("dd/MM/yyyy"),
                        cl == null ? "" : cl.cli_direccio, cl == null ? "" : cl.cli_mail, cl == null ? "" : cl.cli_telefono, cl == null ? "" : cl.cli_celular,
                        cl == null ? "" : Convert.ToString(cl.cli_fax), cl == null ? "" : Convert.ToString(cl.cli_telefono_oficina), cl == null ? "" : cl.cli_rh,
                        cl == null ? "" : (sexos.Where(s => s.sex_codigo == cl.cli_sexo).Select(s => s.sex_nombre).FirstOrDefault() ?? ""),
                        cl == null ? "" : nombreSucursal(cl.cli_sucursal),
                        cl == null ? "" : (comoSupo.Where(c => c.com_numero == cl.cli_cod_como_supo).Select(c => c.com_descripcion).FirstOrDefault() ?? ""),
                        cl == null ? "" : (profesiones.Where(c => c.pro_codigo == cl.cli_profesion).Select(c => c.pro_descripc).FirstOrDefault() ?? ""),
                        cl == null ? "" : (barrios.Where(c => c.bar_codigo == cl.cli_barrio).Select(c => c.bar_descripcion).FirstOrDefault() ?? ""),
                        cl == null ? "" : Convert.ToString(cl.cli_numero_hijos),
                        cl == null ? "" : cl.cli_universidad, cl == null ? "" : cl.cli_eps,
                        cl == null ? "" : (hobbies.Where(c => c.hob_codigo == cl.cli_hob_codigo).Select(c => c.hob_nombre).FirstOrDefault() ?? ""),
                        cl == null ? "" : (niveles.Where(c => c.niving_codigo == cl.cli_niving_codigo).Select(c => c.niving_rango).FirstOrDefault() ?? ""),
                        cl == null ? "" : cl.cli_strCampo1, cl == null ? "" : cl.cli_strCampo2, cl == null ? "" : cl.cli_strCampo3,
                        numEntradas.ToString(), promedio.ToString(),
                        renovada ? "RENOVADA" : "NUEVA",
                        siNo(f.plusu_bitregistroonline),
                        siNo(f.plusu_bitBolsaDinero),
                        res == null ? "" : ((res.dia_prefijo ?? "") + " " + (res.dia_resolucion ?? "")).Trim(),
                        f.plusu_descripc_anulada ?? "",
                        recurrentes.Any(r => r.cr_strIdentificacion != null && r.cr_strIdentificacion.Trim() == idCliente && r.cr_intIdPlan == f.plusu_codigo_plan) ? "SI" : "NO",
                        formasPago,
                        clasif == null ? "" : clasif.strClasificacionPlan });
                    // fila must hold exactly one value per column, or Rows.Add throws.
                    dt.Rows.Add(fila.ToArray());
                }
                return dt;
            }
        }
        #endregion
    }
}
