/*
 * Holds one special date tied to a gym and a profession as four public fields. The profession id
 * is an Int16.
 */
using System;
using System.Dynamic;

namespace NorriVo.Core.Entidades
{
    public class eSpecialDatesByProfession
    {
        public int intpkIdFechaEspecial;
        public int cdGimnasio;
        public Int16 intfkIdProfesion;
        public DateTime dtmFechaEspecial;
    }
}
