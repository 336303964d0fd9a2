/*
 * Reads and maintains a gym's specialties (tblEspecialidades), the specialties assigned to each
 * employee (tblEspecialidadEmpleado) and the gym's active employees (gim_empleados). Each public
 * method opens its own data context through instanciaOBJCn, runs one LINQ to SQL query or change,
 * and disposes the context before returning, so no state is shared between calls except the gym
 * code chosen at construction. Queries come back as lists, single entities or DataTables built by
 * FuncionesGenerales.LINQToDataTable under a fixed table name. Inserts and updates of employee
 * specialties also write a movement record with JSON snapshots of the entity through MovementsBll.
 */
using NorriVo.Core.DAL;
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Web;
using System.Data;
using NorriVo.Core.Helpers;
using NorriVo.Core.Entidades;

namespace NorriVo.Core.BLL
{
    public class EspecialidadesBll
    {
        /// <summary>
        /// Only decides which DataContext constructor instanciaOBJCn calls; every query filters by
        /// its own cdgimnasio argument, which may differ from this value.
        /// </summary>
        int _cdgimnasio = 0;

        //Constructor de la Clase
        public EspecialidadesBll()
        {
            _cdgimnasio = 0;
        }

        //Constructor de la Clase
        public EspecialidadesBll(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }

		/// <summary>
		/// Utilización del constructor del DataContext
		/// </summary>
		/// <returns></returns>
		private AbstractEntityDataContext instanciaOBJCn()
		{
			//Verificar si cdgimnasio es 0, entonces no se instanciará el constructor, pues no se requiere, y si es diferente de 0 sí
			if (_cdgimnasio == 0)
			{
				// Zero means no gym was given to the constructor, so the parameterless context
				// constructor is used.
				return new AbstractEntityDataContext();
			}
			else
			{
				return new AbstractEntityDataContext(_cdgimnasio);
			}
		}

		//Metodo que regresa una lista de objetos de la clase Especialidad
		public List<tblEspecialidades> listarEspecialidades(int cdgimnasio)
        {
			using (AbstractEntityDataContext dbContext = instanciaOBJCn())
			{
				// Materialized before the seeding below, so this list never sees rows inserted
				// afterwards.
				List<tblEspecialidades> listaEspecialidades = dbContext.tblEspecialidades.Where(especialidades => especialidades.intEmpresa == cdgimnasio).ToList();
                // A gym without specialties is seeded with four fixed rows keyed 1 to 4, e.g. gym
                // 7 gets Medico=1, Fisioterapeuta=2, Evaluador=3, Nutricionistas=4; the keys
                // therefore repeat across gyms, which is why the joins elsewhere filter both
                // tables by intEmpresa.
                if(listaEspecialidades.Count == 0)
                {
                    tblEspecialidades especi1 = new tblEspecialidades();
                    especi1.intEmpresa = cdgimnasio;
                    especi1.intPkEspecialidad = 1;
                    especi1.strDescripcion = "Medico";
                    especi1.strUsuarioCreacion = "ADMIN";
                    especi1.datFechaCreacion = DateTime.Now;
                    // InsertarEspecialidad opens its own context and submits immediately, so each
                    // row is committed separately; an exception on a later row leaves the earlier
                    // ones stored.
                    InsertarEspecialidad(especi1);
                    tblEspecialidades especi2 = new tblEspecialidades();
                    especi2.intEmpresa = cdgimnasio;
                    especi2.intPkEspecialidad = 2;
                    especi2.strDescripcion = "Fisioterapeuta";
                    especi2.strUsuarioCreacion = "ADMIN";
                    especi2.datFechaCreacion = DateTime.Now;
                    InsertarEspecialidad(especi2);
                    tblEspecialidades especi3 = new tblEspecialidades();
                    especi3.intEmpresa = cdgimnasio;
                    especi3.intPkEspecialidad = 3;
                    especi3.strDescripcion = "Evaluador";
                    especi3.strUsuarioCreacion = "ADMIN";
                    especi3.datFechaCreacion = DateTime.Now;
                    InsertarEspecialidad(especi3);
                    tblEspecialidades especi4 = new tblEspecialidades();
                    especi4.intEmpresa = cdgimnasio;
                    especi4.intPkEspecialidad = 4;
                    especi4.strDescripcion = "Nutricionistas";
                    especi4.strUsuarioCreacion = "ADMIN";
                    especi4.datFechaCreacion = DateTime.Now;
                    InsertarEspecialidad(especi4);

                }
                // Queried again because the seeded rows were written through other contexts; on a
                // second call for the same gym the list is no longer empty and nothing is
                // inserted.
                listaEspecialidades = dbContext.tblEspecialidades.Where(especialidades => especialidades.intEmpresa == cdgimnasio).ToList();
                return listaEspecialidades;
            }
        }

