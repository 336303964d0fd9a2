/*
 * Works out when a member's plan expires, checks whether an invoice may be frozen again under its
 * plan's limit, and loads rows from the spFacturas_Est_Esp stored procedure. The three static
 * methods share no state: each takes the gym code cdgimnasio and builds its own business-layer or
 * data-context objects from it. FechasFinAsign and ConsultadeCongelaciones both load the plan with
 * PlanesBll.GetPlanByIdPlan and read its configured columns. They report invalid cases by throwing
 * a plain Exception with a Spanish message, not by returning a flag.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Data.OleDb;
using NorriVo.Core.DAL;
using NorriVo.Core.BLL;
using System.Collections.Generic;
using CKEditor.NET;
using MSCaptcha;
using System.Security.Cryptography;
using MercadoPago.Resource;
using System.Data.SqlClient;
using System.Data.Linq;
using System.Net.Mail;
using Newtonsoft.Json;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json.Linq;

namespace Solnotra.NorriVo.Empleado.Modulo
{
    public partial class Empleado_Modulo_Abonados : System.Web.UI.Page
    {
        public string columnasGrid = "";
        public string simboloMoneda = "$";
        public string ActivarCobrosAdicionales = "";
        public string Vrs = "";
        #region Metodos

        /// <summary>
        /// The connection string comes from the gym's AbstractEntityDataContext, so the stored
        /// procedure runs against that gym's database. Dates go to the procedure as "yyyy/MM/dd"
        /// text, not as DateTime parameters. SqlDataAdapter.Fill opens the closed connection
        /// itself, so no explicit Open is needed.
        /// </summary>
        public static DataTable ConsultaAccionesCong(string strTipoAccionUpd, int cdgimnasio, int plusu_fkdia_codigo, DateTime plusu_fecha_inicio, DateTime plusu_fecha_vcto)
        {
            using (AbstractEntityDataContext ConWebConfig = new AbstractEntityDataContext(cdgimnasio))
            {
                string stringcnn = ConWebConfig.Connection.ConnectionString;
                using (SqlConnection objectOracleConnection = new SqlConnection(stringcnn))
                {
                    using (SqlCommand comando = new SqlCommand("[spFacturas_Est_Esp]", objectOracleConnection))
                    {
                        comando.CommandType = System.Data.CommandType.StoredProcedure;
                        // A CommandTimeout of 0 makes ADO.NET wait indefinitely for the procedure
                        // instead of giving up after the default 30 seconds.
                        comando.CommandTimeout = 0;
                        comando.Parameters.AddWithValue("@strTipoAccionUpd", strTipoAccionUpd);
                        comando.Parameters.AddWithValue("@plusu_fecha_inicio", plusu_fecha_inicio.ToString("yyyy/MM/dd"));
                        comando.Parameters.AddWithValue("@plusu_fecha_vcto", plusu_fecha_vcto.ToString("yyyy/MM/dd"));
                        comando.Parameters.AddWithValue("@plusu_fkdia_codigo", 0);
                        comando.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                        DataTable dt = new DataTable("XD");
                        SqlDataAdapter adapter = new SqlDataAdapter(comando);
                        adapter.Fill(dt);

                        objectOracleConnection.Close();
                        return dt;
                    }
                }
            }
        }

        /// <summary>
        /// Property bag with no behaviour of its own; ProximoCobro is its only non-string member.
        /// </summary>
        public class DatosCobroRecurrenteDebitoClliente
        {
            public string Resultado { get; set; }
            public string Tipo { get; set; }
            public string CC { get; set; }
            public string Cliente { get; set; }
            public string IDPLAN { get; set; }
            public string PLAN { get; set; }
            public DateTime ProximoCobro { get; set; }
        }

        /// <summary>
        /// Amounts, rates and quantities are all held as strings, so callers must parse them before
        /// doing arithmetic; HavePackage is the only typed member.
        /// </summary>
        public class DatosFacturaDet
        {
            public string id { get; set; }
            public string detalle { get; set; }
            public string poriva { get; set; }
            public string tipo { get; set; }
            public string valoriva { get; set; }
            public string valoruni { get; set; }
            public string valortotal { get; set; }
            public string cantidad { get; set; }
            public bool HavePackage { get; set; }
        }

        /// <summary>
        /// Prices, tax values and quantities are strings here too; only id and the three boolean
        /// flags are typed.
        /// </summary>
        public class Productos
        {
            public int id { get; set; }
            public string nombre { get; set; }
            public string valor { get; set; }
            public string iva { get; set; }
            public string inclido { get; set; }
            public string ivatotal { get; set; }
            public string ValoR { get; set; }
            public string cantini { get; set; }
            public string cantfin { get; set; }
            public string CodigodeBarra { get; set; }
            public bool isAdministration { get; set; }
            public bool allowReactivation { get; set; }
            public bool bitApportionmentRate { get; set; }
        }

        /// <summary>
        /// Returns the expiry date for cantidadvend units of plan getidplan starting at
        /// getfechainicio. If the plan id is 0 or negative, no lookup happens and the DateTime.Now
        /// set below is returned. The same happens when the plan type is neither "M" nor "T", or
        /// when no sub-branch matches. A missing plan or an empty pla_tipo throws "El plan no
        /// existe". Convert.ToInt32 and Convert.ToDateTime throw on unparsable input, and the date
        /// is read with the current culture.
        /// </summary>
        public static DateTime FechasFinAsign(int cdgimnasio, string getidentificacion, string getidplan, string getfechainicio, int cantidadvend)
        {
            gim_dian facturasdian = new gim_dian();
            string identificacioncliente = Convert.ToString(getidentificacion);
            int idplan = Convert.ToInt32(getidplan), getidplane = 0;
            string tipoplan = string.Empty, tipomensulidad = string.Empty;

            int cantidadplan = 0, getvigencia = 0;
            bool getboolEsquemapuntos = false;
            int puntosplan = 0, tiqueterasplan = 0;
            string NombredelPlan = string.Empty;
            PlanesBll planesBT = new PlanesBll(cdgimnasio);
            gim_planes gim_plan = new gim_planes();

            // Consultar contenido últimos planes de usuario especiales
            PlanesUsuarioBll planesUsuarioDal = new PlanesUsuarioBll(cdgimnasio);

            //Valida si el usuario inserto el plan
            getidplane = idplan;
            DateTime dfechavencimiento = DateTime.Now, facturaedit = DateTime.Now, getfvence = DateTime.Now;
            DateTime fInicio = Convert.ToDateTime(getfechainicio), fvenceplan = DateTime.Now, dfechaalta = fInicio;

            if (getidplane > 0)
            {
                gim_plan = planesBT.GetPlanByIdPlan(getidplane, cdgimnasio);
                if (gim_plan != null)
                {
                    tipoplan = gim_plan.pla_tipo;
                    tipomensulidad = gim_plan.pla_tipoMensualidad;
                    // Each plan column is turned to text first; empty text becomes 0 (or false for
                    // the points flag), and anything else is parsed.
                    cantidadplan = (gim_plan.pla_cantidad.ToString() == null) ? 0 : (gim_plan.pla_cantidad.ToString() == "") ? 0 : Convert.ToInt32(gim_plan.pla_cantidad.ToString());
                    getvigencia = (gim_plan.pla_vigencia.ToString() == null) ? 0 : (gim_plan.pla_vigencia.ToString() == "") ? 0 : Convert.ToInt32(gim_plan.pla_vigencia.ToString());
                    getboolEsquemapuntos = (gim_plan.pla_boolesquemapuntos.ToString() != null && gim_plan.pla_boolesquemapuntos.ToString() != "") ? Convert.ToBoolean(gim_plan.pla_boolesquemapuntos.ToString()) : false;
                    puntosplan = (gim_plan.pla_intpuntos.ToString() == null) ? 0 : (gim_plan.pla_intpuntos.ToString() == "") ? 0 : Convert.ToInt32(gim_plan.pla_intpuntos.ToString());
                    tiqueterasplan = (gim_plan.pla_can_tiq_spi.ToString() == null) ? 0 : (gim_plan.pla_can_tiq_spi.ToString() == "") ? 0 : Convert.ToInt32(gim_plan.pla_can_tiq_spi.ToString());


                    int fvence = 0;
                    // Units per plan times units sold, e.g. pla_cantidad 30 and cantidadvend 2
                    // gives 60.
                    fvence = cantidadplan * cantidadvend;
                    if (tipoplan != string.Empty)
                    {
                        if (tipoplan.Trim() == "M")
                        {
                            if (tipomensulidad.Trim() == "D")
                            {
                                // Day plans count the start day itself: 60 days from start day S
                                // ends on S+59, so the member gets exactly 60 calendar days. With
                                // fvence 0, the result is the day before the start.
                                dfechavencimiento = dfechaalta.AddDays(fvence - 1);
                                fvence = (dfechavencimiento - dfechaalta).Days;
                            }
                            if (tipomensulidad.Trim() == "M")
                            {
                                // Month plans add whole months with no minus one, e.g. 3 months
                                // from the 10th ends on the 10th three months later. AddMonths
                                // clamps to the last day of shorter months, so a start on the 31st
                                // lands on the 30th or on February's last day.
                                dfechavencimiento = dfechaalta.AddMonths(fvence);
                                fvence = (dfechavencimiento - dfechaalta).Days;
                            }
                        }
                        else if (tipoplan.Trim() == "T")
                        {
                            // A null flag counts as false. When both flags are set, the days rule
                            // wins because it is tested first.
                            bool tipo_vence_dias = Convert.ToBoolean(gim_plan.pla_tiquetera_dias == null ? false : gim_plan.pla_tiquetera_dias);
                            bool tipo_vence_mes = Convert.ToBoolean(gim_plan.pla_tiquetera_mes == null ? false : gim_plan.pla_tiquetera_mes);
                            // Ticket books use pla_vigencia rather than pla_cantidad as the unit
                            // length, e.g. vigencia 15 and 2 units gives 30, then the same
                            // minus-one-day or whole-month rule as above.
                            fvence = getvigencia * cantidadvend;
                            if (tipo_vence_dias == true)
                            {
                                dfechavencimiento = dfechaalta.AddDays(fvence - 1);
                                fvence = (dfechavencimiento - dfechaalta).Days;
                            }
                            else if (tipo_vence_mes == true)
                            {
                                dfechavencimiento = dfechaalta.AddMonths(fvence);
                                fvence = (dfechavencimiento - dfechaalta).Days;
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
                    throw new Exception("El plan no existe");
                }
            }
            return dfechavencimiento;
        }

        /// <summary>
        /// Returns true when invoice factura may take one more freeze and throws otherwise, so
        /// false is never returned. The plan comes from getidplan when it is positive. Otherwise it
        /// comes from the client's latest special plan via GetUltimoPlanDelCliente. If that lookup
        /// yields nothing, the plan id stays 0.
        /// </summary>
        private static bool ConsultadeCongelaciones(int cdgimnasio, string getidplan, string getidentificacion, int factura, int sucursal)
        {
            bool encongelacion = false;
            string identificacioncliente = Convert.ToString(getidentificacion);
            int idplan = Convert.ToInt32(getidplan), getidplane = 0;

            // Retorna el número maximo de congelaciones del plan de la factura
            gim_dian facturasdian = new gim_dian();
            PlanesBll planesBT = new PlanesBll(cdgimnasio);
            gim_planes gim_plan = new gim_planes();
            PlanesUsuarioEspecialBll planesUsuarioEspecialDal = new PlanesUsuarioEspecialBll(cdgimnasio);
            gim_planes_usuario_especiales ultimoplandelcliente = new gim_planes_usuario_especiales();
            ultimoplandelcliente = planesUsuarioEspecialDal.GetUltimoPlanDelCliente(identificacioncliente, cdgimnasio);

            if (idplan > 0)
            {
                getidplane = idplan;
            }
            else
            {
                if (ultimoplandelcliente != null)
                {
                    getidplane = Convert.ToInt32(ultimoplandelcliente.plusu_codigo_plan);
                }
            }
            gim_plan = planesBT.GetPlanByIdPlan(getidplane, cdgimnasio);
            // A null pla_nummax_congela converts to 0, which makes every freeze request fail the
            // check below.
            int nummaxcongela = Convert.ToInt32(gim_plan.pla_nummax_congela);


            // Retorna el número de congelaciones de la factura
            CongelacionesBLL congenelacion = new CongelacionesBLL();
            List<gim_con_fac_esp> listaCongela = new List<gim_con_fac_esp>();
            listaCongela = congenelacion.ListaDeCongelacionesEsp(factura, cdgimnasio);
            int cantidadcongela = 0;
            // Counts the freezes already recorded for this invoice in the gym.
            foreach (gim_con_fac_esp cg in listaCongela)
            {
                cantidadcongela++;
            }

            // The freeze is allowed only while the existing count is strictly below the plan
            // maximum. With a maximum of 2, one existing freeze passes and two existing freezes
            // throw.
            if (!(cantidadcongela < nummaxcongela))
            {
                encongelacion = false;
                throw new Exception("No se puede congelar. Se superó el número de congelaciones configuradas en el plan");
            }
            encongelacion = true;
            return encongelacion;
        }
        #endregion
    }
}
