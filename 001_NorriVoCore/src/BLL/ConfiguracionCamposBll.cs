/*
 * Reads, inserts and updates the tblConfiguracionCampos row that belongs to one company, keyed by
 * intEmpresa, whose columns come in pairs such as bitCampoBarrio and bitCampoBarrioObligatorio.
 * Each method opens its own AbstractEntityDataContext in a using block and disposes it before
 * returning, so no context or tracked entity is shared between calls. consultarConfiguracion looks
 * the row up, insertarConfiguracion adds a new one, and actualizar finds the existing row by the
 * same intEmpresa value and copies the caller's values onto it. A company's row must therefore be
 * inserted before actualizar is called for it.
 */
using NorriVo.Core.DAL;
using System.Linq;

namespace NorriVo.Core.BLL
{
    public class ConfiguracionCamposBll
    {
        /// <summary>
        /// Returns the first row whose intEmpresa equals cdgimnasio, or null when the company has
        /// none. The context is disposed on return, so changes a caller makes to the returned
        /// entity are not saved by this method; they have to go through actualizar.
        /// </summary>
        public tblConfiguracionCampos consultarConfiguracion(int cdgimnasio)
        {
            using (var gymdc = new AbstractEntityDataContext())
            {
                return gymdc.tblConfiguracionCampos.FirstOrDefault(x=>x.intEmpresa == cdgimnasio);
            }
        }


        /// <summary>
        /// Returns intPkConfiguracionCampos only after SubmitChanges has run, so the value is
        /// whatever the entity holds once the insert is written, which is where a key generated by
        /// the database would appear. Reading it before the submit would give the property's
        /// initial value.
        /// </summary>
        public int insertarConfiguracion(tblConfiguracionCampos entidad)
        {
            using (var gymdc = new AbstractEntityDataContext())
            {
                gymdc.tblConfiguracionCampos.InsertOnSubmit(entidad);
                gymdc.SubmitChanges();
                return entidad.intPkConfiguracionCampos;
            }
        }

