/*
 * Builds the data behind the employee billing screen: a product list of additional charges with
 * their tax figures, a filtered invoice list with a display invoice number, the extra charges
 * (registration, late fee, administration) that go with buying a plan, and sorted dropdown lists
 * of sellers, plans and branches. Every method is static, creates its own BLL objects or data
 * contexts on each call and keeps nothing between calls. The product list and the plan charges
 * both start from the billing resolution returned by dian(false) and throw when there is none,
 * because its IVA-included flag and default rate drive all their tax math. The invoice search and
 * the plan charges return null, not an empty list, for their "nothing found" cases, so callers
 * must test for null.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Helpers;
using Newtonsoft.Json;
using Solnotra.NorriVo.AppCode;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.Empleado.Modulo
{
    public partial class Empleado_Modulo_Facturacion : System.Web.UI.Page
    {
        #region facturación

        /// <summary>
        /// Builds one Productos entry per additional charge of the gym for the product picker, with
        /// price, tax rate and tax amount stored as strings. The billing resolution is fetched
        /// before the loop because its included flag and default rate apply to every charge.
        /// </summary>
        private static List<Productos> listaProductos(int cdgimnasio, int sucursal)
        {
            List<Productos> lista = new List<Productos>();
            global::NorriVo.Core.BLL.CobrosAdicionalesBll _bllCobroAdicional = new CobrosAdicionalesBll(cdgimnasio);



            List<gim_cobros_adicionales> _listCobroAdicional = new List<gim_cobros_adicionales>();

            _listCobroAdicional = _bllCobroAdicional.GetListaCobrosAdicionales(cdgimnasio);

            global::NorriVo.Core.DAL.gim_dian dian1 = new global::NorriVo.Core.DAL.gim_dian();

            // A null resolution stops the whole listing with an exception, so no product is listed
            // without a tax configuration.
            dian1 = dian(false);
            if(dian1==null)
            {
                throw new System.Exception("No se encontró resolución de facturación configurada");
            }
            

            // The included flag is read once for all charges; it sets the "SI"/"NO" label, while
            // the amounts below are worked out the same way in both cases.
            bool inclido = dian1.dia_iva_incluido;
            foreach (global::NorriVo.Core.DAL.gim_cobros_adicionales _dto in _listCobroAdicional)
            {
                double vtotal = 0;
                double idvatotal = 0;

                double viva = 0;

                Productos pr = new Productos();


                pr.id = Convert.ToInt32(_dto.nro_cobro.ToString());

                pr.nombre = _dto.detalle_cobro.ToString();

                // A charge's own por_iva wins when it is set and positive; null or 0 falls through
                // to the resolution's default rate in the else branch. Convert.ToInt32 turns the
                // stored rate into a whole number first.
                viva = (_dto.por_iva != null) ? Convert.ToInt32(_dto.por_iva) : 0;
                // A null apportionment flag is read as false.
                pr.bitApportionmentRate = Convert.ToBoolean(_dto.bitApportionmentRate == null ? false : _dto.bitApportionmentRate);
                if (viva > 0)
                {

                    if (inclido)
                    {
                        pr.inclido = "SI";
                        // The tax amount is the base times the rate over 100, and the shown value
                        // is the base itself: base 100 at 19% gives an ivatotal of 19 and a valor
                        // of "100".
                        idvatotal = Convert.ToDouble(Convert.ToDouble(_dto.@base) * Convert.ToDouble((Convert.ToDouble(viva) / 100)));
                        vtotal = Convert.ToDouble(Convert.ToDouble(_dto.@base));
                    }
                    else
                    {
                        pr.inclido = "NO";

                        idvatotal = Convert.ToDouble(_dto.@base) * viva / 100;
                        vtotal = Convert.ToDouble(Convert.ToDouble(_dto.@base));
                    }

                }
                else
                {
                    // With no rate of its own the charge takes dia_iva_por, and pr.iva later
                    // reports that fallback rate rather than 0.
                    viva = dian1.dia_iva_por;
                    if (inclido)
                    {
                        pr.inclido = "SI";
                        idvatotal = Convert.ToDouble(Convert.ToDouble(_dto.@base) * Convert.ToDouble((Convert.ToDouble(viva) / 100)));
                        vtotal = Convert.ToDouble(Convert.ToDouble(_dto.@base));
                    }
                    else
                    {
                        pr.inclido = "NO";
                        idvatotal = Convert.ToDouble(_dto.@base) * viva / 100;
                        vtotal = Convert.ToDouble(Convert.ToDouble(_dto.@base));
                    }
                }
                // Null stock counts are treated as 0.
                int cantini = (_dto.cant_inicial != null) ? Convert.ToInt32(_dto.cant_inicial) : 0;
                int cantVend = (_dto.cant_vend != null) ? Convert.ToInt32(_dto.cant_vend) : 0;
                int cantfin = (_dto.cant_final != null) ? Convert.ToInt32(_dto.cant_final) : 0;
                // Stock figures are shown only when an initial quantity exists; with cantini 0
                // both fields become "0" even if cant_final holds a number.
                if (cantini > 0)
                {
                    pr.cantini = cantini.ToString();
                    pr.cantfin = cantfin.ToString();

                }
                else
                {
                    pr.cantini = "0";
                    pr.cantfin = "0";
                }
                // Only valor is rounded to 2 decimals; ivatotal keeps the full double, so its
                // string can carry more digits.
                pr.valor = Math.Round(vtotal, 2).ToString();
                pr.iva = viva.ToString();
                pr.ivatotal = idvatotal.ToString();
                // Entries from this list are never administration fees; the flag is false for all
                // of them.
                pr.isAdministration = false;
                pr.allowReactivation = _dto.bitReactivation;
                pr.CodigodeBarra = _dto.codigo_barras;
                lista.Add(pr);
            }       
            return lista;
        }

        /// <summary>
        /// Runs the invoice search through ConsultaFacturasModulo with every filter passed straight
        /// on, and maps each returned row to a FacturaFiltro. Returns null when the search finds no
        /// rows.
        /// </summary>
        private static List<FacturaFiltro> ListaFacturasFiltro(int cdgimnasio, int sucursal, string fechadesde, string fechahasta, int numerofactura, string identificacion, string empleado, string comercial, string plan, int congelado, bool bitFacturaVigente)
        {
            List<FacturaFiltro> lista = new List<FacturaFiltro>();
            PlanesUsuarioBll _bllPlanUsuario = new PlanesUsuarioBll(cdgimnasio);
            PlanesBll _bllPlan = new PlanesBll(cdgimnasio);
            DataTable dtFactura = new DataTable();
            dtFactura = _bllPlanUsuario.ConsultaFacturasModulo(cdgimnasio, sucursal, fechadesde, fechahasta, numerofactura, identificacion, empleado, comercial, plan, congelado, bitFacturaVigente);
            if (dtFactura.Rows.Count > 0)
            {
                for (int i = 0; i < dtFactura.Rows.Count; i++)
                {
                    FacturaFiltro datos = new FacturaFiltro();
                    datos.cliente = dtFactura.Rows[i]["CLIENTE"].ToString();
                    datos.comercial = dtFactura.Rows[i]["COMERCIAL"].ToString();
                    datos.idcomercial = dtFactura.Rows[i]["IDCOMERCIAL"].ToString();
                    datos.factura = dtFactura.Rows[i]["NUMERO_FACTURA"].ToString();
                    datos.fecha = dtFactura.Rows[i]["FECHA_COMPRA"].ToString();
                    datos.identificacion = dtFactura.Rows[i]["DOCUMENTO"].ToString();
                    datos.iva = dtFactura.Rows[i]["IVA"].ToString();
                    datos.plan = dtFactura.Rows[i]["PRODUCTO"].ToString();
                    // Each row costs one extra query to load the package plans of its COD_PLAN;
                    // that column must hold an integer, or Convert.ToInt32 throws and the whole
                    // search fails.
                    datos.lstPlanesPaquete = _bllPlan.GetPlanPaqueteByIdwithoutAbstract(Convert.ToInt32(dtFactura.Rows[i]["COD_PLAN"].ToString()), cdgimnasio);
                    datos.total = dtFactura.Rows[i]["TOTAL"].ToString();
                    datos.valor = dtFactura.Rows[i]["VALOR"].ToString();
                    // IDSUCURSAL is the filter's branch for every row, while sucursalventa carries
                    // the branch each invoice was sold in.
                    datos.IDSUCURSAL = sucursal.ToString();
                    datos.DIAN = dtFactura.Rows[i]["DIAN"].ToString();
                    // vigencia joins the start and end dates as text in the form "start al end",
                    // using each column's default ToString format.
                    datos.vigencia = dtFactura.Rows[i]["FECHA_INICIO"].ToString() + " al " + dtFactura.Rows[i]["FECHA_VENCIMIENTO"].ToString();
                    datos.anulacion = dtFactura.Rows[i]["ANULADO"].ToString();
                    datos.sucursalventa = dtFactura.Rows[i]["VENDIDO_EN"].ToString();
                    datos.prefijo =  dtFactura.Rows[i]["PREFIJO"].ToString ();

                    datos.FEstableclimiento = dtFactura.Rows[i]["ESTABLECIMIENTO"].ToString ();
                    datos.FnroFacturero = dtFactura.Rows[i]["FACTURERO"].ToString ();

                    // The gym configuration is loaded again for every row, so one setting applies
                    // to all of them; a missing configuration or a null bitInvoiceNumberForEcuador
                    // falls back to the prefixed format.
                    global::NorriVo.Core.DAL.tblConfiguracion _objConfiguration = new tblConfiguracion();
                    global::NorriVo.Core.BLL.ConfiguracionBll _execute = new ConfiguracionBll(cdgimnasio);
                    bool bitNumeroFacturaHecho = false;
                    _objConfiguration = _execute.GetConfiguration(cdgimnasio);
                    if (_objConfiguration != null)
                    {
                        bitNumeroFacturaHecho = _objConfiguration.bitInvoiceNumberForEcuador != null && Convert.ToBoolean(_objConfiguration.bitInvoiceNumberForEcuador);
                    }

                    if(bitNumeroFacturaHecho)
                    {
                        // The three-part number is used when either establishment or facturero is
                        // non-empty, and an empty part pads to "000". Example: establishment "1",
                        // facturero "2", factura "345" gives "001-002-000000345"; PadLeft never
                        // truncates, so longer parts stay whole.
                        if (datos.FEstableclimiento != string.Empty ||
                            datos.FnroFacturero != string.Empty)
                        {
                            datos.FNroDian = datos.FEstableclimiento.PadLeft(3, '0') + "-" + datos.FnroFacturero.PadLeft(3, '0') + "-" + datos.factura.PadLeft(9, '0');
                        }
                        else
                        {
                            // Otherwise the number is the prefix, a space, then the factura:
                            // prefix "A" and factura "345" give "A 345"; an empty prefix leaves a
                            // leading space.
                            datos.FNroDian = datos.prefijo + " " +  datos.factura;
                        }
                    }
                    else
                    {
                        datos.FNroDian = datos.prefijo + " " + datos.factura;
                    }
                    lista.Add(datos);
                }

            }
            else
            {
                return null;
            }

            return lista;
        }

        /// <summary>
        /// Works out which extra charges go with buying plan cdplan for client cc: a registration
        /// fee, a late fee and an administration fee, each a DatosPlan with net cost, tax and gross
        /// total. Returns null when the plan is not found or configures none of the three;
        /// otherwise returns a list that can be empty when no condition is met. Throws when
        /// dian(false) finds no billing resolution.
        /// </summary>
        private static List<DatosPlan> DatosPlanMultAdmin(int cdgimnasio, int sucursal, int diasvencido, int cdplan, string cc)
        {
            List<DatosPlan> listadatos = new List<DatosPlan>();
            gim_dian datodian = new gim_dian();
            datodian = dian(false);
            if(datodian==null)
            {
                throw new System.Exception("No se encontró resolución de facturación configurada");
            }

            #region Asignacion de variables

            // These working variables are shared by the three charge blocks; each block overwrites
            // every one of them before it adds its DatosPlan, which keeps values from one charge
            // out of the next.
            bool inclido = datodian.dia_iva_incluido;
            string Cobro = "";
            int codCobro = 0;
            int diasmora = 0;
            double costo = 0;
            double costo2 = 0;
            double iva2 = 0;
            double ivapor = 0;
            #endregion

            #region Obtener el plan que se esta comprando y validar si el cobro es por derecho de inscripcion o mora

            global::NorriVo.Core.BLL.PlanesBll _objPlanBLL = new global::NorriVo.Core.BLL.PlanesBll(cdgimnasio);
            global::NorriVo.Core.DAL.gim_planes _objPlan = new global::NorriVo.Core.DAL.gim_planes();

            #endregion

            #region Obtener la extension del plan comprado

            global::NorriVo.Core.BLL.PlanesUsuarioBll _bllPlanUsuario = new global::NorriVo.Core.BLL.PlanesUsuarioBll(cdgimnasio);
            global::NorriVo.Core.DAL.gim_planes_usuario _objPlanUsuario = new global::NorriVo.Core.DAL.gim_planes_usuario();

            // Both the last regular plan and the last special plan are fetched, because the
            // reference date for registration is the later of their two expiry dates.
            _objPlanUsuario = _bllPlanUsuario.GetUltimoPlanDelCliente(cc,cdgimnasio);

            global::NorriVo.Core.BLL.PlanesUsuarioEspecialBll _bllPlanUsuarioEspecial = new global::NorriVo.Core.BLL.PlanesUsuarioEspecialBll(cdgimnasio);
            global::NorriVo.Core.DAL.gim_planes_usuario_especiales _objPlanUsuarioEspecial = new global::NorriVo.Core.DAL.gim_planes_usuario_especiales();

            _objPlanUsuarioEspecial = _bllPlanUsuarioEspecial.GetUltimoPlanDelCliente(cc,cdgimnasio);

            //recibir el campo dtmnow y asignarle el valor que tiene objplanusuario, no lo venden inscrito
            DateTime dtmnow = DateTime.Now;
            double fechaatraso;
            // With both plans present the later expiry wins; on equal dates both tests pass and
            // set the same date. With neither plan, dtmnow stays at now and fechaatraso ends up 0.
            if ((_objPlanUsuario != null && _objPlanUsuarioEspecial != null))
            {
                DateTime dtmactual = Convert.ToDateTime(_objPlanUsuario.plusu_fecha_vcto);
                DateTime dtmactualesp = Convert.ToDateTime(_objPlanUsuarioEspecial.plusu_fecha_vcto);
                if (dtmactual.Date >= dtmactualesp.Date)
                {
                    dtmnow = dtmactual.Date;
                }
                if (dtmactualesp.Date >= dtmactual.Date)
                {
                    dtmnow = dtmactualesp.Date;
                }
            }
            if ((_objPlanUsuario != null && _objPlanUsuarioEspecial == null))
            {
                dtmnow = Convert.ToDateTime(_objPlanUsuario.plusu_fecha_vcto).Date;

            }
            // With only a special plan, the reference date is the special plan's expiry date.
            if ((_objPlanUsuario == null && _objPlanUsuarioEspecial != null))
            {
                DateTime dtmnow1 = Convert.ToDateTime(_objPlanUsuarioEspecial.plusu_fecha_vcto);
                dtmnow = dtmnow1.Date;
                }
           

            // fechaatraso is the number of whole days from the reference date to today. Expiring
            // 5 days ago gives 5, and expiring 5 days ahead gives -5.
            var daysSpan = (dtmnow.Date - DateTime.Now.Date);
            fechaatraso = daysSpan.Days * -1;

          
            // The plan being bought is loaded only after the date work; a missing plan ends the
            // method with null.
            _objPlan = _objPlanBLL.GetPlanByIdPlan(cdplan, cdgimnasio);

            #endregion

            if (_objPlan != null)
            {
                #region Asignar dias sin cobro

                // pla_diasinscripcion is the day threshold for both the registration test and the
                // late-fee test; null means 0, which turns registration off and turns the late fee
                // off for any diasvencido of 0 or more.
                diasmora = (_objPlan.pla_diasinscripcion != null) ? int.Parse(_objPlan.pla_diasinscripcion.ToString()) : 0;

                #endregion

                #region Cobro de derecho de inscripcion

                // The early null fires only when all three settings are null together, or all are
                // 0, 0 and false together; a mix, such as a null registration code with a 0
                // late-fee code, carries on and can return an empty list.
                if ((_objPlan.pla_planinscripcion == null && _objPlan.pla_codmultamora == null && _objPlan.pla_bitAdministration == null) ||
                    (_objPlan.pla_planinscripcion == 0 && _objPlan.pla_codmultamora == 0 && _objPlan.pla_bitAdministration == false))
                {
                    return null;
                }
                else
                {
                    if (_objPlan.pla_planinscripcion != null && _objPlan.pla_planinscripcion > 0)
                    {
                        // Registration is charged when diasmora is positive and either the
                        // reference date is at least diasmora days past, or fechaatraso is exactly
                        // 0 (no earlier plan, or one expiring today). With diasmora 30: expired 45
                        // days ago gives 45 ≥ 30 and charges; expired 10 days ago does not; a plan
                        // with 5 days left gives -5 and does not.
                        if ((fechaatraso >= diasmora && diasmora > 0) || (fechaatraso == 0 && diasmora > 0))
                        {
                            codCobro = int.Parse(_objPlan.pla_planinscripcion.ToString());

                            global::NorriVo.Core.BLL.CobrosAdicionalesBll _bllCobroAdicional = new global::NorriVo.Core.BLL.CobrosAdicionalesBll(cdgimnasio);
                            global::NorriVo.Core.DAL.gim_cobros_adicionales _objCobroAdicional = new global::NorriVo.Core.DAL.gim_cobros_adicionales();
                            _objCobroAdicional = _bllCobroAdicional.GetAddCashingById(cdgimnasio, codCobro);

                            // A code that finds no additional charge adds nothing and raises no
                            // error.
                            if (_objCobroAdicional != null)
                            {
                                Cobro = _objCobroAdicional.detalle_cobro;
                                // valor_cobro.Value needs a stored price; a null price throws
                                // here.
                                costo = (double)_objCobroAdicional.valor_cobro.Value;
                                if (_objCobroAdicional.por_iva != null && _objCobroAdicional.por_iva > 0)
                                {
                                    ivapor = (double)_objCobroAdicional.por_iva.Value;
                                    // With IVA included the stored price is the gross and the net
                                    // is backed out: 119 at 19% gives costo 119 / 1.19 = 100 and
                                    // iva2 19. Otherwise the price is the net: 100 at 19% gives
                                    // iva2 19 and costo2 119.
                                    if (inclido)
                                    {
                                        costo2 = Convert.ToDouble(_objCobroAdicional.valor_cobro);
                                        costo = Convert.ToDouble(_objCobroAdicional.valor_cobro) / ((Convert.ToDouble(Convert.ToDouble(ivapor) / 100)) + 1);
                                        iva2 = costo2 - costo;


                                    }
                                    else
                                    {
                                        iva2 = Convert.ToDouble(_objCobroAdicional.valor_cobro) * ((double)ivapor / 100);
                                        costo = Convert.ToDouble(Convert.ToDouble(_objCobroAdicional.valor_cobro));
                                        costo2 = costo + iva2;
                                    }
                                }
                                else
                                {
                                    // With no rate on the charge, the resolution's default
                                    // applies; at a rate of 0 the divisor is 1, so costo equals
                                    // the price and iva2 is 0.
                                    ivapor = datodian.dia_iva_por;
                                    if (inclido)
                                    {
                                        if (ivapor > 0)
                                        {
                                            costo2 = Convert.ToDouble(_objCobroAdicional.valor_cobro);
                                            costo = Convert.ToDouble(_objCobroAdicional.valor_cobro) / ((Convert.ToDouble(Convert.ToDouble(ivapor) / 100)) + 1);
                                            iva2 = costo2 - costo;

                                        }
                                        else
                                        {
                                            costo2 = Convert.ToDouble(_objCobroAdicional.valor_cobro);
                                            costo = Convert.ToDouble(_objCobroAdicional.valor_cobro) / ((Convert.ToDouble(Convert.ToDouble(ivapor) / 100)) + 1);
                                            iva2 = costo2 - costo;

                                        }
                                    }
                                    else
                                    {
                                        iva2 = Convert.ToDouble(_objCobroAdicional.valor_cobro) * (ivapor / 100);
                                        costo = Convert.ToDouble(Convert.ToDouble(_objCobroAdicional.valor_cobro));
                                        costo2 = costo + iva2;

                                    }

                                }
                                DatosPlan datosplane = new DatosPlan();
                                datosplane.Cobro = Cobro;
                                // tipo tells the caller which of the three charges an entry is,
                                // and Cobrodias carries the day threshold behind it.
                                datosplane.tipo = "Inscripcion";
                                datosplane.Cobrocod = codCobro;
                                datosplane.CobrocostoTotal = costo2;
                                datosplane.Cobrocosto = costo;
                                datosplane.Cobrodias = diasmora;
                                datosplane.CobroIva = iva2;
                                datosplane.CobroIvapor = ivapor;
                                listadatos.Add(datosplane);
                            }

                        }
                    }

                #endregion

                    #region----------MORAS-2--------

                    // The late fee tests the caller's diasvencido, not the fechaatraso worked out
                    // above, and is charged when it is below diasmora. With diasmora 30:
                    // diasvencido 10 charges the fee, diasvencido 30 does not.
                    if (_objPlan.pla_codmultamora != null && _objPlan.pla_codmultamora > 0)
                    {
                        if (diasvencido < diasmora)
                        {
                            codCobro = int.Parse(_objPlan.pla_codmultamora.ToString());
                            global::NorriVo.Core.BLL.CobrosAdicionalesBll _bllCobroAdicional = new global::NorriVo.Core.BLL.CobrosAdicionalesBll();
                            global::NorriVo.Core.DAL.gim_cobros_adicionales _objCobroAdicional = new global::NorriVo.Core.DAL.gim_cobros_adicionales();
                            _objCobroAdicional = _bllCobroAdicional.GetAddCashingById(cdgimnasio, codCobro);

                            if (_objCobroAdicional != null)
                            {
                                Cobro = _objCobroAdicional.detalle_cobro;
                                costo = (double)_objCobroAdicional.valor_cobro.Value;
                                if (_objCobroAdicional.por_iva != null && _objCobroAdicional.por_iva > 0)
                                {
                                    ivapor = (double)_objCobroAdicional.por_iva.Value;
                                    if (inclido)
                                    {
                                        costo2 = Convert.ToDouble(_objCobroAdicional.valor_cobro);
                                        costo = Convert.ToDouble(_objCobroAdicional.valor_cobro) / ((Convert.ToDouble(Convert.ToDouble(ivapor) / 100)) + 1);
                                        iva2 = costo2 - costo;


                                    }
                                    else
                                    {
                                        iva2 = Convert.ToDouble(_objCobroAdicional.valor_cobro) * ((double)ivapor / 100);
                                        costo = Convert.ToDouble(Convert.ToDouble(_objCobroAdicional.valor_cobro));
                                        costo2 = costo + iva2;
                                    }
                                }
                                else
                                {
                                    // The same default-rate fallback as for registration applies
                                    // here.
                                    ivapor = datodian.dia_iva_por;
                                    if (inclido)
                                    {
                                        costo2 = Convert.ToDouble(_objCobroAdicional.valor_cobro);
                                        costo = Convert.ToDouble(_objCobroAdicional.valor_cobro) / ((Convert.ToDouble(Convert.ToDouble(ivapor) / 100)) + 1);
                                        iva2 = costo2 - costo;
                                    }
                                    else
                                    {
                                        iva2 = Convert.ToDouble(_objCobroAdicional.valor_cobro) * ivapor / 100;
                                        costo = Convert.ToDouble(Convert.ToDouble(_objCobroAdicional.valor_cobro));
                                        costo2 = costo + iva2;
                                    }
                                }
                                DatosPlan datosplane = new DatosPlan();
                                datosplane.Cobro = Cobro;
                                datosplane.tipo = "Mora";
                                datosplane.Cobrocod = codCobro;
                                datosplane.CobrocostoTotal = costo2;
                                datosplane.Cobrocosto = costo;
                                datosplane.Cobrodias = diasmora;
                                datosplane.CobroIva = iva2;
                                datosplane.CobroIvapor = ivapor;
                                listadatos.Add(datosplane);
                            }

                        }

                    }

                    #endregion

                    #region ADMIN-3

                    global::NorriVo.Core.DAL.gim_clientes _objCliente = new global::NorriVo.Core.DAL.gim_clientes();
                    global::NorriVo.Core.BLL.ClientesBll _bllCliente = new global::NorriVo.Core.BLL.ClientesBll(cdgimnasio);
                    // The administration fee needs the client record; an unknown cc skips this
                    // block and returns whatever registration and late-fee entries were already
                    // added.
                    _objCliente = _bllCliente.GetClienteByIdentificacion(cc,cdgimnasio);
                    if (_objCliente != null)
                    {

                        bool exentoAdministracion = false;
                        bool exonerado = false;
                        bool isUpApotioned = false;
                        exentoAdministracion = _objCliente.bitExentoCuotaAdministracion.HasValue ? _objCliente.bitExentoCuotaAdministracion.Value : false;
                        // A retirement date marks the client as exonerado and limits the plans
                        // counted to those expiring on or after that date; without one, all of the
                        // client's plans count.
                        DateTime retirement = (_objCliente.FechaRetiroCliente == null) ? DateTime.Now : Convert.ToDateTime(_objCliente.FechaRetiroCliente);
                        exonerado = _objCliente.FechaRetiroCliente != null ? true : false;
                        List<global::NorriVo.Core.DAL.gim_planes_usuario> listaplanes = new List<global::NorriVo.Core.DAL.gim_planes_usuario>();
                        List<global::NorriVo.Core.DAL.gim_planes_usuario> listaPlanrepartecosto = new List<global::NorriVo.Core.DAL.gim_planes_usuario>();
                        global::NorriVo.Core.DAL.gim_planes_usuario objplanprincipal = new global::NorriVo.Core.DAL.gim_planes_usuario();
                        if (exonerado == true)
                        {
                            using (global::NorriVo.Core.DAL.AbstractEntityDataContext entity = new global::NorriVo.Core.DAL.AbstractEntityDataContext(cdgimnasio))
                            {
                                // Both queries leave out annulled plans and plan code 999.
                                listaplanes = entity.gim_planes_usuario.Where(dbp => dbp.cdgimnasio == cdgimnasio && dbp.plusu_identifi_cliente == cc 
                                && dbp.plusu_est_anulada !=true && dbp.plusu_codigo_plan != 999 && Convert.ToDateTime(dbp.plusu_fecha_vcto).Date >= retirement.Date).ToList();
                            }
                        }
                        else
                        {
                            using (global::NorriVo.Core.DAL.AbstractEntityDataContext entity = new global::NorriVo.Core.DAL.AbstractEntityDataContext(cdgimnasio))
                            {
                                listaplanes = entity.gim_planes_usuario.Where(dbp => dbp.cdgimnasio == cdgimnasio && dbp.plusu_identifi_cliente == cc
                                && dbp.plusu_est_anulada != true && dbp.plusu_codigo_plan != 999).ToList();
                            }
                        }
                        // isUpApotioned is true when no plan matched, and then no administration
                        // fee is added; exentoAdministracion blocks it too, with a null exemption
                        // flag read as not exempt.
                        isUpApotioned = (listaplanes == null) ? true : ((listaplanes.Count <= 0) ? true : false);
                        if (!exentoAdministracion && !isUpApotioned)
                        {
                            global::NorriVo.Core.BLL.CobrosAdicionalesBll _bllCobroAdicional = new global::NorriVo.Core.BLL.CobrosAdicionalesBll(cdgimnasio);
                            global::NorriVo.Core.Helpers.AdministrationHelpers _helper = new global::NorriVo.Core.Helpers.AdministrationHelpers();
                            global::NorriVo.Core.DAL.gim_cobros_adicionales _objCobroAdicional = new global::NorriVo.Core.DAL.gim_cobros_adicionales();
                            




                            // GetAdministrationCashing gives the administration charge code for
                            // this plan and client; 0 or less means none applies.
                            int administracion = _helper.GetAdministrationCashing(_objPlan.pla_codigo, cc, cdgimnasio);

                            // Plans are walked from the latest expiry down, and the first whose
                            // invoice already has an administration charge row, matched on
                            // resolution, invoice number and branch, becomes objplanprincipal; the
                            // loop stops there, so at most one plan is chosen, and each step opens
                            // its own data context.
                            listaPlanrepartecosto = listaplanes.OrderByDescending(gp => gp.plusu_fecha_vcto).ToList();
                            global::NorriVo.Core.DAL.gim_cobro_factura objcobroFactura = new global::NorriVo.Core.DAL.gim_cobro_factura();
                            foreach (global::NorriVo.Core.DAL.gim_planes_usuario item in listaPlanrepartecosto)
                            {
                                using (global::NorriVo.Core.DAL.AbstractEntityDataContext entity2 = new global::NorriVo.Core.DAL.AbstractEntityDataContext(cdgimnasio))
                                {
                                    objcobroFactura = new global::NorriVo.Core.DAL.gim_cobro_factura();
                                    objcobroFactura = entity2.gim_cobro_factura.Where(dbp => dbp.cdgimnasio == cdgimnasio 
                                    && dbp.cob_fkdia_codigo == item.plusu_fkdia_codigo && dbp.numero_fact_cobro == item.plusu_numero_fact 
                                      && dbp.cobro_sucursal == item.plusu_sucursal && dbp.cobro_bitIsAdministration == true).FirstOrDefault();
                                }
                                if (objcobroFactura != null)
                                {
                                    objplanprincipal = item;
                                    break;
                                }
                            }
                            if (administracion > 0)
                            {
                                // Unlike the registration and late-fee lookups, this one also
                                // filters by sucursal, so a charge missing for that branch adds
                                // nothing.
                                _objCobroAdicional = _bllCobroAdicional.GetCobroAdicionalByIdCobro(administracion,
                               cdgimnasio, sucursal);

                                if (_objCobroAdicional != null)
                                {
                                    Cobro = _objCobroAdicional.detalle_cobro;
                                    codCobro = administracion;
                                    string mesActual = CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(DateTime.Today.Month);


                                    Cobro = _objCobroAdicional.detalle_cobro;
                                    // The tax math matches the registration block: when included
                                    // the price is gross, otherwise it is the net and tax is added
                                    // on top.
                                    costo = (double)_objCobroAdicional.valor_cobro.Value;

                                    if (_objCobroAdicional.por_iva != null && _objCobroAdicional.por_iva > 0)
                                    {
                                        ivapor = (double)_objCobroAdicional.por_iva.Value;
                                        if (inclido)
                                        {
                                            costo2 = Convert.ToDouble(_objCobroAdicional.valor_cobro);
                                            costo = Convert.ToDouble(_objCobroAdicional.valor_cobro) / ((Convert.ToDouble(Convert.ToDouble(ivapor) / 100)) + 1);
                                            iva2 = costo2 - costo;


                                        }
                                        else
                                        {
                                            iva2 = Convert.ToDouble(_objCobroAdicional.valor_cobro) * ((double)ivapor / 100);
                                            costo = Convert.ToDouble(Convert.ToDouble(_objCobroAdicional.valor_cobro));
                                            costo2 = costo + iva2;
                                        }
                                    }
                                    else
                                    {
                                        ivapor = datodian.dia_iva_por;
                                        if (inclido)
                                        {
                                            costo2 = Convert.ToDouble(_objCobroAdicional.valor_cobro);
                                            costo = Convert.ToDouble(_objCobroAdicional.valor_cobro) / ((Convert.ToDouble(Convert.ToDouble(ivapor) / 100)) + 1);
                                            iva2 = costo2 - costo;
                                        }
                                        else
                                        {
                                            iva2 = Convert.ToDouble(_objCobroAdicional.valor_cobro) * (ivapor / 100);
                                            costo = Convert.ToDouble(Convert.ToDouble(_objCobroAdicional.valor_cobro));
                                            costo2 = costo + iva2;
                                        }
                                    }
                                    DatosPlan datosplane = new DatosPlan();
                                    datosplane.Cobro = Cobro;
                                    datosplane.tipo = "Administracion";
                                    datosplane.Cobrocod = codCobro;
                                    datosplane.CobrocostoTotal = costo2;
                                    datosplane.Cobrocosto = costo;
                                    // Administration entries carry 0 days because no day threshold
                                    // applies to them.
                                    datosplane.Cobrodias = 0;
                                    datosplane.CobroIva = iva2;
                                    datosplane.CobroIvapor = ivapor;
                                    listadatos.Add(datosplane);
                                }
                            }
                            #endregion

                        }

                    }
                    // Reached for any plan with at least one charge setting, even when no entry
                    // was added.
                    return listadatos;
                }
            }
            else
            {
                return null;
            }
        }


        #region Combos


        /// <summary>
        /// Returns the gym's employees as dropdown items sorted by Description with the current
        /// culture's string comparison; equal descriptions keep their BLL order because OrderBy is
        /// stable.
        /// </summary>
        public static List<DropDownInfoEntityString> GetlistSeller(int cdgimnasio)
        {
            AppCode.Funciones funcion = new AppCode.Funciones();
            List<DropDownInfoEntityString> lista = new List<DropDownInfoEntityString>();
            global::NorriVo.Core.BLL.EmpleadosBll _bllvendedor = new global::NorriVo.Core.BLL.EmpleadosBll(cdgimnasio);


            lista = _bllvendedor.GetDropDownListInfo(cdgimnasio);

            var _objpro = lista.OrderBy(o => o.Description).ToList();
            return _objpro;


        }
        /// <summary>
        /// Same pattern for plans: the BLL items are sorted again by Description.
        /// </summary>
        public static List<DropDownInfoEntityString> GetlistPlan(int cdgimnasio)
        {
            AppCode.Funciones funcion = new AppCode.Funciones();
            List<DropDownInfoEntityString> lista = new List<DropDownInfoEntityString>();
            global::NorriVo.Core.BLL.PlanesBll _bllplanes = new global::NorriVo.Core.BLL.PlanesBll(cdgimnasio);


            lista = _bllplanes.GetDropDownListInfo(cdgimnasio);

            var _objpro = lista.OrderBy(o => o.Description).ToList();
            return _objpro;


        }
        /// <summary>
        /// Same pattern for branch offices, sorted by Description.
        /// </summary>
        public static List<DropDownInfoEntityString> GetlistBranchOffices(int cdgimnasio)
        {
            AppCode.Funciones funcion = new AppCode.Funciones();
            List<DropDownInfoEntityString> lista = new List<DropDownInfoEntityString>();
            global::NorriVo.Core.BLL.SucursalesBll _bllsucursal = new global::NorriVo.Core.BLL.SucursalesBll(cdgimnasio);


            lista = _bllsucursal.GetDropDownListInfo(cdgimnasio);

            var _objpro = lista.OrderBy(o => o.Description).ToList();

            return _objpro;


        }
        #endregion
        #endregion
    }
}
