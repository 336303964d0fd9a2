/*
 * Stores and manages workout routine records (tblRutinas) for each gym company: listing by
 * company, by client orientation or by filter, single lookups, a PDF data table, inserts, updates,
 * enabling, deleting and a duplicate-name check. Each method opens and disposes its own
 * AbstractEntityDataContext, so no context or entity tracking is shared between calls, and results
 * are materialized before the context closes. Header inserts, header updates and enable/disable
 * calls also write an audit movement through MovementsBll, with JSON snapshots of the record taken
 * from etblRutinas or tblRutinas. Enabling first runs ValidarSiPuedeHabilitarRutina, which checks
 * exercises and objectives through RutinaEjercicioBll and RutinaXObjetivoBll.
 */
namespace NorriVo.Core.BLL
{
    using NorriVo.Core.DAL;
    using NorriVo.Core.Entidades;
    using NorriVo.Core.Helpers;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;

    public class RutinasBll
    {
        public List<tblRutinas> ConsultarRutinas(int cdgimnasio)
        {
            using (AbstractEntityDataContext context = new AbstractEntityDataContext())
            {
                // ToList runs the query while the context is still open, so the caller gets every
                // routine whose intEmpresa equals cdgimnasio.
                return context.tblRutinas.Where(r => r.intEmpresa == cdgimnasio).ToList();
            }
        }
        public List<tblRutinas> ConsultarRutinasParaCliente(int cdgimnasio, string cliente)
        {
            using (AbstractEntityDataContext context = new AbstractEntityDataContext())
            {
                // Joins the client to its sex row on cli_sexo = sex_codigo, requires both rows to
                // belong to cdgimnasio, and takes the first match or null.
                var sexoCliente = context.gim_clientes.Join(context.gim_sexos,c=> c.cli_sexo,s=>(int)s.sex_codigo,(c,s)=>new { c,s }).Where(h=> h.c.cli_identifi == cliente && h.c.cdgimnasio == cdgimnasio && h.s.cdgimnasio == cdgimnasio).Select(s=> new {
                    IdSexo = (int)s.s.sex_codigo
                }).FirstOrDefault();
                // A missing client or a missing sex row falls back to orientation 3, the value
                // every routine list below also accepts.
                int orientado = (sexoCliente == null) ? 3 : sexoCliente.IdSexo;
                // Any code other than 1 or 2 collapses to 3. For example, a client with code 2
                // gets routines oriented 2 or 3, while a client with code 5 gets only those
                // oriented 3.
                if (orientado != 1 && orientado != 2)
                    orientado = 3;
                // ConsultarRutinas opens a second context and loads all of the company's routines,
                // so the orientation filter runs in memory.
                return ConsultarRutinas(cdgimnasio).Where(r => r.intOrientado == orientado || r.intOrientado == 3).ToList();
            }
        }

        public List<tblRutinas> ConsultarRutinasFiltro(int cdgimnasio, int sexo, int edad)
        {
            using (AbstractEntityDataContext context = new AbstractEntityDataContext()) {

                // sexo is compared as given, without the 1/2/3 normalization used for clients, so
                // a sexo of 0 returns only routines oriented 3.
                return context.tblRutinas.Where(r=> r.intEmpresa == cdgimnasio && ( r.intOrientado == sexo || r.intOrientado == 3)).ToList();
            }
        }
        public DataTable consultarRutinasPdf(int idrutina)
        {
            using (AbstractEntityDataContext context = new AbstractEntityDataContext())
            {
                // The query is left unexecuted and handed to LINQToDataTable, so it runs inside
                // this using block before the context is disposed.
                var rutina = context.tblRutinas.Where(R => R.intPKRutina == idrutina);
                DataTable tblTurnos = new DataTable();
                FuncionesGenerales Transforlinqtotable = new FuncionesGenerales();
                tblTurnos = Transforlinqtotable.LINQToDataTable(rutina);
                tblTurnos.TableName = "Rutinas";
                return tblTurnos;
            }
        }
        /// <summary>
        /// Returns error codes instead of throwing, and an empty list means the routine may be
        /// enabled. All three checks run, so several codes can come back together. Only intPKRutina
        /// and the in-memory strDescripcion of the argument are read.
        /// </summary>
        public List<string> ValidarSiPuedeHabilitarRutina(tblRutinas rutina) {
            RutinaEjercicioBll r = new RutinaEjercicioBll();
            RutinaXObjetivoBll o = new RutinaXObjetivoBll();

            // Exercises and objectives are fetched by the routine id through their own BLL
            // classes, independently of any context open in the caller.
            List<tblRutinaEjercicio> ejerciciosRutina = r.ConsultarPorRutina(rutina.intPKRutina);
            List<int> objetivos = o.ConsultarIdsRutinasXObjetivos(rutina.intPKRutina);
            List <string> errores = new List<string>();

            if (ejerciciosRutina.Count == 0) {
                errores.Add("NoHayEjercicios");
            }
            if (objetivos.Count == 0) {
                errores.Add("NoHayObjetivos");
            }
            // A null or empty description counts as having no name. A description made only of
            // spaces passes this check.
            if (String.IsNullOrEmpty(rutina.strDescripcion)) {
                errores.Add("NoTieneNombre"); 
            }

            return errores;
        }

