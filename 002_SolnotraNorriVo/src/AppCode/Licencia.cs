/*
 * Decides whether a branch may keep adding clients under its licence plan. It reads plan rows for
 * the company from a SOAP service and active clients for the branch from a stored procedure. It
 * then compares the client count with that branch's configured limit. The result is an empty
 * string when creation is allowed; otherwise it is an HTML message (with </br> breaks) for the
 * user.
 */
using NorriVo.Core.DAL;
using Solnotra.NorriVo.wsMelleTia;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;

namespace Solnotra.NorriVo.AppCode
{
    public class Licencia
    {



        /// <summary>
        /// validar vigencia de solnotra paw
        /// </summary>
        /// <param name="IdMelleTia"></param>
        /// <returns></returns>
        public string ValidarMaximoClientesActivos(int IdMelleTia, int cdgimnasio, int IdSucursal)
        {

            // Stays empty when the branch is under its limit; the caller treats a non-empty return
            // as a block message.
            string retorna = "";
            string mensaje = "";
            int IdEmpresa = 0;
            IdEmpresa = System.Convert.ToInt32(IdMelleTia);
            DataTable dt_DatosPlan = new DataTable("XD");

            using (var client = new wsMelleTiaSoapClient())
            {
                // Plan rows carry, per row, a branch code (intCodigo_S), a client limit
                // (intMaximoClientesActivos_S) and a plan end date (datFechaFin_PD).
                dt_DatosPlan = client.PlanEmpresaVigente("", IdEmpresa);
            }

            DataTable dt_DatosClientes = new DataTable("X");
            // Each returned row counts as one active client; only the row count is used.
            dt_DatosClientes = ConsultaClienteVigentes(cdgimnasio, IdSucursal);

            int Cantidad_Clientes_Permitidos = 0;
            Int32 Cantidad_Usuarios_Registrados = 0;
            DateTime Fecha_Validar_Plan = DateTime.Now.Date;

            if (dt_DatosPlan.Rows.Count > 0)
            {
                // The plan end date is read from the first row alone, whichever branch it belongs
                // to.
                Fecha_Validar_Plan = System.Convert.ToDateTime(dt_DatosPlan.Rows[0]["datFechaFin_PD"].ToString());
                for (int j = 0; j < dt_DatosPlan.Rows.Count; j++)
                {

                    // The first row whose branch code equals IdSucursal sets the limit and ends
                    // the scan; with no match the limit stays 0. Example: rows for branches 3 and
                    // 7 with IdSucursal 7 take the second row's limit.
                    if (System.Convert.ToInt32(dt_DatosPlan.Rows[j]["intCodigo_S"].ToString()) == IdSucursal)
                    {
                        Cantidad_Clientes_Permitidos = System.Convert.ToInt32(dt_DatosPlan.Rows[j]["intMaximoClientesActivos_S"].ToString());
                        break;
                    }
                    Cantidad_Clientes_Permitidos = 0;



                }
            }
            else
            {
                Cantidad_Clientes_Permitidos = 0;  //datos de la licencia no disponibles
            }


            if (dt_DatosClientes.Rows.Count > 0)
            {
                Cantidad_Usuarios_Registrados = dt_DatosClientes.Rows.Count;
            }
            else
            {
                Cantidad_Usuarios_Registrados = 0;
            }
            // A limit of 0 covers three cases alike: no plan rows, no row for this branch, or a
            // configured limit of 0. All of them return the missing-parameter message rather than
            // a limit message.
            if (Cantidad_Clientes_Permitidos > 0)
            {
                if (DateTime.Now.Date > Fecha_Validar_Plan.Date)
                {
                    //fecha actual mayor fecha fin
                    if (DateTime.Now.Date > Fecha_Validar_Plan.Date.AddDays(15))
                    {
                        //fecha enctual mayor fecha fin cobro bloqueo total
                    }
                    else
                    {
                        // fehca actual menor o igual a fecha fin cobro debe pagar
                        TimeSpan ts = Fecha_Validar_Plan.Date.AddDays(15) - DateTime.Now;
                        double totalDias = 0;
                        totalDias = ts.Days;
                        double diasFalta = 0;
                        diasFalta = 15 - totalDias;
                    }

                }
                else
                {
                    //fecha actual menor fecha fin cobro licencia dentro del mes vigente
                    mensaje = "";
                }

                // Example: with a limit of 50, 50 registered clients return the limit message,
                // while 49 return an empty string.
                if (Cantidad_Usuarios_Registrados >= Cantidad_Clientes_Permitidos)
                {
                    //cantidad registros clientes en la base de datos mayor o igual que la cantidad de usuarios permitidos
                    retorna = " Se ha alcanzado el límite máximo de clientes permitidos por la licencia(su límite para esta sucursal es " + Cantidad_Clientes_Permitidos + " clientes). No podrá crear nuevas facturas ni cortesías. </br>Por favor póngase en contacto con el personal de soporte técnico de Solnotra Avance.";
                }
                else
                {
                    retorna = "";
                }

            }
            else
            {
                retorna = " La sucursal seleccionada no se encontró el parametro de clientes activos permitidos configurado </br>Por favor póngase en contacto con el personal de soporte técnico de Solnotra Avance.";
            }
            return (mensaje + retorna);

        }


        public DataTable ConsultaClienteVigentes(int cdgimnasio, int intsucursal)
        {
            // The data context is opened only to read the connection string for this cdgimnasio.
            using (var context = new AbstractEntityDataContext(cdgimnasio))
            {
                string ConexionECM = context.Connection.ConnectionString;
                using (var cnn = new SqlConnection(ConexionECM))
                using (var cmd = new SqlCommand("[spClientesconPlanesActivos]", cnn))
                {
                    cmd.CommandType = System.Data.CommandType.StoredProcedure;
                    // A timeout of 0 lets the stored procedure run without a time limit.
                    cmd.CommandTimeout = 0;
                    cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                    cmd.Parameters.AddWithValue("@intsucursal", intsucursal);
                    DataTable dt = new DataTable("XD");
                    SqlDataAdapter da = new SqlDataAdapter(cmd);
                    // Fill opens and closes the connection itself when it is closed, so no
                    // explicit Open is needed.
                    da.Fill(dt);
                    // Devolver los valores
                    if (dt != null) return dt; else return new DataTable();


                }
            }

        }



    }
}
