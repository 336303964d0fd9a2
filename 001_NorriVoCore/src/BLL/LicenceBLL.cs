/*
 * Builds licence information for gyms by combining the local gim_gimnasio records with results
 * from the UspTransaccionestblEmpresas stored procedure, reached through dConexion. GetLicences
 * and GetLicencedGyms both resolve a gym, look up its current plan, then collect module rows into
 * eLicences.Modules lists, prefixing registration and image paths with GetBasePath.
 * GetBranchPermission instead checks a plan payment for one branch. Every stored procedure helper
 * follows the same sequence: build the command with an @Operacion value, fill a DataTable, dispose
 * the adapter and call DescargarConexion. The gym id given to the constructor only picks which
 * data context is opened; the lookups use the id passed to each method.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.MelleTiaControler;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;
  
namespace NorriVo.Core.BLL
{
    public class LicenceBLL
    {
        /// Variables de clase
        private int _cdgimnasio = 0;

        public LicenceBLL()
        {
            _cdgimnasio = 0;
        }

        public LicenceBLL(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }

        /// <summary>
        /// Each call returns a new context that the caller owns and disposes in a using block; a
        /// _cdgimnasio of 0 takes the parameterless constructor, any other value the gym-specific
        /// one.
        /// </summary>
        private AbstractEntityDataContext instanciaOBJCn()
        {
            if (_cdgimnasio == 0)
            {
                return new AbstractEntityDataContext();
            }
            else
            {
                return new AbstractEntityDataContext(_cdgimnasio);
            }
        }

        /// <summary>
        /// When the gym is missing or has no IdMelleTia, this returns an empty eLicences whose
        /// hasPermission is left at its default.
        /// </summary>
        public eLicences GetLicences(int cdgimnasio)
        {
            
            var licence = new eLicences();

            // Resolved before any database work, so the configured path or the current request URL
            // is read even when the gym turns out to have no plan.
            string basePath = GetBasePath();

            using (var dc = instanciaOBJCn())
            {
                // Matches on the cdgimnasio argument, not on the id given to the constructor, and
                // only the first match is used.
                var gym = dc.gim_gimnasio.FirstOrDefault(x => x.cdgimnasio == cdgimnasio);
                
                if (gym != null && gym.IdMelleTia != null)
                {
                    /// Consultar plan vigente de Solnotra
                    var plan = ConsultadePlanVigente(gym.IdMelleTia.Value);

                    // Any row counts as a current plan; only the first row is read, so further
                    // rows are ignored.
                    if (plan.Rows.Count > 0)
                    {
                        licence.cdgimnasio = cdgimnasio;
                        licence.hasPermission = true;
                        // A DBNull in IdDetallePlan_DP makes Convert.ToInt32 throw
                        // InvalidCastException.
                        licence.planId = Convert.ToInt32(plan.Rows[0]["IdDetallePlan_DP"]);
                        // gim_urlRegistro is appended directly to the base path, so any separating
                        // slash has to come from one of the two values.
                        licence.autoregisterURL = basePath + gym.gim_urlRegistro;
                        licence.gymName = gym.gim_nombre_gimnasio;
                        /// Consultar modulos
                        List<eLicences.Modules> modules = new List<eLicences.Modules>();
                        /// Consultar los modulos estaticos
                        DataTable modulesStatics = ConsultadeModulosEstaticos(licence.planId.Value);
                        // With a planId of 0 the monitor lookup is skipped, but the static modules
                        // already fetched for plan 0 are still added below.
                        if (licence.planId != 0 && licence.planId != null)
                        {
                            /// Consultar el módulo de monitor del plan
                            DataTable plansSports = ConsultadeModulosPlan(licence.planId.Value);

                            // Only the first row becomes a module, so the list holds at most one
                            // monitor module and it always comes before the static ones.
                            if (plansSports.Rows.Count > 0)
                            {
                                var plansMod = new eLicences.Modules();
                                plansMod.moduleId = Convert.ToInt32(plansSports.Rows[0]["intpkIdModulo"]);
                                plansMod.module = plansSports.Rows[0]["strNombre"].ToString();
                                modules.Add(plansMod);
                            }
                        }

                        // Static modules are appended in the order the procedure returns them;
                        // nothing is compared with the monitor module, so a module present in both
                        // results appears twice.
                        foreach (DataRow row in modulesStatics.Rows)
                        {
                            var mod = new eLicences.Modules();
                            mod.moduleId = Convert.ToInt32(row["intpkIdModulo"]);
                            mod.module = row["strNombre"].ToString();
                            modules.Add(mod);
                        }
                        licence.modules = modules;
                    }
                    else
                    {
                        // Reached when the gym is linked but the plan query returns no rows;
                        // cdgimnasio, planId and modules stay unset in this case.
                        licence.hasPermission = false;
                    }
                }
            }
            
            return licence;
        }

        /// <summary>
        /// Returns true only when the gym has an IdMelleTia and the payment query returns at
        /// least one row for that plan and branch.
        /// </summary>
        public bool GetBranchPermission(int cdgimnasio, int branchId, int planId)
        {
            using (var dc = instanciaOBJCn())
            {
                // Same lookup as GetLicences; a missing gym or a null IdMelleTia falls through to
                // the final false.
                var gym = dc.gim_gimnasio.FirstOrDefault(x => x.cdgimnasio == cdgimnasio);

                if (gym != null && gym.IdMelleTia != null)
                {
                    /// Consultar pago del plan en Solnotra
                    var paymentPlan = ConsultadePagoPlan(gym.IdMelleTia.Value, planId, branchId);

                    // The answer depends only on the row count; no column of the payment row is
                    // read.
                    if (paymentPlan.Rows.Count > 0)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            return false;
        }
        
        /// <summary>
        /// Lists every company the procedure reports with a current plan and turns each one that
        /// maps to a local gym into an eLicences with hasPermission set to true. Unlike
        /// GetLicences, only the static modules are included, never the monitor module. Companies
        /// with no matching gim_gimnasio row are skipped without notice, so the list can be shorter
        /// than the procedure's result.
        /// </summary>
        public List<eLicences> GetLicencedGyms()
        {
            List<eLicences> listLicences = new List<eLicences>();

            var DtEmpresas = ConsultadeEmpresasPlanVigente();

            string basePath = GetBasePath();

            using (var dc = instanciaOBJCn())
            {
                foreach (DataRow row in DtEmpresas.Rows)
                {
                    // Runs one query per company row, comparing IdMelleTia with the converted
                    // intpkIdEmpresa; if several gyms share that id, only the first is used.
                    var gym = dc.gim_gimnasio.FirstOrDefault(x => x.IdMelleTia == Convert.ToInt32(row["intpkIdEmpresa"]));
                    // Converted before the gym check, so a DBNull plan id throws even for a
                    // company that would otherwise be skipped.
                    var planId = Convert.ToInt32(row["intpkIdDetallePlan"]);
                    if (gym != null && gym.IdMelleTia != null)
                    {
                        /// Consultar modulos
                        DataTable modulesStatics = ConsultadeModulosEstaticos(planId);
                        List<eLicences.Modules> modules = new List<eLicences.Modules>();

                        foreach (DataRow module in modulesStatics.Rows)
                        {
                            var mod = new eLicences.Modules();
                            mod.moduleId = Convert.ToInt32(module["intpkIdModulo"]);
                            mod.module = module["strNombre"].ToString();
                            modules.Add(mod);
                        }

                        // For a base path ending in a slash and a url_imagen of logo.png, gymImage
                        // ends in images/Gimnasios/logo.png after that base path.
                        listLicences.Add(new eLicences()
                        {
                            gymImage = basePath + "images/Gimnasios/" + gym.url_imagen,
                            gymName = gym.gim_nombre_gimnasio, 
                            cdgimnasio = gym.cdgimnasio, 
                            hasPermission = true,
                            planId = planId, 
                            autoregisterURL = basePath + gym.gim_urlRegistro,
                            modules = modules
                        });
                    }
                }
            }
                        
            return listLicences;
        }

        /// <summary>
        /// Metodo para consultar el plan vigente de una empresa en PAW
        /// </summary>
        /// <param name="intfkIdEmpresa"></param>
        /// <returns></returns>
        public DataTable ConsultadePlanVigente(int intfkIdEmpresa)
        {
            // Sends operation ValidarPlanSYLATO with a company id, which the callers take from the
            // gym's IdMelleTia.
            try
            {
                dConexion dConexion = new dConexion();
                SqlCommand sqlComando;
                SqlDataAdapter sqlAdaptador;
                DataTable dtTabla = new DataTable();

                sqlComando = new SqlCommand();
                // ObtenerConexionSP and DescargarConexion are paired on the same dConexion
                // instance created just above.
                sqlComando.Connection = dConexion.ObtenerConexionSP();
                sqlComando.CommandType = CommandType.StoredProcedure;
                sqlComando.CommandText = "UspTransaccionestblEmpresas";
                sqlComando.Parameters.Add("@Operacion", SqlDbType.NVarChar).Value = "ValidarPlanSYLATO";
                sqlComando.Parameters.Add("@intpkIdEmpresa", SqlDbType.Int).Value = intfkIdEmpresa;

                sqlAdaptador = new SqlDataAdapter(sqlComando);
                // Fill opens the connection itself if it is closed and restores it to the state it
                // found it in.
                sqlAdaptador.Fill(dtTabla);
                sqlAdaptador.Dispose();
                dConexion.DescargarConexion();

                return dtTabla;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Metodo para consultar los modulos estaticos en MelleTia por plan.
        /// </summary>
        /// <param name="intfkIdDetallePlan"></param>
        /// <returns></returns>
        public DataTable ConsultadeModulosEstaticos(int intfkIdDetallePlan)
        {
            try
            {
                dConexion dConexion = new dConexion();
                SqlCommand sqlComando;
                SqlDataAdapter sqlAdaptador;
                DataTable dtTabla = new DataTable();

                sqlComando = new SqlCommand();
                sqlComando.Connection = dConexion.ObtenerConexionSP();
                sqlComando.CommandType = CommandType.StoredProcedure;
                sqlComando.CommandText = "UspTransaccionestblEmpresas";
                // ValidarModulosEstaticos takes the plan detail id, which the callers read from
                // IdDetallePlan_DP or intpkIdDetallePlan.
                sqlComando.Parameters.Add("@Operacion", SqlDbType.NVarChar).Value = "ValidarModulosEstaticos";
                sqlComando.Parameters.Add("@iddetalleplan", SqlDbType.Int).Value = intfkIdDetallePlan;

                sqlAdaptador = new SqlDataAdapter(sqlComando);
                sqlAdaptador.Fill(dtTabla);
                sqlAdaptador.Dispose();
                dConexion.DescargarConexion();

                return dtTabla;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Returns the monitor module rows for a plan detail id through operation
        /// ListarModuloMonitorPorPlan; GetLicences reads intpkIdModulo and strNombre from the first
        /// row only.
        /// </summary>
        public DataTable ConsultadeModulosPlan(int intfkIdDetallePlan)
        {
            try
            {
                dConexion dConexion = new dConexion();
                SqlCommand sqlComando;
                SqlDataAdapter sqlAdaptador;
                DataTable dtTabla = new DataTable();

                sqlComando = new SqlCommand();
                sqlComando.Connection = dConexion.ObtenerConexionSP();
                sqlComando.CommandType = CommandType.StoredProcedure;
                sqlComando.CommandText = "UspTransaccionestblEmpresas";
                sqlComando.Parameters.Add("@Operacion", SqlDbType.NVarChar).Value = "ListarModuloMonitorPorPlan";
                sqlComando.Parameters.Add("@iddetalleplan", SqlDbType.Int).Value = intfkIdDetallePlan;

                sqlAdaptador = new SqlDataAdapter(sqlComando);
                sqlAdaptador.Fill(dtTabla);
                sqlAdaptador.Dispose();
                dConexion.DescargarConexion();

                return dtTabla;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Checks a plan payment for one company, plan detail and branch; GetBranchPermission
        /// treats any returned row as permission.
        /// </summary>
        public DataTable ConsultadePagoPlan(int intpkIdEmpresa, int iddetalleplan, int idsucursal)
        {
            try
            {
                dConexion dConexion = new dConexion();
                SqlCommand sqlComando;
                SqlDataAdapter sqlAdaptador;
                DataTable dtTabla = new DataTable();

                sqlComando = new SqlCommand();
                sqlComando.Connection = dConexion.ObtenerConexionSP();
                sqlComando.CommandType = CommandType.StoredProcedure;
                sqlComando.CommandText = "UspTransaccionestblEmpresas";
                sqlComando.Parameters.Add("@Operacion", SqlDbType.VarChar).Value = "ValidarPagoPlan";
                sqlComando.Parameters.Add("@intpkIdEmpresa", SqlDbType.Int).Value = intpkIdEmpresa;
                sqlComando.Parameters.Add("@iddetalleplan", SqlDbType.Int).Value = iddetalleplan;
                sqlComando.Parameters.Add("@idsucursal", SqlDbType.Int).Value = idsucursal;

                sqlAdaptador = new SqlDataAdapter(sqlComando);
                sqlAdaptador.Fill(dtTabla);
                sqlAdaptador.Dispose();
                dConexion.DescargarConexion();

                return dtTabla;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Takes no arguments because the application code is fixed in the command, so the result
        /// covers only companies with a current plan for that application; GetLicencedGyms reads
        /// intpkIdEmpresa and intpkIdDetallePlan from each row.
        /// </summary>
        public DataTable ConsultadeEmpresasPlanVigente()
        {
            try
            {
                dConexion dConexion = new dConexion();
                SqlCommand sqlComando;
                SqlDataAdapter sqlAdaptador;
                DataTable dtTabla = new DataTable();

                sqlComando = new SqlCommand();
                sqlComando.Connection = dConexion.ObtenerConexionSP();
                sqlComando.CommandType = CommandType.StoredProcedure;
                sqlComando.CommandText = "UspTransaccionestblEmpresas";
                sqlComando.Parameters.Add("@Operacion", SqlDbType.NVarChar).Value = "ListarEmpresasConPlanVigente";
                sqlComando.Parameters.Add("@intfkIdAplicacion", SqlDbType.Int).Value = 8; // código APP SYLATO en PAW

                sqlAdaptador = new SqlDataAdapter(sqlComando);
                sqlAdaptador.Fill(dtTabla);
                sqlAdaptador.Dispose();
                dConexion.DescargarConexion();

                return dtTabla;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Returns the appSettings path value whenever it exists, even if it is empty. Otherwise it
        /// joins the scheme, host and port from GetLeftPart(UriPartial.Authority) with
        /// ApplicationPath, so without the setting it needs a live HttpContext. For an application
        /// at the site root ApplicationPath is a single slash, so the result ends in a slash.
        /// </summary>
        public string GetBasePath()
        {
            string basePath = System.Configuration.ConfigurationManager.AppSettings["path"];

            if (basePath == null)
            {
                basePath = HttpContext.Current.Request.Url.GetLeftPart(UriPartial.Authority) + HttpContext.Current.Request.ApplicationPath;
            }

            return basePath;
        }
    }
}