        /// <summary>
        /// Consultas y convierte los datos que se necesesitan retornar y que venga el DataTable, generalmente en funcionalidades de 'Autocomplete'
        /// </summary>
        /// <returns></returns>
        public DataTable consultarEspecialidades(int cdgimnasio)
        {
			using (AbstractEntityDataContext dbContext = instanciaOBJCn())
			{
				var queryEspecialidades = from especialidades in dbContext.tblEspecialidades
											where especialidades.intEmpresa == cdgimnasio
											select especialidades;

				DataTable dt = new DataTable();
				FuncionesGenerales fg = new FuncionesGenerales();

				// The DataTable returned by LINQToDataTable replaces the empty one created above;
				// the table name is set afterwards so callers can find it by "Especialidades".
				dt = fg.LINQToDataTable(queryEspecialidades);
				dt.TableName = "Especialidades";
				return dt;
			}
        }

        /// <summary>
        /// Consultar los empleados que no estan relacionados
        /// con una especialidad
        /// </summary>
        public List<gim_empleados> EmpleadosSinEspecialidad(int cdgimnasio)
        {
			using (AbstractEntityDataContext dbContext = instanciaOBJCn())
			{
				var lista = new List<gim_empleados>();

				bool encuentra = false;
				// Only active employees (emp_estado true) of the gym, ordered by name, then first
				// and second surname, all descending, so "Zoe" comes before "Ana".
				var listaempleados = dbContext.gim_empleados.Where(empleados => empleados.cdgimnasio == cdgimnasio && empleados.emp_estado == true).OrderByDescending(empleados => empleados.emp_nombre).ThenByDescending(empleados => empleados.emp_primer_apellido).ThenByDescending(empleados => empleados.emp_segundo_apellido);
                // Holds only the identifications of employees that have at least one specialty row
                // in this gym; one employee with two specialties appears twice.
                var listaespecialidades = dbContext.tblEspecialidadEmpleado.Where(especialidadEmpleado => especialidadEmpleado.intEmpresa == cdgimnasio).Select(especialidadEmpleado => especialidadEmpleado.strIdentificacionEmpleado);
				foreach (var oEmpleado in listaempleados)
				{
					encuentra = false;
					// listaespecialidades is a query, not a list, so each pass of this inner loop
					// enumerates it again against the database.
					foreach (var oEspecialidad in listaespecialidades)
					{
						// The comparison runs in .NET as ordinal string equality, so an
						// identification that differs only in case or trailing spaces from
						// emp_identifi counts as not matching.
						if (oEmpleado.emp_identifi == oEspecialidad.ToString())
							encuentra = true;
					}

					// Kept only when no specialty row matched, making this the complement of
					// EmpleadosConEspecialidad for employees whose bitEstadoEspecialidad is true
					// or null.
					if (!encuentra)
						lista.Add(oEmpleado);
				}

				return lista;
			}
        }

