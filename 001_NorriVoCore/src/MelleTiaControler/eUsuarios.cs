/*
 * Carries the six values dUsuarios uses. Guardar sends all of them, while ListarPorId reads only
 * intIdUsuario.
 */
using System;

namespace NorriVo.Core.MelleTiaControler
{
    public class eUsuarios
    {
        public Int32 intIdUsuario { get; set; }
        public string strNombreUsuario { get; set; }
        public bool bitEsAdministrador { get; set; }
        public string strNombres { get; set; }
        public string strApellidos { get; set; }
        public bool bitGenero { get; set; }
    }
}
