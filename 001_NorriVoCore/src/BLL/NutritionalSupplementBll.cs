/*
 * Reads and inserts NutritionalSupplement rows, with each method opening its own data context. Two
 * of the reads project rows into eGenericEntity pairs, with the supplement's ID as id and its Name
 * as value. The two projections differ only in whether the list is typed as object or as
 * eGenericEntity.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Helpers;

namespace NorriVo.Core.BLL
{
    public class NutritionalSupplementBll
    {
        public NutritionalSupplement get(int id)
        {
            using (var db = new AbstractEntityDataContext())
            {
                // Returns null when no supplement has the given ID.
                return db.NutritionalSupplement.Where(n => n.NutritionalSupplementID == id).FirstOrDefault();
            }
        }

        public List<NutritionalSupplement> get()
        {
            using (var db = new AbstractEntityDataContext())
            {
                // The query is materialized with ToList before the context is disposed, so callers
                // receive plain objects that do not depend on the context.
                var entity = db.NutritionalSupplement.Select(n => n).ToList();
                return entity;
            }
        }

        public List<object> getDynamic()
        {
            using (var db = new AbstractEntityDataContext())
            {
                // Each projected item is boxed as object for callers that need an untyped list.
                var supp = db.NutritionalSupplement.Select(n => new eGenericEntity { id = n.NutritionalSupplementID, value = n.Name }).ToList<object>();
                return supp;
            }
        }

        public List<eGenericEntity> getNutritionalSupplement()
        {
            using (var db = new AbstractEntityDataContext())
            {
                var supp = db.NutritionalSupplement.Select(n => new eGenericEntity { id = n.NutritionalSupplementID, value = n.Name }).ToList<eGenericEntity>();
                return supp;
            }
        }

        /// <summary>
        /// Returns true whenever SubmitChanges completes. A failed insert surfaces as an exception
        /// from SubmitChanges, not as false.
        /// </summary>
        public Boolean insert(NutritionalSupplement n)
        {
            using (var db = new AbstractEntityDataContext())
            {
                db.NutritionalSupplement.InsertOnSubmit(n);
                db.SubmitChanges();

                return true;
            }
        }
    }
}