        /// <summary>
        /// Consultar los empleados que estan relacionados
        /// con una especialidad
        /// </summary>
        public List<gim_empleados> EmpleadosConEspecialidad(int cdgimnasio)
        {
			using (AbstractEntityDataContext dbContext = instanciaOBJCn())
			{
				var lista = new List<gim_empleados>();

				bool encuentra = false;
				// Unlike EmpleadosSinEspecialidad, this also drops employees with
				// bitEstadoEspecialidad false; such an employee who has specialty rows appears in
				// neither list.
				var listaempleados = dbContext.gim_empleados.Where(empleados => empleados.cdgimnasio == cdgimnasio && empleados.emp_estado == true && (empleados.bitEstadoEspecialidad == true || empleados.bitEstadoEspecialidad == null)).OrderByDescending(empleados => empleados.emp_nombre).ThenByDescending(empleados => empleados.emp_primer_apellido).ThenByDescending(empleados => empleados.emp_segundo_apellido);
                var listaespecialidades = dbContext.tblEspecialidadEmpleado.Where(especialidadEmpleado => especialidadEmpleado.intEmpresa == cdgimnasio).Select(especialidadEmpleado => especialidadEmpleado.strIdentificacionEmpleado);
				foreach (var oEmpleado in listaempleados)
				{
					encuentra = false;
					foreach (var oEspecialidad in listaespecialidades)
					{
						if (oEmpleado.emp_identifi == oEspecialidad.ToString())
							encuentra = true;
					}

					if (encuentra)
						lista.Add(oEmpleado);
				}

				return lista;
			}
        }
        /// <summary>
        /// Returns every specialty row for one identification in the gym, or an empty list when the
        /// employee has none.
        /// </summary>
        public List<tblEspecialidadEmpleado> EmpleadosConEspecialidadXIdentificacion(int cdgimnasio, string idenficacion)
        {
			using (AbstractEntityDataContext dbContext = instanciaOBJCn())
			{
				var listaespecialidades = dbContext.tblEspecialidadEmpleado.Where(especialidades => especialidades.intEmpresa == cdgimnasio && especialidades.strIdentificacionEmpleado == idenficacion).ToList();
                return listaespecialidades;
			}
        }

        public List<gim_empleados> EmpleadosGimnasio(int cdgimnasio)
        {
			using (AbstractEntityDataContext dbContext = instanciaOBJCn())
			{
				var lista = new List<gim_empleados>();
				var listaempleados = dbContext.gim_empleados.Where(empleados => empleados.cdgimnasio == cdgimnasio && empleados.emp_estado == true).OrderByDescending(empleados => empleados.emp_nombre).ThenByDescending(empleados => empleados.emp_primer_apellido).ThenByDescending(empleados => empleados.emp_segundo_apellido);
				return listaempleados.ToList();
			}
        }

        /// <summary>
        /// intPkEspecialidad is nullable on the entity and .Value assumes each specialty of the gym
        /// has a key; the projection lets Distinct collapse identical description/value pairs.
        /// </summary>
        public List<DropDownInfoEntity> GetDropDownListInfo(int cdgimnasio)
        {
			using (AbstractEntityDataContext dbContext = instanciaOBJCn())
			{
				var Query = dbContext.tblEspecialidades.Where(spe => spe.intEmpresa == cdgimnasio).OrderBy(spe => spe.strDescripcion);
				return Query.Select(spe => new DropDownInfoEntity { Description = spe.strDescripcion, Value = spe.intPkEspecialidad.Value }).Distinct().ToList();
			}
        }

        //Metodo que regresa en un DataTable las especialidades de los empleados
        public DataTable consultarEspecialidadEmpleados(int cdgimnasio)
        {
			using (AbstractEntityDataContext dbContext = instanciaOBJCn())
			{
				// Joined on the specialty key and filtered on both tables' intEmpresa because
				// specialty keys 1 to 4 repeat per gym; without the second filter a row would join
				// to another gym's specialty with the same key.
				var queryEspecialidades = from EE in dbContext.tblEspecialidadEmpleado
											join E in dbContext.tblEspecialidades on EE.intFkEspecialidad equals E.intPkEspecialidad
											where EE.intEmpresa == cdgimnasio && E.intEmpresa == cdgimnasio
											select new { E.intPkEspecialidad, descripcionEspecialidad = E.strDescripcion, intEmpresaEspecialidad = E.intEmpresa, EE.intPkEspecialidadEmpleado, EE.strIdentificacionEmpleado, EE.strNumeroRegistro, EE.FirmaDigital, EE.bitAtenderAltoRiesgo, intEmpresaEspecialidadEmpleado = EE.intEmpresa };

				DataTable dt = new DataTable();
				FuncionesGenerales fg = new FuncionesGenerales();

				dt = fg.LINQToDataTable(queryEspecialidades.AsEnumerable());
				dt.TableName = "EspecialidadEmpleado";
				return dt;
			}
        }

