/*
 * Validates one class booking request and stores it, returning the value from InsertarReserva as a
 * string. Each failed check throws an Exception with a Spanish message. The steps run in order:
 * parse the inputs, load the gym and the client, choose one regular or one special plan with
 * balance left, resolve the class schedule and branch, and confirm the plan may enter that branch
 * and book that class. It then applies the ticket or point rules and grace days, finds the
 * schedule row for the requested date, and builds a gim_reservas record. avisado_vencido picks
 * which plan object, objusuplan or objusuplanEspecial, every later step reads.
 */
using System;
using System.Collections.Generic;
using NorriVo.Core.DAL;
using System.Threading;
using System.Globalization;
using System.Web.UI;
using Suprema;
using System.IO.Compression;
using System.Data.SqlClient;
using System.Web.UI.WebControls;
using System.Data.Sql;
using Microsoft.SqlServer.Management.Smo;
using System.ServiceModel;
using ClosedXML.Excel;

namespace NorriVo.Core.BLL
{
    public partial class ReservasBll
    {
        /// <summary>
        /// Identificacion, cdgimnasio, cdhorario_clase, fechaclase and intensidad are required, and
        /// cdplusu is optional. typoPlan limits the lookup of a specific cdplusu to regular plans
        /// ("Factura"), special plans ("Cortesia") or both (""). The result is the int returned by
        /// InsertarReserva, formatted as a string.
        /// </summary>
        public string insertarReservaV5(string Identificacion, string cdgimnasio, string cdhorario_clase, string fechaclase, string intensidad, string ubicacion, string cdplusu,string typoPlan)
        {
            // Whatever instanciaOBJCn returns is disposed when the block exits, including when one
            // of the validation exceptions below leaves the method early.
            using (this.instanciaOBJCn())
            {
                IFormatProvider formatoMontoMostrar = new System.Globalization.CultureInfo("es-ES", true);
                // Sets the culture on the calling thread and leaves it set after the method
                // returns. It makes Convert.ToDateTime read fechaclase as day/month/year and sets
                // the format ToShortDateString writes when the class timestamp is built further
                // down.
                Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture("es-ES");
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("es-ES");
                string IdentificacionCliente = Identificacion;
                int codigoGimnasio = 0;
                int intCdplusu = 0;
                int cdHorarioClase = 0;
                DateTime fecha_clase;
                string intesidadIngresada = intensidad;
                // The date only, with no time part. It is the reference day for the purchase and
                // expiry checks and for the remaining-days count.
                var fechaActual = DateTime.Now.Date;
                if (string.IsNullOrEmpty(Identificacion)) {
                    throw new Exception("El campo identifiación del cliente es obligatorio");
                }
                if (!string.IsNullOrEmpty(cdgimnasio))
                {
                    try {
                        // cdgimnasio is parsed here first, so the later
                        // Convert.ToInt32(cdgimnasio) calls passed to the Bll constructors can no
                        // longer fail.
                        codigoGimnasio = Convert.ToInt32(cdgimnasio);
                    }catch(Exception ex) {
                        throw new Exception("El campo cdgimnasio debe ser entero");
                    }
                }else {
                    throw new Exception("El campo cdgimnasio es obligatorio");
                }
                if (!string.IsNullOrEmpty(cdhorario_clase))
                {
                    try
                    {
                        cdHorarioClase = Convert.ToInt32(cdhorario_clase);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("El campo cdhorario_clase debe ser entero");
                    }
                }
                else
                {
                    throw new Exception("El campo cdhorario_clase es obligatorio");
                }
                if (!string.IsNullOrEmpty(fechaclase))
                {
                    try
                    {
                        // Parsed under the es-ES culture set above, so "03/04/2024"-style input is
                        // read as day 3, month 4. A string with a time part is also accepted, and
                        // only its Date is used later.
                        fecha_clase = Convert.ToDateTime(fechaclase);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("El campo fechaclase debe tener formato dd/mm/yyyy");
                    }
                }
                else
                {
                    throw new Exception("El campo fechaclase es obligatorio");
                }
                if (string.IsNullOrEmpty(intensidad))
                {
                    throw new Exception("El campo intensidad es obligatorio");
                }
                // cdplusu may be empty. intCdplusu then stays 0, and the code takes the branch
                // below that lists all current plans.
                if (!string.IsNullOrEmpty(cdplusu))
                {
                    try
                    {
                        intCdplusu = Convert.ToInt32(cdplusu);
                    }
                    catch (Exception ex)
                    {
                        throw new Exception("El campo cdplusu debe ser entero");
                    }
                }
                gim_gimnasio objgym = new gim_gimnasio();
                GimnasioBll blogym = new GimnasioBll(Convert.ToInt32(cdgimnasio));
                objgym = blogym.GetGymById(codigoGimnasio);
                if (objgym == null) {
                    throw new Exception("El código del gimnasio no existe");
                }
                gim_clientes objcliente = new gim_clientes();
                ClientesBll blocliente = new ClientesBll(Convert.ToInt32(cdgimnasio));
                // The client must be registered under this gym's code. A match in another gym
                // counts as not found.
                objcliente = blocliente.GetClienteByIdentificacionYGym(IdentificacionCliente, codigoGimnasio);
                if (objcliente == null) {
                    throw new Exception("El cliente no esta registrado y/o no pertenece al gimnasio");
                }
                PlanesUsuarioBll blplanesUsuario = new PlanesUsuarioBll(Convert.ToInt32(cdgimnasio));
                PlanesUsuarioEspecialBll blplanesUsuarioEspecial = new PlanesUsuarioEspecialBll(Convert.ToInt32(cdgimnasio));
                List<gim_planes_usuario> lstplanesuario = new List<gim_planes_usuario>();
                List<gim_planes_usuario_especiales> lstplanesusuarioEspecial = new List<gim_planes_usuario_especiales>();
                // With a specific cdplusu, at most one plan is looked up: the regular table first,
                // then the special table, with typoPlan gating each lookup. Without one, all
                // current regular plans are loaded, and the special ones are queried only if the
                // client has no regular plan.
                if (intCdplusu > 0) {
                    gim_planes_usuario obgplanusu = null;
                    // With typoPlan "Cortesia" the regular lookup is skipped, so obgplanusu stays
                    // null and control moves on to the special-plan lookup.
                    if(typoPlan == "Factura" || typoPlan == "") { 
                        obgplanusu = blplanesUsuario.GetPlanUsuarioByCdplusu(intCdplusu);
                    }
                    if (obgplanusu == null) {
                        gim_planes_usuario_especiales obgplanusuEs = new gim_planes_usuario_especiales();
                        if (typoPlan == "Cortesia" || typoPlan == "") {
                            obgplanusuEs = blplanesUsuarioEspecial.GetPlanUsuarioEspecialByCdplusu(intCdplusu);
                        }
                        if (obgplanusuEs == null) {
                            throw new Exception("El plan del usuario seleccionado no existe");
                        }
                        lstplanesusuarioEspecial.Add(obgplanusuEs);
                    }else {
                        lstplanesuario.Add(obgplanusu);
                    }
                }else{
                    // Regular plans take priority. When this list has any item, special plans are
                    // never considered, even if every regular plan has an empty balance.
                    lstplanesuario = blplanesUsuario.GetListaPlanesUsuariosVigentes(IdentificacionCliente, codigoGimnasio);
                    if (lstplanesuario.Count == 0) {
                        PlanesUsuarioEspecialBll blplanusuarioespecial = new PlanesUsuarioEspecialBll();
                        lstplanesusuarioEspecial = blplanusuarioespecial.GetListaPlanesUsuariosEspecialesVigentes(IdentificacionCliente, codigoGimnasio);
                        if (lstplanesusuarioEspecial.Count == 0) {
                            throw new Exception("El cliente no tiene plan vigente (y/o) cortesia");
                        }
                    }
                }
                gim_planes_usuario objusuplan = new gim_planes_usuario();
                gim_planes_usuario_especiales objusuplanEspecial = new gim_planes_usuario_especiales();
                // Becomes true only when a special plan is selected in the loop below. From then
                // on it routes every check and every field of the record to objusuplanEspecial
                // instead of objusuplan.
                Boolean avisado_vencido = false;
                if (lstplanesuario.Count > 0) {
                    // Takes the first plan in list order that has a positive balance in the unit
                    // the gym uses. With megas on, that unit is plusu_puntosdisponibles; otherwise
                    // it is plusu_intcantidadtotaltiquetes. Zero-balance plans are passed over.
                    foreach(var itemplanusuario in lstplanesuario) {
                        if (objgym.megas && itemplanusuario.plusu_puntosdisponibles > 0) {
                            objusuplan = itemplanusuario;
                            break;
                        }
                        if (!objgym.megas && itemplanusuario.plusu_intcantidadtotaltiquetes > 0) {
                            objusuplan = itemplanusuario;
                            break;
                        }
                    }
                    // If no plan qualified, objusuplan is still the instance created above. These
                    // null checks are what reject the request in that case.
                    if(objusuplan.plusu_puntosdisponibles == null && objgym.megas) {
                        throw new Exception("El cliente no tiene puntos para realizar la reserva");
                    }
                    if (objusuplan.plusu_intcantidadtotaltiquetes == null && !objgym.megas) {
                        throw new Exception("El cliente no tiene tiquetes para realizar la reserva");
                    }
                }else {
                    // Same selection over the special plans. Setting avisado_vencido here commits
                    // the rest of the method to the special plan.
                    foreach (var itemplanusuarioespecial in lstplanesusuarioEspecial)
                    {
                        if (objgym.megas && itemplanusuarioespecial.plusu_puntosdisponibles > 0)
                        {
                            objusuplanEspecial = itemplanusuarioespecial;
                            avisado_vencido = true;
                            break;
                        }
                        if (!objgym.megas && itemplanusuarioespecial.plusu_intcantidadtotaltiquetes > 0)
                        {
                            objusuplanEspecial = itemplanusuarioespecial;
                            avisado_vencido = true;
                            break;
                        }
                    }
                    if (objusuplanEspecial.plusu_puntosdisponibles == null && objgym.megas)
                    {
                        throw new Exception("El cliente no tiene puntos en la cortesia para realizar la reserva");
                    }
                    if (objusuplanEspecial.plusu_intcantidadtotaltiquetes == null && !objgym.megas)
                    {
                        throw new Exception("El cliente no tiene tiquetes en la cortesia para realizar la reserva");
                    }
                }
                HorariosClaseBll bloclases = new HorariosClaseBll(Convert.ToInt32(cdgimnasio));
                gim_horarios_clase obgclase = new gim_horarios_clase();
                // cdhorario_clase identifies one schedule row. Its cdclase, hora and hora_fin
                // drive the class lookup and the date matching further down.
                obgclase = bloclases.GetById(cdHorarioClase);
                if (obgclase == null)
                {
                    throw new Exception("El código de la clase seleccioanda no existe");
                }
                List<gim_horarios_clase> lsthorarioclases = new List<gim_horarios_clase>();
                // Loads every schedule row of the same class in this gym. The date search below
                // matches against these rows, not only the row that was requested.
                lsthorarioclases = bloclases.GetHorariosClase(obgclase.cdclase, codigoGimnasio);
                if (lsthorarioclases.Count == 0) {
                    throw new Exception("No existe horarios registrados para la clase seleccionada");
                }
                gim_clases objclase = new gim_clases();
                ClasesBll blclases = new ClasesBll(Convert.ToInt32(cdgimnasio));
                objclase = blclases.GetClaseById(obgclase.cdclase);
                if (objclase == null)
                {
                    throw new Exception("La clase seleccionada no existe");
                }
                // A branch is required because entry permissions are set per branch in the next
                // step.
                if (objclase.cdsucursal == null) {
                    throw new Exception("La clase seleccionada esta registrada pero no esta asociada a una sucursal");
                }
                List<gim_planes_sucursal_ingreso> lstplanessucursal = new List<gim_planes_sucursal_ingreso>();
                SucursalesBll blsucursales = new SucursalesBll(Convert.ToInt32(cdgimnasio));
                // Lists the plans allowed to enter the class's branch. An empty list means nothing
                // is configured, and the request is rejected outright.
                lstplanessucursal = blsucursales.ListaPlanesIngreso(codigoGimnasio, Convert.ToInt32(objclase.cdsucursal));
                if (lstplanessucursal.Count == 0) {
                    throw new Exception("El gimnasio no tiene configurado los planes de ingreso para esta sucursal");
                }
                //Lista los pllanes del gimnasio seleccionado
                PlanesBll blplanes = new PlanesBll(Convert.ToInt32(cdgimnasio));
                List<gim_planes> lstplanes = new List<gim_planes>();
                // The gym's plan catalogue maps the client plan's plusu_codigo_plan to its cdplan,
                // type and description.
                lstplanes = blplanes.ListaDePlanesByGym(codigoGimnasio);
                if (lstplanes.Count == 0) {
                    throw new Exception("No exiten planes registrados al gimnasio");
                }
                int codigoPlanIngreso = 0;
                int cdplanIngreso = 0;
                string descripcionPlanIngreso = string.Empty;
                string tipoplanIngreso = string.Empty;
                string tipoPlan = string.Empty;
                // codigoPlanIngreso takes the selected plan's code only if that code appears among
                // the branch entry plans. It stays 0 otherwise, so a plan whose code is 0 is
                // treated as not allowed.
                if (!avisado_vencido)
                {
                    for (int i = 0; i < lstplanessucursal.Count; i++)
                    {
                        if (objusuplan.plusu_codigo_plan == lstplanessucursal[i].sucing_intfkCodigoPlan)
                        {
                            codigoPlanIngreso = Convert.ToInt32(objusuplan.plusu_codigo_plan);
                            break;
                        }
                    }
                }
                else {
                    for (int i = 0; i < lstplanessucursal.Count; i++)
                    {
                        if (objusuplanEspecial.plusu_codigo_plan == lstplanessucursal[i].sucing_intfkCodigoPlan)
                        {
                            codigoPlanIngreso = Convert.ToInt32(objusuplanEspecial.plusu_codigo_plan);
                            break;
                        }
                    }
                }
                if (codigoPlanIngreso == 0)
                {
                    throw new Exception("El plan del cliente no esta configurado como plan de ingreso para esta sucursal");
                }
                // Looks up the entry plan in the catalogue by pla_codigo. If no catalogue row
                // matches, cdplanIngreso stays 0 and the description and type stay empty.
                for (int i = 0; i < lstplanes.Count; i++)
                {
                    if (codigoPlanIngreso == lstplanes[i].pla_codigo)
                    {
                        cdplanIngreso = lstplanes[i].cdplan;
                        tipoPlan = lstplanes[i].pla_tipo;
                        descripcionPlanIngreso = lstplanes[i].pla_descripc;
                        tipoplanIngreso = lstplanes[i].pla_tipo;
                        break;
                    }
                }
                //Verifica los planes que puede realizar una clase
                List<gim_planes_clase> lstplanesclase = new List<gim_planes_clase>();
                bool valideclasesxplancliente = false;
                bool planClasePermitido = false;
                PlanesClaseBll blplanclase = new PlanesClaseBll(Convert.ToInt32(cdgimnasio));
                lstplanesclase = blplanclase.listaPlanesClase(objclase.cdclase, codigoGimnasio);
                // An empty class-plan list means the class has no restriction and any entry plan
                // may book it. A non-empty list must contain cdplanIngreso.
                if (lstplanesclase.Count > 0) {
                    valideclasesxplancliente = true;
                }
                if (valideclasesxplancliente) {
                    for (int i = 0; i < lstplanesclase.Count; i++)
                    {
                        if (lstplanesclase[i].cdplan == cdplanIngreso) {
                            planClasePermitido = true;
                            break;
                        }
                    }
                }
                if (valideclasesxplancliente && !planClasePermitido)
                {
                    throw new Exception("El plan del cliente no permite reservar esta clase");
                }
                //verifica las megas en caso dado q la empresa trabaje mega
                Boolean contvencido_avisao = false;
                Boolean contflag = false;
                int dias_disponibles = 0;
                Boolean descontar_megas = false;
                // Ticket mode, used when the gym does not work with points.
                if (!objgym.megas)
                {
                    if (!avisado_vencido)
                    {
                        // A count of exactly zero is rejected here. A null count was already
                        // rejected when the plan was chosen.
                        if (objusuplan.plusu_intcantidadtotaltiquetes == 0)
                        {
                            throw new Exception("El cliente no tiene tiquetes disponibles para realizar reserva de clases");
                        }
                        if (Convert.ToBoolean(objusuplan.plusu_avisado))
                        {
                            contvencido_avisao = true;
                        }
                        // contflag is true when the purchase date is later than today or the
                        // expiry date is earlier than today. Both comparisons use dates only.
                        if (Convert.ToDateTime(objusuplan.plusu_fecha_compra).Date > fechaActual.Date || Convert.ToDateTime(objusuplan.plusu_fecha_vcto).Date < fechaActual.Date)
                        {
                            contflag = true;
                        }
                        if (contvencido_avisao || contflag)
                        {
                            // A null grace-day count is treated as 0, and a flagged plan with 0
                            // grace days is refused.
                            dias_disponibles = objcliente.cli_dias_gracia_clases == null ? 0 : Convert.ToInt32(objcliente.cli_dias_gracia_clases);
                            if (dias_disponibles == 0)
                            {
                                throw new Exception("El cliente esta avisado o vencido y no tiene dias de gracia para reserva");
                            }
                            // The class date must fall between the expiry date and expiry plus
                            // grace days, inclusive. For example, expiry on day 10 with 3 grace
                            // days accepts days 10 to 13. So once the plan is flagged, a class
                            // dated before the expiry is also refused.
                            if (!(Convert.ToDateTime(objusuplan.plusu_fecha_vcto).Date <= fecha_clase.Date && Convert.ToDateTime(objusuplan.plusu_fecha_vcto).AddDays(dias_disponibles).Date >= fecha_clase.Date))
                            {
                                throw new Exception("El plan esta vencido para esta fecha y la reserva se esta realizando para los dias que no tiene dias de gracia");
                            }
                        }
                        // Set even when grace days were used, so the ticket fields of the record
                        // are filled from the plan's count.
                        descontar_megas = true;
                    }else {
                        // Same ticket and grace-day rules, applied to the special plan.
                        if (objusuplanEspecial.plusu_intcantidadtotaltiquetes == 0)
                        {
                            throw new Exception("El cliente no tiene tiquetes disponibles para realizar reserva de clases");
                        }
                        if (Convert.ToBoolean(objusuplanEspecial.plusu_avisado))
                        {
                            contvencido_avisao = true;
                        }
                        if (Convert.ToDateTime(objusuplanEspecial.plusu_fecha_compra).Date > fechaActual.Date || Convert.ToDateTime(objusuplanEspecial.plusu_fecha_vcto).Date < fechaActual.Date)
                        {
                            contflag = true;
                        }
                        if (contvencido_avisao || contflag)
                        {
                            dias_disponibles = objcliente.cli_dias_gracia_clases == null ? 0 : Convert.ToInt32(objcliente.cli_dias_gracia_clases);
                            if (dias_disponibles == 0)
                            {
                                throw new Exception("El cliente esta avisado o vencido y no tiene dias de gracia");
                            }
                            if (!(Convert.ToDateTime(objusuplanEspecial.plusu_fecha_vcto).Date <= fecha_clase.Date && Convert.ToDateTime(objusuplanEspecial.plusu_fecha_vcto).AddDays(dias_disponibles).Date >= fecha_clase.Date))
                            {
                                throw new Exception("El plan esta vencido para esta fecha y la reserva se esta realizando para los dias que no tiene dias de gracia");
                            }
                        }
                        descontar_megas = true;
                    }
                }
                else
                {
                    if (!avisado_vencido)
                    {
                        // Only a zero balance is rejected here. Whether the balance covers the
                        // class's min_puntos is checked later, while the record is being built.
                        if (objusuplan.plusu_puntosdisponibles == 0)
                        {
                            throw new Exception("El cliente no tiene puntos disponibles para realizar reserva de clases");
                        }
                        if (Convert.ToBoolean(objusuplan.plusu_avisado))
                        {
                            contvencido_avisao = true;
                        }
                        if (Convert.ToDateTime(objusuplan.plusu_fecha_compra).Date > fechaActual.Date || Convert.ToDateTime(objusuplan.plusu_fecha_vcto).Date < fechaActual.Date)
                        {
                            contflag = true;
                        }
                        if (contvencido_avisao || contflag)
                        {
                            dias_disponibles = objcliente.cli_dias_gracia_clases == null ? 0 : Convert.ToInt32(objcliente.cli_dias_gracia_clases);
                            if (dias_disponibles == 0)
                            {
                                throw new Exception("El cliente esta avisado o vencido y no tiene dias de gracia");
                            }
                            // Same inclusive window: expiry date to expiry plus grace days.
                            if (!(Convert.ToDateTime(objusuplan.plusu_fecha_vcto).Date <= fecha_clase.Date && Convert.ToDateTime(objusuplan.plusu_fecha_vcto).AddDays(dias_disponibles).Date >= fecha_clase.Date))
                            {
                                throw new Exception("El plan esta vencido para esta fecha y la reserva se esta realizando para los dias que no tiene dias de gracia");
                            }
                        }
                    }else {
                        // Points rules for the special plan, with the same grace-day window.
                        if (objusuplanEspecial.plusu_puntosdisponibles == 0)
                        {
                            throw new Exception("El cliente no dispone de puntos disponibles para realizar reserva de clases");
                        }
                        if (Convert.ToBoolean(objusuplanEspecial.plusu_avisado))
                        {
                            contvencido_avisao = true;
                        }
                        if (Convert.ToDateTime(objusuplanEspecial.plusu_fecha_compra).Date > fechaActual.Date || Convert.ToDateTime(objusuplanEspecial.plusu_fecha_vcto).Date < fechaActual.Date)
                        {
                            contflag = true;
                        }
                        if (contvencido_avisao || contflag)
                        {
                            dias_disponibles = objcliente.cli_dias_gracia_clases == null ? 0 : Convert.ToInt32(objcliente.cli_dias_gracia_clases);
                            if (dias_disponibles == 0)
                            {
                                throw new Exception("El cliente esta avisado o vencido y no tiene dias de gracia");
                            }
                            if (!(Convert.ToDateTime(objusuplanEspecial.plusu_fecha_vcto).Date <= fecha_clase.Date && Convert.ToDateTime(objusuplanEspecial.plusu_fecha_vcto).AddDays(dias_disponibles).Date >= fecha_clase.Date))
                            {
                                throw new Exception("El plan esta vencido para esta fecha y la reserva se esta realizando para los dias que no tiene dias de gracia");
                            }
                        }
                    }                    
                }
                // Weekday names come from this culture in lowercase, so a schedule row's dia must
                // hold the same Spanish name, accents included, to match.
                CultureInfo cultura = new CultureInfo("es-ES");
                Boolean contClases = false;
                int codigoClaseHorario = 0;
                int salonClase = 0;
                // The first row wins if it meets all of these: its start-to-end date range
                // contains the class date, its dia matches the weekday name or is "festivos", and
                // its start and end times equal those of the requested schedule row. From that row
                // the code keeps its cdhorario_clase and salon.
                for (int i = 0; i < lsthorarioclases.Count; i++)
                {
                    if (fecha_clase.Date >= Convert.ToDateTime(lsthorarioclases[i].fecha_inicio).Date && fecha_clase.Date <= Convert.ToDateTime(lsthorarioclases[i].fecha_fin).Date)
                    {
                        // Compared case-insensitively through ToLower. For example, a Monday
                        // request matches a row whose dia is "Lunes".
                        if (lsthorarioclases[i].dia.ToLower() == cultura.DateTimeFormat.GetDayName(fecha_clase.DayOfWeek).ToLower())
                        {
                            // Only the time of day is compared, so rows stored with different date
                            // parts but the same start and end times still match.
                            if (Convert.ToDateTime(obgclase.hora).TimeOfDay == Convert.ToDateTime(lsthorarioclases[i].hora).TimeOfDay && Convert.ToDateTime(obgclase.hora_fin).TimeOfDay == Convert.ToDateTime(lsthorarioclases[i].hora_fin).TimeOfDay)
                            {
                                contClases = true;
                                codigoClaseHorario = lsthorarioclases[i].cdhorario_clase;
                                salonClase = Convert.ToInt32(lsthorarioclases[i].salon);
                                break;
                            }
                        }else if (lsthorarioclases[i].dia.ToLower() == "festivos"){
                            if (Convert.ToDateTime(obgclase.hora).TimeOfDay == Convert.ToDateTime(lsthorarioclases[i].hora).TimeOfDay && Convert.ToDateTime(obgclase.hora_fin).TimeOfDay == Convert.ToDateTime(lsthorarioclases[i].hora_fin).TimeOfDay)
                            {
                                contClases = true;
                                codigoClaseHorario = lsthorarioclases[i].cdhorario_clase;
                                salonClase = Convert.ToInt32(lsthorarioclases[i].salon);
                                break;
                            }
                        }
                    }
                }
                if (!contClases)
                {
                    throw new Exception("No existen clases para la fecha y dia solicitada");
                }
                // This is always true here, because a false contClases has already thrown just
                // above.
                if (contClases)
                {
                    List<vw_ListaMisReservas> ListaReservas = new List<vw_ListaMisReservas>();
                    ReservasBll bllmisreservas = new ReservasBll(Convert.ToInt32(cdgimnasio));
                    int cdReserva = 0;
                    DateTime fechaUltimaReserva = DateTime.Now;
                    // Finds the client's existing reservation with the highest cdreserva and
                    // records its class date. With no reservations, cdReserva stays 0 and
                    // fechaUltimaReserva keeps the current date and time.
                    ListaReservas = bllmisreservas.GetMisReservas(IdentificacionCliente, codigoGimnasio);
                    if (ListaReservas.Count == 0)
                    {
                        cdReserva = 0;
                    }
                    else
                    {
                        for (int i = 0; i < ListaReservas.Count; i++)
                        {
                            if (ListaReservas[i].cdreserva > cdReserva)
                            {
                                cdReserva = ListaReservas[i].cdreserva;
                                fechaUltimaReserva = ListaReservas[i].fecha_clase;
                            }
                        }
                    }
                    gim_reservas bloreserva = new gim_reservas();
                    if (avisado_vencido == false)
                    {
                        bloreserva.IdentificacionCliente = IdentificacionCliente;
                        bloreserva.cdplusu = objusuplan.cdplusu;
                        bloreserva.cdclase = obgclase.cdclase;
                        bloreserva.cdgimnasio = codigoGimnasio;
                        bloreserva.cdhorario_clase = codigoClaseHorario;
                        // Joins the class date, written in es-ES short-date form, with the
                        // requested row's start time and parses the result back under the same
                        // culture. For example, a date plus 07:00:00 gives that day at 07:00.
                        bloreserva.fecha_clase = Convert.ToDateTime(fecha_clase.ToShortDateString() + " " + Convert.ToDateTime(obgclase.hora).TimeOfDay);
                        bloreserva.intensidad = intesidadIngresada;
                        bloreserva.estado = "Activa";
                        // Only the regular-plan record stores the typoPlan parameter. The
                        // special-plan record below leaves tipo_Corte_Fact unset.
                        bloreserva.tipo_Corte_Fact = typoPlan;
                        // A plan outside its window is booked on grace days and uses no ticket, so
                        // the count at booking stays as it is. Otherwise one ticket is charged: 5
                        // tickets gives tiq_utilizados 1 and tiq_vigentes_al_reservar 4. In points
                        // mode both fields are 0.
                        if (contflag)
                        {
                            bloreserva.tiq_utilizados = 0;
                            bloreserva.tiq_vigentes_al_reservar = descontar_megas ? Convert.ToInt32(objusuplan.plusu_intcantidadtotaltiquetes) : 0;
                        }
                        else
                        {
                            bloreserva.tiq_utilizados = descontar_megas ? 1 : 0;
                            bloreserva.tiq_vigentes_al_reservar = descontar_megas ? Convert.ToInt32(objusuplan.plusu_intcantidadtotaltiquetes) - 1 : 0;
                        }
                        // Reached in points mode. An in-window plan must hold at least min_puntos,
                        // which are then charged. A plan on grace days is charged nothing. Ticket
                        // mode always records 0 points.
                        if (!descontar_megas)
                        {
                            if (!contflag)
                            {
                                if (objusuplan.plusu_puntosdisponibles >= objclase.min_puntos)
                                {
                                    bloreserva.megas_utilizadas = Convert.ToInt32(objclase.min_puntos);
                                }
                                else
                                {
                                    throw new Exception("El cliente no posee suficientes puntos para realizar reserva para esta clase");
                                }
                            }
                            else
                            {
                                bloreserva.megas_utilizadas = 0;
                            }
                        }
                        else
                        {
                            bloreserva.megas_utilizadas = 0;
                        }
                        // Points left after the charge. For example, 20 points with min_puntos 8
                        // records 12. In ticket mode the plan's current points are recorded
                        // unchanged. On grace days in points mode the value is 0.
                        if (!contflag)
                        {
                            bloreserva.megas_vigentes_al_reservar = descontar_megas ? Convert.ToInt32(objusuplan.plusu_puntosdisponibles) : Convert.ToInt32(objusuplan.plusu_puntosdisponibles) - Convert.ToInt32(objclase.min_puntos);
                        }
                        else
                        {
                            bloreserva.megas_vigentes_al_reservar = descontar_megas ? Convert.ToInt32(objusuplan.plusu_puntosdisponibles) : 0;
                        }

                        bloreserva.fecha_ultima_reserva = fechaUltimaReserva;
                        bloreserva.observaciones_cancela = string.Empty;
                        bloreserva.cdultima_reserva = cdReserva;
                        // The cancellation deadline is the class start minus tiempo_maximo_reserva
                        // minutes. For example, a class at 07:00 with a value of 120 gives 05:00.
                        bloreserva.fecha_maxima_cancelacion = bloreserva.fecha_clase.AddMinutes(-Convert.ToInt32(objclase.tiempo_maximo_reserva));
                        bloreserva.descripcion_plan = descripcionPlanIngreso;
                        bloreserva.tipo_plan = tipoplanIngreso;
                        bloreserva.fecha_vigencia_plan = Convert.ToDateTime(objusuplan.plusu_fecha_vcto);
                        // Whole days from today to the expiry date, stored as text. It is negative
                        // once the plan has expired: an expiry 3 days ago gives "-3".
                        bloreserva.dias_disponibles_plan = Convert.ToInt32((Convert.ToDateTime(objusuplan.plusu_fecha_vcto).Date - fechaActual).TotalDays).ToString();
                        bloreserva.res_modificado = 1;
                        bloreserva.bits_replica = "111111111111111111111111111111";
                        // An empty or null ubicacion is stored as "0".
                        bloreserva.ubi_reserva = string.IsNullOrEmpty(ubicacion) ? "0" : ubicacion;
                        bloreserva.fksalon = salonClase;
                        // Holds the grace days loaded for a flagged plan, and 0 when the plan was
                        // inside its window.
                        bloreserva.dias_gracia = dias_disponibles;
                        bloreserva.cdsucursal = objclase.cdsucursal;
                    }
                    else
                    {
                        bloreserva.IdentificacionCliente = IdentificacionCliente;
                        // The special plan's cdplusuesp goes into the same cdplusu column as a
                        // regular plan's id. The avisado_vencido flag passed to InsertarReserva
                        // distinguishes the two.
                        bloreserva.cdplusu = objusuplanEspecial.cdplusuesp;
                        bloreserva.cdclase = obgclase.cdclase;
                        bloreserva.cdgimnasio = codigoGimnasio;
                        bloreserva.cdhorario_clase = codigoClaseHorario;
                        bloreserva.fecha_clase = Convert.ToDateTime(fecha_clase.ToShortDateString() + " " + Convert.ToDateTime(obgclase.hora).TimeOfDay);
                        // Intensity is required at the top of the method, so the null fallback
                        // here never changes the value.
                        bloreserva.intensidad = intesidadIngresada == null ? "" : intesidadIngresada;
                        bloreserva.estado = "Activa";
                        // Same ticket charging as the regular branch, read from the special plan's
                        // count.
                        if (contflag)
                        {
                            bloreserva.tiq_utilizados = 0;
                            bloreserva.tiq_vigentes_al_reservar = descontar_megas ? Convert.ToInt32(objusuplanEspecial.plusu_intcantidadtotaltiquetes) : 0;
                        }
                        else
                        {
                            bloreserva.tiq_utilizados = descontar_megas ? 1 : 0;
                            bloreserva.tiq_vigentes_al_reservar = descontar_megas ? Convert.ToInt32(objusuplanEspecial.plusu_intcantidadtotaltiquetes) - 1 : 0;
                        }
                        // Same point charging as the regular branch. The min_puntos check runs
                        // only for an in-window plan in points mode.
                        if (!descontar_megas)
                        {
                            if (!contflag)
                            {
                                if (objusuplanEspecial.plusu_puntosdisponibles >= objclase.min_puntos)
                                {
                                    bloreserva.megas_utilizadas = Convert.ToInt32(objclase.min_puntos);
                                }
                                else
                                {
                                    throw new Exception("El cliente no posee suficientes puntos para realizar reserva para esta clase");
                                }
                            }
                            else
                            {
                                bloreserva.megas_utilizadas = 0;
                            }
                        }
                        else
                        {
                            bloreserva.megas_utilizadas = 0;
                        }
                        // Same remaining-points calculation as the regular branch, read from the
                        // special plan.
                        if (!contflag)
                        {
                            bloreserva.megas_vigentes_al_reservar = descontar_megas ? Convert.ToInt32(objusuplanEspecial.plusu_puntosdisponibles) : Convert.ToInt32(objusuplanEspecial.plusu_puntosdisponibles) - Convert.ToInt32(objclase.min_puntos);
                        }
                        else
                        {
                            bloreserva.megas_vigentes_al_reservar = descontar_megas ? Convert.ToInt32(objusuplanEspecial.plusu_puntosdisponibles) : 0;
                        }
                        bloreserva.fecha_ultima_reserva = fechaUltimaReserva;
                        bloreserva.observaciones_cancela = string.Empty;
                        bloreserva.cdultima_reserva = cdReserva;
                        bloreserva.fecha_maxima_cancelacion = bloreserva.fecha_clase.AddMinutes(-Convert.ToInt32(objclase.tiempo_maximo_reserva));
                        bloreserva.descripcion_plan = descripcionPlanIngreso;
                        bloreserva.tipo_plan = tipoplanIngreso;
                        bloreserva.fecha_vigencia_plan = Convert.ToDateTime(objusuplanEspecial.plusu_fecha_vcto);
                        // Unlike the regular branch, this subtracts today from the full expiry
                        // timestamp rather than its date. A time part therefore gives a fractional
                        // day count, which Convert.ToInt32 rounds to the nearest integer, with
                        // ties going to the even number.
                        bloreserva.dias_disponibles_plan = Convert.ToInt32((Convert.ToDateTime(objusuplanEspecial.plusu_fecha_vcto) - fechaActual).TotalDays).ToString();
                        bloreserva.res_modificado = 1;
                        bloreserva.bits_replica = "111111111111111111111111111111";
                        bloreserva.ubi_reserva = string.IsNullOrEmpty(ubicacion) ? "0" : ubicacion;
                        bloreserva.fksalon = salonClase;
                        bloreserva.dias_gracia = dias_disponibles;
                        bloreserva.cdsucursal = objclase.cdsucursal;
                    }
                    // descontar_megas and avisado_vencido are passed along with the record. They
                    // tell InsertarReserva whether a ticket was charged and which plan table
                    // cdplusu refers to.
                    int insertoreserva = bllmisreservas.InsertarReserva(bloreserva, descontar_megas,avisado_vencido);
                    return insertoreserva.ToString();
                }
                return null;
            }
        }
    }
}
