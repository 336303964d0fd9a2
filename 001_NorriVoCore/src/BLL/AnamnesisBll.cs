/*
 * Manages a gym's medical-survey questions (tblAnamnesis) and reads a client's recorded answers.
 * Each call opens its own data context through instanciaOBJCn, which picks a gym-specific
 * connection when the instance was built with a nonzero gym code. Inserts and updates are
 * committed first and then logged through MovementsBll as an old/new JSON snapshot pair. Queries
 * filter by the gym code passed to each method, which need not match the one that chose the
 * connection.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace NorriVo.Core.BLL
{
    public class AnamnesisBll
    {
        /// <summary>
        /// Zero selects the default connection. Any other value is passed to the data context to
        /// select that gym's connection.
        /// </summary>
        private int _cdgimnasio = 0;
        public AnamnesisBll()
        {
            _cdgimnasio = 0;
        }
        public AnamnesisBll(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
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
        /// Returns the gym's questions whether active or inactive, because the bitActivo test
        /// accepts both flag values.
        /// </summary>
        public List<tblAnamnesis> listarPreguntas(int cdgimnasio)
        {
            using (AbstractEntityDataContext Cn = instanciaOBJCn())
            {
                return (from anamnesis in Cn.tblAnamnesis
                        where anamnesis.intEmpresa == cdgimnasio && (anamnesis.bitActivo == true || anamnesis.bitActivo == false)
                        select anamnesis).ToList();
            }
        }
        public List<string> Carga { get; set; }
        /// <summary>
        /// Joins answers to the client's initial surveys on the survey key and keeps only answers
        /// marked true, returning their question ids as strings. An id appears once per matching
        /// answer row, so a client with several surveys can produce repeats. An unknown client
        /// produces an empty list.
        /// </summary>
        public List<string> CargaRespuestasCliente(string identificacion)
        {
            using (AbstractEntityDataContext Cn = instanciaOBJCn())
            {
                List<string> lstrespuestasCliente = new List<string>();
                lstrespuestasCliente = (from ResAna in Cn.tblRespuestaAnamnesis
                                        join EncIni in Cn.tblEncuestaInicial on ResAna.intFkEncuestaInicial equals EncIni.intPkEncuestaInicial
                                        where EncIni.strIdCliente == identificacion && ResAna.bitRespuesta == true
                                        select ResAna.intFkAnamnesis.ToString()).ToList();
                return lstrespuestasCliente;
            }
        }
        /// <summary>
        /// Uses the same join as CargaRespuestasCliente but without the true filter, so it lists
        /// every question the client has any answer for.
        /// </summary>
        public List<string> BuscaRespuestasExistentesCliente(string identificacion)
        {
            using (AbstractEntityDataContext Cn = instanciaOBJCn())
            {
                List<string> lstrespuestasCliente = new List<string>();
                lstrespuestasCliente = (from ResAna in Cn.tblRespuestaAnamnesis
                                        join EncIni in Cn.tblEncuestaInicial on ResAna.intFkEncuestaInicial equals EncIni.intPkEncuestaInicial
                                        where EncIni.strIdCliente == identificacion
                                        select ResAna.intFkAnamnesis.ToString()).ToList();
                return lstrespuestasCliente;
            }
        }
        public tblAnamnesis consultarPregunta(int cdgimnasio, int idPregunta)
        {
            using (AbstractEntityDataContext Cn = instanciaOBJCn())
            {
                return (from p in Cn.tblAnamnesis where p.intEmpresa == cdgimnasio && p.intPkAnamnesis == idPregunta select p).FirstOrDefault();
            }
        }
        public bool insertarPregunta(tblAnamnesis anamnesis)
        {
            using (AbstractEntityDataContext Cn = instanciaOBJCn())
            {
                //realizamos la insercion de la pregunta nueva
                Cn.tblAnamnesis.InsertOnSubmit(anamnesis);
                // Submitting before serialising makes the JSON describe the row as saved. The
                // question is already committed by the time the movement is written.
                Cn.SubmitChanges();
                //insertamos el movimiento

                MovementsBll movBll = new MovementsBll(anamnesis.intEmpresa);
                ConvertEntityToJSON<tblAnamnesis> json = new ConvertEntityToJSON<tblAnamnesis>();
                // An insert has no prior state, so the movement's old snapshot is empty and its
                // action code is I.
                String oldJson = string.Empty;

                String nuevoJson = json.GetJSONFromEntity(anamnesis);
          
                movBll.InsertMovement("tblAnamnesis", "Encuesta médica", "I", anamnesis.intEmpresa, oldJson, nuevoJson);
                return true;
            }
        }
        public void actualizarPreguntasAnamnesis(tblAnamnesis anamnesis, int cdgimnasio, int idPregunta)
        {
            using (AbstractEntityDataContext Cn = instanciaOBJCn())
            {
                tblAnamnesis anamnesisDB = new tblAnamnesis();
                anamnesisDB = (from p in Cn.tblAnamnesis where p.intEmpresa == cdgimnasio && p.intPkAnamnesis == idPregunta select p).FirstOrDefault();
                if (anamnesisDB == null) throw new Exception("No se encontró la pregunta");
                MovementsBll movBll = new MovementsBll(cdgimnasio);
                ConvertEntityToJSON<tblAnamnesis> json = new ConvertEntityToJSON<tblAnamnesis>();
                // The old snapshot must be taken before the fields below are overwritten, or both
                // snapshots would be identical.
                String oldJson = json.GetJSONFromEntity(anamnesisDB);

                // A null description keeps the stored text. The alert flag stores false for
                // anything other than true. The active flag, user and date are copied as given.
                anamnesisDB.strDescripcion = anamnesis.strDescripcion == null ? anamnesisDB.strDescripcion : anamnesis.strDescripcion;
                anamnesisDB.bitGeneraAlerta = anamnesis.bitGeneraAlerta == true ? true : false;
                anamnesisDB.bitActivo = anamnesis.bitActivo;
                anamnesisDB.strUsuarioModificacion = anamnesis.strUsuarioModificacion;
                anamnesisDB.datFechaModificacion = anamnesis.datFechaModificacion;
                Cn.SubmitChanges();
                
                String nuevoJson = json.GetJSONFromEntity(anamnesisDB);

                movBll.InsertMovement("tblAnamnesis", "Encuesta médica", "U", cdgimnasio, oldJson, nuevoJson);

            }
        }
        public bool ElimnarPregunta(int cdgimnasio, int idPregunta)
        {

            try
            {
                using (AbstractEntityDataContext Cn = instanciaOBJCn())
                {
                    tblAnamnesis anamnesisDB = new tblAnamnesis();
                    anamnesisDB = (from p in Cn.tblAnamnesis where p.intEmpresa == cdgimnasio && p.intPkAnamnesis == idPregunta select p).FirstOrDefault();
                    if (anamnesisDB == null) throw new Exception("No se encontró la pregunta");
                    Cn.tblAnamnesis.DeleteOnSubmit(anamnesisDB);
                    Cn.SubmitChanges();
                    return true;
                }
            }
            catch (Exception exc)
            {
                // A delete blocked by existing answers surfaces as an exception whose message
                // contains REFERENCE, and it is replaced with a readable message. Other errors,
                // including the not-found one, are rethrown.
                if (exc.Message.Contains("REFERENCE"))
                {
                    throw new Exception("No se puede eliminar esta pregunta ya que cuenta varias respuestas asociadas.");
                }
                else
                {
                    throw exc;
                }
            }

        }

        /// <summary>
        /// Does a case-insensitive exact match on the description within the gym. True means a
        /// question with that text already exists.
        /// </summary>
        public bool validarRegistroUnico(int cdgimnasio, string descripcion)
        {
            using (AbstractEntityDataContext Cn = instanciaOBJCn())
            {
                List<tblAnamnesis> Planes = (from anamnesis in Cn.tblAnamnesis
                                             where anamnesis.intEmpresa == cdgimnasio && anamnesis.strDescripcion.ToLower().Equals(descripcion.ToLower())
                                             select anamnesis).ToList();
                if (Planes.Count() == 0) { return false; } else { return true; }
            }

        }
    }
}