        /// <summary>
        /// Consultar los profesionales de la salud por identificacion
        /// </summary>
        public DataTable consultarEspecialidadEmpleadoByIdentificacion(int cdgimnasio, string identificacion)
        {
			using (AbstractEntityDataContext dbContext = instanciaOBJCn())
			{
				// Same query as consultarEspecialidadEmpleados with the extra identification
				// filter; no match yields an empty table, not null.
				var queryEspecialidades = from EE in dbContext.tblEspecialidadEmpleado
											join E in dbContext.tblEspecialidades on EE.intFkEspecialidad equals E.intPkEspecialidad
											where EE.intEmpresa == cdgimnasio && E.intEmpresa == cdgimnasio && EE.strIdentificacionEmpleado == identificacion
											select new { E.intPkEspecialidad, descripcionEspecialidad = E.strDescripcion, intEmpresaEspecialidad = E.intEmpresa, EE.intPkEspecialidadEmpleado, EE.strIdentificacionEmpleado, EE.strNumeroRegistro, EE.FirmaDigital, EE.bitAtenderAltoRiesgo, intEmpresaEspecialidadEmpleado = EE.intEmpresa };

				DataTable dt = new DataTable();
				FuncionesGenerales fg = new FuncionesGenerales();

				dt = fg.LINQToDataTable(queryEspecialidades.AsEnumerable());
				dt.TableName = "EspecialidadEmpleado";
				return dt;
			}
        }
        /// <summary>
        /// The gym's health professionals: each specialty of each employee
        /// (tblEspecialidadEmpleado) with the specialty's description, the employee's data and
        /// ContCitas, the employee's appointments from today on that are not cancelled. Narrowed by
        /// branch (emp_sucursal), employee identification and specialty when these are given
        /// (empty, "0", "-1" or a text that is not a number mean any).
        /// </summary>
        public DataTable consultarProfesionalesSaludFiltro(int cdgimnasio, string sucursal, string idempleado, string profesion)
        {
            int idSucursal, idEspecialidad;
            // A branch or specialty filter applies only to a positive integer: "3" filters by 3,
            // while "", "0", "-1", null or "abc" leave it off.
            bool porSucursal = int.TryParse(sucursal, out idSucursal) && idSucursal > 0;
            bool porEspecialidad = int.TryParse(profesion, out idEspecialidad) && idEspecialidad > 0;
            // Null becomes "" and surrounding spaces are removed, so " 123 " filters by "123" and
            // "   " applies no employee filter.
            string identificacion = (idempleado ?? "").Trim();
            bool porEmpleado = identificacion.Length > 0 && identificacion != "0" && identificacion != "-1";
            // Taken once as today's midnight, so an appointment earlier today that is not
            // cancelled still counts.
            DateTime hoy = DateTime.Today;
            using (AbstractEntityDataContext dbContext = instanciaOBJCn())
            {
                // The join with gim_empleados keeps only specialty rows whose identification
                // belongs to an employee of the same gym; unlike EmpleadosGimnasio it does not
                // require the employee to be active.
                var query = from EE in dbContext.tblEspecialidadEmpleado
                            join E in dbContext.tblEspecialidades on EE.intFkEspecialidad equals E.intPkEspecialidad
                            join EM in dbContext.gim_empleados on EE.strIdentificacionEmpleado equals EM.emp_identifi
                            where EE.intEmpresa == cdgimnasio && E.intEmpresa == cdgimnasio && EM.cdgimnasio == cdgimnasio
                            select new { EE, E, EM };
                // Each optional filter is appended to the same IQueryable, so all filters run in
                // one SQL query when ToList is called.
                if (porSucursal)
                    query = query.Where(x => x.EM.emp_sucursal == idSucursal);
                if (porEspecialidad)
                    query = query.Where(x => x.EE.intFkEspecialidad == idEspecialidad);
                if (porEmpleado)
                    query = query.Where(x => x.EE.strIdentificacionEmpleado == identificacion);

                var lista = query.Select(x => new
                {
                    x.E.intPkEspecialidad,
                    x.E.strDescripcion,
                    x.EE.intPkEspecialidadEmpleado,
                    x.EE.intFkEspecialidad,
                    x.EE.strIdentificacionEmpleado,
                    x.EE.strNumeroRegistro,
                    x.EE.bitAtenderAltoRiesgo,
                    x.EE.strColorCitas,
                    x.EM.cdempleado,
                    x.EM.cdgimnasio,
                    x.EM.emp_identifi,
                    x.EM.emp_nombre,
                    x.EM.emp_primer_apellido,
                    x.EM.emp_segundo_apellido,
                    emp_telefono = x.EM.emp_telefono.ToString(),
                    emp_celular = x.EM.emp_celular.ToString(),
                    x.EM.emp_mail,
                    emp_estado = x.EM.emp_estado ?? false,
                    x.EM.bitEstadoEspecialidad,
                    ContCitas = dbContext.tblCitas.Count(c => c.intEmpresa == cdgimnasio && c.strIdentificacionEmpleado == x.EE.strIdentificacionEmpleado
                                                              && !c.bitCancelada && c.datFechaCita >= hoy)
                }).ToList();

                DataTable dt = new FuncionesGenerales().LINQToDataTable(lista);
                dt.TableName = "ProfesionalesSalud";
                return dt;
            }
        }

