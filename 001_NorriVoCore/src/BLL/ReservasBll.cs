using System;
using System.Collections.Generic;
using System.Linq;
using NorriVo.Core.DAL;
using System.Data.SqlClient;
using System.Data;

namespace NorriVo.Core.BLL
{
    public partial class ReservasBll
    {
        /// <summary>
        /// Gym code held by this instance; the parameterless constructor leaves it at 0, and the
        /// methods shown take the gym code as an argument instead of reading this field.
        /// </summary>
        int _cdgimnasio = 0;
        public ReservasBll(int cdgimnasio)
        {
            this._cdgimnasio = cdgimnasio;
        }
        public ReservasBll()
        {
            _cdgimnasio = 0;
        }
        /// <summary>
        /// Devuelt aesl udltima rsrva DE UN CLIENTE
        /// </summary>
        /// <param name="IdReserva"></param>
        /// <returns></returns>
        public DateTime UltimaReservaR(int IdReserva)
        {
            using (var db = instanciaOBJCn())
            {
                // Throws if no reservation has this code, since the lookup uses First.
                string IdentificacionClientes = getIdentificacionClientedb(IdReserva, db);
                var query = (from a in db.gim_reservas
                             where a.IdentificacionCliente == IdentificacionClientes
                             orderby a.fecha_ultima_reserva descending
                             select a).Select(a => a.fecha_ultima_reserva);
                // First throws when the member has no reservations; the newest
                // fecha_ultima_reserva is returned because of the descending order.
                return query.First();
            }
        }
        public string getIdentificacionCliente(int IdReserve)
        {
            using (var db = instanciaOBJCn())
            {
                var IdentificacionCliente = (from a in db.gim_reservas
                                             where a.cdreserva == IdReserve
                                             select a.IdentificacionCliente).First().ToString();
                return IdentificacionCliente;
            }
        }
        /// <summary>
        /// Uses the caller's context so the lookup runs inside the caller's open connection instead
        /// of opening another one.
        /// </summary>
        public string getIdentificacionClientedb(int IdReserve, AbstractEntityDataContext db)
        {
            var IdentificacionCliente = (from a in db.gim_reservas
                                         where a.cdreserva == IdReserve
                                         select a.IdentificacionCliente).First().ToString();
            return IdentificacionCliente;
        }
        public List<gim_reservas> GetListaReservas(int cdgimnasio)
        {
            using (var db = instanciaOBJCn())
            {
                var reserv = (from z in db.gim_reservas
                              where z.cdgimnasio == cdgimnasio && (z.estado == "Activa" || z.estado=="Asistio")
                              select z).ToList();
                return reserv;
            }
        }

        //CONSULTA PARA LA PREVENTA
        public gim_clases GetListaPosicionDisponibleByClass(int cdgimnasio, int idclase)
        {
            using (var db = instanciaOBJCn())
            {
                return (from z in db.gim_clases
                        where z.cdgimnasio == cdgimnasio && z.cdclase == idclase && z.estado == 1 && z.requierePosicion == true
                        select z).FirstOrDefault();
            }
        }

        /// <summary>
        /// Metodo que optiene la lista de las reservas del cliente por dia actual
        /// /// tipo 1 es que se debe consultar una venta rapida sobre el dia actual
        //  // tipo 2 es que se debe consultar un rango de fechas para hayar la cantidad de reservas en un determinada semana
        /// 
        /// unicamente me trye las reservas de las ventas rapidas del dia actual
        /// </summary>
        /// <param name="cdgimnasio"></param>
        /// <param name="identificacion"></param>
        /// <param name="tipo"></param>
        /// <param name="desde"></param>
        /// <param name="hasta"></param>
        /// <returns></returns>
        public List<gim_reservas> GetListaReservasClienteDiaSemana(int cdgimnasio, string identificacion, int tipo, DateTime desde, DateTime hasta)
        {
            using (var db = instanciaOBJCn())
            {
                // tipo 1 compares only the date of desde and ignores hasta; tipo 2 uses the
                // inclusive range desde..hasta by date; any other value returns null rather than
                // an empty list.
                if (tipo == 1)
                {
                    var reserv = (from z in db.gim_reservas
                                  where z.cdgimnasio == cdgimnasio && z.estado != "Anulada" && z.fecha_clase.Date == desde.Date && z.IdentificacionCliente == identificacion
                                  select z).ToList();
                    return reserv;
                }
                else
                      if (tipo == 2)
                {
                    var reserv = (from z in db.gim_reservas
                                  where z.cdgimnasio == cdgimnasio && z.estado != "Anulada" && z.fecha_clase.Date >= desde.Date && z.fecha_clase.Date <= hasta.Date && z.IdentificacionCliente == identificacion
                                  select z).ToList();
                    return reserv;
                }
                else
                    return null;

            }
        }
        /// <summary>
        /// Obtener reserva por código
        /// </summary>
        /// <param name="cdreserva"></param>
        /// <returns></returns>
        public gim_reservas GetById(int cdreserva)
        {
            using (var db = instanciaOBJCn())
            {
                return db.gim_reservas.FirstOrDefault(p => p.cdreserva.Equals(cdreserva));
            }
        }
        /// <summary>
        /// The client's reservations from today on that are not cancelled ("Anulada"), soonest
        /// first, as a table: cdreserva, cdclase, nombre_clase, cdhorario_clase, fecha_clase,
        /// estado, cdplusu, tipo_Corte_Fact ("Factura" or courtesy), tiq_vigentes_al_reservar and
        /// tiquetesTotales (0 here; the callers fill it from the plan).
        /// </summary>
        public DataTable GetMisReservasTiquetes(string Idenfiticacion, int cdgimnasio)
        {
            return GetMisReservasTiquetes2(Idenfiticacion, cdgimnasio, 0);
        }

