/*
 * Answer row that links two int references with a bool answer; as public fields, unset ints are 0
 * and the answer defaults to false.
 */
using System;
namespace NorriVo.Core.Entidades
{
    public class eMedicalAnswers
    {
        public int intPkRespuestaAnamnesis;
        public int intFkEncuestaInicial;
        public int intFkAnamnesis;
        public bool bitRespuesta;
        public int intEmpresa;
        public string strUsuarioCreacion;
        public DateTime datFechaCreacion;
        public string strUsuarioModificacion;
        public DateTime? datFechaModificacion;
    }
}
