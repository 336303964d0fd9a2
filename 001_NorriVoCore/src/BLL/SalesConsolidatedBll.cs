/*
 * Produces consolidated sales reports for a gym. One stored procedure returns the sales detail as
 * a single JSON string, another returns payment-method totals as a DataTable, and a LINQ query
 * lists the consolidated concepts. The gym id given to the constructor only chooses which data
 * context, and so which connection string, is used. The report methods take their own cdgimnasio
 * to pass to the procedures. Each method opens and disposes its own context and, for the
 * procedures, a separate SqlConnection.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System.Collections.Generic;
using System.Data;
using System.Data.Linq;
using System.Data.SqlClient;
using System.Linq;

namespace NorriVo.Core.BLL
{
    public class SalesConsolidatedBll
    {
        private AbstractEntityDataContext db;
        /// <summary>
        /// A value of 0 means no gym was given, and the default context is used.
        /// </summary>
        int _cdgimnasio = 0;

        public SalesConsolidatedBll(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }

        public SalesConsolidatedBll()
        {
            _cdgimnasio = 0;
        }

        /// <summary>
        /// For example, new SalesConsolidatedBll(5) builds contexts with
        /// AbstractEntityDataContext(5), while the parameterless constructor leaves the id at 0 and
        /// uses the default context constructor.
        /// </summary>
        private AbstractEntityDataContext instanciaOBJCn()
        {
            if (this._cdgimnasio == 0)
            {
                return new AbstractEntityDataContext();
            }
            else
            {
                return new AbstractEntityDataContext(this._cdgimnasio);
            }
        }

        /// <summary>
        /// Returns a json string of sales consolidated.
        /// </summary>
        /// <returns></returns>
        public string salesConsolidatedJSON(int cdgimnasio, eConsolidatedOptions opts)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                System.Data.DataTable dtResult = new System.Data.DataTable();
                // The context serves only as a source for the connection string, and the procedure
                // runs on a plain SqlConnection built from it.
                string cn = db.Connection.ConnectionString;

                using (SqlConnection cnn = new SqlConnection(cn))
                {
                    cnn.Open();
                    using (SqlCommand cmd = new SqlCommand("spGenerateConsolidatedDetail", cnn))
                    {
                        cmd.CommandType = System.Data.CommandType.StoredProcedure;
                        // A timeout of 0 removes the command's time limit, so a long-running
                        // procedure is not cut off.
                        cmd.CommandTimeout = 0;
                        // The cdgimnasio argument goes to the procedure as given, so it can differ
                        // from the gym id that picked the connection.
                        cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                        cmd.Parameters.AddWithValue("@cdsucursal", opts.idBranch);
                        cmd.Parameters.AddWithValue("@FechaDesde", opts.dateFrom);
                        cmd.Parameters.AddWithValue("@FechaHasta", opts.dateTo);
                        cmd.Parameters.AddWithValue("@nit", opts.nit); 
                        cmd.Parameters.AddWithValue("@IncludeRenewedClients", opts.isIncludeRenewedClients);

                        using (SqlDataReader dr = cmd.ExecuteReader())
                        {
                            string jsonStrResult = string.Empty;

                            // Only the first column of the first row is read, and when the
                            // procedure returns no rows the result stays an empty string.
                            if (dr.Read()) {
                                jsonStrResult = string.IsNullOrEmpty(dr.GetString(0)) ? string.Empty : dr.GetString(0);                            
                            }

                            dr.Close();

                            return jsonStrResult;
                        }
                    }
                }

            }
        }

        public System.Data.DataTable paymentMethodsConsolidated(int cdgimnasio, eConsolidatedOptions opts)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                System.Data.DataTable dtResult = new System.Data.DataTable();
                string cn = db.Connection.ConnectionString;
                using (SqlConnection cnn = new SqlConnection(cn))
                {
                    cnn.Open();
                    using (SqlCommand cmd = new SqlCommand("spPaymentMethodConsolidated", cnn))
                    {
                        cmd.CommandType = System.Data.CommandType.StoredProcedure;
                        cmd.CommandTimeout = 0;
                        // Sends the same filters as the JSON report except the renewed-clients
                        // flag, which is not sent here.
                        cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                        cmd.Parameters.AddWithValue("@cdsucursal", opts.idBranch);
                        cmd.Parameters.AddWithValue("@fechaDesde", opts.dateFrom);
                        cmd.Parameters.AddWithValue("@fechaHasta", opts.dateTo);
                        cmd.Parameters.AddWithValue("@nit", opts.nit);    
                        using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                        {
                            System.Data.DataTable dt = new System.Data.DataTable();
                            // Fill reads every row of the procedure's first result set into a new
                            // table, which is then named "Resultado".
                            da.Fill(dt);
                            dt.TableName = "Resultado";
                            return dt;
                        }
                    }
                }
            }
        }
        public List<eConsolidatedItems> getConcepts()
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {

                    // Concepts are sorted by type and then by order within each type. ToList runs
                    // the query before the context is disposed.
                    List<eConsolidatedItems> res = db.SalesConsolidatedConcepts
                                                    .OrderBy(A => A.type).
                                                    ThenBy(A => A.order)
                                                    .Select(A => new eConsolidatedItems()
                                                    {
                                                        idConcept = A.idConcept,
                                                        concept = A.concept,
                                                        description = A.description,
                                                        idGoal = A.idGoal,
                                                        detailByPlan = A.detailByPlan,
                                                        globalAffiliate = A.globalAffiliate,
                                                        idDetail= A.idDetail
                                                    }
                        ).ToList();
                    return res;
                }
            }

        }
    }