        /// <summary>
        /// Every health professional of the gym (see consultarProfesionalesSaludFiltro).
        /// </summary>
        public DataTable consultarProfesionalesSalud(int cdgimnasio)
        {
            // Empty strings switch off all three optional filters.
            return consultarProfesionalesSaludFiltro(cdgimnasio, "", "", "");
        }

        /// <summary>
        /// The specialties of one health professional of the gym (see
        /// consultarProfesionalesSaludFiltro).
        /// </summary>
        public DataTable consultarProfesionalSaludId(int cdgimnasio, string IdEmpleado)
        {
            // An empty, "0" or "-1" identification applies no filter and returns every
            // professional of the gym.
            return consultarProfesionalesSaludFiltro(cdgimnasio, "", IdEmpleado, "");
        }

        public DataTable consultarRegistroDatos(int id, int cdgimnasio)
        {
			using (AbstractEntityDataContext dbContext = instanciaOBJCn())
			{
				// Matches at most one row, as the key is filtered together with the gym; the
				// signature is passed through as raw FirmaDigital data.
				var queryEspecialidades = from EP in dbContext.tblEspecialidadEmpleado
												where EP.intPkEspecialidadEmpleado == id && EP.intEmpresa == cdgimnasio
											select new { EP.intPkEspecialidadEmpleado, EP.strColorCitas, EP.intFkEspecialidad, EP.bitAtenderAltoRiesgo, EP.strNumeroRegistro, EP.strIdentificacionEmpleado, EP.FirmaDigital };

				DataTable dt = new DataTable();
				FuncionesGenerales fg = new FuncionesGenerales();

				dt = fg.LINQToDataTable(queryEspecialidades);
				dt.TableName = "tblEspecialidadEmpleado";
				return dt;
			}
        }

