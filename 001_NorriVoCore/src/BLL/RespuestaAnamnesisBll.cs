/*
 * Saves answers to anamnesis questions through a data context whose connection depends on a number
 * given to the constructor, where 0 means the default connection. One insert path also writes a
 * movement record holding a JSON snapshot of the saved answer, first copied into an
 * eMedicalAnswers object. The other insert path only saves the row.
 */
using NorriVo.Core.Entidades;
using NorriVo.Core.Helpers;
using System;

namespace NorriVo.Core.BLL
{
    public class RespuestaAnamnesisBll
    {
        /// <summary>
        /// Read only by instanciaOBJCn to choose the connection; 0 is treated as no value.
        /// </summary>
        private int _cdgimnasio;

        public RespuestaAnamnesisBll()
        {
            _cdgimnasio = 0;
        }

        public RespuestaAnamnesisBll(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }

        /// <summary>
        /// Returns true whenever it completes, and a failed save or movement insert surfaces as an
        /// exception instead. The answer is committed before the movement is written, so a failure
        /// in the movement step leaves the answer saved without its record.
        /// </summary>
        public Boolean insertarRespuestaPregunta(DAL.tblRespuestaAnamnesis anamnesis)
        {
            using (DAL.AbstractEntityDataContext instanciaRespuestaAnamnesisDatos = instanciaOBJCn())
            {

                instanciaRespuestaAnamnesisDatos.tblRespuestaAnamnesis.InsertOnSubmit(anamnesis);
                instanciaRespuestaAnamnesisDatos.SubmitChanges();
                MovementsBll ObjMovementsBll = new MovementsBll(anamnesis.intEmpresa);
                ConvertEntityToJSON<eMedicalAnswers> ObjEntityToJson = new ConvertEntityToJSON<eMedicalAnswers>();
                // Left empty because an insert has no previous state, matching the "I" movement
                // type passed below.
                string JSONOldEntity = string.Empty;
                // The snapshot is taken after SubmitChanges, so any values the context writes back
                // on save are included in it.
                eMedicalAnswers ObjMedicalAnswers = GetMedicalAnswersEntityToMovement(anamnesis);
                string JSONNewEntity = ObjEntityToJson.GetJSONFromEntity(ObjMedicalAnswers);
                ObjMovementsBll.InsertMovement("tblRespuestaAnamnesis", "Realizar encuesta", "I", anamnesis.intEmpresa, JSONOldEntity, JSONNewEntity);
                return true;
            }
        }

        /// <summary>
        /// Performs the same save as insertarRespuestaPregunta but records no movement and no JSON
        /// snapshot.
        /// </summary>
        public Boolean insertarRespuestaPreguntaAPI(DAL.tblRespuestaAnamnesis anamnesis)
        {
            using (DAL.AbstractEntityDataContext instanciaRespuestaAnamnesisDatos = instanciaOBJCn())
            {

                instanciaRespuestaAnamnesisDatos.tblRespuestaAnamnesis.InsertOnSubmit(anamnesis);
                instanciaRespuestaAnamnesisDatos.SubmitChanges();
                return true;
            }
        }

        public eMedicalAnswers GetMedicalAnswersEntityToMovement(DAL.tblRespuestaAnamnesis MedicalAnswers)
        {

            eMedicalAnswers objAnswsersEntity = new eMedicalAnswers
            {
                intPkRespuestaAnamnesis = MedicalAnswers.intPkRespuestaAnamnesis,
                intFkEncuestaInicial = MedicalAnswers.intFkEncuestaInicial,
                intFkAnamnesis = MedicalAnswers.intFkAnamnesis,
                bitRespuesta = MedicalAnswers.bitRespuesta,
                intEmpresa = MedicalAnswers.intEmpresa,
                strUsuarioCreacion = MedicalAnswers.strUsuarioCreacion,
                datFechaCreacion = MedicalAnswers.datFechaCreacion,
                strUsuarioModificacion = MedicalAnswers.strUsuarioModificacion,
                datFechaModificacion = MedicalAnswers.datFechaModificacion
            };
            return objAnswsersEntity;
        }

        /// <summary>
        /// Returns a new context on every call; the caller owns it and must dispose it, which the
        /// using blocks above do.
        /// </summary>
        private DAL.AbstractEntityDataContext instanciaOBJCn()
        {
            if (_cdgimnasio == 0)
            {
                return new DAL.AbstractEntityDataContext();
            }
            else
            {
                return new DAL.AbstractEntityDataContext(_cdgimnasio);
            }
        }
    }
}
