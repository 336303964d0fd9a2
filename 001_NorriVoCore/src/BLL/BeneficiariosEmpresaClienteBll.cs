/*
 * Reads and maintains the beneficiaries that a client company, identified by its Nit, registers
 * within a gym identified by cdgimnasio. Each method opens its own data context through
 * instanciaOBJCn, which uses the gym-specific constructor only when the instance was built with a
 * non-zero gym code. The two list methods take that context's connection string and run ADO.NET
 * commands, mapping each result row by column name into an eListaBeneficiariosEmpresaCliente. The
 * lookup, insert, update and delete methods instead query the context's
 * gim_BeneficiariosEmpresaCliente table and match rows on trimmed beneficiary identification,
 * company Nit and gym code. No state is kept between calls besides the gym code given at
 * construction.
 */
namespace NorriVo.Core.BLL
{
    using NorriVo.Core.DAL;
    using NorriVo.Core.Entidades;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Linq;
    public class BeneficiariosEmpresaClienteBll
    {
        /// <summary>
        /// Gym code fixed at construction and used only to choose the data context constructor; the
        /// cdgimnasio arguments of the methods are separate and drive the filtering.
        /// </summary>
        private int _cdgimnasio = 0;

        public BeneficiariosEmpresaClienteBll(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }

        /// <summary>
        /// Leaves the gym code at 0, so every context this instance opens comes from the
        /// parameterless constructor.
        /// </summary>
        public BeneficiariosEmpresaClienteBll()
        {
            _cdgimnasio = 0;
        }

        /// <summary>
        /// Returns a new context on each call; the caller owns it, and every method here disposes
        /// it with a using block.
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
        /// Runs the stored procedure dbo.spListaBeneficiarios for one company and gym and maps
        /// every returned row. The result must contain each column read below. A DBNull in Fecha,
        /// cdgimnasio, IdSucursal, Valor, Seleccionado or FechaVencimiento makes the matching
        /// Convert call throw InvalidCastException, while a DBNull in a text column becomes an
        /// empty string through ToString.
        /// </summary>
        public List<eListaBeneficiariosEmpresaCliente> GetListaEneficiariosEmpresaCliente(string Nit, int cdgimnasio)
        {
            using (AbstractEntityDataContext comandos = instanciaOBJCn())
            {
                // The command runs on its own SqlConnection built from the context's connection
                // string, not on the context's connection.
                using (SqlConnection Conexion = new SqlConnection(comandos.Connection.ConnectionString))
                {
                    using (SqlCommand cmd = new SqlCommand())
                    {
                        cmd.CommandText = "dbo.spListaBeneficiarios";
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.Connection = Conexion;

                        Conexion.Open();

                        SqlDataReader DR;

                        // Each parameter gets an explicit SqlDbType after AddWithValue, so Nit is
                        // sent as varchar instead of the nvarchar that a .NET string would
                        // otherwise map to.
                        SqlParameter p = cmd.Parameters.AddWithValue("@Nit", Nit);
                        p.SqlDbType = SqlDbType.VarChar;

                        p = cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                        p.SqlDbType = SqlDbType.Int;

                        DR = cmd.ExecuteReader();

                        DataTable dt = new DataTable();
                        // Load reads the whole result into memory, which lets the connection be
                        // closed before the rows are mapped.
                        dt.Load(DR);
                        Conexion.Close();

                        List<eListaBeneficiariosEmpresaCliente> listabeneficiariosempresa = new List<eListaBeneficiariosEmpresaCliente>();

                        // An empty result gives an empty list, never null.
                        foreach (DataRow dr in dt.Rows)
                        {
                            eListaBeneficiariosEmpresaCliente BeneficiarioEmpresa = new eListaBeneficiariosEmpresaCliente();
                            BeneficiarioEmpresa.Fecha = Convert.ToDateTime(dr["Fecha"]);
                            BeneficiarioEmpresa.Nombres = dr["Nombres"].ToString();
                            BeneficiarioEmpresa.Apellidos = dr["Apellidos"].ToString();
                            BeneficiarioEmpresa.IdentificacionBen = dr["IdentificacionBen"].ToString();
                            BeneficiarioEmpresa.IdentificacionEmp = dr["IdentificacionEmp"].ToString();
                            BeneficiarioEmpresa.Correo = dr["Correo"].ToString();
                            BeneficiarioEmpresa.Telefono = dr["Telefono"].ToString();
                            BeneficiarioEmpresa.Sede = dr["Sede"].ToString();
                            BeneficiarioEmpresa.cdgimnasio = Convert.ToInt32(dr["cdgimnasio"]);
                            BeneficiarioEmpresa.IdSucursal = Convert.ToInt32(dr["IdSucursal"]);
                            BeneficiarioEmpresa.Valor = Convert.ToDecimal(dr["Valor"]);
                            BeneficiarioEmpresa.Seleccionado = Convert.ToBoolean(dr["Seleccionado"]);
                            BeneficiarioEmpresa.Plan = dr["Plan"].ToString();
                            BeneficiarioEmpresa.FechaVencimiento = Convert.ToDateTime(dr["FechaVencimiento"]);
                            BeneficiarioEmpresa.PlanVigente = dr["PlanVigente"].ToString();
                            listabeneficiariosempresa.Add(BeneficiarioEmpresa);
                        }
                        Conexion.Close();
                        return listabeneficiariosempresa;
                    }
                }

            }
        }


