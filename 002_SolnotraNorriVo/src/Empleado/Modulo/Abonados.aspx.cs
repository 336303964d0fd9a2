/*
 * Serves the employee subscriber screen's AJAX calls. Each web method reads the employee session
 * object from Session["Empleado"], throws "DeadSession" when it is missing, and passes the
 * session's gym code (plus branch or user identification where needed) into business-layer
 * classes. Results come back either as JSON strings built from DataTables or as typed lists. A
 * subscriber's detail is stamped with the gym's identity and a freeze status, and its invoice
 * lines are merged from two detail queries. Private helpers build client, plan and product lists,
 * pricing each with the tax settings object returned by dian().
 */
using System;
using System.Data;
using System.Linq;
using System.Web.UI.WebControls;
using System.Collections.Generic;
using NorriVo.Core.Session;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using Solnotra.NorriVo.AppCode;
using System.Net.Mail;
using System.Web.UI.HtmlControls;
using System.Web.Services;
using System.Web;
using System.Web.Script.Serialization;
using Newtonsoft.Json;
using NorriVo.Core.Entidades;
using NorriVo.Core.Helpers;
using Microsoft.Reporting.WebForms;

namespace Solnotra.NorriVo.Empleado.Modulo
{
    public partial class Empleado_Modulo_Abonados : System.Web.UI.Page
    {
        /// <summary>
        /// Returns as JSON the rows PlanesUsuarioBll.obtenerValoresBolsaDinero finds for one
        /// invoice, identified by the session's gym code, the invoice number and the resolution
        /// number.
        /// </summary>
        [WebMethod]
        public static string valoresBolsaDinero(int intNumeroFactura, int intNumeroResolucion)
        {
            ObjSession os = new ObjSession();
            os = (ObjSession)HttpContext.Current.Session["Empleado"];
            // Every web method here repeats this check: a missing "Empleado" entry aborts the call
            // with the fixed message "DeadSession" before any data access happens.
            if (os == null)
                throw new Exception("DeadSession");
            DataTable dt = new DataTable();
            PlanesUsuarioBll planesUsuario = new PlanesUsuarioBll(os.cdgimnasio);
            dt = planesUsuario.obtenerValoresBolsaDinero(os.cdgimnasio, intNumeroFactura, intNumeroResolucion);
            // A null result and a result with zero rows are treated alike: both raise the "no
            // invoice" exception instead of returning an empty JSON table.
            if (dt == null || dt.Rows.Count < 1)
                throw new Exception("No existe factura con ese numero y resolución");
            return dataTableJSON(dt);
        }

        /// <summary>
        /// Gym and branch come from the session, not from the request; the six filter values are
        /// handed unchanged to ListaAbonadosFiltro.
        /// </summary>
        [WebMethod]
        public static List<AbonadoFiltro> ConsultaAbonadosFiltro(string fechadesde, string fechahasta, int numerofactura, string identificacion, string comercial, string plan)
        {
            ObjSession os = new ObjSession();
            os = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (os == null)
                throw new Exception("DeadSession");
            return ListaAbonadosFiltro(os.cdgimnasio, os.IdSucursal, fechadesde, fechahasta, numerofactura, identificacion, comercial, plan);
        }

