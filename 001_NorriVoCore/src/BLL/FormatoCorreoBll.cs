/*
 * Reads and writes email-format rows (gim_Formato_Correo), looking each one up by its trimmed type
 * text or by its numeric id, together with a gym code. Each data method opens its own context
 * through instanciaOBJCn and disposes it before returning. The gym code passed to each method
 * filters the rows, while the one held by the instance only decides how the context is built.
 * UpdatebyId and Insert also build an audit entry with JSON snapshots of the row, and they store
 * it only when a session login is found.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Data.Linq;
using NorriVo.Core.DAL;
using NorriVo.Core.Helpers;

namespace NorriVo.Core.BLL
{
    public class FormatoCorreoBll
    {
        /// <summary>
        /// Used only to choose the data-context constructor: 0 selects the parameterless one, and
        /// any other value is passed to the gym-specific one.
        /// </summary>
        private int _cdgimnasio = 0;
        public FormatoCorreoBll()
        {
            _cdgimnasio = 0;
        }
        public FormatoCorreoBll(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }
        /// <summary>
        /// The caller owns the returned context, and every caller here wraps it in a using block.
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
        /// Retorna el cuerpo del formato
        /// </summary>
        /// <param name="tipo">Tipo de formato de correo a modificar</param>
        /// <returns></returns>
        public string GetCuerpoFormato(string tipo,int cdgimnasio)
        {
            gim_Formato_Correo valor;
            using (AbstractEntityDataContext obj = instanciaOBJCn())
            {
                // Both sides are trimmed, so a stored type " X " matches a requested "X". If
                // several rows share a type and gym, the first one returned wins.
                valor=obj.gim_Formato_Correo.FirstOrDefault(p => p.forcor_Tipo.Trim() == tipo.Trim() && p.cdgimnasio == cdgimnasio);
                if (valor == null)
                {
                    // When no row matches, the result is an empty string rather than null.
                    return "";
                }
                else
                {
                    return valor.forcor_Texto_Correo;
                }
            }
        }
        /// <summary>
        /// Consulta si estÃ¡ activo el formato de correo
        /// </summary>
        /// <param name="tipo"></param>
        /// <returns></returns>
        public bool GetCuerpoFormatoActivo(string tipo,int cdgimnasio)
        {
            gim_Formato_Correo obComp;
            try
            {
                
                using (AbstractEntityDataContext obj = instanciaOBJCn())
                {
                    // If no row matches, obComp is null and reading bitEstadoPlant throws. The
                    // catch below turns that, like any other failure, into false.
                    obComp = obj.gim_Formato_Correo.FirstOrDefault(p => p.forcor_Tipo.Trim() == tipo.Trim() && p.cdgimnasio == cdgimnasio);
                    if (obComp.bitEstadoPlant == true && obComp.forcor_Tipo !="" && obComp.forcor_Tipo!=null)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                    
                    
                }
            }
            catch
            {
                
                return false;
            }
           
        }
        /// <summary>
        /// Retorna el formato seleccionado
        /// </summary>
        /// <param name="tipo">Tipo de formato de correo a modificar</param>
        /// <returns></returns>
        public gim_Formato_Correo GetFormato(string tipo, int cdgimnasio)
        {
            using (AbstractEntityDataContext obj = instanciaOBJCn())
            {
                // Returns null when no row matches the trimmed type and gym.
                return obj.gim_Formato_Correo.FirstOrDefault(p=>p.forcor_Tipo.Trim()==tipo.Trim() && p.cdgimnasio==cdgimnasio);
            }
        }
        /// <summary>
        /// Retorna el formato seleccionado
        /// </summary>
        /// <param name="idForCor">Id del formato de correo</param>
        /// <returns></returns>
        public gim_Formato_Correo GetFormatobyId(int idForCor, int cdgimnasio)
        {
            using (AbstractEntityDataContext obj = instanciaOBJCn())
            {
                return obj.gim_Formato_Correo.FirstOrDefault(p => p.forcor_Id_Formato == idForCor && p.cdgimnasio == cdgimnasio);
            }
        }
        /// <summary>
        /// Retorna la lista de fomatos
        /// </summary>
        /// <returns></returns>
        public List<gim_Formato_Correo> ListaFormatos(int cdgimnasio)
        {
            using (AbstractEntityDataContext obj = instanciaOBJCn())
            {
                // ToList runs the query while the context is still open. A gym with no formats
                // gives an empty list, not null.
                return obj.gim_Formato_Correo.Where(fc => fc.cdgimnasio == cdgimnasio).ToList();
            }
        }
        /// <summary>
        /// Retorna el id consecutivo del formato de correo
        /// </summary>
        /// <returns></returns>
        private int getIdConsecutivo(int cdgimnasio)
        {
            List<gim_Formato_Correo> lstFormCor = new List<gim_Formato_Correo>();
            lstFormCor = ListaFormatos(cdgimnasio);
            // The next id is the gym's highest id plus one, or 1 when the gym has none; for
            // example, ids 1, 2 and 5 give 6. Other gyms' ids are not considered, so the same id
            // can appear under different gyms.
            int consecutivo = 1;
            if (lstFormCor != null && lstFormCor.Count > 0)
                consecutivo = lstFormCor.Max(p => p.forcor_Id_Formato)+1;
            return consecutivo;
        }

        public string GetTagsPlantillasbyId(int idForCor, int cdgimnasio)
        {
            using (AbstractEntityDataContext obj = instanciaOBJCn())
            {
                // Joins each format to its type row by trimmed type name and returns that type's
                // variable list for the given id and gym.
                string res = (from fc in obj.gim_Formato_Correo
                         join b in obj.gim_Formato_Correo_tipo on fc.forcor_Tipo.Trim() equals  b.tipo_fc_nombre.Trim() 
                         where fc.cdgimnasio == cdgimnasio && fc.forcor_Id_Formato==idForCor
                         select  b.tipo_fc_variables).FirstOrDefault();
                // A missing format or a missing type row gives an empty string.
                return res == null ? string.Empty : res.ToString();
            }
        }   

        /// <summary>
        /// Actualiza la informacion de un formato de correo
        /// </summary>
        /// <param name="formato">Formato que sera actualizado</param>
        public void Update(gim_Formato_Correo formato)
        {
            using (AbstractEntityDataContext obj = instanciaOBJCn())
            {
                gim_Formato_Correo fcUpdate = new gim_Formato_Correo();
                // Finds the row by type and gym, not by id. If nothing matches, it throws before
                // any field is changed.
                fcUpdate = obj.gim_Formato_Correo.FirstOrDefault(p=>p.forcor_Tipo.Trim()==formato.forcor_Tipo.Trim() && p.cdgimnasio==formato.cdgimnasio);
                if (fcUpdate == null)
                    throw new Exception("No se puede actualizar el formato: " + formato.forcor_Tipo + " porque no existe");
                // Only these four fields are copied. Unlike UpdatebyId, this leaves bits_replica
                // untouched and writes no audit entry.
                fcUpdate.bool_modificado_replica = formato.bool_modificado_replica;
                fcUpdate.forcor_modificado = formato.forcor_modificado;
                fcUpdate.forcor_Texto_Correo = formato.forcor_Texto_Correo;
                fcUpdate.bitEstadoPlant = formato.bitEstadoPlant;
                
                obj.SubmitChanges();
            }
        }

        public void UpdatebyId(gim_Formato_Correo formato)
        {
            using (AbstractEntityDataContext obj = instanciaOBJCn())
            {
                gim_Formato_Correo fcUpdate = new gim_Formato_Correo();
                // Finds the row by id and gym. If nothing matches, it throws before any audit work
                // starts.
                fcUpdate = obj.gim_Formato_Correo.FirstOrDefault(p => p.forcor_Id_Formato == formato.forcor_Id_Formato && p.cdgimnasio == formato.cdgimnasio);
                if (fcUpdate == null)
                    throw new Exception("No se puede actualizar el formato: " + formato.forcor_Tipo + " porque no existe");

                //auditoria escritura-----
                //obj login modifica
                MovementsBll objMov = new MovementsBll(fcUpdate.cdgimnasio);
                // A null login becomes an empty string, and later that empty value stops the audit
                // entry from being stored.
                string login = objMov.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;

                ConvertEntityToJSON<gim_Formato_Correo> objConvert = new ConvertEntityToJSON<gim_Formato_Correo>();
                // RegisterBefore is serialised here, before the fields below are overwritten.
                // Moving this after the assignments would make the before and after snapshots
                // identical.
                MovementsTables objEntityMovement = new MovementsTables()
                {
                    Date = System.DateTime.Now,
                    LoginModify = login,
                    TableName = nameof(gim_Formato_Correo),
                    TableNameShow = "Formatos de correo",
                    TypeMovemnt = "U",
                    cdgimnasio = fcUpdate.cdgimnasio,
                    RegisterBefore = objConvert.GetJSONFromEntity(fcUpdate)
                };

                fcUpdate.bool_modificado_replica = formato.bool_modificado_replica;
                fcUpdate.forcor_modificado = formato.forcor_modificado;
                fcUpdate.forcor_Texto_Correo = formato.forcor_Texto_Correo;
                fcUpdate.bits_replica = formato.bits_replica;
                fcUpdate.bitEstadoPlant = formato.bitEstadoPlant;

                // The row is saved before the after-snapshot is taken and before the audit insert.
                obj.SubmitChanges();

                //auditoria escritura-----
                objEntityMovement.RegisterAfter = objConvert.GetJSONFromEntity(fcUpdate);

                // The audit insert runs after SubmitChanges has already saved the row, so skipping
                // it or failing here does not undo the update.
                if (!string.IsNullOrEmpty(login))
                {
                    objMov.Insert(objEntityMovement);
                }
            }
        }
        /// <summary>
        /// Inserta una nueva plantilla de correo
        /// </summary>
        /// <param name="Forcor"></param>
        public void Insert(gim_Formato_Correo Forcor)
        {
            using (AbstractEntityDataContext obj = instanciaOBJCn())
            {

                // The id is computed and assigned before the insert. Convert.ToInt16 throws
                // OverflowException once the consecutive passes 32767, and in that case nothing is
                // inserted.
                Forcor.forcor_Id_Formato = Convert.ToInt16(getIdConsecutivo(Forcor.cdgimnasio));
                obj.gim_Formato_Correo.InsertOnSubmit(Forcor);
                // The row is saved before the audit entry is built, so RegisterAfter holds the
                // saved values with the assigned id. RegisterBefore stays empty for an insert.
                obj.SubmitChanges();

                //auditoria escritura-----
                //obj login modifica
                MovementsBll objMov = new MovementsBll(Forcor.cdgimnasio);
                string login = objMov.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;

                ConvertEntityToJSON<gim_Formato_Correo> objConvert = new ConvertEntityToJSON<gim_Formato_Correo>();
                MovementsTables objEntityMovement = new MovementsTables()
                {
                    Date = System.DateTime.Now,
                    LoginModify = login,
                    TableName = nameof(gim_Formato_Correo),
                    TableNameShow = "Formatos de correo",
                    TypeMovemnt = "I",
                    cdgimnasio = Forcor.cdgimnasio,
                    RegisterBefore = string.Empty,
                    RegisterAfter = objConvert.GetJSONFromEntity(Forcor),
                };

                if (!string.IsNullOrEmpty(login))
                {
                    objMov.Insert(objEntityMovement);
                }
            }
        }
    }
}
