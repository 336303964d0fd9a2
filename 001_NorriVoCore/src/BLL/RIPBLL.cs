/*
 * Runs one stored procedure, spRIP, to build three date-range reports: users, transactions and
 * consultations. The @rip text tells the procedure which report to return. Each method widens its
 * dates to whole days and borrows only the connection string from the LINQ to SQL context. It then
 * runs the procedure through ADO.NET, fills a DataTable and converts the rows to the matching
 * entity list. The three methods share no state and can be called in any order.
 */
using System;
using System.Collections.Generic;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System.Data.SqlClient;
using System.Data;

namespace NorriVo.Core.BLL
{
    public class RIPBll
    {
        public List<eRIPUser> getRIPUser(DateTime initialDate, DateTime endDate, int branchID, int type, int cdgimnasio)
        {
            TimeSpan t1 = new TimeSpan(0, 0, 0);
            TimeSpan t2 = new TimeSpan(23, 59, 59);

            // Adding a zero TimeSpan to Date puts the start at midnight. A start of 14:30 becomes
            // 00:00:00 of the same day, so all rows from that first day are included.
            initialDate = initialDate.Date + t1;
            // Widens the end to the last second of its day. An end of 09:15 becomes 23:59:59 of
            // the same day, so the last day is counted in full and not cut off at the time of day
            // passed in.
            endDate = endDate.Date + t2;

            using (AbstractEntityDataContext ctx = new AbstractEntityDataContext())
            {
                // The context is used only to read its connection string. The query itself goes
                // through a separate SqlConnection.
                string conn = ctx.Connection.ConnectionString;

                using (SqlConnection myConnection = new SqlConnection(conn))
                {
                    using (SqlCommand cmd = new SqlCommand("spRIP", myConnection))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        // A CommandTimeout of zero means ADO.NET waits as long as the procedure
                        // takes. A long report will never fail with a timeout, but it can block
                        // the caller for a long time.
                        cmd.CommandTimeout = 0;
                        // The @rip value chooses which result set spRIP returns. Changing this
                        // text changes the report, so it must match what the procedure expects.
                        cmd.Parameters.AddWithValue("@rip", "User");
                        cmd.Parameters.AddWithValue("@initialDate", initialDate);
                        cmd.Parameters.AddWithValue("@endDate", endDate);
                        cmd.Parameters.AddWithValue("@branchID", branchID);
                        cmd.Parameters.AddWithValue("@type", type);
                        cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);

                        // create data adapter
                        using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                        {
                            // this will query your database and return the result to your datatable
                            DataTable dt = new DataTable();
                            // Fill opens the closed connection itself, runs the procedure and
                            // closes the connection again. With no matching rows, the table comes
                            // back with columns but no rows, and the converted list is then empty.
                            da.Fill(dt);

                            dt.TableName = "Resultado";

                            // These calls release the adapter, command and connection early. The
                            // enclosing using blocks dispose them again when the method returns.
                            da.Dispose();
                            cmd.Dispose();
                            myConnection.Close();
                            myConnection.Dispose();

                            List<eRIPUser> _lst = new List<eRIPUser>();
                            ConvertDataTableToList<eRIPUser> _conversor = new ConvertDataTableToList<eRIPUser>();
                            // The converter builds a new list from the table rows, so the empty
                            // list made just above is replaced by this one.
                            _lst = _conversor.DataTableToList(dt); //to convert DataTable to Collection of MyObject

                            return _lst;
                        }
                    }
                }
            }
        }

        public List<eRIPTransaction> getRIPTransaction(DateTime initialDate, DateTime endDate, int branchID, int cdgimnasio)
        {
            TimeSpan t1 = new TimeSpan(0, 0, 0);
            TimeSpan t2 = new TimeSpan(23, 59, 59);

            initialDate = initialDate.Date + t1;
            endDate = endDate.Date + t2;

            using (AbstractEntityDataContext ctx = new AbstractEntityDataContext())
            {
                string conn = ctx.Connection.ConnectionString;

                using (SqlConnection myConnection = new SqlConnection(conn))
                {
                    using (SqlCommand cmd = new SqlCommand("spRIP", myConnection))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.CommandTimeout = 0;
                        cmd.Parameters.AddWithValue("@rip", "Transaction");
                        cmd.Parameters.AddWithValue("@initialDate", initialDate);
                        cmd.Parameters.AddWithValue("@endDate", endDate);
                        cmd.Parameters.AddWithValue("@branchID", branchID);
                        cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);

                        // create data adapter
                        using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                        {
                            // this will query your database and return the result to your datatable
                            DataTable dt = new DataTable();
                            // Loads the rows synchronously into memory before any conversion, so a
                            // very wide date range holds the whole result set at once.
                            da.Fill(dt);

                            dt.TableName = "Resultado";

                            da.Dispose();
                            cmd.Dispose();
                            myConnection.Close();
                            myConnection.Dispose();

                            List<eRIPTransaction> _lst = new List<eRIPTransaction>();
                            ConvertDataTableToList<eRIPTransaction> _conversor = new ConvertDataTableToList<eRIPTransaction>();
                            _lst = _conversor.DataTableToList(dt); //to convert DataTable to Collection of MyObject

                            return _lst;
                        }
                    }
                }
            }
        }

        public List<eRIPConsultation> getRIPConsultation(DateTime initialDate, DateTime endDate, int branchID, int cdgimnasio)
        {
            TimeSpan t1 = new TimeSpan(0, 0, 0);
            TimeSpan t2 = new TimeSpan(23, 59, 59);

            initialDate = initialDate.Date + t1;
            endDate = endDate.Date + t2;

            using (AbstractEntityDataContext ctx = new AbstractEntityDataContext())
            {
                string conn = ctx.Connection.ConnectionString;

                using (SqlConnection myConnection = new SqlConnection(conn))
                {
                    using (SqlCommand cmd = new SqlCommand("spRIP", myConnection))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.CommandTimeout = 0;
                        cmd.Parameters.AddWithValue("@rip", "Consultation");
                        cmd.Parameters.AddWithValue("@initialDate", initialDate);
                        cmd.Parameters.AddWithValue("@endDate", endDate);
                        cmd.Parameters.AddWithValue("@branchID", branchID);
                        cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);

                        // create data adapter
                        using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                        {
                            // this will query your database and return the result to your datatable
                            DataTable dt = new DataTable();
                            // The procedure runs here. Any SQL error is thrown from Fill and
                            // leaves the method before the rows are converted.
                            da.Fill(dt);

                            dt.TableName = "Resultado";

                            da.Dispose();
                            cmd.Dispose();
                            myConnection.Close();
                            myConnection.Dispose();

                            List<eRIPConsultation> _lst = new List<eRIPConsultation>();
                            ConvertDataTableToList<eRIPConsultation> _conversor = new ConvertDataTableToList<eRIPConsultation>();
                            _lst = _conversor.DataTableToList(dt); //to convert DataTable to Collection of MyObject

                            return _lst;
                        }
                    }
                }
            }
        }
    }
}
