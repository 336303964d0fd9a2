/*
 * Reads and writes gym employee rows (gim_empleados), always filtered by a gym code, and turns
 * professionals' agenda rows into bookable time slots. Each public method opens its own data
 * context through instanciaOBJCn and disposes it before returning, so callers get results that are
 * already materialized. Many list methods project rows into anonymous objects and convert them to
 * a named DataTable with FuncionesGenerales.LINQToDataTable. The slot methods get an agenda from
 * AgendaBll, narrow it with filtrarAgenda, expand it with crearEvents or crearEventsAgen, and then
 * reshape the events. Writes set replication markers, and UpdateEmpleado, Insert and
 * habilitarInhabilitarProfesional log before and after JSON snapshots through MovementsBll.
 */
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;
using System.Configuration;
using System.Globalization;
using System.Data;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Helpers;

namespace NorriVo.Core.BLL
{
    /// <summary>
    /// The only state is the gym code that decides which data-context constructor is used. Nothing
    /// else is kept between calls, so one instance can serve any number of calls in sequence.
    /// </summary>
    public class EmpleadosBll
    {


        /// <summary>
        /// Zero means the parameterless data context. Any other value is passed to the gym-specific
        /// constructor. Only the constructors set this field.
        /// </summary>
        private int _cdgimnasio = 0;

        /// <summary>
        /// The gym given here only chooses the connection. Queries still filter on the gym id
        /// passed to each method, and that id can differ from this one.
        /// </summary>
        public EmpleadosBll(int cdgimnasio)
        {
           _cdgimnasio= cdgimnasio;
        }

        /// <summary>
        /// Same as passing 0, so instanciaOBJCn uses the parameterless data context.
        /// </summary>
        public EmpleadosBll() {
            _cdgimnasio = 0;
        }

        /// <summary>
        /// crear una instancia del data context, validando que no sea el usuario virtual el que enviode el gimnasio
        /// </summary>
        /// <returns></returns>
        private AbstractEntityDataContext instanciaOBJCn()
        {
            // The branch is chosen by the field alone. Every call builds a fresh context, and the
            // caller must dispose it, which each method does with using.
            if (_cdgimnasio == 0)
                return new AbstractEntityDataContext();
            else
            {
                return new AbstractEntityDataContext(_cdgimnasio);
            }
        }



        /// <summary>
        /// Exact match on gym and emp_strcodtarjeta, with no emp_estado filter, so inactive
        /// employees are found too. Returns null when there is no match. The entity is returned
        /// after its context is disposed.
        /// </summary>
        public NorriVo.Core.DAL.gim_empleados GetEmployeeByCardCode(int gymId, string cardCode) {
            using (AbstractEntityDataContext db = instanciaOBJCn()) {
                return db.gim_empleados.FirstOrDefault(e => e.cdgimnasio == gymId && e.emp_strcodtarjeta == cardCode);
            }
        }


        
        /// <summary>
        /// Despite the name, no emp_estado filter is applied; activity is not checked. On a match
        /// it returns a response with exist true, the employee's emp_identifi and userType
        /// "Employee". With no match it returns null, not a response with exist false, so callers
        /// must check for null.
        /// </summary>
        public eResponseExistCard ValidateActiveCardCode(int gymId, string cardCode) {
            eResponseExistCard response = new eResponseExistCard();
            NorriVo.Core.DAL.gim_empleados employee = new NorriVo.Core.DAL.gim_empleados();

            using (AbstractEntityDataContext db = instanciaOBJCn()) {
                employee = GetEmployeeByCardCode(gymId, cardCode);
                // The lookup in GetEmployeeByCardCode opens its own context, so the result comes
                // from that query.
                if (employee != null) {
                    response.exist = true;
                    response.userId = employee.emp_identifi;
                    response.userType = "Employee";
                    return response;
                }
            }
            return null;

        }

        /// <summary>
        /// Se consulta y se devuelve el numero consecutivo para el ide data empleado
        /// </summary>
        /// <param name="cdgimnasio"></param>
        /// <returns></returns>

        public int GetConsecutivo(int cdgimnasio)
        {
            // Suggests the next consecutive number for a gym without storing it. InsertConsecutivo
            // must be called separately to record a row.
            int consecutivo;
            int idempleadodata = 0;
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                // Takes the highest cons_id for the gym. FirstOrDefault yields 0 when the gym has
                // no rows, which drives the first branch below.
                consecutivo = db.gim_EmpleadosConsecutivo.Where(cc => cc.cdgimnasio == cdgimnasio).OrderByDescending(cc => cc.cons_id).Select(cc => cc.cons_id).FirstOrDefault();
                // Trace: no rows gives 100. A highest value of 250 gives 251. A highest value of
                // 100 or lower, such as 57, gives 101. So the result is never below 100, and 100
                // is returned only when the gym has no rows.
                if (consecutivo == 0)
                {

                    return 100;
                }
                else
                {
                    if (consecutivo > 100)
                    {
                        idempleadodata = consecutivo + 1;
                    }
                    else
                    {
                        idempleadodata = 101;
                    }
                    return idempleadodata;
                }
            }

        }

