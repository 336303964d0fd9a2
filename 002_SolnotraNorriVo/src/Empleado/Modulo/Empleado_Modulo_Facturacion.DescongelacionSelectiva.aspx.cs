using System;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.Helpers;
using NorriVo.Core.Entidades;
using NorriVo.Core.BLL;
using Newtonsoft.Json;
using NorriVo.Core.DAL;
using System.Data.SqlClient;
using System.Data;

namespace Solnotra.NorriVo.Empleado.Modulo
{
    public partial class Empleado_Modulo_Facturacion : System.Web.UI.Page
    {

        /// <summary>
        /// Descongela facturas de manera selectiva o descongelación masiva basado en los parámetros dados.
        /// </summary>
        /// <param name="cdgimnasio">El id del gimnasio</param>
        /// <param name="idsucursal">El id de la sucursal</param>
        /// <param name="plusu_usuario">El nombre del usuario que realiza la acción</param>
        /// <param name="indentificacionusuario">El número de identificación del usuario que realiza la acción</param>
        /// <param name="Jsondato">Datos del JSON entrante que contiene detalles sobre la acción que realiza el usuario, como si es una descongelación selectiva o masiva</param>
        /// <returns>
        /// Retorna un mensaje detallando el resultado de la operación de descongelación junto con el nombre y número de identificación del usuario que realizó la acción.
        /// </returns>
        /// <remarks>
        /// El método primero establece una conexión con la base de datos. Luego, revisa el JSON entrante 'Jsondato' para determinar el tipo de operación (selectiva o masiva) de descongelación y seguir con los procesos necesarios.
        /// En caso de una descongelación selectiva, obtiene las congelaciones asociadas con cada factura y procede a descongelarla si hay congelaciones asociadas y pueden ser descongeladas. En otro caso se realiza la descongelación masiva a nivel de gimnasio. 
        /// La función utiliza varios procedimientos almacenados para llevar a cabo la operación de descongelación y mantener registro de la descongelación en la base de datos para facilitar la auditoría.
        ///
        /// Dependiendo del resultado de la función y el tipo de descongelación realizada, la respuesta variará. En caso de éxito, la respuesta incluirá un mensaje de éxito junto con información adicional sobre la descongelación realizada.
        /// </remarks>
        [WebMethod]
        public static string accionesDescongelacionSelectiva(int cdgimnasio, int idsucursal, string plusu_usuario, string indentificacionusuario, dynamic Jsondato)
        {

            string respuesta = "";
            using (var ctx = new AbstractEntityDataContext(cdgimnasio))
            {
                //Congelación selectiva en gimnasio y sucursal
                var strTipoAccionUpd = Jsondato[0].strTipoAccionUpd.Value.ToString().Trim() != "-1" ? Jsondato[0].strTipoAccionUpd.Value.ToString().Trim() : DBNull.Value;
                //Se debe buscar las congelaciones asociadas a la factura. 
                var plusu_numero_fact = Jsondato[0].plusu_numero_fact.Value.ToString().Trim() != string.Empty ? Jsondato[0].plusu_numero_fact.Value.ToString().Trim() : DBNull.Value;
                gim_dian valordian = new gim_dian();
                int idsucusal = 0;
                if (valordian != null)
                {
                    idsucusal = valordian.dia_codigo;
                }
                var ident_usuario = indentificacionusuario;
                //Se debe descongelar la factura. 
                gim_planes_usuario planregresado = plusu_numero_fact is DBNull ? null : new PlanesUsuarioBll(cdgimnasio).GetPlanByNumFactura(Convert.ToInt32(plusu_numero_fact), cdgimnasio);
                var planusumov = new MovementsBll(cdgimnasio);
                var l_plan = new ConvertEntityToJSON<ePlanUsuarioMovements>();
                ePlanUsuarioMovements valplanusuario = null;
                if (planregresado != null)
                {
                    valplanusuario = GetGim_planes_usuarioEntityToMovement(planregresado);
                }
                string jsonPlanUsu = "";
                if (valplanusuario != null)
                {
                    //Guardar en la auditoria que se va a actualizar la información el registro que se capture.
                    jsonPlanUsu = l_plan.GetJSONFromEntity(valplanusuario);
                }

                if (strTipoAccionUpd == "DescongelarVarios")
                {
                    //Descongelar varias, se debe de enviar una lista de planes y se debe descongelar.
                    strTipoAccionUpd = "Descongelar";
                    var tipocongelacion = Jsondato[0].tipocongelacion.Value.ToString().Trim() != string.Empty ? Jsondato[0].tipocongelacion.Value.ToString().Trim() : DBNull.Value;
                    if (tipocongelacion == "1")
                    {
                        var lstplanes = Jsondato[1].facturas;
                        foreach (var item in lstplanes)
                        {
                            int facturaint = item.fac;
                            string cedulauser = item.cc;
                            int dianual = item.dian;
                            int sucursaldian = item.sucursal;
                            plusu_numero_fact = facturaint;
                            var planspormemoria = new PlanesUsuarioBll(cdgimnasio).GetPlanByNumFacturaDianid(facturaint, cdgimnasio, cedulauser, dianual, sucursaldian);
                            if (planspormemoria != null)
                            {
                                var congelacionesplan = new CongelacionesBLL(cdgimnasio).GetCongelacionesFechaAct(facturaint, cdgimnasio, dianual);
                                if (congelacionesplan == null)
                                {
                                    respuesta += "No se pudo descongelar la factura: " + facturaint + " porque no se encontraron congelaciones asociadas. ";

                                }
                                else
                                {
                                    DateTime fechainicioplan = Convert.ToDateTime(planspormemoria.plusu_fecha_inicio);
                                    DateTime fechafinplan = Convert.ToDateTime(planspormemoria.plusu_fecha_vcto);
                                    DateTime fechacongelacioini = Convert.ToDateTime(congelacionesplan.fec_ini_con);
                                    DateTime fechacongelacionfin = Convert.ToDateTime(congelacionesplan.fec_ter_con);
                                    DateTime fechaact = DateTime.Now;
                                    double diascongelaciontotal = 0;
                                    TimeSpan tsdiascongelacion1;
                                    TimeSpan tsdiascongelacion2;
                                    bool continuar = true;
                                    if ((fechaact.Date >= fechacongelacioini.Date) && (fechaact.Date <= fechacongelacionfin.Date))
                                    {
                                        //Descongelando  
                                        double diastotalecongelacions = 0;
                                        double diascongelavalidos = 0;
                                        tsdiascongelacion1 = fechaact - fechacongelacioini;
                                        diastotalecongelacions = tsdiascongelacion1.Days;
                                        ///Dias congelados válidos que han pasado
                                        tsdiascongelacion2 = fechacongelacionfin - fechacongelacioini;
                                        diascongelavalidos = tsdiascongelacion2.Days;
                                        diascongelaciontotal = diascongelavalidos - diastotalecongelacions;
                                    }
                                    else if ((fechaact.Date <= fechacongelacioini.Date) && (fechaact.Date <= fechacongelacionfin.Date))
                                    {
                                        tsdiascongelacion2 = fechacongelacionfin - fechacongelacioini;
                                        diascongelaciontotal = tsdiascongelacion2.Days;
                                    }
                                    else
                                    {
                                        //No se puede modificar 
                                        continuar = false;
                                        respuesta += " No se puede descongelar la factura: " + facturaint + " porque ya pasaron los días de congelación </br>Hoy:" + fechaact.Date.ToLongDateString() + " Inicio de congelación : " + fechacongelacioini.Date.ToLongDateString() + " y fin de congelación: " + fechacongelacionfin.Date.ToLongDateString();
                                    }
                                    if (continuar)
                                    {
                                        int vdipasdiascongel = Convert.ToInt32(diascongelaciontotal);

                                        string CStr = ctx.Connection.ConnectionString;
                                        using (SqlConnection con = new SqlConnection(CStr))
                                        {
                                            DateTime fhasta = DateTime.Now;
                                            DateTime finicio = DateTime.Now;
                                            DateTime localdt = DateTime.Now;
                                            fhasta = fechafinplan.AddDays(-1 * vdipasdiascongel);
                                            finicio = Convert.ToDateTime(planspormemoria.plusu_fecha_inicio);
                                            using (SqlCommand cmd = new SqlCommand("[spFacturas_Est]", con))
                                            {
                                                cmd.CommandType = CommandType.StoredProcedure;
                                                cmd.CommandTimeout = 0;
                                                cmd.Parameters.AddWithValue("@strTipoAccionUpd", strTipoAccionUpd);
                                                cmd.Parameters.AddWithValue("@plusu_dias_congelados", vdipasdiascongel);
                                                cmd.Parameters.AddWithValue("@plusu_numero_fact", plusu_numero_fact);
                                                cmd.Parameters.AddWithValue("@plusu_fkdia_codigo", dianual);
                                                cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                                                cmd.Parameters.AddWithValue("@plusu_fecha_vcto", fhasta.ToString("yyyy/MM/dd"));
                                                cmd.Parameters.AddWithValue("@fHasta", localdt.ToString("yyyy/MM/dd"));
                                                cmd.Parameters.AddWithValue("@plusu_fecha_inicio", finicio.ToString("yyyy/MM/dd"));
                                                cmd.Parameters.AddWithValue("@idsucursal", idsucursal);
                                                cmd.Parameters.AddWithValue("@plusu_usuario", indentificacionusuario);
                                                System.Data.DataTable dt = new System.Data.DataTable("XD");
                                                SqlDataAdapter sda = new SqlDataAdapter(cmd);
                                                sda.Fill(dt);
                                                con.Close();
                                                respuesta += " Se descongeló con éxito la factura: " + plusu_numero_fact + ". ";

                                                if (planspormemoria != null)
                                                {
                                                    var valplanprevio = GetGim_planes_usuarioEntityToMovement(planspormemoria);
                                                    string jsonPrevio = valplanprevio != null ? l_plan.GetJSONFromEntity(valplanprevio) : "";
                                                    planspormemoria.plusu_dias_congelados = vdipasdiascongel;
                                                    planspormemoria.plusu_fecha_inicio = finicio;
                                                    planspormemoria.plusu_fecha_vcto = fhasta;
                                                    planspormemoria.plusu_usuario = plusu_usuario;
                                                    valplanusuario = GetGim_planes_usuarioEntityToMovement(planspormemoria);
                                                    if (valplanusuario != null)
                                                    {
                                                        string jsonActualizado = l_plan.GetJSONFromEntity(valplanusuario);
                                                        //Se almacena un registro de auditoría.
                                                        planusumov.InsertMovement("gim_planes_usuario", "Facturas", "U", planspormemoria.cdgimnasio, jsonPrevio, jsonActualizado);
                                                    }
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
                        string CStr = ctx.Connection.ConnectionString;
                        using (SqlConnection con = new SqlConnection(CStr))
                        {
                            using (SqlCommand cmd = new SqlCommand("[spCongelacionMasiva_Facturas]", con))
                            {
                                cmd.CommandType = CommandType.StoredProcedure;
                                cmd.CommandTimeout = 0;
                                cmd.Parameters.AddWithValue("@accion", "DesCongelacionMasiva");
                                cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                                cmd.Parameters.AddWithValue("@intsucursal", 0);
                                System.Data.DataTable dt = new System.Data.DataTable("XD");
                                SqlDataAdapter sda = new SqlDataAdapter(cmd);
                                sda.Fill(dt);
                                con.Close();
                                if (dt.Rows.Count > 0)
                                {
                                    respuesta += "Se descongeló " + dt.Rows.Count + " facturas con éxito. ";
                                }
                                else
                                {
                                    respuesta += "Se descongeló " + dt.Rows.Count + " facturas. ";
                                }
                            }
                        }

                    }
                }
                respuesta += " Usuario que realiza la acción: " + indentificacionusuario + "-" + plusu_usuario;
            }


            return respuesta;
        }
    }
}