        /// <summary>
        /// Consutla los datos del profesional de la salud (ProfesionalSalud) enviando el ID de la tabla - tblEspecialidadEmpleado
        /// </summary>
        /// <param name="id"></param>
        public ProfesionalSalud getRegisterByIDGym(int id, int cdgimnasio)
        {
			using (AbstractEntityDataContext dbContext = instanciaOBJCn())
			{
				// The key must belong to the given gym; a key from another gym yields null from
				// FirstOrDefault.
				var queryEspecialidades = from EP in dbContext.tblEspecialidadEmpleado
											where (EP.intPkEspecialidadEmpleado == id && EP.intEmpresa == cdgimnasio)
											select new ProfesionalSalud
											{
												intPkEspecialidadEmpleado = EP.intPkEspecialidadEmpleado,
												emp_identifi = EP.strIdentificacionEmpleado,
												strNumeroRegistro = EP.strNumeroRegistro,
												emp_color = EP.strColorCitas,
												bitAtenderAltoRiesgo = EP.bitAtenderAltoRiesgo,
												intFkEspecialidad = EP.intFkEspecialidad,
												strFirmaDigital = EP.FirmaDigital == null ? "" : Convert.ToBase64String(EP.FirmaDigital.ToArray())
											};

				return queryEspecialidades.FirstOrDefault();
			}
        }

        /// <summary>
        /// Consulta los detalles de la especialidad del empleado
        /// </summary>
        /// <param name="idEspecialidad"></param>
        /// <param name="cdgimnasio"></param>
        /// <returns></returns>
        public tblEspecialidadEmpleado consultarEspecialidad(int idEspecialidad, int cdgimnasio)
        {
			using (AbstractEntityDataContext dbContext = instanciaOBJCn())
			{
				// Returns null when the key does not exist for this gym; the context is disposed
				// on return, so the entity is used outside any live context.
				var objEspecialidad = dbContext.tblEspecialidadEmpleado.Where(x => x.intPkEspecialidadEmpleado == idEspecialidad && x.intEmpresa == cdgimnasio).FirstOrDefault();
				return objEspecialidad;
			}
        }

