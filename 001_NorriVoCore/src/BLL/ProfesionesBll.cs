/*
 * Business logic for a gym's professions: reads, inserts, updates and bulk saves of rows in the
 * professions table. Each data method opens its own data context through instanciaOBJCn, which
 * connects by the gym code given to the constructor, while the rows are filtered by the gym code
 * passed to each call. Reads return entities, id/value pairs, maestro entries, a DataTable or
 * dropdown items, all ordered by description. Insert numbers the new row as the gym's highest code
 * plus one, and both Insert and Update log a movement with JSON snapshots of the row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.UI.WebControls;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Helpers;

namespace NorriVo.Core.BLL {
    ///
    /// Classe ProfesionesBll
    ///
    /// Fecha de creación: 21/10/2014, 16:20:14
    ///
    public class ProfesionesBll
    {
        /// <summary>
        /// Only instanciaOBJCn reads this field, so it picks the connection and never filters rows;
        /// 0 means the default context and any other value means the gym-specific context.
        /// </summary>
        private Int32 _cdgimnasio = 0;

        public ProfesionesBll(Int32 cdgimnasio){
            this._cdgimnasio = cdgimnasio;
        }

        /// <summary>
        /// With no gym code the field stays 0, so every context uses the parameterless constructor.
        /// </summary>
        public ProfesionesBll(){
            this._cdgimnasio = 0;
        }

        /// <summary>
        /// Metdo para llenar el drop down de las profesiones.
        /// </summary>
        /// <param name="ddl"></param>
        /// <returns></returns>
        public DropDownList llenarDDL(DropDownList ddl, Int32 cdgimnasio) {
            using (AbstractEntityDataContext CN = instanciaOBJCn()) {
                // The list is already loaded with ToList inside listadoProfesionesByGym, so
                // binding does not depend on any open context.
                ddl.DataSource = listadoProfesionesByGym(cdgimnasio);
                ddl.DataValueField = "pro_codigo";
                ddl.DataTextField = "pro_descripc";
                ddl.DataBind();
                // The placeholder goes in after DataBind, because binding replaces the items.
                // Callers that check for no choice must compare against the value "SELECCIONE",
                // not the text.
                ddl.Items.Insert(0, new ListItem("PROFESIONES", "SELECCIONE"));
                return ddl;
            }
        }

        /// <summary>
        /// Metdo para obtener la profesión buscada.
        /// </summary>
        /// <param name="Codigo"></param>
        /// <returns></returns>
        public gim_profesiones getProfesion(Int32 Codigo, Int32 cdgimnasio) {
            using (AbstractEntityDataContext CN = instanciaOBJCn()) {
                // Returns null when no row has both this code and this gym, since codes repeat
                // across gyms.
                return CN.gim_profesiones.FirstOrDefault(p => p.pro_codigo == Codigo && p.cdgimnasio == cdgimnasio);
            }
        }

        /// <summary>
        /// Metdo para obtener la lista de profesiones del gimnasio
        /// </summary>
        /// <returns></returns>
        public List<gim_profesiones> listadoProfesionesByGym(Int32 cdgimnasio) {
            using(AbstractEntityDataContext CN = instanciaOBJCn()){
                // ToList runs the query before the using block disposes the context. A deferred
                // query returned from here would fail when it was enumerated later.
                return (from prof in CN.gim_profesiones
                        where prof.cdgimnasio == cdgimnasio 
                        orderby prof.pro_descripc
                        select prof)
                        .ToList();
            }
        }

        /// <summary>
        /// Dado un gimnasio consulta las profesiones
        /// </summary>
        /// <param name="cdgimnasio">int representando el gimansio</param>
        /// <returns>lista generica con las profesiones del gimnasio</returns>
        public List<eGenericEntity> getProfession(Int32 cdgimnasio)
        {
            using (AbstractEntityDataContext CN = instanciaOBJCn())
            {
                // The projection to id/value is part of the query, so only the code and the
                // description are read.
                List<eGenericEntity> profession =  (from p in CN.gim_profesiones
                              where p.cdgimnasio == cdgimnasio
                              orderby p.pro_descripc
                              select new eGenericEntity()
                              {
                                  id = p.pro_codigo,
                                  value = p.pro_descripc
                              }).ToList();
                return profession;
            }
        }

        /// <summary>
        /// Metodo para obtener las profesiones del gimnasio a través de un objeto data table
        /// </summary>
        /// <param name="cdgimnasio"></param>
        /// <returns></returns>
        public DataTable getProfesionesByGym(Int32 cdgimnasio) {
            using (AbstractEntityDataContext CN = instanciaOBJCn())
            {
                var querys = (from prof in CN.gim_profesiones
                              where prof.cdgimnasio == cdgimnasio
                              orderby prof.pro_descripc
                              select prof);
                FuncionesGenerales fg = new FuncionesGenerales();
                DataTable dt = new DataTable();
                // The deferred query is turned into a DataTable here, while CN is still open, so
                // it must stay inside the using block.
                dt = fg.LINQToDataTable(querys);
                return dt;
            }
        }

        /// <summary>
        /// Metodo para obtener el id consecutivo de las profesiones
        /// </summary>
        /// <returns></returns>
        private Int32 getIdConsecutivo(Int32 cdgimnasio) {

            using (AbstractEntityDataContext CN = instanciaOBJCn())
            {
                //Traigo la lista de las profesiones
                List<gim_profesiones> list = new List<gim_profesiones>();
                // The next code is the highest pro_codigo among this gym's rows plus one, e.g.
                // codes 1, 2 and 5 give 6. A gym with no rows starts at 1, and gaps are never
                // reused.
                list = this.listadoProfesionesByGym(cdgimnasio);

                //Si existen registros el consecutivo es el maximo + 1 
                int? maximo = 1;
                if (list != null && list.Count > 0)
                    maximo = list.Max(p => p.pro_codigo) + 1;

                return (int)maximo;
            }
        }

        /// <summary>
        /// Método que obtiene la lista de profesiones
        /// para mostrar al usuario de la plataforma.
        /// </summary>
        /// <returns>Lista de maestros</returns>
        public List<eMaestro> profeRest(Int32 cdgimnasio)
        {
            using(AbstractEntityDataContext CN = instanciaOBJCn())
            {
                List<eMaestro> maestros = (from profesion in CN.gim_profesiones
                                           where profesion.cdgimnasio == cdgimnasio
                                           orderby profesion.pro_descripc
                                           select new eMaestro()
                                           {
                                               nombre = profesion.pro_descripc,
                                               codigo = profesion.pro_codigo,
                                           }).Distinct().ToList();
                return maestros;
            }
        }
        
        ///GUARDADO NORMAL
        /// <summary>
        /// Metodo para insertar una profesión en la tabla de profesiones
        /// </summary>
        /// <param name="profesion"></param>
        public void Insert(gim_profesiones profesion) {
            using (AbstractEntityDataContext CN = instanciaOBJCn()) {
                //Obtengo el id consecutivo
                profesion.pro_codigo = Convert.ToInt16(getIdConsecutivo(profesion.cdgimnasio));
                CN.gim_profesiones.InsertOnSubmit(profesion);
                // The row is submitted before the movement is written, so only a saved insert is
                // logged. For an insert the old JSON is empty and the operation code is "I".
                CN.SubmitChanges();

                //Insertar Movimiento
                MovementsBll movementBll = new MovementsBll(profesion.cdgimnasio);
                string IdentificacionUsuario = movementBll.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;
                ConvertEntityToJSON<gim_profesiones> converter = new ConvertEntityToJSON<gim_profesiones>();
                string jsonAntiguo = string.Empty;
                string jsonNuevo = converter.GetJSONFromEntity(profesion);
                movementBll.InsertMovement("gim_profesiones", "Profesiones", "I", profesion.cdgimnasio, jsonAntiguo, jsonNuevo);
            }
        }

        /// <summary>
        /// Metodo para actualizar una profesión
        /// </summary>
        /// <param name="profesion"></param>
        public void Update(gim_profesiones profesion) {
            using (AbstractEntityDataContext CN = instanciaOBJCn()) {

                //Busco la profesión a modificar.
                gim_profesiones profesionNueva = new gim_profesiones();
                // Looks up the tracked row by code and gym; a missing row throws before anything
                // is logged or changed.
                profesionNueva = CN.gim_profesiones.FirstOrDefault(p => p.pro_codigo == profesion.pro_codigo && p.cdgimnasio == profesion.cdgimnasio);
                if (profesionNueva == null)
                    throw new Exception("No se encontró la profesión a modificar.");

                //Insertar Movimiento
                MovementsBll movementBll = new MovementsBll(profesionNueva.cdgimnasio);
                ConvertEntityToJSON<eProfessional> converter = new ConvertEntityToJSON<eProfessional>();
                // The snapshot is copied into a separate object before the tracked entity is
                // changed below, so the old JSON holds the values as they were before the update.
                eProfessional objAntiguo = new eProfessional {
                    bits_replica = profesionNueva.bits_replica,
                    bool_modificado_replica = profesionNueva.bool_modificado_replica,
                    cdgimnasio = profesionNueva.cdgimnasio,
                    pro_codigo = profesionNueva.pro_codigo,
                    pro_descripc = profesionNueva.pro_descripc,
                    pro_modificado = profesionNueva.pro_modificado
                };
                string jsonAntiguo = converter.GetJSONFromEntity(objAntiguo);

                // Only these three fields take the caller's values. The code, gym and bits_replica
                // keep their stored values.
                profesionNueva.bool_modificado_replica = profesion.bool_modificado_replica;
                profesionNueva.pro_descripc = profesion.pro_descripc;
                profesionNueva.pro_modificado = profesion.pro_modificado;
                CN.SubmitChanges();

                eProfessional objNuevo = new eProfessional
                {
                    bits_replica = profesionNueva.bits_replica,
                    bool_modificado_replica = profesionNueva.bool_modificado_replica,
                    cdgimnasio = profesionNueva.cdgimnasio,
                    pro_codigo = profesionNueva.pro_codigo,
                    pro_descripc = profesionNueva.pro_descripc,
                    pro_modificado = profesionNueva.pro_modificado
                };
                // The new snapshot is built after SubmitChanges, so it reflects what was saved,
                // and it is logged with operation code "U".
                string jsonNuevo = converter.GetJSONFromEntity(objNuevo);
                movementBll.InsertMovement("gim_profesiones", "Profesiones", "U", profesionNueva.cdgimnasio, jsonAntiguo, jsonNuevo);
            }
        }

        /// <summary>
        /// Método que guarda la lista de profesiones 
        /// en la base de datos copia de seguridad.
        /// </summary>
        /// <param name="listaProfesiones">Lista de profesiones</param>
        /// <returns>Lista con los códigos de las profesiones guardadas</returns>
        public List<int> mGuardarProfesiones(List<gim_profesiones> listaProfesiones)
        {
            // The list is created outside the try so that the catch can still return the codes
            // already processed. Any exception ends the loop but still returns normally, so
            // callers detect failures only by comparing these codes with the input.
            List<int> listaCodigosProfes = new List<int>();
            try
            {
                using (AbstractEntityDataContext CN = instanciaOBJCn())
                {
                    List<gim_profesiones> listProfesiones = new List<gim_profesiones>();
                    // Each item is submitted on its own, so rows handled before a failure stay
                    // saved. Unlike Insert and Update, this path writes no movement.
                    foreach (gim_profesiones item in listaProfesiones)
                    {
                        gim_profesiones profEncontrada =
                            CN.gim_profesiones.Where(
                                profesion => profesion.pro_codigo == item.pro_codigo &&
                                             profesion.cdgimnasio == item.cdgimnasio).FirstOrDefault();

                        if (profEncontrada != null)
                        {
                            profEncontrada.pro_descripc = item.pro_descripc;
                            // Existing rows take the incoming description and have their
                            // modification markers reset to 0 and false, whatever values the
                            // incoming item carries.
                            profEncontrada.pro_modificado = 0;
                            profEncontrada.bool_modificado_replica = false;
                            CN.SubmitChanges();
                            listaCodigosProfes.Add((int)item.pro_codigo);
                        }

                        else
                        {
                            // New rows are inserted with the pro_codigo they arrive with, not one
                            // from getIdConsecutivo. The one-item list is cleared after each
                            // submit so the next InsertAllOnSubmit does not queue the same item
                            // again.
                            listProfesiones.Add(item);
                            CN.gim_profesiones.InsertAllOnSubmit(listProfesiones);
                            CN.SubmitChanges();
                            listProfesiones.Clear();
                            listaCodigosProfes.Add((int)item.pro_codigo);
                        }
                    }
                    return listaCodigosProfes;
                }                
            }
            catch (System.Exception)
            {
                return listaCodigosProfes;                
            }
        }

        #region combobox

        /// <summary>
        /// Dado un id de gimnasio genera las profesiones en una lista para un combobox.
        /// </summary>
        /// <param name="cdgimnasio">Id del gimnasio</param>
        /// <returns>La lista con la información de las profesiones que tiene el gimnasio.</returns>
        public List<DropDownInfoEntityString> GetDropDownListInfo(Int32 cdgimnasio)
        {
            using (var CN = instanciaOBJCn())
            {
                // The code is turned into a string for the Value field, and the rows are ordered
                // by description before the projection.
                return CN.gim_profesiones.Where(prof => prof.cdgimnasio == cdgimnasio).OrderBy(prof => prof.pro_descripc).Select(prof
                    => new DropDownInfoEntityString
                    {
                        Description = prof.pro_descripc,
                        Value = prof.pro_codigo.ToString()
                    }).Distinct().ToList();
            }
        }

        #endregion

        /// <summary>
        /// The caller owns the returned context and disposes it through its own using block, so
        /// each call gets a new context.
        /// </summary>
        private AbstractEntityDataContext instanciaOBJCn(){
            if (_cdgimnasio == 0){
                return new AbstractEntityDataContext();
            }
            else{
                return new AbstractEntityDataContext(_cdgimnasio);
            }
        }
    }
}
