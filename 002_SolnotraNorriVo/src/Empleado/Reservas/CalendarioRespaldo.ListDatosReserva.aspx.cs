/*
 * Builds the reservation details shown for one client, class and class schedule, using values read
 * from the first element of a dynamic JSON array. It runs two stored procedures. The first checks
 * the client's plan against the class and returns rows with a TIENERESERVA flag. The second
 * returns the client's plans. Only when both return rows, the first row's flag is "NO" and class
 * and schedule ids are present does it load the class, schedule, seat count and current plan
 * through the business-layer classes and turn each validation row into a ReservaClientes. In every
 * other case it returns null.
 */
using System;
using System.Collections.Generic;
using NorriVo.Core.DAL;
using System.Data.SqlClient;
using System.Data;
using NorriVo.Core.BLL;

namespace Solnotra.NorriVo.Empleado.Reservas
{
    public partial class CalendarioRespaldo : System.Web.UI.Page
    {
        /// <summary>
        /// Jsondato[0] must expose getcdclase, getFechaHora, getcdhorario_clase, getIdCliente,
        /// getFecha and getHora, each with a Value. getFechaHora must parse as a date whenever the
        /// detail branch runs.
        /// </summary>
        public List<ReservaClientes> listDatosReserva(int cdgimnasio,dynamic Jsondato)
        {

            List<ReservaClientes> listDatos = new List<ReservaClientes>();

            // The data context is used here only to supply the connection string for the raw
            // SqlConnection below.
            using (AbstractEntityDataContext _getCommonDataContext = new AbstractEntityDataContext(cdgimnasio))
            {
            // "-1" means no class was chosen. It becomes DBNull, so the procedure receives SQL
            // NULL and the detail branch further down is skipped.
            var cdclase = (Jsondato[0].getcdclase.Value.ToString().Trim() != "-1" ? Jsondato[0].getcdclase.Value.ToString().Trim() : System.DBNull.Value);
            // Despite its name, cdhorario holds the class date-time from getFechaHora. The
            // schedule id is horario, on the next statement.
            var cdhorario = (Jsondato[0].getFechaHora.Value.ToString().Trim() != string.Empty ? Jsondato[0].getFechaHora.Value.ToString().Trim() : System.DBNull.Value);

            var horario = (Jsondato[0].getcdhorario_clase.Value.ToString().Trim() != string.Empty ? Jsondato[0].getcdhorario_clase.Value.ToString().Trim() : System.DBNull.Value);

            // The client id is sent as @cc to both procedures and is also used for the plan
            // lookups.
            var idcliente = (Jsondato[0].getIdCliente.Value.ToString().Trim() != string.Empty ? Jsondato[0].getIdCliente.Value.ToString().Trim() : System.DBNull.Value);
            var fecha = (Jsondato[0].getFecha.Value.ToString().Trim() != string.Empty ? Jsondato[0].getFecha.Value.ToString().Trim() : System.DBNull.Value);
            var hora = (Jsondato[0].getHora.Value.ToString().Trim() != string.Empty ? Jsondato[0].getHora.Value.ToString().Trim() : System.DBNull.Value);


            //Consulta si a la clase se permite reservas

            string connectionString = _getCommonDataContext.Connection.ConnectionString;
            // The connection is never opened explicitly. SqlDataAdapter.Fill opens a closed
            // connection and closes it again after filling.
            using (SqlConnection conn = new SqlConnection(connectionString))
            using (SqlCommand comm = new SqlCommand("[spConsultarClientePlanValidacion]", conn))
            {
                // Sets the command type as sql stored Procedure
                comm.CommandType = CommandType.StoredProcedure;
                // A timeout of 0 lets the procedure run with no time limit.
                comm.CommandTimeout = 0;
                //Add Parameters to the Stored Procedure
                comm.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                comm.Parameters.AddWithValue("@cc", idcliente);
                comm.Parameters.AddWithValue("@cdclase", cdclase);
                // @cdhorario receives the schedule id horario, not the date-time held in
                // cdhorario.
                comm.Parameters.AddWithValue("@cdhorario", horario);

                // The table name plays no part in the lookups. Columns are read by name.
                DataTable table = new DataTable("XD");

                // Create and fill the adapter after setting the parameters for the command
                new SqlDataAdapter(comm).Fill(table);


                // The second command reuses conn. This works because the first Fill has already
                // closed the connection again.
                using (SqlCommand comm2 = new SqlCommand("[spConsultarDatosPlanesUsuario]", conn))
                {
                    comm2.CommandType = CommandType.StoredProcedure;
                    comm2.CommandTimeout = 0;
                    comm2.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                    comm2.Parameters.AddWithValue("@cc", idcliente);


                    DataTable table2 = new DataTable("Clases");

                    // Create and fill the adapter after setting the parameters for the command
                    new SqlDataAdapter(comm2).Fill(table2);

                    // If the client has no plans, nothing is built and the method returns null.
                    if (table2.Rows.Count > 0)
                    {


                        if (table.Rows.Count > 0)
                        {
                            // Only the first row's flag decides whether any row is processed.
                            var valida = table.Rows[0]["TIENERESERVA"].ToString();
                            if (valida == "NO" && !(cdclase is DBNull) && !(horario is DBNull))
                            {
                                // Each validation row yields one entry. The class, schedule, seat
                                // count and plan come from the request values, not from the row,
                                // so those fields repeat across entries.
                                foreach (DataRow dr in table.Rows)
                                {

                                    ClasesBll clasesBLL = new ClasesBll();
                                    gim_clases datosClase = new gim_clases();
                                    datosClase = clasesBLL.GetClaseById(Convert.ToInt32(cdclase));

                                    HorariosClaseBll horariosClaseBLL = new HorariosClaseBll();
                                    gim_horarios_clase datosHora = new gim_horarios_clase();
                                    datosHora = horariosClaseBLL.GetById(Convert.ToInt32(horario));
                                    // Convert.ToDateTime throws if getFechaHora was empty (now
                                    // DBNull) or cannot be parsed as a date.
                                    DateTime fechaHoraEntrada = Convert.ToDateTime(cdhorario);
                                    DateTime fechaHoraActual = DateTime.Now;
                                    DateTime fechaHoraActualAnticipa = fechaHoraEntrada.AddMinutes(-(Convert.ToInt32(datosClase.horas_anticipa_reserva)));
                                    DateTime fechaHoraActualMaximaAnticipa = fechaHoraEntrada.AddMinutes(-(Convert.ToInt32(datosClase.tiempo_maximo_reserva)));
                                    // Takes the date part of getFechaHora and the time of day of
                                    // the schedule's hora, parses the result with the current
                                    // culture, then subtracts horas_anticipa_reserva as minutes.
                                    // Example: a class at 18:00 with a value of 120 gives a
                                    // reservation limit of 16:00.
                                    DateTime fechaHoraActualAnticipaLimite = Convert.ToDateTime(Convert.ToDateTime(cdhorario).ToShortDateString() + " " + datosHora.hora.TimeOfDay).AddMinutes(-(Convert.ToInt32(datosClase.horas_anticipa_reserva)));
                                    // Same calculation using horas_anticipa_reserva_Finaliza. With
                                    // the class at 18:00, a value of 30 gives 17:30.
                                    DateTime fechaHoraActualAnticipaLimiteFin = Convert.ToDateTime(Convert.ToDateTime(cdhorario).ToShortDateString() + " " + datosHora.hora.TimeOfDay).AddMinutes(-(Convert.ToInt32(datosClase.horas_anticipa_reserva_Finaliza)));
                                    // The class start on the requested day, stored later as
                                    // FECHA_HASTA.
                                    DateTime fechaHoraClase = Convert.ToDateTime(Convert.ToDateTime(cdhorario).ToShortDateString() + " " + datosHora.hora.TimeOfDay);
                                    // Subtracts tiempo_maximo_reserva in minutes from the class
                                    // start. The result becomes LIMITE_CANCELAR.
                                    DateTime FechaPermiteTiquete = Convert.ToDateTime(Convert.ToDateTime(cdhorario).ToShortDateString() + " " + datosHora.hora.TimeOfDay).AddMinutes(-(Convert.ToInt32(datosClase.tiempo_maximo_reserva)));
                                    HorariosClaseBll horariosClaseBLL2 = new HorariosClaseBll();
                                    gim_horarios_clase datosHora2 = new gim_horarios_clase();
                                    datosHora2 = horariosClaseBLL2.GetById(Convert.ToInt32(horario));
                                    //Conteo de los cupos
                                    ReservasBll reservasBLL = new ReservasBll();
                                    // Number of seats already taken for this class at the combined
                                    // date and time.
                                    int cuposRegistrados = reservasBLL.GetCuposDisponiblesReserva(cdgimnasio, Convert.ToInt32(cdclase), Convert.ToDateTime(Convert.ToDateTime(cdhorario).ToShortDateString() + " " + datosHora2.hora.TimeOfDay));
                                    int cupoMaximo = Convert.ToInt32(datosClase.cupo_maximo);

                                    ReservaClientes _getavails = new ReservaClientes();

                                    _getavails.ID = dr["ID"].ToString();
                                    _getavails.CLIENTE = dr["CLIENTE"].ToString();
                                    _getavails.PLANU = dr["PLANU"].ToString();
                                    _getavails.CODPLAN = dr["CODPLAN"].ToString();


                                    _getavails.cdhorario_clase = horario;
                                    _getavails.cdClase = cdclase;

                                    _getavails.FechaReserva = Convert.ToDateTime(cdhorario).ToShortDateString();
                                    _getavails.TIENERESERVA = dr["TIENERESERVA"].ToString();
                                    _getavails.CLASE = datosClase.nombre.ToString();
                                    // "H:mm:ss tt" gives a 24-hour time followed by the culture's
                                    // AM/PM designator.
                                    _getavails.HORA_INICIO = datosHora2.hora.ToString("H:mm:ss tt");
                                    // Free seats are the maximum minus the registered count.
                                    // Example: 20 - 7 gives "13". The value is not clamped, so it
                                    // can go below zero.
                                    _getavails.CUPOS = (cupoMaximo - cuposRegistrados).ToString();
                                    DateTime _fecha1 = Convert.ToDateTime(cdhorario);
                                    _getavails.LIMITE_CANCELAR = FechaPermiteTiquete.ToString();
                                    _getavails.LIMITE_RESERVA = fechaHoraActualAnticipaLimite.ToString();
                                    _getavails.LIMITE_RESERVA_FIN = fechaHoraActualAnticipaLimiteFin.ToString();
                                    _getavails.FECHA_HASTA = fechaHoraClase.ToString();
                                    _getavails.HORA_FIN = datosHora2.hora_fin.ToString("H:mm:ss tt");

                                    var var_plan = table2.Rows[0]["cdplusu"].ToString();
                                    PlanesUsuarioBll PlanUsuariocontroller = new PlanesUsuarioBll(cdgimnasio);
                                    gim_planes_usuario cliPlanes = new gim_planes_usuario();
                                    gim_planes_usuario_especiales clientePlanEspecial = new gim_planes_usuario_especiales();
                                    PlanesUsuarioEspecialBll PlanUsuariocontrollerEsp = new PlanesUsuarioEspecialBll(cdgimnasio);
                                    // The regular current plan is checked first. The special plan
                                    // is tried only when no regular plan is found.
                                    cliPlanes = PlanUsuariocontroller.GetUltimoPlanDelClienteVigente(idcliente, cdgimnasio);
                                    if (cliPlanes == null)
                                    {
                                        clientePlanEspecial = PlanUsuariocontrollerEsp.GetUltimoPlanDelClienteVigente(idcliente, cdgimnasio);
                                        if (clientePlanEspecial != null) // si se encuentra el plan
                                        {
                                            // Especial tells the caller which plan table the
                                            // cdplusu id belongs to.
                                            _getavails.Especial = true;
                                            _getavails.PUNTOS = clientePlanEspecial.plusu_puntosdisponibles.ToString();
                                            _getavails.TIQUETES = clientePlanEspecial.plusu_intcantidadtotaltiquetes.ToString();
                                            _getavails.cdplusu = clientePlanEspecial.cdplusuesp.ToString();
                                        }
                                        else
                                        {
                                            // ERROR no se encuentra el plan del usuario
                                            throw new Exception("El plan del usuario no existe");
                                        }
                                    }
                                    else
                                    {
                                        _getavails.Especial = false;
                                        _getavails.PUNTOS = cliPlanes.plusu_puntosdisponibles.ToString();
                                        _getavails.TIQUETES = cliPlanes.plusu_intcantidadtotaltiquetes.ToString();
                                        _getavails.cdplusu = cliPlanes.cdplusu.ToString();

                                    }

                                    // When a position is required, fila and col carry the seat
                                    // grid size. Otherwise they keep their default values.
                                    bool UBICACION = Convert.ToBoolean(datosClase.requierePosicion);
                                    if (UBICACION == true)
                                    {
                                        _getavails.UBICACION = "SI";
                                        _getavails.fila = Convert.ToInt32(datosClase.num_FilasPosiciones);
                                        _getavails.col = Convert.ToInt32(datosClase.num_ColumnasPosiciones);
                                    }
                                    else
                                    {
                                        _getavails.UBICACION = "NO";
                                    }

                                    listDatos.Add(_getavails);

                                    // A null or empty image URL falls back to the default class
                                    // image path.
                                    _getavails.urlImgClase = datosClase.url_imagen==null? "/images/Clases/defecto.jpg": datosClase.url_imagen == string.Empty ? "/images/Clases/defecto.jpg" : datosClase.url_imagen;


                                }
                            }
                        }
                    }
                    // Returns null instead of an empty list when no entry was built, for example
                    // because the flag was not "NO" or the class or schedule id was missing.
                    if (listDatos.Count == 0)
                    {
                        return null;
                    }


                    return listDatos;


                }



            }
            }





        }
    }
}