        /// <summary>
        /// As GetMisReservasTiquetes, only for the classes scheduled at branch sucursal (the
        /// schedule's sede); 0 means every branch.
        /// </summary>
        public DataTable GetMisReservasTiquetes2(string Idenfiticacion, int cdgimnasio, int sucursal)
        {
            using (var db = instanciaOBJCn())
            {
                DateTime hoy = DateTime.Today;
                var reservas = (from r in db.gim_reservas
                                join hc in db.gim_horarios_clase on r.cdhorario_clase equals hc.cdhorario_clase
                                join cl in db.gim_clases on r.cdclase equals cl.cdclase
                                where r.IdentificacionCliente == Idenfiticacion && r.cdgimnasio == cdgimnasio
                                && cl.cdgimnasio == cdgimnasio && r.estado != "Anulada" && r.fecha_clase >= hoy
                                && (sucursal == 0 || hc.sede == sucursal)
                                orderby r.fecha_clase
                                select new
                                {
                                    cdreserva = r.cdreserva,
                                    cdclase = r.cdclase,
                                    nombre_clase = cl.nombre,
                                    cdhorario_clase = r.cdhorario_clase,
                                    fecha_clase = r.fecha_clase,
                                    estado = r.estado,
                                    cdplusu = r.cdplusu,
                                    tipo_Corte_Fact = r.tipo_Corte_Fact,
                                    tiq_vigentes_al_reservar = r.tiq_vigentes_al_reservar,
                                    tiquetesTotales = 0
                                }).ToList();

                FuncionesGenerales fg = new FuncionesGenerales();
                DataTable dt = fg.LINQToDataTable(reservas);
                dt.TableName = "MisReservasTiquetes";
                return dt;
            }
        }

        public List<vw_ListaMisReservas> GetMisReservas(string Idenfiticacion, int cdgimnasio)
        {
            using (var db = instanciaOBJCn())
            {
                return db.vw_ListaMisReservas.Where(p =>
                                                      p.IdentificacionCliente == Idenfiticacion &&
                                                      p.cdgimnasio == cdgimnasio).ToList();
            }
        }
        /// <summary>
        /// Metodo para obtener la cantidad de reservas de un plan hasta una fecha determinada
        /// </summary>
        /// <param name="codigoPlan"></param>
        /// <returns></returns>
        public int reservasAnterioresFecha(int codigoPlan,DateTime fechaClaseActual)
        {
            using (var db = instanciaOBJCn())
            {
                // Counts reservations of the plan up to and including fechaClaseActual, comparing
                // full date and time; cancelled ("Anulada") ones are left out.
                int reservasAnt = db.gim_reservas.Count(t => t.cdplusu == codigoPlan && t.fecha_clase <= fechaClaseActual && t.estado != "Anulada");
                return reservasAnt;
            }
        }

