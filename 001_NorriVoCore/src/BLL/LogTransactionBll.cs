/*
 * Gives access to the LogTransaction table. Entities are read by id or all at once, inserted one
 * by one, and the transaction names known to a gym are listed through a stored procedure. Each
 * method opens and disposes its own LINQ to SQL context, so returned entities are detached from
 * any live context. getTransactions borrows that context's connection string for a direct ADO.NET
 * call.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace NorriVo.Core.BLL
{
    public class LogTransactionBll
    {
        public DAL.LogTransaction get(int id)
        {
            using (var context = new AbstractEntityDataContext())
            {
                // FirstOrDefault gives null when no row has this id.
                DAL.LogTransaction log = context.LogTransaction.Where(l => l.LogTransactionID == id).FirstOrDefault();
                return log;
            }
        }

        /// <summary>
        /// Loads every LogTransaction row with no filter or ordering.
        /// </summary>
        public List<DAL.LogTransaction> get()
        {
            using (var context = new AbstractEntityDataContext())
            {
                List<DAL.LogTransaction> log = context.LogTransaction.Select(l => l).ToList();
                return log;
            }
        }

        /// <summary>
        /// Calls spLogTransaction with the "getTransaction" process name and returns each row's
        /// Transaction column as the value of an EKeyValue. The key is left unset.
        /// </summary>
        public List<EKeyValue> getTransactions(int cdgimnasio)
        {
            using (var contex = new AbstractEntityDataContext())
            {

                string cns = contex.Connection.ConnectionString;
                using (SqlConnection con = new SqlConnection(cns))
                {
                    using (SqlCommand cmd = new SqlCommand("spLogTransaction", con))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.CommandTimeout = 0;
                        cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                        cmd.Parameters.AddWithValue("@process", "getTransaction");
                        using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                        {
                            DataTable dt = new DataTable();
                            da.Fill(dt);
                            dt.TableName = "Resultado";
                            // The adapter, command and connection are released as soon as the
                            // table is filled. The loop below only reads the DataTable already
                            // held in memory.
                            da.Dispose();
                            cmd.Dispose();
                            con.Close();
                            con.Dispose();
                            var lst = new List<EKeyValue>();
                            foreach (DataRow row in dt.Rows)
                            {
                                var item = new EKeyValue();
                                // Trim removes padding around the name, as fixed-width character
                                // columns return it.
                                item.value = row["Transaction"].ToString().Trim();
                                lst.Add(item);
                            }
                            return lst;
                        }
                    }
                }

            }
            
        }

        /// <summary>
        /// The insert is committed right away by SubmitChanges, in a context that is used only for
        /// this one entity.
        /// </summary>
        public void Insert(DAL.LogTransaction log)
        {
            using (var context = new AbstractEntityDataContext())
            {
                context.LogTransaction.InsertOnSubmit(log);
                context.SubmitChanges();
            }
        }
    }
}
