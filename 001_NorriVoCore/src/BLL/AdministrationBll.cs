/*
 * Wraps the stored procedures spAdministration, spAdminFeeConfiguration and spPeriodDetailBuy for
 * administration-fee configuration and the related period details. Every method follows the same
 * pattern: it reads a connection string from a new AbstractEntityDataContext, opens its own
 * SqlConnection, adds parameters chosen by an action string, fills a DataSet and returns it
 * unchanged. The action value picks the procedure's branch, and several methods send a different
 * parameter set for each action. Period-detail rows use the same @afc_intId as the fee
 * configuration they belong to. Nothing is kept between calls.
 */
namespace NorriVo.Core.BLL
{
    using NorriVo.Core.DAL;
    using NorriVo.Core.Entidades;
    using System;
    using System.Data;
    using System.Data.SqlClient;

    public class AdministrationBll
    {
        /// <summary>
        /// Calls spAdministration with gym, cashing id and action, and passes no date or client.
        /// The context here is built without the gym id, unlike the fee-configuration methods
        /// below.
        /// </summary>
        public DataSet GetAdminFeeConfig(string action, int addCashingAdmin, int gymId)
        {
            using (AbstractEntityDataContext dcx = new AbstractEntityDataContext())
            {
                string strcnx = dcx.Connection.ConnectionString;
                using (SqlConnection cnx = new SqlConnection(strcnx))
                {
                    SqlCommand cmd = new SqlCommand("spAdministration", cnx);
                    // A timeout of 0 lets the procedure run with no time limit;
                    // SqlDataAdapter.Fill opens and closes the connection itself.
                    cmd.CommandTimeout = 0;
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@gymId", gymId);
                    cmd.Parameters.AddWithValue("@cashingId", addCashingAdmin);
                    cmd.Parameters.AddWithValue("@action", action);
                    SqlDataAdapter da = new SqlDataAdapter(cmd);
                    DataSet ds = new DataSet();
                    da.Fill(ds);
                    da.Dispose();
                    cmd.Dispose();
                    cnx.Close();
                    cnx.Dispose();
                    return ds;
                }
            }
        }

        /// <summary>
        /// Shares spAdministration with GetAdminFeeConfig but sends a first-plan date and a client
        /// id instead of a cashing id. The action string decides which of these parameter sets the
        /// procedure reads.
        /// </summary>
        public DataSet GetAdministrationCashing(string action, DateTime dateFirstPlan, string clientId, int gymId)
        {
            using (AbstractEntityDataContext dcx = new AbstractEntityDataContext())
            {
                string strcnx = dcx.Connection.ConnectionString;
                using (SqlConnection cnx = new SqlConnection(strcnx))
                {
                    SqlCommand cmd = new SqlCommand("spAdministration", cnx);
                    cmd.CommandTimeout = 0;
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@dateFirstPlan", dateFirstPlan);
                    cmd.Parameters.AddWithValue("@clientId", clientId);
                    cmd.Parameters.AddWithValue("@action", action);
                    cmd.Parameters.AddWithValue("@gymId", gymId);
                    SqlDataAdapter da = new SqlDataAdapter(cmd);
                    DataSet ds = new DataSet();
                    da.Fill(ds);
                    da.Dispose();
                    cmd.Dispose();
                    cnx.Close();
                    cnx.Dispose();
                    return ds;
                }
            }
        }

        /// <summary>
        /// Runs spAdminFeeConfiguration on a connection built for dato.gymId. The parameter set
        /// depends on dato.action, and the string comparison is exact and case-sensitive.
        /// </summary>
        public DataSet CuotadeAdministracion(eCuotaAdministracion dato)
        {
            using (AbstractEntityDataContext dcx = new AbstractEntityDataContext(dato.gymId))
            {
                string strcnx = dcx.Connection.ConnectionString;
                using (SqlConnection cnx = new SqlConnection(strcnx))
                {
                    SqlCommand cmd = new SqlCommand("spAdminFeeConfiguration", cnx);
                    cmd.CommandTimeout = 0;
                    cmd.CommandType = CommandType.StoredProcedure;
                    // Insert and Update share one full parameter list, so the procedure tells them
                    // apart only through @strAction. For example, an Update sends the existing
                    // intcodigo as @afc_intId.
                    if (dato.action == "Insert" || dato.action == "Update")
                    {
                        cmd.Parameters.AddWithValue("@cdgimnasio", dato.gymId);
                        cmd.Parameters.AddWithValue("@afc_intId", dato.intcodigo);
                        cmd.Parameters.AddWithValue("@per_intId", dato.intPeriocidad);
                        cmd.Parameters.AddWithValue("@afc_intPeriodsNumber", dato.intNumerodePeriodos);
                        cmd.Parameters.AddWithValue("@afc_strDescription", dato.descripcion);
                        // The expiration-period flag is always sent as false, whatever dato holds.
                        cmd.Parameters.AddWithValue("@afc_bitExpirationPeriod", false);
                        cmd.Parameters.AddWithValue("@afc_bitState", dato.Estado);
                        cmd.Parameters.AddWithValue("@afc_dtmDateApply", dato.FechaAplica);
                        cmd.Parameters.AddWithValue("@afc_strModifiedUser", dato.usuario);
                        cmd.Parameters.AddWithValue("@strAction", dato.action);
                        cmd.Parameters.AddWithValue("@nro_cobro", dato.codigoCobroAdicional);
                        cmd.Parameters.AddWithValue("@cobro_adi_sucursal", dato.intsucursal);
                    }
                    else
                    {
                        // SelectToGrid sends only the gym and the action. An action matching none
                        // of these branches still runs the procedure, with no parameters at all.
                        if (dato.action == "SelectToGrid")
                        {
                            cmd.Parameters.AddWithValue("@cdgimnasio", dato.gymId);
                            cmd.Parameters.AddWithValue("@strAction", dato.action);
                        }
                    }
                    SqlDataAdapter da = new SqlDataAdapter(cmd);
                    DataSet ds = new DataSet();
                    da.Fill(ds);
                    da.Dispose();
                    cmd.Dispose();
                    cnx.Close();
                    cnx.Dispose();
                    return ds;
                }
            }
        }

