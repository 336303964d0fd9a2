/*
 * Lists electronic states and runs the electronic invoicing states report. The list methods share
 * the db context created by whichever constructor was used, while the report opens its own
 * SqlConnection to call spRptElectronicInvoicingStates and returns the rows as a DataTable.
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
    public class ElectronicStatesBLL
    {
        /// <summary>
        /// Created once per instance and reused by listElectronicStates and
        /// getListElectronicEstates; the report method does not use it.
        /// </summary>
        AbstractEntityDataContext db;

        public ElectronicStatesBLL()
        {
            try
            {
                db = new AbstractEntityDataContext();
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        public ElectronicStatesBLL(int cdgimnasio)
        {
            try
            {
                // Builds the context with the gym id instead of using the parameterless default.
                db = new AbstractEntityDataContext(cdgimnasio);
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        public List<ElectronicState> listElectronicStates()
        {
            return db.ElectronicState.OrderBy(ES => ES.ElectronicStateID).ToList();
        }

        public List<eGenericEntity> getListElectronicEstates()
        {
            try
            {
                List<eGenericEntity> list = db.ElectronicState.Select((t => new eGenericEntity
                {
                    id = t.ElectronicStateID,
                    value = t.Description
                })).ToList();

                return list;
            }
            catch (Exception err)
            {
                throw err;
            }
        }

        public DataTable GetElectronicInvoicingStates(eElectronicStates filter, int cdgimnasio)
        {
            try
            {
                // The connection string comes from a new default context, not from db; cdgimnasio
                // reaches the procedure only as @GymId.
                AbstractEntityDataContext dc = new AbstractEntityDataContext();
                DataTable dt = new DataTable();

                string conectionString = dc.Connection.ConnectionString;
                SqlConnection connection = new SqlConnection(conectionString);

                SqlCommand cmd = new SqlCommand("spRptElectronicInvoicingStates", connection);
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandTimeout = 0;
                cmd.Parameters.AddWithValue("@Branch", filter.Branch);
                // The date bounds and the state are sent as trimmed strings, so these filter
                // fields must be non-null or Trim throws.
                cmd.Parameters.AddWithValue("@dtmDateIni", filter.txtFfacturaini.Trim());
                cmd.Parameters.AddWithValue("@dtmFechaEnd", filter.txtFfacturafin.Trim());
                cmd.Parameters.AddWithValue("@State", filter.txtState.Trim());

                // An id that is blank after trimming leaves @Identifier out of the call entirely.
                if (filter.txtId.Trim() != "")
                {
                    cmd.Parameters.AddWithValue("@Identifier", filter.txtId.Trim());
                }

                cmd.Parameters.AddWithValue("@GymId", cdgimnasio);

                SqlDataAdapter adp = new SqlDataAdapter(cmd);
                // Fill opens the closed connection itself and closes it again after reading.
                adp.Fill(dt);
                connection.Close();
                connection.Dispose();
                dt.TableName = "tblMaestro";

                return dt;
            }
            catch (Exception err)
            {
                throw err;
            }
        }
    }
}