        /// <summary>
        /// Metodo para obtener la cantidad de reservas de un plan
        /// </summary>
        /// <param name="codigoPlan"></param>
        /// <returns></returns>
        public int reservasAnteriores(int codigoPlan)
        {
            using (var db = instanciaOBJCn())
            {
                // Counts every non-cancelled reservation of the plan regardless of date.
                int reservasAnt = db.gim_reservas.Count(t => t.cdplusu == codigoPlan && t.estado != "Anulada");
                return reservasAnt;
            }
        }
        /// <summary>
        /// Obtener reserva por Codigo de Gimnasio
        /// </summary>
        /// <param name="cdgimnasio"></param>
        /// <returns></returns>
        public System.Linq.IQueryable<vw_ListaReservas> GetByGym(int cdgimnasio)
        {
            using (var db = instanciaOBJCn())
            {
                // The rows are read before the context is disposed, so the result can be
                // enumerated after the method returns.
                return db.vw_ListaReservas.Where(p => p.cdgimnasio.Equals(cdgimnasio)).ToList().AsQueryable();
            }
        }
        /// <summary>
        /// Obtener Informacion de la clase para asignar reservas
        /// </summary>
        /// <param name="cdhorario"></param>
        /// <returns></returns>
        public vw_DatosReserva GetBycdhorario_clase(int cdhorario_clase)
        {
            using (var db = instanciaOBJCn())
            {
                return db.vw_DatosReserva.FirstOrDefault(p => p.cdhorario_clase == cdhorario_clase);
            }
        }
        /// <summary>
        /// Obtener Informacion del recibo
        /// </summary>
        /// <param name="idReserva"></param>
        /// <returns></returns>
        public vw_DatosRecibo GetDatosRecibo(int idReserva)
        {
            using (var db = instanciaOBJCn())
            {
                return db.vw_DatosRecibo.FirstOrDefault(p => p.cdreserva == idReserva);
            }
        }
        /// <summary>
        /// Obtener Informacion de la proxima clase del cliente
        /// </summary>
        /// <param name="Identificacion"></param>
        /// <returns></returns>
        public sp_dias_planResult obtener_dias_plan(string Identificacion)
        {
            using (var db = instanciaOBJCn())
            {
                // Returns null when the procedure yields no rows.
                return db.sp_dias_plan(Identificacion).FirstOrDefault();
            }
        }

        /// <summary>
        /// Obtener los datos del plan para reservar.
        /// </summary>
        /// <param name="gim_planesvverificacion"></param>
        /// <returns></returns>
        public vw_DatosPlanReserva GetFirsPlanVigente(int cdgimnasio, string plusu_identifi_cliente, bool megas)
        {
            using (var db = instanciaOBJCn())
            {
                if (megas == true)
                {
                    // Only plans whose plusu_puntosdisponibles is above zero are considered; the
                    // other branch filters on plusu_intcantidadtotaltiquetes instead, so the same
                    // member can get a different plan depending on megas.
                    var megasPlusUSu = db.vw_DatosPlanReserva.Where(p => p.cdgimnasio == cdgimnasio && p.plusu_identifi_cliente == plusu_identifi_cliente && p.plusu_puntosdisponibles > 0);
                    vw_DatosPlanReserva fisrigualplus_megas = null;
                    // Picks the plan with the earliest plusu_fecha_inicio among those not yet
                    // expired (plusu_fecha_vcto >= now). Example: plans starting on day 1 and day
                    // 10, both still valid, give the day 1 plan. Returns null when every plan has
                    // expired or none matches.
                    foreach (var row in megasPlusUSu)
                    {
                        if (fisrigualplus_megas == null)
                        {
                            // Expired rows are skipped until the first valid one is found; after
                            // that each row must still be unexpired to replace the current choice.
                            if (row.plusu_fecha_vcto >= DateTime.Now)
                            {
                                fisrigualplus_megas = new vw_DatosPlanReserva();
                                fisrigualplus_megas = row;
                            }
                            else
                            {
                                // como la fecha de vto es menor debe preguntar si las fechas son null para desendo al siguiente.
                                //por esto continuo y en el siguiente ciclo me evaluará el rango de fecha del plan
                                continue;
                            }

                        }
                        else
                        {
                            // como fue ecvalurado previeamente, solo valido si larelacion de fecha
                            //la inicial es menor a la actuale y la final es mayor a la actual
                            if (row.plusu_fecha_inicio < fisrigualplus_megas.plusu_fecha_inicio && row.plusu_fecha_vcto >= DateTime.Now)
                            {
                                fisrigualplus_megas = row;
                            }
                        }
                    }
                    return fisrigualplus_megas;
                }
                else
                {
                    // Same earliest-start selection as the megas branch, but filtered by remaining
                    // tickets rather than points.
                    var plusUSu = db.vw_DatosPlanReserva.Where(p => p.cdgimnasio == cdgimnasio && p.plusu_identifi_cliente == plusu_identifi_cliente && p.plusu_intcantidadtotaltiquetes > 0);
                    vw_DatosPlanReserva fisrigualplus = null;
                    foreach (var row in plusUSu)
                    {
                        if (fisrigualplus == null)
                        {
                            if (row.plusu_fecha_vcto >= DateTime.Now)
                            {
                                fisrigualplus = new vw_DatosPlanReserva();
                                fisrigualplus = row;
                            }
                            else
                            {
                                // como la fecha de vto es menor debe preguntar si las fechas son null para desendo al siguiente.
                                //por esto continuo y en el siguiente ciclo me evaluará el rango de fecha del plan
                                continue;
                            }

                        }
                        else
                        {
                            // como fue ecvalurado previeamente, solo valido si larelacion de fecha
                            //la inicial es menor a la actuale y la final es mayor a la actual
                            if (row.plusu_fecha_inicio < fisrigualplus.plusu_fecha_inicio && row.plusu_fecha_vcto >= DateTime.Now)
                            {
                                fisrigualplus = row;
                            }
                        }
                    }
                    return fisrigualplus;
                }
            }
        }

