using NorriVo.Core.DAL;
using NorriVo.Core.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace NorriVo.Core.BLL
{
    /// <summary>
    /// Class RangosEdadesBLL.
    /// </summary>
    public class RangosEdadesBLL
    {
        // Funcion que obtiene los Rangos de Edades del Gimnasio
        /// <summary>
        /// Gets the list rangos edad.
        /// </summary>
        /// <param name="cdgimnasio">The cdgimnasio.</param>
        /// <returns>List&lt;gim_rango_edad_comf&gt;.</returns>
        public List<gim_rango_edad_comf> GetListRangosEdad(int cdgimnasio)
        {
            // Realiza la abstraccion al contexto
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
                return (db.gim_rango_edad_comf.Where(cp => cp.cdgimnasio == cdgimnasio).OrderBy(cp => cp.re_codigo).ToList());
        }

        // Funcion que obtiene los Datos del Rango de Edad
        /// <summary>
        /// Gets the rangos.
        /// </summary>
        /// <param name="Codigo">The codigo.</param>
        /// <param name="cdgimnasio">The cdgimnasio.</param>
        /// <returns>gim_rango_edad_comf.</returns>
        public gim_rango_edad_comf getRangos(int Codigo, int cdgimnasio)
        {
            // Realiza la abstraccion al contexto
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
                return (db.gim_rango_edad_comf.FirstOrDefault(p => p.re_codigo == Codigo && p.cdgimnasio == cdgimnasio));
        }

        // Funcion que obtiene el ID Consecutivo
        /// <summary>
        /// Gets the id consecutivo.
        /// </summary>
        /// <param name="cdgimnasio">The cdgimnasio.</param>
        /// <returns>System.Int32.</returns>
        private int getIdConsecutivo(int cdgimnasio)
        {
            // Declara la variable
            List<gim_rango_edad_comf> ListaRangosEdadesDatos = new List<gim_rango_edad_comf>();
            // Obtiene los Datos del Rango de Edad
            ListaRangosEdadesDatos = GetListRangosEdad(cdgimnasio);
            // Valor inicial del ID
            int intID = 1;
            // Obtiene el ultimo ID del Listado
            if (ListaRangosEdadesDatos != null && ListaRangosEdadesDatos.Count > 0)
                intID = ListaRangosEdadesDatos.Max(p => p.re_codigo) + 1;
            // Retorna el valor
            return intID;
        }

        // Funcion que inserta un nuevo Rango de Edad
        /// <summary>
        /// Inserts the specified rangos edad.
        /// </summary>
        /// <param name="RangosEdad">The rangos edad.</param>
        public void Insert(gim_rango_edad_comf RangosEdad)
        {
            // Realiza la abstraccion al contexto
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                // Obtiene el ID del Rango de Edad
                RangosEdad.re_codigo = Convert.ToInt16(getIdConsecutivo(RangosEdad.cdgimnasio));

                //Envia los datos de insercion a BD
                db.gim_rango_edad_comf.InsertOnSubmit(RangosEdad);

                // Envia los cambios a la BD
                db.SubmitChanges();

                // Guardar Movimiento
                MovementsBll _objMovBLL = new MovementsBll(RangosEdad.cdgimnasio);
                // The movement is written only after SubmitChanges succeeds, so a failed insert
                // leaves no log entry; a missing user identification becomes an empty string
                // rather than null.
                string identificacion = _objMovBLL.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;
                ConvertEntityToJSON<gim_rango_edad_comf> _ConvertToMovement = new ConvertEntityToJSON<gim_rango_edad_comf>();
                // An insert has no previous state, so the original value logged is empty and only
                // the new JSON is recorded.
                string valorOriginal = string.Empty;

                // The entity is serialized after the insert, so the logged JSON carries the
                // re_codigo assigned above, e.g. 4 when the gym already had codes 1 to 3.
                string valorNuevo = _ConvertToMovement.GetJSONFromEntity(RangosEdad); ;
                _objMovBLL.InsertMovement("gim_rango_edad_comf", "Rangos de edad", "I", RangosEdad.cdgimnasio, valorOriginal, valorNuevo);
            }
        }

        // Funcion que actualiza un Rango de edad
        /// <summary>
        /// Updates the specified rangos edad.
        /// </summary>
        /// <param name="RangosEdad">The rangos edad.</param>
        /// <exception cref="System.Exception">No se encontró el Servicio a modificar.</exception>
        public void Update(gim_rango_edad_comf RangosEdad)
        {
            // Realiza la abstraccion al contexto
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                // Declara las Variables
                gim_rango_edad_comf objRangoEdad = new gim_rango_edad_comf();
                // Obtiene los Datos del Rango de Edad
                objRangoEdad = db.gim_rango_edad_comf.FirstOrDefault(p => p.re_codigo == RangosEdad.re_codigo && p.cdgimnasio == RangosEdad.cdgimnasio);
                // Valida la Existencia del Rango de Edad
                if (objRangoEdad == null)
                    throw new Exception("No se encontró el Servicio a modificar.");

                // Guardar Movimiento
                MovementsBll _objMovBLL = new MovementsBll(objRangoEdad.cdgimnasio);                
                // The converter and the movement object are created before any field is copied, so
                // the snapshot below still reflects the stored row.
                ConvertEntityToJSON<gim_rango_edad_comf> _ConvertToMovement = new ConvertEntityToJSON<gim_rango_edad_comf>();

                // This snapshot must be taken before the fields are overwritten; moving it below
                // the assignments would log the new values as the original ones.
                string valorOriginal = _ConvertToMovement.GetJSONFromEntity(objRangoEdad); ; 
                // Actualiza los Datos del Registro
                objRangoEdad.re_descripcion = RangosEdad.re_descripcion;
                // Only the description, the age limits and the replication fields are copied;
                // re_codigo and cdgimnasio stay as found, since they identify the row.
                objRangoEdad.re_edad_minima = RangosEdad.re_edad_minima;
                objRangoEdad.re_edad_maxima = RangosEdad.re_edad_maxima;
                
               
                // Sincronizacion entre sedes
                objRangoEdad.re_modificado = RangosEdad.re_modificado;
                // The replication bits and timestamp come from the caller unchanged, so the caller
                // decides how the change is flagged for the other sites.
                objRangoEdad.bits_replica = RangosEdad.bits_replica;
                objRangoEdad.re_modificado_replica = RangosEdad.re_modificado_replica;


               
                // Envia los Datos a BD
                db.SubmitChanges();

                // Serialized after SubmitChanges, so the logged new value is what was saved, and a
                // failed save logs nothing.
                string valorNuevo = _ConvertToMovement.GetJSONFromEntity(objRangoEdad); ;
                _objMovBLL.InsertMovement("gim_rango_edad_comf", "Rangos de edad", "U", objRangoEdad.cdgimnasio, valorOriginal, valorNuevo);
              
            }
        }
    }
}
