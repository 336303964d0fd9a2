/*
 * Lists, fetches, inserts and updates the CRM campaign categories of a gym in
 * gim_ModCom_Categoria_Campanias_CRM. Each method opens its own data context, which instanciaOBJCn
 * chooses from the gym code stored at construction. Reads filter by the gym passed to the method.
 * Insert and Update commit first and then record an audit movement through MovementsBll, holding
 * the entity's JSON before and after the change.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NorriVo.Core.BLL
{
    public class CategoriaCampaniasCRMBLL
    {
        private int _cdgimnasio = 0;
        public CategoriaCampaniasCRMBLL(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }

        /// <summary>
        /// Leaves the gym code at zero, so instanciaOBJCn uses the parameterless data context.
        /// </summary>
        public CategoriaCampaniasCRMBLL()
        {
            _cdgimnasio = 0;
        }

        private AbstractEntityDataContext instanciaOBJCn()
        {
            if (_cdgimnasio == 0)
            {
                return new AbstractEntityDataContext();
            }
            else
            {
                return new AbstractEntityDataContext(_cdgimnasio);
            }
        }

        public List<gim_ModCom_Categoria_Campanias_CRM> lista_CategoriaCampaniasCRM(int cdgimnasio)
        {
            using (var objCn = instanciaOBJCn())
            {
                return objCn.gim_ModCom_Categoria_Campanias_CRM.Where(c => c.cdgimnasio == cdgimnasio).ToList();
            }
        }

        public gim_ModCom_Categoria_Campanias_CRM Get_CategoriaCampaniasCRM(int id, int cdgimnasio)
        {
            using (var objCn = instanciaOBJCn())
            {
                // Returns null when the id does not exist in that gym.
                return objCn.gim_ModCom_Categoria_Campanias_CRM.FirstOrDefault(p => p.id == id && p.cdgimnasio == cdgimnasio);
            }
                
        }

        public List<DropDownInfoEntityString> GetDropDownListInfo(int cdgimnasio)
        {
            using (var objCn = instanciaOBJCn())
            {
                // Each category becomes a dropdown item with its description as text and its
                // numeric id converted to a string as value.
                return objCn.gim_ModCom_Categoria_Campanias_CRM.Where(c=> c.cdgimnasio == cdgimnasio).Select(c => new DropDownInfoEntityString
                {
                    Description = c.descripcion,
                    Value = c.id.ToString()
                }).Distinct().ToList();
            }
        }

        public void Insert(gim_ModCom_Categoria_Campanias_CRM datos)
        {
            try
            {
                using (var objCn = instanciaOBJCn())
                {
                    objCn.gim_ModCom_Categoria_Campanias_CRM.InsertOnSubmit(datos);
                    objCn.SubmitChanges();

                    //Valida y hace registro de auditoria de movimientos.
                    MovementsBll movementBusiness = new MovementsBll(datos.cdgimnasio);
                    string user = movementBusiness.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;

                    Helpers.ConvertEntityToJSON<gim_ModCom_Categoria_Campanias_CRM> toJson = new Helpers.ConvertEntityToJSON<gim_ModCom_Categoria_Campanias_CRM>();
                    string beforeMovement = string.Empty;
                    string afterMovement = toJson.GetJSONFromEntity(datos);
                    // Insert movement: the before state is empty and the after state is the
                    // committed entity as JSON.
                    movementBusiness.InsertMovement("gim_ModCom_Categoria_Campanias_CRM", "Categorías de las campañas", "I",
                        datos.cdgimnasio, beforeMovement, afterMovement);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        public void Update(gim_ModCom_Categoria_Campanias_CRM datos)
        {                            
            try
            {
                using (var objCn = instanciaOBJCn())
                {
                    gim_ModCom_Categoria_Campanias_CRM _data = new gim_ModCom_Categoria_Campanias_CRM();

                    // The row is located by id and gym together; a missing row throws before
                    // anything is changed or audited.
                    _data = objCn.gim_ModCom_Categoria_Campanias_CRM.FirstOrDefault(p => p.id == datos.id && p.cdgimnasio == datos.cdgimnasio);
                    if (_data == null) throw new Exception("No se encontró la clasificación a modificar.");
                    //Copiar registro en auditoria
                    MovementsBll movementBusiness = new MovementsBll(_data.cdgimnasio);

                    Helpers.ConvertEntityToJSON<gim_ModCom_Categoria_Campanias_CRM> toJson = new Helpers.ConvertEntityToJSON<gim_ModCom_Categoria_Campanias_CRM>();
                    // The before snapshot is taken while the row still holds its stored values, so
                    // the audit pairs the old and new states.
                    string beforeMovement = toJson.GetJSONFromEntity(_data);
                    //Actualizar
                    _data.descripcion = datos.descripcion;

                    // Together with descripcion, only the gym code is copied from the caller; no
                    // other column changes.
                    _data.cdgimnasio = datos.cdgimnasio;
                    objCn.SubmitChanges();

                    //Insertar movimiento
                    string afterMovment = toJson.GetJSONFromEntity(_data);
                    movementBusiness.InsertMovement("gim_ModCom_Categoria_Campanias_CRM", "Categorías de las campañas", "U",
                        datos.cdgimnasio, beforeMovement, afterMovment);
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
