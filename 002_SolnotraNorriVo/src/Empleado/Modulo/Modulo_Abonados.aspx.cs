/*
 * Serves a page's static web methods for selling subscriber plans and additional charges. Each
 * call reads the logged-in employee from the "Empleado" session entry and passes its gym code and
 * branch to the business-layer classes. Product listing turns each additional charge into a
 * Productos row, pricing VAT from the charge or from the branch's billing resolution.
 * listaDatosGen2 works out the start and end dates a new plan would get, chained after the
 * client's latest regular or special plan and shaped by gym and plan flags. Both paths need dian()
 * to find a billing resolution first, and dian() also stores the next invoice number in cdDian.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Script.Serialization;
using System.Security.Policy;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using Newtonsoft.Json;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Xml.Serialization;

namespace Solnotra.NorriVo.Empleado.Modulo
{
    public partial class Empleado_Modulo_Abonados : System.Web.UI.Page
    {
       
        /// <summary>
        /// Turns each additional charge of the gym into one Productos entry, in the order the
        /// charges are returned. The billing resolution comes from dian(), which reads the branch
        /// from the session. If that branch has no resolution, the method throws before any charge
        /// is mapped. An empty charge list gives an empty result.
        /// </summary>
        private static List<Productos> listarTodosLosProductos(int cdgimnasio,int sucursal)
        {
            List<Productos> Lprod = new List<Productos>();
            CobrosAdicionalesBll cobrosAdicionalesBll = new CobrosAdicionalesBll(cdgimnasio);
            List<gim_cobros_adicionales> ListaCobros = new List<gim_cobros_adicionales>();

            ListaCobros = cobrosAdicionalesBll.GetListaCobrosAdicionales(cdgimnasio);

            gim_dian Dian = new gim_dian();

            Dian = Empleado_Modulo_Abonados.dian();

            if (Dian == null)
            {
                throw new Exception("No se encontró resolución de facturación configurada");
            }
            else
            {
                // dia_iva_incluido only decides the inclido label ("SI" or "NO"). The VAT amount
                // and the value are computed the same way under both labels.
                var iva = Dian.dia_iva_incluido;
                foreach (var item in ListaCobros)
                {
                    double mIvaCalculado = 0;
                    double mvalor = 0;
                    double mivaporcentaje = 0;
                    Productos producto = new Productos();
                    producto.id = Convert.ToInt32(item.nro_cobro.ToString());
                    producto.nombre = item.detalle_cobro.ToString();
                    // A null VAT rate counts as 0, and 0 sends the charge to the resolution's
                    // default rate below. The stored rate is converted to a whole number first.
                    mivaporcentaje = item.por_iva == null ? 0 : Convert.ToInt32(item.por_iva);
                    // A null apportionment flag is read as false.
                    producto.bitApportionmentRate = Convert.ToBoolean(item.bitApportionmentRate == null ? false : item.bitApportionmentRate);
                    // A positive rate on the charge takes precedence over the resolution's rate.
                    // Example: base 100000 with por_iva 19 gives ivatotal 19000 and valor 100000,
                    // whatever dia_iva_incluido says.
                    if (mivaporcentaje>0)
                    {
                       
                            if (iva)
                            {
                                producto.inclido = "SI";
                                mIvaCalculado = Convert.ToDouble(Convert.ToDouble(item.@base) * Convert.ToDouble(Convert.ToDouble(mivaporcentaje) / 100));
                                mvalor = Convert.ToDouble(Convert.ToDouble(item.@base));
                            }
                            else
                            {
                                producto.inclido = "NO";
                                mIvaCalculado = (Convert.ToDouble(item.@base)) * mivaporcentaje / 100;
                                mvalor = Convert.ToDouble(Convert.ToDouble(item.@base));
                            }
                    }
                    else
                    {
                        // Charges with no rate of their own take the resolution's dia_iva_por, and
                        // that is also the rate reported in producto.iva.
                        mivaporcentaje = Dian.dia_iva_por;

                        if (iva)
                        {
                            producto.inclido = "SI";
                            mIvaCalculado = Convert.ToDouble(Convert.ToDouble(item.@base) * Convert.ToDouble(Convert.ToDouble(mivaporcentaje) / 100));
                            mvalor = Convert.ToDouble(Convert.ToDouble(item.@base));
                        }
                        else
                        {
                            producto.inclido = "NO";
                            mIvaCalculado = (Convert.ToDouble(item.@base)) * mivaporcentaje / 100;
                            mvalor = Convert.ToDouble(Convert.ToDouble(item.@base));
                        }
                    }
                    // Null quantities count as 0.
                    int mcantini = item.cant_inicial == null ? 0 : Convert.ToInt32(item.cant_inicial); ;
                    int mCantIngresada = item.cant_vend == null ? 0 : Convert.ToInt32(item.cant_vend);
                    int mcantFinal= item.cant_final == null ? 0 : Convert.ToInt32(item.cant_final);
                    // Stock counts are passed on only when an initial quantity was set. Otherwise
                    // both initial and final show "0", even when cant_final holds a value.
                    if (mcantini > 0)
                    {
                        producto.cantini = mcantini.ToString();
                        producto.cantfin = mcantFinal.ToString();
                    }
                    else
                    {
                        producto.cantini = "0";
                        producto.cantfin = "0";

                    }

                    // Only the base value is rounded to two decimals. ivatotal is written as the
                    // raw double product with no rounding.
                    producto.valor = Math.Round(mvalor,2).ToString();
                    producto.iva = mivaporcentaje.ToString();
                    producto.ivatotal = mIvaCalculado.ToString();
                    // Every charge is flagged as a non-administration product; reactivation and
                    // barcode are copied straight from the charge.
                    producto.isAdministration = false;
                    producto.allowReactivation = item.bitReactivation;
                    producto.CodigodeBarra = item.codigo_barras;
                    Lprod.Add(producto);
                }
                return Lprod;

            }
        }

        /// <summary>
        /// Page-script entry point. It fails with the fixed message "DeadSession" when no employee
        /// is in the session, which gives callers a message they can match on. Otherwise it hands
        /// the gym, branch and company NIT to listaProductos.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<Productos> cargarProductos(string nitEmpresa)
        {

            ObjSession Datos_Usuario = new ObjSession();
            // The cast yields null when the session key is absent, and the check below turns that
            // into the DeadSession error.
            Datos_Usuario = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            if (Datos_Usuario == null)
            {
                throw new Exception("DeadSession");
               
            }
            else
            {
                return listaProductos(Datos_Usuario.cdgimnasio, Datos_Usuario.IdSucursal, nitEmpresa);

            }

        }

        /// <summary>
        /// Applies the same session check as cargarProductos, then returns the additional charges
        /// through listarTodosLosProductos. Any exception from there, such as a missing billing
        /// resolution, reaches the caller.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<Productos> cargarTodosLosProductos()
        {

            ObjSession Datos_Usuario = new ObjSession();
            Datos_Usuario = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (Datos_Usuario == null)
            {
                throw new Exception("DeadSession");

            }
            return listarTodosLosProductos(Datos_Usuario.cdgimnasio, Datos_Usuario.IdSucursal);
        }

        /// <summary>
        /// Finds the billing resolution of the session's branch: it loads the branch record first,
        /// then the resolution whose id is stored on that branch. Besides returning it, it sets
        /// cdDian to the next invoice number as text, or "0" when no resolution exists. It reads
        /// the session without a null check, so the session must already be confirmed, as the web
        /// methods do before reaching it.
        /// </summary>
        public static gim_dian dian()
        {
            ObjSession Datos_Usuario = new ObjSession();
            Datos_Usuario = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            SucursalesBll sucursalesBll = new SucursalesBll(Datos_Usuario.cdgimnasio);
            gim_sucursales Id_sucursal = new gim_sucursales();
            Id_sucursal = sucursalesBll.GetSucursalById(Datos_Usuario.IdSucursal, Datos_Usuario.cdgimnasio);

            DianBll dianB = new DianBll(Datos_Usuario.cdgimnasio);
            gim_dian Dian = new gim_dian();
            // A null suc_intfkCodigoDianWeb converts to id 0.
            Dian = dianB.GetDianByIdDian(Convert.ToInt32(Id_sucursal.suc_intfkCodigoDianWeb), Datos_Usuario.cdgimnasio);

            if (Dian != null)
            {
                // The next number is the current one plus one: dia_numero_actual 41 stores "42".
                // The value is only computed here; no counter is updated.
                int cdDianActual = Dian.dia_numero_actual+1;
                cdDian = cdDianActual.ToString();
            }
            else
            { cdDian = "0"; }

            return Dian;
        }

        /// <summary>
        /// Proposes the validity period, invoice number and resolution code for selling plan
        /// getidplan to client getidentificacion in quantity getCantidadVent. The start is chained
        /// after the client's latest regular or special plan. The length depends on the plan type
        /// (M monthly, T ticket book), its unit (days or months), the simultaneous-plans flag and
        /// the gym's keep-same-start-date setting. It returns a one-element list. It throws when
        /// there is no billing resolution, or when the plan cannot be resolved while the client's
        /// anchor date is still current.
        /// </summary>
        private static List<DatosGenCliente> listaDatosGen2(int cdgimnasio, string getidentificacion, string getidplan, string getCantidadVent)
        {

            gim_dian Dian = new gim_dian();


            Dian = Empleado_Modulo_Abonados.dian();
            if (Dian == null)
            {
                throw new Exception("No se encontró resolución de facturación configurada");

            }

            // An empty quantity becomes 0, which makes every multiplied length (totVigencia) zero.
            // A non-numeric plan id or quantity throws a FormatException on conversion.
            if (getCantidadVent == string.Empty)
                getCantidadVent = "0";

            string identificacion = Convert.ToString(getidentificacion);
            int plan = Convert.ToInt32(getidplan);
            int idsede = 0;
            int cantidad = Convert.ToInt32(getCantidadVent);
            string tipo = string.Empty;
            string tipomens = string.Empty;
            int vigencia = 0;
            int vigenciaTiquetera = 0;
            bool esquemaPuntos = false;
            int puntos = 0;
            int cantidadTiquetera = 0;

            List<DatosGenCliente> Lista_DatosgenCliente = new List<DatosGenCliente>();
            PlanesBll planesBll = new PlanesBll(cdgimnasio);
            gim_planes Planes = new gim_planes();

            PlanesUsuarioBll planesUsuarioBll = new PlanesUsuarioBll(cdgimnasio);
            gim_planes_usuario PlanesCompletosUsuario = new gim_planes_usuario();
            // Both the latest regular plan and the latest special plan are fetched up front.
            // Either may be null, and the four null combinations decide how the new dates are
            // chained.
            PlanesCompletosUsuario = planesUsuarioBll.GetUltimoPlanDelCliente(identificacion, cdgimnasio);

            PlanesUsuarioEspecialBll planesUsuarioEspecialBll = new PlanesUsuarioEspecialBll(cdgimnasio);
            gim_planes_usuario_especiales PlanesEspecialUsuario= new gim_planes_usuario_especiales();
            PlanesEspecialUsuario = planesUsuarioEspecialBll.GetUltimoPlanDelCliente(identificacion, cdgimnasio);

            DateTime fechainicioUsuario = DateTime.Now;
            // A positive plan id is the plan being sold. With 0 or less, the client's last regular
            // plan is quoted again instead. With neither, idsede stays 0.
            if (plan > 0)
            {
                idsede = plan;
            }
            else
            {
                if (PlanesCompletosUsuario != null)
                {
                    idsede= Convert.ToInt32(PlanesCompletosUsuario.plusu_codigo_plan); 
                }
            }

            // fechainicioUsuario, the chain anchor, becomes the later of the two expiry dates with
            // the time dropped. For example, a regular expiry on the 10th and a special one on the
            // 3rd give the 10th. With no plans at all it stays as now, time included.
            if (PlanesCompletosUsuario != null && PlanesEspecialUsuario != null)
            {
                DateTime mhasta = Convert.ToDateTime(PlanesCompletosUsuario.plusu_fecha_vcto);
                DateTime mdesde = Convert.ToDateTime(PlanesEspecialUsuario.plusu_fecha_vcto);
                if (mhasta.Date >= mdesde.Date)
                {
                    fechainicioUsuario = mhasta.Date;
                }
                if (mdesde.Date >= mhasta.Date)
                {
                    fechainicioUsuario = mdesde.Date;
                }
            }
            if (PlanesCompletosUsuario != null && PlanesEspecialUsuario == null)
            {
                fechainicioUsuario = Convert.ToDateTime(PlanesCompletosUsuario.plusu_fecha_vcto).Date;
            }
            if(PlanesCompletosUsuario ==null && PlanesEspecialUsuario != null)
            {
                fechainicioUsuario = Convert.ToDateTime(PlanesEspecialUsuario.plusu_fecha_vcto).Date;
            }


            // Both dates default to the current moment. Any path below that assigns neither leaves
            // the quote as now to now.
            DateTime Desde = DateTime.Now, Hasta = DateTime.Now;

            GimnasioBll gimnasioBll = new GimnasioBll();
            gim_gimnasio Gimnasio = new gim_gimnasio();

            Gimnasio = gimnasioBll.GetGymById(cdgimnasio);
            bool boolConserva = false;
            // A gym that cannot be found is treated as keeping the same start date, while a null
            // setting on a found gym means false. In the monthly branch the flag makes month spans
            // end on the same day number as the start, and without it they end the day before. The
            // ticket-book month branch applies that one-day trim the other way round.
            if (Gimnasio == null)
            {
                boolConserva = true;
            }
            else
            {
                boolConserva = Gimnasio.gim_ConservaIgualFechaInicio == null ? false : Gimnasio.gim_ConservaIgualFechaInicio.Value;
            }
            if (idsede > 0)
            {
                Planes = planesBll.GetPlanByIdPlan(idsede, cdgimnasio);
                if (Planes != null)
                {
                    // Package plans skip all date arithmetic and are quoted as today to today in
                    // the matching else branch.
                    bool boolpl_tipo = false;
                    boolpl_tipo = Planes.bitPaquete;
                    bool boolpl_permitir_sim = false;
                    boolpl_permitir_sim = Planes.pla_permitir_simultaneos;

                    if (boolpl_tipo==false)
                    {
                        // Simultaneous plans ignore earlier expiries. The anchor and the start are
                        // both set to yesterday, so the later steps that add a day move the start
                        // to today.
                        if (boolpl_permitir_sim)
                        {
                            fechainicioUsuario = DateTime.Now.Date;
                            fechainicioUsuario = fechainicioUsuario.AddDays(-1);
                            Desde = DateTime.Now.Date;
                            Desde = Desde.AddDays(-1);
                        }
                        tipo = Planes.pla_tipo;
                        tipomens = Planes.pla_tipoMensualidad;
                        // Each numeric plan field is read through its text form, with empty text
                        // read as 0 or false. vigencia is the length per unit sold for monthly
                        // plans, and vigenciaTiquetera is the length per unit for ticket books.
                        vigencia = Planes.pla_cantidad.ToString() == null ? 0 : Planes.pla_cantidad.ToString() == "" ? 0 : Convert.ToInt32(Planes.pla_cantidad.ToString());
                        vigenciaTiquetera = Planes.pla_vigencia.ToString() == null ? 0 : Planes.pla_vigencia.ToString() == "" ? 0 : Convert.ToInt32(Planes.pla_vigencia.ToString());
                        esquemaPuntos = Planes.pla_boolesquemapuntos.ToString() == null ? false : Planes.pla_boolesquemapuntos.ToString() == "" ? false : Convert.ToBoolean(Planes.pla_boolesquemapuntos.ToString());
                        puntos = Planes.pla_intpuntos.ToString() == null ? 0 : Planes.pla_intpuntos.ToString() == "" ? 0 : Convert.ToInt32(Planes.pla_intpuntos.ToString());
                        cantidadTiquetera = Planes.pla_can_tiq_spi.ToString() == null ? 0 : Planes.pla_can_tiq_spi.ToString() == "" ? 0 : Convert.ToInt32(Planes.pla_can_tiq_spi.ToString());




                            int totVigencia = 0;
                        // An empty type is treated as a missing plan and throws "El plan no
                        // existe". A type other than M or T leaves the default dates.
                        if(tipo != string.Empty)
                        {
                            if (tipo.Trim() == "M")
                            {
                                if (tipomens.Trim() == "D")
                                {
                                    // Day-based monthly plan. The length is inclusive, so Hasta is
                                    // the start plus the length minus one: 30 days starting on the
                                    // 1st with quantity 1 end on the 30th.
                                    totVigencia = vigencia * cantidad;
                                    if (PlanesCompletosUsuario == null && PlanesEspecialUsuario == null)
                                    {

                                        Hasta = Desde.AddDays(totVigencia - 1);
                                        TimeSpan Dias = Hasta - Desde;
                                    }
                                    else
                                    {

                                        // With earlier plans, the new one starts the day after the
                                        // anchor when that anchor is today or later, or when the
                                        // plan is simultaneous. For example, an anchor on the 31st
                                        // and 30 days give a start on the next 1st and an end on
                                        // the 30th. An anchor already in the past restarts the
                                        // count from now.
                                        if (fechainicioUsuario.Date >= DateTime.Now.Date || boolpl_permitir_sim)
                                        {
                                            DateTime FinNext = fechainicioUsuario.AddDays(1);
                                            Hasta = FinNext.AddDays(totVigencia - 1);
                                            Desde = FinNext;
                                        }
                                        else
                                            Hasta = Desde.AddDays(totVigencia - 1);

                                    }

                                }
                                // Month-based monthly plan; the length is vigencia times quantity,
                                // in months.
                                if (tipomens.Trim() == "M")
                                {
                                    totVigencia = vigencia * cantidad;
                                    if (PlanesCompletosUsuario == null && PlanesEspecialUsuario == null)
                                    {

                                        Hasta = Desde.AddMonths(totVigencia);

                                        // With keep-same-start, a start on the 15th plus one month
                                        // ends on the 15th of the next month. Without it, a day is
                                        // taken off, giving the 14th, unless the length is 0, in
                                        // which case Hasta equals Desde. For simultaneous plans
                                        // Desde was set to yesterday, so the added day starts the
                                        // plan today.
                                        if (boolConserva)
                                        {
                                            if(boolpl_permitir_sim==true)
                                            {
                                                Desde = Desde.AddDays(1);
                                            }
                                        Hasta= Desde.AddMonths(totVigencia);
                                        }
                                        else
                                        {
                                            if (boolpl_permitir_sim == true)
                                            {
                                                Desde = Desde.AddDays(1);
                                            }
                                       
                                        Hasta = Desde.AddMonths(totVigencia).AddDays(totVigencia==0? 0: -1);
                                        }

                                        TimeSpan Dias = Hasta - Desde;

                                    }
                                    else
                                    {

                                        // Chaining after an anchor that is today or later. With
                                        // keep-same-start the new plan starts on the anchor date
                                        // itself; otherwise it starts the next day and ends one
                                        // day before the same day number. Example without the
                                        // flag: anchor on the last day of a month and one month
                                        // give a start on the 1st and an end on the last day of
                                        // that month. For simultaneous plans the anchor moves from
                                        // yesterday to today and no extra day is added, so the
                                        // plan starts today.
                                        if (fechainicioUsuario.Date >= DateTime.Now.Date || boolpl_permitir_sim)
                                        {
                                            if (boolConserva)
                                            {
                                                if (boolpl_permitir_sim == true)
                                                {
                                                    fechainicioUsuario = fechainicioUsuario.AddDays(1);
                                                }
                                                DateTime FinNext = fechainicioUsuario;
                                                Hasta = FinNext.AddMonths(totVigencia);
                                                TimeSpan Dias = Hasta - FinNext;
                                                Desde = FinNext;
                                            }
                                            else
                                            {
                                                if (boolpl_permitir_sim == true)
                                                {
                                                    fechainicioUsuario = fechainicioUsuario.AddDays(1);
                                                }
                                                DateTime FinAct = fechainicioUsuario;
                                                DateTime FinNext = FinAct.AddDays(boolpl_permitir_sim ? 0 : 1);
                                                Hasta = FinNext.AddMonths(totVigencia).AddDays(totVigencia == 0 ? 0 : -1);
                                                TimeSpan Dias = Hasta - FinNext;
                                                Desde = FinNext;
                                                // A zero length makes the plan start and end on the
                                                // same day.
                                                if (totVigencia == 0) { Hasta = FinNext; }
                                            }

                                        }
                                        else
                                        {


                                            // Reached when the anchor is past and the plan is not
                                            // simultaneous, so the client's enrollment expiry
                                            // decides. A missing or lapsed enrollment restarts the
                                            // plan from now. One still in force continues from the
                                            // last regular plan. In this branch the length is
                                            // vigencia alone, not multiplied by the quantity.
                                            ePlanActualInscripcion planinscripcion = new ePlanActualInscripcion();
                                            PlanesUsuarioBll planesUsuarioBll1 = new PlanesUsuarioBll();

                                            planinscripcion = planesUsuarioBll1.GetVencimientoPlanDelClienteConDiasInscripcion(getidentificacion, cdgimnasio);
                                            if (planinscripcion==null ? true : planinscripcion.fecha_vcto_ins.Date<DateTime.Now.Date)
                                            {
                                                Desde = DateTime.Now;
                                                if (boolConserva)
                                                {
                                                    if (boolpl_permitir_sim == true)
                                                    {
                                                        Desde = Desde.AddDays(1);

                                                    }
                                                    // Example with vigencia 1 and now on the 15th: with
                                                    // keep-same-start the end is the 15th of the next
                                                    // month, otherwise the 14th.
                                                    Hasta = Desde.AddMonths(vigencia);
                                                }
                                                else
                                                {
                                                    if (boolpl_permitir_sim == true)
                                                    {
                                                        Desde = Desde.AddDays(1);

                                                    }
                                                Hasta= Desde.AddMonths(vigencia).AddDays(-1);
                                                }
                                            }
                                            else
                                            {

                                                // Reached when fechainicioUsuario is past and the
                                                // enrollment is still in force: the new plan carries
                                                // on from the last plan's expiry.
                                                if (PlanesCompletosUsuario != null)
                                                {
                                                    // When only a special plan exists, neither date
                                                    // changes here and the quote stays as now to now. A
                                                    // null expiry falls back to now. Otherwise, with
                                                    // keep-same-start the plan starts on the expiry date
                                                    // itself, and without it on the day after, ending
                                                    // one day short of the same day number.
                                                    if (boolConserva)
                                                    {
                                                        Desde = (PlanesCompletosUsuario.plusu_fecha_vcto == null) ? DateTime.Now : Convert.ToDateTime(PlanesCompletosUsuario.plusu_fecha_vcto);
                                                        Hasta = Desde.AddMonths(vigencia);
                                                    }
                                                    else
                                                    {
                                                        Desde = (PlanesCompletosUsuario.plusu_fecha_vcto == null) ? DateTime.Now : Convert.ToDateTime(PlanesCompletosUsuario.plusu_fecha_vcto).AddDays(1);
                                                        Hasta = Desde.AddMonths(vigencia).AddDays(-1);
                                                    }
                                                }
                                            }


                                        }

                                    }
                                }
                            }
                            else if (tipo.Trim() == "T")
                            {
                                // Ticket-book plan. The length is vigenciaTiquetera times
                                // quantity, measured in days or months according to the plan's two
                                // flags. Days take precedence when both flags are set, and with
                                // neither flag the default dates remain.
                                totVigencia = vigenciaTiquetera * cantidad;
                                bool boolTipoDias = (Convert.ToBoolean(Planes.pla_tiquetera_dias == null ? false : Planes.pla_tiquetera_dias));
                                bool boolTipoMes = (Convert.ToBoolean(Planes.pla_tiquetera_mes == null ? false : Planes.pla_tiquetera_mes));
                                if (boolTipoDias == true)
                                {
                                    // With no earlier plans, the ticket book starts at Desde and
                                    // its day length is inclusive, as for day-based monthly plans.
                                    if (PlanesCompletosUsuario == null && PlanesEspecialUsuario == null)
                                    {
                                        totVigencia = vigenciaTiquetera * cantidad;
                                        if (PlanesCompletosUsuario == null && PlanesEspecialUsuario == null)
                                        {

                                            Hasta = Desde.AddDays(totVigencia - 1);
                                            TimeSpan Dias = Hasta - Desde;
                                        }
                                        else
                                        {

                                            if (fechainicioUsuario.Date >= DateTime.Now.Date || boolpl_permitir_sim)
                                            {
                                                DateTime FinNext = fechainicioUsuario.AddDays(1);
                                                Hasta = FinNext.AddDays(totVigencia - 1);
                                                Desde = FinNext;
                                            }
                                            else
                                                Hasta = Desde.AddDays(totVigencia);
                                        }
                                    }
                                    else
                                    {

                                        // With earlier plans, the start is the day after the
                                        // anchor when the anchor is still current or the plan is
                                        // simultaneous. An expired anchor restarts from now and,
                                        // unlike the day-based monthly case, ends a full
                                        // totVigencia days later with no minus one: 10 days from
                                        // the 1st end on the 11th.
                                        if (fechainicioUsuario.Date >= DateTime.Now.Date || boolpl_permitir_sim)
                                        {
                                            DateTime FinNext = fechainicioUsuario.AddDays(1);
                                            Hasta = FinNext.AddDays(totVigencia - 1);
                                            Desde = FinNext;
                                        }
                                        else
                                            Hasta = Desde.AddDays(totVigencia);


                                    }
                                }
                                else if (boolTipoMes == true)
                                {
                                    totVigencia = vigenciaTiquetera * cantidad;
                                    if (PlanesCompletosUsuario == null && PlanesEspecialUsuario == null)
                                    {

                                        Hasta = Desde.AddMonths(totVigencia);

                                        // The one-day trim is reversed here compared with monthly
                                        // plans. With keep-same-start, a start on the 15th plus
                                        // one month ends on the 14th of the next month; without
                                        // it, on the 15th.
                                        if (boolConserva)
                                        {
                                            if (boolpl_permitir_sim == true)
                                            {
                                                Desde = Desde.AddDays(1);
                                            }
                                            Hasta = Desde.AddMonths(totVigencia).AddDays(-1);
                                        }
                                        else
                                        {
                                            if (boolpl_permitir_sim == true)
                                            {
                                                Desde = Desde.AddDays(1);
                                            }
                                            Hasta = Desde.AddMonths(totVigencia);
                                        }

                                        TimeSpan Dias = Hasta - Desde;

                                    }
                                    else
                                    {

                                        // Chaining after a current anchor follows the monthly
                                        // layout, again with the trim reversed. Keep-same-start
                                        // starts on the anchor and ends a day short; the other
                                        // setting starts the day after and ends on the same day
                                        // number. In that second branch a zero length makes start
                                        // and end equal.
                                        if (fechainicioUsuario.Date >= DateTime.Now.Date || boolpl_permitir_sim)
                                        {
                                            if (boolConserva)
                                            {
                                                if (boolpl_permitir_sim == true)
                                                {
                                                    fechainicioUsuario = fechainicioUsuario.AddDays(1);
                                                }
                                                DateTime FinNext = fechainicioUsuario;
                                                Hasta = FinNext.AddMonths(totVigencia).AddDays(-1);
                                                TimeSpan Dias = Hasta - FinNext;
                                                Desde = FinNext;
                                            }
                                            else
                                            {
                                                if (boolpl_permitir_sim == true)
                                                {
                                                    fechainicioUsuario = fechainicioUsuario.AddDays(1);
                                                }
                                                DateTime FinAct = fechainicioUsuario;
                                                DateTime FinNext = FinAct.AddDays(boolpl_permitir_sim ? 0 : 1);
                                                Hasta = FinNext.AddMonths(totVigencia);
                                                TimeSpan Dias = Hasta - FinNext;
                                                Desde = FinNext;
                                                if (totVigencia == 0) { Hasta = FinNext; }
                                            }

                                        }
                                        else
                                        {


                                            // For a lapsed or missing enrollment, the ticket book
                                            // restarts from now for vigenciaTiquetera months, not
                                            // multiplied by quantity. The day trim applies only
                                            // under keep-same-start.
                                            ePlanActualInscripcion planinscripcion = new ePlanActualInscripcion();
                                            PlanesUsuarioBll planesUsuarioBll1 = new PlanesUsuarioBll();

                                            planinscripcion = planesUsuarioBll1.GetVencimientoPlanDelClienteConDiasInscripcion(getidentificacion, cdgimnasio);
                                            if (planinscripcion == null ? true : planinscripcion.fecha_vcto_ins.Date < DateTime.Now.Date)
                                            {
                                                Desde = DateTime.Now;
                                                if (boolConserva)
                                                {
                                                    if (boolpl_permitir_sim == true)
                                                    {
                                                        Desde = Desde.AddDays(1);

                                                    }
                                                    Hasta = Desde.AddMonths(vigenciaTiquetera).AddDays(-1);
                                                }
                                                else
                                                {
                                                    if (boolpl_permitir_sim == true)
                                                    {
                                                        Desde = Desde.AddDays(1);

                                                    }
                                                    Hasta = Desde.AddMonths(vigenciaTiquetera);
                                                }
                                            }
                                            else
                                            {

                                                // The enrollment is still in force and a regular
                                                // plan exists. The start is that plan's expiry under
                                                // keep-same-start, or the day after it otherwise.
                                                // The keep-same-start end adds vigenciaTiquetera
                                                // months minus a day, while the other end adds
                                                // vigencia months, taken from the plan's
                                                // pla_cantidad.
                                                if (PlanesCompletosUsuario != null)
                                                {
                                                    if (boolConserva)
                                                    {
                                                        Desde = (PlanesCompletosUsuario.plusu_fecha_vcto == null) ? DateTime.Now : Convert.ToDateTime(PlanesCompletosUsuario.plusu_fecha_vcto);
                                                        Hasta = Desde.AddMonths(vigenciaTiquetera).AddDays(-1);
                                                    }
                                                    else
                                                    {
                                                        Desde = (PlanesCompletosUsuario.plusu_fecha_vcto == null) ? DateTime.Now : Convert.ToDateTime(PlanesCompletosUsuario.plusu_fecha_vcto).AddDays(1);
                                                        Hasta = Desde.AddMonths(vigencia);
                                                    }
                                                }
                                            }


                                        }

                                    }
                                }
                            }
                        }
                        else
                        {
                            throw new Exception("El plan no existe");

                        }
                    }
                    else
                    {
                        // Package plans are always quoted as today to today, with the time
                        // dropped.
                        Hasta = DateTime.Now.Date;
                        Desde = DateTime.Now.Date;
                    }

                    }
                else
                {
                    // An id that matches no plan fails only when the anchor is today or later.
                    // That includes a client with no plans at all, because the anchor then
                    // defaults to now. A client whose last plan has expired gets the default
                    // dates.
                    if(fechainicioUsuario.Date>= DateTime.Now.Date)
                    {
                        throw new Exception("El plan no existe");
                    }

                }
            }
            else
            {
                //SE HACE ESTO POR QUE EL PLAN PUEDE EXISTIR O PUEDE SER ACONDICIONADO, LA FECHA DEBE SER MAYOR O IGUAL A IA ACTUAL
                if (fechainicioUsuario.Date >= DateTime.Now.Date)
                {

                    // idsede is 0 here: no plan id was given and no usable code came from the last
                    // regular plan. With keep-same-start the quote is the anchor date itself,
                    // otherwise the day after, as a one-day span.
                    if (boolConserva)
                    {
                        Desde = fechainicioUsuario;
                        Hasta = fechainicioUsuario;
                    }
                    else
                    {
                        Desde = fechainicioUsuario.AddDays(1);
                        Hasta = fechainicioUsuario.AddDays(1);
                    }

                }
            }


            DatosGenCliente datosGenCliente = new DatosGenCliente();
            datosGenCliente.cc = identificacion;
            datosGenCliente.cliente = "";
            // Plan id 999 is always quoted as today to today, overriding any dates computed above.
            // diasvence below is still taken from Hasta.
            if (plan != 999)
            {
                datosGenCliente.fechafin = Hasta.ToString("dd/MM/yyyy");
                datosGenCliente.fechainicio = Desde.ToString("dd/MM/yyyy");
            }
            else
            {
                datosGenCliente.fechafin = DateTime.Now.Date.ToString("dd/MM/yyyy");
                datosGenCliente.fechainicio = DateTime.Now.Date.ToString("dd/MM/yyyy");
            }
            // TimeSpan.Days truncates toward zero, and Now carries the time of day. A Hasta at
            // midnight tomorrow with now at 18:00 gives 0.25 days, reported as 0.
            TimeSpan diasfal = Hasta - DateTime.Now;
            Double dias = diasfal.Days;
            datosGenCliente.diasvence = dias.ToString();
            // The invoice number is computed again from the resolution and matches what dian()
            // stored in cdDian.
            datosGenCliente.fact = (Dian.dia_numero_actual + 1).ToString();
            datosGenCliente.resolucion = Dian.dia_codigo.ToString();
            Lista_DatosgenCliente.Add(datosGenCliente);

            return Lista_DatosgenCliente;
        }

        /// <summary>
        /// Serializes a DataTable as a JSON array with one object per row, keyed by column name in
        /// column order. An empty table gives "[]", and any serializer exception is rethrown to the
        /// caller.
        /// </summary>
        public static string dataTableJSON(DataTable dt)
        {
            try
            {
                JavaScriptSerializer serializer = new JavaScriptSerializer();
                List<Dictionary<string, object>> rows = new List<Dictionary<string, object>>();
                Dictionary<string, object> row;
                foreach (DataRow dr in dt.Rows)
                {
                    row = new Dictionary<string, object>();
                    foreach (DataColumn col in dt.Columns)
                    {
                        row.Add(col.ColumnName, dr[col]);
                    }
                    rows.Add(row);
                }
                return serializer.Serialize(rows);
            }
            catch (Exception ex)
            {
                throw ex;

            }
        }

        /// <summary>
        /// Runs the subscriber sales query for the given filters and maps each result row to an
        /// AbonadoFiltro. Columns are read by fixed names, so a renamed column throws at run time.
        /// The branch value is copied from the argument, not from the row. When the query returns
        /// no rows the method returns null rather than an empty list, so callers must check for
        /// null.
        /// </summary>
        private static List<AbonadoFiltro> ListaAbonadosFiltro(int cdgimnasio, int sucursal, string fechadesde, string fechahasta, int numerofactura, string identificacion, string comercial, string plan)
        {
            List<AbonadoFiltro> listaFiltro = new List<AbonadoFiltro>();
            PlanesUsuarioEspecialBll planesUsuarioEspecialBll = new PlanesUsuarioEspecialBll(cdgimnasio);

            DataTable dtGuardar = new DataTable();
            dtGuardar = planesUsuarioEspecialBll.ConsultaAbonadosModulo(cdgimnasio, sucursal, fechadesde, fechahasta, numerofactura, identificacion, comercial, plan);
            if (dtGuardar.Rows.Count > 0)
            {
                for (int i = 0; i < dtGuardar.Rows.Count; i++)
                {
                    AbonadoFiltro abonado = new AbonadoFiltro();
                    abonado.idAbonado = dtGuardar.Rows[i]["idAbonado"].ToString();
                    abonado.cliente = dtGuardar.Rows[i]["CLIENTE"].ToString();
                    abonado.comercial = dtGuardar.Rows[i]["COMERCIAL"].ToString();
                    abonado.idcomercial = dtGuardar.Rows[i]["IDCOMERCIAL"].ToString();
                    abonado.factura = dtGuardar.Rows[i]["NUMERO_FACTURA"].ToString();
                    abonado.fecha = dtGuardar.Rows[i]["FECHA_COMPRA"].ToString();
                    abonado.identificacion = dtGuardar.Rows[i]["DOCUMENTO"].ToString();
                    abonado.iva = dtGuardar.Rows[i]["IVA"].ToString();
                    abonado.plan = dtGuardar.Rows[i]["PRODUCTO"].ToString();
                    abonado.total = dtGuardar.Rows[i]["TOTAL"].ToString();
                    abonado.valor = dtGuardar.Rows[i]["VALOR"].ToString();
                    abonado.IDSUCURSAL = sucursal.ToString();
                    abonado.DIAN = dtGuardar.Rows[i]["DIAN"].ToString();
                    // vigencia joins the start and expiry texts with " al ": start text A and
                    // expiry text B become "A al B".
                    abonado.vigencia = (dtGuardar.Rows[i]["FECHA_INICIO"].ToString()) + " al " + (dtGuardar.Rows[i]["FECHA_VENCIMIENTO"].ToString());
                    abonado.anulacion = dtGuardar.Rows[i]["ANULADO"].ToString();
                    abonado.sucursalventa = dtGuardar.Rows[i]["VENDIDO_EN"].ToString();
                    listaFiltro.Add(abonado);
                }

                return listaFiltro;
            }
            return null;
        }


        private static void empresaCliente(int cdGym, string identificacion)
        {
        }

    }

}
