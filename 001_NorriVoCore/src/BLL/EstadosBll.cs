using NorriVo.Core.DAL;
using System.Linq;

namespace NorriVo.Core.BLL
{
    /// <summary>
    /// Looks up state descriptions, using the default context when built without a gym and that
    /// gym's context otherwise.
    /// </summary>
    public class EstadosBll
    {
        int _cdgimnasio = 0;
        public EstadosBll()
        {
            _cdgimnasio = 0;
        }
        /// <summary>
        /// Constructor entendiendo que tiene la variable cdgimnasio
        /// </summary>
        /// <param name="cdgimnasio"></param>
        public EstadosBll(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }
        /// <summary>
        /// Instancia los objetos con el contexto de BLL para poder ejecutar los servicios.
        /// </summary>
        /// <returns></returns>
        AbstractEntityDataContext instanciaOBJCn()
        {
            // Zero means no gym was given, so the parameterless context is opened; any other value
            // opens the context for that gym.
            if (_cdgimnasio == 0)
            {
                return new AbstractEntityDataContext();
            }
            else
            {
                return new AbstractEntityDataContext(_cdgimnasio);
            }
        }

        public string obtenerDescripcionEstado(int idEstado)
        {
           
            using (var obj = instanciaOBJCn())
            {

                var estado = obj.TblEstado.FirstOrDefault(p => p.IdEstado == idEstado);

                // An unknown id yields an empty string rather than null, so callers can display
                // the result directly.
                return estado == null ? string.Empty : estado.Descripcion;
            }
        }
    }
}