        /// <summary>
        /// Returns only beneficiaries with ben_Seleccionado = 1 whose client, branch, company,
        /// registration-step and plan rows belong to the same gym, and whose registration has
        /// reached step 4 or later. The inner joins drop any beneficiary that lacks one of these
        /// rows. The left join on branch plans keeps beneficiaries whose plan has no price at their
        /// branch, and the CASE then reports Valor as 0. DISTINCT collapses the duplicates that
        /// several registration-step rows for one email would produce. Results are ordered by
        /// employee identification.
        /// </summary>
        public List<eListaBeneficiariosEmpresaCliente> GetListaEneficiariosSeleccionadosEmpresaCliente(string Nit, int cdgimnasio)
        {

            string consulta =
                "SELECT   DISTINCT ben.[ben_dtmFechaRegistro] AS [Fecha] , LTRIM(RTRIM(cli.[cli_nombres])) AS [Nombres], (cli.[cli_primer_apellido] ) + cli.[cli_segundo_apellido] AS [Apellidos],  " +
                "ben.[ben_strIdentificacionBeneficiario] AS [IdentificacionBen], ben.[ben_strIdentificacionEmpleado] AS [IdentificacionEmp], cli.[cli_mail] AS [Correo], " +
                " cli.[cli_telefono] AS [Telefono],  " +
                "suc.[suc_strNombre] AS [Sede], ben.[cdgimnasio], ben.[ben_intSucursal] AS [IdSucursal], " +
                "(CASE   WHEN plasuc.[plansuc_floValor] is null THEN 0  ELSE plasuc.[plansuc_floValor]  END) AS  [Valor] , ben.[ben_Seleccionado] AS [Seleccionado], " +
                "pla.[pla_descripc] AS [Plan],    " +
                " pla.pla_codigo AS [IdPlan]" +
                 "FROM [gim_BeneficiariosEmpresaCliente] AS ben " +
                 "INNER JOIN [gim_clientes] cli ON  cli.[cli_identifi] = ben.ben_strIdentificacionBeneficiario " +
                 "INNER JOIN [gim_sucursales] AS suc ON  (ben.[ben_intSucursal] = suc.[suc_intpkIdentificacion] ) " +
                 "INNER JOIN [gim_Pasos_Registro] AS pr ON cli.[cli_mail] = pr.[pr_str_Usuario] " +
                 "INNER JOIN [gim_empresasclientes] AS empcli ON ben.[ben_strNitEmpresa] = empcli.[emprcli_strNit] " +
                 "INNER JOIN [gim_planes] AS pla ON pla.[pla_codigo] = ben.[ben_intPlan] " +
                 "LEFT JOIN [gim_planes_sucursal] AS plasuc ON plasuc.[plansuc_intpkSucursal]= ben.ben_intSucursal and  plasuc.[cdgimnasio] = ben.[cdgimnasio] AND plasuc.[plansuc_intpkPlan] = ben.[ben_intPlan] " +
                 "WHERE (LTRIM(RTRIM(ben.[ben_strNitEmpresa])) = @Nit) AND (ben.[cdgimnasio] = " + cdgimnasio + ") " +
                 " AND  cli.[cdgimnasio] = (ben.[cdgimnasio] ) "+
                 " AND (ben.[cdgimnasio] = suc.[cdgimnasio]) " +
                 "AND  (ben.[cdgimnasio] = empcli.[cdgimnasio]) " +
                 "AND  (ben.[cdgimnasio] = pr.[cdgimnasio]) " +
                 "AND   ben.ben_Seleccionado = 1 " +
                 "AND (pr.[pr_int_Numero_Paso] >= 4) " +
                 "AND (pla.[cdgimnasio] = " + cdgimnasio + ") " +
                 "ORDER BY ben.[ben_strIdentificacionEmpleado]";


            using (AbstractEntityDataContext comandos = instanciaOBJCn())
            {
                using (SqlConnection Conexion = new SqlConnection(comandos.Connection.ConnectionString))
                {
                    Conexion.Open();
                    using (SqlCommand cmd = new SqlCommand())
                    {
                        cmd.CommandText = consulta;
                        cmd.CommandType = CommandType.Text;
                        cmd.Connection = Conexion;
                        // A null Nit is sent as an empty string, so the query still runs and only
                        // matches companies whose trimmed Nit is empty.
                        cmd.Parameters.AddWithValue("@Nit", Nit ?? string.Empty);

                        DataTable dt = new DataTable();
                        // Fill uses the connection opened above and leaves it open, so it is
                        // closed explicitly after the mapping loop.
                        SqlDataAdapter da = new SqlDataAdapter(cmd);
                        da.Fill(dt);

                        List<eListaBeneficiariosEmpresaCliente> listabeneficiariosempresa = new List<eListaBeneficiariosEmpresaCliente>();

                        foreach (DataRow dr in dt.Rows)
                        {
                            eListaBeneficiariosEmpresaCliente BeneficiarioEmpresa = new eListaBeneficiariosEmpresaCliente();
                            BeneficiarioEmpresa.Fecha = Convert.ToDateTime(dr["Fecha"]);
                            BeneficiarioEmpresa.Nombres = dr["Nombres"].ToString();
                            BeneficiarioEmpresa.Apellidos = dr["Apellidos"].ToString();
                            BeneficiarioEmpresa.IdentificacionBen = dr["IdentificacionBen"].ToString();
                            BeneficiarioEmpresa.IdentificacionEmp = dr["IdentificacionEmp"].ToString();
                            BeneficiarioEmpresa.Correo = dr["Correo"].ToString();
                            BeneficiarioEmpresa.Telefono = dr["Telefono"].ToString();
                            BeneficiarioEmpresa.Sede = dr["Sede"].ToString();
                            BeneficiarioEmpresa.cdgimnasio = Convert.ToInt32(dr["cdgimnasio"]);
                            BeneficiarioEmpresa.IdSucursal = Convert.ToInt32(dr["IdSucursal"]);
                            BeneficiarioEmpresa.Valor = Convert.ToDecimal(dr["Valor"]);
                            BeneficiarioEmpresa.Seleccionado = Convert.ToBoolean(dr["Seleccionado"]);
                            BeneficiarioEmpresa.Plan = dr["Plan"].ToString();
                            // The query selects no expiry column, so FechaVencimiento here takes
                            // the registration date from Fecha.
                            BeneficiarioEmpresa.FechaVencimiento = Convert.ToDateTime(dr["Fecha"]);
                            // IdPlan is converted through its text form, so a DBNull would become
                            // an empty string and int.Parse would throw a FormatException.
                            BeneficiarioEmpresa.IdPlan = int.Parse(dr["IdPlan"].ToString());
                            listabeneficiariosempresa.Add(BeneficiarioEmpresa);
                        }
                        Conexion.Close();
                        return listabeneficiariosempresa;
                    }
                }
            }

        }

