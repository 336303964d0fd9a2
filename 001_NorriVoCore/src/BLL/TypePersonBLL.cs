/*
 * Lists person types in two shapes: dropdown items with a text value, and generic entities with a
 * numeric id. The data context is created once in the constructor and reused by every call on the
 * same instance. The gym constructor passes its code straight to the context, with no zero check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
namespace NorriVo.Core.BLL
{
    public class TypePersonBll
    {
        private AbstractEntityDataContext db ;

        public TypePersonBll()
        {
            try
            {
                db = new AbstractEntityDataContext();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public TypePersonBll(int cdgimnasio)
        {
            try
            {
                db = new AbstractEntityDataContext(cdgimnasio);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public List<DropDownInfoEntityString> GetDropDownListInfo() {
            try
            {
                // The key is turned into text inside the projection so the dropdown Value is a
                // string; getListTypePerson keeps it as an int.
                List<DropDownInfoEntityString> result = this.db.TypePerson
                    .Select(t => new DropDownInfoEntityString() { Value = t.TypePersonID.ToString(), Description = t.Description }).ToList<DropDownInfoEntityString>();
                return result;
            } catch(Exception ex){
                throw ex;
            }
        }
        public List<eGenericEntity> getListTypePerson() {
            try
            {
                List<eGenericEntity> result = this.db.TypePerson
                                .Select(t => new eGenericEntity() { id = t.TypePersonID, value = t.Description }).ToList<eGenericEntity>();
                return result;
            }
            catch (Exception ex)
            {
                throw ex;
            }             
        }
        
    }
}
