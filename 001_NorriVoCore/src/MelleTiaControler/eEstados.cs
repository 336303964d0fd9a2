/*
 * Holds one state record, made up of an id, a table name and a state text, in private fields
 * behind unchecked get/set properties.
 */
namespace NorriVo.Core.MelleTiaControler
{
    public class eEstados
    {
        #region Atributos
        int intIdEstado;
        string strNombreTabla;
        string strEstado;
        #endregion
        #region Propiedades
        public int IdEstado 
        {
            get { return intIdEstado; }
            set { intIdEstado = value; }
        }

        public string NombreTabla
        {
            get { return strNombreTabla; }
            set { strNombreTabla = value; }
        }

        public string Estado
        {
            get { return strEstado; }
            set { strEstado = value; }
        }
        #endregion
    }
}
