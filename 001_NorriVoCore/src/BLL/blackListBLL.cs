/*
 * Reads and writes blacklist rows (gim_listanegra) for a gym. Searching runs the stored procedure
 * spGetDataBlackList on a SqlConnection built from the data context's connection string, then maps
 * the result table back to entities. Insert, update and lookup by id go through the data context.
 * The gym code given to the constructor selects which context is created.
 */
using System.Collections.Generic;
using System.Linq;
using NorriVo.Core.DAL;
using System.Data;
using System.Data.SqlClient;

namespace NorriVo.Core.BLL
{
    public class blackListBLL
    {
        /// <summary>
        /// A value of 0 selects the parameterless data context.
        /// </summary>
        private int _cdgimnasio = 0;

        public blackListBLL(int gymId)
        {
            _cdgimnasio = gymId;
        }

        public blackListBLL()
        {
            _cdgimnasio = 0;
        }

        private AbstractEntityDataContext instanciaOBJCn()
        {
            if (_cdgimnasio == 0)
                return new AbstractEntityDataContext();
            else
                return new AbstractEntityDataContext(_cdgimnasio);
        }

        public List<gim_listanegra> getDataBlackList(gim_listanegra eBlackList)
        {
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                DataTable dt = new DataTable();
                string connectionString = dc.Connection.ConnectionString;
                using (SqlConnection sqlcnn = new SqlConnection(connectionString))
                {
                    using (SqlCommand command = new SqlCommand("spGetDataBlackList", sqlcnn))
                    {
                        command.CommandType = CommandType.StoredProcedure;
                        // A slow run blocks the caller with no time limit.
                        command.CommandTimeout = 0;//Esto para no tener en cuenta el tiempo de ejecucion
                        command.Parameters.AddWithValue("@cdgimnasio", eBlackList.cdgimnasio);
                        if (eBlackList.listneg_floatId != 0)
                            command.Parameters.AddWithValue("@listneg_floatId", eBlackList.listneg_floatId.ToString());
                        if (!string.IsNullOrEmpty(eBlackList.listneg_strNombre))
                            command.Parameters.AddWithValue("@listneg_strNombre", eBlackList.listneg_strNombre);
                        if (!string.IsNullOrEmpty(eBlackList.listneg_strEmail))
                            command.Parameters.AddWithValue("@listneg_strEmail", eBlackList.listneg_strEmail);

                        SqlDataAdapter da = new SqlDataAdapter(command);
                        // Fill opens the closed connection itself and closes it again when it
                        // finishes.
                        da.Fill(dt);
                        sqlcnn.Dispose();
                        sqlcnn.Close();
                        ConvertDataTableToList<gim_listanegra> convertDataTableToList = new ConvertDataTableToList<gim_listanegra>();
                        List<gim_listanegra> list = new List<gim_listanegra>();
                        // The filled table is turned into entities by ConvertDataTableToList.
                        list = convertDataTableToList.DataTableToList(dt);
                        return list;
                    }
                }
            }
        }

        public void saveBlackList(gim_listanegra eBlackList)
        {

            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                dc.gim_listanegra.InsertOnSubmit(eBlackList);
                dc.SubmitChanges();
            }

        }

        /// <summary>
        /// Finds the row by id and gym. Only name, phone, address, email and state are copied from
        /// the argument. The row is also marked as modified and bits_replica is overwritten with a
        /// fixed value. Returns false when no row matches.
        /// </summary>
        public bool updateBlackList(gim_listanegra eBlackList)
        {
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                gim_listanegra blackList = dc.gim_listanegra.Where(ln => ln.listneg_floatId == eBlackList.listneg_floatId && ln.cdgimnasio == eBlackList.cdgimnasio).FirstOrDefault();
                if (blackList != null)
                {
                    blackList.listneg_strNombre = eBlackList.listneg_strNombre;
                    blackList.listneg_strTelefono = eBlackList.listneg_strTelefono;
                    blackList.listneg_strDireccion = eBlackList.listneg_strDireccion;
                    blackList.listneg_strEmail = eBlackList.listneg_strEmail;
                    blackList.listneg_bitEstado = eBlackList.listneg_bitEstado;
                    blackList.listneg_modificado = 1;
                    blackList.bits_replica = "111111111111111111111111111111";

                    dc.SubmitChanges();
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Only the id and gym of the argument are used. Returns null when no row matches.
        /// </summary>
        public gim_listanegra getBlackListById(gim_listanegra eBlackList)
        {
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                gim_listanegra blackList = dc.gim_listanegra.Where(ln => ln.listneg_floatId == eBlackList.listneg_floatId && ln.cdgimnasio == eBlackList.cdgimnasio).FirstOrDefault();
            
                return blackList;
            }
        }

    }
}
