/*
 * Builds reservation data for a gym's API and checks whether a client may reserve a class. One
 * query returns attended reservations for a class schedule as a DataTable, and another lists
 * reservations flagged as modified. Two list builders take the client's reservations from
 * GetMisReservas, keep those of one branch, and map each into a Reservations object. They add
 * receipt data from GetDatosRecibo and a replacement teacher when one is registered.
 * ValidacionesApi runs its checks in a fixed order: input fields, gym, client, a current plan with
 * points or tickets, the schedule and its class, the branch's entry plans, the plan table, and
 * finally the plans attached to the class.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Threading;


namespace NorriVo.Core.BLL
{
    public partial class ReservasBll
    {

        /// <summary>
        /// Keeps only rows whose estado is "Asistio". Both the reservation and the joined client
        /// are filtered on the gym, so a client with the same identification in another gym stays
        /// out of the join. Dates are compared on their date part only, so hasta covers its whole
        /// day: with hasta at 08:00, a class that day at 19:00 is still included.
        /// </summary>
        public DataTable GetAsistenciasPorHorarioClase(int cdgimnasio, int cdclase, int cdhorarioclase, DateTime desde, DateTime hasta)
        {
            // The query below is only defined and runs when enumerated, so converting it to a
            // table has to happen inside this using block while db is open.
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                FuncionesGenerales f = new FuncionesGenerales();
                var query = from res in db.gim_reservas
                            join cli in db.gim_clientes on res.IdentificacionCliente equals cli.cli_identifi
                            where res.cdgimnasio == cdgimnasio
                            && cli.cdgimnasio == cdgimnasio
                            && res.cdclase == cdclase
                            && res.cdhorario_clase == cdhorarioclase
                            && (res.fecha_clase.Date >= desde.Date && res.fecha_clase.Date <= hasta.Date)
                            && res.estado == "Asistio"
                            select new
                            {
                                Identificacion = cli.cli_identifi,
                                nombreCliente = cli.cli_nombres + " " + cli.cli_primer_apellido + " " + cli.cli_segundo_apellido,
                                Fecha = res.fecha_clase,
                                Estado = res.estado
                            };
                DataTable dtDatosGraficoReservas = new DataTable();
                dtDatosGraficoReservas = f.LINQToDataTable(query);
                // The returned table is renamed DatosReservas after conversion.
                dtDatosGraficoReservas.TableName = "DatosReservas";
                return dtDatosGraficoReservas;
            }

        }

        /// <summary>
        /// Returns every reservation of the gym whose res_modificado equals 1, ordered by class
        /// code. ToList runs the query before the context is disposed, and an empty list comes back
        /// when nothing matches.
        /// </summary>
        public List<gim_reservas> ListadoReservasModificadas(int cdgimnasio)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                return db.gim_reservas.Where(p => p.res_modificado == 1 && p.cdgimnasio == cdgimnasio).OrderBy(p => p.cdclase).ToList();

            }
        }

        /// <summary>
        /// Retorna un lista de reservac por sucursal .
        /// </summary>
        /// <param name="cdgimnasio"></param>
        /// <param name="Identificacion"></param>
        /// <param name="sucursal"></param>
        /// <returns></returns>
        public List<Reservations> ReservationsClientBySucu(int cdgimnasio, string Identificacion, int sucursal)
        {
            List<vw_ListaMisReservas> lstReservas = new List<vw_ListaMisReservas>();
            vw_DatosRecibo objDatosReserva = new vw_DatosRecibo();
            List<Reservations> lstDataReservas = new List<Reservations>();
            gim_reservas res = new gim_reservas();
            // One replacement lookup object is built per call and reused for every reservation in
            // the loop.
            ReemplazoClaseBll objReemplazoBll = new ReemplazoClaseBll(cdgimnasio);
            // GetMisReservas returns the client's reservations for the whole gym; branch filtering
            // is done item by item below.
            lstReservas = GetMisReservas(Identificacion, cdgimnasio);
            foreach (var item in lstReservas)
            {
                // Each reservation is reloaded by cdreserva to read its branch. Items whose record
                // doesn't load, or that belong to another branch, are dropped without error.
                res = GetById(item.cdreserva);
                if (res != null)
                {
                    if (res.cdsucursal == sucursal)
                    {

                        // Receipt data supplies location, hours, the last reservation date and the
                        // cancellation limit; a reservation without receipt data is left out of
                        // the result.
                        objDatosReserva = GetDatosRecibo(item.cdreserva);
                        if (objDatosReserva != null)
                        {
                            Reservations objReserva = new Reservations();
                            objReserva.ReserveId = item.cdreserva.ToString();
                            objReserva.ClassName = item.nombre.ToString();
                            // Built from unpadded components plus the TimeSpan, so day 5, month 3
                            // at 9:30 gives "5/3/<year> 09:30:00".
                            objReserva.Date = item.fecha_clase.Day + "/"
                                              + item.fecha_clase.Month + "/"
                                              + item.fecha_clase.Year
                                              + " " + item.fecha_clase.TimeOfDay;
                            objReserva.DateString = (item.fecha_clase.Day + "/"
                                                     + item.fecha_clase.Month + "/"
                                                     + item.fecha_clase.Year);
                            // A null name part becomes empty but its separating space stays, so a
                            // missing first surname leaves two spaces in the middle.
                            objReserva.Instructor = (item.emp_nombre == null ? "" : item.emp_nombre) + " " + ((item.emp_primer_apellido == null ? "" : item.emp_primer_apellido)) + " " + ((item.emp_segundo_apellido == null ? "" : item.emp_segundo_apellido));
                            objReserva.State = item.estado;
                            objReserva.TicketsUsed = item.tiq_utilizados.ToString();
                            objReserva.Location = objDatosReserva.ubi_reserva;
                            // ToShortDateString and ToShortTimeString follow the thread's current
                            // culture. The date comes from the reservation and the time from the
                            // receipt's hora or hora_fin, and ValidacionesApi changes the culture
                            // of the thread it runs on.
                            objReserva.StartDate = item.fecha_clase.ToShortDateString() + " " + objDatosReserva.hora.ToShortTimeString();
                            objReserva.EndDate = item.fecha_clase.ToShortDateString() + " " + objDatosReserva.hora_fin.ToShortTimeString();
                            objReserva.StartHour = objDatosReserva.hora.ToShortTimeString();
                            objReserva.EndHour = objDatosReserva.hora_fin.ToShortTimeString();
                            // Both values are converted with ToString and so also follow the
                            // current culture.
                            objReserva.LastReservation = objDatosReserva.fecha_ultima_reserva.ToString();
                            objReserva.LimitDateCancel = objDatosReserva.fecha_maxima_cancelacion.ToString();
                            objReserva.intensity = objDatosReserva.intensidad;
                            objReserva.PlanName = objDatosReserva.descripcion_plan;
                            objReserva.TicketsEnable = objDatosReserva.tiq_vigentes_al_reservar.ToString();

                            // Prefixes the "path" app setting to the class image, or to a default
                            // image path when the class has none.
                            objReserva.ImageUrl = System.Configuration.ConfigurationManager.AppSettings["path"].ToString() + (item.url_imagen != null ? item.url_imagen : "/images/Clases/defecto.jpg");

                            gim_reservas objModificacionClase = new gim_reservas();
                            // The reservation is read again by id to get the class and schedule
                            // codes that the replacement lookup needs.
                            objModificacionClase = this.GetById(item.cdreserva);

                            if (objModificacionClase != null)
                            {
                                // A replacement teacher registered for this class, schedule and
                                // class date overrides the instructor composed above; a null or
                                // empty result keeps the regular instructor.
                                string dataReplacement = objReemplazoBll.GetReplacementTeacher(cdgimnasio, objModificacionClase.cdclase, objModificacionClase.cdhorario_clase, item.fecha_clase);
                                if (!string.IsNullOrEmpty(dataReplacement))
                                {
                                    objReserva.Instructor = objReemplazoBll.GetReplacementTeacher(cdgimnasio, objModificacionClase.cdclase, objModificacionClase.cdhorario_clase, item.fecha_clase);
                                }
                            }
                            // Results keep the order in which GetMisReservas returned the
                            // reservations.
                            lstDataReservas.Add(objReserva);
                        }
                    }
                }
            }
            return lstDataReservas;
        }

        /// <summary>
        /// Retorna un lista de reservac por sucursal. Nuevo metodo con cambios 
        /// </summary>
        /// <param name="cdgimnasio"></param>
        /// <param name="Identificacion"></param>
        /// <param name="sucursal"></param>
        /// <returns></returns>
        public List<Reservations> ReservationsClientBySucu2(int cdgimnasio, string Identificacion, int sucursal)
        {
            List<vw_ListaMisReservas> lstReservas = new List<vw_ListaMisReservas>();
            vw_DatosRecibo objDatosReserva = new vw_DatosRecibo();
            List<Reservations> lstDataReservas = new List<Reservations>();
            gim_reservas res = new gim_reservas();
            ReemplazoClaseBll objReemplazoBll = new ReemplazoClaseBll(cdgimnasio);
            gim_clases objClase = new gim_clases();
            // Unlike the first variant, this one also reads the class of each reservation to fill
            // seat map and cancellation fields.
            var objBllClases = new ClasesBll(cdgimnasio);
            lstReservas = GetMisReservas(Identificacion, cdgimnasio);
            foreach (var item in lstReservas)
            {
                res = GetById(item.cdreserva);
                if (res != null)
                {
                    // The class is looked up for every loaded reservation, including those later
                    // skipped for belonging to another branch.
                    objClase = objBllClases.GetClaseById(res.cdclase);
                    if (res.cdsucursal == sucursal)
                    {

                        objDatosReserva = GetDatosRecibo(item.cdreserva);
                        if (objDatosReserva != null)
                        {
                            Reservations objReserva = new Reservations();
                            objReserva.ReserveId = item.cdreserva.ToString();
                            objReserva.ClassName = item.nombre.ToString();
                            objReserva.Date = item.fecha_clase.Day + "/"
                                              + item.fecha_clase.Month + "/"
                                              + item.fecha_clase.Year
                                              + " " + item.fecha_clase.TimeOfDay;
                            objReserva.DateString = (item.fecha_clase.Day + "/"
                                                     + item.fecha_clase.Month + "/"
                                                     + item.fecha_clase.Year);
                            objReserva.Instructor = (item.emp_nombre == null ? "" : item.emp_nombre) + " " + ((item.emp_primer_apellido == null ? "" : item.emp_primer_apellido)) + " " + ((item.emp_segundo_apellido == null ? "" : item.emp_segundo_apellido));
                            // Maps "Asistio" to "Asistida" and "No Asistio" to "No Asistida"; any
                            // other state passes through unchanged.
                            objReserva.State = item.estado == "Asistio" ? "Asistida" : (item.estado == "No Asistio" ? "No Asistida" : item.estado);
                            objReserva.TicketsUsed = item.tiq_utilizados.ToString();
                            // Location comes from the reservation record here, not from the
                            // receipt view as in ReservationsClientBySucu.
                            objReserva.Location = res.ubi_reserva;
                            objReserva.StartHour = objDatosReserva.hora.ToShortTimeString();
                            objReserva.EndHour = objDatosReserva.hora_fin.ToShortTimeString();
                            // Fixed format strings make StartDate and EndDate independent of
                            // culture: day 5, month 3 at 14:05 gives "05/03/<year> 14:05:00".
                            // StartHour and EndHour above still use the culture's short time.
                            objReserva.StartDate = item.fecha_clase.ToString("dd/MM/yyyy") + " " + objDatosReserva.hora.ToString("HH:mm:ss");
                            objReserva.EndDate = item.fecha_clase.ToString("dd/MM/yyyy") + " " + objDatosReserva.hora_fin.ToString("HH:mm:ss");
                            // Se calculan los valores del mapa de sillas, filas , columnas y sillas de la clase
                            objReserva.coll = objClase.num_ColumnasPosiciones == null ? 0: objClase.num_ColumnasPosiciones;
                            // A null row or column count from the class becomes 0.
                            objReserva.row = objClase.num_FilasPosiciones == null ? 0 : objClase.num_FilasPosiciones;
                            objReserva.cdClase = objClase.cdclase;
                            // tiempoMaxCancelar is filled from the class field
                            // tiempo_maximo_reserva.
                            objReserva.tiempoMaxCancelar = objClase.tiempo_maximo_reserva;

                            if (res != null)
                            {
                                // Uses the reservation already loaded at the top of the loop
                                // instead of reading it again.
                                string dataReplacement = objReemplazoBll.GetReplacementTeacher(cdgimnasio, res.cdclase, res.cdhorario_clase, item.fecha_clase);
                                if (!string.IsNullOrEmpty(dataReplacement))
                                {
                                    objReserva.Instructor = objReemplazoBll.GetReplacementTeacher(cdgimnasio, res.cdclase, res.cdhorario_clase, item.fecha_clase);
                                }
                            }
                            lstDataReservas.Add(objReserva);
                        }
                    }
                }
            }
            return lstDataReservas;
        }

        /// <summary>
        /// Retorna veradero o falso si pasa las validaciones 
        /// En cado tal trae los errore implementa excepcion
        /// </summary>
        public bool ValidacionesApi(string Identificacion, string cdgimnasio, int sucursal, string cdhorario_clase)
        {
            IFormatProvider culture = new CultureInfo("es-ES", true);
            // Switches the calling thread's culture and UI culture to es-ES. The change stays on
            // the thread after this method returns and affects later culture-dependent formatting
            // there.
            System.Threading.Thread.CurrentThread.CurrentCulture = System.Globalization.CultureInfo.CreateSpecificCulture("es-ES");
            System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo("es-ES");

            string strIdentificacionCliente = Identificacion;
            int intCdgimnasio = 0;
            int intCdhorario_clase = 0;
            DateTime fechaReserva = DateTime.Now.Date;

            // Every failing check throws a plain Exception with a Spanish message, and the first
            // failure ends validation, so callers have to catch Exception to learn the reason.
            if (string.IsNullOrEmpty(Identificacion))
            {
                throw new Exception("El campo identificación del cliente es obligatorio");
            }

            if (!string.IsNullOrEmpty(cdgimnasio))
            {
                try
                {
                    // Text such as "12a", or a number outside int range, fails here, and both
                    // cases are rethrown with the same message.
                    intCdgimnasio = Convert.ToInt32(cdgimnasio);
                }
                catch (Exception)
                {
                    throw new Exception("El campo cdgimnasio debe ser entero");
                }
            }
            else
            {
                throw new Exception("El campo cdgimnasio es obligatorio");
            }

            // cdhorario_clase is not checked by itself: text that doesn't parse leaves 0, and a
            // problem only shows up if the schedule lookup below returns null.
            int.TryParse(cdhorario_clase, out intCdhorario_clase);

            // Valida existencia de gimnasio
            gim_gimnasio objGimnasio = new gim_gimnasio();
            var objBllGimnasio = new GimnasioBll();
            // The gym must exist before the client check, because the client is searched within
            // this gym.
            objGimnasio = objBllGimnasio.GetGymById(intCdgimnasio);
            if (objGimnasio == null)
            {
                throw new Exception("El código del gimnasio no existe");
            }

            // Valida cliente registrado 
            gim_clientes objCliente = new gim_clientes();
            var objBllCliente = new ClientesBll();
            // The client must be registered under this identification in this gym.
            objCliente = objBllCliente.GetClienteByIdentificacionYGym(strIdentificacionCliente, intCdgimnasio);
            if (objCliente == null)
            {
                throw new Exception("El cliente no esta registrado y/o no pertenece al gimnasio");
            }

            // Valida que el cliente tenga un plan vigente
            var objPlanesUsuarioBLL = new PlanesUsuarioBll();
            var objPlanesUsuarioEspecialBll = new PlanesUsuarioEspecialBll();
            List<gim_planes_usuario> lstPlanesUsuario = new List<gim_planes_usuario>();
            List<gim_planes_usuario_especiales> lstPlanesUsuarioEspecial = new List<gim_planes_usuario_especiales>();
            // Regular plans are tried first; the special (courtesy) plans are queried only when
            // the client has no current regular plan.
            lstPlanesUsuario = objPlanesUsuarioBLL.GetListaPlanesUsuariosVigentes(strIdentificacionCliente, intCdgimnasio);
            if (lstPlanesUsuario.Count == 0)
            {
                var objBllPlanesUsuarioEspecial = new PlanesUsuarioEspecialBll();
                lstPlanesUsuarioEspecial = objBllPlanesUsuarioEspecial.GetListaPlanesUsuariosEspecialesVigentes(strIdentificacionCliente, intCdgimnasio);
                if (lstPlanesUsuarioEspecial.Count == 0)
                {
                    throw new Exception("El cliente no tiene plan vigente (y/o) cortesia");
                }
            }

            gim_planes_usuario objPlanUsuario = new gim_planes_usuario();
            gim_planes_usuario_especiales objPlanUsuarioEspecial = new gim_planes_usuario_especiales();
            bool banderaEspecial = false;


            if (lstPlanesUsuario.Count > 0)
            {
                foreach (var item in lstPlanesUsuario)
                {
                    // In a gym with megas set, the first plan with points above zero is taken;
                    // otherwise it is the first with tickets above zero. A null count compares as
                    // not greater than zero, so such plans are skipped.
                    if (objGimnasio.megas && item.plusu_puntosdisponibles > 0)
                    {
                        objPlanUsuario = item;
                        break;
                    }
                    if (!objGimnasio.megas && item.plusu_intcantidadtotaltiquetes > 0)
                    {
                        objPlanUsuario = item;
                        break;
                    }
                }
                // A plan is assigned only when its count is above zero, so a null count here can
                // only mean no plan was picked.
                if (objPlanUsuario.plusu_puntosdisponibles == null && objGimnasio.megas)
                {
                    throw new Exception("El cliente no tiene puntos para realizar la reserva");
                }

                if (objPlanUsuario.plusu_intcantidadtotaltiquetes == null && !objGimnasio.megas)
                {
                    throw new Exception("El cliente no tiene tiquetes para realizar la reserva");
                }
            }
            else
            {
                // Same selection over the courtesy plans; choosing one sets banderaEspecial.
                foreach (var item in lstPlanesUsuarioEspecial)
                {
                    if (objGimnasio.megas && item.plusu_puntosdisponibles > 0)
                    {
                        objPlanUsuarioEspecial = item;
                        banderaEspecial = true;
                        break;
                    }
                    if (!objGimnasio.megas && item.plusu_intcantidadtotaltiquetes > 0)
                    {
                        objPlanUsuarioEspecial = item;
                        // banderaEspecial makes the plan checks further down compare
                        // objPlanUsuarioEspecial, not objPlanUsuario.
                        banderaEspecial = true;
                        break;
                    }
                }
                // As for regular plans, a null count means the loop picked no courtesy plan.
                if (objPlanUsuarioEspecial.plusu_puntosdisponibles == null && objGimnasio.megas)
                {
                    throw new Exception("El cliente no tiene puntos en la cortesia para realizar la reserva");
                }

                if (objPlanUsuarioEspecial.plusu_intcantidadtotaltiquetes == null && !objGimnasio.megas)
                {
                    throw new Exception("El cliente no tiene tiquetes en la cortesia para realizar la reserva");
                }
            }

            #region Validar clase 

            var objHorarioClaseBll = new HorariosClaseBll();
            gim_horarios_clase objHorariosClase = new gim_horarios_clase();
            // The schedule is looked up by the parsed code, and the class is derived from it
            // rather than passed in.
            objHorariosClase = objHorarioClaseBll.GetById(intCdhorario_clase);

            if (objHorariosClase == null)
            {
                throw new Exception("El código de la clase seleccioanda no existe");
            }

            List<gim_horarios_clase> lstHorariosClase = new List<gim_horarios_clase>();
            // The class must have at least one schedule in this gym.
            lstHorariosClase = objHorarioClaseBll.GetHorariosClase(objHorariosClase.cdclase, intCdgimnasio);
            if (lstHorariosClase.Count == 0)
            {
                throw new Exception("No existe horarios registrados para la clase seleccionada");
            }

            gim_clases objClase = new gim_clases();
            var objBllClases = new ClasesBll();
            objClase = objBllClases.GetClaseById(objHorariosClase.cdclase);
            if (objClase == null)
            {
                throw new Exception("La clase seleccionada no existe");
            }

            // A class that exists but has no branch is rejected.
            if (objClase.cdsucursal == null)
            {
                throw new Exception("La clase seleccionada esta registrada pero no esta asociada a una sucursal");
            }

            #endregion Validar clase

            #region Validar plan del cliente

            // Obtiene y valida la existencia de planes de ingreo en la sucursal 
            List<gim_planes_sucursal_ingreso> lstPlanesIngreso = new List<gim_planes_sucursal_ingreso>();
            var objBllSucursales = new SucursalesBll();
            // Entry plans are read for the sucursal argument, and the client's plan must be among
            // them.
            lstPlanesIngreso = objBllSucursales.ListaPlanesIngreso(intCdgimnasio, sucursal);
            if (lstPlanesIngreso.Count == 0)
            {
                throw new Exception("El gimnasio no tiene configurado los planes de ingreso para esta sucursal");
            }

            // Obtiene y valida la existencia de planes en la tabla de planes
            var objBllPlanes = new PlanesBll();
            var lstPlanes = new List<gim_planes>();
            lstPlanes = objBllPlanes.ListaDePlanesByGym(intCdgimnasio);
            if (lstPlanes.Count == 0)
            {
                throw new Exception("No exiten planes registrados al gimnasio");
            }

            bool planOK = false;
            bool validar = false; ;
            int codigoPlan = 0;
            int cdplanCliente = 0;
            string descripcion = string.Empty;
            string nombre = string.Empty;
            string tipo = string.Empty;

            // Determina si el plan del cliente y el plan del cliente estan en la tabla de ingreso de planes y de planes
            if (!banderaEspecial)
            {
                for (int i = 0; i < lstPlanesIngreso.Count; i++)
                {
                    if (objPlanUsuario.plusu_codigo_plan == lstPlanesIngreso[i].sucing_intfkCodigoPlan)
                    {
                        validar = true;
                        codigoPlan = Convert.ToInt32(objPlanUsuario.plusu_codigo_plan);
                        break;
                    }
                }
            }
            else
            {
                for (int i = 0; i < lstPlanesIngreso.Count; i++)
                {
                    if (objPlanUsuarioEspecial.plusu_codigo_plan == lstPlanesIngreso[i].sucing_intfkCodigoPlan)
                    {
                        validar = true;
                        codigoPlan = Convert.ToInt32(objPlanUsuarioEspecial.plusu_codigo_plan);
                        break;
                    }
                }
            }

            if (!validar)
            {
                throw new Exception("El plan del cliente no esta autorizado para ingresar a la sucursal (y/o) gimnasio");
            }

            // Maps the plan code to the plan table through pla_codigo. The resulting cdplanCliente
            // is the key used for the class-plan check.
            for (int i = 0; i < lstPlanes.Count; i++)
            {
                if (codigoPlan == lstPlanes[i].pla_codigo)
                {
                    cdplanCliente = lstPlanes[i].cdplan;
                    nombre = lstPlanes[i].pla_tipo;
                    descripcion = lstPlanes[i].pla_descripc;
                    tipo = lstPlanes[i].pla_tipo;
                    planOK = true;
                    break;
                }
            }

            if (!planOK)
            {
                throw new Exception("El plan del cliente esta autorizado para realizar reserva. Pero el plan no esta configurado en la tabla de planes");
            }

            #endregion Plan del cliente 

            #region Validar plan del cliente para la clase
            List<gim_planes_clase> lstPlanesClase = new List<gim_planes_clase>();
            var banderaAsociado = false;
            PlanesClaseBll objPlanesClaseBll = new PlanesClaseBll();
            // Lists the plans attached to this class in this gym.
            lstPlanesClase = objPlanesClaseBll.listaPlanesClase(objClase.cdclase, intCdgimnasio);
            // A class with no plans attached is open to any plan. Once at least one plan is
            // attached, the member's plan (by its cdplan, not its code) must be among them.
            if (lstPlanesClase.Count > 0)
            {
                banderaAsociado = true;
            }

            // Starts as true so a class with no attached plans passes. When plans are attached, it
            // is reset and set again only on a match with cdplanCliente.
            var validarIngreso = true;
            if (banderaAsociado)
            {
                validarIngreso = false;

                for (int i = 0; i < lstPlanesClase.Count; i++)
                {
                    if (lstPlanesClase[i].cdplan == cdplanCliente)
                    {
                        validarIngreso = true;
                        break;
                    }
                }
            }

            if (!validarIngreso)
            {
                throw new Exception("La clase esta asociada a un plan. Por lo tanto no permite la reserva con el plan vigente del cliente");
            }

            #endregion Validar plan del cliente para la clase

            // Reached only when every check passes. The method never returns false, because each
            // failure throws instead.
            return true;
        }
    }
}