        /// <summary>
        /// Returns one subscriber's detail as JSON. The gym's NIT and name are added as columns,
        /// the Congelacion value is rewritten to the freeze days that apply, and a CongelacionH
        /// flag is added from the two freeze lookups below.
        /// </summary>
        [WebMethod]
        public static string CargarDetalleAbonados(int idAbonado)
        {

            ObjSession os = new ObjSession();
            os = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (os == null)
                throw new Exception("DeadSession");
            global::System.Data.DataTable dt = new global::System.Data.DataTable();
            PlanesUsuarioEspecialBll planesUsuario = new PlanesUsuarioEspecialBll(os.cdgimnasio);
            dt = planesUsuario.obtenerDetalleAbonado(os.cdgimnasio, idAbonado);
            // A column added with a default value fills that value into every row already in the
            // table (see agregarColumnaValor), so the detail row gains nitGym and nombreGym
            // without a per-row loop.
            dt.Columns.Add(agregarColumnaValor("nitGym", os.NitGimnasio));
            dt.Columns.Add(agregarColumnaValor("nombreGym", os.NombreGimnasio));
            bool boleano = false;
            int diasCongelacion = 0;

            gim_con_fac_esp objConFac = new gim_con_fac_esp();
            CongelacionesBLL objCongelacionesBLL = new CongelacionesBLL();
            // Only row 0 is read here and written below; if the detail query returns no rows,
            // Rows[0] throws IndexOutOfRangeException.
            String numAbonado = dt.Rows[0]["numAbonado"].ToString();
            string congelacion = dt.Rows[0]["Congelacion"].ToString();

            // The first lookup asks GetCongelacionesEstadoEsp for a freeze record of this
            // subscriber number; its result decides which branch sets the flag and days.
            objConFac = objCongelacionesBLL.GetCongelacionesEstadoEsp(Convert.ToInt32(numAbonado), os.cdgimnasio);
            if (objConFac != null)
            {
                // With a record found, an empty Congelacion gives flag False and 0 days, and "0"
                // gives True and 0. Any other value keeps its days only while today is on or
                // before the record's end date; otherwise the result is True and 0. Example:
                // Congelacion "5" ending tomorrow yields 5 and True, but ending yesterday yields 0
                // and True.
                if (congelacion != "")
                {
                    if (congelacion != "0")
                    {
                        // Comparing .Date values ignores the time of day, so a freeze that ends
                        // today still counts as in force.
                        DateTime fechafin = Convert.ToDateTime(objConFac.fec_ter_con);
                        if (DateTime.Now.Date <= fechafin.Date)
                        {
                            boleano = true;
                            diasCongelacion = Convert.ToInt32(congelacion);
                        }
                        else
                        {
                            boleano = true;
                            diasCongelacion = 0;
                        }
                    }
                    else
                    {
                        boleano = true;
                        diasCongelacion = 0;
                    }
                }
                else
                {
                    boleano = false;
                    diasCongelacion = 0;
                }
            }
            else
            {

                // Without a record from the first lookup, the broader
                // GetCongelacionesEstadoEspTodo lookup only decides the flag; days are always 0 on
                // this path.
                objConFac = objCongelacionesBLL.GetCongelacionesEstadoEspTodo(Convert.ToInt32(numAbonado), os.cdgimnasio);

                if (objConFac != null)
                {
                    boleano = true;
                    diasCongelacion = 0;
                }
                else
                {
                    boleano = false;
                    diasCongelacion = 0;
                }


            }


            // Row 0's stored Congelacion is replaced by the computed days, and the flag is sent as
            // the string "True" or "False" produced by bool.ToString.
            dt.Rows[0]["Congelacion"] = diasCongelacion;
            dt.Columns.Add(agregarColumnaValor("CongelacionH", boleano.ToString()));

            return dataTableJSON(dt);
        }