        /// <summary>
        /// Loads the stored row for entidad.intEmpresa into a fresh context and overwrites every
        /// flag pair plus the two modification fields with the caller's values. The passed entidad
        /// is never attached, so only the columns assigned below can change, and its own key is not
        /// used. When no row exists for that company, FirstOrDefault yields null and the first
        /// assignment throws, so an insert must come first.
        /// </summary>
        public bool actualizar(tblConfiguracionCampos entidad)
        {
            using (var gymdc = new AbstractEntityDataContext())
            {
                tblConfiguracionCampos configCampos = new tblConfiguracionCampos();
                // Only this tracked instance is changed and saved, and as in
                // consultarConfiguracion the first match by intEmpresa is taken.
                configCampos = gymdc.tblConfiguracionCampos.FirstOrDefault(x=>x.intEmpresa == entidad.intEmpresa);
                configCampos.bitCampoBarrio = entidad.bitCampoBarrio;
                configCampos.bitCampoBarrioObligatorio = entidad.bitCampoBarrioObligatorio;
                configCampos.bitCampoConfirmacionEmail = entidad.bitCampoConfirmacionEmail;
                configCampos.bitCampoConfirmacionEmailObligatorio = entidad.bitCampoConfirmacionEmailObligatorio;
                configCampos.bitCampoContrasena = entidad.bitCampoContrasena;
                configCampos.bitCampoContrasenaObligatorio = entidad.bitCampoContrasenaObligatorio;
                configCampos.bitCampoDispositivoMovil = entidad.bitCampoDispositivoMovil;
                configCampos.bitCampoDispositivoMovilObligatorio = entidad.bitCampoDispositivoMovilObligatorio;
                configCampos.bitCampoEdad = entidad.bitCampoEdad;
                configCampos.bitCampoEdadObligatorio = entidad.bitCampoEdadObligatorio;
                configCampos.bitCampoEmail = entidad.bitCampoEmail;
                configCampos.bitCampoEmailObligatorio = entidad.bitCampoEmailObligatorio;
                configCampos.bitCampoEstrato = entidad.bitCampoEstrato;
                configCampos.bitCampoEstratoObligatorio = entidad.bitCampoEstratoObligatorio;
                configCampos.bitCampoFechaNacimiento = entidad.bitCampoFechaNacimiento;
                configCampos.bitCampoFechaNacimientoObligatorio = entidad.bitCampoFechaNacimientoObligatorio;
                configCampos.bitCampoFoto = entidad.bitCampoFoto;
                configCampos.bitCampoFotoObligatorio = entidad.bitCampoFotoObligatorio;
                configCampos.bitCampoGenero = entidad.bitCampoGenero;
                configCampos.bitCampoGeneroObligatorio = entidad.bitCampoGeneroObligatorio;
                configCampos.bitCampoIdentificacion = entidad.bitCampoIdentificacion;
                configCampos.bitCampoIdentificacionObligatorio = entidad.bitCampoIdentificacionObligatorio;
                configCampos.bitCampoPrimerApellido = entidad.bitCampoPrimerApellido;
                configCampos.bitCampoPrimerApellidoObligatorio = entidad.bitCampoPrimerApellidoObligatorio;
                configCampos.bitCampoPrimerNombre = entidad.bitCampoPrimerNombre;
                configCampos.bitCampoPrimerNombreObligatorio = entidad.bitCampoPrimerNombreObligatorio;
                configCampos.bitCampoSegundoApellido = entidad.bitCampoSegundoApellido;
                configCampos.bitCampoSegundoApellidoObligatorio = entidad.bitCampoSegundoApellidoObligatorio;
                configCampos.bitCampoSegundoNombre = entidad.bitCampoSegundoNombre;
                configCampos.bitCampoSegundoNombreObligatorio = entidad.bitCampoSegundoNombreObligatorio;
                configCampos.bitCampoTelefonoFijo = entidad.bitCampoTelefonoFijo;
                configCampos.bitCampoTelefonoFijoObligatorio = entidad.bitCampoTelefonoFijoObligatorio;
                configCampos.bitCampoTelefonoFijoOficina = entidad.bitCampoTelefonoFijoOficina;
                configCampos.bitCampoTelefonoFijoOficinaObligatorio = entidad.bitCampoTelefonoFijoOficinaObligatorio;
                configCampos.bitCampoTelefonoMovil = entidad.bitCampoTelefonoMovil;
                configCampos.bitCampoTelefonoMovilObligatorio = entidad.bitCampoTelefonoMovilObligatorio;
                configCampos.bitCampoTipoIdentificacion = entidad.bitCampoTipoIdentificacion;
                configCampos.bitCampoTipoIdentificacionObligatorio = entidad.bitCampoTipoIdentificacionObligatorio;
                configCampos.bitCampoUSuario = entidad.bitCampoUSuario;
                configCampos.bitCampoUsuarioObligatorio = entidad.bitCampoUsuarioObligatorio;
                configCampos.bitCampoDireccion = entidad.bitCampoDireccion;
                configCampos.bitCampoDireccionObligatorio = entidad.bitCampoDireccionObligatorio;
                configCampos.bitCampoComoNosConocio = entidad.bitCampoComoNosConocio;
                configCampos.bitCampoComoNosConocioObligatorio = entidad.bitCampoComoNosConocioObligatorio;
                configCampos.bitCampoNombreContacto = entidad.bitCampoNombreContacto;
                configCampos.bitCampoNombreContactoObligatorio = entidad.bitCampoNombreContactoObligatorio;
                configCampos.bitCampoTelefonoContacto = entidad.bitCampoTelefonoContacto;
                configCampos.bitCampoTelefonoContactoObligatorio = entidad.bitCampoTelefonoContactoObligatorio;
                configCampos.bitCampoMedioTransporte = entidad.bitCampoMedioTransporte;
                configCampos.bitCampoMedioTransporteObligatorio = entidad.bitCampoMedioTransporteObligatorio;
                // The modification date and user are taken from the caller as given and not set
                // here, so the caller has to fill them in before calling.
                configCampos.datFechaModificacion = entidad.datFechaModificacion;
                configCampos.strUsuarioModificacion = entidad.strUsuarioModificacion;

                // SubmitChanges writes the changed columns of the tracked row, and any database
                // error propagates as an exception, so returning true means the write completed.
                gymdc.SubmitChanges();
                return true;
            }
        }

    }
}
