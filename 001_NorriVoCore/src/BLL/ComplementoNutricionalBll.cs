/*
 * Maintains a gym's list of nutritional supplements in tblComplementoNutricional through the
 * AbstractEntityDataContext LINQ to SQL context, and every query on that table filters by
 * intEmpresa. Two list queries return DataTables named ComplementoNutri, one holding only active
 * rows and one holding all rows. Inserts and updates log a movement through MovementsBll, pairing
 * JSON snapshots of the record before and after the change, built from eNutritionalSupplements
 * copies. Updates require a description that is unique per gym, ignoring case, through
 * validarRegistroUnico, and deletion is refused once a clinical-history consultation uses the
 * record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NorriVo.Core.DAL;
using System.Data;
using NorriVo.Core.Entidades;
using NorriVo.Core.Helpers;

namespace NorriVo.Core.BLL
{
    public class ComplementoNutricionalBll
    {
        /// <summary>
        /// Only rows with bitActivo true are returned; the Maestro variant below drops that filter
        /// and includes inactive records.
        /// </summary>
        public DataTable consultarComplementoNutricional(int cdgimnasio)
        {
            using (AbstractEntityDataContext con = new AbstractEntityDataContext())
            {
                var ejercicios = (from CN in con.tblComplementoNutricional 
                                  where CN.intEmpresa == cdgimnasio && CN.bitActivo==true
                                  select CN);
                DataTable dt = new DataTable();
                FuncionesGenerales fg = new FuncionesGenerales();
                // The query is deferred, so LINQToDataTable has to enumerate it here, while the
                // context is still open.
                dt = fg.LINQToDataTable(ejercicios);
                dt.TableName = "ComplementoNutri";
                return dt;
            }
        }
        /// <summary>
        /// Consultar Maestro de Complementos nutricionales
        /// </summary>
        /// <param name="cdgimnasio"></param>
        /// <returns></returns>
        public DataTable consultarComplementoNutricionalMaestro(int cdgimnasio)
        {
            using (AbstractEntityDataContext con = new AbstractEntityDataContext())
            {
                var ejercicios = (from CN in con.tblComplementoNutricional
                                  where CN.intEmpresa == cdgimnasio 
                                  select CN);
                DataTable dt = new DataTable();
                FuncionesGenerales fg = new FuncionesGenerales();
                dt = fg.LINQToDataTable(ejercicios);
                dt.TableName = "ComplementoNutri";
                return dt;
            }
        }

        /// <summary>
        /// Matching on both gym and key means an id that belongs to another gym yields null, as
        /// does an unknown id.
        /// </summary>
        public tblComplementoNutricional consultarComplementoNutricional(int cdgimnasio, int idMaestro)
        {
            using (AbstractEntityDataContext con = new AbstractEntityDataContext())
            {
                var ejercicios = (from CN in con.tblComplementoNutricional
                                  where CN.intEmpresa == cdgimnasio && CN.intPkComplementoNutricional==idMaestro
                                  select CN).FirstOrDefault();
                return ejercicios;
            }
        }

        public bool insertar(tblComplementoNutricional complemento)
        {
            using (AbstractEntityDataContext con = new AbstractEntityDataContext())
            {
                // SubmitChanges runs before the snapshot is taken, so the logged JSON reflects the
                // record as saved.
                con.tblComplementoNutricional.InsertOnSubmit(complemento);
                con.SubmitChanges();

                MovementsBll movimientosBll = new MovementsBll(complemento.intEmpresa);
                ConvertEntityToJSON<eNutritionalSupplements> convertirJSON = new ConvertEntityToJSON<eNutritionalSupplements>();
                // An insert has no previous state, so the old JSON is empty and the movement is
                // logged with action I.
                string jsonOlD = string.Empty; ;//JSON Antiguo
                eNutritionalSupplements eComplementoNutricional = GetNutritionalSupplementsEntityToMovement(complemento);

                string jsonNuevo = convertirJSON.GetJSONFromEntity(eComplementoNutricional);
                movimientosBll.InsertMovement("tblComplementoNutricional", "Complementos nutricionales", "I", complemento.intEmpresa, jsonOlD, jsonNuevo);

                return true;
            }
        }

        public bool actualizar(tblComplementoNutricional complemento, int cdgimnasio, int idMaestro)
        {
            using (AbstractEntityDataContext con = new AbstractEntityDataContext())
            {
                tblComplementoNutricional intComplementoN = new tblComplementoNutricional();
                //Se obtiene el registro con los datos antiguos
                intComplementoN = con.tblComplementoNutricional.Where(x => x.intEmpresa == cdgimnasio && x.intPkComplementoNutricional == idMaestro).FirstOrDefault();
                if (intComplementoN == null)
                    throw new Exception("No se encontró complemento nutricional");
                MovementsBll movimientosBll = new MovementsBll(cdgimnasio);
                ConvertEntityToJSON<eNutritionalSupplements> convertirJSON = new ConvertEntityToJSON<eNutritionalSupplements>();
                // The stored record is copied and serialised before any field is overwritten, so
                // the old JSON keeps the earlier values.
                eNutritionalSupplements eCN = GetNutritionalSupplementsEntityToMovement(intComplementoN);

                string jsonOlD = convertirJSON.GetJSONFromEntity(eCN);//JSON Antiguo
                // A null new description counts as empty. When the new description matches the
                // stored one ignoring case, the only match in the gym would be this record itself,
                // so the uniqueness check is skipped; renaming Proteina to proteina takes this
                // path and saves the new casing.
                if (intComplementoN.strDescripcion.ToLower() == (complemento.strDescripcion == null ? "" : complemento.strDescripcion.ToLower()))
                {
                    // A null description keeps the stored text, while the active flag, modifying
                    // user and modification date are always copied from the input.
                    intComplementoN.strDescripcion = (complemento.strDescripcion == null ? intComplementoN.strDescripcion : complemento.strDescripcion);
                    intComplementoN.bitActivo = complemento.bitActivo;
                    intComplementoN.strUsuarioModificacion = complemento.strUsuarioModificacion;
                    intComplementoN.datFechaModificacion = complemento.datFechaModificacion;
                    con.SubmitChanges();
                    eCN = GetNutritionalSupplementsEntityToMovement(intComplementoN);
                    //JSON Nuevo
                    string jsonnuevo = convertirJSON.GetJSONFromEntity(eCN);
                    movimientosBll.InsertMovement("tblComplementoNutricional", "Complementos nutricionales", "U", cdgimnasio, jsonOlD, jsonnuevo);
                    return true;
                }


                // A different description is accepted only if no record of the gym already has it,
                // ignoring case; otherwise the update throws and nothing is saved. For a null
                // description, this checks for an empty one, and if none exists the stored text is
                // kept.
                if (!validarRegistroUnico(cdgimnasio, (complemento.strDescripcion == null ? "" : complemento.strDescripcion.ToLower())))
                {
                    intComplementoN.strDescripcion = (complemento.strDescripcion == null ? intComplementoN.strDescripcion : complemento.strDescripcion);
                    intComplementoN.bitActivo = complemento.bitActivo;
                    intComplementoN.strUsuarioModificacion = complemento.strUsuarioModificacion;
                    intComplementoN.datFechaModificacion = complemento.datFechaModificacion;
                    con.SubmitChanges();
                    eCN = GetNutritionalSupplementsEntityToMovement(intComplementoN);
                    //JSON Nuevo
                    string jsonnuevo = convertirJSON.GetJSONFromEntity(eCN);
                    movimientosBll.InsertMovement("tblComplementoNutricional", "Complementos nutricionales", "U", cdgimnasio, jsonOlD, jsonnuevo);
                    return true;
                }
                else
                    throw new Exception("Ya existe horario de alimetacion con esta Descripción");

            }
        }

        /// <summary>
        /// Método que permite convertir una entidad para guardar el antes y el despues
        /// </summary>
        /// <param name="NutritionalSupplement">Entidad de complementos nutricionales</param>
        /// <returns>retorna la entidad de complementos nutricionales para guardar log del antes y el después</returns>
        public eNutritionalSupplements GetNutritionalSupplementsEntityToMovement(tblComplementoNutricional NutritionalSupplement)
        {
            // Copying the eight fields into a separate eNutritionalSupplements means a copy taken
            // before an update keeps the old values after the tracked record changes.
            eNutritionalSupplements entity = new eNutritionalSupplements()
            {
                intPkComplementoNutricional = NutritionalSupplement.intPkComplementoNutricional,
                strDescripcion = NutritionalSupplement.strDescripcion,
                intEmpresa = NutritionalSupplement.intEmpresa,
                bitActivo = NutritionalSupplement.bitActivo,
                strUsuarioCreacion = NutritionalSupplement.strUsuarioCreacion,
                datFechaCreacion = NutritionalSupplement.datFechaCreacion,
                strUsuarioModificacion = NutritionalSupplement.strUsuarioModificacion,
                datFechaModificacion = NutritionalSupplement.datFechaModificacion
            };
            return entity;
        }

        public bool Elimnar(int cdgimnasio, int idMaestro)
        {
            using (AbstractEntityDataContext con = new AbstractEntityDataContext())
            {
                tblComplementoNutricional instComplementoNutricional = new tblComplementoNutricional();
                instComplementoNutricional = con.tblComplementoNutricional.Where(x => x.intEmpresa == cdgimnasio && x.intPkComplementoNutricional == idMaestro).FirstOrDefault();

                ConsultationNutritionalSupplementBll cnsBLL = new ConsultationNutritionalSupplementBll();
                // The usage check looks up the consultation by idMaestro alone, without the gym
                // code.
                ConsultationNutritionalSupplement cNs = cnsBLL.getRegisterNutritionalSupplement(idMaestro);

                // The not-found test comes before the usage test, so an unknown record reports as
                // missing even if a consultation refers to that id.
                if (instComplementoNutricional == null)
                    throw new Exception("No se encontró un pliegue");

                if (cNs != null)
                    throw new Exception("Este dato maestro de " + instComplementoNutricional.strDescripcion + " no puede ser eliminado debido a que ya fue asignado a una consulta de historia clínica");

                con.tblComplementoNutricional.DeleteOnSubmit(instComplementoNutricional);
                con.SubmitChanges();
                return true;
            }
      }



        /// <summary>
        /// Returns true when at least one record of the gym already has the description, compared
        /// in lower case on both sides, and false when none does; actualizar throws on true.
        /// </summary>
        public bool validarRegistroUnico(int cdgimnasio, string descripcion)
        {
            using (AbstractEntityDataContext con = new AbstractEntityDataContext())
            {
                List<tblComplementoNutricional> lstEC = (con.tblComplementoNutricional.Where(AUX => AUX.intEmpresa == cdgimnasio &&
                    AUX.strDescripcion.ToLower() == descripcion.ToLower())).ToList();
                if (lstEC.Count() == 0)
                    return false;
                else
                    return true;
            }
        }
    }
}