        /// <summary>
        /// Builds one subscriber's invoice lines from two detail queries. Lines of type "1" are
        /// copied as they are. Lines of type "2", or of the "" query when type "2" has none, are
        /// copied with a tax-rate fallback. Returns null rather than an empty list when no line
        /// results.
        /// </summary>
        [WebMethod]
        public static List<DatosFacturaDet> CargarDetalleAbonadosProductos(int idAbonado)
        {
            ObjSession os = new ObjSession();
            os = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (os == null)
                throw new Exception("DeadSession");

            List<DatosFacturaDet> items = new List<DatosFacturaDet>();

            gim_dian dian = new gim_dian();
            CobroFacturaEspeciales cobrofacturaespeciales = new CobroFacturaEspeciales(os.cdgimnasio);
            DataTable dt = new DataTable();

            dt = cobrofacturaespeciales.consultaFacturaDet(os.cdgimnasio, idAbonado, "1");

            DataTable dt2 = new DataTable();

            dt2 = cobrofacturaespeciales.consultaFacturaDet(os.cdgimnasio, idAbonado, "2");

            // A null or empty type "2" result is replaced by the query with an empty type, so dt2
            // always holds exactly one of those two results.
            if (dt2 == null || dt2.Rows.Count == 0)
            {
                dt2 = new DataTable();
                dt2 = cobrofacturaespeciales.consultaFacturaDet(os.cdgimnasio, idAbonado, "");
            }


            // The tax settings are fetched once and serve only as the fallback rate for second-set
            // lines.
            dian = Empleado_Modulo_Abonados.dian();

            // Rows of the first query are mapped field for field, with poriva taken straight from
            // porcentajeIva.
            if (dt.Rows.Count > 0)
            {
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    DatosFacturaDet item = new DatosFacturaDet();
                    item.id = dt.Rows[i]["id"].ToString();
                    item.detalle = dt.Rows[i]["detalle"].ToString();
                    item.tipo = dt.Rows[i]["tipo"].ToString();
                    item.valoriva = dt.Rows[i]["valoriva"].ToString();
                    item.valortotal = dt.Rows[i]["valortotal"].ToString();
                    item.valoruni = dt.Rows[i]["valoruni"].ToString();
                    item.cantidad = dt.Rows[i]["cantidad"].ToString();
                    item.poriva = dt.Rows[i]["porcentajeIva"].ToString();
                    items.Add(item);
                }
            }
            if (dt2.Rows.Count > 0)
            {
                for (int i = 0; i < dt2.Rows.Count; i++)
                {
                    // Lines whose id is "999" are left out of the result entirely.
                    if (dt2.Rows[i]["id"].ToString() == "999")
                        continue;

                    DatosFacturaDet item = new DatosFacturaDet();
                    item.id = dt2.Rows[i]["id"].ToString();
                    item.detalle = dt2.Rows[i]["detalle"].ToString();
                    item.tipo = dt2.Rows[i]["tipo"].ToString();
                    item.valoriva = dt2.Rows[i]["valoriva"].ToString();
                    item.valortotal = dt2.Rows[i]["valortotal"].ToString();
                    item.valoruni = dt2.Rows[i]["valoruni"].ToString();
                    item.cantidad = dt2.Rows[i]["cantidad"].ToString();
                    item.poriva = dt2.Rows[i]["porcentajeIva"].ToString();

                    // The row's own poriva column decides the rate source. Any value other than
                    // "0" or empty keeps porcentajeIva; otherwise the default rate from the tax
                    // settings is used, or "0" when there are none. Example: poriva "0" with a
                    // default of 19 gives poriva "19".
                    if (dt2.Rows[i]["poriva"].ToString() != "0" && dt2.Rows[i]["poriva"].ToString() != "" )
                    {
                        item.poriva = dt2.Rows[i]["porcentajeIva"].ToString();
                    }
                    else
                    {
                        if (dian != null)
                        {
                            item.poriva = dian.dia_iva_por.ToString();
                        }
                        else
                        {
                            item.poriva = "0";
                        }
                    }


                    items.Add(item);
                }
            }

            // An empty result is returned as null, not as an empty list, so callers must handle
            // both.
            if (items.Count > 0)
            {
                return items;
            }

            return null;
        }

        /// <summary>
        /// Deserializes the posted JSON into a dynamic Json.NET token and passes it, with the
        /// session's gym, branch and user identification, to acciones; the boolean result is
        /// whatever AccionesFactura.EjecutarEspecial returns.
        /// </summary>
        [WebMethod]
        public static bool GuardarAcciones(string dato)
        {
            ObjSession os = new ObjSession();
            os = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (os == null)
                throw new Exception("DeadSession");

            // JsonConvert.DeserializeObject throws on malformed text, so the call fails before any
            // action runs.
            dynamic dtos = JsonConvert.DeserializeObject(dato);

            // The session's user identification is passed for both the plusu_usuario and the
            // indentificacionusuario parameters.
            return acciones(os.cdgimnasio, os.IdSucursal, os.IdentificacionUsuario, os.IdentificacionUsuario, dtos);
        }

        /// <summary>
        /// Runs the action posted for one subscriber plan and records the change of the plan (see AccionesFactura).
        /// </summary>
        private static bool acciones(int cdgimnasio, int idsucursal, string plusu_usuario, string indentificacionusuario, dynamic Jsondato)
        {
            return AppCode.AccionesFactura.EjecutarEspecial(cdgimnasio, idsucursal, indentificacionusuario, Jsondato, "Abonados");
        }

        /// <summary>
        /// Returns the result of ConsultadeCongelaciones for the given plan, identification and
        /// invoice, scoped to the session's gym and branch.
        /// </summary>
        [WebMethod]
        public static bool ConsultadeCongelacion(string getidplan, string getidentificacion, int factura)
        {
            ObjSession os = new ObjSession();
            os = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (os == null)
                throw new Exception("DeadSession");

            return ConsultadeCongelaciones(os.cdgimnasio, getidplan, getidentificacion, factura, os.IdSucursal);
        }

