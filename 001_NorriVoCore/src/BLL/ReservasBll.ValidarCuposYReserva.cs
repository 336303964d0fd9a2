/*
 * Business logic for gym class reservations. It changes reservation states, checks a new
 * reservation against duplicates and occupied spots, checks whether a plan covers a class, and
 * counts a client's reservations per day or per week for limits. Each method except listReserveAPI
 * opens its own data context through instanciaOBJCn, which chooses the gym from the shared
 * _cdgimnasio field, and disposes it before returning. listReserveAPI builds a context only to
 * borrow its connection string, then calls a stored procedure through ADO.NET.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Data.SqlClient;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;

namespace NorriVo.Core.BLL
{
    /// <summary>Capa logica para las Reservaciones</summary>
    public partial class ReservasBll
    {
        #region cambiarEstado
        /// <summary>
        /// Finds the reservation by id within the gym and saves the new state. Returns false and
        /// saves nothing when no row matches.
        /// </summary>
        public bool CambiarEstadoReservaAsistenciaNET(int idReserva, int idGimnasio, string estado)
        {
            using (var abstractConnectionAjuste = instanciaOBJCn())
            {
                var objReserva = abstractConnectionAjuste.gim_reservas.FirstOrDefault(p => p.cdreserva == idReserva && p.cdgimnasio == idGimnasio);
                if (objReserva != null)
                {
                    // bits_replica is overwritten with this fixed string on every state change
                    // made here, together with estado.
                    objReserva.bits_replica = "111111111111111111111111111111";
                    objReserva.estado = estado;
                    abstractConnectionAjuste.SubmitChanges();
                    return true;
                }
                return false;
            }
        }
        #endregion cambiarEstado

        #region non-query

        #region reservas
        /// <summary>
        /// Clears res_modificado for the reservation named by each row's cdreserva within
        /// idGimnasio. Changes are submitted row by row, so rows processed before an exception stay
        /// saved. Any exception inside the loop is swallowed and the method returns false.
        /// </summary>
        public bool listaReservasModificarEstado(System.Data.DataTable dtReservas, int idGimnasio)
        {

            using (var abstractConnection = instanciaOBJCn())
            {
                try
                {
                    foreach (System.Data.DataRow item in dtReservas.Rows)
                    {
                        var obj = abstractConnection.gim_reservas.Where(reservas => reservas.cdreserva == Convert.ToInt32(item["cdreserva"]) && reservas.cdgimnasio == idGimnasio).FirstOrDefault();
                        obj.res_modificado = 0;
                        abstractConnection.SubmitChanges();
                    }
                    return true;
                }
                catch
                {
                    return false;
                }
            }
        }

        /// <summary>Valida los cupos de la clase antes de insertar</summary>
        /// <returns>-1 si el cliente ya tiene la reserva, -2 si la ubicacion esta ocupada, 0 si es valida</returns>
        /// <param name="entity">La reserva a validar</param>
        public int validarCuposYReserva(gim_reservas entity)
        {
            using (var abstractConnection = instanciaOBJCn())
            {
                var objReserva = new gim_reservas();  

                // Returns -1 when the same client already holds an "Activa" reservation for the
                // same class, schedule, date and gym. Reservations in any other state do not block
                // a new one.
                objReserva = abstractConnection.gim_reservas.FirstOrDefault(x => x.cdclase == entity.cdclase && x.cdhorario_clase == entity.cdhorario_clase && x.fecha_clase == entity.fecha_clase && x.IdentificacionCliente == entity.IdentificacionCliente && x.estado == "Activa" && x.cdgimnasio == entity.cdgimnasio);
                if (objReserva != null) return -1;

                // A spot of "0" means no specific location, so the occupancy check is skipped.
                // Convert.ToInt32 gives 0 for a null string and throws on non-numeric text. For
                // example, ubi_reserva "12" returns -2 if another active reservation for the same
                // class, schedule, date and gym already holds spot 12.
                if (Convert.ToInt32(entity.ubi_reserva) != 0) 
                {
                    objReserva = abstractConnection.gim_reservas.FirstOrDefault(x => x.cdclase == entity.cdclase && x.cdhorario_clase == entity.cdhorario_clase && x.fecha_clase == entity.fecha_clase && x.ubi_reserva == entity.ubi_reserva && x.estado == "Activa"  && x.cdgimnasio == entity.cdgimnasio);
                    if (objReserva != null) return -2;
                }
                return 0;
            }
        }

        #endregion

        #endregion

        /// <summary>
        /// Returns null when the class has no plan links at all, true when idPlan is among them,
        /// and false otherwise. For example, with a class linked to plans 3 and 5, idPlan 5 gives
        /// true and idPlan 4 gives false.
        /// </summary>
        public bool? ValidarClasePlanVigente(int idClase, int idPlan)
        {
            using (var abstractConnection = instanciaOBJCn())
            {
                List<gim_planes_clase> objsPlanesClase = new List<gim_planes_clase>();
                objsPlanesClase = abstractConnection.gim_planes_clase.Where(p => p.cdclase == idClase).ToList();
                if (objsPlanesClase.Count > 0)
                {
                    foreach (gim_planes_clase plan in objsPlanesClase)
                    {
                        if (plan.cdplan == idPlan)
                        {
                            return true;
                        }
                    }
                }
                else
                {
                    return null;
                }
                return false;
            }
        }

        #region reservasAPI
        /// <summary>Cantidad de reservas activas o asistidas de una clase en la fecha indicada</summary>
        public int reservasDeClaseAPI(int cdgimnasio, int cdclase, DateTime dtfechaClase)
        {
            using (var abstractConnection = instanciaOBJCn())
            {
                int cantRes = 0;
                // fecha_clase must equal dtfechaClase exactly, time included. Only "Activa" and
                // "Asistio" are counted.
                cantRes = abstractConnection.gim_reservas.Where(x => x.cdgimnasio == cdgimnasio && x.cdclase == cdclase && x.fecha_clase == dtfechaClase && (x.estado == "Activa" || x.estado == "Asistio")).Count();
                return cantRes;
            }
        }

        /// <summary>
        /// Filters in memory whatever GetListaReservas(cdgym) returns, keeping the numeric spots of
        /// the given class at the exact date and time. Reservation state is not checked here. Spot
        /// "0" means no location and is left out. A non-numeric spot would make Convert.ToInt32
        /// throw.
        /// </summary>
        public List<int> RenderizarReservasAPI(DateTime fechaClase,int cdgym, int clase)
        {
            List<gim_reservas> lstReservas = new List<gim_reservas>();
            lstReservas = GetListaReservas(cdgym);
            List<int> lstReservados = new List<int>();
            if (lstReservas.Count > 0)
            {
                foreach (gim_reservas objReserva in lstReservas)
                {
                    if (fechaClase == objReserva.fecha_clase && clase == objReserva.cdclase)
                    {
                        if (objReserva.ubi_reserva != "0")
                        {
                            lstReservados.Add(Convert.ToInt32(objReserva.ubi_reserva));
                        }
                    }
                }
            }
            return lstReservados;
        }

        /// <summary>Lista las reservas de una clase en la fecha y horario indicados, ordenadas por cliente</summary>
        /// <returns>La lista de reservas, o null si no hay ninguna</returns>
        public List<eReservation> listReserveAPI(int cdgimnasio, int cdclase, DateTime FechaHora, int cdhorario_clase)
        {
            // The context is used only for its connection string. SqlDataAdapter.Fill opens and
            // closes the closed connection by itself.
            var dbContext = new AbstractEntityDataContext(cdgimnasio);
            var connect_sting = dbContext.Connection.ConnectionString;
            var conn = new SqlConnection(connect_sting);
            // The date and time go to the procedure as text with second precision, so fractions of
            // a second are dropped.
            String DateTimeDia = FechaHora.ToString("yyyy-MM-dd HH:mm:ss");
            var cmd = new SqlCommand("[spConsultarReservasClases]", conn);
            cmd.CommandType = System.Data.CommandType.StoredProcedure;
            // A timeout of 0 lets the command wait indefinitely.
            cmd.CommandTimeout = 0;
            cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
            cmd.Parameters.AddWithValue("@cdclase", cdclase);
            cmd.Parameters.AddWithValue("@cdhorario_clase", cdhorario_clase);
            cmd.Parameters.AddWithValue("@FechaHora", DateTimeDia);
            DataTable dtReales = new DataTable("XD");
            SqlDataAdapter dAdapterReservas = new SqlDataAdapter(cmd);
            dAdapterReservas.Fill(dtReales);
            conn.Close();
            List<eReservation> rows = new List<eReservation>();
            // Callers get null, not an empty list, when the procedure returns no rows, and must
            // check for it.
            if (dtReales.Rows.Count == 0) return null;
            foreach (DataRow item in dtReales.Rows)
            {
                eReservation oRow = new eReservation();
                oRow.reserveId = item["reserva"].ToString().ToString();
                oRow.identification = item["identificacion"].ToString();
                oRow.phone = item["telefono"].ToString();
                oRow.client = item["cliente"].ToString();
                oRow.mail = item["correo"].ToString();
                oRow.state = item["estado"].ToString();
                oRow.location = item["ubicacion"].ToString();
                // bitAssist is true only when estado is exactly "Asistio".
                oRow.bitAssist = item["estado"].ToString() == "Asistio" ? true : false;
                rows.Add(oRow);
            }
            // Sorting by client name uses the default string comparer.
            List<eReservation> reservas = rows.OrderBy(x => x.client).ToList();
            return reservas;
        }

        #endregion
               
        //obtener la instancia dependiendo de si se envia o no el codigo de gimnasio
        private AbstractEntityDataContext instanciaOBJCn()
        {
            // A _cdgimnasio of 0 selects the parameterless context constructor. Any other value
            // opens the context for that gym. Every caller disposes the returned context in a
            // using block.
            if (_cdgimnasio == 0)
            {
                return new AbstractEntityDataContext();
            }
            else {
                return new AbstractEntityDataContext(_cdgimnasio);
            }
        }

        #region "Validar máximo de reservas por Clase Diaria|Semana"
        /// <summary>Obtiene la cantidad de reservas no anuladas del cliente en el dia de la fecha especificada</summary>
        public int getCantidadReservasDiariasCliente(String identificacion, int cdgimnasio, DateTime fechaClase)
        {
            using (var odaAll = instanciaOBJCn())
            {
                // Compares only the date part, so every reservation on that day counts, whatever
                // its hour. Only "Anulada" is excluded.
                var lItems = odaAll.gim_reservas.Where(x => x.cdgimnasio == cdgimnasio
                                                          && x.IdentificacionCliente == identificacion
                                                          && x.estado != "Anulada"
                                                          && x.fecha_clase.Date == fechaClase.Date).ToList();
                return lItems.Count();
            }
        }

        /// <summary>Obtiene la cantidad de reservas no anuladas del cliente en la semana (lunes a domingo) de la fecha especificada</summary>
        public int getCantidadReservasSemanalesCliente(String identificacion, int cdgimnasio, DateTime fechaClase)
        {
            DateTime FechaActual = fechaClase;
            DateTime FechaInicioSemana = DateTime.MinValue;
            double dayOfWeekLun1;
            // DayOfWeek gives Sunday as 0, so it is remapped to 7, making Monday 1 through Sunday
            // 7. Subtracting (day - 1) days then always lands on Monday. For example, Wednesday is
            // 3, which gives AddDays(-2), and Sunday is 7, which gives AddDays(-6), the Monday
            // before.
            dayOfWeekLun1 = Convert.ToDouble(FechaActual.DayOfWeek) == 0 ? 7 : Convert.ToDouble(FechaActual.DayOfWeek);

            FechaInicioSemana = FechaActual.AddDays(1.0 - dayOfWeekLun1);
            DateTime dtFechaInicioSemana = FechaInicioSemana.Date;
            // The week ends six days later, on Sunday. Both ends are compared inclusively on dates
            // only.
            DateTime dtFechaFinSemana = dtFechaInicioSemana.AddDays(6).Date;
            using (var odaAll = instanciaOBJCn())
            {
                // Uses the same client, gym and non-"Anulada" filter as the daily count, applied
                // across the Monday-to-Sunday range.
                var menu = odaAll.gim_reservas.Where(x => x.cdgimnasio == cdgimnasio
                                                        && x.IdentificacionCliente == identificacion
                                                        && x.estado != "Anulada"
                                                        && x.fecha_clase.Date >= dtFechaInicioSemana.Date
                                                        && x.fecha_clase.Date <= dtFechaFinSemana.Date
                                                        ).ToList();
                return menu.Count();
            }
        }
        #endregion

    }
}