        public tblRutinas ConsultarRutina(int idRutina) {
            using (AbstractEntityDataContext context = new AbstractEntityDataContext())
            {
                // Returns null when no row has that id. The company is not checked here.
                return context.tblRutinas.FirstOrDefault(x => x.intPKRutina == idRutina);
            }
        }
        public bool RutinaExiste(int idRutina)
        {
            // Loads the whole row just to test whether it exists.
            return ConsultarRutina(idRutina) != null;
        }
        public bool insertar(tblRutinas rutina)
        {
            using (AbstractEntityDataContext context = new AbstractEntityDataContext())
            {
                // Inserts the entity as the caller filled it and writes no audit movement. The
                // method returns true whenever SubmitChanges does not throw.
                context.tblRutinas.InsertOnSubmit(rutina);
                context.SubmitChanges();
                return true;
            }
        }
        public int insertreturnid(tblRutinas rutina)
        {
            int id = 0;
            using (AbstractEntityDataContext context = new AbstractEntityDataContext())
            {
                context.tblRutinas.InsertOnSubmit(rutina);
                context.SubmitChanges();
                // The id is read back from the entity after SubmitChanges, which relies on the
                // data context writing the database-generated key into the object.
                id = rutina.intPKRutina;
                return id;
            }
        }
        public void InsertarEncabezadoRutina(tblRutinas rutina, int cdgimnasio, string usuario) {
            using (AbstractEntityDataContext context = new AbstractEntityDataContext())
            {
                // These assignments overwrite whatever the caller put in the company, user and
                // date fields, so creation and modification stamps start out equal.
                rutina.intEmpresa = cdgimnasio;
                rutina.strUsuarioModificacion = usuario;
                rutina.strUsuarioCreacion = usuario;
                rutina.datFechaCreacion = DateTime.Now;
                rutina.datFechaModificacion = DateTime.Now;

                context.tblRutinas.InsertOnSubmit(rutina);
                context.SubmitChanges();
                // The audit is written after SubmitChanges, so the snapshot includes the newly
                // assigned intPKRutina, and no movement is logged if the insert throws.
                SaveMovementInsert(cdgimnasio,rutina);
            }
        }
        private void SaveMovementInsert(int cdgimnasio, tblRutinas rutina)
        {
            // Copies the routine field by field into etblRutinas, which is the type serialized for
            // the audit log.
            etblRutinas _rutina = new etblRutinas()
            {
                bitActivo = rutina.bitActivo,
                datFechaCreacion = rutina.datFechaCreacion,
                datFechaModificacion = rutina.datFechaModificacion,
                intDiasRutina = rutina.intDiasRutina,
                intEmpresa = rutina.intEmpresa,
                intOrientado = rutina.intOrientado,
                intPKRutina = rutina.intPKRutina,
                intTipoRutina = rutina.intTipoRutina,
                strCiclo = rutina.strCiclo,
                strDescripcion = rutina.strDescripcion,
                strIdentificacionEmpleado = rutina.strIdentificacionEmpleado,
                strUsuarioCreacion = rutina.strUsuarioCreacion,
                strUsuarioModificacion = rutina.strUsuarioModificacion,
                
            };
            MovementsBll movementsBll = new MovementsBll(cdgimnasio);
            ConvertEntityToJSON<etblRutinas> util = new ConvertEntityToJSON<etblRutinas>();
            string jsonObjAfter = string.Empty;
            string jsonObjBefore = util.GetJSONFromEntity(_rutina);
            // By position, the fifth argument carries the prior state and the sixth the new state,
            // as in SaveMovementUpdate. For an insert the prior state is empty, and the snapshot,
            // though held in jsonObjBefore, goes in the sixth slot.
            movementsBll.InsertMovement("tblRutinas", "Rutinas", "I", cdgimnasio, jsonObjAfter, jsonObjBefore);
        }
        public bool actualizar(tblRutinas rutina, int cdgimnasio, int idrutina)
        {

            using (AbstractEntityDataContext context = new AbstractEntityDataContext())
            {
                tblRutinas rutinaAux = new tblRutinas();
                // The routine must match both id and company, or the method throws.
                rutinaAux = context.tblRutinas.FirstOrDefault(x => x.intPKRutina == idrutina && x.intEmpresa == cdgimnasio);
                if (rutinaAux == null)
                    throw new Exception("No se encontró Rutina");
                // A null description in the argument keeps the stored one, but an empty string
                // overwrites it. Orientation, days and active flag are always overwritten. This
                // path writes no audit movement and does not touch datFechaModificacion.
                rutinaAux.strDescripcion = rutina.strDescripcion == null ? rutinaAux.strDescripcion : rutina.strDescripcion;
                rutinaAux.intOrientado = rutina.intOrientado;
                rutinaAux.intDiasRutina = rutina.intDiasRutina;
                rutinaAux.strUsuarioModificacion = rutina.strUsuarioModificacion == null ? rutinaAux.strUsuarioModificacion : rutina.strUsuarioModificacion;
                rutinaAux.datFechaCreacion = rutina.datFechaCreacion == null ? rutinaAux.datFechaCreacion : rutina.datFechaCreacion;
                rutinaAux.bitActivo = rutina.bitActivo;

                context.SubmitChanges();
                return true;
            }
        }

