/*
 * Manages portion-type records scoped by gym code: it reads them as a DataTable, an entity list or
 * drop-down pairs, and it inserts, updates and deletes them. Insert and update commit through
 * SubmitChanges first. They then build a MovementsTables audit row holding JSON snapshots from
 * before and after the change. MovementsBll stores that row only when the session employee has a
 * non-empty identification. Reads filter on the cdgimnasio column. The data context comes either
 * from a fresh parameterless instance or from instanciaOBJCn, depending on the method.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Helpers;
using System.Data;
using System.Data.SqlClient;

namespace NorriVo.Core.BLL
{
    public class PortionTypesBLL
    {
        /// <summary>
        /// Gym code chosen at construction. Only instanciaOBJCn reads it, and 0 means the
        /// parameterless context.
        /// </summary>
        private readonly int _cdgimnasio = 0;

        public PortionTypesBLL(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }
        public PortionTypesBLL()
        {
            _cdgimnasio = 0;
        }

        /// <summary>
        /// Filters rows by the cdgimnasio argument and converts the query through
        /// FuncionesGenerales.LINQToDataTable. The result replaces the empty table created first,
        /// and the table is named before it is returned.
        /// </summary>
        public DataTable consultarPortionTypes(int cdgimnasio) {
            using (AbstractEntityDataContext Cn = new AbstractEntityDataContext())
            {
                var query = from CN in Cn.gim_portionTypes
                            where CN.cdgimnasio == cdgimnasio
                            select CN;
                DataTable dt = new DataTable();
                FuncionesGenerales fg = new FuncionesGenerales();
                dt = fg.LINQToDataTable(query);
                dt.TableName = "Nutrition_PortionTypes";
                return dt;
            }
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


        /// <summary>
        /// Returns null when no row matches both the number and the gym code.
        /// </summary>
        public gim_portionTypes getPortionTypes(int id, int cdgimnasio)
        {
            using (AbstractEntityDataContext entity = new AbstractEntityDataContext())
            {
                return (from p in entity.gim_portionTypes
                        where p.PK_Numero == id && p.cdgimnasio == cdgimnasio
                        select p).FirstOrDefault<gim_portionTypes>();
            }
        }

        /// <summary>
        /// ToList runs inside the using block, so the list stays usable after the context is
        /// disposed. Rows are sorted by Descripcion, and inactive rows are included.
        /// </summary>
        public List<gim_portionTypes> getAllPortionTypes(int cdgimansio)
        {
            using (AbstractEntityDataContext Cn = instanciaOBJCn())
            {
                return Cn.gim_portionTypes.Where(n => n.cdgimnasio == cdgimansio).OrderBy(n => n.Descripcion).ToList();
            }
        }

        /// <summary>
        /// The next number is the highest existing PK_Numero plus one, or 1 when the gym has no
        /// rows. For example, numbers 1, 2 and 5 give 6, because gaps are not reused.
        /// </summary>
        private int getIdConsecutivo(int cdgimnasio)
        {
            List<gim_portionTypes> listQuery = new List<gim_portionTypes>();
            listQuery = getAllPortionTypes(cdgimnasio);
            int Id = 1;
            if (listQuery != null && listQuery.Count > 0)
                Id = listQuery.Max(p => p.PK_Numero) + 1;
            return Id;
        }

        public List<DropDownInfoEntity> GetDropDownListInfo(int cdgimnasio)
        {
            using (AbstractEntityDataContext Cn = instanciaOBJCn())
            {
                // Unlike getAllPortionTypes, this offers only rows with bit_state true, and
                // PK_Numero becomes the integer Value.
                return Cn.gim_portionTypes.Where( np => np.cdgimnasio == cdgimnasio && np.bit_state == true).OrderBy( np => np.Descripcion)
                 .Select(np => new DropDownInfoEntity()
                 {
                     Description = np.Descripcion,
                     Value = np.PK_Numero
                 }).Distinct().ToList();
            }
        }

        /// <summary>
        /// Inserts the entity and records an "I" movement. Its RegisterBefore is empty and its
        /// RegisterAfter is the entity serialized after SubmitChanges.
        /// </summary>
        public void Insert(gim_portionTypes obj)
        {
            using (AbstractEntityDataContext cn = new AbstractEntityDataContext())
            {
                cn.gim_portionTypes.InsertOnSubmit(obj);
                cn.SubmitChanges();

                // The row is already committed at this point, so a failure while building or
                // storing the audit entry does not undo the insert.
                MovementsBll movBll = new MovementsBll(obj.cdgimnasio);
                string usuario = (movBll.GetSessionEmployee().IdentificacionUsuario ?? String.Empty);
                ConvertEntityToJSON<gim_portionTypes> jsonEntity = new ConvertEntityToJSON<gim_portionTypes>();
                MovementsTables mov = new MovementsTables
                {
                    Date = DateTime.Now,
                    LoginModify = usuario,
                    TableName = (new gim_portionTypes()).GetType().Name,
                    TableNameShow = "Tipos de porción",
                    TypeMovemnt = "I",
                    cdgimnasio = obj.cdgimnasio,
                    RegisterBefore = String.Empty,
                    RegisterAfter = jsonEntity.GetJSONFromEntity(obj)
                };
                // Without a logged-in employee identification, the insert still stands but no
                // movement is written.
                if (!String.IsNullOrEmpty(usuario))
                {
                    movBll.Insert(mov);
                }

            }
        }

        /// <summary>
        /// Same insert-and-audit sequence as Insert, but it reports true to the caller. Failures
        /// surface as exceptions, not as false.
        /// </summary>
        public bool InsertItem(gim_portionTypes obj)
        {
            using (AbstractEntityDataContext cn = new AbstractEntityDataContext())
            {
                cn.gim_portionTypes.InsertOnSubmit(obj);
                cn.SubmitChanges();

                MovementsBll movBll = new MovementsBll(obj.cdgimnasio);
                string usuario = (movBll.GetSessionEmployee().IdentificacionUsuario ?? String.Empty);
                ConvertEntityToJSON<gim_portionTypes> jsonEntity = new ConvertEntityToJSON<gim_portionTypes>();
                MovementsTables mov = new MovementsTables
                {
                    Date = DateTime.Now,
                    LoginModify = usuario,
                    TableName = (new gim_portionTypes()).GetType().Name,
                    TableNameShow = "Tipos de porción",
                    TypeMovemnt = "I",
                    cdgimnasio = obj.cdgimnasio,
                    RegisterBefore = String.Empty,
                    RegisterAfter = jsonEntity.GetJSONFromEntity(obj)
                };
                if (!String.IsNullOrEmpty(usuario))
                {
                    movBll.Insert(mov);
                }
                return true;
            }
        }
        /// <summary>
        /// Loads the stored row by PK_Numero and cdgimnasio and copies only the description,
        /// replica flag and state onto it. Any other values in obj are not written.
        /// </summary>
        public void Update(gim_portionTypes obj)
        {
            using (AbstractEntityDataContext cn = new AbstractEntityDataContext())
            {
                gim_portionTypes pType = new gim_portionTypes();
                pType = cn.gim_portionTypes.Where(p => p.PK_Numero == obj.PK_Numero && p.cdgimnasio == obj.cdgimnasio).FirstOrDefault<gim_portionTypes>();
                if (pType == null)
                    throw new Exception("No se econtró el tipo de porción a modificar");

                // RegisterBefore is serialized here, before the property copy below, so it holds
                // the stored values. RegisterAfter is filled only after SubmitChanges succeeds.
                MovementsBll movBll = new MovementsBll(pType.cdgimnasio);
                string usuario = (movBll.GetSessionEmployee().IdentificacionUsuario ?? String.Empty);
                ConvertEntityToJSON<gim_portionTypes> jsonEntity = new ConvertEntityToJSON<gim_portionTypes>();
                MovementsTables mov = new MovementsTables
                {
                    Date = DateTime.Now,
                    LoginModify = usuario,
                    TableName = (new gim_portionTypes()).GetType().Name,
                    TableNameShow = "Tipos de porción",
                    TypeMovemnt = "U",
                    cdgimnasio = pType.cdgimnasio,
                    RegisterBefore = jsonEntity.GetJSONFromEntity(pType)
                };
                pType.bool_modificado_replica = obj.bool_modificado_replica;
                pType.Descripcion = obj.Descripcion;
                pType.bool_modificado_replica = obj.bool_modificado_replica;
                pType.bit_state = obj.bit_state;

                cn.SubmitChanges();

                mov.RegisterAfter = jsonEntity.GetJSONFromEntity(pType);
                if (!String.IsNullOrEmpty(usuario))
                {
                    movBll.Insert(mov);
                }
            }
        }

        /// <summary>
        /// Same update-and-audit sequence as Update, returning true once both the save and the
        /// optional audit insert complete.
        /// </summary>
        public bool UpdateItem(gim_portionTypes obj)
        {
            using (AbstractEntityDataContext cn = new AbstractEntityDataContext())
            {
                gim_portionTypes pType = new gim_portionTypes();
                pType = cn.gim_portionTypes.Where(p => p.PK_Numero == obj.PK_Numero && p.cdgimnasio == obj.cdgimnasio).FirstOrDefault<gim_portionTypes>();
                if (pType == null)
                    throw new Exception("No se econtró el tipo de porción a modificar");

                MovementsBll movBll = new MovementsBll(pType.cdgimnasio);
                string usuario = (movBll.GetSessionEmployee().IdentificacionUsuario ?? String.Empty);
                ConvertEntityToJSON<gim_portionTypes> jsonEntity = new ConvertEntityToJSON<gim_portionTypes>();
                MovementsTables mov = new MovementsTables
                {
                    Date = DateTime.Now,
                    LoginModify = usuario,
                    TableName = (new gim_portionTypes()).GetType().Name,
                    TableNameShow = "Tipos de porción",
                    TypeMovemnt = "U",
                    cdgimnasio = pType.cdgimnasio,
                    RegisterBefore = jsonEntity.GetJSONFromEntity(pType)
                };
                pType.bool_modificado_replica = obj.bool_modificado_replica;
                pType.Descripcion = obj.Descripcion;
                pType.bool_modificado_replica = obj.bool_modificado_replica;
                pType.bit_state = obj.bit_state;

                cn.SubmitChanges();

                mov.RegisterAfter = jsonEntity.GetJSONFromEntity(pType);
                if (!String.IsNullOrEmpty(usuario))
                {
                    movBll.Insert(mov);
                }
                return true;
            }
        }

        /// <summary>
        /// Deletes the row matched by number and gym code and returns true. No audit movement is
        /// recorded for deletions.
        /// </summary>
        public bool DeleteItem(int pkItem, int cdgimnasio)
        {
            try
            {
                using (AbstractEntityDataContext cn = new AbstractEntityDataContext())
                {
                    var query = cn.gim_portionTypes.Where(ft => ft.PK_Numero == pkItem && ft.cdgimnasio == cdgimnasio).FirstOrDefault<gim_portionTypes>();
                    if (query != null)
                    {
                        cn.gim_portionTypes.DeleteOnSubmit(query);
                        cn.SubmitChanges();
                        return true;
                    }
                    else
                        throw new System.Exception("No se encontró el registro en la tabla");
                }


            }
            catch (Exception)
            {
                // Whatever exception occurs inside the try, the caller receives this single
                // message instead of the original one.
                throw new System.Exception("No se pudo eliminar el registro, porque está ligado a otra tabla");
            }
        }
    }
}