        /// <summary>
        /// Metodo que obtiene el la lista de intensidad de un cliente
        /// </summary>
        /// <param name="cdclaseint"></param>
        /// <returns></returns>
        public Helpers.eListaIntensidad GetListaIntensidad(int cdclaseint)
        {

            using (var db = instanciaOBJCn())
            {
                Helpers.eListaIntensidad newlista = new Helpers.eListaIntensidad();

                // If the class code is not found, the three text fields keep their defaults.
                gim_clases existe = new gim_clases();
                existe = db.gim_clases.FirstOrDefault(p => p.cdclase == cdclaseint);

                if (existe != null)
                {

                    // The numbers are joined as they are stored. Example: intensidad_alta 500
                    // gives "Alta (500) calorias".
                    newlista.alta = "Alta (" + existe.intensidad_alta + ") calorias";
                    newlista.media = "Media (" + existe.intensidad_media + ") calorias";
                    newlista.baja = "Baja (" + existe.intensidad_baja + ") calorias";

                }

                return newlista;
            }



        }
        /// <summary>
        /// Metodo que devuelve la lista de cosultas disponibles de una clase para reservar
        /// </summary>
        /// <param name="cdgimnasio"></param>
        /// <param name="cdclase"></param>
        /// <returns></returns>
        public int GetCuposDisponiblesReserva(int cdgimnasio, int cdclase, DateTime dtfechaClase)
        {
            using (var db = instanciaOBJCn())
            {
                // The gym filter is applied twice; the second Where already restricts cdgimnasio
                // again.
                var lstClase = db.vw_ListaReservas.Where(p => p.cdgimnasio == cdgimnasio);
                // fecha_clase is compared exactly, time included, and only "Activa" and "Asistio"
                // count as taking a place.
                int total = lstClase.Where(x => x.cdgimnasio == cdgimnasio && x.cdclase == cdclase && x.fecha_clase == dtfechaClase && (x.estado == "Activa" || x.estado == "Asistio")).Count();

                return total;
            }
        }


        /// <summary>
        /// este meotos captura la cantidad de reservas que van con los paramtros que logre recibir de una clase del dia,
        /// se toma la ruta por parametros ya que este proceso nesitaba ser rapido en ejecucion para la consulta actual
        /// </summary>
        /// <param name="Fecha"></param>
        /// <param name="Hora"></param>
        /// <param name="cdgimnasio"></param>
        /// <param name="cdhorario_clase"></param>
        /// <returns></returns>
        public int spClasesReservadas(string Fecha, TimeSpan Hora, int cdgimnasio, int cdhorario_clase)
        {
            using (var db = instanciaOBJCn())
            {
                String Connstring = db.Connection.ConnectionString;
                SqlConnection cn = new SqlConnection(Connstring);
                SqlCommand Sqlcmd1 = new SqlCommand("[spConsultarDatosClase]", cn);
                Sqlcmd1.CommandType = System.Data.CommandType.StoredProcedure;
                string FechaTemp1 = Convert.ToString(Fecha);
                // Keeps only the first 10 characters, so Fecha must be at least 10 characters long
                // or Substring throws. Example: "2020-05-07 00:00" becomes "2020/05/07".
                FechaTemp1 = FechaTemp1.Substring(0, 10).Trim();
                // Dashes become slashes before the date is sent to the procedure as text.
                FechaTemp1 = FechaTemp1.Replace("-", "/");
                string HoraTemp1 = Convert.ToString(Hora);
                // A timeout of 0 lets the command wait with no limit.
                Sqlcmd1.CommandTimeout = 0;
                Sqlcmd1.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                Sqlcmd1.Parameters.AddWithValue("@cdhorario", cdhorario_clase);
                Sqlcmd1.Parameters.AddWithValue("@Fecha", FechaTemp1);
                Sqlcmd1.Parameters.AddWithValue("@Hora", HoraTemp1);
                DataTable dtClase = new DataTable("Clases");
                // Fill opens and closes the connection by itself when it is closed, so the
                // explicit Close afterwards has no connection left open to shut.
                SqlDataAdapter da = new SqlDataAdapter(Sqlcmd1);
                da.Fill(dtClase);
                cn.Close();
                // The result is the number of rows the procedure returns, not a value read from
                // any column.
                return dtClase.Rows.Count;

            }
        }