        public void ActualizarEncabezadoRutina(tblRutinas rutinas, int cdgimnasio,string usuario)
        {
            using (AbstractEntityDataContext context = new AbstractEntityDataContext()) {

                // Looks up the routine by the argument's own intPKRutina, scoped to cdgimnasio.
                tblRutinas rutinaAux = context.tblRutinas.FirstOrDefault(x => x.intPKRutina == rutinas.intPKRutina && x.intEmpresa == cdgimnasio);
                // The copy must be taken before the assignments below, because rutinaAux is the
                // tracked entity that gets modified. Without the copy, both audit snapshots would
                // show the new state.
                tblRutinas before = rutinaAux == null ? null : new tblRutinas()
                {
                    bitActivo = rutinaAux.bitActivo,
                    datFechaCreacion = rutinaAux.datFechaCreacion,
                    datFechaModificacion = rutinaAux.datFechaModificacion,
                    intDiasRutina = rutinaAux.intDiasRutina,
                    intEmpresa = rutinaAux.intEmpresa,
                    intOrientado = rutinaAux.intOrientado,
                    intPKRutina = rutinaAux.intPKRutina,
                    intTipoRutina = rutinaAux.intTipoRutina,
                    strCiclo = rutinaAux.strCiclo,
                    strDescripcion = rutinaAux.strDescripcion,
                    strIdentificacionEmpleado = rutinaAux.strIdentificacionEmpleado,
                    strUsuarioCreacion = rutinaAux.strUsuarioCreacion,
                    strUsuarioModificacion = rutinaAux.strUsuarioModificacion,
                };
                // Throws only after the copy step, which yields null when the row is missing.
                if (rutinaAux == null)
                    throw new Exception("No se encontró la rutina");
                // These fields are overwritten even when the argument's value is null. Creation
                // user, creation date and strIdentificacionEmpleado are left as stored.
                rutinaAux.strDescripcion = rutinas.strDescripcion;
                rutinaAux.strCiclo = rutinas.strCiclo;
                rutinaAux.intOrientado = rutinas.intOrientado;
                rutinaAux.intDiasRutina = rutinas.intDiasRutina;
                rutinaAux.bitActivo = rutinas.bitActivo;
                rutinaAux.intEmpresa = cdgimnasio;
                rutinaAux.strUsuarioModificacion = usuario;
                rutinaAux.datFechaModificacion = DateTime.Now;
                rutinaAux.intTipoRutina = rutinas.intTipoRutina;

                context.SubmitChanges();
                // The movement is logged only after SubmitChanges succeeds.
                SaveMovementUpdate(cdgimnasio, before, rutinaAux);
            }
        }
        private void SaveMovementUpdate(int cdgimnasio,tblRutinas rutinaBefore, tblRutinas rutinaAfter)
        {
            // rutinaBefore is dereferenced without a null check, so callers must make sure it
            // exists, as ActualizarEncabezadoRutina does by throwing first.
            etblRutinas _rutinaBefore = new etblRutinas()
            {
                bitActivo = rutinaBefore.bitActivo,
                datFechaCreacion = rutinaBefore.datFechaCreacion,
                datFechaModificacion = rutinaBefore.datFechaModificacion,
                intDiasRutina = rutinaBefore.intDiasRutina,
                intEmpresa = rutinaBefore.intEmpresa,
                intOrientado = rutinaBefore.intOrientado,
                intPKRutina = rutinaBefore.intPKRutina,
                intTipoRutina = rutinaBefore.intTipoRutina,
                strCiclo = rutinaBefore.strCiclo,
                strDescripcion = rutinaBefore.strDescripcion,
                strIdentificacionEmpleado = rutinaBefore.strIdentificacionEmpleado,
                strUsuarioCreacion = rutinaBefore.strUsuarioCreacion,
                strUsuarioModificacion = rutinaBefore.strUsuarioModificacion,
            };
            etblRutinas _rutinaAfter = new etblRutinas()
            {
                bitActivo = rutinaAfter.bitActivo,
                datFechaCreacion = rutinaAfter.datFechaCreacion,
                datFechaModificacion = rutinaAfter.datFechaModificacion,
                intDiasRutina = rutinaAfter.intDiasRutina,
                intEmpresa = rutinaAfter.intEmpresa,
                intOrientado = rutinaAfter.intOrientado,
                intPKRutina = rutinaAfter.intPKRutina,
                intTipoRutina = rutinaAfter.intTipoRutina,
                strCiclo = rutinaAfter.strCiclo,
                strDescripcion = rutinaAfter.strDescripcion,
                strIdentificacionEmpleado = rutinaAfter.strIdentificacionEmpleado,
                strUsuarioCreacion = rutinaAfter.strUsuarioCreacion,
                strUsuarioModificacion = rutinaAfter.strUsuarioModificacion,
            };
            MovementsBll movementsBll = new MovementsBll(cdgimnasio);
            ConvertEntityToJSON<etblRutinas> util = new ConvertEntityToJSON<etblRutinas>();
            string jsonObjBefore = util.GetJSONFromEntity(_rutinaBefore);
            string jsonObjAfter = util.GetJSONFromEntity(_rutinaAfter);
            movementsBll.InsertMovement("tblRutinas", "Rutinas", "U", cdgimnasio, jsonObjBefore, jsonObjAfter);
        }
        public List<string> HabilitarRutina(int idRutina, bool habilitado) {
            using (AbstractEntityDataContext context = new AbstractEntityDataContext()) {
                // The lookup has no company filter. The company for the audit movement comes from
                // the stored record.
                tblRutinas rutinaAux = context.tblRutinas.FirstOrDefault(x => x.intPKRutina == idRutina);
                if (rutinaAux == null)
                    throw new Exception("No existe la rutina");
                MovementsBll movementsBll = new MovementsBll(rutinaAux.intEmpresa);
                ConvertEntityToJSON<tblRutinas> util = new ConvertEntityToJSON<tblRutinas>();
                // Serialized before any change, so this JSON holds the state prior to the call.
                string jsonObjBefore = util.GetJSONFromEntity(rutinaAux);
                // Only enabling is validated, so disabling always proceeds.
                List<string> errores = habilitado ? ValidarSiPuedeHabilitarRutina(rutinaAux) : new List<string>();
                // When validation fails, bitActivo is left unchanged, yet a movement is still
                // logged with identical before and after JSON. For example, enabling a routine
                // with no exercises returns "NoHayEjercicios" and saves nothing.
                if (errores.Count == 0)
                {
                    rutinaAux.bitActivo = habilitado;
                    context.SubmitChanges();
                }
                string jsonObjAfter = util.GetJSONFromEntity(rutinaAux);
                movementsBll.InsertMovement("tblRutinas", "Rutinas", "U", rutinaAux.intEmpresa, jsonObjBefore, jsonObjAfter);

                return errores;
            }
        }

