/*
 * Provides static helpers for a courtesy page, each taking a gym code and building its own data
 * objects, with no state shared between calls. ConsultaCongelacionMasiva runs a stored procedure
 * for a gym and branch and turns any rows it returns into one HTML summary string.
 * ConsultadeCongelaciones finds a plan's maximum number of freezes, counts the freezes already
 * recorded against an invoice, and throws once that maximum is reached. listFacturasComp copies
 * each row of a courtesy query into a FacturaComp struct and adds the number of days left until
 * its expiry date.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using NorriVo.Core.BLL;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Net.Mail;
using NorriVo.Core.DAL;
using Solnotra.NorriVo.AppCode;
using System.Collections.Generic;

namespace Solnotra.NorriVo.Empleado.Informacion
{
    public partial class Empleado_Informacion_Cortesias : System.Web.UI.Page
    {
        /// <summary>
        /// Returns an empty string when the procedure yields no rows. Otherwise it returns a header
        /// with the row count, followed by one line per row, each starting with "&lt;br&gt;" and
        /// numbered from 1. For example, two rows give "Registros: 2" followed by entries "Registro
        /// #:1" and "Registro #:2".
        /// </summary>
        public static string ConsultaCongelacionMasiva(int cdgimnasio, int idsucursal)
        {
            try
            {
                string mensaje = "";

                // The gym-specific data context is used only to obtain its connection string; the
                // query itself runs on a separate SqlConnection built from that string.
                using (AbstractEntityDataContext contexto = new AbstractEntityDataContext(cdgimnasio))
                {
                    String connString = contexto.Connection.ConnectionString;

                    using (SqlConnection conn = new SqlConnection(connString))
                    {
                        using (SqlCommand cmd = new SqlCommand("[spCongelacionMasiva_CortesiasAbonados]", conn))
                        {
                            cmd.CommandType = CommandType.StoredProcedure;
                            // A CommandTimeout of 0 makes ADO.NET wait with no time limit, so a
                            // slow procedure blocks the request instead of timing out.
                            cmd.CommandTimeout = 0;

                            cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                            cmd.Parameters.AddWithValue("@intsucursal", idsucursal);
                            // The procedure takes an action name as a parameter; this method only
                            // ever sends this one value.
                            cmd.Parameters.AddWithValue("@accion", "ConsultaCongelacionActual");

                            DataTable rdo = new DataTable("XD");

                            // Fill opens the connection itself because it is still closed at this
                            // point, then closes it again after reading.
                            SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                            adapter.Fill(rdo);
                            conn.Close();
                            conn.Dispose();

                            // With zero rows the header is skipped and the empty initial message
                            // is returned.
                            if (rdo.Rows.Count > 0)
                            {
                                mensaje = "Ya existen registros de congelaciones masivas vigentes.  <b>Registros: " + rdo.Rows.Count.ToString() + "</b> ";

                                for (int i = 0; i < rdo.Rows.Count; i++)
                                {
                                    // Each named column must exist in the result set, because the
                                    // DataRow indexer throws for an unknown column name. Database
                                    // nulls become empty text through ToString. Values are
                                    // inserted into the markup exactly as read.
                                    mensaje = mensaje + "<br> Registro #:" + (i + 1).ToString() + "  <b>Sucursal: " + rdo.Rows[i]["Sucursal"].ToString() + "</b> Cantidad congelaciones: " + rdo.Rows[i]["intcantidadCongelacion"].ToString() + " (desde: " + rdo.Rows[i]["intdesde_fac"].ToString() + " hasta: " + rdo.Rows[i]["inthasta_fac"].ToString() + ") <b>ID de registro: " + rdo.Rows[i]["id"].ToString() + " - Fecha de registro: " + rdo.Rows[i]["fechaRegistro"].ToString() + "</b> Fecha de congelación: " + rdo.Rows[i]["fechainicio_congelacion"].ToString() + "-" + rdo.Rows[i]["fechafin_congelacion"].ToString() + " dias congelados: " + rdo.Rows[i]["dias_congelados"].ToString() + " Responsable: " + rdo.Rows[i]["identificacion_usuario"].ToString() + "-" + rdo.Rows[i]["nombre_usuario"].ToString();
                                }
                            }

                            return mensaje;
                        }
                    }
                }

                
            }
            catch (Exception ex)
            {
                // Any failure from the context, connection or procedure reaches the caller as an
                // exception, so no partial message is ever returned.
                throw ex;
            }
        }
        #region VALIDACION FACTURAS CONGELADAS P/PROFORMA

        #region  Funcion consultar Si Factura esta pendiente por facturar
        /// <summary>
        /// The plan code is taken from getidplan when it is positive. Otherwise it comes from the
        /// client's latest special plan, and it stays 0 when there is none. The method returns true
        /// or throws; the branch that sets false then throws, so false is never returned. Example:
        /// with a plan maximum of 2, an invoice that already has 2 freezes throws, and one with 1
        /// freeze returns true.
        /// </summary>
        private static bool ConsultadeCongelaciones(int cdgimnasio, string getidplan, string getidentificacion, int factura, int sucursal)
        {
            bool ban = false;
            string clidentificacion = Convert.ToString(getidentificacion);
            // Convert.ToInt32 returns 0 for a null string and throws FormatException for
            // non-numeric text.
            int idplan = Convert.ToInt32(getidplan);
            int codigoPlan = 0;

            gim_dian ultimoDian = new gim_dian();
            PlanesBll Planbll = new PlanesBll(cdgimnasio);
            gim_planes datosPlanxfactura = new gim_planes();
            PlanesUsuarioEspecialBll PlanUsuarioEspBll = new PlanesUsuarioEspecialBll(cdgimnasio);
            gim_planes_usuario_especiales PlanUsers = new gim_planes_usuario_especiales();
            // The client's latest plan is looked up even when an explicit plan id is supplied; it
            // is only used in the else branch below.
            PlanUsers = PlanUsuarioEspBll.GetUltimoPlanDelCliente(clidentificacion, cdgimnasio);
            if (idplan > 0)
            {
                codigoPlan = idplan;
            }
            else {
                if (PlanUsers != null)
                {
                    codigoPlan = Convert.ToInt32(PlanUsers.plusu_codigo_plan);
                }
            }
            
            datosPlanxfactura = Planbll.GetPlanByIdPlan(codigoPlan, cdgimnasio);

            // A configured maximum of 0 makes every invoice fail the check, since a count of 0
            // already satisfies 0 >= 0.
            Int32 permitidosXplan = Convert.ToInt32(datosPlanxfactura.pla_nummax_congela);



            CongelacionesBLL objCLcongBll = new CongelacionesBLL();
            List<gim_con_fac_esp> congelaciones = new List<gim_con_fac_esp>();

            congelaciones = objCLcongBll.ListaDeCongelacionesEsp(factura, cdgimnasio);

            Int32 v = 0;
            // The loop only counts the returned freezes; the items themselves are not inspected.
            foreach (var temp in congelaciones)
            {
                v++;
            }

            // The comparison uses >=, so reaching the plan's maximum is already refused, not just
            // exceeding it.
            if (v >= permitidosXplan)
            {
                ban = false;
                throw new Exception("No se puede congelar. Se superó el número de congelaciones configuradas en el plan");
            }
            else
            {
                ban = true;
            }


            return ban;
        }
        #endregion 

        #endregion

        #region structs
        /// <summary>
        /// Holds one courtesy row as text. Field names match the query's column names, which is how
        /// listFacturasComp maps them. dias_v is computed rather than read from a column.
        /// </summary>
        public struct FacturaComp
        {
            public String id;
            public String NRO;
            public string CodPlan;
            public string PRODUCTO;
            public String Documento;
            public string CLIENTE;
            public String F__COMPRA;
            public string MES_COMPRA;
            public string AÑO_COMPRA;
            public String F__VENCIMIENTO;
            public string dias_v;
            public string F__INICIO;
            public String VALOR;
            public String IVA;
            public String TOTAL;
            public String Plan_Tipo_Tarifa;
            public string Plan_pertenece_a;
            public string Vendido_en;
            public string Empleado;
            public string Comercial;
            public string Anulada;
            public string FechaAnulada;
            public string Finalizado;
            public string TipoVenta;
            public string Factura_Como_Supo;
            public string Cliente___F_Nac;
            public string Cliente___Edad;
            public string Cliente___F__Ingreso;
            public string Cliente___Dirección;
            public string Cliente___Email;
            public string Cliente___Telefono;
            public string Cliente___Celular;
            public string Cliente___Fax;
            public string Cliente___Tel__Oficina;
            public string Cliente___Tipo_Sangre;
            public string Cliente___Sexo;
            public string Cliente___Sucursal;
            public string Cliente___Como_Supo;
            public string Cliente___Profesión;
            public string Cliente___Barrio;
            public string Cliente___Hijos;
            public string Cliente___Universidad;
            public string Cliente___EPS;
            public string Cliente___Hobbie_Ppal;
            public string Cliente___Nivel_Ingreso;
            public string Cliente___Opcional_1;
            public string Cliente___Opcional_2;
            public string Cliente___Opcional_3;
            public string Numero_entradas_durante_ultima_semana;
            public string Promedio_tiempo_de_permanencia_durante_plan_vigente;
            public string Factura_Nueva_o_Renovada;
            public string Autorizacion;
            public string Bolsa_de_dinero;
            public string Resolucion;
            public string Observaciones;
            public string DebitoAutomatico;
            public string Formas_de_Pago;
            /// <summary>
            /// listFacturasComp never assigns fechaFactura, so in the structs it builds this field
            /// keeps default(DateTime), which is DateTime.MinValue.
            /// </summary>
            public DateTime fechaFactura;
        }
        #endregion

        /// <summary>
        /// Returns null, not an empty list, when the query yields no rows, so callers must check
        /// for null before iterating.
        /// </summary>
        public static List<FacturaComp> listFacturasComp(int cdgimnasio) 
        {
            Funciones funcione = new Funciones();
            List<FacturaComp> fcomp = new List<FacturaComp>();
            DataTable dts = new DataTable();

            PlanesUsuarioEspecialBll facturasBll = new PlanesUsuarioEspecialBll(cdgimnasio);
            // The same moment, DateTime.Now, is passed for both date arguments of the query.
            dts = facturasBll.consultaCortesiaUsuariosGymComp(cdgimnasio, false, DateTime.Now, DateTime.Now);

            if (dts.Rows.Count == 0)
            {
                return null;
            }
            foreach (DataRow dr in dts.Rows)
            {

                // FacturaComp is a struct, so a fresh value is built for each row and a copy of it
                // is stored by Add.
                FacturaComp fact = new FacturaComp();
                //Datos en común
                //Orden de columnas

                fact.id = dr["id"].ToString();
                fact.NRO = dr["NRO"].ToString();
                fact.CodPlan = dr["CodPlan"].ToString();
                fact.PRODUCTO = dr["PRODUCTO"].ToString();
                fact.Documento = dr["Documento"].ToString();
                fact.CLIENTE = dr["CLIENTE"].ToString();
                fact.F__COMPRA = dr["F__COMPRA"].ToString();
                fact.MES_COMPRA = dr["MES_COMPRA"].ToString();
                fact.AÑO_COMPRA = dr["AÑO_COMPRA"].ToString();
                fact.F__VENCIMIENTO = dr["F__VENCIMIENTO"].ToString();
                fact.F__INICIO = dr["F__INICIO"].ToString();
                fact.VALOR = dr["VALOR"].ToString();
                fact.IVA = dr["IVA"].ToString();
                fact.TOTAL = dr["TOTAL"].ToString();
                fact.Plan_Tipo_Tarifa = dr["Plan_Tipo_Tarifa"].ToString();
                fact.Plan_pertenece_a = dr["Plan_pertenece_a"].ToString();
                fact.Vendido_en = dr["Vendido_en"].ToString();
                fact.Empleado = dr["Empleado"].ToString();
                fact.Comercial = dr["Comercial"].ToString();
                fact.Anulada = dr["Anulada"].ToString();
                fact.FechaAnulada = dr["FechaAnulada"].ToString();
                fact.Finalizado = dr["Finalizado"].ToString();
                fact.TipoVenta = dr["TipoVenta"].ToString();
                fact.Factura_Como_Supo = dr["Factura_Como_Supo"].ToString();
                fact.Cliente___F_Nac = dr["Cliente___F_Nac"].ToString();
                fact.Cliente___Edad = dr["Cliente___Edad"].ToString();
                fact.Cliente___F__Ingreso = dr["Cliente___F__Ingreso"].ToString();
                fact.Cliente___Dirección = dr["Cliente___Dirección"].ToString();
                fact.Cliente___Email = dr["Cliente___Email"].ToString();
                fact.Cliente___Telefono = dr["Cliente___Telefono"].ToString();
                fact.Cliente___Celular = dr["Cliente___Celular"].ToString();
                fact.Cliente___Fax = dr["Cliente___Fax"].ToString();
                fact.Cliente___Tel__Oficina = dr["Cliente___Tel__Oficina"].ToString();
                fact.Cliente___Tipo_Sangre = dr["Cliente___Tipo_Sangre"].ToString();
                fact.Cliente___Sexo = dr["Cliente___Sexo"].ToString();
                fact.Cliente___Sucursal = dr["Cliente___Sucursal"].ToString();
                fact.Cliente___Como_Supo = dr["Cliente___Como_Supo"].ToString();
                fact.Cliente___Profesión = dr["Cliente___Profesión"].ToString();
                fact.Cliente___Barrio = dr["Cliente___Barrio"].ToString();
                fact.Cliente___Hijos = dr["Cliente___Hijos"].ToString();
                fact.Cliente___Universidad = dr["Cliente___Universidad"].ToString();
                fact.Cliente___EPS = dr["Cliente___EPS"].ToString();
                fact.Cliente___Hobbie_Ppal = dr["Cliente___Hobbie_Ppal"].ToString();
                fact.Cliente___Nivel_Ingreso = dr["Cliente___Nivel_Ingreso"].ToString();
                fact.Cliente___Opcional_1 = dr["Cliente___Opcional_1"].ToString();
                fact.Cliente___Opcional_2 = dr["Cliente___Opcional_2"].ToString();
                fact.Cliente___Opcional_3 = dr["Cliente___Opcional_3"].ToString();
                fact.Numero_entradas_durante_ultima_semana = dr["Numero_entradas_durante_ultima_semana"].ToString();
                fact.Promedio_tiempo_de_permanencia_durante_plan_vigente = dr["Promedio_tiempo_de_permanencia_durante_plan_vigente"].ToString();
                fact.Factura_Nueva_o_Renovada = dr["Factura_Nueva_o_Renovada"].ToString();  
                fact.Autorizacion = dr["Autorizacion"].ToString();
                fact.Bolsa_de_dinero = dr["Bolsa_de_dinero"].ToString();
                fact.Resolucion = dr["Resolucion"].ToString();
                fact.Observaciones = dr["Observaciones"].ToString();
                fact.DebitoAutomatico = dr["DebitoAutomatico"].ToString();
                fact.Formas_de_Pago = dr["Formas_de_Pago"].ToString();

                // The expiry column is converted to text and then parsed with Convert.ToDateTime
                // using the current culture. An empty or null value becomes "" and throws
                // FormatException, which aborts the whole list. Because DateTime.Now includes the
                // time of day, the difference is fractional.
                TimeSpan differenceg = Convert.ToDateTime(dr["F__VENCIMIENTO"].ToString()) - DateTime.Now;
                // TimeSpan.Days keeps only whole days and truncates toward zero. An expiry 2.5
                // days ahead gives 2, one 1.5 days past gives -1, and anything within a day on
                // either side gives 0.
                double diasg = differenceg.Days;

                // Stored as text and negative for expired rows, so any sorting or comparison on it
                // must parse it back to a number.
                fact.dias_v = diasg.ToString();

               
                fcomp.Add(fact);

            }


            // Rows appear in the list in the same order the query returned them.
            return fcomp;
        }







    }
}