        /// <summary>
        /// Returns the ticket data PlanesBll.GetTiquetesPlan gives for the subscriber within the
        /// session's gym.
        /// </summary>
        [WebMethod]
        public static PlanesBll.eTiquetes GetTiquetesPlan(int idAbonado)
        {
            ObjSession os = new ObjSession();
            os = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (os == null)
                throw new Exception("DeadSession");

            var Pbll = new PlanesBll();
            return Pbll.GetTiquetesPlan(idAbonado, os.cdgimnasio);

        }

        /// <summary>
        /// Builds a string column whose DefaultValue is the given value. Adding it to a table that
        /// already has rows fills each existing row with that value. Example: adding
        /// agregarColumnaValor("nombreGym", "X") to a one-row table leaves "X" in that row.
        /// </summary>
        static DataColumn agregarColumnaValor(string nombreColumna, string valor)
        {

            DataColumn dc = new DataColumn(nombreColumna, typeof(String));
            dc.DefaultValue = valor;

            return dc;
        }

        /// <summary>
        /// Plan drop-down entries for a gym, sorted ascending by Description with the default
        /// culture-sensitive string comparer.
        /// </summary>
        public static List<DropDownInfoEntityString> GetlistPlan(int cdgimnasio)
        {
            Funciones obj = new Funciones();
            var items = new List<DropDownInfoEntityString>();
            PlanesBll _bll = new PlanesBll();
            items = _bll.GetDropDownListInfo(cdgimnasio);
            var listado = items.OrderBy(o => o.Description).ToList();
            return listado;
        }

        /// <summary>
        /// Employee drop-down entries for a gym, sorted ascending by Description in the same way as
        /// the plan list.
        /// </summary>
        public static List<DropDownInfoEntityString> GetlistSeller(int cdgimnasio)
        {
            Funciones obj = new Funciones();
            var items = new List<DropDownInfoEntityString>();
            EmpleadosBll _bll = new EmpleadosBll();
            items = _bll.GetDropDownListInfo(cdgimnasio);

            var listado = items.OrderBy(o => o.Description).ToList();
            return listado;
        }

        /// <summary>
        /// Maps the clients ConsultarClienteGruposSp returns for the trimmed identification; zero
        /// rows give null rather than an empty list.
        /// </summary>
        private static List<ClienteGen> listaClientesGen(int cdgimnasio, string cc)
        {
            List<ClienteGen> items = new List<ClienteGen>();

            ClientesBll cliente = new ClientesBll(cdgimnasio);

            DataTable dt = new DataTable("XD");
            dt = cliente.ConsultarClienteGruposSp(cc.Trim(), cdgimnasio);

            if (dt.Rows.Count == 0)
            {
                return null;
            }
            else
            {
                foreach (DataRow item in dt.Rows)
                {

                    ClienteGen ClienteGen = new ClienteGen();
                    ClienteGen.identificacion = item["identificacion"].ToString();
                    ClienteGen.nombre = item["nombre_cliente"].ToString();
                    var grupofam = item["grupof"].ToString();
                    ClienteGen.grupo = item["grupo"].ToString();
                    ClienteGen.subgrupo = item["subgrupo"].ToString();
                    // Decimal commas become points, so a discount of "12,5" is sent as "12.5".
                    ClienteGen.descuento = item["subgrupodescuento"].ToString().Replace(",", ".");
                    ClienteGen.nitEmpresa = item["nitEmpresa"].ToString();
                    ClienteGen.nombreEmpresa = item["empresa"].ToString();
                    // grupof is compared by its string form. A true boolean gives "True" and
                    // becomes "SI"; false, DBNull (an empty string) or any other text becomes
                    // "NO".
                    if (grupofam == "True")
                    {
                        ClienteGen.grupofamiliar = "SI";
                    }
                    else
                    {
                        ClienteGen.grupofamiliar = "NO";
                    }


                    items.Add(ClienteGen);
                }

                return items;
            }
        }

