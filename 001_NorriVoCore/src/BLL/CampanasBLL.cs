/*
 * Manages promotional campaigns and their per-plan discount rows for one gym, using a data context
 * that instanciaOBJCn builds from the gym code given to the constructor. Every method opens its
 * own context inside a using block, so no entities or connections are shared between calls. Writes
 * to gim_Campanas are committed with SubmitChanges first. Then, when the session employee has a
 * non-empty identifier, each write is recorded as an audit movement that holds the entity as JSON.
 * Report queries reuse only the context's connection string to run stored procedures into
 * DataTables, and detail rows are tied to a campaign by promotional code and gym.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace NorriVo.Core.BLL
{
    public class CampanasBLL
    {

        /// <summary>
        /// Gym code fixed at construction; zero makes instanciaOBJCn use the parameterless data
        /// context, and any other value uses the gym-specific one.
        /// </summary>
        private int _cdgimnasio = 0;

        public CampanasBLL(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }

        private AbstractEntityDataContext instanciaOBJCn()
        {
            if (_cdgimnasio == 0)
            {
                return new AbstractEntityDataContext();
            }
            else
            {
                return new AbstractEntityDataContext(_cdgimnasio);
            }
        }

        /// <summary>
        /// Permite Validar la dispobilidad del código en el gimnasio.
        /// </summary>
        /// <param name="cdgimnasio"></param>
        /// <param name="codigoPromocional"></param>
        /// <returns>gim_Campanas</returns>
        public gim_Campanas consultarCampana(int cdgimnasio, string codigoPromocional)
        {
            using (var objCn = instanciaOBJCn())
            {
                gim_Campanas valCampania = new gim_Campanas();
                // Yields null when no campaign in this gym has exactly this code; no trimming is
                // applied here, unlike the save and update lookups.
                valCampania = objCn.gim_Campanas.Where(c => c.cdgimnasio == cdgimnasio && c.CodigoPromocional == codigoPromocional).FirstOrDefault();
                return valCampania;
            }
        }

        /// <summary>
        /// Permite Guardar las campañas.
        /// </summary>
        /// <param name="cdgimnasio"></param>
        /// <param name="campana"></param>
        /// <returns>bool</returns>
        public bool GuardarCampana(int cdgimnasio, gim_Campanas campana)
        {
            using (var objCn = instanciaOBJCn())
            {
                // Duplicate check: a row matches when its code equals the new one after trimming
                // both sides and it belongs to the gym on the entity, so " PROMO10" and "PROMO10"
                // count as the same code. A match throws before anything is inserted.
                var valdidacion = objCn.gim_Campanas.Where(p => p.CodigoPromocional.Trim() == campana.CodigoPromocional.Trim() && p.cdgimnasio == campana.cdgimnasio).FirstOrDefault();
                if (valdidacion != null)
                    throw new Exception("No se puede insertar la campana del codigo: " + valdidacion.CodigoPromocional + " - gimnasio " + valdidacion.cdgimnasio + " porque ya existe.");

                // The campaign is committed here, before any audit work, so a failure while
                // building or writing the movement leaves the campaign saved.
                objCn.gim_Campanas.InsertOnSubmit(campana);
                objCn.SubmitChanges();

                MovementsBll movementBusiness = new MovementsBll(campana.cdgimnasio);
                // The null-coalesce turns a missing identifier into an empty string, which the
                // check below uses to skip writing the audit entry.
                string user = movementBusiness.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;

                Helpers.ConvertEntityToJSON<gim_Campanas> toJson = new Helpers.ConvertEntityToJSON<gim_Campanas>();
                // Insert movement: RegisterBefore is empty because no earlier row existed, and
                // RegisterAfter is the saved entity serialized to JSON.
                MovementsTables movement = new MovementsTables
                {
                    Date = DateTime.Now,
                    LoginModify = user,
                    TableName = "gim_Campanas",
                    TableNameShow = "Campañas",
                    TypeMovemnt = "I",
                    cdgimnasio = campana.cdgimnasio,
                    RegisterBefore = string.Empty,
                    RegisterAfter = toJson.GetJSONFromEntity(campana)
                };

                if (!string.IsNullOrEmpty(user))
                {
                    movementBusiness.Insert(movement);
                }

                // Every path that reaches here returns true; failures surface only as exceptions.
                return true;
            }
        }

        /// <summary>
        /// Permite Guardar el codigo  las campañaspor planes.
        /// </summary>
        /// <returns>bool</returns>
        public bool GuardarCodigoPromoCampana_Planes(int cdgimnasio, List<gim_Campanas_Det> campanasPlanesGuardar)
        {
            using (var objCn = instanciaOBJCn())
            {

                // SubmitChanges runs once per item, so each detail row is committed on its own and
                // rows before a failing item stay saved. An empty list inserts nothing and still
                // returns true.
                foreach (var plan in campanasPlanesGuardar)
                {
                    // A new entity is built from five copied fields instead of inserting the
                    // caller's object, so only these values reach the insert.
                    gim_Campanas_Det codigopromo = new gim_Campanas_Det();
                    codigopromo.fk_CodigoPromocional = plan.fk_CodigoPromocional;
                    codigopromo.PorcentajeDescuento = plan.PorcentajeDescuento;
                    codigopromo.valorDescuento = plan.valorDescuento;
                    codigopromo.idPlan = plan.idPlan;
                    codigopromo.cdgimnasio = plan.cdgimnasio;
                    objCn.gim_Campanas_Det.InsertOnSubmit(codigopromo);
                    objCn.SubmitChanges();
                }

                return true;
            }
        }

        /// <summary>
        /// Permite consultar los codigos de campañas.
        /// </summary>
        /// <param name="cdgimnasio"></param>
        /// <returns>List<gim_Campanas></returns>
        public List<gim_Campanas> ConsultarCodigosCampanas(int cdgimnasio)
        {
            using (var objCn = instanciaOBJCn())
            {
                // ToList never yields null, so the check below always passes and a gym without
                // campaigns gets an empty list, not null.
                var codigos = objCn.gim_Campanas.Where(c => c.cdgimnasio == cdgimnasio).ToList();
                if (codigos != null)
                {
                    return codigos;
                }
                return null;
            }
        }

        /// <summary>
        /// Permite generar reporte de las campañas.
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable ReporteCampanas(int cdgimnasio, string codigoPromocional, string fechaDesde, string fechaHasta)
        {
            using (var objCtx = instanciaOBJCn())
            {
                DataTable campanas;
                campanas = new DataTable();
                // Only the context's connection string is reused; a separate SqlConnection runs
                // the stored procedure outside LINQ.
                string connectionStr = objCtx.Connection.ConnectionString;
                using (SqlConnection connection = new SqlConnection(connectionStr))
                {
                    using (SqlCommand cmd = new SqlCommand("spRpCampanasFiltro", connection))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        // A timeout of zero lets the command run with no time limit.
                        cmd.CommandTimeout = 0;
                        cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                        cmd.Parameters.AddWithValue("@codigoPromocional", codigoPromocional);
                        // Both dates are passed as strings exactly as received, with no parsing or
                        // validation in this method.
                        cmd.Parameters.AddWithValue("@FechaDesde", fechaDesde);
                        cmd.Parameters.AddWithValue("@FechaHasta", fechaHasta);


                        // SqlDataAdapter.Fill opens the closed connection itself and closes it
                        // afterwards, and the result table is then named tblCampanas.
                        new SqlDataAdapter(cmd).Fill(campanas);
                        campanas.TableName = "tblCampanas";

                        return campanas;
                    }
                }
            }
        }

        /// <summary>
        /// Permite consultar la campaña por código identificador.
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable consultarCampanaPorID(int cdgimnasio, string idCampana)
        {
            using (var objCtx = instanciaOBJCn())
            {
                DataTable campanas;
                campanas = new DataTable();
                string connectionStr = objCtx.Connection.ConnectionString;
                using (SqlConnection connection = new SqlConnection(connectionStr))
                {
                    // Same pattern as ReporteCampanas: reuses the connection string, fills from
                    // spCampanasFiltroEditar and names the table tblCampanas. idCampana is passed
                    // as a string.
                    using (SqlCommand cmd = new SqlCommand("spCampanasFiltroEditar", connection))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.CommandTimeout = 0;
                        cmd.Parameters.AddWithValue("@@cdgimnasio", cdgimnasio);
                        cmd.Parameters.AddWithValue("@@idCampana", idCampana);

                        new SqlDataAdapter(cmd).Fill(campanas);
                        campanas.TableName = "tblCampanas";

                        return campanas;
                    }
                }
            }
        }

        /// <summary>
        /// Permite consultar el nombre del plan.
        /// </summary>
        /// <returns>gim_planes</returns>
        public gim_planes PlanesIdNombre(int cdgimnasio, string idPlan)
        {
            using (var objCtx = instanciaOBJCn())
            {
                gim_planes result = new gim_planes();
                // The plan is matched by converting idPlan to an integer and comparing it with
                // pla_codigo within the gym; the result is null when no plan matches.
                result = objCtx.gim_planes.Where(p => p.pla_codigo == Convert.ToInt32(idPlan) && p.cdgimnasio == cdgimnasio).FirstOrDefault();
                if (result != null)
                {
                    return result;
                }
                return null;
            }
        }

        /// <summary>
        /// Permite actualizar las campañas.
        /// </summary>
        /// <returns>bool</returns>
        public bool ActualizarCampana(int cdgimnasio, gim_Campanas campana)
        {
            using (var objCn = instanciaOBJCn())
            {
                // The row is found by trimmed code and the gym on the entity, the same rule as the
                // duplicate check in GuardarCampana. When nothing matches, no change is made and
                // false is returned.
                var campanaActualizar = objCn.gim_Campanas.Where(p => p.CodigoPromocional.Trim() == campana.CodigoPromocional.Trim() && p.cdgimnasio == campana.cdgimnasio).FirstOrDefault();
                if (campanaActualizar != null)
                {
                    //actualizar
                    campanaActualizar.strNombreCampaña = campana.strNombreCampaña;
                    // Every editable column, Usos included, is overwritten with the caller's
                    // values, so the incoming entity must carry the full state, not only the
                    // changed fields.
                    campanaActualizar.CodigoPromocional = campana.CodigoPromocional;
                    campanaActualizar.fechaCreacion = campana.fechaCreacion;
                    campanaActualizar.Terminos_Condiciones = campana.Terminos_Condiciones;
                    campanaActualizar.fechaInicio = campana.fechaInicio;
                    campanaActualizar.fechaFinaliza = campana.fechaFinaliza;
                    campanaActualizar.HoraInicia = campana.HoraInicia;
                    campanaActualizar.HoraFin = campana.HoraFin;
                    campanaActualizar.Estado = campana.Estado;
                    campanaActualizar.PorcentajeDescuento = campana.PorcentajeDescuento;
                    campanaActualizar.valorDescuento = campana.valorDescuento;
                    campanaActualizar.CantidadDeUsos = campana.CantidadDeUsos;
                    campanaActualizar.cdgimnasio = campana.cdgimnasio;
                    campanaActualizar.Usos = campana.Usos;
                    // The update is committed before the audit entry is built, so the change
                    // persists even if auditing fails.
                    objCn.SubmitChanges();

                    MovementsBll movementBusiness = new MovementsBll(campana.cdgimnasio);
                    string user = movementBusiness.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;

                    Helpers.ConvertEntityToJSON<gim_Campanas> toJson = new Helpers.ConvertEntityToJSON<gim_Campanas>();
                    // The movement records only the state after the change; RegisterBefore is left
                    // empty.
                    MovementsTables movement = new MovementsTables
                    {
                        Date = DateTime.Now,
                        LoginModify = user,
                        TableName = "gim_Campanas",
                        TableNameShow = "Campañas",
                        TypeMovemnt = "I",
                        cdgimnasio = campana.cdgimnasio,
                        RegisterBefore = string.Empty,
                        RegisterAfter = toJson.GetJSONFromEntity(campanaActualizar)
                    };

                    if (!string.IsNullOrEmpty(user))
                    {
                        movementBusiness.Insert(movement);
                    }
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Permite consultar las campañas por det
        /// </summary>
        /// <returns>gim_Campanas_Det</returns>
        public List<gim_Campanas_Det> ListcampanasDet(int cdgimnasio, string codigoPromocional)
        {
            using (var objCn = instanciaOBJCn())
            {
                List<gim_Campanas_Det> campDet = new List<gim_Campanas_Det>();
                // Returns null, not an empty list, when the code has no detail rows in this gym,
                // so callers must check for null.
                campDet = objCn.gim_Campanas_Det.Where(det => det.fk_CodigoPromocional == codigoPromocional && det.cdgimnasio == cdgimnasio).ToList();
                if (campDet != null && campDet.Count > 0)
                {
                    return campDet;
                }
                return null;
            }
        }

        /// <summary>
        ///Elimina registros en el detalle de campañas por codigo promocional para modificar desde el plan de campañas.
        /// </summary>
        /// <returns>bool</returns>
        public bool EliminarDetCodPromo(string CodigoPromocional, int cdgimnasio)
        {
            using (var objCn = instanciaOBJCn())
            {
                // Only an exact empty string returns false without deleting; a null code is not
                // equal to "", so it continues to the delete with an empty string as the code.
                if (CodigoPromocional != "")
                {
                    string query =
                    "delete from gim_Campanas_Det where fk_CodigoPromocional = {0} and cdgimnasio = {1}";
                    // ExecuteCommand sends {0} and {1} as SQL parameters, so the code is never
                    // spliced into the text. Every detail row for the code in the gym is removed,
                    // and true is returned whether or not any existed.
                    objCn.ExecuteCommand(query, CodigoPromocional ?? string.Empty, cdgimnasio);
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        ///Consulta el plan en las campañas. 
        /// </summary>
        /// <returns>gim_Campanas_Det</returns>
        public gim_Campanas_Det consultarPlanCodigoPromo(int cdgimnasio, string idPlan, string codigoPromocional)
        {
            using (var objCn = instanciaOBJCn())
            {
                gim_Campanas_Det campanaDet = new gim_Campanas_Det();
                // Finds the single detail row linking this plan to this code in the gym; idPlan is
                // compared as a string here, and the result is null when no row matches.
                campanaDet = objCn.gim_Campanas_Det.Where(det => det.cdgimnasio == cdgimnasio && det.idPlan == idPlan && det.fk_CodigoPromocional == codigoPromocional).FirstOrDefault();
                if (campanaDet != null)
                {
                    return campanaDet;
                }
                return null;
            }
        }


        /// <summary>
        /// Permite actualizar las campañas sumando la cantidad de usos.
        /// </summary>
        /// <param name="cdgimnasio"></param>
        /// <param name="campana"></param>
        /// <param name="cantidadUsos"></param>
        /// <returns>bool</returns>
        public bool ActualizarCampanaCantidadUsos(int cdgimnasio, gim_Campanas campana, int cantidadUsos)
        {
            using (var objCn = instanciaOBJCn())
            {
                // The lookup uses the same trimmed-code and gym rule as ActualizarCampana, and
                // false is returned when no row matches.
                var campanaActualizar = objCn.gim_Campanas.Where(p => p.CodigoPromocional.Trim() == campana.CodigoPromocional.Trim() && p.cdgimnasio == campana.cdgimnasio).FirstOrDefault();
                if (campanaActualizar != null)
                {
                    //actualizar
                    campanaActualizar.strNombreCampaña = campana.strNombreCampaña;
                    campanaActualizar.CodigoPromocional = campana.CodigoPromocional;
                    campanaActualizar.fechaCreacion = campana.fechaCreacion;
                    campanaActualizar.Terminos_Condiciones = campana.Terminos_Condiciones;
                    campanaActualizar.fechaInicio = campana.fechaInicio;
                    campanaActualizar.fechaFinaliza = campana.fechaFinaliza;
                    campanaActualizar.HoraInicia = campana.HoraInicia;
                    campanaActualizar.HoraFin = campana.HoraFin;
                    campanaActualizar.Estado = campana.Estado;
                    campanaActualizar.PorcentajeDescuento = campana.PorcentajeDescuento;
                    campanaActualizar.valorDescuento = campana.valorDescuento;
                    campanaActualizar.CantidadDeUsos = campana.CantidadDeUsos;
                    campanaActualizar.cdgimnasio = campana.cdgimnasio;

                    // Usos is nullable, and adding to null gives null, so a null count is first
                    // reset to 0. Example: Usos null with cantidadUsos 3 gives 3, and Usos 5 with
                    // cantidadUsos 2 gives 7. Unlike ActualizarCampana, the stored count is
                    // increased rather than replaced by the caller's Usos.
                    if ((campanaActualizar.Usos == 0) || (campanaActualizar.Usos == null))
                    {
                        campanaActualizar.Usos = 0;
                        campanaActualizar.Usos = campanaActualizar.Usos + cantidadUsos;
                    }
                    else
                    {
                        campanaActualizar.Usos = campanaActualizar.Usos + cantidadUsos;
                    }
                    
                    // Commits the copied fields and the new count together before the audit entry
                    // is written.
                    objCn.SubmitChanges();

                    MovementsBll movementBusiness = new MovementsBll(campana.cdgimnasio);
                    string user = movementBusiness.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;

                    Helpers.ConvertEntityToJSON<gim_Campanas> toJson = new Helpers.ConvertEntityToJSON<gim_Campanas>();
                    MovementsTables movement = new MovementsTables
                    {
                        Date = DateTime.Now,
                        LoginModify = user,
                        TableName = "gim_Campanas",
                        TableNameShow = "Campañas",
                        TypeMovemnt = "I",
                        cdgimnasio = campana.cdgimnasio,
                        RegisterBefore = string.Empty,
                        RegisterAfter = toJson.GetJSONFromEntity(campanaActualizar)
                    };

                    if (!string.IsNullOrEmpty(user))
                    {
                        movementBusiness.Insert(movement);
                    }

                    return true;
                }
                return false;
            }
        }
    }
}
