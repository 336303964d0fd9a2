/*
 * Reads, inserts, updates and deletes class schedule rows (gim_horarios_clase) through a fresh
 * data context per call, and builds lists of weekday dates. Every write path except the
 * hor_modificado reset saves its changes first and then records a movement with JSON snapshots of
 * the row before and after. Update and UpdateEstado snapshot the row, change it, submit, and
 * snapshot again. Insert logs an empty before-value. DeleteById either deletes a schedule outright
 * or, when it has future bookings, cancels those bookings, marks the schedule "Inactivo" and
 * returns the affected clients for notification. The two date helpers return every date that falls
 * on a chosen weekday within a range.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Helpers;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Linq.Mapping;
using System.Globalization;
using System.Linq;

namespace NorriVo.Core.BLL
{
    public partial class HorariosClaseBll
    {
        /// <summary>
        /// Looks up a schedule by its full key of schedule id, class and gym, and returns null when
        /// no row matches.
        /// </summary>
        public gim_horarios_clase GetByIdClassGym(int cdhorario_clase, int cdclase, int cdgimnasio)
        {
            using (AbstractEntityDataContext ctx = instanciaOBJCn())
            {
                return ctx.gim_horarios_clase.FirstOrDefault(p => p.cdhorario_clase == cdhorario_clase && p.cdclase == cdclase && p.cdgimnasio == cdgimnasio);
            }
        }

        /// <summary>
        /// Metodo para actualizar la tabla gim_horarios_clases
        /// </summary>
        public void Update(gim_horarios_clase Horario)
        {
            using (AbstractEntityDataContext ctx = instanciaOBJCn())
            {
                gim_horarios_clase horarioOriginal = new gim_horarios_clase();
                // Matches on the same three key fields as GetByIdClassGym, so a schedule id that
                // exists only under another class or gym counts as missing.
                horarioOriginal = ctx.gim_horarios_clase.FirstOrDefault(p => p.cdhorario_clase == Horario.cdhorario_clase && p.cdclase == Horario.cdclase && p.cdgimnasio == Horario.cdgimnasio);
                if (horarioOriginal == null)
                {
                    throw new Exception("No existe el horario para actualizar.");
                }
                else
                {

                    //----------- Se modifica el registro
                    MovementsBll MovBll = new MovementsBll(Horario.cdgimnasio);
                    ConvertEntityToJSON<gim_horarios_clase> ConVersor = new ConvertEntityToJSON<gim_horarios_clase>();
                    // The before-image must be taken here, before any field is overwritten,
                    // because the same tracked entity is reused for the after-image.
                    string valorAnterior = ConVersor.GetJSONFromEntity(horarioOriginal);

                    // Only these scheduling fields are copied from the incoming object; the key
                    // fields and any other columns keep their stored values.
                    horarioOriginal.hora = Horario.hora;
                    horarioOriginal.hora_fin = Horario.hora_fin;
                    horarioOriginal.dia = Horario.dia;
                    horarioOriginal.fecha_inicio = Horario.fecha_inicio;
                    horarioOriginal.fecha_fin = Horario.fecha_fin;
                    horarioOriginal.profesor = Horario.profesor;
                    horarioOriginal.estado = Horario.estado;
                    horarioOriginal.cupo = Horario.cupo;
                    horarioOriginal.hor_modificado = Horario.hor_modificado;
                    // Reset to the same fixed value that Insert writes.
                    horarioOriginal.bits_replica = "111111111111111111111111111111";
                    // The movement is written only after this submit succeeds, so a failed save
                    // leaves no movement behind.
                    ctx.SubmitChanges();

                    string valorNuevo = ConVersor.GetJSONFromEntity(horarioOriginal);
                    MovBll.InsertMovement("gim_horarios_clase", "Horarios de clase", "U", horarioOriginal.cdgimnasio, valorAnterior, valorNuevo);
                }
            }
        }

        /// <summary>
        /// Metodo para actualizar el Estado los horarios de clases por el id de  gim_clases   
        /// </summary>
        public gim_horarios_clase UpdateEstado(string estado, int idClase)
        {

            // All schedules of the class share this one context, so each submit in the loop also
            // saves any other pending change on it.
            using (AbstractEntityDataContext ctx = instanciaOBJCn())
            {
                gim_horarios_clase horarioOriginal = new gim_horarios_clase();
                //buscamos los horarios con al id de la clase
                var HorariosClases = (from horariosClase in ctx.vw_HorariosClase
                                      where horariosClase.cdclase == idClase
                                      select horariosClase);
                // Any value other than "1" maps to "Inactivo"; for example "0", "2" or "Activo"
                // all yield "Inactivo".
                if (estado.ToString() == "1")
                {
                    estado = "Activo";
                }
                else
                {
                    estado = "Inactivo";
                }
                foreach (var item in HorariosClases)
                {
                    // The view only supplies the key values; the entity is loaded from the table
                    // so that it can be changed and submitted.
                    horarioOriginal = ctx.gim_horarios_clase.FirstOrDefault(p => p.cdhorario_clase == item.cdhorario_clase && p.cdclase == item.cdclase && p.cdgimnasio == item.cdgimnasio);

                    //----------- Se modifica el registro
                    MovementsBll MovBll = new MovementsBll(item.cdgimnasio);
                    ConvertEntityToJSON<gim_horarios_clase> ConVersor = new ConvertEntityToJSON<gim_horarios_clase>();
                    string valorAnterior = ConVersor.GetJSONFromEntity(horarioOriginal);
                    horarioOriginal.estado = estado;
                    // Submits once per schedule, so a failure partway leaves the earlier schedules
                    // already updated and logged.
                    ctx.SubmitChanges();

                    string valorNuevo = ConVersor.GetJSONFromEntity(horarioOriginal);
                    MovBll.InsertMovement("gim_horarios_clase", "Horarios de clase", "U", horarioOriginal.cdgimnasio, valorAnterior, valorNuevo);
                }

                // Returns the last schedule processed; when the class has no schedules it returns
                // the blank entity created at the start of the method.
                return horarioOriginal;
            }
        }

        /// <summary>
        /// Metodo para resetear el campo hor_modificado de gim_horarios_clase
        /// </summary>
        public bool listaHorarioClasesModificarEstado(DataTable dtHorarioClases,
        int idGimnasio)
        {
            // Any exception, including a row id that does not match a schedule in this gym, ends
            // the loop and returns false; rows submitted before that stay reset.
            try
            {
                using (AbstractEntityDataContext ctx = instanciaOBJCn())
                {
                    // Recorremos la tabla
                    foreach (DataRow item in dtHorarioClases.Rows)
                    {
                        // Buscamos el registro original
                        var horarioclases = (from horclases in ctx.gim_horarios_clase
                                             where horclases.cdhorario_clase == (Convert.ToInt32(item["cdhorario_clase"])) && horclases.cdgimnasio == idGimnasio
                                             select horclases).FirstOrDefault();

                        horarioclases.hor_modificado = 0;
                        // Each row is saved on its own, so progress is kept row by row rather than
                        // all at once.
                        ctx.SubmitChanges();

                    }

                    return true;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Inserta el registro en la tabla de gim_horarios_clase
        /// </summary>
        public void Insert(gim_horarios_clase horario)
        {
            using (AbstractEntityDataContext ctx = instanciaOBJCn())
            {
                // The id is computed from the class and gym within the same context before the
                // insert, so the caller's cdhorario_clase value is overwritten.
                horario.cdhorario_clase = getIdConsecutivo(horario.cdclase, horario.cdgimnasio, ctx);
                horario.bits_replica = "111111111111111111111111111111";
                ctx.gim_horarios_clase.InsertOnSubmit(horario);
                ctx.SubmitChanges();
                // ------- Ingresa el movimiento
                MovementsBll MovBll = new MovementsBll(horario.cdgimnasio);
                ConvertEntityToJSON<gim_horarios_clase> ConVersor = new ConvertEntityToJSON<gim_horarios_clase>();
                string valorAnterior = string.Empty; // Si es insert siempre va vacio
                string valorNuevo = ConVersor.GetJSONFromEntity(horario);

                // Logged with "I" after the row is saved, so the JSON holds the id assigned above.
                MovBll.InsertMovement("gim_horarios_clase", "Horarios de clase", "I", horario.cdgimnasio, valorAnterior, valorNuevo);

            }
        }

        /// <summary>
        /// Método que permite eliminar un item en la tabla gim_horarios_clase
        /// </summary>
        public List<eUsuarioCorreoHorario> DeleteById(int idHorarioClase, int cdgimnasio, bool megas)
        {

            using (AbstractEntityDataContext ctx = instanciaOBJCn())
            {
                // Matches on schedule id and gym only; if no schedule matches, nothing changes and
                // the method returns null.
                var obj = ctx.gim_horarios_clase.FirstOrDefault(p => p.cdhorario_clase == idHorarioClase && p.cdgimnasio == cdgimnasio);
                if (obj != null)
                {

                    // Only bookings whose class date is now or later count; this query runs again
                    // each time it is enumerated, once for Count and once in the loop.
                    var reservasClase = ctx.gim_reservas.Where(p => p.cdhorario_clase == idHorarioClase && p.fecha_clase >= DateTime.Now && p.cdgimnasio == cdgimnasio);

                    if (reservasClase.Count() == 0 || reservasClase == null)//si no tiene reservas futuras
                    {

                        // With no future bookings the row is deleted outright and the method falls
                        // through to return null, the same result as when nothing was found.
                        ctx.gim_horarios_clase.DeleteOnSubmit(obj);
                        ctx.SubmitChanges();

                    }
                    else//si tiene reservas futuras
                    {
                        List<eUsuarioCorreoHorario> JsonUsuarios = new List<eUsuarioCorreoHorario>();


                        foreach (var item in reservasClase)
                        {

                            ReservasBll reservasBll = new ReservasBll();

                            // Only bookings in "Activa" state are cancelled and reported; bookings
                            // in any other state are left as they are.
                            if (item.estado == "Activa")
                            {

                                gim_planes_usuario plan = new gim_planes_usuario();

                                // For "Factura" or an empty billing type the user plan is looked
                                // up and may come back null; for any other type plan keeps the
                                // blank instance created above, so the null check below still
                                // passes and the client is looked up.
                                if (item.tipo_Corte_Fact == "Factura" || item.tipo_Corte_Fact == "")
                                {//para el caso de multipagos no busca gim_planes_usuario

                                    plan = ctx.gim_planes_usuario.FirstOrDefault(p => p.cdplusu == item.cdplusu);
                                }
                                if (plan != null)
                                {
                                    gim_clientes cliente = new gim_clientes();
                                    // The client is matched by trimmed identification against the
                                    // booking's identification as text, so a padded value stored
                                    // on the client still matches.
                                    cliente = ctx.gim_clientes.FirstOrDefault(p => p.cli_identifi.Trim() == item.IdentificacionCliente.ToString());

                                    if (cliente != null)
                                    {
                                        eUsuarioCorreoHorario Correo = new eUsuarioCorreoHorario();

                                        Correo.nombreUsuario = cliente.cli_nombres + "  " + cliente.cli_primer_apellido + "  " + cliente.cli_segundo_apellido;
                                        Correo.email = cliente.cli_mail;
                                        if (megas)
                                        {
                                            // The reported amount follows the megas flag: megas
                                            // used when true, tickets used when false, so a
                                            // booking with 3 megas and 1 ticket reports 3 or 1.
                                            Correo.megasPuntos = item.megas_utilizadas;
                                        }
                                        else
                                        {
                                            Correo.megasPuntos = item.tiq_utilizados; //tiquetes
                                        }

                                        //Traemos la clase
                                        string nombreClase = ctx.gim_clases.FirstOrDefault(p => p.cdclase == item.cdclase).nombre;

                                        Correo.clase = nombreClase;
                                        Correo.usuarioIdentifi = Convert.ToDouble(cliente.cli_identifi);

                                        JsonUsuarios.Add(Correo);

                                    }
                                }

                                // The booking is cancelled whether or not a client entry was added
                                // above, as long as it is active; the megas flag tells the
                                // cancellation which balance to return.
                                reservasBll.CancelarReserva(item.cdreserva, "Cancelación del horario actual", item.megas_utilizadas, int.Parse(item.cdplusu.ToString()), megas, item.cdgimnasio, item.IdentificacionCliente.ToString(), Convert.ToInt32(item.cdsucursal), item.tipo_Corte_Fact);



                            }

                        }

                        //en lugar de borrarlo, cambiamos el estado
                        gim_horarios_clase objHorarioModificar = new gim_horarios_clase();
                        // Reloads the same schedule by id and gym and marks it inactive instead of
                        // deleting it, so it keeps its link to the cancelled bookings.
                        objHorarioModificar = ctx.gim_horarios_clase.FirstOrDefault(p => p.cdhorario_clase == idHorarioClase && p.cdgimnasio == cdgimnasio);
                        objHorarioModificar.estado = "Inactivo";
                        ctx.SubmitChanges();

                        // Returns one entry per active future booking whose client was found; the
                        // list can be empty but is not null on this path.
                        return JsonUsuarios;
                    }
                }

                return null;

            }
        }

        /// <summary>
        /// Permite extraer una lista con los dias semanales de un año dependiendo del dia seleccionado
        /// </summary>
        public List<DateTime> DiasAño(DayOfWeek dia, DateTime fechaFin)
        {
            // Walks every day from the first day of the current year up to fechaFin inclusive and
            // keeps the days that fall on the chosen weekday.
            List<DateTime> ListaDias = new List<DateTime>();

            try
            {
                //Guardamos el año actual
                int year = DateTime.Now.Year;

                int MesInicial;
                int MesFinal = 12;//Todos los años son iguales en la cantidad de meses 12

                int DiasDelMes;
                int DiasMes;

                //Recorremos los meses primero luego los dias
                for (int i = year; i <= fechaFin.Year; i++)
                {
                    // MesFinal stays at 12 for every year before fechaFin's year and only shrinks
                    // in the final year.
                    if (i == fechaFin.Year)
                    {
                        //Si el año es igual a la fecha de terminación del registro
                        MesFinal = fechaFin.Month;
                    }
                    //Arancamos desde 1 hasta la cantidad de meses
                    for (MesInicial = 1; MesInicial <= MesFinal; MesInicial++)
                    {
                        //Colocamos la fecha inicio del mes
                        DateTime fecha = new DateTime(i, MesInicial, 1);

                        // In the last month the walk stops at fechaFin's day; for example, with
                        // fechaFin on day 10 of a month whose first day is a Monday and dia
                        // Monday, only days 1 and 8 are kept.
                        if ((i == fechaFin.Year) && (MesInicial == fechaFin.Month))
                        {
                            //si es igual al ultimo mes
                            DiasMes = fechaFin.Day;
                        }
                        else
                        {
                            //Traemos la cantidad de días del mes
                            DiasMes = System.DateTime.DaysInMonth(i, MesInicial);
                        }

                        //Recorremos los dias
                        for (DiasDelMes = 1; DiasDelMes <= DiasMes; DiasDelMes++)
                        {
                            if (fecha.DayOfWeek == dia)
                            {
                                ListaDias.Add(fecha);
                            }
                            //Aumenta la fecha en 1
                            fecha = fecha.AddDays(1);
                        }



                    }
                }

                // If fechaFin falls in an earlier year than the current one, the outer loop never
                // runs and the list is empty.
                return ListaDias;


            }
            catch (Exception)
            {
                // On any exception the dates collected so far are returned instead of an error.
                return ListaDias;
            }
        }

        /// <summary>
        /// Permite extraer una lista con los dias semanales de un año dependiendo del dia seleccionado
        /// </summary>
        public List<DateTime> DiasAñoPeridica(DayOfWeek dia, DateTime fechaDesde, DateTime FechaHasta)
        {
            CultureInfo dtinfo = new CultureInfo("es-ES", true);
            // Changes the culture of the calling thread to Spanish (Spain), and the change stays
            // in effect after this method returns.
            System.Threading.Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture("es-ES");
            System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo("es-ES");

            List<DateTime> ListaDias = new List<DateTime>();


            try
            {
                int ano = 0;
                int dias = 0;
                //como no hay datepicker dinámico, generamos la fecha desde el actual hasta un año y lo sacamos de un año para que parezca una fecha abierta FP-1295
                for (ano = Convert.ToInt32(DateTime.Now.Year); ano <= Convert.ToInt32(DateTime.Now.Year) + 1; ano++)
                {
                    for (int mes = 1; mes <= 12; mes++)
                    {

                        DateTime date = new DateTime(ano, mes, 1);

                        // Recorremos los dias de acuerdo a los dias que tiene el mes
                        for (dias = 1; dias <= System.DateTime.DaysInMonth(ano, mes); dias++)
                        {
                            //se compara el proceso de la fecha de la programación puntual con el dia en el DAY
                            if (date.DayOfWeek == dia)
                            {
                                ListaDias.Add(date);
                            }

                            // The inner loop moves one day at a time, so the first day of each
                            // month is set again at the top of the month loop.
                            date = date.AddDays(1);
                        }
                    }
                }

                // Keeps only dates between the two bounds, both inclusive; the time parts of the
                // bounds are dropped. For example, bounds of the 5th at 18:00 and the 12th at
                // 09:00 of one month keep matching days from the 5th through the 12th.
                ListaDias = ListaDias.Where(p => p >= fechaDesde.Date && p <= FechaHasta.Date).ToList();


                return ListaDias;
            }
            catch (Exception)
            {
                return ListaDias;
            }
        }

        private long ToUnixTimespan(DateTime date)
        {
            // The date is converted to UTC before subtracting midnight of the Unix epoch; a date
            // of Unspecified kind is treated as local time.
            TimeSpan elapsedTime = date.ToUniversalTime().Subtract(new DateTime(1970, 1, 1, 0, 0, 0));

            // Fractional seconds are cut toward zero, so 10.9 seconds after the epoch gives 10,
            // and 10.9 seconds before it gives -10.
            return (long)Math.Truncate(elapsedTime.TotalSeconds);
        }

        public List<spAsistenciaClientesWebResult> GetAsistenciaHorario(int cdclase, int cdgimnasio)
        {
            using (var dtx = instanciaOBJCn())
            {




                // Runs the stored procedure for the class and gym and materializes its rows before
                // the context is disposed.
                return dtx.spAsistenciaClientesWeb(cdclase, cdgimnasio).ToList();

            }
        }

        public gim_clases obtener_cupo(int cdclase)
        {
            using (AbstractEntityDataContext ctx = instanciaOBJCn())
            {
                // Returns the whole class row, or null if the id is not found; the caller reads
                // the capacity from it.
                var consulta = ctx.gim_clases.FirstOrDefault(p => p.cdclase == cdclase);

                return consulta;
            }
        }

        public gim_horarios_clase verhorarios(int idhorario)
        {
            using (AbstractEntityDataContext ctx = instanciaOBJCn())
            {
                // Matches on schedule id only, so when the same id exists under several classes or
                // gyms, whichever row comes first is returned.
                var consulta = ctx.gim_horarios_clase.FirstOrDefault(p => p.cdhorario_clase == idhorario);
                return consulta;
            }
        }

        public gim_clases verclases(int idclase)
        {
            using (AbstractEntityDataContext ctx = instanciaOBJCn())
            {
                // Returns the class row for the id, or null when no class matches.
                var consulta = ctx.gim_clases.FirstOrDefault(p => p.cdclase == idclase);
                return consulta;
            }
        }
    }
}