        /// <summary>
        /// Builds priced plan entries for a gym. A nitEmpresa of "0" selects the gym-wide list, and
        /// any other value selects the list tied to that company NIT.
        /// </summary>
        private static List<Planes> listaPlanes(int cdgimnasio, string nitEmpresa)
        {
            List<Planes> items = new List<Planes>();
            PlanesBll _bll = new PlanesBll(cdgimnasio);

            List<gim_planes> listado = new List<gim_planes>();


            if (nitEmpresa != "0")
            {
                listado = _bll.ListaDePlanesByGymWithOutAdditionalPaymentAndNit(cdgimnasio, nitEmpresa);
            }
            else
            {
                listado = _bll.ListaDePlanesByGymWithOutAdditionalPayment(cdgimnasio);
            }


            gim_dian dian = new gim_dian();
            dian = Empleado_Modulo_Abonados.dian();
            // The tax settings supply both the fallback rate and the included-tax switch, so the
            // method throws before pricing any plan when they are missing.
            if (dian == null)
                throw new Exception("No se encontró resolución de facturación configurada");
            bool iva_incluido = dian.dia_iva_incluido;

            foreach (var item in listado)
            {
                bool compartido = false;
                int personas = 0;


                double iva = 0;
                double valor = 0;
                double ivatotal = 0;

                Planes Planes = new Planes();
                Planes.id = Convert.ToInt32(item.pla_codigo.ToString());
                Planes.nombre = item.pla_descripc.ToString();


                // A null plan rate becomes 0 and therefore falls through to the default rate
                // branch below.
                iva = item.pla_por_iva == null ? 0 : Convert.ToInt32(item.pla_por_iva);



                if (iva > 0)
                {
                    // With tax included, the tax is backed out of the listed price, and the net
                    // price is what remains. For example, 119000 at 19 gives ivatotal 19000 and
                    // valor 100000.
                    if (iva_incluido)
                    {
                        Planes.inclido = "SI";
                        ivatotal = Convert.ToDouble(item.pla_valor) * iva / (100d + iva);
                        valor = Convert.ToDouble(item.pla_valor) - ivatotal;
                    }
                    else
                    {
                        // Without included tax, the listed price is the net price and tax is added
                        // on top: 100000 at 19 gives ivatotal 19000 and valor 100000.
                        Planes.inclido = "NO";
                        ivatotal = Convert.ToDouble(item.pla_valor) * iva / 100d;
                        valor = Convert.ToDouble(Convert.ToDouble(item.pla_valor));
                    }
                }
                else
                {
                    // A plan rate of 0 or less takes the default rate from the tax settings before
                    // the same two formulas apply, so Planes.iva reports the rate actually used.
                    iva = dian.dia_iva_por;
                    if (iva_incluido)
                    {
                        Planes.inclido = "SI";
                        ivatotal = Convert.ToDouble(item.pla_valor) * iva / (100d + iva);
                        valor = Convert.ToDouble(item.pla_valor) - ivatotal;
                    }
                    else
                    {
                        Planes.inclido = "NO";
                        ivatotal = Convert.ToDouble(item.pla_valor) * iva / 100d;
                        valor = Convert.ToDouble(Convert.ToDouble(item.pla_valor));
                    }
                }

                // Only the net price is rounded, to whole units; ivatotal is sent unrounded.
                // Example: 50000 at 19 with tax included gives ivatotal 7983.19… and valor
                // "42017".
                Planes.valor = Math.Round(valor, 0).ToString();
                Planes.iva = iva.ToString();
                Planes.ivatotal = ivatotal.ToString();


                // A plan is marked shared only when it allows more than one person; a null value
                // or 1 leaves compartido false and personas 0.
                if (item.pla_cantidad_personas != null)
                {
                    if (Convert.ToInt32(item.pla_cantidad_personas) > 1)
                    {
                        compartido = true;
                        personas = Convert.ToInt32(item.pla_cantidad_personas);
                    }
                }


                string tipoPlan = "";

                // Codes are trimmed first. "M" maps to MENSUALIDAD, or to DIAS when the monthly
                // subtype is "D"; "T" maps to TIQUETERA; any other or null code leaves the type
                // empty.
                if (item.pla_tipo != null && item.pla_tipo.Trim() == "M")
                {
                    tipoPlan = "MENSUALIDAD";
                    if (item.pla_tipoMensualidad != null && item.pla_tipoMensualidad.Trim() == "D")
                    {
                        tipoPlan = "DIAS";
                    }
                }
                else if (item.pla_tipo != null && item.pla_tipo.Trim() == "T")
                {
                    tipoPlan = "TIQUETERA";
                }
                Planes.tipo = tipoPlan;
                Planes.dias = Convert.ToInt32(item.pla_cantidad);
                Planes.tiquetes = Convert.ToInt32(item.pla_can_tiq_spi == null ? 0 : item.pla_can_tiq_spi);
                Planes.compartido = compartido;
                Planes.personas = personas;
                Planes.bitPermitirSimultaneos = item.pla_permitir_simultaneos;
                items.Add(Planes);

            }

            return items;
        }

