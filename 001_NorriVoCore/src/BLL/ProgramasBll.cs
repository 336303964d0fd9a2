/*
 * Maintains a gym's program catalogue in gim_programa_comf, where a program is identified by the
 * pair of gym and pro_codigo. Reads filter by gym and sort by description, and Insert assigns the
 * next code by taking the highest existing code of that gym plus one. mGuardarProgramas merges a
 * batch by updating the description of codes that already exist and inserting the rest. Insert and
 * Update also write an audit movement with JSON snapshots, but only when the session employee has
 * an identification.
 */
using System;
using System.Collections.Generic;
using NorriVo.Core.DAL;
using System.Linq;
using System.Web.UI.WebControls;
using NorriVo.Core.Helpers;
using NorriVo.Core.Entidades;
using System.Data.Linq;
using System.Data;

namespace NorriVo.Core.BLL {
    public class ProgramasBll {

        #region Consultas
        public List<gim_programa_comf> ListaProgramasByGym(int cdgimnasio) {
            using (var db = new AbstractEntityDataContext(cdgimnasio)) {
                return db.gim_programa_comf.Where(programas => programas.cdgimnasio == cdgimnasio).OrderBy(programas => programas.pro_descripcion).ToList();
            }
        }

        public gim_programa_comf GetPrograma(int Codigo, int cdgimnasio) {
            using (var db = new AbstractEntityDataContext(cdgimnasio)) {
                return db.gim_programa_comf.FirstOrDefault(p => p.pro_codigo == Codigo && p.cdgimnasio == cdgimnasio);
            }
        }
        #endregion

        #region Métodos
        /// <summary>
        /// Example: a gym whose programs have codes 1, 2 and 5 gets 6; a gym with no programs gets
        /// 1. The code comes from the loaded list, not from the context opened here.
        /// </summary>
        private int getIdConsecutivo(int cdgimnasio) {
            using (var db = new AbstractEntityDataContext(cdgimnasio)) {
                var tipo_gastos = new List<gim_programa_comf>();
                tipo_gastos = ListaProgramasByGym(cdgimnasio);
                int pro_codigo = 1;
                if (tipo_gastos != null && tipo_gastos.Count > 0)
                    pro_codigo = tipo_gastos.Max(p => p.pro_codigo) + 1;
                return pro_codigo;
            }
        }

        /// <summary>
        /// Returns the code of every item stored before the loop ended; each item is committed with
        /// its own SubmitChanges, so when an exception stops the loop the earlier items stay saved
        /// and the list returned holds only them.
        /// </summary>
        public List<double> mGuardarProgramas(List<gim_programa_comf> listaProgramas) {
            List<double> listaCantidadIngresadas = new List<double>();
            try {
                using (var db = new AbstractEntityDataContext()) {
                    var list = new List<gim_programa_comf>();

                    foreach (gim_programa_comf item in listaProgramas) {
                        var itemU = (from programas in db.gim_programa_comf
                                     where programas.pro_codigo == item.pro_codigo && programas.cdgimnasio == item.cdgimnasio
                                     select programas).FirstOrDefault();

                        if (itemU != null) {
                            itemU.pro_descripcion = item.pro_descripcion;
                            // A merged existing program is marked as not modified, whatever the
                            // incoming item holds.
                            itemU.pro_modificado = false;
                            db.SubmitChanges();
                            listaCantidadIngresadas.Add(item.pro_codigo);
                        }
                        else {
                            // The one-item list is inserted, committed and cleared at once, so it
                            // never carries an item into the next iteration.
                            list.Add(item);
                            db.gim_programa_comf.InsertAllOnSubmit(list);
                            db.SubmitChanges();
                            list.Clear();
                            listaCantidadIngresadas.Add(item.pro_codigo);
                        }
                    }

                    return listaCantidadIngresadas;
                }
            }
            catch (Exception) {
                return listaCantidadIngresadas;
            }
        }

        public void Insert(gim_programa_comf programas) {
            using (var db = new AbstractEntityDataContext()) {
                // The code is assigned before the insert and overwrites any pro_codigo the caller
                // set.
                programas.pro_codigo = getIdConsecutivo(programas.cdgimnasio);
                db.gim_programa_comf.InsertOnSubmit(programas);
                db.SubmitChanges();

                var movementBll = new MovementsBll(programas.cdgimnasio);

                var modify = movementBll.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;

                var eventoLog = new ConvertEntityToJSON<gim_programa_comf>();
                var movimiento = new MovementsTables {
                    Date = DateTime.Now,
                    LoginModify = modify,
                    TableName = "gim_programa_comf",
                    TableNameShow = "Programas",
                    TypeMovemnt = "I",
                    cdgimnasio = programas.cdgimnasio,
                    RegisterBefore = string.Empty,
                    RegisterAfter = eventoLog.GetJSONFromEntity(programas),
                };

                // With no identification in the session the program is still saved; only the audit
                // movement is skipped.
                if (!string.IsNullOrEmpty(modify)) {
                    movementBll.Insert(movimiento);
                }
            }
        }

        public void Update(gim_programa_comf programas) {
            using (var db = new AbstractEntityDataContext()) {
                gim_programa_comf itemU = new gim_programa_comf();

                itemU = (from w in db.gim_programa_comf
                         where w.pro_codigo == programas.pro_codigo && w.cdgimnasio == programas.cdgimnasio
                         select w).FirstOrDefault();

                if (itemU == null)
                    throw new System.Exception("No se encontró el programa a modificar.");

                var movementBll = new MovementsBll(itemU.cdgimnasio);

                var modify = movementBll.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;

                var eventoLog = new ConvertEntityToJSON<gim_programa_comf>();

                // The before snapshot is taken here, ahead of the field assignments below, so it
                // holds the stored values.
                var movimiento = new MovementsTables {
                    Date = DateTime.Now,
                    LoginModify = modify,
                    TableName = "gim_programa_comf",
                    TableNameShow = "Programas",
                    TypeMovemnt = "U",
                    cdgimnasio = itemU.cdgimnasio,
                    RegisterBefore = eventoLog.GetJSONFromEntity(itemU)
                };

                // Only description, service, modified flag and replication bits are copied; the
                // gym and code stay as the lookup found them.
                itemU.pro_descripcion = programas.pro_descripcion;
                itemU.pro_servicio = programas.pro_servicio;
                itemU.pro_modificado = programas.pro_modificado;
                itemU.bits_replica = programas.bits_replica;
                db.SubmitChanges();

                // Serialized after SubmitChanges so the after snapshot matches what was stored.
                movimiento.RegisterAfter = eventoLog.GetJSONFromEntity(itemU);

                if (!string.IsNullOrEmpty(modify)) {
                    movementBll.Insert(movimiento);
                }
            }
        }

        /// <summary>
        /// Codes are turned into strings for the Value field; Distinct drops entries whose
        /// description and code both repeat.
        /// </summary>
        public List<DropDownInfoEntityString> GetDropDownListInfo(int cdgimnasio) {
            using (var db = new AbstractEntityDataContext(cdgimnasio)) {

                return (from programas in db.gim_programa_comf
                        where programas.cdgimnasio == cdgimnasio
                        orderby programas.pro_descripcion
                        select new DropDownInfoEntityString() {
                            Description = programas.pro_descripcion,
                            Value = programas.pro_codigo.ToString()
                        }).Distinct().ToList();
            }
        }
        #endregion
    }
}
