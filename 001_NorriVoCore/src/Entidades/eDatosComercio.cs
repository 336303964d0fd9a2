/*
 * Wraps a single genericEntity from the DAL namespace under the name sucursal.
 */
using NorriVo.Core.DAL;

namespace NorriVo.Core.Entidades
{
    public class eDatosComercio
    {
       public genericEntity sucursal { get; set; }
    }

}