        /// <summary>
        /// Builds the plan entry for one id. With a NIT other than "0" and a positive id, the
        /// company list is narrowed to that id; otherwise ListaDePlanesByGymId is queried. A null
        /// result, an empty company list or an id absent from it all end in the "no plans"
        /// exception.
        /// </summary>
        private static List<Planes> listaPlanesId(int cdgimnasio, string nitEmpresa, int id)
        {
            List<Planes> items = new List<Planes>();
            PlanesBll _bll = new PlanesBll(cdgimnasio);
            List<gim_planes> listado = new List<gim_planes>();

            if (nitEmpresa != "0" && id > 0)
            {
                listado = _bll.ListaDePlanesByGymWithOutAdditionalPaymentAndNit(cdgimnasio, nitEmpresa);
                if (listado != null)
                {
                    if (listado.Count > 0)
                    {
                        if (listado.Exists(x => x.pla_codigo == id))
                        {
                            List<gim_planes> lista = new List<gim_planes>();
                            // FindAll keeps every entry with that code, so duplicate codes in the
                            // source list come through as separate plans.
                            lista = listado.FindAll(x => x.pla_codigo.Equals(id));
                            listado = new List<gim_planes>();
                            listado = lista;
                        }
                        else
                        {
                            listado = null;
                        }

                    }
                    else
                    {
                        listado = null;
                    }
                }
            }
            else
            {

                listado = _bll.ListaDePlanesByGymId(cdgimnasio, id);

            }

            if (listado == null)
                throw new Exception("No se encontró planes asociados.");

            gim_dian dian = new gim_dian();
            dian = Empleado_Modulo_Abonados.dian();

            if (dian == null)
                throw new Exception("No se encontró resolución de facturación configurada");
            bool iva_incluido = dian.dia_iva_incluido;

            foreach (var item in listado)
            {
                bool compartido = false;
                int personas = 0;


                double iva = 0;
                double valor = 0;
                double ivatotal = 0;

                Planes Planes = new Planes();
                Planes.id = Convert.ToInt32(item.pla_codigo.ToString());
                Planes.nombre = item.pla_descripc.ToString();


                iva = item.pla_por_iva == null ? 0 : Convert.ToInt32(item.pla_por_iva);



                // In every branch below, valor and ivatotal stay 0, so entries from this method
                // carry valor "0" and ivatotal "0". Only inclido and the reported rate differ: the
                // plan rate, or the default rate when the plan has none.
                if (iva > 0)
                {
                    if (iva_incluido)
                    {
                        Planes.inclido = "SI";
                        ivatotal = 0;
                        valor = 0;
                    }
                    else
                    {
                        Planes.inclido = "NO";
                        ivatotal = 0;
                        valor = 0;
                    }
                }
                else
                {
                    iva = dian.dia_iva_por;
                    if (iva_incluido)
                    {
                        Planes.inclido = "SI";
                        ivatotal = 0;
                        valor = 0;
                    }
                    else
                    {
                        Planes.inclido = "NO";
                        ivatotal = 0;
                        valor = 0;
                        Convert.ToDouble(item.pla_valor);

                    }
                }

                Planes.valor = Math.Round(valor, 0).ToString();
                Planes.iva = iva.ToString();
                Planes.ivatotal = ivatotal.ToString();


                if (item.pla_cantidad_personas != null)
                {
                    if (Convert.ToInt32(item.pla_cantidad_personas) > 1)
                    {
                        compartido = true;
                        personas = Convert.ToInt32(item.pla_cantidad_personas);
                    }
                }


                string tipoPlan = "";

                if (item.pla_tipo != null && item.pla_tipo.Trim() == "M")
                {
                    tipoPlan = "MENSUALIDAD";
                    if (item.pla_tipoMensualidad != null && item.pla_tipoMensualidad.Trim() == "D")
                    {
                        tipoPlan = "DIAS";
                    }
                }
                else if (item.pla_tipo != null && item.pla_tipo.Trim() == "T")
                {
                    tipoPlan = "TIQUETERA";
                }
                Planes.tipo = tipoPlan;
                Planes.dias = Convert.ToInt32(item.pla_cantidad);
                Planes.tiquetes = Convert.ToInt32(item.pla_can_tiq_spi == null ? 0 : item.pla_can_tiq_spi);
                Planes.compartido = compartido;
                Planes.personas = personas;
                Planes.bitPermitirSimultaneos = item.pla_permitir_simultaneos;
                items.Add(Planes);

            }

            return items;
        }