        public bool Eliminar(int cdgimnasio, int idRutina) {

            using (AbstractEntityDataContext contex = new AbstractEntityDataContext()) {
                // The routine must match both id and company, or the method throws. Deletion
                // writes no audit movement and does not touch exercise or objective rows through
                // this class.
                tblRutinas rutinaAux = contex.tblRutinas.FirstOrDefault(x => x.intPKRutina == idRutina && x.intEmpresa == cdgimnasio);
                if (rutinaAux == null)
                    throw new Exception("No se encontró una Rutina");
                contex.tblRutinas.DeleteOnSubmit(rutinaAux);
                contex.SubmitChanges();
                return true;
            }
        }

        public bool validarRegistroUnico(int cdgimnasio, string descripcion) {
            using (AbstractEntityDataContext context = new AbstractEntityDataContext()) {
                // Compares descriptions after ToLower on both sides, so "Fuerza" and "FUERZA"
                // match within the same company.
                var lista = context.tblRutinas.Where(AUX => AUX.intEmpresa == cdgimnasio && AUX.strDescripcion.ToLower() == descripcion.ToLower()).ToList();
                // Returns true when a routine with that name already exists, so true means the
                // name is taken.
                if (lista.Count() == 0)
                    return false;
                else
                    return true;
            }
        }
    }
}
