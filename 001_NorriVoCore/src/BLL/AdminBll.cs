/*
 * Looks up gim_usuarios records for administrative employees and checks their login. The two
 * lookup methods query the gim_usuarios table through a LINQ data context that each call creates
 * and disposes. LoginAdminSOLNOTRA instead reads connection strings and app settings from
 * configuration and runs the spUser_Empleados stored procedure over a plain SqlConnection. No
 * state is kept between calls, so the methods can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using NorriVo.Core.DAL;
using Errores;
using System.Configuration;

namespace NorriVo.Core.BLL
{
    public class AdminBll
    {
        /// <summary>
        /// Get data of docuement in base main for a employee
        /// </summary>
        /// <param name="Identificacion"></param>
        /// <returns></returns>
        public List<gim_usuarios> GetEmpleadoPorCedulaGimnasio(string Identificacion)
        {
            // Any failure is written through dLogs.EscribirError and then rethrown, so callers
            // still see the exception.
            try
            {
                using (AbstractEntityDataContext idbContext = new AbstractEntityDataContext())
                {
                    // Only active rows (estado "1") with profile 1 and an exact document match are
                    // returned; an unknown document gives an empty list, not null.
                    return (from p in idbContext.gim_usuarios where p.estado == "1" && p.usu_documento == Identificacion && p.usu_perfil == 1 select p).ToList();
                }
               
            }
            catch (Exception ex)
            {
                dLogs cLogs = new dLogs();
                cLogs.EscribirError(ex);
                throw ex;
            }
        }
        /// <summary>
        /// Get records employee .
        /// </summary>
        /// <param name="Identificacion"></param>
        /// <returns>Entity gim_usuarios </returns>
        public gim_usuarios GetEmpleadoByIdentificacion(string Identificacion)
        {
            using (AbstractEntityDataContext idbContext = new AbstractEntityDataContext())
            {
                // The trimmed input is matched against either the email or the document, so one
                // field serves both kinds of login name. With several matches the first row the
                // database returns wins, and with none the result is null.
                return (from p in idbContext.gim_usuarios where p.email == Identificacion.Trim() || p.usu_documento == Identificacion.Trim() select p).FirstOrDefault();
            }
        }
        /// <summary>
        /// Login employee administrative access the platform
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public gim_usuarios LoginAdminSOLNOTRA(string userName, string password)
        {
            using (AbstractEntityDataContext idbContext = new AbstractEntityDataContext())
            {
                string strcn = "";

                System.Configuration.ConnectionStringSettings CS;

                // This lookup's result is discarded; it still throws if the "strConexionSYLATOAdmin"
                // entry is absent.
                System.Configuration.ConfigurationManager.ConnectionStrings["strConexionSYLATOAdmin"].ToString();
                // This registration connection string is the one actually used: strcn starts empty
                // and nothing else assigns it, so the check further down always falls through to
                // strCnRegistro.
                CS = System.Configuration.ConfigurationManager.ConnectionStrings["strConexionGSWpasoRegistro"];
                string strCnRegistro = CS.ToString();
                // Both app settings are required; a missing key makes ToString throw before any
                // database work starts.
                string strPrefijo = System.Configuration.ConfigurationManager.AppSettings["PrefijoSYLATO"].ToString();
                string dbprincipal = System.Configuration.ConfigurationManager.AppSettings["dbPrincipal"].ToString();
                bool bitAmbiente = false;
                // bitAmbienteDLLO is optional: if it is absent, empty or not accepted by
                // FuncionesVarias.IsBool, bitAmbiente stays false.
                if (System.Configuration.ConfigurationSettings.AppSettings["bitAmbienteDLLO"] != null && System.Configuration.ConfigurationSettings.AppSettings["bitAmbienteDLLO"].ToString() != "")
                {
                    //Verifivo que sea un booleano
                    FuncionesVarias fv = new FuncionesVarias();
                    if (fv.IsBool(System.Configuration.ConfigurationManager.AppSettings["bitAmbienteDLLO"]) == true)
                    {
                        bitAmbiente = Convert.ToBoolean(System.Configuration.ConfigurationSettings.AppSettings["bitAmbienteDLLO"]);
                    }
                    else
                    {
                        bitAmbiente = false;
                    }
                }
                else
                {
                    bitAmbiente = false;
                }

                if (strcn.Trim() == "")
                {
                    strcn = strCnRegistro;
                }

                using (SqlConnection cn = new SqlConnection(strcn))
                {
                    cn.Open();

                    using (SqlCommand cm = new SqlCommand("spUser_Empleados", cn))
                    {
                        cm.CommandType = CommandType.StoredProcedure;
                        // A timeout of 0 lets the procedure run with no time limit.
                        cm.CommandTimeout = 0;
                        cm.Parameters.AddWithValue("@perfil", 1);
                        cm.Parameters.AddWithValue("@user", userName);
                        cm.Parameters.AddWithValue("@pwd", password);
                        cm.Parameters.AddWithValue("@Prefijo", strPrefijo);
                        if (bitAmbiente)
                        {
                            cm.Parameters.AddWithValue("@dbPrincipal", "TODOS");
                        }
                        else
                        {
                            cm.Parameters.AddWithValue("@dbPrincipal", dbprincipal);
                        }

                        using (SqlDataAdapter da = new SqlDataAdapter(cm))
                        {
                            DataTable dt = new DataTable();

                            // Fill copies the rows into the in-memory DataTable, so the adapter,
                            // command and connection can be released before the result is read.
                            da.Fill(dt);

                            da.Dispose();
                            cm.Dispose();
                            cn.Close();
                            cn.Dispose();

                            gim_usuarios entidad = new gim_usuarios();

                            // No matching row means a failed login and a null result. Otherwise
                            // only the first row is used, and only the user name, the document and
                            // the display name from the nameUser column are filled in.
                            if (dt == null || dt.Rows.Count == 0) return null;
                            entidad.usu_usuario = dt.Rows[0]["usu_usuario"].ToString();
                            entidad.usu_documento = dt.Rows[0]["usu_documento"].ToString();
                            entidad.nombre = dt.Rows[0]["nameUser"].ToString();
                            return entidad;
                        }
                    }
                }
            }
        }

    }
}