        /// <summary>
        /// Builds priced additional-charge entries for the gym, filtered by company NIT through
        /// GetListaCobrosAdicionalesEmpresasCliente; it throws when no tax settings exist.
        /// </summary>
        private static List<Productos> listaProductos(int cdgimnasio, int sucursal, string nitEmpresa)
        {
            List<Productos> items = new List<Productos>();
            CobrosAdicionalesBll _bll = new CobrosAdicionalesBll(cdgimnasio);

            List<gim_cobros_adicionales> listado = new List<gim_cobros_adicionales>();
            listado = _bll.GetListaCobrosAdicionalesEmpresasCliente(cdgimnasio, nitEmpresa);

            gim_dian dian = new gim_dian();
            dian = Empleado_Modulo_Abonados.dian();
            if (dian == null)
                throw new Exception("No se encontró resolución de facturación configurada");
            bool iva_incluido = dian.dia_iva_incluido;


            foreach (var item in listado)
            {
                double iva = 0;
                double valor = 0;
                double ivatotal = 0;

                Productos Productos = new Productos();
                Productos.id = Convert.ToInt32(item.nro_cobro.ToString());
                Productos.nombre = item.detalle_cobro.ToString();


                iva = item.por_iva == null ? 0 : Convert.ToInt32(item.por_iva);

                // A null apportionment flag counts as false.
                Productos.bitApportionmentRate = Convert.ToBoolean(item.bitApportionmentRate == null ? false : item.bitApportionmentRate);

                // Unlike plans, both tax modes treat the base as the net value and add tax on top;
                // only inclido differs. Example: base 10000 at 19 gives ivatotal 1900 and valor
                // 10000 in either mode.
                if (iva > 0)
                {
                    if (iva_incluido)
                    {
                        Productos.inclido = "SI";
                        ivatotal = Convert.ToDouble(Convert.ToDouble(item.@base) * Convert.ToDouble(Convert.ToDouble(iva) / 100d));
                        valor = Convert.ToDouble(Convert.ToDouble(item.@base));
                    }
                    else
                    {
                        Productos.inclido = "NO";
                        ivatotal = Convert.ToDouble(item.@base) * iva / 100d;
                        valor = Convert.ToDouble(Convert.ToDouble(item.@base));
                    }
                }
                else
                {
                    iva = dian.dia_iva_por;
                    if (iva_incluido)
                    {
                        Productos.inclido = "SI";
                        ivatotal = Convert.ToDouble(Convert.ToDouble(item.@base) * Convert.ToDouble(Convert.ToDouble(iva) / 100d));
                        valor = Convert.ToDouble(Convert.ToDouble(item.@base));
                    }
                    else
                    {
                        Productos.inclido = "NO";
                        ivatotal = Convert.ToDouble(item.@base) * iva / 100d;
                        valor = Convert.ToDouble(Convert.ToDouble(item.@base));
                    }
                }
                // Null stock counters count as 0.
                int cantini = (item.cant_inicial == null ? 0 : Convert.ToInt32(item.cant_inicial));


                int cantven = (item.cant_vend == null ? 0 : Convert.ToInt32(item.cant_vend));
                int cantfin = (item.cant_final == null ? 0 : Convert.ToInt32(item.cant_final));

                // Stock figures are reported only when an initial quantity exists. With cantini 0,
                // both initial and final are sent as "0", even if cant_final holds another value.
                if (cantini > 0)
                {
                    Productos.cantini = cantini.ToString();
                    Productos.cantfin = cantfin.ToString();
                }
                else
                {
                    Productos.cantini = "0";
                    Productos.cantfin = "0";
                }


                // Product prices keep two decimals, whereas plan prices are rounded to whole
                // units; ivatotal again stays unrounded.
                Productos.valor = Math.Round(valor, 2).ToString();
                Productos.iva = iva.ToString();
                Productos.ivatotal = ivatotal.ToString();
                // Each entry built here is flagged as not being an administration charge.
                Productos.isAdministration = false;
                Productos.allowReactivation = item.bitReactivation;
                Productos.CodigodeBarra = item.codigo_barras;

                items.Add(Productos);

            }

            return items;
        }
    }
}