        /// <summary>
        /// The company's selected beneficiaries, under the name the company's beneficiary page
        /// calls; the same list as GetListaEneficiariosSeleccionadosEmpresaCliente.
        /// </summary>
        public List<eListaBeneficiariosEmpresaCliente> GetListaBeneficiariosSeleccionadosEmpresaCliente(string Nit, int cdgimnasio)
        {
            return GetListaEneficiariosSeleccionadosEmpresaCliente(Nit, cdgimnasio);
        }

        /// <summary>
        /// Lists the beneficiary identifications for one gym across all companies, whatever their
        /// selected flag, and keeps any repeated values. ToList runs the query before the context
        /// is disposed.
        /// </summary>
        public List<string> GetListaBeneficiariosSeleccionados(int cdgimnasio)
        {
            using (AbstractEntityDataContext comandos = instanciaOBJCn())
            {
                return comandos.gim_BeneficiariosEmpresaCliente.Where(p => p.cdgimnasio == cdgimnasio).Select(p => p.ben_strIdentificacionBeneficiario).ToList();
            }
        }

        /// <summary>
        /// Trims both sides of the identification and the Nit before comparing. Returns null when
        /// nothing matches, and if several rows match it returns the first row the database gives
        /// back.
        /// </summary>
        public gim_BeneficiariosEmpresaCliente GetBeneficiarioEmpresaClienteByIdentificacionBen(string Nit, string IdentificacionBen, int cdgimnasio)
        {
            using (AbstractEntityDataContext comandos = instanciaOBJCn())
            {
                return comandos.gim_BeneficiariosEmpresaCliente.FirstOrDefault(p =>  p.ben_strIdentificacionBeneficiario.Trim() == IdentificacionBen.Trim() && p.ben_strNitEmpresa.Trim() == Nit.Trim() && p.cdgimnasio == cdgimnasio);
            }
        }

