/*
 * Role record made of private fields behind public properties that only get and set them, with no
 * checks. Each property's name is its field's name with the first letter upper-cased.
 */
namespace NorriVo.Core.Entidades
{
    public class Roles
    {

        #region variables
        private int intpkIdRol;
        /// <summary>
        /// The two key fields are plain ints, so an unset key reads as 0.
        /// </summary>
        private int intfkIdAplicacion;
        private int intfkIdEmpresa;
        private string strNombre;
        private string strDescripcion;
        /// <summary>
        /// The state is kept only as a numeric key, with no text form here.
        /// </summary>
        private int intfkEstado;
        #endregion

        public int IntpkIdRol
        {
            get { return intpkIdRol; }
            set { intpkIdRol = value; }
        }
        public int IntfkIdAplicacion
        {
            get { return intfkIdAplicacion; }
            set { intfkIdAplicacion = value; }
        }
        public int IntfkIdEmpresa
        {
            get { return intfkIdEmpresa; }
            set { intfkIdEmpresa = value; }
        }
        public string StrNombre
        {
            get { return strNombre; }
            set { strNombre = value; }
        }
        public string StrDescripcion
        {
            get { return strDescripcion; }
            set { strDescripcion = value; }
        }
        public int IntfkEstado
        {
            get { return intfkEstado; }
            set { intfkEstado = value; }
        }
    }
}