        /// <summary>
        /// Runs spPeriodDetailBuy for the fee configuration identified by dato.idCuotaAdmin, on a
        /// connection built for dato.cdgimnasio. The Action value picks the parameter set.
        /// </summary>
        public DataSet DetallePeriodo(ePeriodoDetalle dato)
        {
            using (AbstractEntityDataContext dcx = new AbstractEntityDataContext(dato.cdgimnasio))
            {
                string strcnx = dcx.Connection.ConnectionString;
                using (SqlConnection cnx = new SqlConnection(strcnx))
                {
                    SqlCommand cmd = new SqlCommand("spPeriodDetailBuy", cnx);
                    cmd.CommandTimeout = 0;
                    cmd.CommandType = CommandType.StoredProcedure;
                    // Insert sends the initial, final and cashing months of one period, together
                    // with the user who made the change.
                    if (dato.Action == "Insert")
                    {
                        cmd.Parameters.AddWithValue("@cdgimnasio", dato.cdgimnasio);
                        cmd.Parameters.AddWithValue("@afc_intId", dato.idCuotaAdmin);
                        cmd.Parameters.AddWithValue("@pdb_intInitialMonthPeriod", dato.intMesinicial);
                        cmd.Parameters.AddWithValue("@pdb_intFinalMonthPeriod", dato.intMesfinal);
                        cmd.Parameters.AddWithValue("@pdb_intCashingMonth", dato.intMescobro);
                        cmd.Parameters.AddWithValue("@pdb_strModifiedUser", dato.usuario);
                        cmd.Parameters.AddWithValue("@strAction", dato.Action);
                    }
                    else
                    {
                        // Delete sends only the gym and the fee id, so it targets the detail rows
                        // by fee rather than by month. Any other Action runs the procedure with no
                        // parameters.
                        if (dato.Action == "Delete")
                        {
                            cmd.Parameters.AddWithValue("@cdgimnasio", dato.cdgimnasio);
                            cmd.Parameters.AddWithValue("@afc_intId", dato.idCuotaAdmin);
                            cmd.Parameters.AddWithValue("@strAction", dato.Action);
                        }
                    }
                    SqlDataAdapter da = new SqlDataAdapter(cmd);
                    DataSet ds = new DataSet();
                    da.Fill(ds);
                    da.Dispose();
                    cmd.Dispose();
                    cnx.Close();
                    cnx.Dispose();
                    return ds;
                }
            }
        }

        /// <summary>
        /// Loads a single fee configuration by its id, using the fixed action "SeleccionaUno" of
        /// spAdminFeeConfiguration. The result is returned as a raw DataSet for the caller to read.
        /// </summary>
        public DataSet EdicionCuotadeAdministracion(int codigo, int gymId)
        {
            using (AbstractEntityDataContext dcx = new AbstractEntityDataContext(gymId))
            {
                string strcnx = dcx.Connection.ConnectionString;
                using (SqlConnection cnx = new SqlConnection(strcnx))
                {
                    SqlCommand cmd = new SqlCommand("spAdminFeeConfiguration", cnx);
                    cmd.CommandTimeout = 0;
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@cdgimnasio", gymId);
                    cmd.Parameters.AddWithValue("@strAction", "SeleccionaUno");
                    cmd.Parameters.AddWithValue("@afc_intId", codigo);
                    SqlDataAdapter da = new SqlDataAdapter(cmd);
                    DataSet ds = new DataSet();
                    da.Fill(ds);
                    da.Dispose();
                    cmd.Dispose();
                    cnx.Close();
                    cnx.Dispose();
                    return ds;
                }
            }
        }
    }
}
