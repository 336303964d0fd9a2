/*
 * Records when a booked class starts and ends being attended, and lists and reports those
 * bookings. The context factory picks a gym-specific database context when the instance has a gym
 * code, and the default one when it does not. The listing and report methods take only the
 * connection string from that context. They then call stored procedures through plain ADO.NET and
 * map each DataRow by hand into entity objects. InsertClassAttendance stamps the start time on a
 * new record, and UpdateClassAttendance later stamps the end time on the same record, found by its
 * id.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;

namespace NorriVo.Core.BLL
{
    public class ClassAttendanceBll
    {
        /// <summary>
        /// Zero means no gym was given. In that case instanciaOBJCn uses the parameterless context
        /// instead of the gym-specific one.
        /// </summary>
        private int _cdgimnasio = 0;

        public ClassAttendanceBll(int cdgimnasio){
            _cdgimnasio = cdgimnasio; }

        public ClassAttendanceBll() { _cdgimnasio = 0; }

        /// <summary>
        /// Every public method here opens its context through this factory. The gym given to the
        /// constructor therefore picks the database context, while the cdgimnasio arguments of the
        /// list methods are only passed on as procedure parameters.
        /// </summary>
        private AbstractEntityDataContext instanciaOBJCn()
        {
            if (_cdgimnasio == 0) { return new AbstractEntityDataContext(); }
            else { return new AbstractEntityDataContext(_cdgimnasio); }
        }

        public ClassAttendance Get(int id)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                // Returns null when no record has this id. The lookup does not filter by gym.
                return db.ClassAttendance.Where(p => p.id == id).FirstOrDefault();
            }
        }
        public List<eClassesAttendance> getListClassesByClient(string clientId, int cdgimnasio)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                // The context is used only to obtain the connection string. The query itself runs
                // on a separate SqlConnection, which the adapter opens and closes inside Fill.
                string connStr = db.Connection.ConnectionString;
                using (SqlConnection conn = new SqlConnection(connStr))
                {
                    using (SqlCommand cmd = new SqlCommand("sp_ListClassessAttendance", conn))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        // A timeout of zero makes ADO.NET wait without limit for the procedure to
                        // finish.
                        cmd.CommandTimeout = 0;
                        cmd.Parameters.AddWithValue("@clientId", clientId);
                        cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);

                        using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                        {
                            DataTable dt = new DataTable();
                            da.Fill(dt);
                            dt.TableName = "Result";
                            var lst = new List<eClassesAttendance>();

                            foreach (DataRow row in dt.Rows)
                            {
                                eClassesAttendance item = new eClassesAttendance();

                                // These columns are converted directly. Convert.ToInt32 and
                                // Convert.ToDateTime throw InvalidCastException on DBNull, while
                                // ToString on DBNull yields an empty string, so only the text
                                // columns tolerate missing values.
                                item.cdreserva = Convert.ToInt32(row["cdreserva"]);
                                item.cdclase = Convert.ToInt32(row["cdclase"]);
                                item.cdhorario_clase = Convert.ToInt32(row["cdhorario_clase"]);
                                item.nombre_clase = row["nombre_clase"].ToString();
                                item.fecha_clase = Convert.ToDateTime(row["fecha_clase"]);
                                item.dia = row["dia"].ToString();
                                item.hora = Convert.ToDateTime(row["hora"]);
                                item.hora_fin = Convert.ToDateTime(row["hora_fin"]);
                                item.identification = row["cli_identifi"].ToString();

                                // A booking with no attendance record yet comes back with a null
                                // id and null start and end times. The unboxing casts in the else
                                // branches need the column types to be exactly int and datetime.
                                if (Convert.IsDBNull(row["idClassAttendance"]))
                                {
                                    item.idClassAttendance = null;
                                }
                                else
                                {
                                    item.idClassAttendance = (int)row["idClassAttendance"];
                                }

                                if (Convert.IsDBNull(row["inicioAtencion"]))
                                {
                                    item.inicioAtencion = null;
                                }
                                else
                                {
                                    item.inicioAtencion = (DateTime)row["inicioAtencion"];
                                }

                                if (Convert.IsDBNull(row["finAtencion"]))
                                {
                                    item.finAtencion = null;
                                }
                                else
                                {
                                    item.finAtencion = (DateTime)row["finAtencion"];
                                }

                                lst.Add(item);
                            }

                            return lst.ToList();
                        }
                    }
                }
            }
        }

        public List<eClassesAttendance> getListClassesByCode(string code, int cdgimnasio)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                string connStr = db.Connection.ConnectionString;
                using (SqlConnection conn = new SqlConnection(connStr))
                {
                    using (SqlCommand cmd = new SqlCommand("sp_ListClassessAttendance", conn))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.CommandTimeout = 0;
                        cmd.Parameters.AddWithValue("@code", code);
                        cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);

                        using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                        {
                            DataTable dt = new DataTable();
                            da.Fill(dt);
                            dt.TableName = "Result";
                            var lst = new List<eClassesAttendance>();

                            foreach (DataRow row in dt.Rows)
                            {
                                eClassesAttendance item = new eClassesAttendance();

                                item.cdreserva = Convert.ToInt32(row["cdreserva"]);
                                item.cdclase = Convert.ToInt32(row["cdclase"]);
                                item.cdhorario_clase = Convert.ToInt32(row["cdhorario_clase"]);
                                item.nombre_clase = row["nombre_clase"].ToString();
                                item.fecha_clase = Convert.ToDateTime(row["fecha_clase"]);
                                item.dia = row["dia"].ToString();
                                item.hora = Convert.ToDateTime(row["hora"]);
                                item.hora_fin = Convert.ToDateTime(row["hora_fin"]);
                                item.identification = row["cli_identifi"].ToString();

                                if (Convert.IsDBNull(row["idClassAttendance"]))
                                {
                                    item.idClassAttendance = null;
                                }
                                else
                                {
                                    item.idClassAttendance = (int)row["idClassAttendance"];
                                }

                                if (Convert.IsDBNull(row["inicioAtencion"]))
                                {
                                    item.inicioAtencion = null;
                                }
                                else
                                {
                                    item.inicioAtencion = (DateTime)row["inicioAtencion"];
                                }

                                if (Convert.IsDBNull(row["finAtencion"]))
                                {
                                    item.finAtencion = null;
                                }
                                else
                                {
                                    item.finAtencion = (DateTime)row["finAtencion"];
                                }

                                lst.Add(item);
                            }

                            return lst.ToList();
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Builds the attended-classes report. The optional filters are added only when they differ
        /// from their "no filter" markers, which are the string "0" for nit and employee and 0 for
        /// branch and class. When a filter is not wanted, its parameter is left out of the call
        /// entirely. The date range and gym are always sent.
        /// </summary>
        public List<eClassesAttendance.attr> getReportClassAttended(eClassesAttendance.options opts, int cdgimnasio)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                string connStr = db.Connection.ConnectionString;
                using (SqlConnection conn = new SqlConnection(connStr))
                {
                    using (SqlCommand cmd = new SqlCommand("sp_ReportClassessAttendance", conn))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.CommandTimeout = 0;
                        if(opts.nit != "0")
                        {
                            cmd.Parameters.AddWithValue("@nit", opts.nit);
                        }

                        if (opts.idbranch != 0)
                        {
                            cmd.Parameters.AddWithValue("@idBranch", opts.idbranch);
                        }

                        if (opts.employee != "0")
                        {
                            cmd.Parameters.AddWithValue("@employee", opts.employee);
                        }

                        if (opts.idClass != 0)
                        {
                            cmd.Parameters.AddWithValue("@idClass", opts.idClass);
                        }

                        cmd.Parameters.AddWithValue("@dateFrom", opts.dateFrom);
                        cmd.Parameters.AddWithValue("@dateTo", opts.dateTo);
                        cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);

                        using (SqlDataAdapter da = new SqlDataAdapter(cmd))
                        {
                            DataTable dt = new DataTable();
                            // The date columns are turned into text as day-month-year with 24-hour
                            // hours and minutes. inicioAtencion and dateClass must be non-null
                            // because they are converted without a check.
                            da.Fill(dt);
                            dt.TableName = "Resultado";
                            var lst = new List<eClassesAttendance.attr>();

                            foreach (DataRow row in dt.Rows)
                            {
                                // A missing end time becomes an empty string, and a missing delay
                                // becomes 0. A non-null timeDelay must be stored as int, since the
                                // boxed value is cast straight to int?.
                                lst.Add(new eClassesAttendance.attr
                                {
                                    idBranch = Convert.ToInt32(row["idBranch"]),
                                    branch = row["branch"].ToString(),
                                    idEmployee = row["idEmployee"].ToString(),
                                    employee = row["employee"].ToString(),
                                    cdclase = Convert.ToInt32(row["cdclase"]),
                                    className = row["className"].ToString(),
                                    dayClass = row["dayClass"].ToString(),
                                    idCA = Convert.ToInt32(row["idCA"]),
                                    cdgimnasio = Convert.ToInt32(row["cdgimnasio"]),
                                    cdreserva = Convert.ToInt32(row["cdreserva"]),
                                    cdhorario_clase = Convert.ToInt32(row["cdhorario_clase"]),
                                    inicioAtencion = Convert.ToDateTime(row["inicioAtencion"]).ToString("dd-MM-yyyy HH:mm"),
                                    dateClass = Convert.ToDateTime(row["dateClass"]).ToString("dd-MM-yyyy HH:mm"),
                                    finAtencion = row["finAtencion"] == DBNull.Value ? "" : Convert.ToDateTime(row["finAtencion"]).ToString("dd-MM-yyyy HH:mm"),
                                    timeDelay = (int?)((Convert.IsDBNull(row["timeDelay"])) ? (object)0 : row["timeDelay"]),
                                    state = row["state"].ToString(),
                                    identification = row["identification"].ToString(),
                                    nameClient = row["nameClient"].ToString(),
                                });
                            }

                            return lst.ToList();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Starts attendance for a booking. Only the booking, class, schedule and gym are copied,
        /// and the start time is taken from the server clock at the moment of the call. The method
        /// returns true once Insert finishes, and any database error propagates as an exception.
        /// </summary>
        public bool InsertClassAttendance(eClassesAttendance obj)
        {
            DAL.ClassAttendance classAttendance = new DAL.ClassAttendance();

            classAttendance.cdreserva = obj.cdreserva;
            classAttendance.cdclase = obj.cdclase;
            classAttendance.cdhorario_clase = obj.cdhorario_clase;
            classAttendance.inicioAtencion = DateTime.Now;
            classAttendance.cdgimnasio = obj.cdgimnasio;

            this.Insert(classAttendance);

            return true;
        }
        /// <summary>
        /// The same instance passed in is returned after SubmitChanges, so the caller sees whatever
        /// values the context wrote back onto it.
        /// </summary>
        public ClassAttendance Insert(ClassAttendance obj)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                db.ClassAttendance.InsertOnSubmit(obj);
                db.SubmitChanges();

                return obj;
            }
        }

        /// <summary>
        /// Ends attendance by building a stub that carries only the id and the current time. Update
        /// copies nothing but finAtencion from it. The method returns true even when no record has
        /// this id, because Update then changes nothing and does not throw.
        /// </summary>
        public bool UpdateClassAttendance(int id)
        {
            DAL.ClassAttendance classAttendance = new DAL.ClassAttendance();

            classAttendance.id = id;
            classAttendance.finAtencion = DateTime.Now;

            this.Update(classAttendance);

            return true;
        }
        /// <summary>
        /// Only finAtencion is copied onto the stored row, so callers cannot change other columns
        /// through this method. It returns null without saving when the id is not found.
        /// </summary>
        public ClassAttendance Update(ClassAttendance obj)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                ClassAttendance list = new ClassAttendance();

                list = db.ClassAttendance.FirstOrDefault(p => p.id == obj.id);

                if (list != null)
                {

                    list.finAtencion = obj.finAtencion;
                    db.SubmitChanges();
                  
                }
                return list;
            }
        }
    }
}
