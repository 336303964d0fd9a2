/*
 * Turns the rows of a report of additional entries into typed report objects. getAdditionalIncome
 * runs the stored procedure sp_InformeIngresoAdicional with gym, branch, company and
 * date/time-range filters, and returns the raw DataSet. getReportAdditionalIncome calls it and
 * maps each row of the first table onto an eRptAdditionalIncome. No state is shared between calls;
 * each call opens its own connection.
 */
namespace NorriVo.Core.BLL
{
    using NorriVo.Core.DAL;
    using NorriVo.Core.Entidades;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;

    public class AdditionalIncomeBLL
    {
        /// <summary>
        /// Builds one item per row, in row order, so an empty result gives an empty list rather
        /// than null. Date, time and text columns are copied through ToString. Only the branch and
        /// barrier-type columns are converted to numbers.
        /// </summary>
        public List<eRptAdditionalIncome> getReportAdditionalIncome(eAdditionalIcome objAdd)
        {
            List<eRptAdditionalIncome> list = new List<eRptAdditionalIncome>();
            DataTable table = new DataTable();
            // Only the first table of the procedure's result is read; any further result sets are
            // ignored.
            table = getAdditionalIncome(objAdd).Tables[0];
            foreach (DataRow row in table.Rows)
            {
                eRptAdditionalIncome item = new eRptAdditionalIncome
                {
                    dtDate = row["adi_fecha"].ToString(),
                    tsTime = row["adi_hora"].ToString(),
                    strDescription = row["adi_descripcion"].ToString(),
                    IdPerson = row["adi_IDPersona"].ToString(),
                    strPersonName = row["adi_NombrePersona"].ToString(),
                    strPersonCompany = row["adi_EmpresaPersona"].ToString(),
                    strNameUser = row["NombreUsuario"].ToString(),
                    intBranchId = Convert.ToInt32(row["adi_sucursal"] != null ? row["adi_sucursal"].ToString() == "" ? "0" : row["adi_sucursal"] :"0"),
                    strNameBranch = row["Sucursal"].ToString(),
                    intType = Convert.ToInt32(row["adi_tipoBarrera"] != null ? row["adi_tipoBarrera"].ToString() == "" ? "0" : row["adi_tipoBarrera"] : "0"),
                };
                list.Add(item);
            }
            return list;
        }

        public DataSet getAdditionalIncome(eAdditionalIcome objAdd)
        {
            using (AbstractEntityDataContext dcx = new AbstractEntityDataContext())
            {
                string strcnx = dcx.Connection.ConnectionString;
                using (SqlConnection cnx = new SqlConnection(strcnx))
                {
                    SqlCommand cmd = new SqlCommand("sp_InformeIngresoAdicional", cnx);
                    // A timeout of 0 lets the report query run with no time limit.
                    cmd.CommandTimeout = 0;
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Parameters.AddWithValue("@cdgimnasio", objAdd.cdgimnasio);
                    cmd.Parameters.AddWithValue("@IdBranch", objAdd.IdBranch);
                    cmd.Parameters.AddWithValue("@nitCompany", objAdd.nitCompany);
                    cmd.Parameters.AddWithValue("@startDate", objAdd.startDate);
                    cmd.Parameters.AddWithValue("@endDate", objAdd.endDate);
                    string strDate = Convert.ToString(cmd.Parameters.AddWithValue("@startTime", objAdd.startTime));
                    string strDate1 = Convert.ToString(cmd.Parameters.AddWithValue("@endTime", objAdd.endTime));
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
