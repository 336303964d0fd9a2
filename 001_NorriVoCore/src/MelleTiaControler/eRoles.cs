/*
 * Holds one role record, with its id, name, description, state and the application and company ids
 * it belongs to. Values sit in private fields behind unchecked get/set properties, so unset ids
 * read 0 and unset strings read null.
 */
namespace NorriVo.Core.MelleTiaControler
{
    public class eRoles
    {
        #region Atributos
        int intIdRol;
        string strNombre;
        string strDescripcion;
        int intEstado;
        int intIdAplicacion;
        int intIdEmpresa;
        #endregion

        #region Propiedades
        public int IdRol
        {
            get { return intIdRol; }
            set { intIdRol = value; }
        }

        public string Nombre
        {
            get { return strNombre; }
            set { strNombre = value; }
        }

        public string Descripcion
        {
            get { return strDescripcion; }
            set { strDescripcion = value; }
        }

        public int Estado
        {
            get { return intEstado; }
            set { intEstado = value; }
        }

        public int IdAplicacion
        {
            get { return intIdAplicacion; }
            set { intIdAplicacion = value; }
        }

        public int IdEmpresa
        {
            get { return intIdEmpresa; }
            set { intIdEmpresa = value; }
        }
        #endregion
    }
}
