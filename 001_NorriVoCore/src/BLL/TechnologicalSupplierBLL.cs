/*
 * Manages technological suppliers through one data context opened in the constructor and shared by
 * every call on the instance. Reads come in three shapes: a list and a single record as
 * eTechnologicalSupplier, both limited to rows with Del false, and an id/name list that includes
 * every row. Inserts run validateData and then a name uniqueness check. Edits run validateData,
 * load the row through getTechnologicalSupplier, overwrite its fields and submit, which relies on
 * that entity being tracked by the same context.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace NorriVo.Core.BLL
{
    public class TechnologicalSupplierBll
    {
        /// <summary>
        /// Lives as long as the object; getTechnologicalSupplier and saveEditTechnologicalSupplier
        /// must run on the same instance so the loaded entity's changes are saved.
        /// </summary>
        private AbstractEntityDataContext db;
        public TechnologicalSupplierBll() {
            try
            {
                db = new AbstractEntityDataContext();
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        public TechnologicalSupplierBll(int cdgimnasio)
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
        public List<eTechnologicalSupplier> geteTechnologicalSupplier(int cdgimnasio ) {
            try
            {
                // A null Test becomes false and a null UrlApi becomes an empty string, so callers
                // get no nulls in those two fields. cdgimnasio is copied onto each row and does
                // not filter.
                List<eTechnologicalSupplier> data = db.TechnologicalSupplier.Where(t=> t.Del == false).Select(t => new eTechnologicalSupplier
                {
                    cdgimnasio = cdgimnasio,
                    code  = t.Code,
                    name = t.Name,
                    test = t.Test == null ? false : t.Test,
                    technologicalSupplierID = t.TechnologicalSupplierID,
                    urlApi = t.UrlApi == null ? "" : t.UrlApi,
                    Unique_code_name_FE = t.Unique_code_name_FE,
                    bitGraphic_generation = t.bitGraphic_generation,
                    bitGraphic_query = t.bitGraphic_query,
                }).ToList();
                return data;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        public List<eGenericEntity> getListTechnologicalSupplier() {
            try
            {
                // No Del filter applies, so deleted suppliers appear in this list too.
                List<eGenericEntity> data = db.TechnologicalSupplier.Select(t => new eGenericEntity
                {
                    id = t.TechnologicalSupplierID,
                    value = t.Name
                }).ToList();
                return data;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        public TechnologicalSupplier getTechnologicalSupplier(int id) {
            try
            {
                // Returns the tracked entity, or null when the ID is absent or the row is marked
                // Del.
                TechnologicalSupplier data = db.TechnologicalSupplier.Where(t => t.TechnologicalSupplierID == id && t.Del == false).FirstOrDefault();
                return data;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        public eTechnologicalSupplier getDataTechnologicalSupplier(int technologicalSupplierID, int cdgimnasio) {
            try
            {
                // Unlike the list, this single read also returns the two graphic-representation
                // PDF fields, and it passes Test through without replacing null.
                eTechnologicalSupplier data = db.TechnologicalSupplier.Where(t => t.Del == false && t.TechnologicalSupplierID == technologicalSupplierID).Select(t => new eTechnologicalSupplier
                {
                    cdgimnasio = cdgimnasio,
                    code = t.Code,
                    name = t.Name,
                    test = t.Test,
                    technologicalSupplierID = t.TechnologicalSupplierID,
                    urlApi = t.UrlApi == null ? "" : t.UrlApi,
                    Unique_code_name_FE = t.Unique_code_name_FE,
                    bitGraphic_generation = t.bitGraphic_generation,
                    bitGraphic_query = t.bitGraphic_query,
                    IDPdfRepresentacionGrafica = t.IDPdfRepresentacionGrafica,
                    UrlConsultaPdfRepresentacionGrafica = t.UrlConsultaPdfRepresentacionGrafica,
                }).FirstOrDefault();
                return data;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        public void saveNewTechnologicalSupplier(eTechnologicalSupplier technologicalSupplier)
        {
            try
            {
                validateData(technologicalSupplier);
                // Runs after validateData, so an empty name is reported before any duplicate check
                // reaches the database.
                validateUniqueRecord(technologicalSupplier.name);
                TechnologicalSupplier oAdd = new TechnologicalSupplier();
                oAdd.Code = technologicalSupplier.code;
                oAdd.CreationDate = DateTime.Now;
                // New rows start with Del false, so the filtered reads return them.
                oAdd.Del = false;
                oAdd.Name = technologicalSupplier.name;
                oAdd.Test = technologicalSupplier.test;
                oAdd.UrlApi = technologicalSupplier.urlApi;
                oAdd.CreationUser = technologicalSupplier.user;
                oAdd.Unique_code_name_FE = technologicalSupplier.Unique_code_name_FE;
                oAdd.bitGraphic_generation = technologicalSupplier.bitGraphic_generation;
                oAdd.bitGraphic_query = technologicalSupplier.bitGraphic_query;
                oAdd.UrlConsultaPdfRepresentacionGrafica = technologicalSupplier.UrlConsultaPdfRepresentacionGrafica;
                oAdd.IDPdfRepresentacionGrafica = technologicalSupplier.IDPdfRepresentacionGrafica; 
                db.TechnologicalSupplier.InsertOnSubmit(oAdd);
                db.SubmitChanges();
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// No name uniqueness check runs here, so only saveNewTechnologicalSupplier enforces
        /// distinct names.
        /// </summary>
        public void saveEditTechnologicalSupplier(eTechnologicalSupplier technologicalSupplier)
        {
            try
            {
                validateData(technologicalSupplier);
                TechnologicalSupplier oEdit = new TechnologicalSupplier();
                oEdit = getTechnologicalSupplier(technologicalSupplier.technologicalSupplierID);
                // The lookup skips rows marked Del, so editing a deleted supplier throws here
                // rather than restoring it.
                if (oEdit == null)
                    throw new Exception("No se encontró proveedor tecnologico a editar");

                oEdit.Code = technologicalSupplier.code;
                oEdit.ModificationDate = DateTime.Now;
                // Sets Del to false; given the lookup above, it is already false.
                oEdit.Del = false;
                oEdit.Name = technologicalSupplier.name;
                oEdit.Test = technologicalSupplier.test;
                oEdit.UrlApi = technologicalSupplier.urlApi;
                oEdit.ModificationUser = technologicalSupplier.user;
                oEdit.Unique_code_name_FE = technologicalSupplier.Unique_code_name_FE;
                oEdit.bitGraphic_generation = technologicalSupplier.bitGraphic_generation;
                oEdit.bitGraphic_query = technologicalSupplier.bitGraphic_query;
                oEdit.UrlConsultaPdfRepresentacionGrafica = technologicalSupplier.UrlConsultaPdfRepresentacionGrafica;
                oEdit.IDPdfRepresentacionGrafica = technologicalSupplier.IDPdfRepresentacionGrafica; 
                db.SubmitChanges();
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        private void validateData(eTechnologicalSupplier technologicalSupplier) {
            try
            {
                // Checks run in the order name, URL, code, and the first empty one is reported.
                // For example, a blank name with a blank code reports only the name. Each field
                // must be non-null, because a null reaches Trim and throws a
                // NullReferenceException instead of these messages.
                if (technologicalSupplier.name.Trim() == "")
                    throw new Exception("No se permite vacio en el campo Nombre");
                if (technologicalSupplier.urlApi.Trim() == "")
                    throw new Exception("No se permite vacio en el campo URL Api");
                if (technologicalSupplier.code.Trim() == "")
                    throw new Exception("No se permite vacio en el campo Código");
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        private void validateUniqueRecord(string technologicalSupplier)
        {
            try
            {
                // Exact name match with no Del filter, so a deleted supplier's name still blocks a
                // new one with the same name.
                TechnologicalSupplier oTechnologicalSupplier = db.TechnologicalSupplier.Where(t => t.Name == technologicalSupplier).FirstOrDefault();
                if (oTechnologicalSupplier != null)
                    throw new Exception("Ya existe una pasarela con nombre " + technologicalSupplier);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