        /// <summary>
        /// Changes the passed entity by setting bits_replica, then inserts and submits it. It
        /// returns true whenever SubmitChanges succeeds. A database failure reaches the caller as
        /// an exception, not as false.
        /// </summary>
        public bool InsertConsecutivo(global::NorriVo.Core.DAL.gim_EmpleadosConsecutivo consecutivos)
        {

            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                // Same fixed bits_replica value that saveNewEmployee and saveEditEmployee write.
                consecutivos.bits_replica = "111111111111111111111111111111";
                db.gim_EmpleadosConsecutivo.InsertOnSubmit(consecutivos);
                db.SubmitChanges();
                return true;
            }
        }

        /// <summary>
        /// Carga los profesionales segun el riezgo y la especialidad seleccionada
        /// </summary>
        /// <param name="idEmpresa">id del gimnasio</param>
        /// <param name="riezgo">true si alto riezgo</param>
        /// <returns></returns>
        public global::System.Data.DataTable CargarListaProfesionalesRiezgoAR(int idEmpresa, bool riezgo)
        {
            // Returns one row per matching specialty row, not per employee. If an employee has two
            // specialty rows that both pass the filters, the inner join lists that employee twice.
            using (AbstractEntityDataContext cn = instanciaOBJCn())
            {
                // An employee qualifies when the specialty row belongs to the same gym, its
                // bitAtenderAltoRiesgo equals riezgo, and bitEstadoEspecialidad is true or null.
                // Null counts as active. habilitarInhabilitarProfesional is what sets this flag.
                var empleados = (from EM in cn.gim_empleados

                                 join p in cn.tblEspecialidadEmpleado
                                         on EM.emp_identifi equals p.strIdentificacionEmpleado
                                 where p.intEmpresa == idEmpresa && p.bitAtenderAltoRiesgo == riezgo && EM.cdgimnasio == idEmpresa
                                 && (EM.bitEstadoEspecialidad == true || EM.bitEstadoEspecialidad == null)  //solo los que estan activos
                                 select new
                                 {
                                     // Null surnames become empty strings, but both spaces remain.
                                     // For example, emp_nombre "X", first surname "Y" and second
                                     // null give "X Y  - ID: " followed by the identification.
                                     IdProfesional = EM.emp_identifi,
                                     nombres = EM.emp_nombre + " " + (EM.emp_primer_apellido == null ? "" : EM.emp_primer_apellido)
                                              + " " + (EM.emp_segundo_apellido == null ? "" : EM.emp_segundo_apellido)
                                              + " - ID: " + EM.emp_identifi
                                 }).ToList();

                // The empty DataTable is replaced by the converted one. Only the table name
                // "Profesionales" is set afterwards.
                DataTable dt = new DataTable();
                FuncionesGenerales conversor = new FuncionesGenerales();
                dt = conversor.LINQToDataTable(empleados);
                dt.TableName = "Profesionales";
                return dt;
            }
        }

        /// <summary>
        /// Guarda nuevo empleado
        /// </summary>
        /// <param name="employee"></param>
        public void saveNewEmployee(eEmployee employee)
        {
            // Both checks run before anything is built, so a failed validation or a duplicate
            // identification throws and nothing is inserted. The uniqueness check uses this same
            // context.
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                this.validateData(employee);
                this.validateUniqueRecord(employee.employeeID, employee.cdgimnasio, db);

                double? telephone;
                double? cellPhone;

                if (employee.telephone != null)
                    telephone = Convert.ToDouble(employee.telephone);
                else
                    telephone = null;

                if (employee.cellPhone != null)
                    cellPhone = Convert.ToDouble(employee.cellPhone);
                else
                    cellPhone = null;


                // Only identification, name, surnames, mail, address, phones, branch and gym come
                // from the input. The row is created active, with birth and admission dates set to
                // today, and with card code, blood group and company empty. Cargo, profession,
                // children, sex, type and salary are zero. Replication markers are set, and
                // emp_modificado is 1.
                var newEmployee = new gim_empleados
                {
                    emp_identifi = employee.employeeID,
                    emp_estado = true,
                    emp_nombre = employee.name,
                    emp_primer_apellido = employee.firstLastName,
                    emp_segundo_apellido = employee.secondLastName,
                    emp_fecha_nacimien = DateTime.Now.Date,
                    emp_nrohijos = 0,
                    emp_mail = employee.mail,
                    emp_gruposanguineo = "",
                    emp_sexo = 0,
                    emp_direccio = employee.address,
                    emp_telefono = telephone,
                    emp_celular = cellPhone,
                    emp_tipoEmpleado = 0,
                    emp_strcodtarjeta = "",
                    emp_fecha_ingreso = DateTime.Now.Date,
                    emp_codigo_profesio = 0,
                    emp_codigo_cargo = 0,
                    emp_strEmpresa = "",
                    emp_sucursal = employee.branchID,
                    emp_sueldo = 0,
                    cdgimnasio = employee.cdgimnasio,
                    bits_replica = "111111111111111111111111111111",
                    emp_foto = null,
                    emp_sin_huella = false,
                    bool_modificado_replica = true,
                    emp_modificado = 1,
                    bitEsGerente = false

                };

                // Insert and submit share the context that validateUniqueRecord queried, so the
                // duplicate check and the insert run on one connection object.
                db.gim_empleados.InsertOnSubmit(newEmployee);
                db.SubmitChanges();
            }
        }

        /// <summary>
        /// Obtiene los datos de un empleado
        /// </summary>
        /// <param name="cdgimnaiso"></param>
        /// <param name="employeeID"></param>
        /// <returns></returns>
        public eEmployee getDataEmployee(int cdgimnaiso, string employeeID)
        {
            // The branch list for the gym is loaded first, and the same list instance is attached
            // to the returned employee.
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                SucursalesBll branchsModel = new SucursalesBll(cdgimnaiso);
                List<eGenericEntity> listBranch = new List<eGenericEntity>();
                listBranch = branchsModel.getBranchsByGym(cdgimnaiso);

                // getStringDouble is a local method used only in the final projection. LINQ to SQL
                // runs that part on the client after fetching the row. Null surnames become empty
                // strings. FirstOrDefault returns null when the gym and identification do not
                // match.
                var employee = db.gim_empleados
                            .Where(e => e.cdgimnasio == cdgimnaiso && e.emp_identifi == employeeID)
                            .Select(e => new eEmployee
                            {
                                address = e.emp_direccio,
                                branchID = Convert.ToInt32(e.emp_sucursal),
                                cdgimnasio = e.cdgimnasio,
                                cellPhone = getStringDouble(e.emp_celular),
                                employeeID = e.emp_identifi,
                                name = e.emp_nombre,
                                telephone = getStringDouble(e.emp_telefono),
                                firstLastName = e.emp_primer_apellido == null ? "" : e.emp_primer_apellido,
                                secondLastName = e.emp_segundo_apellido == null ? "" : e.emp_segundo_apellido,
                                mail = e.emp_mail,
                                listBranch = listBranch
                            }).FirstOrDefault();

                return employee;
            }
        }

        /// <summary>
        /// Guarda la edicion de los datos de un empleado
        /// </summary>
        /// <param name="employee"></param>
        public void saveEditEmployee(eEmployee employee)
        {
            // Validates the input but does not check uniqueness, because the identification is the
            // lookup key. The identification and gym themselves cannot be changed through this
            // method.
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                this.validateData(employee);

                double? telephone;
                double? cellPhone;

                // Same conversion as in saveNewEmployee: null stays null, and a non-numeric string
                // throws FormatException.
                if (employee.telephone != null)
                    telephone = Convert.ToDouble(employee.telephone);
                else
                    telephone = null;

                if (employee.cellPhone != null)
                    cellPhone = Convert.ToDouble(employee.cellPhone);
                else
                    cellPhone = null;

                var editEmployee = new gim_empleados();
                // Looks up by the exact identification and gym. A missing row throws the message
                // below, before any field is written.
                editEmployee = db.gim_empleados.FirstOrDefault(p => p.emp_identifi == employee.employeeID && p.cdgimnasio == employee.cdgimnasio);
                if (editEmployee == null)
                {
                    throw new Exception("No se encontró empleado a actualizar");
                }
                // Always sets emp_estado to true, so editing an inactive employee also makes them
                // active again. The replication flags below mark the row as changed.
                editEmployee.emp_estado = true;
                editEmployee.emp_nombre = employee.name;
                editEmployee.emp_primer_apellido = employee.firstLastName;
                editEmployee.emp_segundo_apellido = employee.secondLastName;
                editEmployee.emp_mail = employee.mail;
                editEmployee.emp_direccio = employee.address;
                editEmployee.emp_telefono = telephone;
                editEmployee.emp_celular = cellPhone;
                editEmployee.emp_sucursal = employee.branchID;
                editEmployee.bits_replica = "111111111111111111111111111111";
                editEmployee.bool_modificado_replica = true;
                editEmployee.emp_modificado = 1;
                db.SubmitChanges();

            }
        }

        /// <summary>
        /// valida que los datos esten antes de guardar o actulizar
        /// </summary>
        /// <param name="employee"></param>
        private void validateData(eEmployee employee)
        {
            // Checks run in the order gym, branch, identification, name. The first failure throws
            // a plain Exception with a Spanish message meant to be shown to the user.
            FuncionesVarias validador = new FuncionesVarias();
            int gymId = employee.cdgimnasio;
            // Zero is treated as "not selected" for both the gym and the branch.
            if (gymId == 0) throw new Exception("Seleccione un gimnasio");

            int branchId = employee.branchID;
            if (branchId == 0) throw new Exception("Seleccione una sucursal");

            // Trim is called directly, so a null identification or name ends in
            // NullReferenceException instead of the friendly message.
            if (employee.employeeID.Trim() == "") throw new Exception("No se permite vacio en el campo Identificación");
            if (employee.name.Trim() == "") throw new Exception("No se permite vacio en el campo Nombre");

            if (!validador.IsNumeric(employee.telephone) && employee.telephone == "") throw new Exception("El campo teléfono solo permite números.");
            if (!validador.IsNumeric(employee.cellPhone) && employee.cellPhone == "") throw new Exception("El campo teléfono solo permite números.");
        }

        /// <summary>
        /// Valida que no exita un empleado igual para un mismo gimnasio
        /// </summary>
        /// <param name="db"></param>
        private void validateUniqueRecord(string employeeID, int cdgimnasio, AbstractEntityDataContext db)
        {
            // Any row with this identification in the gym counts as a duplicate, whatever its
            // emp_estado. An inactive employee therefore blocks re-creating the same
            // identification.
            var recordExist = db.gim_empleados
                                .Where(e => e.cdgimnasio == cdgimnasio && e.emp_identifi == employeeID)
                                .FirstOrDefault();
            if (recordExist != null) throw new Exception("Ya existe un empleado con identificación " + employeeID + " para el gimnasio " + cdgimnasio);

        }

        /// <summary>
        /// Carga la lista de empleados activos asociados a un gimnasio
        /// </summary>
        /// <param name="cdgimnasio"></param>
        /// <returns></returns>
        public DataTable GetListadoEmpleadosActivos(int cdgimnasio)
        {
            // Despite the name, only the gym is filtered, so inactive employees are included. Rows
            // are ordered by first name only.
            try
            {
             using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                // The DataTable gets two columns from the anonymous properties: identifica, and
                // nombres built as name, first surname and second surname joined by single spaces.
                var empleados = (from EM in db.gim_empleados
                                 where EM.cdgimnasio == cdgimnasio
                                 orderby EM.emp_nombre
                                 select new
                                 {
                                     identifica = EM.emp_identifi,
                                     nombres = EM.emp_nombre + " " + EM.emp_primer_apellido
                                     + " " + EM.emp_segundo_apellido
                                 }).ToList();

                DataTable dt = new DataTable();
                FuncionesGenerales conversor = new FuncionesGenerales();
                dt = conversor.LINQToDataTable(empleados);
                dt.TableName = "Empleados";
                return dt;
            }
            }
            catch (Exception ex)
            {
                // The exception is written through Errores.dLogs and then rethrown, so callers
                // still see the failure after it has been logged.
                Errores.dLogs dLogs = new Errores.dLogs();
                dLogs.EscribirError(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Obtiene la lista de empleados para un gimnasio especifico
        /// </summary>
        /// <param name="gymId"></param>
        /// <returns></returns>
        public List<gim_empleados> GetEmployeesList(int gymId) {
            // Returns full entities for active employees of the gym, ordered by first name,
            // already materialized before the context is disposed.
            using (AbstractEntityDataContext db = instanciaOBJCn()) {
                List<gim_empleados> employeesList = new List<gim_empleados>();
                employeesList = db.gim_empleados.Where(EM => EM.cdgimnasio == gymId && EM.emp_estado == true).OrderBy(EM => EM.emp_nombre).ToList();

                return employeesList;
            }
        }

        /// <summary>
        /// Lists active employees who have at least one specialty row for the same gym. Like any
        /// inner join, it repeats an employee once per matching specialty row.
        /// </summary>
        public List<eGenericEntity> getProfesinalsEmployeesByGym(int gymId) {
            using (AbstractEntityDataContext db = instanciaOBJCn()) {
                List<eGenericEntity> list = new List<eGenericEntity>();
                // key is the identification. value is the full name, with null surnames replaced
                // by empty strings but both separating spaces kept.
                list = (from EM in db.gim_empleados
                        join ep in db.tblEspecialidadEmpleado
                                on EM.emp_identifi equals ep.strIdentificacionEmpleado
                        where EM.cdgimnasio == gymId && EM.emp_estado == true && ep.intEmpresa == gymId
                        orderby EM.emp_nombre
                        select new eGenericEntity {
                            key = EM.emp_identifi,
                            value = EM.emp_nombre + " " + (EM.emp_primer_apellido == null ? "" : EM.emp_primer_apellido) + " "
                                                  + (EM.emp_segundo_apellido == null ? "" : EM.emp_segundo_apellido)
                        }).ToList();
                return list;
            }
        }

        /// <summary>
        /// Obtiene la lista completa de empleados de un determinado gimnasio
        /// </summary>
        /// <param name="gymId"></param>
        /// <returns></returns>
        public List<gim_empleados> GetEmployeesUserListAll(int gymId) {
            // Active employees of the gym, in no defined order. ToList always returns a list,
            // which is empty when none match.
            using (AbstractEntityDataContext db = instanciaOBJCn()) {
                List<gim_empleados> employeesList = new List<gim_empleados>();
                employeesList = db.gim_empleados.Where(emp => emp.emp_estado == true && emp.cdgimnasio == gymId).ToList();

                if (employeesList == null) return null;

                return employeesList;
            }
        }

        /// <summary>
        /// Obtiene la lista completa de empleados de un determinado gimnasio y sucursal 
        /// </summary>
        /// <param name="gymId"></param>
        /// <returns></returns>
        public List<gim_empleados> GetEmployeesUserList(int gymId, int branchId) {
            // Same as GetEmployeesUserListAll, also limited to one branch. A null emp_sucursal
            // never matches, so those employees are left out.
            using (AbstractEntityDataContext db = instanciaOBJCn()) {
                List<gim_empleados> employeesList = new List<gim_empleados>();
                employeesList = db.gim_empleados.Where(emp => emp.emp_estado == true && emp.emp_sucursal == branchId && emp.cdgimnasio == gymId).ToList();

                if (employeesList == null) return null;

                return employeesList;
            }
        }

        /// <summary>
        /// Carga los datos de un empleado para mostrar en la vista 
        /// </summary>
        /// <param name="cdgimnasio"></param>
        /// <returns></returns>
        /// <summary>
        /// Every employee of the gym, by name, with branch and gym names.
        /// </summary>
        public List<eEmployee> getListEmployee(int cdgimnasio)
        {
            // The query runs first and is materialized with ToList. The eEmployee projection,
            // getStringDouble and date formatting then run in memory. Inactive employees are
            // included.
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                // Both joins are left joins. The branch must match on both branch id and gym, and
                // a null emp_sucursal is compared as 0. An employee with no matching branch or gym
                // row is still returned, with branch or gym null. Ordering is by name, then first
                // surname.
                var empleados = (from e in db.gim_empleados
                                 join s in db.gim_sucursales on new { id = e.emp_sucursal ?? 0, gym = e.cdgimnasio } equals new { id = s.suc_intpkIdentificacion, gym = s.cdgimnasio } into suc
                                 from s1 in suc.DefaultIfEmpty()
                                 join g in db.gim_gimnasio on e.cdgimnasio equals g.cdgimnasio into gym
                                 from g1 in gym.DefaultIfEmpty()
                                 where e.cdgimnasio == cdgimnasio
                                 orderby e.emp_nombre, e.emp_primer_apellido
                                 select new { e, branch = s1.suc_strNombre, gym = g1.gim_nombre_gimnasio }).ToList();
                // admissionDate is "yyyy-MM-dd" text, or empty when emp_fecha_ingreso is null.
                // TablaAdminEmpleadosGym relies on that empty value.
                return empleados.Select(x => new eEmployee
                {
                    cdgimnasio = x.e.cdgimnasio,
                    gym = x.gym,
                    branchID = Convert.ToInt32(x.e.emp_sucursal ?? 0),
                    branch = x.branch,
                    employeeID = x.e.emp_identifi,
                    name = x.e.emp_nombre,
                    firstLastName = x.e.emp_primer_apellido ?? "",
                    secondLastName = x.e.emp_segundo_apellido ?? "",
                    telephone = getStringDouble(x.e.emp_telefono),
                    cellPhone = getStringDouble(x.e.emp_celular),
                    address = x.e.emp_direccio,
                    mail = x.e.emp_mail,
                    admissionDate = x.e.emp_fecha_ingreso.HasValue ? x.e.emp_fecha_ingreso.Value.ToString("yyyy-MM-dd") : ""
                }).ToList();
            }
        }

        /// <summary>
        /// The gym's active employees who teach at least one class (gim_horarios_clase.profesor
        /// holds their cdempleado, as the timetable page's teacher lists give it): cdempleado and emp_nombre (full name), by name.
        /// </summary>
        public DataTable GetListadoEmpleadosConClases(int cdgimnasio)
        {
            // The existence test becomes a correlated subquery per employee. An employee appears
            // once, however many class timetables they have.
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                // The match is on text, so cdempleado 42 matches profesor "42" but not "042" or "
                // 42". Timetable rows must be from the same gym.
                var empleados = (from e in db.gim_empleados
                                 where e.cdgimnasio == cdgimnasio && e.emp_estado == true
                                       && db.gim_horarios_clase.Any(h => h.cdgimnasio == cdgimnasio && h.profesor == e.cdempleado.ToString())
                                 orderby e.emp_nombre, e.emp_primer_apellido
                                 select new
                                 {
                                     e.cdempleado,
                                     emp_nombre = e.emp_nombre + " " + (e.emp_primer_apellido ?? "") + " " + (e.emp_segundo_apellido ?? "")
                                 }).ToList();
                DataTable dt = new FuncionesGenerales().LINQToDataTable(empleados);
                // If the conversion yields no columns, the two expected columns are added, so
                // callers get the same schema even when no employee teaches a class.
                if (dt.Columns.Count == 0)
                {
                    dt.Columns.Add("cdempleado", typeof(int));
                    dt.Columns.Add("emp_nombre", typeof(string));
                }
                dt.TableName = "Empleados";
                return dt;
            }
        }

        /// <summary>
        /// Same as GetListadoEmpleados, for the employees' master page.
        /// </summary>
        public DataTable GetListadoEmpleadosMaestros(int cdgimnasio)
        {
            // Delegates with no change, so it has the same columns, includes inactive employees
            // and has no ordering.
            return GetListadoEmpleados(cdgimnasio);
        }

        /// <summary>
        /// The gym's employees for the administration page: IDENTIFICADION, NOMBRES, TELEFONO,
        /// CELULAR, EMAIL, DIRECCION, FECHA (admission date), GIMNASIO, IDGIMNASIO and SUCURSAL.
        /// </summary>
        public DataTable TablaAdminEmpleadosGym(int cdgimnasio)
        {
            // Every column is a string, and the names must be used exactly as written, including
            // IDENTIFICADION. Rows come from getListEmployee, so they keep its name ordering and
            // include inactive employees.
            DataTable dt = new DataTable("Empleados");
            foreach (string columna in new[] { "IDENTIFICADION", "NOMBRES", "TELEFONO", "CELULAR", "EMAIL", "DIRECCION", "FECHA", "GIMNASIO", "IDGIMNASIO", "SUCURSAL" })
                dt.Columns.Add(columna, typeof(string));
            foreach (eEmployee e in getListEmployee(cdgimnasio))
            {
                // Null or blank name parts are skipped before joining, so "X", "" and "Z" give "X
                // Z" with no double space. A missing admission date is written as "1900-01-01",
                // and the gym code as text.
                dt.Rows.Add(e.employeeID,
                            string.Join(" ", new[] { e.name, e.firstLastName, e.secondLastName }.Where(p => !string.IsNullOrWhiteSpace(p))),
                            e.telephone, e.cellPhone, e.mail, e.address, e.admissionDate == "" ? "1900-01-01" : e.admissionDate, e.gym, e.cdgimnasio.ToString(), e.branch);
            }
            return dt;
        }

        /// <summary>
        /// All employees of the gym, with no emp_estado filter and no ordering. The columns come
        /// from the anonymous properties identifica through codigotarjeta.
        /// </summary>
        public DataTable GetListadoEmpleados(int cdgimnasio)
        {
            try
            {
             using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                // tipoempleado is the text "USUARIO" when emp_tipoEmpleado is 1, and empty for any
                // other value. Dates and phones keep their raw types for the conversion.
                var empleados = (from EM in db.gim_empleados
                                 where EM.cdgimnasio == cdgimnasio
                                 select new
                                 {
                                     identifica = EM.emp_identifi,
                                     nombres = EM.emp_nombre + " " + EM.emp_primer_apellido
                                     + " " + EM.emp_segundo_apellido,
                                     telefono = EM.emp_telefono,
                                     celular = EM.emp_celular,
                                     fechaNaci = EM.emp_fecha_nacimien,
                                     direccion = EM.emp_direccio,
                                     fechaIngre = EM.emp_fecha_ingreso,
                                     tipoempleado = EM.emp_tipoEmpleado == 1 ? "USUARIO" : "",
                                     codigotarjeta = EM.emp_strcodtarjeta
                                 }
                                 ).ToList();

                DataTable dt = new DataTable();
                FuncionesGenerales conversor = new FuncionesGenerales();
                dt = conversor.LINQToDataTable(empleados);
                dt.TableName = "Empleados";
                return dt;
                }
            }
            catch (Exception ex)
            {
                // Logs through Errores.dLogs and rethrows, like GetListadoEmpleadosActivos.
                Errores.dLogs dLogs = new Errores.dLogs();
                dLogs.EscribirError(ex);
                throw ex;
            }

        }

        /// <summary>
        /// Returns every row with this identification in the gym, active or not. The list is empty
        /// when there is none, and a failure is logged and rethrown.
        /// </summary>
        public List<gim_empleados> GetEmpleadoPorCedulaGimnasioTodo(int cdgimnasio, string Identificacion)
        {
            try
            {
                using (AbstractEntityDataContext cn = instanciaOBJCn())
                {
                    return cn.gim_empleados.Where(p => p.cdgimnasio == cdgimnasio && p.emp_identifi == Identificacion).ToList();
                }
            }
            catch (Exception ex)
            {

                Errores.dLogs logs = new Errores.dLogs();
                logs.EscribirError(ex);
                throw ex;
            }


        }


        /// <summary>
        /// Same query as GetEmpleadoPorCedulaGimnasioTodo, but failures are neither caught nor
        /// logged here.
        /// </summary>
        public List<NorriVo.Core.DAL.gim_empleados> GetAllEmpleadoPorCedulaGimnasio(int cdgimnasio, string Identificacion)
        {
            using (AbstractEntityDataContext cn = instanciaOBJCn())
            {
                return cn.gim_empleados.Where(p => p.cdgimnasio == cdgimnasio && p.emp_identifi == Identificacion).ToList();
            }

        }
        /// <summary>
        /// Calls the spEmpleados stored procedure with only the action string and every other
        /// parameter null. ToList materializes the result inside the using, before the context is
        /// disposed.
        /// </summary>
        public List<spEmpleadosResult> ConsultarEmpleados(string strTipoAccion)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                return db.spEmpleados(strTipoAccion, null, null, null, null, null, null,
                 null, null, null, null, null, null, null, null, null, null,
                 null, null, null, null, null,
                 null, null, null, null, null, null).ToList();

            }
        }
        /// <summary>
        /// Like GetEmpleadoPorCedulaGimnasioTodo, limited to active rows. Failures are logged and
        /// rethrown.
        /// </summary>
        public List<gim_empleados> GetEmpleadoPorCedulaGimnasio(int cdgimnasio, string Identificacion)
        {
            try
            {
                using (AbstractEntityDataContext cn = instanciaOBJCn())
                {
                    return cn.gim_empleados.Where(p => p.cdgimnasio == cdgimnasio && p.emp_estado == true && p.emp_identifi == Identificacion).ToList();
                }
            }
            catch (Exception ex)
            {

                Errores.dLogs logs = new Errores.dLogs();
                logs.EscribirError(ex);
                throw ex;
            }


        }


        /// <summary>
        /// Returns the first active row for the identification and gym, or null. Failures are
        /// logged and rethrown.
        /// </summary>
        public gim_empleados GetEmpleadoPorCedulaYGimnasio(int cdgimnasio, string Identificacion)
        {
            try
            {
                using (AbstractEntityDataContext cn = instanciaOBJCn())
                {
                    return cn.gim_empleados.FirstOrDefault(p => p.cdgimnasio == cdgimnasio && p.emp_estado == true && p.emp_identifi == Identificacion);
                }
            }
            catch (Exception ex)
            {

                Errores.dLogs logs = new Errores.dLogs();
                logs.EscribirError(ex);
                throw ex;
            }


        }
        /// <summary>
        /// Reads the vw_ListaProfesores view for the gym, ordered by nombre.
        /// </summary>
        public List<vw_ListaProfesores> GetProfesores(int cdgimnasio)
        {
            using (AbstractEntityDataContext cn = instanciaOBJCn())
            {
                return cn.vw_ListaProfesores.Where(empleados => empleados.cdgimnasio == cdgimnasio).OrderBy(empleados => empleados.nombre).ToList();
            }
        }

        /// <summary>
        /// Same query and ordering as GetProfesores.
        /// </summary>
        public List<NorriVo.Core.DAL.vw_ListaProfesores> GetProfesoresOrdenNombre(int cdgimnasio)
        {
            using (AbstractEntityDataContext cn = instanciaOBJCn())
            {
                return cn.vw_ListaProfesores.Where(empleados => empleados.cdgimnasio == cdgimnasio).OrderBy(empleados => empleados.nombre).ToList();
            }
        }


        /// <summary>
        /// Active employees of the gym as full entities, in no defined order.
        /// </summary>
        public List<gim_empleados> CargarEmpActivosTodos(int gimid)
        {
            using (AbstractEntityDataContext cn = instanciaOBJCn())
            {
                return cn.gim_empleados.Where(p => p.cdgimnasio == gimid && p.emp_estado == true).ToList();
            }
        }

        /// <summary>
        /// Active employees of the gym whose emp_codigo_cargo equals 3.
        /// </summary>
        public List<gim_empleados> CargarInstructores(int cdgimnasio)
        {
            using (AbstractEntityDataContext cn = instanciaOBJCn())
            {
                return cn.gim_empleados.Where(p => p.cdgimnasio == cdgimnasio && p.emp_estado == true && p.emp_codigo_cargo == 3).ToList();
            }
        }

        #region metodos modificados por validacion de identificacion del empleado

        /// <summary>
        /// Only the argument is trimmed, and the stored emp_identifi is compared as it is. The row
        /// may be inactive. Returns null when nothing matches.
        /// </summary>
        public gim_empleados GetEmpleadoByIdentificacion(string Identificacion, int cdgimnasio)
        {
            using (AbstractEntityDataContext cn = instanciaOBJCn())
            {
                return cn.gim_empleados.FirstOrDefault(p => p.emp_identifi == Identificacion.Trim() && p.cdgimnasio == cdgimnasio);
            }
        }

        /// <summary>
        /// Same lookup as above, against emp_identificacionString instead of emp_identifi.
        /// </summary>
        public gim_empleados GetEmpleadoByIdentificacionString(string Identificacion, int cdgimnasio)
        {
            using (AbstractEntityDataContext cn = instanciaOBJCn())
            {
                return cn.gim_empleados.FirstOrDefault(p => p.emp_identificacionString == Identificacion.Trim() && p.cdgimnasio == cdgimnasio);
            }
        }

        /// <summary>
        /// Looks up by the numeric key cdempleado, scoped to the gym, with no emp_estado filter.
        /// </summary>
        public gim_empleados GetEmpleadoById(int cdempleado, int cdgimnasio)
        {
            using (AbstractEntityDataContext cn = instanciaOBJCn())
            {
                return cn.gim_empleados.FirstOrDefault(p => p.cdempleado == cdempleado && p.cdgimnasio == cdgimnasio);
            }
        }
        #endregion

        /// <summary>
        /// The join key is the gym only, not the employee's branch. The result is every active
        /// branch of the gym, repeated once per matching employee row, or an empty table when the
        /// identification is not in that gym.
        /// </summary>
        public DataTable consultarSucursales(int cdgimnasio, string Identificacion)
        {
            using (AbstractEntityDataContext cn = instanciaOBJCn())
            {
                // Whole branch entities are selected, so the DataTable "Sucursales" has whatever
                // columns LINQToDataTable derives from gim_sucursales.
                var datos = (from EMP in cn.gim_empleados
                             join SUC in cn.gim_sucursales on EMP.cdgimnasio equals SUC.cdgimnasio
                             where EMP.cdgimnasio == cdgimnasio
                             && EMP.emp_identifi == Identificacion
                             && SUC.suc_bitActiva == true
                             select SUC).ToList();


                DataTable dt = new DataTable();
                FuncionesGenerales conversor = new FuncionesGenerales();
                dt = conversor.LINQToDataTable(datos);
                dt.TableName = "Sucursales";
                return dt;
            }
        }


        /// <summary>
        /// bitEsGerente is nullable, and FirstOrDefault also yields null when no employee matches.
        /// </summary>
        public bool EsGerente(string identificacion, int cdgimnasio)
        {
            using (AbstractEntityDataContext cn = instanciaOBJCn())
            {
                var esgerente = cn.gim_empleados.Where(e => e.emp_identifi == identificacion && e.cdgimnasio == cdgimnasio).Select(e => e.bitEsGerente).FirstOrDefault();

                // A missing employee, a null flag and false all give false. Only a stored true
                // gives true.
                return esgerente.HasValue && esgerente.Value;
            }
        }



        /// <summary>
        /// Static filter used by most slot methods in this class. It returns null for an empty
        /// agenda, which is why callers test for null before counting rows.
        /// </summary>
        public static DataTable filtrarAgenda(DataTable dtAgenda, int idSucursal, string idProfesional)
        {
            if (dtAgenda.Rows.Count == 0)
                return null;

            DataTable dtTemp = new DataTable();
            // Clone copies the schema without rows, so imported rows keep their columns for
            // crearEvents.
            dtTemp = dtAgenda.Clone();

            foreach (DataRow item in dtAgenda.Rows)
            {
                // A row is kept when its branch equals idSucursal, its intFkEspecialidad text
                // equals idProfesional exactly, and its validity ends today or later. For example,
                // a row for branch 2 whose validity ended yesterday is dropped. Values are read as
                // text and converted, so a null cell fails the conversion.
                if (Convert.ToInt32(item["intIdSucursal"].ToString()) == idSucursal
                   && item["intFkEspecialidad"].ToString() == idProfesional
                   && Convert.ToDateTime(item["datFechaFinalVigencia"].ToString()).Date >= DateTime.Now.Date)
                {
                    dtTemp.ImportRow(item);
                }
            }
            return dtTemp;
        }

        /// <summary>
        /// Returns slots that carry only start and end, with no professional or title. An empty or
        /// fully filtered agenda gives an empty list, not null.
        /// </summary>
        public List<CalendarEvents> consultarHorariosProfesionalAR(int cdgimnasio, int sucursal, string profesional)
        {
            DataTable dtAgenda = new DataTable();
            AgendaBll controller = new AgendaBll(cdgimnasio);
            DataTable dtTemp = new DataTable();

            List<CalendarEvents> eventos = new List<CalendarEvents>();
            // The agenda comes from consultarAgendaProfesional and is filtered with
            // AgendaBll.filtrarAgenda, not with filtrarAgenda in this class.
            dtAgenda = controller.consultarAgendaProfesional(Convert.ToInt32(cdgimnasio)); //Selecciona la agenda de profesional
            dtTemp = AgendaBll.filtrarAgenda(dtAgenda, Convert.ToInt32(sucursal), profesional); //Este metodo filtra la agenda (por el profesional)

           

            // crearEvents treats any appointment at a slot's exact start as occupying it, so
            // booked slots are already missing from eventos.
            if (dtTemp != null && dtTemp.Rows.Count > 0)
            {
                DataTable dtAgendAux = new DataTable();
                dtAgendAux = dtTemp;
                if (dtAgendAux.Rows.Count == 0)
                    return null;
                eventos = crearEvents(dtAgendAux, Convert.ToInt32(cdgimnasio));


                List<CalendarEvents> events2 = new List<CalendarEvents>();

                // Each event is copied into a new object with only start and end set. Every other
                // property of the copy keeps its default.
                foreach (var item in eventos)
                {
                    CalendarEvents event1 = new CalendarEvents();
                    event1.start = item.start.ToString();
                    event1.end = item.end.ToString();
                    events2.Add(event1);
                }
                return events2;
            }

            return eventos;
        }

        /// <summary>
        /// AgendaBll.getAgendByProfessional does the filtering by professional and branch, so the
        /// local filtrarAgenda is not used. The result has the same start-and-end shape as
        /// consultarHorariosProfesionalAR.
        /// </summary>
        public List<NorriVo.Core.Helpers.CalendarEvents> getCalendarByProfessional(int cdgimnasio, int sucursal, string profesional)
        {
            DataTable dtAgenda = new DataTable();
            AgendaBll controller = new AgendaBll(cdgimnasio);
            DataTable dtTemp = new DataTable();

            List<CalendarEvents> eventos = new List<CalendarEvents>();
            dtTemp = controller.getAgendByProfessional(Convert.ToInt32(cdgimnasio), profesional, sucursal); //Este metodo filtra la agenda
            if (dtTemp.Rows.Count > 0)
            {
                DataTable dtAgendAux = new DataTable();
                dtAgendAux = dtTemp;
                if (dtAgendAux.Rows.Count == 0)
                    return null;
                eventos = crearEvents(dtAgendAux, Convert.ToInt32(cdgimnasio));

                List<CalendarEvents> events2 = new List<CalendarEvents>();
                foreach (var item in eventos)
                {
                    CalendarEvents event1 = new CalendarEvents();
                    event1.start = item.start.ToString();
                    event1.end = item.end.ToString();
                    events2.Add(event1);
                }
                return events2;
            }
            return eventos;
        }

        /// <summary>
        /// Builds slots with crearEventsAgen, which does not count appointments in state
        /// "Bloqueado" as occupying. It then marks the slots that match a blocked appointment
        /// instead of dropping them.
        /// </summary>
        public List<CalendarEvents> consultarHorariosProfesionAR(int cdgimnasio, int sucursal, string profesional)
        {
            DataTable dtAgenda = new DataTable();
            AgendaBll controller = new AgendaBll(cdgimnasio);
            DataTable dtTemp = new DataTable();

            List<CalendarEvents> eventos = new List<CalendarEvents>();
            // This agenda source covers both professionals and employees, and it is narrowed with
            // the local filtrarAgenda.
            dtAgenda = controller.consultarAgendaProfesiones(Convert.ToInt32(cdgimnasio)); //Selecciona la agenda tanto del profesional como del empleado
            dtTemp = filtrarAgenda(dtAgenda, Convert.ToInt32(sucursal), profesional); //Este metodo filtra la agenda

            if (dtTemp != null && dtTemp.Rows.Count > 0) 
            {
                DataTable dtAgendAux = new DataTable();
                dtAgendAux = dtTemp;
                if (dtAgendAux.Rows.Count == 0)
                    return null;
                // Slot starts have the form date, "T", then the TimeSpan text, for example
                // "yyyy-MM-ddT09:30:00". The comparison below rebuilds that format.
                eventos = crearEventsAgen(dtAgendAux, Convert.ToInt32(cdgimnasio));
                List<CalendarEvents> events2 = new List<CalendarEvents>();
                CitasBll cBll = new CitasBll(cdgimnasio);
                DataTable dtcitasbloqueadas = new DataTable();
                // Blocked appointments for the gym and branch are loaded once and scanned for
                // every slot, so the cost grows with slots times blocked appointments.
                dtcitasbloqueadas = cBll.consultarCitasBloqueadas(cdgimnasio, Convert.ToInt32(sucursal));
                foreach (var item in eventos)
                {
                    CalendarEvents event1 = new CalendarEvents();
                    string title = item.title;
                    string estado = "Activo";
                    string backgroundColor = "";
                    int pkcita = 0;
                    // Defaults for an unblocked slot are estado "Activo", the professional's name
                    // as title, an empty colour and id 0.
                    if (dtcitasbloqueadas.Rows.Count > 0)
                    {
                        for (int i = 0; i < dtcitasbloqueadas.Rows.Count; i++)
                        {
                            // The appointment date is formatted "yyyy-MM-dd", and its start time
                            // is added through TimeSpan.Parse, which gives the same "hh:mm:ss"
                            // text as the slot.
                            string fecHoraBD = Convert.ToDateTime(dtcitasbloqueadas.Rows[i]["datFechaCita"].ToString()).ToString("yyyy-MM-dd") + "T" + TimeSpan.Parse(dtcitasbloqueadas.Rows[i]["timHoraInicialCita"].ToString());
                            // A match needs both the same start text and the same professional
                            // identification. The loop does not break, so if several blocked rows
                            // match, the last one supplies intPkCita.
                            if (fecHoraBD == item.start.ToString() && item.profesorP == dtcitasbloqueadas.Rows[i]["strIdentificacionEmpleado"].ToString())
                            {
                                estado = "Bloqueado";
                                title = "Cita Bloqueada";
                                backgroundColor = "#d6610e";
                                pkcita = Convert.ToInt32(dtcitasbloqueadas.Rows[i]["intPkCita"].ToString());
                            }
                        }


                    }
                    event1.start = item.start.ToString();
                    event1.end = item.end.ToString();
                    event1.profesorP = item.profesorP;
                    event1.title = title;
                    event1.strEstado = estado;
                    event1.backgroundColor = backgroundColor;
                    event1.id = pkcita;
                    events2.Add(event1);
                }
                return events2;
            }
            return eventos;
        }

        /// <summary>
        /// Uses crearEvents, which drops every slot that has an appointment at its start, whatever
        /// the appointment's state. The copies keep start, end, professional and title.
        /// </summary>
        public List<CalendarEvents> consultarHorariosProfesionReserva(int cdgimnasio, int sucursal, string profesional)
        {
            DataTable dtAgenda = new DataTable();
            AgendaBll controller = new AgendaBll(cdgimnasio);
            DataTable dtTemp = new DataTable();

            List<CalendarEvents> eventos = new List<CalendarEvents>();
            dtAgenda = controller.consultarAgendaProfesiones(Convert.ToInt32(cdgimnasio)); //Selecciona la agenda tanto del profesional como del empleado
            dtTemp = filtrarAgenda(dtAgenda, Convert.ToInt32(sucursal), profesional); //Este metodo filtra la agenda

            if (dtTemp != null && dtTemp.Rows.Count > 0) 
            {
                DataTable dtAgendAux = new DataTable();
                dtAgendAux = dtTemp;
                if (dtAgendAux.Rows.Count == 0)
                    return null;
                // This is the only transformation. Unlike
                // consultarHorariosProfesionReservaSinAltoRiesgo, no advance limit is applied
                // beyond the one inside crearEvents.
                eventos = crearEvents(dtAgendAux, Convert.ToInt32(cdgimnasio));
                List<CalendarEvents> events2 = new List<CalendarEvents>();
                foreach (var item in eventos)
                {
                    CalendarEvents event1 = new CalendarEvents();
                    event1.start = item.start.ToString();
                    event1.end = item.end.ToString();
                    event1.profesorP = item.profesorP;
                    event1.title = item.title;
                    events2.Add(event1);
                }
                return events2;
            }
      
            return eventos;
        }

        /// <summary>
        /// Returns only whether the filtered agenda has any row. No slots are built, so a row with
        /// no remaining future slot still gives true.
        /// </summary>
        public bool consultarHorariosProfesionReservaSinConfiguracionAltoRiesgo(int cdgimnasio, int sucursal, string profesional)
        {
            DataTable dtAgenda = new DataTable();
            AgendaBll controller = new AgendaBll(cdgimnasio);
            DataTable dtTemp = new DataTable();

            List<CalendarEvents> eventos = new List<CalendarEvents>();
            dtAgenda = controller.consultarAgendaProfesionesSinConfiguraciondeAltoRiesgo(Convert.ToInt32(cdgimnasio)); //Selecciona la agenda tanto del profesional como del empleado
            dtTemp = filtrarAgenda(dtAgenda, Convert.ToInt32(sucursal), profesional); //Este metodo filtra la agenda
            if (dtTemp != null && dtTemp.Rows.Count > 0)
                return true;
            return false;
        }

        /// <summary>
        /// Like consultarHorariosProfesionReserva, but the agenda comes from a source without
        /// high-risk rows, and slots inside the gym's advance limit are also dropped.
        /// </summary>
        public List<CalendarEvents> consultarHorariosProfesionReservaSinAltoRiesgo(int cdgimnasio, int sucursal, string profesional)
        {
            DataTable dtAgenda = new DataTable();
            AgendaBll controller = new AgendaBll(cdgimnasio);
            DataTable dtTemp = new DataTable();

            List<CalendarEvents> eventos = new List<CalendarEvents>();
            dtAgenda = controller.consultarAgendaProfesionesSinAltoRiesgo(Convert.ToInt32(cdgimnasio)); //Selecciona la agenda tanto del profesional como del empleado
            dtTemp = filtrarAgenda(dtAgenda, Convert.ToInt32(sucursal), profesional); //Este metodo filtra la agenda

            if (dtTemp != null && dtTemp.Rows.Count > 0)
            {
                DataTable dtAgendAux = new DataTable();
                dtAgendAux = dtTemp;
                if (dtAgendAux.Rows.Count == 0)
                    return null;
                eventos = crearEvents(dtAgendAux, Convert.ToInt32(cdgimnasio));
                List<CalendarEvents> events2 = new List<CalendarEvents>();
                // The configuration is read through the parameterless ConfiguracionBll. A missing
                // row or a null LimitAssingTime leaves the limit at 0, which disables this extra
                // check.
                ConfiguracionBll confiBll = new ConfiguracionBll();
                tblConfiguracion confi = confiBll.GetConfiguration(cdgimnasio);
                int ltimeAssign = 0;
                if (confi != null)
                {
                    ltimeAssign = Convert.ToInt32(confi.LimitAssingTime == null ? 0 : confi.LimitAssingTime);
                }
                foreach (var item in eventos)
                {
                    CalendarEvents event1 = new CalendarEvents();
                    DateTime horarioEvento = Convert.ToDateTime(item.start.ToString());
                    DateTime horarioEventoFinal = Convert.ToDateTime(item.end.ToString());
                    DateTime fechaHoraStart = Convert.ToDateTime(item.start.ToString());
                    // The cutoff is the slot start minus the limit in minutes. Trace with limit 60
                    // and a slot starting at 15:00: the cutoff is 14:00. At 14:10 the slot is
                    // dropped, and at 13:50 it is kept. This applies to any day, not only today.
                    DateTime fechaHoraEvento = Convert.ToDateTime(fechaHoraStart.AddMinutes(ltimeAssign * -1));
                    DateTime fechaHoraActual = DateTime.Now;
                    bool cita = true;
                    // Slots that pass are copied with start, end, professional and title. Dropped
                    // slots leave no placeholder.
                    if (ltimeAssign > 0 && fechaHoraActual > fechaHoraEvento)
                    {
                        cita = false; //se deshabilita la seleccion de la hora
                    }
                    else
                    { 
                    event1.start = item.start.ToString();
                    event1.end = item.end.ToString();
                    event1.profesorP = item.profesorP;
                    event1.title = item.title;
                    events2.Add(event1);
                    }
                }
                return events2;
            }

            return eventos;
        }
        /// <summary>
        /// Expands each agenda row into one event per free slot, from today or the start of
        /// validity through its end. It returns null for an empty agenda and an empty list when no
        /// slot survives.
        /// </summary>
        public static List<CalendarEvents> crearEvents(DataTable dtAgenda, int cdgimnasio)
        {
            // An empty agenda returns null before any configuration or appointment query runs.
            if (dtAgenda.Rows.Count == 0)
                return null;

            ConfiguracionBll config = new ConfiguracionBll(cdgimnasio);
            tblConfiguracion datoslimitrtime = config.GetConfiguration(cdgimnasio);
            // All appointments of the gym are loaded once and reused for every row and slot. Only
            // rows for the same employee are compared below.
            CitasBll controller = new CitasBll(cdgimnasio);
            DataTable dtConsultaCitas = new DataTable();
            dtConsultaCitas = controller.consultarCitas(cdgimnasio);
            List<CalendarEvents> eventos = new List<CalendarEvents>();
            // The es-ES culture gives lower-case Spanish day names with accents. The switch cases
            // must keep those exact spellings, or the matching day would never be enabled.
            CultureInfo ci = new CultureInfo("es-ES");
            TimeSpan horaInicial, horaFinal, auxHoraInicio, auxHoraFin;
            DateTime fechaInicioVigencia, fechaFinVigencia;
            DateTime fechaActual = DateTime.Now;
            int intervalo = 0, diasRotacion = 0, vueltasDia = 0;
            string dia = string.Empty;
            bool fechaValidacion = false, validacionDia = false;
            // A missing configuration row is treated as a limit of 0. A null limit converts to 0,
            // which means no advance limit.
            int ltimeassign = datoslimitrtime == null ? 0 : Convert.ToInt32(datoslimitrtime.LimitAssingTime);
            foreach (DataRow row in dtAgenda.Rows)
            {
                horaInicial = TimeSpan.Parse(row["timHoraInicial"].ToString());
                horaFinal = TimeSpan.Parse(row["timHoraFinal"].ToString());
                fechaInicioVigencia = Convert.ToDateTime(row["datFechaInicialVigencia"].ToString());
                fechaFinVigencia = Convert.ToDateTime(row["datFechaFinalVigencia"].ToString());
                // intIntervalo is the slot length in minutes. A value of 0 makes the division
                // below throw DivideByZeroException.
                intervalo = Convert.ToInt32(row["intIntervalo"].ToString());
                //Estas fechas se sacaron desde la fecha actual de sistema
                DateTime fechaInicial = fechaInicioVigencia.Date <= DateTime.Now.Date ? DateTime.Now.Date : fechaInicioVigencia;
                // The count is inclusive. Validity ending six days after fechaInicial gives 7
                // days. If the validity ends before fechaInicial, the count is zero or negative
                // and the row adds nothing.
                diasRotacion = fechaFinVigencia.Date.Subtract(fechaInicial.Date).Days + 1;
                // Integer division drops any remainder. 08:00 to 12:00 at 30 minutes gives 240/30
                // = 8 slots, and 08:00 to 12:10 gives 250/30 = 8 as well, leaving the last 10
                // minutes unused.
                vueltasDia = Convert.ToInt32((horaFinal - horaInicial).TotalMinutes) / intervalo;
                //for para sacar la iteracion de los dias
                for (int i = 0; i < diasRotacion; i++)
                {
                    validacionDia = false;
                    // The weekday name decides which of the row's bitLunes to bitDomingo flags
                    // enables this date.
                    dia = ci.DateTimeFormat.GetDayName(fechaInicial.AddDays(i).DayOfWeek).ToLower();
                    if (fechaInicial.AddDays(i).Date < fechaActual.Date)
                    {
                        continue; //Suspende la iteracion y continua
                    }
                    // Each case reads one boolean column as text. A day whose flag is false, or a
                    // name not in the cases, leaves validacionDia false and skips the date.
                    switch (dia)
                    {
                        case "lunes":
                            if (Convert.ToBoolean(row["bitLunes"].ToString()))
                                validacionDia = true;
                            break;
                        case "martes":
                            if (Convert.ToBoolean(row["bitMartes"].ToString()))
                                validacionDia = true;
                            break;
                        case "miércoles":
                            if (Convert.ToBoolean(row["bitMiercoles"].ToString()))
                                validacionDia = true;
                            break;
                        case "jueves":
                            if (Convert.ToBoolean(row["bitJueves"].ToString()))
                                validacionDia = true;
                            break;
                        case "viernes":
                            if (Convert.ToBoolean(row["bitViernes"].ToString()))
                                validacionDia = true;
                            break;
                        case "sábado":
                            if (Convert.ToBoolean(row["bitSabado"].ToString()))
                                validacionDia = true;
                            break;
                        case "domingo":
                            if (Convert.ToBoolean(row["bitDomingo"].ToString()))
                                validacionDia = true;
                            break;
                    }

                    if (validacionDia)
                    {
                        #region AquiLogica Semanal

                        //Sacar hora con el intervalo de los minutos que se sacaron de la fecha inicial y la actual
                        auxHoraInicio = horaInicial;
                        auxHoraFin = auxHoraInicio.Add(TimeSpan.FromMinutes(intervalo));
                        #endregion
                        //esto realiza la cantidad de veces por cada dia seleccionado
                        for (int j = 0; j < vueltasDia; j++)
                        {
                            // auxHoraInicio moves forward by one interval on every iteration,
                            // whether the slot is taken or free, so the slots stay on the grid
                            // that starts at horaInicial.
                            fechaValidacion = false;
                            #region ValidacionAgenda
                            //Se realiza la validacion de la cita con la fecha inicial y la hora inicial
                            if (dtConsultaCitas.Rows.Count > 0)
                            {
                                foreach (DataRow rowCitas in dtConsultaCitas.Rows)
                                {
                                    // Appointments of other employees never block this row's
                                    // slots.
                                    if (rowCitas["strIdentificacionEmpleado"].ToString() != row["strIdentificacionEmpleado"].ToString())
                                        continue;

                                    #region Validacion de citas
                                    // A slot is taken only when an appointment has the same date
                                    // and exactly the same start time. An appointment at 09:15
                                    // does not block the 09:00 or 09:30 slot of a 30-minute grid.
                                    if (Convert.ToDateTime(rowCitas["datFechaCita"].ToString()).Date == fechaInicial.AddDays(i).Date
                                          && TimeSpan.Parse(rowCitas["timHoraInicialCita"].ToString()) == auxHoraInicio)
                                    {
                                        fechaValidacion = true;
                                        break;
                                    }
                                    #endregion

                                }
                            }
                            #endregion
                            // A taken slot is skipped after the times move forward, so no event is
                            // produced for it.
                            if (fechaValidacion)
                            {
                                auxHoraInicio = auxHoraInicio.Add(TimeSpan.FromMinutes(intervalo));
                                auxHoraFin = auxHoraInicio.Add(TimeSpan.FromMinutes(intervalo));
                                continue; //Si se encuentra una cita suspende la creacion de la fecha en ese espacio de tiempo
                            }
                            else
                            {
                                CalendarEvents eventoProfesional = new CalendarEvents();

                                #region Crear el evento con la fecha y hora Inicial
                                // The TimeSpan prints as "hh:mm:ss", so start looks like
                                // "yyyy-MM-ddT08:30:00", and end is the same date with the time
                                // one interval later.
                                eventoProfesional.start = fechaInicial.AddDays(i).ToString("yyyy-MM-dd") + "T" + auxHoraInicio;
                                eventoProfesional.end = fechaInicial.AddDays(i).ToString("yyyy-MM-dd") + "T" + auxHoraFin;
                                //aumentar la hora
                                auxHoraInicio = auxHoraInicio.Add(TimeSpan.FromMinutes(intervalo));
                                auxHoraFin = auxHoraInicio.Add(TimeSpan.FromMinutes(intervalo));
                                #endregion

                                eventoProfesional.profesorP = row["strIdentificacionEmpleado"].ToString(); //Agregamos la información del profesional al evento
                                eventoProfesional.title = row["emp_nombre"].ToString() + " " + row["emp_primer_apellido"].ToString() + " " + row["emp_segundo_apellido"].ToString();
                                // This test uses auxHoraInicio after it has moved forward, which
                                // is the end of the current slot. Trace with ltimeassign 60 and a
                                // 09:00–09:30 slot today: limiteCita is 08:30. At 08:45 the slot
                                // is skipped, and at 08:20 it is kept.
                                TimeSpan limiteCita;
                                if (ltimeassign > 0)
                                    limiteCita = auxHoraInicio.Add(TimeSpan.FromMinutes(ltimeassign * -1));
                                else
                                    limiteCita = auxHoraInicio;
                                // Only today's slots are subject to this cut. Slots on later dates
                                // are always added.
                                if (limiteCita <= fechaActual.TimeOfDay && fechaInicial.AddDays(i).Date == fechaActual.Date)
                                    continue; //si es verdadero no se agrega el horario que ya paso en el dia actual
                                #region Agregar el evento a la coleccion
                                eventos.Add(eventoProfesional);
                                #endregion
                            }
                        }
                    }
                }
            }
            return eventos;
        }

        /// <summary>
        /// Same expansion as crearEvents with three differences. No configuration is read,
        /// appointments in state "Bloqueado" do not occupy a slot, and today's cut-off has no
        /// advance limit.
        /// </summary>
        public static List<CalendarEvents> crearEventsAgen(DataTable dtAgenda, int cdgimnasio)
        {
            using (AbstractEntityDataContext db = new AbstractEntityDataContext(cdgimnasio))
            {
                if (dtAgenda.Rows.Count == 0)
                    return null;
                CitasBll controller = new CitasBll(cdgimnasio);
                DataTable dtConsultaCitas = new DataTable();
                // All appointments of the gym are loaded once, as in crearEvents, and compared per
                // employee.
                dtConsultaCitas = controller.consultarCitas(cdgimnasio);
                List<CalendarEvents> eventos = new List<CalendarEvents>();
                CultureInfo ci = new CultureInfo("es-ES");
                TimeSpan horaInicial, horaFinal, auxHoraInicio, auxHoraFin;
                DateTime fechaInicioVigencia, fechaFinVigencia;
                DateTime fechaActual = DateTime.Now;
                int intervalo = 0, diasRotacion = 0, vueltasDia = 0;
                string dia = string.Empty;
                bool fechaValidacion = false, validacionDia = false;
                foreach (DataRow row in dtAgenda.Rows)
                {
                    horaInicial = TimeSpan.Parse(row["timHoraInicial"].ToString());
                    horaFinal = TimeSpan.Parse(row["timHoraFinal"].ToString());
                    fechaInicioVigencia = Convert.ToDateTime(row["datFechaInicialVigencia"].ToString());
                    fechaFinVigencia = Convert.ToDateTime(row["datFechaFinalVigencia"].ToString());
                    intervalo = Convert.ToInt32(row["intIntervalo"].ToString());
                    //Estas fechas se sacaron desde la fecha actual de sistema
                    DateTime fechaInicial = fechaInicioVigencia.Date <= DateTime.Now.Date ? DateTime.Now.Date : fechaInicioVigencia;
                    // Same inclusive day count as crearEvents. An end of validity before
                    // fechaInicial produces no days.
                    diasRotacion = fechaFinVigencia.Date.Subtract(fechaInicial.Date).Days + 1;
                    vueltasDia = Convert.ToInt32((horaFinal - horaInicial).TotalMinutes) / intervalo;
                    //for para sacar la iteracion de los dias
                    for (int i = 0; i < diasRotacion; i++)
                    {
                        validacionDia = false;
                        dia = ci.DateTimeFormat.GetDayName(fechaInicial.AddDays(i).DayOfWeek).ToLower();
                        if (fechaInicial.AddDays(i).Date < fechaActual.Date)
                        {
                            continue; //Suspende la iteracion y continua
                        }
                        switch (dia)
                        {
                            case "lunes":
                                if (Convert.ToBoolean(row["bitLunes"].ToString()))
                                    validacionDia = true;
                                break;
                            case "martes":
                                if (Convert.ToBoolean(row["bitMartes"].ToString()))
                                    validacionDia = true;
                                break;
                            case "miércoles":
                                if (Convert.ToBoolean(row["bitMiercoles"].ToString()))
                                    validacionDia = true;
                                break;
                            case "jueves":
                                if (Convert.ToBoolean(row["bitJueves"].ToString()))
                                    validacionDia = true;
                                break;
                            case "viernes":
                                if (Convert.ToBoolean(row["bitViernes"].ToString()))
                                    validacionDia = true;
                                break;
                            case "sábado":
                                if (Convert.ToBoolean(row["bitSabado"].ToString()))
                                    validacionDia = true;
                                break;
                            case "domingo":
                                if (Convert.ToBoolean(row["bitDomingo"].ToString()))
                                    validacionDia = true;
                                break;
                        }

                        if (validacionDia)
                        {
                            #region AquiLogica Semanal

                            //Sacar hora con el intervalo de los minutos que se sacaron de la fecha inicial y la actual
                            auxHoraInicio = horaInicial;
                            auxHoraFin = auxHoraInicio.Add(TimeSpan.FromMinutes(intervalo));
                            #endregion
                            //esto realiza la cantidad de veces por cada dia seleccionado
                            for (int j = 0; j < vueltasDia; j++)
                            {
                                fechaValidacion = false;
                                #region ValidacionAgenda
                                //Se realiza la validacion de la cita con la fecha inicial y la hora inicial
                                if (dtConsultaCitas.Rows.Count > 0)
                                {
                                    foreach (DataRow rowCitas in dtConsultaCitas.Rows)
                                    {
                                        if (rowCitas["strIdentificacionEmpleado"].ToString() != row["strIdentificacionEmpleado"].ToString())
                                            continue;

                                        #region Validacion de citas
                                        // A blocked appointment leaves its slot free here.
                                        // consultarHorariosProfesionAR then marks that slot as
                                        // blocked instead of losing it.
                                        if (rowCitas["strEstado"].ToString() != "Bloqueado" &&
                                            Convert.ToDateTime(rowCitas["datFechaCita"].ToString()).Date == fechaInicial.AddDays(i).Date
                                              && TimeSpan.Parse(rowCitas["timHoraInicialCita"].ToString()) == auxHoraInicio)
                                        {
                                            fechaValidacion = true;
                                            break;
                                        }
                                        #endregion

                                    }
                                }
                                #endregion
                                if (fechaValidacion)
                                {
                                    auxHoraInicio = auxHoraInicio.Add(TimeSpan.FromMinutes(intervalo));
                                    auxHoraFin = auxHoraInicio.Add(TimeSpan.FromMinutes(intervalo));
                                    continue; //Si se encuentra una cita suspende la creacion de la fecha en ese espacio de tiempo
                                }
                                else
                                {
                                    CalendarEvents eventoProfesional = new CalendarEvents();

                                    #region Crear el evento con la fecha y hora Inicial
                                    eventoProfesional.start = fechaInicial.AddDays(i).ToString("yyyy-MM-dd") + "T" + auxHoraInicio;
                                    eventoProfesional.end = fechaInicial.AddDays(i).ToString("yyyy-MM-dd") + "T" + auxHoraFin;
                                    //aumentar la hora
                                    auxHoraInicio = auxHoraInicio.Add(TimeSpan.FromMinutes(intervalo));
                                    auxHoraFin = auxHoraInicio.Add(TimeSpan.FromMinutes(intervalo));
                                    #endregion

                                    eventoProfesional.profesorP = row["strIdentificacionEmpleado"].ToString(); //Agregamos la información del profesional al evento
                                    eventoProfesional.title = row["emp_nombre"].ToString() + " " + row["emp_primer_apellido"].ToString() + " " + row["emp_segundo_apellido"].ToString();

                                    // As in crearEvents, the moved-forward time, which is the
                                    // slot's end, is compared with the current time. A slot today
                                    // ending at or before now is skipped.
                                    if (auxHoraInicio <= fechaActual.TimeOfDay && fechaInicial.AddDays(i).Date == fechaActual.Date)
                                        continue; //si es verdadero no se agrega el horario que ya paso en el dia actual

                                    #region Agregar el evento a la coleccion

                                    eventos.Add(eventoProfesional);
                                    #endregion
                                }
                            }
                        }
                    }
                }
                return eventos;
            }
        }


        /// <summary>
        /// Any row for the identification in the gym gives true, active or not.
        /// </summary>
        public bool ValidateEmployeeGym(string employeeId, int gymId)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                var employee = new gim_empleados();

                employee = db.gim_empleados
                        .FirstOrDefault(e => e.cdgimnasio == gymId && e.emp_identifi == employeeId);

                if (employee == null) return false;
                return true;
            }

        }

        /// <summary>
        /// Obtiene un profesional por su id de identificacion
        /// </summary>
        /// <param name="professionalId"></param>
        /// <param name="idGym"></param>
        /// <returns></returns>
        private gim_empleados GetEspecialistEmployee(string professionalId, int idGym)
        {
            // Requires an active employee of the gym with at least one specialty row whose
            // intEmpresa is the same gym. FirstOrDefault hides duplicates from the join.
            using ( AbstractEntityDataContext cn = instanciaOBJCn())
            {
                return (from EM in cn.gim_empleados
                            join EE in cn.tblEspecialidadEmpleado
                                on EM.emp_identifi equals EE.strIdentificacionEmpleado
                            where EM.cdgimnasio == idGym && EE.intEmpresa == idGym && EM.emp_identifi == professionalId
                             && EM.emp_estado == true                                //estado  activo
                            select EM).FirstOrDefault();
            }
        }

        /// <summary>
        /// Substring search, with no emp_estado filter, ordered by first name.
        /// </summary>
        public List<NorriVo.Core.DAL.gim_empleados> GetEmployeesListLike(int cdgimnasio, String busqueda)
        {
            using (AbstractEntityDataContext cn = instanciaOBJCn())
            {
                List<gim_empleados> lempleados = new List<gim_empleados>();
                // Contains becomes a SQL LIKE over the identification or over the name and both
                // surnames joined by spaces. A search for "X Y" can therefore match across the
                // first name and the first surname.
                lempleados = cn.gim_empleados.Where(EM => EM.cdgimnasio == cdgimnasio && (EM.emp_identifi.Contains(busqueda) || (EM.emp_nombre + " " + EM.emp_primer_apellido + " " + EM.emp_segundo_apellido).Contains(busqueda))).OrderBy(EM => EM.emp_nombre).ToList();
                return lempleados;
            }
        }

        /// <summary>
        /// Obtiene el nombre de un empleado por su id
        /// </summary>
        /// <param name="Id"></param>
        /// <returns></returns>
        public string GetEmployeeNameById(string Id, int cdgimnasio)
        {
            // Returns an empty string, not null, when no employee matches.
            using (AbstractEntityDataContext cn = instanciaOBJCn())
            {
                return (from e in cn.gim_empleados
                        where e.emp_identifi == Id && e.cdgimnasio == cdgimnasio
                        select new
                        {
                            Name = e.emp_nombre + " " + e.emp_primer_apellido + " " + e.emp_segundo_apellido
                        }).Select(x => x.Name).FirstOrDefault() ?? "";
            }
        }

        /// <summary>
        /// transforma el dato double? en una cadena
        /// </summary>
        /// <param name="telefono"></param>
        /// <returns></returns>
        private string getStringDouble(double? telefono)
        {
            // A null phone becomes an empty string, which is what the edit forms receive.
            if (!telefono.HasValue) return "";

            double dTelefono = Convert.ToDouble(telefono);
            string telefono2 = "";
            // The custom format prints the number without decimals, grouping or exponent when it
            // is whole. For example, 5551234.0 gives "5551234". Up to 18 decimal places are kept,
            // using the current culture's separator.
            telefono2 = dTelefono.ToString("0.##################");

            return telefono2;
        }

        /// <summary>
        /// Like consultarHorariosProfesionReservaSinConfiguracionAltoRiesgo, returning whether the
        /// high-risk agenda source has any row left for this branch and professional.
        /// </summary>
        public bool consultarHorariosProfesionReserva2(int cdgimnasio, int sucursal, string profesional)
        {
            DataTable dtAgenda = new DataTable();
            AgendaBll controller = new AgendaBll(cdgimnasio);
            DataTable dtTemp = new DataTable();

            List<CalendarEvents> eventos = new List<CalendarEvents>();
            dtAgenda = controller.consultarAgendaProfesionesAltoRiesgoAPI(Convert.ToInt32(cdgimnasio)); //Selecciona la agenda tanto del profesional como del empleado
            dtTemp = filtrarAgenda(dtAgenda, Convert.ToInt32(sucursal), profesional); //Este metodo filtra la agenda

            if (dtTemp != null && dtTemp.Rows.Count > 0)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns whether the agenda without high-risk rows has any row for this branch and
        /// professional after filtering. No slots are built.
        /// </summary>
        public bool hayHorariosProfesionReservaSinAltoRiesgo(int cdgimnasio, int sucursal, string profesional)
        {
            DataTable dtAgenda = new DataTable();
            AgendaBll controller = new AgendaBll(cdgimnasio);
            DataTable dtTemp = new DataTable();

            List<CalendarEvents> eventos = new List<CalendarEvents>();
            dtAgenda = controller.consultarAgendaProfesionesSinAltoRiesgo(Convert.ToInt32(cdgimnasio)); //Selecciona la agenda tanto del profesional como del empleado
            dtTemp = filtrarAgenda(dtAgenda, Convert.ToInt32(sucursal), profesional); //Este metodo filtra la agenda
            if (dtTemp != null && dtTemp.Rows.Count > 0)
                return true;
            return false;
        }

        /// <summary>
        /// Obtiene datos basicos de un empleado por su id verificando su existencia en un gimnasio valido
        /// </summary>
        /// <param name="id"></param>
        /// <param name="gymid"></param>
        /// <returns></returns>
        public eGimnasio getEmployeeByidByGym(string id, int gymid)
        {
            // AppSettings returns null for a missing "path" key, so ToString throws
            // NullReferenceException. The first value adds the gym image folder, and the second is
            // passed on for the default employee photo.
            string pathBase = ConfigurationManager
                .AppSettings["path"]
                .ToString()
                + "images/Gimnasios/";

            string path = ConfigurationManager
                .AppSettings["path"]
                .ToString();


            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                // Joins the gym to its employees and trims both identifications before comparing.
                // There is no emp_estado filter. The result is null when the employee is not in
                // that gym.
                eGimnasio result = (from gimnasio in db.gim_gimnasio
                                      join employee in db.gim_empleados
                                        on gimnasio.cdgimnasio equals employee.cdgimnasio
                                      where employee.emp_identifi.Trim() == id.Trim()
                                        && gimnasio.cdgimnasio == gymid
                                      select new eGimnasio
                                      {
                                          // The photo conversion is a local method in the final
                                          // projection, so LINQ to SQL runs it on the client after
                                          // fetching the row.
                                          nombre = gimnasio.gim_nombre_gimnasio,
                                          codigo = gimnasio.cdgimnasio,
                                          codigoSbpw = int.Parse( gimnasio.IdMelleTia.ToString()),
                                          imagen = pathBase + gimnasio.url_imagen.ToString(),
                                          imagenCliente = IamgeConvertBinaryToBase64String(employee.emp_foto , path ),
                                          nombreCliente = employee.emp_nombre + " " 
                                                        + employee.emp_primer_apellido + " "
                                                        + employee.emp_segundo_apellido
                                      }
                                ).FirstOrDefault();
                return result;
            }
        }

        /// <summary>
        /// convierte un dato binario a un path de imagen
        /// </summary>
        /// <param name="binary"></param>
        /// <param name="path"></param>
        /// <returns></returns>
        public string IamgeConvertBinaryToBase64String(Binary binary , string path)
        {

            // Returns either a data URI or a path to the default image. The two forms differ, so
            // callers must accept both.
            string outputImagen = string.Empty;

            // The bytes are always labelled "image/png", whatever their real format.
            if (binary != null)
            {
                
                byte[] imageBytes = binary.ToArray();
                

                //Obtenemos la cadena de bytes de la foto
                string base64Representation = Convert.ToBase64String(imageBytes);
                //Generamos la cadena de la foto
                outputImagen =  "data:image/png;base64," + base64Representation;

            } else
            {
                //Asignamos la imagen por defecto

                outputImagen = path + "/master pages/css/Modulomenu/default - user.png";

            }

            return outputImagen;
            
        }
        /// <summary>
        /// Exact match on gym and identification, with no emp_estado filter. Returns an empty
        /// string when there is none.
        /// </summary>
        public string GetNameEmpleado(int gymId , string identificacion)
        {
            using (NorriVo.Core.DAL.AbstractEntityDataContext cn = instanciaOBJCn())
            {
                var emp = cn.gim_empleados.FirstOrDefault(p => p.cdgimnasio == gymId && p.emp_identifi == identificacion);
                if (emp != null)
                {
                    // The second surname and its space are added only when it is not null. For
                    // example, "X" and "Y" with no second surname give "X Y". A null first surname
                    // concatenates as an empty string.
                    return emp.emp_nombre + " " + emp.emp_primer_apellido + (emp.emp_segundo_apellido == null ? "" : " " + emp.emp_segundo_apellido);
                }
                else
                {
                    return "";
                }
            }
        }

        /// <summary>
        /// Looks up by the trimmed identification and gym. The update, then the audit row, run in
        /// that order.
        /// </summary>
        public bool UpdateEmpleado(gim_empleados Empleado)
        {



            using (AbstractEntityDataContext cn = instanciaOBJCn())
            {
                gim_empleados EmpleadoUPdate = new gim_empleados();
                // A missing employee throws before any snapshot or change is made.
                EmpleadoUPdate = cn.gim_empleados.FirstOrDefault(p => p.emp_identifi == Empleado.emp_identifi.Trim() && p.cdgimnasio == Empleado.cdgimnasio);

                if (EmpleadoUPdate == null)
                    throw new Exception("No existe el empleado a actualizar.");
                MovementsBll bllMovements = new MovementsBll(EmpleadoUPdate.cdgimnasio);
                // The login of the current session decides whether an audit row is written at the
                // end. An empty login skips auditing, but the update still happens.
                string sessionlogin = bllMovements.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;
                NorriVo.Core.Helpers.ConvertEntityToJSON<gim_empleados> converterEntityJson = new Helpers.ConvertEntityToJSON<gim_empleados>();
                // RegisterBefore is serialized now, before the assignments below change this same
                // tracked object. Serializing it later would record the new values twice.
                NorriVo.Core.DAL.MovementsTables MovementsTables = new DAL.MovementsTables
                {
                    Date = DateTime.Now,
                    LoginModify = sessionlogin,
                    TableName = "gim_empleados",
                    TableNameShow = "Empleados",
                    TypeMovemnt = "U",
                    cdgimnasio = EmpleadoUPdate.cdgimnasio,
                    RegisterBefore = converterEntityJson.GetJSONFromEntity(EmpleadoUPdate)
                };

                // Every listed field is overwritten with the input's value, including nulls, so
                // the caller must send a fully loaded entity.
                EmpleadoUPdate.bool_Modificado_Medisoft = Empleado.bool_Modificado_Medisoft;
                EmpleadoUPdate.bool_modificado_replica = Empleado.bool_modificado_replica;
                EmpleadoUPdate.emp_barriovive = Empleado.emp_barriovive;
                EmpleadoUPdate.emp_celular = Empleado.emp_celular;
                EmpleadoUPdate.emp_codigo_cargo = Empleado.emp_codigo_cargo;
                EmpleadoUPdate.emp_codigo_contrata = Empleado.emp_codigo_contrata;
                EmpleadoUPdate.emp_codigo_profesio = Empleado.emp_codigo_profesio;
                EmpleadoUPdate.emp_Coequipero = Empleado.emp_Coequipero;
                EmpleadoUPdate.emp_direccio = Empleado.emp_direccio;
                EmpleadoUPdate.emp_estado = Empleado.emp_estado;
                EmpleadoUPdate.emp_fecha_ingreso = Empleado.emp_fecha_ingreso;
                EmpleadoUPdate.emp_fecha_nacimien = Empleado.emp_fecha_nacimien;
                EmpleadoUPdate.emp_gruposanguineo = Empleado.emp_gruposanguineo;
                EmpleadoUPdate.emp_mail = Empleado.emp_mail;
                EmpleadoUPdate.emp_modificado = Empleado.emp_modificado;
                EmpleadoUPdate.emp_nombre = Empleado.emp_nombre;
                EmpleadoUPdate.emp_nroemergencia = Empleado.emp_nroemergencia;
                EmpleadoUPdate.emp_nrohijos = Empleado.emp_nrohijos;
                EmpleadoUPdate.emp_nrooficina = Empleado.emp_nrooficina;
                EmpleadoUPdate.emp_observaciones = Empleado.emp_observaciones;
                EmpleadoUPdate.emp_primer_apellido = Empleado.emp_primer_apellido;
                EmpleadoUPdate.emp_segundo_apellido = Empleado.emp_segundo_apellido;
                EmpleadoUPdate.emp_sexo = Empleado.emp_sexo;
                EmpleadoUPdate.emp_strEmpresa = Empleado.emp_strEmpresa;
                EmpleadoUPdate.emp_sucursal = Empleado.emp_sucursal;
                EmpleadoUPdate.emp_sueldo = Empleado.emp_sueldo;
                EmpleadoUPdate.emp_telefono = Empleado.emp_telefono;
                EmpleadoUPdate.emp_tipo_identifi = Empleado.emp_tipo_identifi;
                EmpleadoUPdate.emp_tipoEmpleado = Empleado.emp_tipoEmpleado;
                EmpleadoUPdate.emp_foto = Empleado.emp_foto;
                EmpleadoUPdate.epm_cod_tarjeta = Empleado.epm_cod_tarjeta;
                EmpleadoUPdate.emp_tipoEmpleado = Empleado.emp_tipoEmpleado;
                EmpleadoUPdate.emp_sin_huella = Empleado.emp_sin_huella;
                EmpleadoUPdate.bitEsGerente = Empleado.bitEsGerente;
                EmpleadoUPdate.bits_replica = Empleado.bits_replica;
                EmpleadoUPdate.emp_strcodtarjeta = Empleado.emp_strcodtarjeta;
                EmpleadoUPdate.bitExtranjero = Empleado.bitExtranjero;
                EmpleadoUPdate.emp_identificacionString = Empleado.emp_identificacionString;
                EmpleadoUPdate.inttipo_persona = Empleado.inttipo_persona;
                EmpleadoUPdate.RUC = Empleado.RUC;
                EmpleadoUPdate.bitCarnetdevacunaciondeCOVID19 = Empleado.bitCarnetdevacunaciondeCOVID19;
                EmpleadoUPdate.IMGCarnetdevacunaciondeCOVID19 = Empleado.IMGCarnetdevacunaciondeCOVID19;
                // RegisterAfter is taken after SubmitChanges, so it reflects what was saved.
                cn.SubmitChanges();
                MovementsTables.RegisterAfter = converterEntityJson.GetJSONFromEntity(EmpleadoUPdate);
                // The audit insert is a separate call through MovementsBll and runs only after the
                // employee has been saved.
                if (!string.IsNullOrEmpty(sessionlogin)) {
                    bllMovements.Insert(MovementsTables);
                }
                return true;
            }
        }
        /// <summary>
        /// Metodo para insertar un empleado desde la pagina nueva de AlleNor la primera vez que se esta configurando eel gimnasio y se actualizan los empleados.
        /// </summary>
        /// <param name="empleados"></param>
        /// <returns></returns>
        public bool Insert(NorriVo.Core.DAL.gim_empleados empleados)
        {
            // The duplicate check and the insert use the same context. The employee is saved
            // before any audit work.
            using (AbstractEntityDataContext cn = instanciaOBJCn())
            {
                // Any row with the same identification in the gym, active or not, blocks the
                // insert with an exception.
                List<gim_empleados> edades = cn.gim_empleados.Where(p => p.cdgimnasio == empleados.cdgimnasio && p.emp_identifi == empleados.emp_identifi).ToList();
                if (edades != null && edades.Count > 0)
                    throw new Exception("No se puede insertar el empleado " + empleados.emp_identifi + " " + empleados.cdgimnasio + " porque ya existe.");
                cn.gim_empleados.InsertOnSubmit(empleados);
                cn.SubmitChanges();
                // The audit row has type "I", an empty RegisterBefore and the saved entity as
                // RegisterAfter, and it is written only when a session login exists.
                MovementsBll bllMovements = new MovementsBll(empleados.cdgimnasio);
                string sessionlogin = bllMovements.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;
                NorriVo.Core.Helpers.ConvertEntityToJSON<gim_empleados> converterEntityJson = new Helpers.ConvertEntityToJSON<gim_empleados>();
                NorriVo.Core.DAL.MovementsTables MovementsTables = new DAL.MovementsTables
                {
                    Date = DateTime.Now,
                    LoginModify = sessionlogin,
                    TableName = "gim_empleados",
                    TableNameShow = "Empleados",
                    TypeMovemnt = "I",
                    cdgimnasio = empleados.cdgimnasio,
                    RegisterAfter = converterEntityJson.GetJSONFromEntity(empleados),
                    RegisterBefore = string.Empty
                };
                if (!string.IsNullOrEmpty(sessionlogin))
                {
                    bllMovements.Insert(MovementsTables);
                }
            }
            return true;
        }

        /// <summary>
        /// Función que actualiza los empleados de la pagina web y que obetne las identificaciones de los empleados, ya no se usa gimnasamo
        /// </summary>
        /// <param name="listaEmpleados"></param>
        /// <returns></returns>
        public List<string> UpdateInsertNetWebEmpleados(List<gim_empleados> listaEmpleados)
        {
            // Upserts each item by identification and gym, submitting one at a time. The returned
            // identifications list only the items stored before any failure.
            using (AbstractEntityDataContext cn = instanciaOBJCn())
            {
                List<string> listIdentificaciones = new List<string>();
                try
                {
                    List<gim_empleados> listaEmpUpdate = new List<gim_empleados>();
                    gim_empleados empleadosEncontrado = new gim_empleados();
                    foreach (gim_empleados item in listaEmpleados)
                    {
                        empleadosEncontrado = new gim_empleados();
                        // A fresh lookup per item means a later item with the same identification
                        // updates the row an earlier item just inserted.
                        empleadosEncontrado = cn.gim_empleados.Where(p => p.emp_identifi == item.emp_identifi && p.cdgimnasio == item.cdgimnasio).FirstOrDefault();

                        if (empleadosEncontrado != null)
                        {
                            empleadosEncontrado.emp_identifi = item.emp_identifi;
                            empleadosEncontrado.emp_tipo_identifi = item.emp_tipo_identifi;
                            empleadosEncontrado.emp_nombre = item.emp_nombre;
                            empleadosEncontrado.emp_primer_apellido = item.emp_primer_apellido;
                            empleadosEncontrado.emp_segundo_apellido = item.emp_segundo_apellido;
                            empleadosEncontrado.emp_fecha_nacimien = item.emp_fecha_nacimien;
                            empleadosEncontrado.emp_telefono = item.emp_telefono;
                            empleadosEncontrado.emp_celular = item.emp_celular;
                            empleadosEncontrado.emp_nrooficina = item.emp_nrooficina;
                            empleadosEncontrado.emp_nroemergencia = item.emp_nroemergencia;
                            empleadosEncontrado.emp_direccio = item.emp_direccio;
                            empleadosEncontrado.emp_barriovive = item.emp_barriovive;
                            empleadosEncontrado.emp_mail = item.emp_mail;
                            empleadosEncontrado.emp_sexo = item.emp_sexo;
                            empleadosEncontrado.emp_gruposanguineo = item.emp_gruposanguineo;
                            empleadosEncontrado.emp_codigo_profesio = item.emp_codigo_profesio;
                            empleadosEncontrado.emp_nrohijos = item.emp_nrohijos;
                            empleadosEncontrado.emp_codigo_cargo = item.emp_codigo_cargo;
                            empleadosEncontrado.emp_estado = item.emp_estado;
                            empleadosEncontrado.emp_foto = item.emp_foto;
                            empleadosEncontrado.emp_observaciones = item.emp_observaciones;
                            empleadosEncontrado.emp_fecha_ingreso = item.emp_fecha_ingreso;
                            empleadosEncontrado.emp_sueldo = item.emp_sueldo;
                            empleadosEncontrado.emp_codigo_contrata = item.emp_codigo_contrata;
                            // Unlike the other writes in this class, emp_modificado is set to 0
                            // and bool_modificado_replica to false for rows coming from this sync.
                            empleadosEncontrado.emp_modificado = 0;
                            empleadosEncontrado.bool_modificado_replica = false;
                            empleadosEncontrado.emp_sucursal = item.emp_sucursal;
                            empleadosEncontrado.emp_strEmpresa = item.emp_strEmpresa;
                            empleadosEncontrado.emp_tipoEmpleado = item.emp_tipoEmpleado;
                            empleadosEncontrado.cdgimnasio = item.cdgimnasio;
                            // Submitting per item keeps earlier items saved when a later one
                            // fails.
                            cn.SubmitChanges();
                            listIdentificaciones.Add(item.emp_identifi);
                        }
                        else
                        {
                            // New items go through a one-element list that is inserted, submitted
                            // and cleared, so each new row is saved separately.
                            listaEmpUpdate.Add(item);
                            cn.gim_empleados.InsertAllOnSubmit(listaEmpUpdate);
                            cn.SubmitChanges();
                            listaEmpUpdate.Clear();
                            listIdentificaciones.Add(item.emp_identifi);

                        }
                    }
                    return listIdentificaciones;
                }
                catch (Exception)
                {

                    // On any exception, the identifications stored so far are returned with no
                    // rethrow. A shorter list is the only sign of failure.
                    return listIdentificaciones;
                }
            }
        }
        public List<NorriVo.Core.Entidades.DropDownInfoEntityString> GetDropDownListInfo(int cdgimnasio)
        {
            using (AbstractEntityDataContext cn = instanciaOBJCn())
            {
                // Distinct removes repeated description and value pairs produced by identical
                // rows. Each part is null-checked, so no null reaches the text, and the
                // description ends with " - ID: " and the identification.
                List<DropDownInfoEntityString> lsEmpleado = cn.gim_empleados.Where(E => E.cdgimnasio == cdgimnasio && E.emp_estado == true).OrderBy(E => E.emp_nombre).Select(E => new DropDownInfoEntityString { Description = (E.emp_nombre == null ? "" : E.emp_nombre) + " " + (E.emp_primer_apellido == null ? "" : E.emp_primer_apellido) + " " + (E.emp_segundo_apellido == null ? "" : E.emp_segundo_apellido) + " - ID: " + (E.emp_identifi == null ? "" : E.emp_identifi), Value = E.emp_identifi }).Distinct().ToList();
                // Sorting again in memory fixes the order, because SQL DISTINCT does not guarantee
                // that the earlier OrderBy is kept.
                lsEmpleado = lsEmpleado.OrderBy(x => x.Description).ToList();
                return lsEmpleado;
            }
        }

        /// <summary>
        /// Genera la coleccion de los horarios de un profesional
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        private List<HorariosProfesional> generarHorariosProfesionalSeleccionado(DataTable dt)
        {
            // Unlike crearEvents, the days start at FechaInicioVigencia even if that is in the
            // past, and no appointments are checked.
            List<HorariosProfesional> horarios = new List<HorariosProfesional>();
            CultureInfo ci = new CultureInfo("es-ES");
            foreach (DataRow row in dt.Rows)
            {
                DateTime fechaInicioVigencia = Convert.ToDateTime(row["FechaInicioVigencia"].ToString());
                // Inclusive day count from the start to the end of validity. An end before the
                // start gives no days.
                int diasRotacion = Convert.ToDateTime(row["FechaFinVigencia"].ToString()).Date.Subtract(fechaInicioVigencia.Date).Days + 1;
                TimeSpan horaInicial = TimeSpan.Parse(row["HoraInicial"].ToString());
                TimeSpan horaFinal = TimeSpan.Parse(row["HoraFina"].ToString());
                int intervalo = Convert.ToInt32(row["IntervaloCitas"].ToString());
                // Same integer division as crearEvents. A zero interval throws
                // DivideByZeroException.
                int vueltasDia = Convert.ToInt32((horaFinal - horaInicial).TotalMinutes) / intervalo;
                string dia = string.Empty;
                bool validacionDia = false;
                for (int i = 0; i < diasRotacion; i++)
                {
                    validacionDia = false;
                    dia = ci.DateTimeFormat.GetDayName(fechaInicioVigencia.AddDays(i).DayOfWeek).ToLower();

                    switch (dia)
                    {
                        case "lunes":
                            if (Convert.ToBoolean(row["Lunes"].ToString()))
                                validacionDia = true;
                            break;
                        case "martes":
                            if (Convert.ToBoolean(row["Martes"].ToString()))
                                validacionDia = true;
                            break;
                        case "miércoles":
                            if (Convert.ToBoolean(row["Miercoles"].ToString()))
                                validacionDia = true;
                            break;
                        case "jueves":
                            if (Convert.ToBoolean(row["Jueves"].ToString()))
                                validacionDia = true;
                            break;
                        case "viernes":
                            if (Convert.ToBoolean(row["Viernes"].ToString()))
                                validacionDia = true;
                            break;
                        case "sábado":
                            if (Convert.ToBoolean(row["Sabado"].ToString()))
                                validacionDia = true;
                            break;
                        case "domingo":
                            if (Convert.ToBoolean(row["Domingo"].ToString()))
                                validacionDia = true;
                            break;
                    }
                    if (validacionDia)
                    {
                        TimeSpan auxHoraInicio = horaInicial;
                        // The interval is parsed as minutes from "00:" plus its text. 30 becomes
                        // "00:30" and 5 becomes "00:5". It must stay below 60, because 90 would
                        // give "00:90", which TimeSpan.Parse rejects.
                        TimeSpan auxHoraFin = auxHoraInicio.Add(TimeSpan.Parse("00:" + intervalo));
                        for (int j = 0; j < vueltasDia; j++)
                        {
                            HorariosProfesional evento = new HorariosProfesional();
                            //En el caso de ser True devolvemos en el horario
                            evento.HoraInicioCita = auxHoraInicio;
                            evento.HoraFinCita = auxHoraFin;
                            evento.lunes = Convert.ToBoolean(row["Lunes"].ToString());
                            evento.martes = Convert.ToBoolean(row["Martes"].ToString());
                            evento.miercoles = Convert.ToBoolean(row["Miercoles"].ToString());
                            evento.jueves = Convert.ToBoolean(row["Jueves"].ToString());
                            evento.viernes = Convert.ToBoolean(row["Viernes"].ToString());
                            evento.sabado = Convert.ToBoolean(row["Sabado"].ToString());
                            evento.domingo = Convert.ToBoolean(row["Domingo"].ToString());
                            // Each entry repeats all seven weekday flags of its row. FechaHasta
                            // holds the date of that slot's day.
                            evento.FechaHasta = fechaInicioVigencia.AddDays(i);
                           
                            horarios.Add(evento);
                            auxHoraInicio = auxHoraInicio.Add(TimeSpan.Parse("00:" + intervalo));
                            auxHoraFin = auxHoraFin.Add(TimeSpan.Parse("00:" + intervalo));
                        }
                    }
                }
            }
            return horarios;
        }

        /// <summary>
        /// Active employees of the gym ordered by first name, with the same two columns as
        /// GetListadoEmpleadosActivos. Failures are logged and rethrown.
        /// </summary>
        public DataTable GetListadoEmpleadosActivosOrderByName(int cdgimnasio)
        {
            try
            {
                using (AbstractEntityDataContext db = instanciaOBJCn())
                {
                    var empleados = (from EM in db.gim_empleados
                                     where EM.emp_estado == true && EM.cdgimnasio == cdgimnasio
                                     orderby EM.emp_nombre
                                     select new
                                     {
                                         identifica = EM.emp_identifi,
                                         nombres = EM.emp_nombre + " " + EM.emp_primer_apellido
                                         + " " + EM.emp_segundo_apellido
                                     }).ToList();

                    DataTable dt = new DataTable();
                    FuncionesGenerales conversor = new FuncionesGenerales();
                    dt = conversor.LINQToDataTable(empleados);
                    dt.TableName = "Empleados";
                    return dt;
                }
            }
            catch (Exception ex)
            {
                Errores.dLogs dLogs = new Errores.dLogs();
                dLogs.EscribirError(ex);
                throw ex;
            }
        }

        /// <summary>
        /// Obtiene la lista de empleados y la transforma a una entidad generica
        /// </summary>
        /// <param name="gymId"></param>
        /// <returns></returns>
        public List<eGenericEntity> getListGenericEmployee(int gymId)
        {
            // key is the identification and value is the name and both surnames joined by spaces.
            // Only active employees of the gym are included, ordered by first name.
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                List<eGenericEntity> employeesList = new List<eGenericEntity>();
                employeesList = db.gim_empleados
                            .Where(EM => EM.cdgimnasio == gymId && EM.emp_estado == true)
                            .OrderBy(EM => EM.emp_nombre)
                            .Select(EM => new eGenericEntity
                            {
                                key = EM.emp_identifi,
                                value = EM.emp_nombre + " " + EM.emp_primer_apellido + " " + EM.emp_segundo_apellido
                            })
                            .ToList();
                return employeesList;
            }
        }

        /// <summary>
        /// True only when GetEspecialistEmployee finds an active employee of the gym with at least
        /// one specialty row for that gym.
        /// </summary>
        public bool ValidateEmployee(string professionalId, int idGym)
        {
            var employee = new gim_empleados();

            employee = GetEspecialistEmployee(professionalId, idGym); //metodo para buscar si el profesional existe en la tabla de profesionales
            
            if (employee == null)
            {
                return false;
            }
            else
            {
                return true;
            }

        }

        /// <summary>
        /// Changes only bitEstadoEspecialidad. CargarListaProfesionalesRiezgoAR treats true or null
        /// as active, so passing false hides the professional there.
        /// </summary>
        public bool habilitarInhabilitarProfesional(bool bitHabilita, string idEmpleado, int codGimnasio)
        {
            using (AbstractEntityDataContext cn = instanciaOBJCn())
            {
                gim_empleados EmpleadoUPdate = new gim_empleados();
                EmpleadoUPdate = cn.gim_empleados.FirstOrDefault(p => p.emp_identifi == idEmpleado && p.cdgimnasio == codGimnasio);
                if (EmpleadoUPdate == null)
                    throw new Exception("No existe el empleado a actualizar.");

                MovementsBll bllMovements = new MovementsBll(codGimnasio);
                Helpers.ConvertEntityToJSON<gim_empleados> converterEntityJson = new Helpers.ConvertEntityToJSON<gim_empleados>();
                string converEntityFrom = converterEntityJson.GetJSONFromEntity(EmpleadoUPdate);
                // The before snapshot was serialized just above, before this assignment changes
                // the tracked entity.
                EmpleadoUPdate.bitEstadoEspecialidad = bitHabilita;

                cn.SubmitChanges();
                string converEntityNow = converterEntityJson.GetJSONFromEntity(EmpleadoUPdate);
                // Unlike UpdateEmpleado, the movement is always recorded, with type "U" and the
                // before and after JSON, with no session check.
                bllMovements.InsertMovement("gim_empleados", "Empleados", "U", EmpleadoUPdate.cdgimnasio, converEntityFrom, converEntityNow);
                return true;
            }
        }
    }
}
