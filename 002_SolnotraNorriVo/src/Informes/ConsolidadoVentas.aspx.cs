/*
 * Builds a consolidated sales and membership report for the gym of the logged-in employee. On the
 * first page request it builds an HTML option list of the gym's companies. Every other call runs
 * through static page methods that read the employee from Session["Empleado"], throw when it is
 * missing, and take the gym code from it. getConceptos returns the ordered report concepts with
 * tooltips. cargarInformeCantidades and cargarInformeIngresos compute value rows for one branch,
 * for all branches together, or for each branch separately, and cargarClientes and GetPlanDetail
 * return the clients or per-plan counts behind one concept. The fixed numbers 0 and 6 to 25 tie
 * these together: the report sets them as row variable ids, listaConceptos keys its tooltips on
 * them, and the drill-down methods switch on a subset of them.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using Solnotra.NorriVo.AppCode;
using NorriVo.Core.Helpers;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web.UI;
using Newtonsoft.Json;
using System.Web.Services;

namespace Solnotra.NorriVo.Informes
{
    public partial class ConsolidadoVentas : System.Web.UI.Page
    {
        /// <summary>
        /// HTML option markup for the company selector. Page_Load fills it only on the first
        /// request, so on a postback it stays the empty string it starts as.
        /// </summary>
        public string ListEmpresa = "";

        /// <summary>
        /// Returns at once when RegistrarSesion reports no session, so nothing below runs without
        /// one. Otherwise it takes the employee object from Session["Empleado"] and, on the first
        /// request only, turns the companies of that employee's gym into option tags appended to
        /// ListEmpresa.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!RegistrarSesion.ValidarSiHaySesion())
            { return; }

            global::NorriVo.Core.Session.ObjSession _sesion = new global::NorriVo.Core.Session.ObjSession();
            // The cast replaces the throwaway instance created on the line above. If the session
            // slot holds an object of another type, the cast throws InvalidCastException and the
            // page load fails.
            _sesion = (global::NorriVo.Core.Session.ObjSession)Session["Empleado"];
            // Postbacks skip the rebuild. Because ListEmpresa is an instance field, a postback
            // request starts with it empty again and it stays empty.
            if (!IsPostBack)
            {
                EmpresasBll empresasBll = new EmpresasBll();
                List<gim_empresas> lista = empresasBll.ListsRazonSocialGym(_sesion.cdgimnasio);
                // The first option always comes first, carries the value 0, is preselected and is
                // labelled Todas. The gym's companies follow in the order ListsRazonSocialGym
                // returns them.
                ListEmpresa += "<option value='0' selected='selected'>Todas</option>";
                foreach (gim_empresas n in lista)
                {
                    // Both the option value (gim_nit) and the visible text (gim_razon_social) are
                    // HTML-encoded before concatenation, so a quote or angle bracket in a name
                    // cannot end the attribute or tag early. For example, a razón social of A&B
                    // appears in the markup as A&amp;B.
                    ListEmpresa += "<option value='" + System.Web.HttpUtility.HtmlEncode(n.gim_nit) + "'>" + System.Web.HttpUtility.HtmlEncode(n.gim_razon_social) + "</option>";


                }

            }

        }

        /// <summary>
        /// Shape returned to the page by cargarCiudades: the numeric city code and its display
        /// name, in the order listaCiudades builds them.
        /// </summary>
        public class Ciudad
        {
            public int id { get; set; }
            public string nombre { get; set; }

        }

        /// <summary>
        /// Row returned by cargarClientes for the client list behind one report concept.
        /// listaClientesByVariable always fills the contact fields and sucursal. It fills address,
        /// endDate, the fee fields, planId and planName only for concept ids 9 and 25, and
        /// paymentType only for ids 6, 7, 22 and 23, the filtered forms of 8 and 17, and ids 9 and
        /// 25.
        /// </summary>
        public class infCliente
        {
            public string identificacion { get; set; }
            public string nombre { get; set; }
            public string telefono { get; set; }
            public string celular { get; set; }
            public string correo { get; set; }
            public string sucursal { get; set; }
            public string endDate { get; set; }
            public double planFee { get; set; }
            public double registrationFee { get; set; }
            public double adminFee { get; set; }
            public double fine { get; set; }
            public double total { get; set; }
            public string address { get; set; }
            /// <summary>
            /// Plan code of the client's invoice. A value above 0, together with a non-empty
            /// identificacion, makes listaClientesByVariable look up the administration charge
            /// instead of reading saldoAdmin.
            /// </summary>
            public int planId { get; set; }

            public string planName { get; set; }
            public string paymentType { get; set; }

        }

        /// <summary>
        /// Holder for a count, plus a value, target and achievement kept as text.
        /// </summary>
        public class Informe
        {
            public int cantidad { get; set; }
            public string valor { get; set; }
            public string meta { get; set; }
            public string cumplimiento { get; set; }


        }

        /// <summary>
        /// Maps each gim_ciudades of the gym to a Ciudad, keeping the order listaCiudadesByGym
        /// returns. The code is converted through ToString before Convert.ToInt32, so a code that
        /// is not an integer string raises FormatException and the whole list fails rather than
        /// skipping that city.
        /// </summary>
        private static List<Ciudad> listaCiudades(int cdgimnasio)
        {
            List<Ciudad> lstCiudad = new List<Ciudad>();
            CiudadesBll ciudadBL = new CiudadesBll();
            List<gim_ciudades> listCiudades = new List<gim_ciudades>();
            // Replaces the empty list created on the line above with the gym's cities. An empty
            // result returns an empty list from the method.
            listCiudades = ciudadBL.listaCiudadesByGym(cdgimnasio);
            foreach (gim_ciudades comp in listCiudades)
            {
                Ciudad n = new Ciudad();
                n.id = Convert.ToInt32(comp.ciu_codigo.ToString());
                n.nombre = comp.ciu_nombre.ToString();
                lstCiudad.Add(n);
            }
            return lstCiudad;
        }

        /// <summary>
        /// Builds the ordered list of concepts that make up the report. The list holds the stored
        /// variables from getVariablesInforme with four sub-concepts inserted after two of them,
        /// then one concept per payment method, then nine hard-coded concepts, and Total Ingresos
        /// last. Each entry is copied into MaestroVariablePresupuesto and given a hover text chosen
        /// by its id. The method reads the session itself, so it throws SesionMuerta even when
        /// called without a prior check.
        /// </summary>
        private static List<MaestroVariablePresupuesto> listaConceptos()
        {
            global::NorriVo.Core.Session.ObjSession sesion = new global::NorriVo.Core.Session.ObjSession();
            sesion = (global::NorriVo.Core.Session.ObjSession)System.Web.HttpContext.Current.Session["Empleado"];

            if (sesion == null)
            {
                throw new Exception("SesionMuerta");
            }

            // The stored variables are the base of the list. Their order here is the order in
            // which they reach the page.
            List<tblMaestroVariablePresupuesto> listaMaestro = new List<tblMaestroVariablePresupuesto>();
            VariablePresupuestoBll pVariablePresupuestoBll = new VariablePresupuestoBll();
            listaMaestro = pVariablePresupuestoBll.getVariablesInforme();
            // Seed for the ids of every concept built below. Each ++id takes the next number in
            // declaration order, starting with afiliadosActivo. Reading the last element requires
            // getVariablesInforme to return at least one row; an empty list throws
            // ArgumentOutOfRangeException. Worked example: if the last stored id is 12,
            // afiliadosActivo gets 13, afiliadosActivoNoMen 14, the plan-por-iniciar concept 15,
            // and so on up to afiliadosMoraMesAnterior at 25. In that case the ids equal the fixed
            // variable numbers listaInformeCantidades puts on its rows, and the first payment
            // method gets 26.
            int id = listaMaestro[listaMaestro.Count - 1].intPKVariable;

            // Fixed id 0, the same number listaInformeCantidades gives its summed-income row. The
            // tooltip switch has a case 0 for it. bitIsCantidad false and bitIsIngresos true mark
            // it as a money concept, and it is added to the list last.
            var ingresoss = new tblMaestroVariablePresupuesto
            {
                bitIsCantidad = false,
                bitIsInformeConsolidado = true,
                bitIsIngresos = true,
                intPKVariable = 0,
                strDescripcion = "Total Ingresos",
                strSimbolo = "$"
            };
            // Never added to listaMaestro. It reaches the result only through the exact "Afiliados
            // totales vigentes" match in the copy loop, which inserts it directly after that
            // stored concept. Its id is still consumed here, so the ids of every later concept are
            // the same whether or not the match happens.
            var afiliadosActivo = new tblMaestroVariablePresupuesto
            {
                bitIsCantidad = true,
                bitIsInformeConsolidado = true,
                bitIsIngresos = false,
                intPKVariable = ++id,
                strDescripcion = " -- Afiliados vigentes mensualidades",
                strSimbolo = "#"
            };

            // Same handling as afiliadosActivo: it is inserted only by the "Afiliados totales
            // vigentes" match and always lands immediately after afiliadosActivo.
            var afiliadosActivoNoMen = new tblMaestroVariablePresupuesto
            {
                bitIsCantidad = true,
                bitIsInformeConsolidado = true,
                bitIsIngresos = false,
                intPKVariable = ++id,
                strDescripcion = " -- Afiliados vigentes no planes mensuales",
                strSimbolo = "#"
            };

            // A counted concept (bitIsCantidad true, bitIsIngresos false). It is appended after
            // the payment methods, so it appears after every stored variable and every payment
            // method.
            var afiliadosActivosPlanPorIniciar = new tblMaestroVariablePresupuesto
            {
                bitIsCantidad = true,
                bitIsInformeConsolidado = true,
                bitIsIngresos = false,
                intPKVariable = ++id,
                strDescripcion = "Afiliados con plan por iniciar posteriormente",
                strSimbolo = "#"
            };

            // The count of affiliates dropped for arrears. In the report rows it matches variable
            // 16, whose tooltip case shows the description itself.
            var afiliadosBajaMora = new tblMaestroVariablePresupuesto
            {
                bitIsCantidad = true,
                bitIsInformeConsolidado = true,
                bitIsIngresos = false,
                intPKVariable = ++id,
                strDescripcion = "Afiliados dados de baja por mora",
                strSimbolo = "#"
            };
            var afiliadosBajaCancelacion = new tblMaestroVariablePresupuesto
            {
                bitIsCantidad = true,
                bitIsInformeConsolidado = true,
                bitIsIngresos = false,
                intPKVariable = ++id,
                strDescripcion = "Afiliados dados de baja por cancelación",
                strSimbolo = "#"
            };
            // The concepts for active and in-arrears affiliates with a cancellation request are
            // counts that follow the baja concepts in the appended block. In the report rows they
            // correspond to variables 18 and 19.
            var afiliadosVigentesConCancelacion = new tblMaestroVariablePresupuesto
            {
                bitIsCantidad = true,
                bitIsInformeConsolidado = true,
                bitIsIngresos = false,
                intPKVariable = ++id,
                strDescripcion = "Afiliados vigentes con solicitud de cancelación",
                strSimbolo = "#"
            };
            var afiliadosMoraConCancelacion = new tblMaestroVariablePresupuesto
            {
                bitIsCantidad = true,
                bitIsInformeConsolidado = true,
                bitIsIngresos = false,
                intPKVariable = ++id,
                strDescripcion = "Afiliados en mora con solicitud de cancelación",
                strSimbolo = "#"
            };

            // A money concept (bitIsCantidad false, bitIsIngresos true) even though its symbol is
            // "#". In the report rows it matches variable 20, whose total takes part in the summed
            // income.
            var entrenamientosPersonalizados = new tblMaestroVariablePresupuesto
            {
                bitIsCantidad = false,
                bitIsInformeConsolidado = true,
                bitIsIngresos = true,
                intPKVariable = ++id,
                strDescripcion = "Entrenamientos personalizados",
                strSimbolo = "#"
            };
            // Same flags as entrenamientosPersonalizados. It maps to variable 21, the fifth income
            // concept added into the total row.
            var otrosCobrosAdicionales = new tblMaestroVariablePresupuesto
            {
                bitIsCantidad = false,
                bitIsInformeConsolidado = true,
                bitIsIngresos = true,
                intPKVariable = ++id,
                strDescripcion = "Otros Cobros adicionales",
                strSimbolo = "#"
            };

            // Inserted only by the "Unidades de renovación vendidas" match in the copy loop, never
            // through listaMaestro. Like the other " -- " sub-concepts, its id is taken here
            // whether or not the match happens.
            var unidadesRenovadasContinuas = new tblMaestroVariablePresupuesto
            {
                bitIsCantidad = true,
                bitIsInformeConsolidado = true,
                bitIsIngresos = false,
                intPKVariable = ++id,
                strDescripcion = " -- Unidades de renovación continua",
                strSimbolo = "#"
            };
            // Follows unidadesRenovadasContinuas directly when the "Unidades de renovación
            // vendidas" match fires.
            var unidadesRenovadasReingreso = new tblMaestroVariablePresupuesto
            {
                bitIsCantidad = true,
                bitIsInformeConsolidado = true,
                bitIsIngresos = false,
                intPKVariable = ++id,
                strDescripcion = " -- Unidades de renovación reingreso",
                strSimbolo = "#"
            };

            // A counted concept appended after the payment methods. listaInformeCantidades leaves
            // its total blank in both paths.
            var unidadesPlanesNoMensualesVencidos = new tblMaestroVariablePresupuesto
            {
                bitIsCantidad = true,
                bitIsInformeConsolidado = true,
                bitIsIngresos = false,
                intPKVariable = ++id,
                strDescripcion = "Afiliados con planes no mensuales vencidos",
                strSimbolo = "#"
            };

            // The last id taken before the payment methods. With the example seed of 12 it is 25,
            // the number the previous-month arrears row carries and the one cargarClientes and
            // GetPlanDetail accept for that drill-down.
            var afiliadosMoraMesAnterior = new tblMaestroVariablePresupuesto
            {
                bitIsCantidad = true,
                bitIsInformeConsolidado = true,
                bitIsIngresos = false,
                intPKVariable = ++id,
                strDescripcion = "Afiliados en mora sin solicitud de cancelación mes anterior",
                strSimbolo = "#"
            };

            // Adds one concept per payment method of the gym, each flagged bitIsFormaPago with
            // bitIsIngresos false, in the order listadoFormasPago returns. Their ids continue
            // after afiliadosMoraMesAnterior. A null or empty result adds nothing, and it cannot
            // shift the ids of the hard-coded concepts because those were assigned above. The
            // payment methods are still added to the list before them.
            List<gim_formas_pago> listaFormasPago = new List<gim_formas_pago>();
            FormasPagoBll formasPagoBll = new FormasPagoBll();
            listaFormasPago = formasPagoBll.listadoFormasPago(sesion.cdgimnasio);
            if (listaFormasPago != null && listaFormasPago.Count > 0)
            {
                foreach (var item in listaFormasPago)
                {
                    var formaPago = new tblMaestroVariablePresupuesto
                    {
                        bitIsCantidad = false,
                        bitIsInformeConsolidado = true,
                        bitIsIngresos = false,
                        intPKVariable = ++id,
                        bitIsFormaPago = true,
                        strDescripcion = item.pag_descrip,
                        strSimbolo = "#"
                    };
                    listaMaestro.Add(formaPago);
                }
            }
            // Fixes the tail of the list: the nine hard-coded concepts in this order, then Total
            // Ingresos as the very last entry. afiliadosActivo, afiliadosActivoNoMen and the two
            // renewal sub-concepts are left out because the copy loop inserts them at their
            // matching stored concepts.
            listaMaestro.Add(afiliadosActivosPlanPorIniciar);
            listaMaestro.Add(afiliadosBajaMora);
            listaMaestro.Add(afiliadosBajaCancelacion);
            listaMaestro.Add(afiliadosVigentesConCancelacion);
            listaMaestro.Add(afiliadosMoraConCancelacion);
            listaMaestro.Add(entrenamientosPersonalizados);
            listaMaestro.Add(otrosCobrosAdicionales);
            listaMaestro.Add(unidadesPlanesNoMensualesVencidos);
            listaMaestro.Add(afiliadosMoraMesAnterior);
            listaMaestro.Add(ingresoss);

            List<MaestroVariablePresupuesto> nuevaLista = new List<MaestroVariablePresupuesto>();

            // Copies each entity into the MaestroVariablePresupuesto shape sent to the page.
            // Convert.ToBoolean on a boxed null returns false, so a stored row with a missing flag
            // reads as false rather than failing.
            foreach (var comp in listaMaestro)
            {
                MaestroVariablePresupuesto presupuesto = new MaestroVariablePresupuesto();
                presupuesto.intPKVariable = comp.intPKVariable;
                presupuesto.bitIsCantidad = Convert.ToBoolean(comp.bitIsCantidad);
                presupuesto.bitIsInformeConsolidado = Convert.ToBoolean(comp.bitIsInformeConsolidado);
                presupuesto.bitIsIngresos = Convert.ToBoolean(comp.bitIsIngresos);
                presupuesto.strDescripcion = comp.strDescripcion;
                presupuesto.strSimbolo = comp.strSimbolo;
                // Both null and an empty string give false, and anything else goes through
                // Convert.ToBoolean. In practice only the payment-method concepts built above set
                // the flag, so the others read false unless their stored row carries it.
                presupuesto.bitIsFormaPago = comp.bitIsFormaPago == null ? false : comp.bitIsFormaPago.ToString() == "" ? false : Convert.ToBoolean(comp.bitIsFormaPago);
                // Chooses the hover text by concept id, not by description. Ids 1 to 5, 16 and 19
                // reuse their own description. Any id without a case, which includes 22, 23 and
                // every id above 25, keeps toolTip unset. A stored or payment-method concept whose
                // id happens to equal one of these cases gets that case's text regardless of what
                // it describes.
                switch (comp.intPKVariable)
                {
                    case 0:
                        presupuesto.toolTip = "Es la suma de todos los 5 conceptos de ingresos, es decir, las ventas totales en el periodo de fechas y sucursales del informe";
                        break;
                    case 1:
                        presupuesto.toolTip = comp.strDescripcion;
                        break;
                    case 2:
                        presupuesto.toolTip = comp.strDescripcion;
                        break;
                    case 3:
                        presupuesto.toolTip = comp.strDescripcion;
                        break;
                    case 4:
                        presupuesto.toolTip = comp.strDescripcion;
                        break;
                    case 5:
                        presupuesto.toolTip = comp.strDescripcion;
                        break;
                    case 6:
                        presupuesto.toolTip = "Son todas las facturas , cortesías NxN o abonados de cualquier plan que se han vendido en el periodo de fechas \n y sucursales escogidos en el informe y \n que cumplan la condición que se trata de la primera factura del cliente en el gimnasio.";
                        break;
                    case 7:
                        presupuesto.toolTip = "Son todas las facturas , cortesías NxN o abonados de cualquier plan que se han vendido en el periodo de fechas y sucursales escogidos en el informe y que cumplan la condición que no se trata de la primera factura del cliente en el gimnasio, es decir, que el cliente haya tenido una factura anterior a la fecha inicial del periodo de fechas del informe";
                        break;
                    case 8:
                        presupuesto.toolTip = "Es la suma de todos los clientes con plan, cortesías NxN o abonados vigente al día final del periodo de fechas y sucursales del informe, contando todas las facturas de todos los tipos de planes. Al dar clic sobre el concepto se puede visualizar el listado de clientes.";
                        break;
                    case 9:
                        presupuesto.toolTip = "Son todos aquellos clientes que se les venció el plan en el periodo de fechas y sucursales del informe, teniendo que cuenta que no han realizado solicitud de cancelación del débito automático (solo aplica para Ventas en Línea). La mora depende de la cantidad de días que tiene configurado el plan antes de solicitar de nuevo compra de inscripción.  A este grupo de clientes se les realiza intento de débito diario hasta que el recaudo sea exitoso según los días de reintentos que tenga configurado el gimnasio. Al dar clic sobre el concepto se puede visualizar el listado de clientes.";
                        break;
                    case 10:
                        presupuesto.toolTip = "Es la suma del valor de todos los cobros adicionales que son inscripciones configuradas en algún plan y que fueron facturados en el periodo de fechas y sucursales del informe.";
                        break;
                    case 11:
                        presupuesto.toolTip = "Es la suma del valor de todos los planes de tipo mensualidad que fueron facturados en el periodo de fechas y sucursales del informe.";
                        break;
                    case 12:
                        presupuesto.toolTip = "Es la suma del valor de todos los planes diferentes a mensualidades, es decir, que la cantidad de días del plan sea menos de 28 días o más de 31 días, lo que incluye tiqueteras, entradas diarias, trimestres, semestres y anualidades, que fueron facturados en el periodo de fechas y sucursales del informe.";
                        break;
                    case 13:
                        presupuesto.toolTip = "Es la suma de todos los clientes con plan, cortesías NxN o abonados vigente  al día final del periodo de fechas y en las sucursales del informe, solo contando aquellas facturas de planes de mensualidad, es decir, un mes completo, de 28 a 31 días calendario. Al dar clic sobre el concepto se puede visualizar el listado de clientes.";
                        break;
                    case 14:
                        presupuesto.toolTip = "Es la suma de todos los clientes con plan, cortesías NxN o abonados vigente al día final del periodo de fechas y en las sucursales del informe, solo contando aquellas facturas de planes que no sean mensualidad, es decir, que la cantidad de días del plan sea menos de 28 días o más de 31 días, lo que incluye tiqueteras, entradas diarias, trimestres, semestres y anualidades. Al dar clic sobre el concepto se puede visualizar el listado de clientes.";
                        break;
                    case 15:
                        presupuesto.toolTip = "Son todos los clientes nuevos cuya primera factura, cortesías NxN o abonados tiene fecha de inicio posterior a la fecha final del rango de fechas del informe en las sucursales indicadas";
                        break;
                    case 16:
                        presupuesto.toolTip = comp.strDescripcion;
                        break;
                    case 17:
                        presupuesto.toolTip = "Son todos aquellos clientes que se les venció la factura como plan en el periodo de fechas y sucursales del informe, teniendo que cuenta que realizaron cancelación del débito automático (solo aplica para Ventas en Línea). Aquí no deben aparecer los clientes que cancelaron el débito automático y se encuentran con plan vigente, estos deben aparecer en el ítem \"Afiliados vigentes con solicitud de cancelación\". Al dar clic sobre el concepto se puede visualizar el listado de clientes.";
                        break;
                    case 18:
                        presupuesto.toolTip = "Son todos aquellos clientes que tienen factura como plan vigente en el periodo de fechas y sucursales del informe, pero cancelaron su débito automático sin importar cuando lo hicieron. Al dar clic sobre el concepto se puede visualizar el listado de clientes.";
                        break;
                    case 19:
                        presupuesto.toolTip = comp.strDescripcion;
                        break;
                    case 20:
                        presupuesto.toolTip = "Es la suma del valor de todos los cobros adicionales que está configurados como \"Entrenamiento personalizado\" y que fueron facturados en el periodo de fechas y sucursales del informe.";
                        break;
                    case 21:
                        presupuesto.toolTip = "Es la suma del valor de todos los cobros adicionales que no son inscripciones ni están configurados como \"Entrenamiento personalizado\" y que fueron facturados en el periodo de fechas y sucursales del informe.";
                        break;
                    case 24:
                        presupuesto.toolTip = "Son todos aquellos clientes con planes no mensuales, que se les venció la factura del plan en el periodo de fechas y sucursales del informe.";
                        break;
                    case 25:
                        presupuesto.toolTip = "Son todos aquellos clientes que se les venció el plan en el periodo de fechas y sucursales del informe pero aplicado al mes anterior al seleccionado, teniendo que cuenta que no han realizado solicitud de cancelación del débito automático (solo aplica para Ventas en Línea). La mora depende de la cantidad de días que tiene configurado el plan antes de solicitar de nuevo compra de inscripción.  A este grupo de clientes se les realiza intento de débito diario hasta que el recaudo sea exitoso según los días de reintentos que tenga configurado el gimnasio. Al dar clic sobre el concepto se puede visualizar el listado de clientes.";
                        break;

                }
                // The entry is added before the checks below, so a matched concept always precedes
                // its two inserted sub-concepts.
                nuevaLista.Add(presupuesto);
                // An exact string comparison that is sensitive to case, accents and spacing. When
                // a stored concept is described exactly this way, the monthly and non-monthly
                // sub-concepts follow it in the list. If no description matches, neither
                // sub-concept appears anywhere. Their tooltips are set inline because these
                // objects bypass the switch; the texts match cases 13 and 14.
                if (comp.strDescripcion == "Afiliados totales vigentes")
                {
                    //afiliados totales -vigentes-
                    var afiliadosVigentes = new MaestroVariablePresupuesto
                    {
                        intPKVariable = afiliadosActivo.intPKVariable,
                        bitIsCantidad = Convert.ToBoolean(afiliadosActivo.bitIsCantidad),
                        bitIsInformeConsolidado = Convert.ToBoolean(afiliadosActivo.bitIsInformeConsolidado),
                        bitIsIngresos = Convert.ToBoolean(afiliadosActivo.bitIsIngresos),
                        strDescripcion = afiliadosActivo.strDescripcion,
                        strSimbolo = afiliadosActivo.strSimbolo,
                        toolTip = "Es la suma de todos los clientes con plan, cortesías NxN o abonados vigente al día final del periodo de fechas y en las sucursales del informe, solo contando aquellas facturas de planes de mensualidad, es decir, un mes completo, de 28 a 31 días calendario. Al dar clic sobre el concepto se puede visualizar el listado de clientes."
                    };

                    var afiliadosVigentesNoMensualidades = new MaestroVariablePresupuesto
                    {
                        intPKVariable = afiliadosActivoNoMen.intPKVariable,
                        bitIsCantidad = Convert.ToBoolean(afiliadosActivoNoMen.bitIsCantidad),
                        bitIsInformeConsolidado = Convert.ToBoolean(afiliadosActivoNoMen.bitIsInformeConsolidado),
                        bitIsIngresos = Convert.ToBoolean(afiliadosActivoNoMen.bitIsIngresos),
                        strDescripcion = afiliadosActivoNoMen.strDescripcion,
                        strSimbolo = afiliadosActivoNoMen.strSimbolo,
                        toolTip = "Es la suma de todos los clientes con plan, cortesías NxN o abonados vigente al día final del periodo de fechas y en las sucursales del informe, solo contando aquellas facturas de planes que no sean mensualidad, es decir, que la cantidad de días del plan sea menos de 28 días o más de 31 días, lo que incluye tiqueteras, entradas diarias, trimestres, semestres y anualidades. Al dar clic sobre el concepto se puede visualizar el listado de clientes."
                    };

                    nuevaLista.Add(afiliadosVigentes);
                    nuevaLista.Add(afiliadosVigentesNoMensualidades);

                }
                // The same exact-match rule inserts the continuous and re-entry renewal
                // sub-concepts directly after the stored "Unidades de renovación vendidas"
                // concept. Their inline tooltips stand in for the missing switch cases 22 and 23.
                if (comp.strDescripcion == "Unidades de renovación vendidas")
                {
                    //unidades de renovacion vendidas renovacion continua 
                    var unidadesRenovContinuas = new MaestroVariablePresupuesto
                    {
                        intPKVariable = unidadesRenovadasContinuas.intPKVariable,
                        bitIsCantidad = Convert.ToBoolean(unidadesRenovadasContinuas.bitIsCantidad),
                        bitIsInformeConsolidado = Convert.ToBoolean(unidadesRenovadasContinuas.bitIsInformeConsolidado),
                        bitIsIngresos = Convert.ToBoolean(unidadesRenovadasContinuas.bitIsIngresos),
                        strDescripcion = unidadesRenovadasContinuas.strDescripcion,
                        strSimbolo = unidadesRenovadasContinuas.strSimbolo,
                        toolTip = "Son todas las facturas, cortesías NxN o abonados de cualquier plan que se han vendido en el periodo de fechas y sucursales escogidos en el informe y que cumplan la condición que no se trata de la primera factura del cliente en el gimnasio, es decir, que el cliente haya tenido una factura anterior consecutiva (vencimiento inferior a 30 dias) a la fecha inicial del periodo de fechas del informe."
                    };

                    var unidadesRenovReingreso = new MaestroVariablePresupuesto
                    {
                        intPKVariable = unidadesRenovadasReingreso.intPKVariable,
                        bitIsCantidad = Convert.ToBoolean(unidadesRenovadasReingreso.bitIsCantidad),
                        bitIsInformeConsolidado = Convert.ToBoolean(unidadesRenovadasReingreso.bitIsInformeConsolidado),
                        bitIsIngresos = Convert.ToBoolean(unidadesRenovadasReingreso.bitIsIngresos),
                        strDescripcion = unidadesRenovadasReingreso.strDescripcion,
                        strSimbolo = unidadesRenovadasReingreso.strSimbolo,
                        toolTip = "Son todas las facturas, cortesías NxN o abonados de cualquier plan que se han vendido en el periodo de fechas y sucursales escogidos en el informe y que cumplan la condición que no se trata de la primera factura del cliente en el gimnasio, pero que la última factura registrada tiene fecha de vencimiento superior a 30 días, es decir, que el cliente haya tenido una cancelación o retiro hace más de 30 días."
                    };

                    nuevaLista.Add(unidadesRenovContinuas);
                    nuevaLista.Add(unidadesRenovReingreso);

                }
            }

            // The result order is the list order above with the four inserted sub-concepts.
            return nuevaLista;
        }
        /// <summary>
        /// Computes the report rows. When consolidado is true, or a specific branch is given, it
        /// returns one block of 22 rows for that scope. When consolidado is false and the branch is
        /// 0, it returns 22 rows for each branch of the gym. Each row comes from
        /// getTotalVentasConsolidado with a concept key. It gets a fixed variable number, a target
        /// from getMetaBySucGym where one applies, an achievement percentage, and finally display
        /// formatting of its numeric strings.
        /// </summary>
        private static List<ObjetoInforme> listaInformeCantidades(int idSucursal, DateTime FechaDesde, DateTime FechaHasta,
            bool consolidado, int cdgimnasio, int formaPago, string nit)
        {

            DataTable dt = new DataTable();
            PlanesUsuarioBll db = new PlanesUsuarioBll();
            List<ObjetoInforme> lstObj = new List<ObjetoInforme>();
            SucursalesBll sucursalesBLL = new SucursalesBll();
            // Working sums for the summed-income row. Each path reassigns them before use, so
            // values never carry between paths or between branches.
            double acumulado = 0, cumpliAcum = 0, metaAcum = 0;
            ObjetoInforme ivaTotal = new ObjetoInforme();
            // Widens the requested range to whole days. The start becomes 00:00:00 of FechaDesde
            // and the end 23:59:59 of FechaHasta, so a call with both dates equal covers that full
            // day whatever time of day the client sent.
            TimeSpan tsIni = new TimeSpan(00, 00, 00);
            TimeSpan tsFin = new TimeSpan(23, 59, 59);
            DateTime fecIni = FechaDesde.Date + tsIni;
            DateTime fecFin = FechaHasta.Date + tsFin;
            DateTime FecIniMesAnt = FechaDesde.Date.AddMonths(-1) + tsIni;
            DateTime FecFinIniMesAnt = FechaHasta.Date.AddMonths(-1) + tsFin;



            // consolidado true always takes this path, and false takes it only for a nonzero
            // branch. consolidado false with idSucursal 0 goes to the per-branch loop instead.
            // Here idSucursal is passed unchanged to every query and target lookup, so a
            // consolidated call with branch 0 sends 0 through.
            if (consolidado || (idSucursal != 0 && !consolidado))
            {
                #region Cantidades

                ObjetoInforme afiliadoNuevo = new ObjetoInforme();
                // Count concepts pass 0 as the payment-method filter. Only the income concepts and
                // the payment-method total below receive formaPago, so choosing a payment method
                // changes the money rows but leaves the affiliate counts unfiltered. nit is passed
                // to every query.
                afiliadoNuevo = db.getTotalVentasConsolidado(idSucursal, fecIni, fecFin, cdgimnasio, "UnidadesNuevas",0,nit);

                ObjetoInforme afiliadoRenovado = new ObjetoInforme();
                afiliadoRenovado = db.getTotalVentasConsolidado(idSucursal, fecIni, fecFin, cdgimnasio, "UnidadesRenovadas",0,nit);

                ObjetoInforme TotalAfiliadosVig = new ObjetoInforme();
                TotalAfiliadosVig = db.getTotalVentasConsolidado(idSucursal, fecIni, fecFin, cdgimnasio, "TotalAfiliados",0,nit);

                ObjetoInforme TotalAfiliadosMora = new ObjetoInforme();
                TotalAfiliadosMora = db.getTotalVentasConsolidado(idSucursal, fecIni, fecFin, cdgimnasio, "TotalAfiliadosMora",0,nit);

                ObjetoInforme TotalAfiliadosVigMens = new ObjetoInforme();
                TotalAfiliadosVigMens = db.getTotalVentasConsolidado(idSucursal, fecIni, fecFin, cdgimnasio, "TotalAfiliadosMensualidades",0,nit);

                ObjetoInforme TotalAfiliadosVigNoMens = new ObjetoInforme();
                TotalAfiliadosVigNoMens = db.getTotalVentasConsolidado(idSucursal, fecIni, fecFin, cdgimnasio, "TotalAfiliadosNoMensualidades",0,nit);

                ObjetoInforme afiliadosMesesBajaMora = new ObjetoInforme();
                afiliadosMesesBajaMora = db.getTotalVentasConsolidado(idSucursal, fecIni, fecFin, cdgimnasio, "AfiliadosBajaMora", 0, nit);

                ObjetoInforme afiliadosBajaCancela = new ObjetoInforme();
                afiliadosBajaCancela = db.getTotalVentasConsolidado(idSucursal, fecIni, fecFin, cdgimnasio, "AfiliadosBajaCancelacion", 0, nit);

                ObjetoInforme afiliadosConPlanPorIniciarPosteriormente = new ObjetoInforme();
                afiliadosConPlanPorIniciarPosteriormente = db.getTotalVentasConsolidado(idSucursal, fecIni, fecFin, cdgimnasio, "AfiliadosConPlanPorIniciarPosteriormente", 0, nit);

                ObjetoInforme afiliadosVigentesSolCanc = new ObjetoInforme();
                ObjetoInforme afiliadosMoraSolCanc = new ObjetoInforme();

                afiliadosMoraSolCanc = db.getTotalVentasConsolidado(idSucursal, fecIni, fecFin, cdgimnasio, "AfiliadosMoraSolicitudCancelación", 0, nit);
                afiliadosVigentesSolCanc = db.getTotalVentasConsolidado(idSucursal, fecIni, fecFin, cdgimnasio, "AfiliadosVigentesSolicitudCancelación", 0, nit);

                #endregion
                //Total Ingresos
                #region IngresosMembresias
                ObjetoInforme ingresosMembresias = new ObjetoInforme();
                // Membership income, filtered by formaPago. It is the first of the five income
                // concepts summed into the total row and one of the three whose targets are
                // summed.
                ingresosMembresias = db.getTotalVentasConsolidado(idSucursal, fecIni, fecFin, cdgimnasio, "IngresosMembresias", formaPago, nit);
                #endregion

                #region Cuotas Mensuales
                ObjetoInforme cuotasMensuales = new ObjetoInforme();
                cuotasMensuales = db.getTotalVentasConsolidado(idSucursal, fecIni, fecFin, cdgimnasio, "CuotasMensuales", formaPago, nit);
                #endregion

                #region Cuotas No Mensuales
                ObjetoInforme cuotasNoMensuales = new ObjetoInforme();
                cuotasNoMensuales = db.getTotalVentasConsolidado(idSucursal, fecIni, fecFin, cdgimnasio, "CuotasNoMensuales", formaPago, nit);
                #endregion

                #region Entrenamientos Personalizados
                ObjetoInforme entrenamientosPersonalizados = new ObjetoInforme();
                entrenamientosPersonalizados = db.getTotalVentasConsolidado(idSucursal, fecIni, fecFin, cdgimnasio, "EntrenamientosPersonalizados", formaPago, nit);
                #endregion

                #region Otros Cobros Adicionales
                ObjetoInforme otrosCobrosAdicionales = new ObjetoInforme();
                otrosCobrosAdicionales = db.getTotalVentasConsolidado(idSucursal, fecIni, fecFin, cdgimnasio, "OtrosCobrosAdicionales", formaPago, nit);
                #endregion

                #region Totales Forma de Pago
                ObjetoInforme totalPorFormaPago = new ObjetoInforme();
                // The payment-method total is fetched with the formaPago filter, but its total is
                // then forced to "0". It therefore shows as a zero currency amount while carrying
                // the isFormaPago flag set below.
                totalPorFormaPago = db.getTotalVentasConsolidado(idSucursal, fecIni, fecFin, cdgimnasio, "TotalPorFormaPago", formaPago, nit);
                totalPorFormaPago.total = "0";
                #endregion

                #region unidadesRenovadasContinuas
                ObjetoInforme unidadesRenovadasContinuas = new ObjetoInforme();
                // The renewal split into continuous and re-entry units always uses payment filter
                // 0, like the other counts.
                unidadesRenovadasContinuas = db.getTotalVentasConsolidado(idSucursal, fecIni, fecFin, cdgimnasio, "UnidadesRenovadasContinuas", 0, nit);
                #endregion

                #region unidadesRenovadasReingreso
                ObjetoInforme unidadesRenovadasReingreso = new ObjetoInforme();
                unidadesRenovadasReingreso = db.getTotalVentasConsolidado(idSucursal, fecIni, fecFin, cdgimnasio, "UnidadesRenovadasReingreso", 0, nit);
                #endregion

                #region unidadesPlanesNoMensualesVencidos
                ObjetoInforme unidadesPlanesNoMensualesVencidos = new ObjetoInforme();
                unidadesPlanesNoMensualesVencidos = db.getTotalVentasConsolidado(idSucursal, fecIni, fecFin, cdgimnasio, "UnidadesPlanesNoMensualesVencidos", 0, nit);
                #endregion

                #region TotalAfiliadosMoraMesAnterior
                ObjetoInforme TotalAfiliadosMoraMesAnterior = new ObjetoInforme();
                TotalAfiliadosMoraMesAnterior = db.getTotalVentasConsolidado(idSucursal, fecIni, fecFin, cdgimnasio, "TotalAfiliadosMoraMesAnterior", 0, nit);
                #endregion

                // Fixed numbers that link each row to its concept id, its tooltip case in
                // listaConceptos, and the drill-down switches in listaClientesByVariable and
                // GetPlanDetail. Changing a number here without the others detaches the row from
                // its hover text and client list.
                afiliadoNuevo.variable = 6;
                afiliadoRenovado.variable = 7;
                TotalAfiliadosVig.variable = 8;
                TotalAfiliadosMora.variable = 9;
                ingresosMembresias.variable = 10;
                cuotasMensuales.variable = 11;
                cuotasNoMensuales.variable = 12;
                TotalAfiliadosVigMens.variable = 13;
                TotalAfiliadosVigNoMens.variable = 14;
                afiliadosConPlanPorIniciarPosteriormente.variable = 15;
                afiliadosMesesBajaMora.variable = 16;
                afiliadosBajaCancela.variable = 17;
                afiliadosVigentesSolCanc.variable = 18;
                afiliadosMoraSolCanc.variable = 19;
                entrenamientosPersonalizados.variable = 20;
                otrosCobrosAdicionales.variable = 21;
                unidadesRenovadasContinuas.variable = 22;
                unidadesRenovadasReingreso.variable = 23;
                unidadesPlanesNoMensualesVencidos.variable = 24;
                TotalAfiliadosMoraMesAnterior.variable = 25;

                afiliadoNuevo.meta = sucursalesBLL.getMetaBySucGym(cdgimnasio, idSucursal, 6, fecIni.Month, fecIni.Year).ToString();
                afiliadoRenovado.meta = sucursalesBLL.getMetaBySucGym(cdgimnasio, idSucursal, 7, fecIni.Month, fecIni.Year).ToString();
                TotalAfiliadosVig.meta = sucursalesBLL.getMetaBySucGym(cdgimnasio, idSucursal, 8, fecIni.Month, fecIni.Year).ToString();
                TotalAfiliadosMora.meta = sucursalesBLL.getMetaBySucGym(cdgimnasio, idSucursal, 9, fecIni.Month, fecIni.Year).ToString();
                TotalAfiliadosVigNoMens.meta = "";
                TotalAfiliadosVigMens.meta = "";
                afiliadosMesesBajaMora.meta = "";
                afiliadosBajaCancela.meta = "";
                afiliadosConPlanPorIniciarPosteriormente.meta = "";
                entrenamientosPersonalizados.meta = "";
                otrosCobrosAdicionales.meta = "";
                totalPorFormaPago.meta = "";
                afiliadosVigentesSolCanc.meta = "";
                afiliadosMoraSolCanc.meta = "";
                ingresosMembresias.meta = sucursalesBLL.getMetaBySucGym(cdgimnasio, idSucursal, 10, fecIni.Month, fecIni.Year).ToString();
                cuotasMensuales.meta = sucursalesBLL.getMetaBySucGym(cdgimnasio, idSucursal, 11, fecIni.Month, fecIni.Year).ToString();
                cuotasNoMensuales.meta = sucursalesBLL.getMetaBySucGym(cdgimnasio, idSucursal, 12, fecIni.Month, fecIni.Year).ToString();
                unidadesRenovadasContinuas.meta = String.Empty;
                unidadesRenovadasReingreso.meta = String.Empty;
                unidadesPlanesNoMensualesVencidos.meta = String.Empty;
                // The previous-month arrears row uses the target stored for variable 9.
                TotalAfiliadosMoraMesAnterior.meta = sucursalesBLL.getMetaBySucGym(cdgimnasio, idSucursal, 9, fecIni.Month, fecIni.Year).ToString();

                // Rows without targets get an empty achievement so that no percentage is shown.
                // The formatting step further down skips these rows for meta and cumplimiento.
                TotalAfiliadosVigNoMens.cumplimiento = "";
                TotalAfiliadosVigMens.cumplimiento = "";
                afiliadosMesesBajaMora.cumplimiento = "";
                afiliadosBajaCancela.cumplimiento = "";
                afiliadosConPlanPorIniciarPosteriormente.cumplimiento = "";
                entrenamientosPersonalizados.cumplimiento = "";
                otrosCobrosAdicionales.cumplimiento = "";
                totalPorFormaPago.cumplimiento = "";
                afiliadosVigentesSolCanc.cumplimiento = "";
                afiliadosMoraSolCanc.cumplimiento = "";
                unidadesRenovadasContinuas.cumplimiento = String.Empty;
                unidadesRenovadasReingreso.cumplimiento = String.Empty;
                unidadesPlanesNoMensualesVencidos.cumplimiento = String.Empty;
                // In this path the previous-month arrears row keeps a fixed achievement of "0",
                // which the formatting step later turns into a two-decimal zero. It is never
                // computed from its count.
                TotalAfiliadosMoraMesAnterior.cumplimiento = "0";

                // Money rows are flagged as non-count and non-payment-method. Only the
                // payment-method total gets isFormaPago true. Rows not listed keep whatever flags
                // the query returned.
                ingresosMembresias.isCantidad = false;
                cuotasMensuales.isCantidad = false;
                cuotasNoMensuales.isCantidad = false;
                entrenamientosPersonalizados.isCantidad = false;
                otrosCobrosAdicionales.isCantidad = false;
                totalPorFormaPago.isCantidad = false;

                ingresosMembresias.isFormaPago = false;
                cuotasMensuales.isFormaPago = false;
                cuotasNoMensuales.isFormaPago = false;
                entrenamientosPersonalizados.isFormaPago = false;
                otrosCobrosAdicionales.isFormaPago = false;
                totalPorFormaPago.isFormaPago = true;

                // Achievement is count × 100 / target; for example, 45 new affiliates against a
                // target of 60 gives 75. Without a positive target the row shows "100" when there
                // is any count and "0" otherwise, so a branch with no target and 3 sales reads
                // 100. Requiring both values to be positive also keeps the division away from
                // zero.
                if (Convert.ToDouble(afiliadoNuevo.meta) > 0 && Convert.ToDouble(afiliadoNuevo.cantidad) > 0)
                {
                    afiliadoNuevo.cumplimiento = ((Convert.ToDouble(afiliadoNuevo.cantidad) * 100) / Convert.ToDouble(afiliadoNuevo.meta)).ToString();
                }
                else
                    afiliadoNuevo.cumplimiento = Convert.ToDouble(afiliadoNuevo.cantidad) > 0 ? "100" : "0";

                if (Convert.ToDouble(afiliadoRenovado.meta) > 0 && Convert.ToDouble(afiliadoRenovado.cantidad) > 0)
                {
                    afiliadoRenovado.cumplimiento = ((Convert.ToDouble(afiliadoRenovado.cantidad) * 100) / Convert.ToDouble(afiliadoRenovado.meta)).ToString();
                }
                else
                    afiliadoRenovado.cumplimiento = Convert.ToDouble(afiliadoRenovado.cantidad) > 0 ? "100" : "0";

                // Active and in-arrears totals use the same count-based rule. For the in-arrears
                // row, a higher count gives a higher percentage against its target.
                if (Convert.ToDouble(TotalAfiliadosVig.meta) > 0 && Convert.ToDouble(TotalAfiliadosVig.cantidad) > 0)
                {
                    TotalAfiliadosVig.cumplimiento = ((Convert.ToDouble(TotalAfiliadosVig.cantidad) * 100) / Convert.ToDouble(TotalAfiliadosVig.meta)).ToString();
                }
                else
                    TotalAfiliadosVig.cumplimiento = Convert.ToDouble(TotalAfiliadosVig.cantidad) > 0 ? "100" : "0";

                if (Convert.ToDouble(TotalAfiliadosMora.meta) > 0 && Convert.ToDouble(TotalAfiliadosMora.cantidad) > 0)
                {
                    TotalAfiliadosMora.cumplimiento = ((Convert.ToDouble(TotalAfiliadosMora.cantidad) * 100) / Convert.ToDouble(TotalAfiliadosMora.meta)).ToString();
                }
                else
                    TotalAfiliadosMora.cumplimiento = Convert.ToDouble(TotalAfiliadosMora.cantidad) > 0 ? "100" : "0";

                // Income rows compare the money total rather than the count. For example, a total
                // of 2,400,000 against a target of 3,000,000 gives 80, with the same 100/0
                // fallback.
                if (Convert.ToDouble(ingresosMembresias.meta) > 0 && Convert.ToDouble(ingresosMembresias.total) > 0)
                {
                    ingresosMembresias.cumplimiento = ((Convert.ToDouble(ingresosMembresias.total) * 100) / Convert.ToDouble(ingresosMembresias.meta)).ToString();
                }
                else
                    ingresosMembresias.cumplimiento = Convert.ToDouble(ingresosMembresias.total) > 0 ? "100" : "0";

                if (Convert.ToDouble(cuotasMensuales.meta) > 0 && Convert.ToDouble(cuotasMensuales.total) > 0)
                {
                    cuotasMensuales.cumplimiento = ((Convert.ToDouble(cuotasMensuales.total) * 100) / Convert.ToDouble(cuotasMensuales.meta)).ToString();
                }
                else
                    cuotasMensuales.cumplimiento = Convert.ToDouble(cuotasMensuales.total) > 0 ? "100" : "0";

                if (Convert.ToDouble(cuotasNoMensuales.meta) > 0 && Convert.ToDouble(cuotasNoMensuales.total) > 0)
                {
                    cuotasNoMensuales.cumplimiento = ((Convert.ToDouble(cuotasNoMensuales.total) * 100) / Convert.ToDouble(cuotasNoMensuales.meta)).ToString();
                }
                else
                    cuotasNoMensuales.cumplimiento = Convert.ToDouble(cuotasNoMensuales.total) > 0 ? "100" : "0";


                // A nonzero branch puts that branch's name on most rows. When consolidado is also
                // true, the block below overwrites the name with Todas. Rows not named in these
                // two blocks keep the sucursal value the query returned.
                if (idSucursal != 0)
                {
                    string strSuc = sucursalesBLL.GetSucursalById(idSucursal, cdgimnasio).suc_strNombre.ToString();
                    afiliadoNuevo.sucursal = strSuc;
                    TotalAfiliadosVig.sucursal = strSuc;
                    TotalAfiliadosMora.sucursal = strSuc;
                    ingresosMembresias.sucursal = strSuc;
                    cuotasMensuales.sucursal = strSuc;
                    cuotasNoMensuales.sucursal = strSuc;
                    ivaTotal.sucursal = strSuc;
                    TotalAfiliadosVigMens.sucursal = strSuc;
                    TotalAfiliadosVigNoMens.sucursal = strSuc;
                    afiliadosMesesBajaMora.sucursal = strSuc;
                    afiliadosBajaCancela.sucursal = strSuc;
                    afiliadosVigentesSolCanc.sucursal = strSuc;
                    afiliadosMoraSolCanc.sucursal = strSuc;
                    unidadesRenovadasContinuas.sucursal = strSuc;
                    unidadesRenovadasReingreso.sucursal = strSuc;
                    unidadesPlanesNoMensualesVencidos.sucursal = strSuc;
                    TotalAfiliadosMoraMesAnterior.sucursal = strSuc;
                }
                // For consolidated calls, the label Todas replaces any branch name set above, even
                // when a specific branch id was also sent.
                if (consolidado)
                {
                    afiliadoNuevo.sucursal = "Todas";
                    TotalAfiliadosVig.sucursal = "Todas";
                    TotalAfiliadosMora.sucursal = "Todas";
                    ingresosMembresias.sucursal = "Todas";
                    cuotasMensuales.sucursal = "Todas";
                    cuotasNoMensuales.sucursal = "Todas";
                    ivaTotal.sucursal = "Todas";
                    TotalAfiliadosVigMens.sucursal = "Todas";
                    TotalAfiliadosVigNoMens.sucursal = "Todas";
                    afiliadosMesesBajaMora.sucursal = "Todas";
                    afiliadosBajaCancela.sucursal = "Todas";
                    afiliadosVigentesSolCanc.sucursal = "Todas";
                    afiliadosMoraSolCanc.sucursal = "Todas";
                    unidadesRenovadasContinuas.sucursal = "Todas";
                    unidadesRenovadasReingreso.sucursal = "Todas";
                    unidadesPlanesNoMensualesVencidos.sucursal = "Todas";
                    TotalAfiliadosMoraMesAnterior.sucursal = "Todas";
                }

                acumulado = Convert.ToDouble(ingresosMembresias.total.ToString()) + Convert.ToDouble(cuotasMensuales.total.ToString())
                    + Convert.ToDouble(cuotasNoMensuales.total.ToString()) + Convert.ToDouble(entrenamientosPersonalizados.total.ToString()) + Convert.ToDouble(otrosCobrosAdicionales.total.ToString());
                // The total row's achievement is the ratio of summed income to summed target,
                // with the same 100/0 fallback when there is no target. Only three of the five
                // income concepts take part in the target.
                metaAcum = Convert.ToDouble(ingresosMembresias.meta.ToString()) + Convert.ToDouble(cuotasMensuales.meta.ToString()) + Convert.ToDouble(cuotasNoMensuales.meta.ToString()) ;
                // Worked example: summed income of 4,000,000 against a summed target of 5,000,000
                // gives 80, and 4,000,000 with no target gives 100.
                cumpliAcum = (metaAcum > 0 && acumulado > 0) ? (acumulado * 100) / metaAcum : (acumulado > 0 ? 100 : 0);

                // The summed-income row is built as a new object with variable 0, the id of the
                // Total Ingresos concept. Its cantidad is 0 because it carries only money, and its
                // numbers are stored as plain strings so they can go through the same formatting
                // as the other rows.
                ivaTotal = new ObjetoInforme();
                ivaTotal.cantidad = 0;
                ivaTotal.variable = 0;
                ivaTotal.total = acumulado.ToString();
                ivaTotal.cumplimiento = cumpliAcum.ToString();
                ivaTotal.meta = metaAcum.ToString();


                afiliadoNuevo.total = Convert.ToDouble(afiliadoNuevo.total.ToString()).ToString("C");
                afiliadoNuevo.meta = Convert.ToDouble(afiliadoNuevo.meta.ToString()).ToString("F2");
                afiliadoNuevo.cumplimiento = Convert.ToDouble(afiliadoNuevo.cumplimiento.ToString()).ToString("F2");

                afiliadoRenovado.total = Convert.ToDouble(afiliadoRenovado.total.ToString()).ToString("C");
                afiliadoRenovado.meta = Convert.ToDouble(afiliadoRenovado.meta.ToString()).ToString("F2");
                afiliadoRenovado.cumplimiento = Convert.ToDouble(afiliadoRenovado.cumplimiento.ToString()).ToString("F2");

                TotalAfiliadosVig.total = Convert.ToDouble(TotalAfiliadosVig.total.ToString()).ToString("C");
                TotalAfiliadosVig.meta = Convert.ToDouble(TotalAfiliadosVig.meta.ToString()).ToString("F2");
                TotalAfiliadosVig.cumplimiento = Convert.ToDouble(TotalAfiliadosVig.cumplimiento.ToString()).ToString("F2");

                TotalAfiliadosMora.total = Convert.ToDouble(TotalAfiliadosMora.total.ToString()).ToString("C");
                TotalAfiliadosMora.meta = Convert.ToDouble(TotalAfiliadosMora.meta.ToString()).ToString("F2");
                TotalAfiliadosMora.cumplimiento = Convert.ToDouble(TotalAfiliadosMora.cumplimiento.ToString()).ToString("F2");

                // The three income rows with targets format their target as currency, unlike the
                // count rows, whose target is a two-decimal number.
                ingresosMembresias.total = Convert.ToDouble(ingresosMembresias.total.ToString()).ToString("C");
                ingresosMembresias.meta = Convert.ToDouble(ingresosMembresias.meta.ToString()).ToString("C");
                ingresosMembresias.cumplimiento = Convert.ToDouble(ingresosMembresias.cumplimiento.ToString()).ToString("F2");

                cuotasMensuales.total = Convert.ToDouble(cuotasMensuales.total.ToString()).ToString("C");
                cuotasMensuales.meta = Convert.ToDouble(cuotasMensuales.meta.ToString()).ToString("C");
                cuotasMensuales.cumplimiento = Convert.ToDouble(cuotasMensuales.cumplimiento.ToString()).ToString("F2");

                cuotasNoMensuales.total = Convert.ToDouble(cuotasNoMensuales.total.ToString()).ToString("C");
                cuotasNoMensuales.meta = Convert.ToDouble(cuotasNoMensuales.meta.ToString()).ToString("C");
                cuotasNoMensuales.cumplimiento = Convert.ToDouble(cuotasNoMensuales.cumplimiento.ToString()).ToString("F2");

                // The summed-income row is formatted like the income rows: currency for total and
                // target, and two decimals for achievement.
                ivaTotal.total = Convert.ToDouble(ivaTotal.total.ToString()).ToString("C");
                ivaTotal.meta = Convert.ToDouble(ivaTotal.meta.ToString()).ToString("C");
                ivaTotal.cumplimiento = Convert.ToDouble(ivaTotal.cumplimiento.ToString()).ToString("F2");

                TotalAfiliadosVigMens.total = Convert.ToDouble(TotalAfiliadosVigMens.total.ToString()).ToString("C");
                TotalAfiliadosVigNoMens.total = Convert.ToDouble(TotalAfiliadosVigNoMens.total.ToString()).ToString("C");
                afiliadosMesesBajaMora.total = Convert.ToDouble(afiliadosMesesBajaMora.total.ToString()).ToString("C");
                afiliadosBajaCancela.total = Convert.ToDouble(afiliadosBajaCancela.total.ToString()).ToString("C");
                afiliadosConPlanPorIniciarPosteriormente.total = Convert.ToDouble(afiliadosConPlanPorIniciarPosteriormente.total.ToString()).ToString("C");
                entrenamientosPersonalizados.total = Convert.ToDouble(entrenamientosPersonalizados.total.ToString()).ToString("C");
                otrosCobrosAdicionales.total = Convert.ToDouble(otrosCobrosAdicionales.total.ToString()).ToString("C");
                totalPorFormaPago.total = Convert.ToDouble(totalPorFormaPago.total.ToString()).ToString("C");
                unidadesRenovadasContinuas.total = Convert.ToDouble(unidadesRenovadasContinuas.total.ToString()).ToString("C");
                unidadesRenovadasReingreso.total = Convert.ToDouble(unidadesRenovadasReingreso.total.ToString()).ToString("C");
                // This row's total is blanked without conversion, so it never needs to be numeric.
                unidadesPlanesNoMensualesVencidos.total = "";
                TotalAfiliadosMoraMesAnterior.total = Convert.ToDouble(TotalAfiliadosMoraMesAnterior.total.ToString()).ToString("C");
                TotalAfiliadosMoraMesAnterior.meta = Convert.ToDouble(TotalAfiliadosMoraMesAnterior.meta.ToString()).ToString("F2");
                TotalAfiliadosMoraMesAnterior.cumplimiento = Convert.ToDouble(TotalAfiliadosMoraMesAnterior.cumplimiento.ToString()).ToString("F2");

                // After formatting, the count rows end with an empty total, and some also with an
                // empty target and achievement, so these rows carry no money value to the page.
                // Their totals must still be numeric up to the conversion above.
                afiliadosMesesBajaMora.total = "";
                afiliadosMesesBajaMora.meta = "";
                afiliadosMesesBajaMora.cumplimiento = "";
                afiliadosBajaCancela.total = "";
                afiliadosBajaCancela.meta = "";
                afiliadosBajaCancela.cumplimiento = "";
                afiliadosConPlanPorIniciarPosteriormente.total = "";
                afiliadosConPlanPorIniciarPosteriormente.meta = "";
                afiliadosConPlanPorIniciarPosteriormente.cumplimiento = "";
                TotalAfiliadosVig.total = "";
                TotalAfiliadosVigMens.total = "";
                TotalAfiliadosVigNoMens.total = "";
                afiliadosVigentesSolCanc.total = "";
                afiliadosMoraSolCanc.total = "";
                // The order of these additions is the row order returned to the page: counts
                // first, then the five income rows, the summed-income row seventeenth, and the
                // payment-method total after it. The per-branch path below uses a different order.
                lstObj.Add(afiliadoNuevo);
                lstObj.Add(afiliadoRenovado);
                lstObj.Add(TotalAfiliadosVig);
                lstObj.Add(TotalAfiliadosVigMens);
                lstObj.Add(TotalAfiliadosVigNoMens);
                lstObj.Add(TotalAfiliadosMora);
                lstObj.Add(afiliadosConPlanPorIniciarPosteriormente);
                lstObj.Add(afiliadosMesesBajaMora);
                lstObj.Add(afiliadosBajaCancela);
                lstObj.Add(afiliadosVigentesSolCanc);
                lstObj.Add(afiliadosMoraSolCanc);
                lstObj.Add(ingresosMembresias);
                lstObj.Add(cuotasMensuales);
                lstObj.Add(cuotasNoMensuales);
                lstObj.Add(entrenamientosPersonalizados);
                lstObj.Add(otrosCobrosAdicionales);
                lstObj.Add(ivaTotal);
                lstObj.Add(totalPorFormaPago);
                lstObj.Add(unidadesRenovadasContinuas);
                lstObj.Add(unidadesRenovadasReingreso);
                lstObj.Add(unidadesPlanesNoMensualesVencidos);
                lstObj.Add(TotalAfiliadosMoraMesAnterior);
            }
            else
            {
                // Runs only when consolidado is false and idSucursal is 0. Every branch from
                // listaSucursalesByGym gets its own block of 22 rows labelled with that branch's
                // name. The accumulators are reassigned for each branch, so nothing is summed
                // across branches. A gym with no branches yields an empty list.
                List<gim_sucursales> listaSucursales = new List<gim_sucursales>();
                // Scratch holder for the target of the concept being processed. Each concept
                // overwrites it before use, so a value never leaks from one concept to the next.
                string meta = "";
                listaSucursales = sucursalesBLL.listaSucursalesByGym(cdgimnasio);
                foreach (gim_sucursales comp in listaSucursales)
                {
                    // New affiliates for this branch get variable 6 and the branch's own target
                    // for variable 6. Achievement follows the same count × 100 / target rule as
                    // the single path; for example, 10 against a target of 8 gives 125.
                    ObjetoInforme inf = new ObjetoInforme();
                    //Nuevos
                    inf = db.getTotalVentasConsolidado(comp.suc_intpkIdentificacion, fecIni, fecFin, cdgimnasio, "UnidadesNuevas",0,nit);
                    inf.variable = 6;
                    inf.sucursal = comp.suc_strNombre;
                    meta = sucursalesBLL.getMetaBySucGym(cdgimnasio, comp.suc_intpkIdentificacion, 6, fecIni.Month, fecIni.Year).ToString();
                    inf.meta = meta;
                    if (Convert.ToDouble(meta) > 0 && Convert.ToDouble(inf.cantidad) > 0)
                    {
                        inf.cumplimiento = ((Convert.ToDouble(inf.cantidad) * 100) / Convert.ToDouble(meta)).ToString();
                    }
                    else
                        inf.cumplimiento = Convert.ToDouble(inf.cantidad) > 0 ? "100" : "0";

                    //Renovados
                    ObjetoInforme inf1 = new ObjetoInforme();
                    inf1 = db.getTotalVentasConsolidado(comp.suc_intpkIdentificacion, fecIni, fecFin, cdgimnasio, "UnidadesRenovadas",0,nit);
                    inf1.variable = 7;
                    inf1.sucursal = comp.suc_strNombre;
                    meta = sucursalesBLL.getMetaBySucGym(cdgimnasio, comp.suc_intpkIdentificacion, 7, fecIni.Month, fecIni.Year).ToString();
                    inf1.meta = meta;
                    if (Convert.ToDouble(meta) > 0 && Convert.ToDouble(inf1.cantidad) > 0)
                    {
                        inf1.cumplimiento = ((Convert.ToDouble(inf1.cantidad) * 100) / Convert.ToDouble(meta)).ToString();
                    }
                    else
                        inf1.cumplimiento = Convert.ToDouble(inf1.cantidad) > 0 ? "100" : "0";

                    //Total afiliados Vigentes
                    ObjetoInforme inf2 = new ObjetoInforme();
                    // For this branch's active affiliates, the count is measured against the
                    // target for variable 8.
                    inf2 = db.getTotalVentasConsolidado(comp.suc_intpkIdentificacion, fecIni, fecFin, cdgimnasio, "TotalAfiliados",0,nit);
                    inf2.variable = 8;
                    inf2.sucursal = comp.suc_strNombre;
                    meta = sucursalesBLL.getMetaBySucGym(cdgimnasio, comp.suc_intpkIdentificacion, 8, fecIni.Month, fecIni.Year).ToString();
                    inf2.meta = meta;
                    if (Convert.ToDouble(meta) > 0 && Convert.ToDouble(inf2.cantidad) > 0)
                    {
                        inf2.cumplimiento = ((Convert.ToDouble(inf2.cantidad) * 100) / Convert.ToDouble(meta)).ToString();
                    }
                    else
                        inf2.cumplimiento = Convert.ToDouble(inf2.cantidad) > 0 ? "100" : "0";

                    //Total Afiliados Mora
                    ObjetoInforme inf3 = new ObjetoInforme();
                    inf3 = db.getTotalVentasConsolidado(comp.suc_intpkIdentificacion, fecIni, fecFin, cdgimnasio, "TotalAfiliadosMora",0,nit);
                    inf3.variable = 9;
                    inf3.sucursal = comp.suc_strNombre;
                    meta = sucursalesBLL.getMetaBySucGym(cdgimnasio, comp.suc_intpkIdentificacion, 9, fecIni.Month, fecIni.Year).ToString();
                    inf3.meta = meta;
                    if (Convert.ToDouble(meta) > 0 && Convert.ToDouble(inf3.cantidad) > 0)
                    {
                        inf3.cumplimiento = ((Convert.ToDouble(inf3.cantidad) * 100) / Convert.ToDouble(meta)).ToString();
                    }
                    else
                        inf3.cumplimiento = Convert.ToDouble(inf3.cantidad) > 0 ? "100,00" : "0,00";

                    //Total Afiliados Vigentes Mensualidades
                    ObjetoInforme inf10 = new ObjetoInforme();
                    // The monthly and non-monthly active splits get their variable numbers 13 and
                    // 14 further down and carry no target.
                    inf10 = db.getTotalVentasConsolidado(comp.suc_intpkIdentificacion, fecIni, fecFin, cdgimnasio, "TotalAfiliadosMensualidades",0,nit);

                    //Total Afiliados Vigentes No Mensualidades
                    ObjetoInforme inf11 = new ObjetoInforme();
                    inf11 = db.getTotalVentasConsolidado(comp.suc_intpkIdentificacion, fecIni, fecFin, cdgimnasio, "TotalAfiliadosNoMensualidades",0,nit);

                    ObjetoInforme AfiliadosBajaMoraMes = new ObjetoInforme();
                    AfiliadosBajaMoraMes = db.getTotalVentasConsolidado(comp.suc_intpkIdentificacion, fecIni, fecFin, cdgimnasio, "AfiliadosBajaMora", 0, nit);

                    ObjetoInforme afiliadosBajaCancela = new ObjetoInforme();
                    afiliadosBajaCancela = db.getTotalVentasConsolidado(comp.suc_intpkIdentificacion, fecIni, fecFin, cdgimnasio, "AfiliadosBajaCancelacion", 0, nit);

                    ObjetoInforme afiliadosConPlanPorIniciarPosteriormente = new ObjetoInforme();
                    afiliadosConPlanPorIniciarPosteriormente = db.getTotalVentasConsolidado(comp.suc_intpkIdentificacion, fecIni, fecFin, cdgimnasio, "AfiliadosConPlanPorIniciarPosteriormente", 0, nit);

                    ObjetoInforme afiliadosVigentesSolCanc = new ObjetoInforme();
                    ObjetoInforme afiliadosMoraSolCanc = new ObjetoInforme();

                    afiliadosMoraSolCanc = db.getTotalVentasConsolidado(comp.suc_intpkIdentificacion, fecIni, fecFin, cdgimnasio, "AfiliadosMoraSolicitudCancelación", 0, nit);
                    afiliadosVigentesSolCanc = db.getTotalVentasConsolidado(comp.suc_intpkIdentificacion, fecIni, fecFin, cdgimnasio, "AfiliadosVigentesSolicitudCancelación", 0, nit);


                    //Total Ingresos
                    #region IngresosMembresias
                    ObjetoInforme ingresosMembresias = new ObjetoInforme();
                    // Income concepts get the formaPago filter here too. The count concepts in
                    // this loop pass 0.
                    ingresosMembresias = db.getTotalVentasConsolidado(comp.suc_intpkIdentificacion, fecIni, fecFin, cdgimnasio, "IngresosMembresias", formaPago, nit);
                    #endregion

                    #region Cuotas Mensuales
                    ObjetoInforme cuotasMensuales = new ObjetoInforme();
                    cuotasMensuales = db.getTotalVentasConsolidado(comp.suc_intpkIdentificacion, fecIni, fecFin, cdgimnasio, "CuotasMensuales", formaPago, nit);
                    #endregion

                    #region Cuotas No Mensuales
                    ObjetoInforme cuotasNoMensuales = new ObjetoInforme();
                    cuotasNoMensuales = db.getTotalVentasConsolidado(comp.suc_intpkIdentificacion, fecIni, fecFin, cdgimnasio, "CuotasNoMensuales", formaPago, nit);
                    #endregion

                    #region Entrenamientos Personalizados
                    ObjetoInforme entrenamientosPersonalizados = new ObjetoInforme();
                    entrenamientosPersonalizados = db.getTotalVentasConsolidado(comp.suc_intpkIdentificacion, fecIni, fecFin, cdgimnasio, "EntrenamientosPersonalizados", formaPago, nit);
                    #endregion

                    #region Otros Cobros Adicionales
                    ObjetoInforme otrosCobrosAdicionales = new ObjetoInforme();
                    otrosCobrosAdicionales = db.getTotalVentasConsolidado(comp.suc_intpkIdentificacion, fecIni, fecFin, cdgimnasio, "OtrosCobrosAdicionales", formaPago, nit);
                    #endregion

                    #region Totales Forma de Pago
                    ObjetoInforme totalPorFormaPago = new ObjetoInforme();
                    totalPorFormaPago = db.getTotalVentasConsolidado(comp.suc_intpkIdentificacion, fecIni, fecFin, cdgimnasio, "TotalPorFormaPago", formaPago, nit);
                    // As in the single path, the payment-method total is forced to "0" right after
                    // the query.
                    totalPorFormaPago.total = "0";
                    #endregion

                    #region unidadesRenovadasContinue
                    ObjetoInforme unidadesRenovadasContinuas = new ObjetoInforme();
                    unidadesRenovadasContinuas = db.getTotalVentasConsolidado(comp.suc_intpkIdentificacion, fecIni, fecFin, cdgimnasio, "UnidadesRenovadasContinuas", 0, nit);
                    #endregion

                    #region unidadesRenovadasReingreso
                    ObjetoInforme unidadesRenovadasReingreso = new ObjetoInforme();
                    unidadesRenovadasReingreso = db.getTotalVentasConsolidado(comp.suc_intpkIdentificacion, fecIni, fecFin, cdgimnasio, "UnidadesRenovadasReingreso", 0, nit);
                    #endregion

                    ObjetoInforme unidadesPlanesNoMensualesVencidos = new ObjetoInforme();
                    unidadesPlanesNoMensualesVencidos = db.getTotalVentasConsolidado(comp.suc_intpkIdentificacion, fecIni, fecFin, cdgimnasio, "UnidadesPlanesNoMensualesVencidos", 0, nit);

                    #region TotalAfiliadosMoraMesAnterior
                    ObjetoInforme TotalAfiliadosMoraMesAnterior = new ObjetoInforme();
                    // In this path the previous-month arrears row gets variable 25 and its target
                    // is looked up under variable 25 for the branch. Its achievement is computed
                    // from its count.
                    TotalAfiliadosMoraMesAnterior = db.getTotalVentasConsolidado(comp.suc_intpkIdentificacion, fecIni, fecFin, cdgimnasio, "TotalAfiliadosMoraMesAnterior", 0, nit);
                    TotalAfiliadosMoraMesAnterior.variable = 25;
                    TotalAfiliadosMoraMesAnterior.sucursal = comp.suc_strNombre;
                    meta = sucursalesBLL.getMetaBySucGym(cdgimnasio, comp.suc_intpkIdentificacion, 25, fecIni.Month, fecIni.Year).ToString();
                    TotalAfiliadosMoraMesAnterior.meta = meta;
                    if (Convert.ToDouble(meta) > 0 && Convert.ToDouble(TotalAfiliadosMoraMesAnterior.cantidad) > 0)
                    {
                        TotalAfiliadosMoraMesAnterior.cumplimiento = ((Convert.ToDouble(TotalAfiliadosMoraMesAnterior.cantidad) * 100) / Convert.ToDouble(meta)).ToString();
                    }
                    else
                        TotalAfiliadosMoraMesAnterior.cumplimiento = Convert.ToDouble(TotalAfiliadosMoraMesAnterior.cantidad) > 0 ? "100,00" : "0,00";
                    #endregion

                    // Same fixed numbers as in the single path, so tooltips and drill-downs
                    // resolve the same way for branch rows.
                    ingresosMembresias.variable = 10;
                    cuotasMensuales.variable = 11;
                    cuotasNoMensuales.variable = 12;
                    inf10.variable = 13;
                    inf11.variable = 14;
                    afiliadosConPlanPorIniciarPosteriormente.variable = 15;
                    AfiliadosBajaMoraMes.variable = 16;
                    afiliadosBajaCancela.variable = 17;
                    afiliadosVigentesSolCanc.variable = 18;
                    afiliadosMoraSolCanc.variable = 19;
                    entrenamientosPersonalizados.variable = 20;
                    otrosCobrosAdicionales.variable = 21;
                    unidadesRenovadasContinuas.variable = 22;
                    unidadesRenovadasReingreso.variable = 23;
                    unidadesPlanesNoMensualesVencidos.variable = 24;

                    // Every row of the block is labelled with the current branch, including the
                    // ones the query may have labelled differently.
                    inf.sucursal = comp.suc_strNombre;
                    inf1.sucursal = comp.suc_strNombre;
                    inf2.sucursal = comp.suc_strNombre;
                    inf3.sucursal = comp.suc_strNombre;
                    TotalAfiliadosMoraMesAnterior.sucursal = comp.suc_strNombre;
                    ingresosMembresias.sucursal = comp.suc_strNombre;
                    cuotasMensuales.sucursal = comp.suc_strNombre;
                    cuotasNoMensuales.sucursal = comp.suc_strNombre;
                    ivaTotal.sucursal = comp.suc_strNombre;
                    inf10.sucursal = comp.suc_strNombre;
                    inf11.sucursal = comp.suc_strNombre;
                    AfiliadosBajaMoraMes.sucursal = comp.suc_strNombre;
                    afiliadosBajaCancela.sucursal = comp.suc_strNombre;
                    afiliadosConPlanPorIniciarPosteriormente.sucursal = comp.suc_strNombre;
                    afiliadosVigentesSolCanc.sucursal = comp.suc_strNombre;
                    afiliadosMoraSolCanc.sucursal = comp.suc_strNombre;
                    unidadesRenovadasContinuas.sucursal = comp.suc_strNombre;
                    unidadesRenovadasReingreso.sucursal = comp.suc_strNombre;
                    unidadesPlanesNoMensualesVencidos.sucursal = comp.suc_strNombre;

                    // Per-branch income targets for variables 10 to 12. The other rows get an
                    // empty target and are never parsed as numbers.
                    ingresosMembresias.meta = sucursalesBLL.getMetaBySucGym(cdgimnasio, comp.suc_intpkIdentificacion, 10, fecIni.Month, fecIni.Year).ToString();
                    cuotasMensuales.meta = sucursalesBLL.getMetaBySucGym(cdgimnasio, comp.suc_intpkIdentificacion, 11, fecIni.Month, fecIni.Year).ToString();
                    cuotasNoMensuales.meta = sucursalesBLL.getMetaBySucGym(cdgimnasio, comp.suc_intpkIdentificacion, 12, fecIni.Month, fecIni.Year).ToString();
                    inf10.meta = "";
                    inf11.meta = "";
                    AfiliadosBajaMoraMes.meta = "";
                    afiliadosBajaCancela.meta = "";
                    afiliadosConPlanPorIniciarPosteriormente.meta = "";
                    entrenamientosPersonalizados.meta = "";
                    otrosCobrosAdicionales.meta = "";
                    totalPorFormaPago.meta = "";
                    afiliadosVigentesSolCanc.meta = "";
                    afiliadosMoraSolCanc.meta = "";
                    unidadesRenovadasContinuas.meta = String.Empty;
                    unidadesRenovadasReingreso.meta = String.Empty;
                    unidadesPlanesNoMensualesVencidos.meta = String.Empty;

                    inf11.cumplimiento = "";
                    inf10.cumplimiento = "";
                    AfiliadosBajaMoraMes.cumplimiento = "";
                    afiliadosBajaCancela.cumplimiento = "";
                    afiliadosConPlanPorIniciarPosteriormente.cumplimiento = "";
                    entrenamientosPersonalizados.cumplimiento = "";
                    otrosCobrosAdicionales.cumplimiento = "";
                    totalPorFormaPago.cumplimiento = "";
                    afiliadosVigentesSolCanc.cumplimiento = "";
                    afiliadosMoraSolCanc.cumplimiento = "";
                    unidadesRenovadasContinuas.cumplimiento = String.Empty;
                    unidadesRenovadasReingreso.cumplimiento = String.Empty;
                    unidadesPlanesNoMensualesVencidos.cumplimiento = String.Empty;

                    // Same flags as the single path: money rows are non-count, and only the
                    // payment-method total is marked isFormaPago.
                    ingresosMembresias.isCantidad = false;
                    cuotasMensuales.isCantidad = false;
                    cuotasNoMensuales.isCantidad = false;
                    entrenamientosPersonalizados.isCantidad = false;
                    otrosCobrosAdicionales.isCantidad = false;
                    totalPorFormaPago.isCantidad = false;

                    ingresosMembresias.isFormaPago = false;
                    cuotasMensuales.isFormaPago = false;
                    cuotasNoMensuales.isFormaPago = false;
                    entrenamientosPersonalizados.isFormaPago = false;
                    otrosCobrosAdicionales.isFormaPago = false;
                    totalPorFormaPago.isFormaPago = true;

                    // Per-branch income achievement against the branch's own target, using the
                    // total-based rule with the 100/0 fallback.
                    if (Convert.ToDouble(ingresosMembresias.meta) > 0 && Convert.ToDouble(ingresosMembresias.total) > 0)
                    {
                        ingresosMembresias.cumplimiento = ((Convert.ToDouble(ingresosMembresias.total) * 100) / Convert.ToDouble(ingresosMembresias.meta)).ToString();
                    }
                    else
                        ingresosMembresias.cumplimiento = Convert.ToDouble(ingresosMembresias.total) > 0 ? "100" : "0";

                    if (Convert.ToDouble(cuotasMensuales.meta) > 0 && Convert.ToDouble(cuotasMensuales.total) > 0)
                    {
                        cuotasMensuales.cumplimiento = ((Convert.ToDouble(cuotasMensuales.total) * 100) / Convert.ToDouble(cuotasMensuales.meta)).ToString();
                    }
                    else
                        cuotasMensuales.cumplimiento = Convert.ToDouble(cuotasMensuales.total) > 0 ? "100" : "0";

                    if (Convert.ToDouble(cuotasNoMensuales.meta) > 0 && Convert.ToDouble(cuotasNoMensuales.total) > 0)
                    {
                        cuotasNoMensuales.cumplimiento = ((Convert.ToDouble(cuotasNoMensuales.total) * 100) / Convert.ToDouble(cuotasNoMensuales.meta)).ToString();
                    }
                    else
                        cuotasNoMensuales.cumplimiento = Convert.ToDouble(cuotasNoMensuales.total) > 0 ? "100" : "0";



                    // This branch's five income totals are summed before formatting, for the same
                    // parsing reason as in the single path.
                    acumulado = Convert.ToDouble(ingresosMembresias.total.ToString()) + Convert.ToDouble(cuotasMensuales.total.ToString())
        + Convert.ToDouble(cuotasNoMensuales.total.ToString()) + Convert.ToDouble(entrenamientosPersonalizados.total.ToString()) + Convert.ToDouble(otrosCobrosAdicionales.total.ToString());
                    cumpliAcum = Convert.ToDouble(ingresosMembresias.cumplimiento.ToString()) + Convert.ToDouble(cuotasMensuales.cumplimiento.ToString()) + Convert.ToDouble(cuotasNoMensuales.cumplimiento.ToString());
                    // Only the three income targets make up this branch's summed target; the
                    // training and other-charges totals count in income but have no target.
                    metaAcum = Convert.ToDouble(ingresosMembresias.meta.ToString()) + Convert.ToDouble(cuotasMensuales.meta.ToString()) + Convert.ToDouble(cuotasNoMensuales.meta.ToString());

                    // A fresh summed-income row for each branch, with variable 0 and the branch
                    // name set here.
                    ivaTotal = new ObjetoInforme();
                    ivaTotal.cantidad = 0;
                    ivaTotal.variable = 0;
                    ivaTotal.total = acumulado.ToString();
                    ivaTotal.sucursal = comp.suc_strNombre;
                    ivaTotal.meta = metaAcum.ToString();
                    // As in the single-branch path, the total row's achievement here is a real
                    // ratio of summed income to summed target. For example, 5,000,000 against
                    // 4,000,000 gives 125. It uses the same 100/0 fallback when there is no
                    // target.
                    if (Convert.ToDouble(metaAcum) > 0 && Convert.ToDouble(acumulado) > 0)
                    {
                        ivaTotal.cumplimiento = ((Convert.ToDouble(acumulado) * 100) / Convert.ToDouble(metaAcum)).ToString();
                    }
                    else
                        ivaTotal.cumplimiento = Convert.ToDouble(acumulado) > 0 ? "100" : "0";


                    // Display formatting for the branch block, with the same formats and the same
                    // rule to convert each value only once as in the single path.
                    inf.total = Convert.ToDouble(inf.total.ToString()).ToString("C");
                    inf.meta = Convert.ToDouble(inf.meta.ToString()).ToString("F2");
                    inf.cumplimiento = Convert.ToDouble(inf.cumplimiento.ToString()).ToString("F2");

                    inf1.total = Convert.ToDouble(inf1.total.ToString()).ToString("C");
                    inf1.meta = Convert.ToDouble(inf1.meta.ToString()).ToString("F2");
                    inf1.cumplimiento = Convert.ToDouble(inf1.cumplimiento.ToString()).ToString("F2");

                    inf2.total = Convert.ToDouble(inf2.total.ToString()).ToString("C");
                    inf2.meta = Convert.ToDouble(inf2.meta.ToString()).ToString("F2");
                    inf2.cumplimiento = Convert.ToDouble(inf2.cumplimiento.ToString()).ToString("F2");

                    inf3.total = Convert.ToDouble(inf3.total.ToString()).ToString("C");
                    inf3.meta = Convert.ToDouble(inf3.meta.ToString()).ToString("F2");
                    inf3.cumplimiento = Convert.ToDouble(inf3.cumplimiento.ToString()).ToString("F2");

                    TotalAfiliadosMoraMesAnterior.total = Convert.ToDouble(TotalAfiliadosMoraMesAnterior.total.ToString()).ToString("C");
                    TotalAfiliadosMoraMesAnterior.meta = Convert.ToDouble(TotalAfiliadosMoraMesAnterior.meta.ToString()).ToString("F2");
                    TotalAfiliadosMoraMesAnterior.cumplimiento = Convert.ToDouble(TotalAfiliadosMoraMesAnterior.cumplimiento.ToString()).ToString("F2");

                    ingresosMembresias.total = Convert.ToDouble(ingresosMembresias.total.ToString()).ToString("C");
                    ingresosMembresias.meta = Convert.ToDouble(ingresosMembresias.meta.ToString()).ToString("C");
                    ingresosMembresias.cumplimiento = Convert.ToDouble(ingresosMembresias.cumplimiento.ToString()).ToString("F2");

                    cuotasMensuales.total = Convert.ToDouble(cuotasMensuales.total.ToString()).ToString("C");
                    cuotasMensuales.meta = Convert.ToDouble(cuotasMensuales.meta.ToString()).ToString("C");
                    cuotasMensuales.cumplimiento = Convert.ToDouble(cuotasMensuales.cumplimiento.ToString()).ToString("F2");

                    cuotasNoMensuales.total = Convert.ToDouble(cuotasNoMensuales.total.ToString()).ToString("C");
                    cuotasNoMensuales.meta = Convert.ToDouble(cuotasNoMensuales.meta.ToString()).ToString("C");
                    cuotasNoMensuales.cumplimiento = Convert.ToDouble(cuotasNoMensuales.cumplimiento.ToString()).ToString("F2");

                    ivaTotal.total = Convert.ToDouble(ivaTotal.total.ToString()).ToString("C");
                    ivaTotal.meta = Convert.ToDouble(ivaTotal.meta.ToString()).ToString("C");
                    ivaTotal.cumplimiento = Convert.ToDouble(ivaTotal.cumplimiento.ToString()).ToString("F2");

                    inf10.total = Convert.ToDouble(inf10.total.ToString()).ToString("C");
                    inf11.total = Convert.ToDouble(inf11.total.ToString()).ToString("C");
                    AfiliadosBajaMoraMes.total = Convert.ToDouble(AfiliadosBajaMoraMes.total.ToString()).ToString("C");
                    afiliadosBajaCancela.total = Convert.ToDouble(afiliadosBajaCancela.total.ToString()).ToString("C");
                    afiliadosConPlanPorIniciarPosteriormente.total = Convert.ToDouble(afiliadosConPlanPorIniciarPosteriormente.total.ToString()).ToString("C");
                    entrenamientosPersonalizados.total = Convert.ToDouble(entrenamientosPersonalizados.total.ToString()).ToString("C");
                    otrosCobrosAdicionales.total = Convert.ToDouble(otrosCobrosAdicionales.total.ToString()).ToString("C");
                    totalPorFormaPago.total = Convert.ToDouble(totalPorFormaPago.total.ToString()).ToString("C");
                    unidadesRenovadasContinuas.total = Convert.ToDouble(unidadesRenovadasContinuas.total.ToString()).ToString("C");
                    unidadesRenovadasReingreso.total = Convert.ToDouble(unidadesRenovadasReingreso.total.ToString()).ToString("C");

                    // The count rows of the branch block are blanked the same way as in the single
                    // path.
                    unidadesPlanesNoMensualesVencidos.total = "";
                    AfiliadosBajaMoraMes.total = "";
                    AfiliadosBajaMoraMes.meta = "";
                    AfiliadosBajaMoraMes.cumplimiento = "";
                    afiliadosBajaCancela.total = "";
                    afiliadosBajaCancela.meta = "";
                    afiliadosBajaCancela.cumplimiento = "";
                    afiliadosConPlanPorIniciarPosteriormente.total = "";
                    afiliadosConPlanPorIniciarPosteriormente.meta = "";
                    afiliadosConPlanPorIniciarPosteriormente.cumplimiento = "";
                    inf2.total = "";
                    inf10.total = "";
                    inf11.total = "";
                    afiliadosVigentesSolCanc.total = "";
                    afiliadosMoraSolCanc.total = "";
                    // Per-branch row order: the renewal splits follow the renewed row directly,
                    // and the summed-income row closes each branch's block of 22.
                    lstObj.Add(inf);
                    lstObj.Add(inf1);
                    lstObj.Add(unidadesRenovadasContinuas);
                    lstObj.Add(unidadesRenovadasReingreso);
                    lstObj.Add(inf2);
                    lstObj.Add(inf10);
                    lstObj.Add(inf11);
                    lstObj.Add(inf3);
                    lstObj.Add(afiliadosConPlanPorIniciarPosteriormente);
                    lstObj.Add(AfiliadosBajaMoraMes);
                    lstObj.Add(afiliadosBajaCancela);
                    lstObj.Add(afiliadosVigentesSolCanc);
                    lstObj.Add(afiliadosMoraSolCanc);
                    lstObj.Add(unidadesPlanesNoMensualesVencidos);
                    lstObj.Add(TotalAfiliadosMoraMesAnterior);
                    lstObj.Add(ingresosMembresias);
                    lstObj.Add(cuotasMensuales);
                    lstObj.Add(cuotasNoMensuales);
                    lstObj.Add(entrenamientosPersonalizados);
                    lstObj.Add(otrosCobrosAdicionales);
                    lstObj.Add(totalPorFormaPago);
                    lstObj.Add(ivaTotal);
                }


            }

            // Holds one block for a single scope, or one block per branch in sequence.
            return lstObj;

        }

        /// <summary>
        /// Returns the clients behind one report concept. The switch maps idVariable to a query key
        /// for GetDatosInformeVentasConsolidado and uses its first table. Ids 9 and 25 produce a
        /// full debt breakdown per client, with fees, plan and contact data. Every other id
        /// produces contact data, plus tipoPago for some ids.
        /// </summary>
        private static List<infCliente> listaClientesByVariable(int idVariable, int idSucursal, DateTime fechaDesde, DateTime fechaHasta, int cdgimnasio, int planId, string nit)
        {

            // Set to true only when case 8 or case 17 runs with a plan filter. The second loop
            // uses it to decide whether to read the tipoPago column of the chosen result set.
            bool existeCalculoCobroAdmin = false;

            DataTable dt = new DataTable();
            InformeBll informeBLL = new InformeBll();
            // Any id without a case, such as 10 or 20, leaves dt as the empty table created above,
            // so the method returns an empty list. Every case takes Tables[0] of the returned
            // DataSet.
            switch (idVariable)
            {
                case 6://afiliados nuevos
                    dt = informeBLL.GetDatosInformeVentasConsolidado(cdgimnasio, idSucursal, fechaDesde, fechaHasta, "AffiliatesNew", 0, planId, nit, false).Tables[0];
                    break;
                case 7://afiliados renovados
                    dt = informeBLL.GetDatosInformeVentasConsolidado(cdgimnasio, idSucursal, fechaDesde, fechaHasta, "AffiliatesRenewed", 0, planId, nit, false).Tables[0];
                    break;
                case 8://total afiliados vigentes
                    // Without a plan, the general active-client query runs. With a plan, a
                    // different query key runs and receives planId, and the rows then include
                    // tipoPago.
                    if (planId == 0)
                    {
                        dt = informeBLL.GetDatosInformeVentasConsolidado(cdgimnasio, idSucursal, fechaDesde, fechaHasta, "ClientesAfiliadosVigentes", 0, 0, nit, false).Tables[0];
                        existeCalculoCobroAdmin = false;
                    }
                    else {
                        dt = informeBLL.GetDatosInformeVentasConsolidado(cdgimnasio, idSucursal, fechaDesde, fechaHasta, "AffiliateClients", 0, planId, nit, false).Tables[0];
                        existeCalculoCobroAdmin = true;
                    }

                    break;
                case 9://total afiliados mora
                    dt = informeBLL.GetDatosInformeVentasConsolidado(cdgimnasio, idSucursal, fechaDesde, fechaHasta, "ClientesAfiliadosMora", 0, planId, nit, false).Tables[0];
                    break;
                case 13://clientes vigentes mensualidades
                    // Cases 13, 14, 16, 18 and 19 always pass 0 for the plan, so planId has no
                    // effect on them.
                    dt = informeBLL.GetDatosInformeVentasConsolidado(cdgimnasio, idSucursal, fechaDesde, fechaHasta, "ClientesTotalAfiliadosMensualidades", 0, 0, nit, false).Tables[0];
                    break;
                case 14://clientes vigentes no mensualidades
                    dt = informeBLL.GetDatosInformeVentasConsolidado(cdgimnasio, idSucursal, fechaDesde, fechaHasta, "ClientesTotalAfiliadosNoMensualidades", 0, 0, nit, false).Tables[0];
                    break;
                case 16://clientes baja mes por mora
                    dt = informeBLL.GetDatosInformeVentasConsolidado(cdgimnasio, idSucursal, fechaDesde, fechaHasta, "ClientesAfiliadosBajaMora", 0, 0, nit, false).Tables[0];
                    break;
                case 17://clientes baja mes cancelacion
                    // Case 17 switches queries the same way as case 8: a plan-specific query, with
                    // tipoPago, runs when planId is nonzero.
                    if (planId == 0)
                    {
                        dt = informeBLL.GetDatosInformeVentasConsolidado(cdgimnasio, idSucursal, fechaDesde, fechaHasta, "ClientesAfiliadosBajaCancelacion", 0, 0, nit, false).Tables[0];
                        existeCalculoCobroAdmin = false;
                    }
                    else {
                        dt = informeBLL.GetDatosInformeVentasConsolidado(cdgimnasio, idSucursal, fechaDesde, fechaHasta, "AffiliatesTerminatedByCancellation", 0, planId, nit, false).Tables[0];
                        existeCalculoCobroAdmin = true;
                    }

                    break;
                case 18://clientes con solicitud de cancelación vigentes
                    dt = informeBLL.GetDatosInformeVentasConsolidado(cdgimnasio, idSucursal, fechaDesde, fechaHasta, "ClientesAfiliadosVigentesSolicitudCancelación", 0, 0, nit, false).Tables[0];
                    break;
                case 19://clientes con solicitud de cancelación en mora
                    dt = informeBLL.GetDatosInformeVentasConsolidado(cdgimnasio, idSucursal, fechaDesde, fechaHasta, "ClientesAfiliadosMoraSolicitudCancelación", 0, 0, nit, false).Tables[0];
                    break;
                case 22:
                    dt = informeBLL.GetDatosInformeVentasConsolidado(cdgimnasio, idSucursal, fechaDesde, fechaHasta, "AffiliatesRenewedContinue", 0, planId, nit, false).Tables[0];
                    break;
                case 23:
                    dt = informeBLL.GetDatosInformeVentasConsolidado(cdgimnasio, idSucursal, fechaDesde, fechaHasta, "AffiliatesRenewedReentry", 0, planId, nit, false).Tables[0];
                    break;
                case 24:
                    dt = informeBLL.GetDatosInformeVentasConsolidado(cdgimnasio, idSucursal, fechaDesde, fechaHasta, "UnidadesPlanesNoMensualesVencidosPlanXAfiliado", 0, planId, nit, false).Tables[0];
                    break;
                case 25:
                    dt = informeBLL.GetDatosInformeVentasConsolidado(cdgimnasio, idSucursal, fechaDesde, fechaHasta, "ClientesAfiliadosMoraMesAnterior", 0, planId, nit, false).Tables[0];
                    break;
            }


            List<infCliente> listaRet = new List<infCliente>();
            // Only the arrears lists (current month 9 and previous month 25) read the fee columns
            // and compute a total per client.
            if (idVariable == 9 || idVariable == 25)// solo si se seleccionó afiliados mora
            {
                foreach (DataRow dr in dt.Rows)
                {
                    infCliente cliente = new infCliente();
                    cliente.address = dr["cli_direccio"].ToString();
                    cliente.sucursal = dr["sucursal"].ToString();
                    cliente.celular = dr["celular"].ToString();
                    cliente.identificacion = dr["identificacion"].ToString();
                    cliente.nombre = dr["nombre"].ToString();
                    cliente.endDate = dr["fechaVcto"].ToString();
                    cliente.fine = Convert.ToDouble((dr["multa"]).ToString());
                    cliente.correo = dr["correo"].ToString();
                    cliente.telefono = dr["telefono"].ToString();
                    cliente.planFee = Convert.ToDouble((dr["valorPlan"]).ToString());
                    cliente.registrationFee = Convert.ToDouble((dr["saldoIns"]).ToString());
                    cliente.planId = Convert.ToInt32((dr["codPlan"]).ToString());
                    cliente.planName = dr["planName"].ToString();
                    cliente.paymentType = dr["tipoPago"].ToString();

                    AdministrationHelpers administrationHelpers = new AdministrationHelpers();

                    // With a plan and an identification, the administration fee comes from the
                    // configured charge. GetAdministrationCashing returns the charge id for that
                    // plan, client and gym, and GetAddCashingById loads it. A missing charge, or a
                    // null or empty valor_cobro, counts as 0. Without a plan or identification,
                    // the row's saldoAdmin column is used instead.
                    if (cliente.planId > 0 && cliente.identificacion != "")
                    {
                        CobrosAdicionalesBll cobrosAdic = new CobrosAdicionalesBll();
                        gim_cobros_adicionales adminCobro = new gim_cobros_adicionales();
                        AdministrationHelpers administrationHelper = new AdministrationHelpers();
                        int adminId = administrationHelper.GetAdministrationCashing(cliente.planId, cliente.identificacion, cdgimnasio);
                        adminCobro = cobrosAdic.GetAddCashingById(cdgimnasio, adminId);

                        if (adminCobro != null)
                        {
                            cliente.adminFee = adminCobro.valor_cobro == null ? 0 : (adminCobro.valor_cobro.ToString() == "" ? 0 : Convert.ToDouble(adminCobro.valor_cobro));

                        }
                        else {
                            cliente.adminFee = 0;
                        }
                    }
                    else {

                        cliente.adminFee = Convert.ToDouble(dr["saldoAdmin"].ToString());
                    }

                    // Example: multa 5,000 + valorPlan 80,000 + saldoIns 20,000 + administration
                    // 15,000 gives a total of 120,000.
                    cliente.total = cliente.fine + cliente.planFee + cliente.registrationFee + cliente.adminFee;
                    listaRet.Add(cliente);
                }
                return listaRet;
            }
            else
            {
                // The non-arrears lists read only contact columns, so the fee fields of infCliente
                // keep their default 0 and the text fields stay null.
                foreach (DataRow dr in dt.Rows)
                {
                    infCliente cliente = new infCliente();
                    cliente.identificacion = dr["identificacion"].ToString();
                    cliente.nombre = dr["nombre"].ToString();
                    cliente.telefono = dr["telefono"].ToString();
                    cliente.celular = dr["celular"].ToString();
                    cliente.correo = dr["correo"].ToString();
                    cliente.sucursal = dr["sucursal"].ToString();

                    // tipoPago is read only for the result sets listed here. DataRow throws
                    // ArgumentException for a column its table does not have, so adding an id to
                    // this condition requires its query to return that column.
                    if (idVariable == 6 || idVariable == 7 || (idVariable == 8 && existeCalculoCobroAdmin)
                        || (idVariable == 17 && existeCalculoCobroAdmin) || idVariable == 22 || idVariable == 23)
                    {
                        cliente.paymentType = dr["tipoPago"].ToString();
                    }
                    listaRet.Add(cliente);
                }
                return listaRet;
            }
        }

        /// <summary>
        /// Page method called from client script. It takes the gym from the employee in session
        /// rather than from the request and throws SesionMuerta when the session is gone, which
        /// reaches the caller as a failed call.
        /// </summary>
        [WebMethod]
        public static List<Ciudad> cargarCiudades()
        {
            global::NorriVo.Core.Session.ObjSession _sesion = new global::NorriVo.Core.Session.ObjSession();
            _sesion = (global::NorriVo.Core.Session.ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (_sesion == null) throw new Exception("SesionMuerta");

            return listaCiudades(_sesion.cdgimnasio);
        }

        /// <summary>
        /// Returns the concept list for the grid. The session is checked here and again inside
        /// listaConceptos.
        /// </summary>
        [WebMethod]
        public static List<MaestroVariablePresupuesto> getConceptos()
        {
            global::NorriVo.Core.Session.ObjSession _sesion = new global::NorriVo.Core.Session.ObjSession();
            _sesion = (global::NorriVo.Core.Session.ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (_sesion == null) throw new Exception("SesionMuerta");

            return listaConceptos();
        }

        /// <summary>
        /// Report values with the caller's payment-method filter, which applies only to the income
        /// rows and the payment-method total. The gym code comes from the session.
        /// </summary>
        [WebMethod]
        public static List<ObjetoInforme> cargarInformeCantidades(int idSucursal, DateTime fechaDesde, DateTime fechaHasta, bool consolidado, int formaPago, string nit)
        {
            global::NorriVo.Core.Session.ObjSession _sesion = new global::NorriVo.Core.Session.ObjSession();
            _sesion = (global::NorriVo.Core.Session.ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (_sesion == null)
            {
                throw new Exception("SesionMuerta");
            }
            return listaInformeCantidades(idSucursal, fechaDesde, fechaHasta, consolidado, _sesion.cdgimnasio, formaPago, nit);
        }

        /// <summary>
        /// Runs the same computation as cargarInformeCantidades with formaPago fixed at 0, so the
        /// money rows are unfiltered. It still returns the full row set, count rows included.
        /// </summary>
        [WebMethod]
        public static List<ObjetoInforme> cargarInformeIngresos(int idSucursal, DateTime fechaDesde, DateTime fechaHasta, bool consolidado, string nit)
        {
            global::NorriVo.Core.Session.ObjSession _sesion = new global::NorriVo.Core.Session.ObjSession();
            _sesion = (global::NorriVo.Core.Session.ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (_sesion == null)
            {
                throw new Exception("SesionMuerta");
            }
            int formaPago = 0;
            return listaInformeCantidades(idSucursal, fechaDesde, fechaHasta, consolidado, _sesion.cdgimnasio, formaPago, nit);

        }

        /// <summary>
        /// Drill-down entry point that passes the concept id, branch, range, plan and nit through,
        /// with the gym taken from the session.
        /// </summary>
        [WebMethod]
        public static List<infCliente> cargarClientes(int idVariable, int idSucursal, DateTime fechaDesde, DateTime fechaHasta, int planId, string nit)
        {
            global::NorriVo.Core.Session.ObjSession _sesion = new global::NorriVo.Core.Session.ObjSession();
            _sesion = (global::NorriVo.Core.Session.ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (_sesion == null)
            {
                throw new Exception("SesionMuerta");
            }

            return listaClientesByVariable(idVariable, idSucursal, fechaDesde, fechaHasta, _sesion.cdgimnasio,planId,nit);
        }
        /// <summary>
        /// Payment methods of the session's gym. An empty or null result returns null rather than
        /// an empty list.
        /// </summary>
        [WebMethod]
        public static List<gim_formas_pago> CargarFormasPago()
        {
            List<gim_formas_pago> lstFormasPago = new List<gim_formas_pago>();
            FormasPagoBll formasPagoBll = new FormasPagoBll();
            global::NorriVo.Core.Session.ObjSession _sesion = new global::NorriVo.Core.Session.ObjSession();
            _sesion = (global::NorriVo.Core.Session.ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (_sesion == null)
            {
                throw new Exception("SesionMuerta");
            }
            lstFormasPago = formasPagoBll.listadoFormasPago(_sesion.cdgimnasio);
            if (lstFormasPago != null && lstFormasPago.Count > 0)
            {
                return lstFormasPago;
            }
            return null;
        }

        /// <summary>
        /// Per-plan breakdown behind a concept. The switch picks a by-plan query for ids 6, 7, 8,
        /// 9, 17, 22, 23, 24 and 25. Any other id leaves the table empty, and the method returns
        /// null, as it also does when the query finds no rows.
        /// </summary>
        [WebMethod]
        public static List<global::NorriVo.Core.Entidades.ePlanConsolidado> GetPlanDetail(int varId, int branchId, DateTime dateFrom, DateTime dateTo,string nit)
        {
            global::NorriVo.Core.Session.ObjSession _sesion = new global::NorriVo.Core.Session.ObjSession();
            _sesion = (global::NorriVo.Core.Session.ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            DataTable dtInforme = new DataTable();
            InformeBll informeBll = new InformeBll();
            List<global::NorriVo.Core.Entidades.ePlanConsolidado> plnConsolidadoList = new List<global::NorriVo.Core.Entidades.ePlanConsolidado>();
            if (_sesion == null)
            {
                throw new Exception("SesionMuerta");
            }
            switch (varId)
            {
                case 6:
                    dtInforme = informeBll.GetDatosInformeVentasConsolidado(_sesion.cdgimnasio, branchId, dateFrom, dateTo, "NewUnitiesByPlan", 0, 0, nit, false).Tables[0];
                    break;
                case 7:
                    dtInforme = informeBll.GetDatosInformeVentasConsolidado(_sesion.cdgimnasio, branchId, dateFrom, dateTo, "RenewedUnitiesByPlan", 0, 0, nit, false).Tables[0];
                    break;
                case 8:
                    dtInforme = informeBll.GetDatosInformeVentasConsolidado(_sesion.cdgimnasio, branchId, dateFrom, dateTo, "TotalAffiliatesByPlan", 0, 0, nit, false).Tables[0];
                    break;
                case 9:
                    dtInforme = informeBll.GetDatosInformeVentasConsolidado(_sesion.cdgimnasio, branchId, dateFrom, dateTo, "ClientesAfiliadosMorabyPlan", 0, 0, nit, false).Tables[0];
                    break;
                case 17:
                    dtInforme = informeBll.GetDatosInformeVentasConsolidado(_sesion.cdgimnasio, branchId, dateFrom, dateTo, "AffiliatesTerminatedByCancellationByPlan", 0, 0, nit, false).Tables[0];
                    break;
                case 22:
                    dtInforme = informeBll.GetDatosInformeVentasConsolidado(_sesion.cdgimnasio, branchId, dateFrom, dateTo, "RenewedUnitiesContinueByPlan", 0, 0, nit, false).Tables[0];
                    break;
                case 23:
                    dtInforme = informeBll.GetDatosInformeVentasConsolidado(_sesion.cdgimnasio, branchId, dateFrom, dateTo, "RenewedUnitiesReentryByPlan", 0, 0, nit, false).Tables[0];
                    break;
                case 24:
                    dtInforme = informeBll.GetDatosInformeVentasConsolidado(_sesion.cdgimnasio, branchId, dateFrom, dateTo, "UnidadesPlanesNoMensualesVencidosPlan", 0, 0, nit, false).Tables[0];
                    break;
                    case 25:
                    dtInforme = informeBll.GetDatosInformeVentasConsolidado(_sesion.cdgimnasio, branchId, dateFrom, dateTo, "ClientesAfiliadosMorabyPlanMesAnterior", 0, 0, nit, false).Tables[0];
                    break;
            }
            if (dtInforme != null && dtInforme.Rows.Count > 0)
            {
                #region Armar Lista
                // Maps each row to a per-plan item. DataRow returns DBNull, not null, for a
                // database null, and DBNull.ToString() is an empty string, so the empty-string
                // test is what turns nulls into 0.
                foreach (DataRow dr in dtInforme.Rows)
                {
                    global::NorriVo.Core.Entidades.ePlanConsolidado plnConsolidadoItem = new global::NorriVo.Core.Entidades.ePlanConsolidado();
                    plnConsolidadoItem.planId = dr["planId"] == null ? 0 : (dr["planId"].ToString() == "" ? 0 : Convert.ToInt32(dr["planId"].ToString()));
                    plnConsolidadoItem.planName = dr["planName"] == null ? "" : dr["planName"].ToString();
                    plnConsolidadoItem.quantity = dr["quantity"] == null ? 0 : (dr["quantity"].ToString() == "" ? 0 : Convert.ToInt32(dr["quantity"].ToString()));
                    // A null or empty permanence value is shown as "NO".
                    plnConsolidadoItem.permanence = dr["Permanencia"] == null ? "NO" : (dr["Permanencia"].ToString() == "" ? "NO" : dr["Permanencia"].ToString());
                    // Continuous renewals (id 22) split automatic debit into continuing and new
                    // columns. For every other id, quantityDA comes from the single
                    // DebitoAutomatico column and quantityDAN is 0.
                    if (varId == 22)
                    {
                        plnConsolidadoItem.quantityDA = dr["DebitoAutomaticoContinuo"] == null ? 0 : (dr["DebitoAutomaticoContinuo"].ToString() == "" ? 0 : Convert.ToInt32(dr["DebitoAutomaticoContinuo"].ToString()));
                        plnConsolidadoItem.quantityDAN = dr["DebitoAutomaticoNuevo"] == null ? 0 : (dr["DebitoAutomaticoNuevo"].ToString() == "" ? 0 : Convert.ToInt32(dr["DebitoAutomaticoNuevo"].ToString()));
                    }
                    else 
                    {
                        plnConsolidadoItem.quantityDA = dr["DebitoAutomatico"] == null ? 0 : (dr["DebitoAutomatico"].ToString() == "" ? 0 : Convert.ToInt32(dr["DebitoAutomatico"].ToString()));
                        plnConsolidadoItem.quantityDAN = 0;
                    }
                    // Single-payment and courtesy counts are read for every id, with the same rule
                    // mapping nulls and empty values to 0.
                    plnConsolidadoItem.quantityPU = dr["PagoUnico"] == null ? 0 : (dr["PagoUnico"].ToString() == "" ? 0 : Convert.ToInt32(dr["PagoUnico"].ToString()));
                    plnConsolidadoItem.quantityCO = dr["Cortesia"] == null ? 0 : (dr["Cortesia"].ToString() == "" ? 0 : Convert.ToInt32(dr["Cortesia"].ToString()));
                    plnConsolidadoList.Add(plnConsolidadoItem);
                }
                if (plnConsolidadoList.Count > 0)
                {
                    return plnConsolidadoList;
                }
                return null;
                #endregion
            }
            return null;
        }

        /// <summary>
        /// Branches of the session's gym for the given nit, sorted for a drop-down. The
        /// expired-session message here is DeadSession rather than SesionMuerta.
        /// </summary>
        [WebMethod]
        public static List<DropDownInfoEntityString> CargarSucursales(string nit)
        {
            global::NorriVo.Core.Session.ObjSession _sesion = new global::NorriVo.Core.Session.ObjSession();

            _sesion = (global::NorriVo.Core.Session.ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (_sesion == null) throw new Exception("DeadSession");

            var lstSucursales = new List<DropDownInfoEntityString>();
            var objSucursal = new SucursalesBll();
            
            lstSucursales = objSucursal.GetDropDownListInfoNit(_sesion.cdgimnasio, nit);

            // OrderBy with the default string comparer sorts alphabetically by Description under
            // the current culture, so accented names sort next to their unaccented forms.
            List<DropDownInfoEntityString> lstSucursalesOrdenada = lstSucursales.OrderBy(o => o.Description).ToList();

            return lstSucursalesOrdenada;
        }

    }

}
