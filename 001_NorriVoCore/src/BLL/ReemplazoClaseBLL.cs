/*
 * Reads and writes replacement-teacher records for gym class schedules, and resolves the replacing
 * employee's full name for a class on a given date. Each method opens its own data context through
 * instanciaOBJCn, which uses the admin constructor when the gym code is zero and the per-gym one
 * otherwise. The date-based lookup feeds GetReplacementTeacher and ValidateReplacementTeacher,
 * which then load the employee through EmpleadosBll. Insert and Update submit changes first and
 * then log a movement with JSON snapshots of the record. ConsultadeReemplazos calls a stored
 * procedure on its own SqlConnection, built from the context's connection string.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using NorriVo.Core.DAL;
using NorriVo.Core.Helpers;
namespace NorriVo.Core.BLL
{
    public class ReemplazoClaseBll
    {
        /// <summary>
        /// Gym code fixed at construction; zero selects the admin data context in instanciaOBJCn,
        /// and any other value selects a per-gym context.
        /// </summary>
        private int _cdgimnasio;

        public ReemplazoClaseBll(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }
        /// <summary>
        /// Leaves the gym code at zero, so every context this instance creates uses the admin
        /// constructor.
        /// </summary>
        public ReemplazoClaseBll()
        {
            _cdgimnasio = 0;
        }

        /// <summary>
        /// Returns the first active row matching class, schedule and gym, or null; no ordering is
        /// applied, so with several active rows the one returned depends on database order.
        /// </summary>
        public Professional_replacement_in_classes GetByIds(int cdclase, int cdhorario_clase, int cdgimnasio)
        {
            using (var linqDb = instanciaOBJCn())
            {
                var Horario = linqDb.Professional_replacement_in_classes.FirstOrDefault(p => p.cdclase == cdclase && p.cdhorario_clase == cdhorario_clase && p.cdgimnasio == cdgimnasio && p.estado == true);


                return Horario;
            }
        }
        /// <summary>
        /// Like GetByIds, but the calendar day of date must also fall within
        /// fecha_inicio..fecha_fin inclusive; times are dropped on both sides, so a range starting
        /// at 18:00 still matches a class at 08:00 that same day.
        /// </summary>
        public Professional_replacement_in_classes GetByIdsByDate(int cdclase, int cdhorario_clase, int cdgimnasio,DateTime date)
        {
            using (var linqDb = instanciaOBJCn())
            {
                // This instance is replaced by the query result, which may be null.
                var Horario = new Professional_replacement_in_classes();
               Horario = linqDb.Professional_replacement_in_classes.Where(p => p.cdclase == cdclase && p.cdhorario_clase == cdhorario_clase && p.cdgimnasio == cdgimnasio && p.estado == true && date.Date >= p.fecha_inicio.Value.Date && date.Date <= p.fecha_fin.Value.Date).FirstOrDefault();


                return Horario;
            }
        }
        /// <summary>
        /// Matches class, exact start and end DateTime values and the day string, with no estado
        /// condition, so inactive rows can also be returned.
        /// </summary>
        public Professional_replacement_in_classes GetByHoraIniFin(int cdgimnasio, DateTime horaini, DateTime horafin,int clase, string dia)
        {
            using (var linqDb = instanciaOBJCn())
            {
                var Horario = linqDb.Professional_replacement_in_classes.FirstOrDefault(p => p.cdclase == clase && p.hora==horaini && p.hora_fin==horafin && p.dia==dia);


                return Horario;
            }
        }

        /// <summary>
        /// The LINQ context only supplies the connection string; the stored procedure runs on a
        /// separate SqlConnection and its rows come back in a table named "Resultado".
        /// </summary>
        public DataTable ConsultadeReemplazos(int cdgimnasio,int cdclase,string accion)
        {
            using (var linqDb = instanciaOBJCn())
            {
                var connectionString = linqDb.Connection.ConnectionString;
                using (var cn = new SqlConnection(connectionString))
                {
                    using (var cmd = new SqlCommand("spProfessional_replacement_in_classes", cn))
                    {

                        cmd.CommandType = CommandType.StoredProcedure;
                        // A timeout of zero makes the command wait with no time limit.
                        cmd.CommandTimeout = 0;


                        cmd.Parameters.AddWithValue("Accion", accion);
                        cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                        cmd.Parameters.AddWithValue("@cdclase", cdclase);

                        using (var da = new SqlDataAdapter(cmd))
                        {


                            var tblResultado = new DataTable();
                            // Fill opens the closed connection itself and closes it afterwards, so
                            // no explicit Open is needed.
                            da.Fill(tblResultado);
                            tblResultado.TableName = "Resultado";
                            return tblResultado;
                        }
                    }
                }
            }
        }
        public List<Professional_replacement_in_classes> ListadoHorarioClasePorGimnasioyClas(int cdgimnasio, int cdclase)
        {
            using (var linqDb = instanciaOBJCn())
            {

                // Active replacements for the gym and class; dia is a string, so the sort is
                // alphabetical, not weekday order.
                var listado = linqDb.Professional_replacement_in_classes.Where(p => p.cdgimnasio == cdgimnasio && p.cdclase == cdclase && p.estado == true).OrderBy(p => p.dia).ToList();

                return listado;
            }
        }
        public DataTable consultarHorarioClasePorGimnasioYclaseIn(int cdgimnasio, string[] idHorario)
        {
            using (var linqDb = instanciaOBJCn())
            {
                // Keeps schedules of the gym whose id, converted to text, appears in idHorario;
                // ids must be plain decimal strings, so "15" matches 15 but "015" does not.
                var listado = from hc in linqDb.gim_horarios_clase
                              join C in linqDb.gim_clases on hc.cdclase equals C.cdclase
                              where hc.cdgimnasio == cdgimnasio &&
                              idHorario.Contains(Convert.ToString(hc.cdhorario_clase))
                              orderby hc.dia
                              select new
                              {
                                  hc.cdhorario_clase,
                                  hc.cdclase,
                                  Hora_inicio = hc.hora.TimeOfDay,
                                  Hora_fin = hc.hora_fin.TimeOfDay,
                                  hc.dia,
                                  Clase = C.nombre,
                                  Profesional = hc.profesor,
                                  FechaFinal=hc.fecha_fin,
                                  FechaInicial=hc.fecha_inicio
                              };


                var datos = new DataTable();
                var c = new FuncionesGenerales();
                // Converts the anonymous projection to a DataTable, then names it "HorariosClase".
                datos = c.LINQToDataTable(listado);
                datos.TableName = "HorariosClase";
                return datos;
            }
        }

      /// <summary>
      /// Returns the replacement teacher's name for the class on classDate, or null when there is
      /// no replacement, no employee, no first name, or any exception; the name is first name and
      /// both surnames joined by single spaces, so missing surnames leave trailing spaces.
      /// </summary>
      public string GetReplacementTeacher(int cdgimnasio,int classId,int scheduleId, DateTime classDate)
        {
            try
            {
                string Profesional = string.Empty;
                Professional_replacement_in_classes reemplazo = new Professional_replacement_in_classes();
                reemplazo = GetByIdsByDate(classId, scheduleId, cdgimnasio, Convert.ToDateTime(classDate));
                if (reemplazo != null)
                {
                    var empBll = new EmpleadosBll(cdgimnasio);
                    gim_empleados empleado = new gim_empleados();
                    // profesor is converted to int; a non-numeric value throws and ends in the
                    // catch, which returns null.
                    empleado = empBll.GetEmpleadoById(Convert.ToInt32(reemplazo.profesor),cdgimnasio);
                    if (empleado != null)
                    {
                        // The name is built only when the first name is present, so an employee
                        // with surnames but no first name yields null.
                        if (empleado.emp_nombre != null)
                            Profesional = (empleado.emp_nombre == null ? string.Empty : empleado.emp_nombre) + " " +
                    (empleado.emp_primer_apellido == null ? string.Empty : empleado.emp_primer_apellido) + " " +
                    (empleado.emp_segundo_apellido == null ? string.Empty : empleado.emp_segundo_apellido);
                    }

                }
               
                    // An empty name is reported as null rather than an empty string.
                    if (string.IsNullOrEmpty(Profesional))
                {
                    return null;
                }
                else
                {
                    return Profesional;
                }

            }
            catch (Exception)
            {
                return null;
            }
           
        }   
        /// <summary>
        /// Finds the active row by the argument's class, schedule and gym, then copies times, day,
        /// end date, teacher and state onto it; fecha_inicio is not copied, and a missing active
        /// row throws.
        /// </summary>
        public void Update(Professional_replacement_in_classes Horario)
        {
            using (var linqDb = instanciaOBJCn())
            {

                var gymReemplazo = new Professional_replacement_in_classes();

                gymReemplazo = linqDb.Professional_replacement_in_classes.FirstOrDefault(p => p.cdclase == Horario.cdclase && p.cdhorario_clase == Horario.cdhorario_clase && p.cdgimnasio == Horario.cdgimnasio && p.estado == true);

                if (gymReemplazo == null)
                    throw new Exception("No existe el Reemplazo para actualizar.");

                var movementBll = new MovementsBll(Horario.cdgimnasio);

                var convert = new ConvertEntityToJSON<Professional_replacement_in_classes>();

                // Snapshot taken before the fields change so the movement log records the prior
                // state.
                var entityBefore = convert.GetJSONFromEntity(gymReemplazo);
                gymReemplazo.hora = Horario.hora;
                gymReemplazo.hora_fin = Horario.hora_fin;
                gymReemplazo.dia = Horario.dia;
                gymReemplazo.fecha_fin = Horario.fecha_fin;
                gymReemplazo.profesor = Horario.profesor;
                // Copying a false estado makes the row invisible afterwards to the lookups that
                // require estado true, including this method's own.
                gymReemplazo.estado = Horario.estado;
                //Web settings
                gymReemplazo.bits_replica = "111111111111111111111111111111";

                // The movement is logged only after the save; if InsertMovement throws, the change
                // is already stored.
                linqDb.SubmitChanges();

                var entityAfter = convert.GetJSONFromEntity(gymReemplazo);

                movementBll.InsertMovement("Professional_replacement_in_classes", "Reemplazo en clases", "U", gymReemplazo.cdgimnasio,entityBefore,entityAfter);
            }
        }

        /// <summary>
        /// Sets replica flags, inserts and submits, then logs an "I" movement with an empty
        /// before-snapshot and the saved entity as after-snapshot.
        /// </summary>
        public void Insert(Professional_replacement_in_classes horario)
        {
            using (var linqDb = instanciaOBJCn())
            {
                //Web settings
                horario.bits_replica = "111111111111111111111111111111";

                linqDb.Professional_replacement_in_classes.InsertOnSubmit(horario);

                linqDb.SubmitChanges();

                var movementBll = new MovementsBll(horario.cdgimnasio);

                var convert = new ConvertEntityToJSON<Professional_replacement_in_classes>();
                var entityBefore = string.Empty;
                var entityAfter = convert.GetJSONFromEntity(horario);

                movementBll.InsertMovement("Professional_replacement_in_classes", "Reemplazo en clases", "I", horario.cdgimnasio,entityBefore,entityAfter);
            }
        }

        /// <summary>
        /// Same lookup as GetReplacementTeacher, but exceptions propagate and an empty string, not
        /// null, means no replacement; the name is built even when the first name is null, giving a
        /// leading space before the surnames.
        /// </summary>
        public string ValidateReplacementTeacher(int cdgimnasio, int classId, int scheduleId, DateTime classDate)
        {
            string Profesional = string.Empty;
            Professional_replacement_in_classes reemplazo = new Professional_replacement_in_classes();
            EmpleadosBll empBll = new EmpleadosBll(cdgimnasio);
            gim_empleados empleado = new gim_empleados();
            reemplazo = GetByIdsByDate(classId, scheduleId, cdgimnasio, classDate);
            if (reemplazo != null)
            {              
                empleado = empBll.GetEmpleadoById(Convert.ToInt32(reemplazo.profesor), cdgimnasio);
                if(empleado != null)
                {
                    Profesional = (empleado.emp_nombre == null ? string.Empty : empleado.emp_nombre) + " " +
                (empleado.emp_primer_apellido == null ? string.Empty : empleado.emp_primer_apellido) + " " +
                (empleado.emp_segundo_apellido == null ? string.Empty : empleado.emp_segundo_apellido);
                }
                
            }
            
                return Profesional;
           
           
        }
        /// <summary>
        /// Returns a new context on each call; callers wrap it in using, so no context outlives a
        /// single method call.
        /// </summary>
        private AbstractEntityDataContext instanciaOBJCn()
        {
            if (_cdgimnasio == 0)
            {
                //ususario admin
                return new AbstractEntityDataContext();
            }
            return new AbstractEntityDataContext(_cdgimnasio);
        }
    }
}