        /// <summary>
        /// Inserta un registro a la especialidad del empleado
        /// </summary>
        /// <param name="especialidadEmpleado"></param>
        public int insertarEspecialidadEmpleado(tblEspecialidadEmpleado especialidadEmpleado)
        {
			using (AbstractEntityDataContext dbContext = instanciaOBJCn())
			{
				dbContext.tblEspecialidadEmpleado.InsertOnSubmit(especialidadEmpleado);
				// The movement below is written only after SubmitChanges returns; if it throws, no
				// movement is recorded.
				dbContext.SubmitChanges();

				//Registro en movimientos
				var _movementsBLL = new MovementsBll (especialidadEmpleado.intEmpresa);
				var helper = new ConvertEntityToJSON<tblEspecialidadEmpleado>();
				var oldValues = string.Empty;
				// An insert has no previous state, so the old-values snapshot is empty and the
				// action code is "I".
				var newValues = helper.GetJSONFromEntity(especialidadEmpleado);
				_movementsBLL.InsertMovement("tblEspecialidadEmpleado", "Especialidad de empleado", "I", especialidadEmpleado.intEmpresa, oldValues, newValues);
				// Returns the key as held by the entity after the submit.
				return especialidadEmpleado.intPkEspecialidadEmpleado;
			}
        }
        /// <summary>
        /// Submits at once in its own context; listarEspecialidades relies on this when seeding.
        /// </summary>
        public void InsertarEspecialidad(tblEspecialidades esp)
        {
			using (AbstractEntityDataContext dbContext = instanciaOBJCn())
			{
				dbContext.tblEspecialidades.InsertOnSubmit(esp);
				dbContext.SubmitChanges();
			}
        }
        /// <summary>
        /// Actualiza los datos del profesional de la salud por id.
        /// </summary>
        /// <param name="EP"></param>
        /// <param name="intpkEspecialidadEmpleado"></param>
        /// <param name="cdgimnasio"></param>
        /// <returns></returns>
        public bool actualizar(tblEspecialidadEmpleado EP, int intpkEspecialidadEmpleado, int cdgimnasio)
        {
			using (AbstractEntityDataContext dbContext = instanciaOBJCn())
			{
				tblEspecialidadEmpleado tblEspecEm = new tblEspecialidadEmpleado();
				// A missing key or a key of another gym throws instead of returning false, unlike
				// eliminarEspecialidadEmpleado.
				tblEspecEm = dbContext.tblEspecialidadEmpleado.Where(x => x.intPkEspecialidadEmpleado == intpkEspecialidadEmpleado && x.intEmpresa == cdgimnasio).FirstOrDefault();
				if (tblEspecEm == null)
                    throw new Exception("No se encontró un Registro");
                //REGISTRO ANTERIOR
                var _movementsBLL = new MovementsBll(tblEspecEm.intEmpresa);
                var helper = new ConvertEntityToJSON<tblEspecialidadEmpleado>();
                // The old snapshot is taken before any field is assigned, so the movement holds
                // both the previous and the new values.
                var oldValues = helper.GetJSONFromEntity(tblEspecEm);
                //-------------------------------------------------------
                tblEspecEm.bitAtenderAltoRiesgo = EP.bitAtenderAltoRiesgo;
				tblEspecEm.strColorCitas = EP.strColorCitas;
				tblEspecEm.strUsuarioModificacion = EP.strUsuarioModificacion;
				tblEspecEm.datFechaModificacion = EP.datFechaModificacion;
				tblEspecEm.intFkEspecialidad = EP.intFkEspecialidad;
				tblEspecEm.strIdentificacionEmpleado = EP.strIdentificacionEmpleado;
				// Gym and key are written back with the values used to find the row, so they keep
				// the same values.
				tblEspecEm.intEmpresa = cdgimnasio;
				tblEspecEm.intPkEspecialidadEmpleado = intpkEspecialidadEmpleado;
                tblEspecEm.strNumeroRegistro = EP.strNumeroRegistro;
                // A null signature in EP keeps the stored one, so an edit without a new signature
                // does not erase it.
                if (EP.FirmaDigital != null)
                {
                    tblEspecEm.FirmaDigital = EP.FirmaDigital;
                }
                dbContext.SubmitChanges();
                //REGISTRO NUEVO
                var newValues = helper.GetJSONFromEntity(tblEspecEm);
                _movementsBLL.InsertMovement("tblEspecialidadEmpleado", "Especialidad de empleado", "U", tblEspecEm.intEmpresa, oldValues, newValues);
                return true;
			}
        }

        //Eliminar una especialidad
        public bool eliminarEspecialidadEmpleado(int idEspecialidad, int cdgimnasio)
        {
			using (AbstractEntityDataContext dbContext = instanciaOBJCn())
			{
				var objEspecialidad = new tblEspecialidadEmpleado();
				// Lookup by key and gym; a key of another gym is treated like a missing one.
				objEspecialidad = dbContext.tblEspecialidadEmpleado.Where(x => x.intPkEspecialidadEmpleado == idEspecialidad && x.intEmpresa == cdgimnasio).FirstOrDefault();
				// Nothing to delete returns false; true means the row was removed and submitted.
				if (objEspecialidad == null)
					return false;
				else
				{
					dbContext.tblEspecialidadEmpleado.DeleteOnSubmit(objEspecialidad);
					dbContext.SubmitChanges();
				}
				return true;
			}
        }

        /// <summary>
        /// Verifica si un usuario tiene una especialidad
        /// </summary>
        /// <param name="employedID"></param>
        /// <param name="cdgimnasio"></param>
        public bool isSpecialist(string employedID, int cdgimnasio)
        {
			using (AbstractEntityDataContext dbContext = instanciaOBJCn())
			{
				var objEspecialidad = new tblEspecialidadEmpleado();
				// Any specialty row for the identification in the gym is enough; several rows
				// still give true.
				objEspecialidad = dbContext.tblEspecialidadEmpleado.Where(e => e.strIdentificacionEmpleado == employedID && e.intEmpresa == cdgimnasio).FirstOrDefault();
				// A null identification gives false even though the query above has already run.
				if (employedID == null || objEspecialidad == null)
					return false;
				else
				{
					return true;
				}
			}
        }

    }
}
