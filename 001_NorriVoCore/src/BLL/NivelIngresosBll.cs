/*
 * Reads and writes income-level rows (gim_nivel_ingresos) scoped by gym code. Each method opens
 * its own data context and disposes it before returning. Lookups filter on cdgimnasio and order by
 * niving_rango, and the results come back as entities, dropdown pairs or a DataTable. Insert
 * numbers the new row as the gym's highest existing code plus one, and Update reloads the stored
 * row by code and gym and copies three fields onto it. After saving, both build an audit movement
 * with JSON snapshots and record it through MovementsBll, but only when the session employee has a
 * non-empty login.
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
    public class NivelIngresosBll
    {
        /// <summary>
        /// Applies no filter, so it returns the rows of every gym.
        /// </summary>
        public List<gim_nivel_ingresos> Get(string tipoAccion)
        {
            using (var db = new AbstractEntityDataContext())
            {
                return db.gim_nivel_ingresos.ToList();
            }
        }

        /// <summary>
        /// A row is identified by the pair of code and gym, so the same code can exist in several
        /// gyms. Returns null when no row matches.
        /// </summary>
        public gim_nivel_ingresos GetByGym(int Codigo, int cdgimnasio)
        {
            using (var db = new AbstractEntityDataContext())
            {
                return db.gim_nivel_ingresos.Where(p => p.niving_codigo == Codigo && p.cdgimnasio == cdgimnasio).FirstOrDefault();
            }
        }

        public List<DropDownInfoEntityString> GetDropDownListInfo(int cdgimnasio)
        {
            using (var db = new AbstractEntityDataContext())
            {
                // Distinct works on the projected Description/Value pairs, with the code turned
                // into a string for Value. Two rows collapse into one only when both their range
                // text and their code are equal.
                return db.gim_nivel_ingresos.Where(nivelingresos => nivelingresos.cdgimnasio == cdgimnasio)
                .OrderBy(nivelingresos => nivelingresos.niving_rango)
                .Select(nivelingresos => new DropDownInfoEntityString { Description = nivelingresos.niving_rango, Value = nivelingresos.niving_codigo.ToString() })
                .Distinct().ToList();
            }
        }
        
        public List<gim_nivel_ingresos> GetAllGym(int cdgimnasio)
        {
            using (var db = new AbstractEntityDataContext())
            {
                return db.gim_nivel_ingresos.Where(nivelingresos => nivelingresos.cdgimnasio == cdgimnasio)
                    .OrderBy(nivelingresos => nivelingresos.niving_rango).Distinct().ToList();
            }
        }

        /// <summary>
        /// Runs the same query as GetAllGym. getIdConsecutivo relies on this method to see every
        /// code of the gym.
        /// </summary>
        public List<gim_nivel_ingresos> GetAllGymAll(int cdgimnasio)
        {
            using (var db = new AbstractEntityDataContext())
            {
                return db.gim_nivel_ingresos.Where(nivelingresos => nivelingresos.cdgimnasio == cdgimnasio).OrderBy(nivelingresos => nivelingresos.niving_rango).Distinct().ToList();
            }
        }

        /// <summary>
        /// Works out the next code as the gym's maximum plus one. For example, codes 1, 2 and 5
        /// give 6, and gaps are never reused. A gym with no rows gets 1. The lookup runs in its own
        /// context, separate from the one Insert saves with.
        /// </summary>
        private int getIdConsecutivo(int cdgimnasio) {
            List<gim_nivel_ingresos> nroConsec = new List<gim_nivel_ingresos>();
            nroConsec = GetAllGymAll(cdgimnasio);
            int id = 1;

            if (nroConsec != null && nroConsec.Count > 0)
                id = nroConsec.Max(p => p.niving_codigo) + 1;
            
            return id;
        }

        public DataTable getAllNivelIngresoByGym(int cdgimnasio)
        {
            using (var db = new AbstractEntityDataContext())
            {
                // The query is materialized with ToList before the context is disposed, so the
                // conversion works on data already in memory.
                List<gim_nivel_ingresos> query = db.gim_nivel_ingresos.Where(nivelingresos => nivelingresos.cdgimnasio == cdgimnasio).OrderBy(nivelingresos => nivelingresos.niving_rango).Distinct().ToList();
                FuncionesGenerales convertirDataTable = new FuncionesGenerales();
                DataTable tb = new DataTable();

                tb = convertirDataTable.LINQToDataTable(query);

                return tb;
            }
        }

        /// <summary>
        /// Only niving_rango, niving_modificado and bool_modificado_replica are copied from the
        /// argument. Any other values it carries are ignored, and the stored row keeps its own.
        /// </summary>
        public void Update(gim_nivel_ingresos niveles)
        {
            using (var db = new AbstractEntityDataContext())
            {
                gim_nivel_ingresos nivel = new gim_nivel_ingresos();
                nivel = db.gim_nivel_ingresos.Where(p => p.niving_codigo == niveles.niving_codigo && p.cdgimnasio == niveles.cdgimnasio).FirstOrDefault();

                // Updating a code/gym pair that does not exist throws instead of inserting a new
                // row.
                if (nivel == null)
                    throw new Exception("No se encontró el nivel a modificar.");

                var movBll = new MovementsBll(nivel.cdgimnasio);
                // A null identification becomes an empty string, and the check before the audit
                // insert below tests for that.
                string loginEmployee = movBll.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;

                ConvertEntityToJSON<gim_nivel_ingresos> entityToJSON = new ConvertEntityToJSON<gim_nivel_ingresos>();
                MovementsTables movement = new MovementsTables();

                movement.Date = DateTime.Now;
                movement.LoginModify = loginEmployee;
                movement.TableName = "gim_nivel_ingresos";
                movement.TableNameShow = "Nivel de ingresos";
                movement.TypeMovemnt = "U";
                movement.cdgimnasio = nivel.cdgimnasio;
                // The before-snapshot has to be taken before the fields are overwritten below.
                // Otherwise both snapshots would show the new values.
                movement.RegisterBefore = entityToJSON.GetJSONFromEntity(nivel);

                nivel.niving_rango = niveles.niving_rango;
                nivel.niving_modificado = niveles.niving_modificado;
                nivel.bool_modificado_replica = niveles.bool_modificado_replica;
                
                db.SubmitChanges();
                // Taken after SubmitChanges, so the after-snapshot shows exactly what was saved.
                movement.RegisterAfter = entityToJSON.GetJSONFromEntity(nivel);

                // The row is already saved at this point. Without a session login the change
                // simply goes unaudited.
                if (!string.IsNullOrEmpty(loginEmployee))
                {
                    movBll.Insert(movement);
                }
            }
        }

        public void Insert(gim_nivel_ingresos niveles)
        {
            using (var db = new AbstractEntityDataContext())
            {
                // This overwrites any code the caller set, and the caller's object ends up
                // carrying the assigned code.
                niveles.niving_codigo = getIdConsecutivo(niveles.cdgimnasio);
                
                db.gim_nivel_ingresos.InsertOnSubmit(niveles);
                db.SubmitChanges();

                var movBll = new MovementsBll(niveles.cdgimnasio);
                string loginEmployee = movBll.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;

                ConvertEntityToJSON<gim_nivel_ingresos> entityToJSON = new ConvertEntityToJSON<gim_nivel_ingresos>();
                MovementsTables movement = new MovementsTables();

                movement.Date = DateTime.Now;
                movement.LoginModify = loginEmployee;
                movement.TableName = "gim_nivel_ingresos";
                movement.TableNameShow = "Nivel de ingresos";
                movement.TypeMovemnt = "I";
                movement.cdgimnasio = niveles.cdgimnasio;
                // An insert has no previous state, so the before-snapshot is left empty.
                movement.RegisterBefore = string.Empty;
                movement.RegisterAfter = entityToJSON.GetJSONFromEntity(niveles);

                if (!string.IsNullOrEmpty(loginEmployee))
                {
                    movBll.Insert(movement);
                }
            }
        }
    }
}
