/*
 * Reads and writes tax-system rows through a data context, returning them as dropdown items, raw
 * entities or generic id/value pairs. Each public method opens its own context through
 * instanciaOBJCn and disposes it on return, so no entity stays tracked between calls. InsertUpdate
 * is the single write path. It inserts when the incoming Value is empty or "0" and updates
 * otherwise. After each successful SubmitChanges it records a movement holding JSON snapshots of
 * the row before and after.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NorriVo.Core.BLL
{
    public class TaxSystemBLL
    {

        /// <summary>
        /// Picks the context constructor from the gym code given at construction. A value of 0 (the
        /// parameterless constructor) uses the no-argument context, and any other value, such as
        /// 12, is passed through.
        /// </summary>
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

        /// <summary>
        /// Gym code fixed at construction and read only by instanciaOBJCn; 0 means none was given.
        /// </summary>
        int _cdgimnasio = 0;        
        public TaxSystemBLL()
        {
            _cdgimnasio = 0;
        }
        public TaxSystemBLL(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }

        public List<NorriVo.Core.Entidades.DropDownInfoEntityString> GetDropDownListInfo()
        {
            using (AbstractEntityDataContext DataContext = instanciaOBJCn())
            {
                List<DropDownInfoEntityString> data = DataContext.TaxSystem.Select(t => new DropDownInfoEntityString
                {
                    Value = t.TaxSystemID.ToString(),                    
                    Description = t.Description,
                }).ToList();

                return data;
            }
        }

        public List<NorriVo.Core.DAL.TaxSystem> getRegimenTributario()
        {
            using (AbstractEntityDataContext DataContext = instanciaOBJCn())
            {
                // ToList runs the query before the using block disposes the context, so the caller
                // gets materialised entities.
                return DataContext.TaxSystem.ToList();
            }
        }

        /// <summary>
        /// Value carries the TaxSystemID as text and Value1 carries the code string. The data
        /// context uses the constructor's gym code, while the movement log uses the cdgimnasio
        /// argument.
        /// </summary>
        public bool InsertUpdate(DropDownInfoEntityString3 eDatos, int cdgimnasio)
        {
            using (AbstractEntityDataContext DataContext = instanciaOBJCn())
            {
                if (eDatos.Value == "0" || eDatos.Value == "" || eDatos.Value == null)
                {
                    DAL.TaxSystem oDato = new DAL.TaxSystem();

                    List<NorriVo.Core.DAL.TaxSystem> listCategoria = new List<NorriVo.Core.DAL.TaxSystem>();
                    listCategoria = DataContext.TaxSystem.ToList<NorriVo.Core.DAL.TaxSystem>();
                    int newId = 1;
                    // The new key is one above the current maximum. With IDs 1, 4 and 5 stored,
                    // the row gets 6; an empty table gives 1.
                    if (listCategoria != null && listCategoria.Count > 0)
                        newId = listCategoria.Max(p => p.TaxSystemID) + 1;

                    oDato.TaxSystemID = newId;
                    oDato.codigo_string = eDatos.Value1;
                    oDato.Description = eDatos.Description;
                    oDato.CreationDate = System.DateTime.Now;

                    DataContext.TaxSystem.InsertOnSubmit(oDato);
                    // The movement is written only after this submit succeeds; if the submit
                    // throws, nothing is logged.
                    DataContext.SubmitChanges();
                    //INSERTAR MOVIMIENTO
                    MovementsBll mvoBll = new MovementsBll(cdgimnasio);
                    NorriVo.Core.Helpers.ConvertEntityToJSON<NorriVo.Core.DAL.TaxSystem> oConvertoClass = new NorriVo.Core.Helpers.ConvertEntityToJSON<NorriVo.Core.DAL.TaxSystem>();

                    
                    // An insert has no prior state, so the before-snapshot is empty.
                    String oldJ = String.Empty;
                    String newJ = oConvertoClass.GetJSONFromEntity(oDato);
                    mvoBll.InsertMovement("TaxSystem", "Regimen Tributarios", "I", cdgimnasio, oldJ, newJ);
                    //FIN INSERTAR MOVIMIENTO

                    return true;
                }
                else
                {
                    if (eDatos.Value != "0" && eDatos.Value != "" && eDatos.Value != null)
                    {
                        // The key is matched as text, so Value "7" finds row 7, but "07" finds
                        // nothing and the method throws.
                        DAL.TaxSystem oDato = DataContext.TaxSystem.Where(p => p.TaxSystemID.ToString() == eDatos.Value).FirstOrDefault();
                        if (oDato == null)
                        {
                            throw new Exception("No se encontró el regimen tributario a editar.");
                        }
                        //INSERTAR MOVIMIENTO
                        MovementsBll mvoBll = new MovementsBll(cdgimnasio);
                        NorriVo.Core.Helpers.ConvertEntityToJSON<NorriVo.Core.DAL.TaxSystem> oConvertoClass = new NorriVo.Core.Helpers.ConvertEntityToJSON<NorriVo.Core.DAL.TaxSystem>();
                        // Taken before any field is assigned; taken later, it would equal the
                        // after-snapshot.
                        String oldJ = oConvertoClass.GetJSONFromEntity(oDato);
                        //FIN INSERTAR MOVIMIENTO
                        oDato.Description = eDatos.Description;
                        oDato.codigo_string = eDatos.Value1;
                        oDato.ModificationDate = DateTime.Now;
                        // Copies the key into id so the saved row and the after-snapshot both
                        // carry it.
                        oDato.id = oDato.TaxSystemID;

                        DataContext.SubmitChanges();

                        //INSERTAR MOVIMIENTO
                        String newJ = oConvertoClass.GetJSONFromEntity(oDato);
                        mvoBll.InsertMovement("TaxSystem", "Regimen tributario", "U", cdgimnasio, oldJ, newJ);
                        //FIN INSERTAR MOVIMIENTO

                        return true;
                    }
                    else
                    {
                        return false;
                    }

                }
            }
        }

        public List<DropDownInfoEntityString3> GetDropDownListInfo3()
        {
            using (AbstractEntityDataContext DataContext = instanciaOBJCn())
            {
                List<DropDownInfoEntityString3> data = DataContext.TaxSystem.Select(t => new DropDownInfoEntityString3
                {
                    Value = t.TaxSystemID.ToString(),
                    Value1 = t.codigo_string,
                    Description = t.Description,
                }).ToList();

                return data;
            }
        }

        public List<eGenericEntity> getListTaxSistem()
        {
            using (AbstractEntityDataContext DataContext = instanciaOBJCn())
            {
                List<eGenericEntity> data = DataContext.TaxSystem.Select(t => new eGenericEntity
                {
                    id = t.TaxSystemID,
                    value = t.Description
                }).ToList();

                return data;
            }
        }


    }
}
