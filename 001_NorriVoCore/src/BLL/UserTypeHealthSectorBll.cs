/*
 * Reads every row of the UserTypeHealthSector table and returns each row's ID and Name in one of
 * three shapes: a list of eGenericEntity, a DataTable built from that list, or a list of
 * string-valued drop-down entries. Each method opens its own data context in a using block, so the
 * context is disposed before the result returns, and no state is kept between calls. The drop-down
 * method passes its integer argument to the context constructor, while the other two use the
 * parameterless one.
 */
namespace NorriVo.Core.BLL
{
    using System.Collections.Generic;
    using Entidades;
    using System;
    using System.Data;
    using System.Linq;
    using NorriVo.Core.DAL;


    /// <summary>
    /// User Type Health Sector repository
    /// </summary>
    public class UserTypeHealthSectorBll
    {
        /// <summary>
        /// Gets the list of all registered users type Health Sector
        /// </summary>
        /// <returns>List of users type Health Sector</returns>
        public List<eGenericEntity> get()
        {
            using (var dbContext = new AbstractEntityDataContext())
            {
                // ToList runs the query while the context is still open; returning the deferred
                // query instead would enumerate it after the context was disposed.
                List<eGenericEntity> data = (from ut in dbContext.UserTypeHealthSector
                                             select new eGenericEntity
                                             {
                                                 id = ut.UserTypeHealthSectorID,
                                                 value = ut.Name

                                             }).ToList<eGenericEntity>();

                return data;

            }
        }

        /// <summary>
        /// Repeats the projection of get, then hands the list to FuncionesGenerales.LINQToDataTable
        /// and returns the table that call produces.
        /// </summary>
        public DataTable getAllUserTypeHS()
        {
            using (var dbContext = new AbstractEntityDataContext())
            {
                List<eGenericEntity> data = (from ut in dbContext.UserTypeHealthSector
                                             select new eGenericEntity
                                             {
                                                 id = ut.UserTypeHealthSectorID,
                                                 value = ut.Name
                                             }).ToList<eGenericEntity>();

                var g = new FuncionesGenerales();
                var dt = new DataTable();

                dt = g.LINQToDataTable(data);
                return dt;
            }
        }

        /// <summary>
        /// Gets the list of all users type Health Sector by HomologueclientOffice
        /// </summary>
        /// <param name="cdgimnasio">the id of ClientOffice</param>
        /// <returns>List of users type Health Sector</returns>
        public List<DropDownInfoEntityString> GetDropDownListInfoClient(int cdgimnasio)
        {
            // The int argument goes to the context constructor, unlike get and getAllUserTypeHS,
            // which build the context without one.
            using (var dbContext = new AbstractEntityDataContext(cdgimnasio))
            {
                List<DropDownInfoEntityString> data = (from t in dbContext.UserTypeHealthSector                                                       
                                                       select new DropDownInfoEntityString
                                                       {
                                                           // The numeric ID becomes text to match the string
                                                           // Value of DropDownInfoEntityString, so an ID of 3
                                                           // is returned as "3".
                                                           Value = t.UserTypeHealthSectorID.ToString(),
                                                           Description = t.Name
                                                       }).ToList<DropDownInfoEntityString>();

                return data;
            }
        }
    }
}