        /// <summary>
        /// Returns true after the row is written. Otherwise it throws, either because the
        /// identification already exists for the same company and gym, or because SubmitChanges
        /// fails.
        /// </summary>
        public bool Insert(gim_BeneficiariosEmpresaCliente beneficiario)
        {
            using (AbstractEntityDataContext comandos = instanciaOBJCn())
            {
                gim_BeneficiariosEmpresaCliente beneficiarioOBJ = new gim_BeneficiariosEmpresaCliente();
                // Only records with this identification in the same company and gym are checked, and the
                // identification is trimmed on both sides before the comparison.
                beneficiarioOBJ = comandos.gim_BeneficiariosEmpresaCliente.FirstOrDefault(p => p.ben_strIdentificacionBeneficiario.Trim() == beneficiario.ben_strIdentificacionBeneficiario.Trim() && p.ben_strNitEmpresa == beneficiario.ben_strNitEmpresa && p.cdgimnasio == beneficiario.cdgimnasio);
                if (beneficiarioOBJ != null)
                {
                    if (beneficiarioOBJ.ben_strNitEmpresa == beneficiario.ben_strNitEmpresa)
                        throw new Exception("No se puede guardar el beneficiario porque ya está registrada la identificación " + beneficiario.ben_strIdentificacionBeneficiario + " en esta empresa. Es posible que el beneficiario no haya terminado su registro exitosamente.");
                }

                // The passed object itself is queued and written, so the caller's instance becomes
                // the inserted row of this short-lived context.
                comandos.gim_BeneficiariosEmpresaCliente.InsertOnSubmit(beneficiario);
                comandos.SubmitChanges();
                return true;
            }

        }

        /// <summary>
        /// Throws when no row matches. Only the fields copied below are changed, and the
        /// identification, Nit and gym code that locate the row stay as stored.
        /// </summary>
        public void Update(gim_BeneficiariosEmpresaCliente beneficiario)
        {
            using (AbstractEntityDataContext comandos = instanciaOBJCn())
            {
                gim_BeneficiariosEmpresaCliente beneficiarioOBJ = new gim_BeneficiariosEmpresaCliente();
                // The target row is found by trimmed identification, company Nit and gym; if none exists, an exception
                // is thrown instead of inserting a new row.
                beneficiarioOBJ = comandos.gim_BeneficiariosEmpresaCliente.FirstOrDefault(p => p.ben_strIdentificacionBeneficiario.Trim() == beneficiario.ben_strIdentificacionBeneficiario.Trim() && p.ben_strNitEmpresa == beneficiario.ben_strNitEmpresa && p.cdgimnasio == beneficiario.cdgimnasio);
                if (beneficiarioOBJ == null)
                    throw new Exception("No se puede actualizar el beneficiario porque este no existe. Por favor intente nuevamente");

                // Copies the registration date, branch, modified flag, selected flag, employee
                // identification and plan. All other columns keep their stored values.
                beneficiarioOBJ.ben_dtmFechaRegistro = beneficiario.ben_dtmFechaRegistro;
                beneficiarioOBJ.ben_intSucursal = beneficiario.ben_intSucursal;
                beneficiarioOBJ.ben_modificado = beneficiario.ben_modificado;
                beneficiarioOBJ.ben_Seleccionado = beneficiario.ben_Seleccionado;
                beneficiarioOBJ.ben_strIdentificacionEmpleado = beneficiario.ben_strIdentificacionEmpleado;

                beneficiarioOBJ.ben_intPlan = beneficiario.ben_intPlan;
                comandos.SubmitChanges();
            }

        }

        /// <summary>
        /// Removes the row that matches the trimmed identification, Nit and gym code. When no row
        /// matches, nothing is deleted, no exception is thrown, and SubmitChanges runs with no
        /// pending changes.
        /// </summary>
        public void Delete(gim_BeneficiariosEmpresaCliente beneficiario)
        {
            using (AbstractEntityDataContext comandos = instanciaOBJCn())
            {
                gim_BeneficiariosEmpresaCliente beneficiarioOBJ = new gim_BeneficiariosEmpresaCliente();
                beneficiarioOBJ = comandos.gim_BeneficiariosEmpresaCliente.FirstOrDefault(p => p.ben_strIdentificacionBeneficiario.Trim() == beneficiario.ben_strIdentificacionBeneficiario.Trim() && p.ben_strNitEmpresa == beneficiario.ben_strNitEmpresa && p.cdgimnasio == beneficiario.cdgimnasio);
                if (beneficiarioOBJ != null)
                    comandos.gim_BeneficiariosEmpresaCliente.DeleteOnSubmit(beneficiarioOBJ);

                comandos.SubmitChanges();
            }

        }


    }
}