        /// <summary>
        /// Obtener la cantidad de reservas por clase y fecha clase
        /// </summary>
        /// <param name="cdgimnasio"></param>
        /// <param name="cdclase"></param>
        /// <returns></returns>
        public int reservasDeClase(int cdgimnasio, int cdclase, DateTime dtfechaClase)
        {
            using (var db = instanciaOBJCn())
            {
                int total = 0;

                // Counts any status other than "Anulada", so this can be larger than
                // GetCuposDisponiblesReserva for the same class and date.
                total = db.gim_reservas.Where(x => x.cdgimnasio == cdgimnasio && x.cdclase == cdclase && x.fecha_clase == dtfechaClase && x.estado != "Anulada").Count();

                return total;
            }
        }


        /// <summary>
        /// Optenemos el Total de reservas de una calse determinada
        /// </summary>
        /// <param name="cdgimnasio"></param>
        /// <param name="cdclase"></param>
        /// <param name="dtfechaClase"></param>
        /// <returns></returns>
        public int reservasDeClase2(int cdgimnasio, int cdclase, int cdHorario_Clase, DateTime dtfechaClase)
        {
            using (var db = instanciaOBJCn())
            {
                int total = 0;

                // Narrows the count to one schedule slot and to "Activa" only; attended
                // ("Asistio") bookings are left out.
                total = db.gim_reservas.Where(x => x.cdgimnasio == cdgimnasio && x.cdclase == cdclase && x.cdhorario_clase == cdHorario_Clase && x.fecha_clase == dtfechaClase && x.estado == "Activa").Count(); ;

                return total;
            }
        }

        /// <summary>
        /// Obtener las reservas activas del gimnasio.
        /// </summary>
        /// <param name="cdgimnasio"></param>
        /// <returns></returns>
        public List<gim_reservas> GetAllreservasDeClase(int cdgimnasio)
        {
            using (var db = instanciaOBJCn())
            {
                // Returns only the "Activa" reservations; cancelled and attended ones are left
                // out.
                var reservasClase = (from R in db.gim_reservas
                                     where R.cdgimnasio == cdgimnasio && R.estado == "Activa"
                                     select R).ToList();

                return reservasClase;
            }
        }




        /// <summary>
        /// Obtiene las reservas que no han sido anuladas
        /// </summary>
        /// <param name="cdgimnasio"></param>
        /// <returns></returns>
        public List<gim_reservas> GetNotAnulatedReserve(int cdgimnasio)
        {
            using (var db = instanciaOBJCn())
            {
                var reservasClase = (from R in db.gim_reservas
                                     where R.cdgimnasio == cdgimnasio && R.estado != "Anulada"
                                     select R).ToList();

                return reservasClase;
            }
        }



        /// <summary>
        /// Metodo que obtine las ireservas que seran modificadas e informadas por mail sobre la modificación del horario de una clase.
        /// </summary>
        /// <param name="cdgimnasio"></param>
        /// <param name="cdclase"></param>
        /// <returns></returns>
        public List<Pa_ReservasCorreoCambioHorarioResult> GetReservasEnvioMailCambioHorario(int cdgimnasio, int cdHorarioClase)
        {
            using (var db = instanciaOBJCn())
            {
                var lstsletreservasClase = db.Pa_ReservasCorreoCambioHorario(cdgimnasio, cdHorarioClase).ToList();

                return lstsletreservasClase;
            }
        }

    }
}
