/*
 * Manages tax types through one data context created in the constructor and kept for the object's
 * lifetime. Entities read by one method therefore stay tracked, and a later SubmitChanges on the
 * same instance writes their changes. save validates the description, refuses a caller-supplied
 * TaxTypeID already held by a row not marked Del, and inserts. edit validates, loads the row
 * through get and updates it in place. Reads project rows into eTaxType or generic id/value pairs.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace NorriVo.Core.BLL
{
    public class TaxTypeBll
    {
        /// <summary>
        /// Shared by every method; edit depends on get returning an entity tracked by this same
        /// context.
        /// </summary>
        private AbstractEntityDataContext db;
        public TaxTypeBll(int cdgimnasio)
        {
            try
            {
                db = new AbstractEntityDataContext(cdgimnasio);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        public TaxTypeBll()
        {
            try
            {
                db = new AbstractEntityDataContext();
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        private TaxType get(int id)
        {
            try
            {
                // No Del filter applies here, so edit can reach rows marked Del and set their
                // flag; returns null when the ID is absent.
                TaxType oDato = db.TaxType.Where(t => t.TaxTypeID == id).FirstOrDefault();
                return oDato;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        public List<eTaxType> getListTaxType(int gymID) {
            try
            {
                // gymID is stamped on every row and is not used as a filter; rows marked Del are
                // included with their flag.
                List<eTaxType> data = db.TaxType.Select(t => new eTaxType
                {
                    cdgimnasio = gymID,
                    description = t.Description,
                    taxTypeID = t.TaxTypeID,
                    Del = t.Del
                }).ToList();
                return data;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        public eTaxType getDataTaxType(int gymID, int taxTypeID)
        {
            try
            {
                eTaxType data = db.TaxType.Where(t => t.TaxTypeID == taxTypeID).Select(t => new eTaxType
                {
                    cdgimnasio = gymID,
                    description = t.Description,
                    taxTypeID = t.TaxTypeID,
                    Del = t.Del
                }).FirstOrDefault();
                return data;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        public List<eGenericEntity> getList()
        {
            try
            {
                List<eGenericEntity> data = db.TaxType.Select(t => new eGenericEntity
                {
                    id = t.TaxTypeID,
                    value = t.Description
                }).ToList();

                return data;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        public void save(eTaxType taxType)
        {
            try
            {
                validateData(taxType);
                // Only rows with Del false block the insert, so an existing ID 3 marked Del passes
                // this check.
                validateUniqueRecord(taxType.taxTypeID);
                TaxType oadd = new TaxType();
                // The key comes from the caller and is not generated.
                oadd.TaxTypeID = taxType.taxTypeID;
                oadd.Description = taxType.description;
                oadd.CreationDate = DateTime.Now;
                oadd.CreationUser = taxType.user;
                oadd.Del = taxType.Del;
                db.TaxType.InsertOnSubmit(oadd);
                db.SubmitChanges();
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        public void edit(eTaxType taxType)
        {
            try
            {
                // Unlike save, no uniqueness check runs; the ID selects the row to change.
                validateData(taxType);
                TaxType oEdit = new TaxType();
                oEdit = get(taxType.taxTypeID);
                if (oEdit == null)
                {
                    throw new Exception("No se encontro tipo de impuesto");
                }
                oEdit.Description = taxType.description;
                oEdit.ModificationDate = DateTime.Now;
                oEdit.ModificationUser = taxType.user;
                oEdit.Del = taxType.Del;
                db.SubmitChanges();
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        private void validateData(eTaxType taxType)
        {
            try
            {
                
                // A null description fails at Trim with a NullReferenceException instead of this
                // message. Whitespace-only text such as "  " trims to empty and is rejected.
                if (taxType.description.Trim() == "")
                    throw new Exception("no se permite vacio en el campo descripción");
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        private void validateUniqueRecord(int id)
        {
            try
            {
                // Throws when a match exists, so a normal return means the ID is free among rows
                // not marked Del.
                TaxType oExistTaxType = db.TaxType.Where(t => t.TaxTypeID == id && t.Del == false).FirstOrDefault();
                if (oExistTaxType != null)
                    throw new Exception("Ya existe una tipo de impuesto con código " + id);
            }
            catch (Exception e)
            {
                throw e;
            }
        }        
    }
}
