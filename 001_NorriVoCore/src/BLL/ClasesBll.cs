/*
 * Reads and writes class records (gim_clases) and their reservations through a data context that
 * instanciaOBJCn builds fresh for each call. Each public method opens its own context in a using
 * block and disposes it before returning. Lookups return entities, lists or DataTables. The
 * DataTables are built either by FuncionesGenerales.LINQToDataTable or by stored procedures run
 * over a SqlConnection that reuses the context's connection string. Insert and Update log a
 * movement through MovementsBll with JSON snapshots of the row, and Update then passes the new
 * estado to HorariosClaseBll.
 */
using NorriVo.Core.DAL;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;

namespace NorriVo.Core.BLL
{
    public class ClasesBll
    {
        /// <summary>
        /// Gym code given at construction, where 0 selects the parameterless data context. It only
        /// chooses the context; the queries filter by their own gym code arguments instead.
        /// </summary>
        private int _cdgimnasio = 0;
        public ClasesBll(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }

        public ClasesBll()
        {
            _cdgimnasio = 0;
        }

        /// <summary>
        /// Builds a new data context per call, and the caller disposes it. With _cdgimnasio 0 the
        /// default constructor is used, otherwise the one taking the code, so new ClasesBll(7)
        /// yields new AbstractEntityDataContext(7).
        /// </summary>
        private AbstractEntityDataContext instanciaOBJCn()
        {
            if (_cdgimnasio == 0)
            {
                return new AbstractEntityDataContext();
            }
            else {

                return new AbstractEntityDataContext(_cdgimnasio);
            }
        }

        /// <summary>
        /// Matches on cdclase alone, without a gym filter, and returns null when no row matches.
        /// </summary>
        public gim_clases GetClaseById(int cdclase)
        {
                using (var db = instanciaOBJCn())
                {
                    return db.gim_clases.FirstOrDefault(p => p.cdclase == cdclase);
                }
        }

        /// <summary>
        /// Filters by the cdgimnasio argument rather than the field, sorts by nombre descending,
        /// and names the returned table clases.
        /// </summary>
        public DataTable consultarClasesCombo(int cdgimnasio, int IdSucursal) {

            using (var db = instanciaOBJCn())
            {

                // The query is deferred and only runs inside LINQToDataTable, so the conversion
                // has to stay inside the using block while the context is open.
                var tareas = db.gim_clases.Where(c => c.cdgimnasio == cdgimnasio && c.cdsucursal == IdSucursal).OrderByDescending(c => c.nombre);

                DataTable dt = new DataTable();
                FuncionesGenerales funGrales = new FuncionesGenerales();
                dt = funGrales.LINQToDataTable(tareas);
                dt.TableName = "clases";
                return dt;
            }

        }
        /// <summary>
        /// Returns the stored url_imagen, or the fixed default image path when the class is missing
        /// or has no image, so the result is never null.
        /// </summary>
        public string ImagenClase( int cdclase)
        {

            using (var db = instanciaOBJCn())
            {
                gim_clases clase = db.gim_clases.FirstOrDefault(p => p.cdclase == cdclase);
                if (clase != null && clase.url_imagen != null)
                {
                    return clase.url_imagen.ToString();
                }
                else { 
                return "/images/Clases/defecto.jpg";
                }
            }
        }


        /// <summary>
        /// ToList materializes the rows before the context is disposed, because a deferred query
        /// returned from here could no longer run once the using block ends.
        /// </summary>
        public List<gim_clases> GetListadoClases(int cdgimnasio)
        {
            using (var db = instanciaOBJCn())
            {
                return db.gim_clases.Where(p => p.cdgimnasio == cdgimnasio && p.estado == 1).OrderBy(p => p.nombre).ToList();
            }
        }


        /// <summary>
        /// Active classes (estado 1) of the gym, sorted by name, for the class lists of the booking pages.
        /// </summary>
        public List<gim_clases> GetListadoClasesV2(int cdgimnasio)
        {
            // Same filter and ordering as GetListadoClases.
            using (var db = instanciaOBJCn())
            {
                return db.gim_clases.Where(p => p.cdgimnasio == cdgimnasio && p.estado == 1).OrderBy(p => p.nombre).ToList();
            }
        }

        /// <summary>
        /// Active classes (estado 1) of one branch of the gym, sorted by name.
        /// </summary>
        public List<gim_clases> GetListadoClasesV2BySucursal(int cdgimnasio, int idSucursal)
        {
            using (var db = instanciaOBJCn())
            {
                return db.gim_clases.Where(p => p.cdgimnasio == cdgimnasio && p.cdsucursal == idSucursal && p.estado == 1).OrderBy(p => p.nombre).ToList();
            }
        }

        /// <summary>
        /// Active classes (estado 1) of one branch of the gym, as GetListadoClasesV2BySucursal.
        /// </summary>
        public List<gim_clases> GetListadoClasesV2BySucursal2(int cdgimnasio, int idSucursal)
        {
            using (var db = instanciaOBJCn())
            {
                return db.gim_clases.Where(p => p.cdgimnasio == cdgimnasio && p.cdsucursal == idSucursal && p.estado == 1).OrderBy(p => p.nombre).ToList();
            }
        }

        /// <summary>
        /// Reads the vw_ListaClase view with no estado filter, so inactive classes are included.
        /// </summary>
        public List<vw_ListaClase> GetAllList(int cdgimnasio)
        {

            using (var db = instanciaOBJCn())
            {

                return db.vw_ListaClase.Where(p => p.cdgimnasio == cdgimnasio)
                                             .OrderBy(p => p.nombre).ToList();

            }
        }

        /// <summary>
        /// Returns the classes flagged cla_modificado = 1. Update sets this flag on every change,
        /// and listaClasesModificarEstado clears it back to 0.
        /// </summary>
        public List<gim_clases> ListadoClasesModificadas(int cdgimnasio)
        {
            using (var db = instanciaOBJCn())
            {
                return db.gim_clases.Where(p => p.cla_modificado == 1 && p.cdgimnasio == cdgimnasio).OrderBy(p => p.nombre).ToList();
            }
            
        }

        /// <summary>
        /// Includes every class of the gym, active or not. It maps estado 1 to Activo and any other
        /// value to Inactiva, and counts the reservations of each class.
        /// </summary>
        public DataTable llenarGridClases(int cdGimnasio)
        {
            using (var db = instanciaOBJCn())
            {


                var datos = from CL in db.gim_clases
                            where CL.cdgimnasio == cdGimnasio
                            select new
                            {
                                CL.cdclase,
                                CL.cdgimnasio,
                                CL.nombre,
                                CL.cupo_maximo,
                                estado = (CL.estado == 1) ? "Activo" : "Inactiva",

                                //NUMERO DE RESERVAS
                                reservas = (from k in db.gim_reservas
                                                   where k.cdclase == CL.cdclase
                                                   select new { k.cdclase }).Count(),
                                CL.tiempo_maximo_reserva,
                                CL.horas_anticipa_reserva,
                                CL.min_puntos
                            };


                DataTable dt = new DataTable();
                FuncionesGenerales funGrales = new FuncionesGenerales();
                dt = funGrales.LINQToDataTable(datos);
                dt.TableName = "Clases";

                return dt;
            }
        }

        public DataTable llenarTablaClases(int cdGimnasio, int cdsucursal)
        {
            using (var db = instanciaOBJCn())
            {

                var connectinString = db.Connection.ConnectionString;
                using (var sqlConexion = new System.Data.SqlClient.SqlConnection(connectinString))
                {
                    using (var cmd = new System.Data.SqlClient.SqlCommand("spClasesgrupales", sqlConexion))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        // A timeout of 0 removes the time limit instead of keeping the 30-second
                        // default.
                        cmd.CommandTimeout = 0;
                        cmd.Parameters.AddWithValue("@gymId", cdGimnasio);
                        cmd.Parameters.AddWithValue("@idsucursal", cdsucursal);

                        using (var datos = new System.Data.SqlClient.SqlDataAdapter(cmd))
                        {
                            var dt = new System.Data.DataTable();
                            datos.Fill(dt);
                            dt.TableName = "Resultado";
                            return dt;
                        }
                    }
                }

            }
        }


        public DataTable tablaConsutaHorarioClase(int cdGimnasio, int cdclase)
        {
            using (var db = instanciaOBJCn())
            {

                var connectinString = db.Connection.ConnectionString;
                using (var sqlConexion = new System.Data.SqlClient.SqlConnection(connectinString))
                {
                    using (var cmd = new System.Data.SqlClient.SqlCommand("spConsultaHorarioClase", sqlConexion))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.CommandTimeout = 0;
                        cmd.Parameters.AddWithValue("@cdgimnasio", cdGimnasio);
                        cmd.Parameters.AddWithValue("@cdclase", cdclase);
                        

                        using (var datos = new System.Data.SqlClient.SqlDataAdapter(cmd))
                        {
                            var dt = new System.Data.DataTable();
                            datos.Fill(dt);
                            dt.TableName = "Resultado";
                            return dt;
                        }
                    }
                }

            }
        }

        /// <summary>
        /// Loads the stored row by Entity.cdclase and copies the editable fields onto it, so Entity
        /// does not need to be attached to this context. Fields not copied below keep their stored
        /// values.
        /// </summary>
        public gim_clases Update(gim_clases Entity)
        {
            using (var db = instanciaOBJCn())
            {
                gim_clases gim_class = new gim_clases();

                #region Actualizar Entidad

                   
                gim_class = db.gim_clases.FirstOrDefault(p => p.cdclase == Entity.cdclase);

                
                // The movement is logged under the stored row's cdgimnasio, not the one on Entity.
                MovementsBll movementsBll = new MovementsBll(gim_class.cdgimnasio);
                Helpers.ConvertEntityToJSON<gim_clases> convert = new Helpers.ConvertEntityToJSON<gim_clases>();

                if (gim_class != null)
                {
                    // The before-image is serialized before any field is copied, so the movement
                    // holds both the old and the new state.
                    string gimJSON = convert.GetJSONFromEntity(gim_class);

                    gim_class.nombre = Entity.nombre;                    
                    gim_class.min_puntos = Entity.min_puntos;
                    gim_class.intensidad_alta = Entity.intensidad_alta;
                    gim_class.intensidad_media = Entity.intensidad_media;
                    gim_class.intensidad_baja = Entity.intensidad_baja;
                    gim_class.porcentaje_cancelacion = Entity.porcentaje_cancelacion;
                    gim_class.cupo_maximo = Entity.cupo_maximo;
                    gim_class.tiempo_maximo_reserva = Entity.tiempo_maximo_reserva;
                    gim_class.horas_anticipa_reserva = Entity.horas_anticipa_reserva;
                    gim_class.horas_anticipa_reserva_Finaliza = Entity.horas_anticipa_reserva_Finaliza;
                    gim_class.estado = Entity.estado;
                    gim_class.slug = Entity.slug;
                    gim_class.cdsucursal = Entity.cdsucursal;
                    gim_class.tipo_clase = Entity.tipo_clase;
                    gim_class.requierePosicion = Entity.requierePosicion;
                    gim_class.num_FilasPosiciones = Entity.num_FilasPosiciones;
                    gim_class.num_ColumnasPosiciones = Entity.num_ColumnasPosiciones;
                    gim_class.url_imagen = Entity.url_imagen;
                    gim_class.intZona = Entity.intZona;
                    // Flags the row so that ListadoClasesModificadas returns it until
                    // listaClasesModificarEstado clears the flag.
                    gim_class.cla_modificado = 1;
                    // Writes the same fixed bits_replica value that Insert writes.
                    gim_class.bits_replica = "111111111111111111111111111111";


                    db.SubmitChanges();

                    // Serialized after SubmitChanges, so the after-image reflects the saved row.
                    string gimJSONNew = convert.GetJSONFromEntity(gim_class);

                    movementsBll.InsertMovement("gim_clases", "Clases", "U", gim_class.cdgimnasio, gimJSON, gimJSONNew);
                }
                #endregion

                #region actualizacion Horarios

                // Schedule update runs only after the class is saved. HorariosClaseBll is created
                // without a gym code, and the estado is passed as text.
                HorariosClaseBll horariosClaseBll = new HorariosClaseBll();
                horariosClaseBll.UpdateEstado(Entity.estado.ToString(), Convert.ToInt32(gim_class.cdclase.ToString()));

                #endregion
                return gim_class;
            }
        }

        /// <summary>
        /// Clears cla_modificado for every cdclase in dtClases within idGimnasio. It saves after
        /// each row, so rows handled before a failure stay saved. dtClases needs a cdclase column
        /// convertible to int. An empty table returns true with nothing changed.
        /// </summary>
        public bool listaClasesModificarEstado(DataTable dtClases, int idGimnasio)
        {
            using (var db = instanciaOBJCn())
            {
                foreach (DataRow clase in dtClases.Rows)
                {
                    gim_clases gim_class = db.gim_clases
                                           .Where(clases => clases.cdclase == Convert.ToInt32(clase["cdclase"])
                                                            && clases.cdgimnasio == idGimnasio
                                           ).FirstOrDefault();

                    gim_class.cla_modificado = 0;
                    db.SubmitChanges();
                }
                return true;
            }
        }
        /// <summary>
        /// Inserts Entity as given after stamping bits_replica. SubmitChanges writes any
        /// database-generated values back into Entity before it is serialized for the movement log
        /// and returned.
        /// </summary>
        public gim_clases Insert(gim_clases Entity)
        {
            using (var db = instanciaOBJCn())
            {

                Entity.bits_replica = "111111111111111111111111111111";
                db.gim_clases.InsertOnSubmit(Entity);
                db.SubmitChanges();



                MovementsBll movementsBll = new MovementsBll(Entity.cdgimnasio);
                Helpers.ConvertEntityToJSON<gim_clases> convert = new Helpers.ConvertEntityToJSON<gim_clases>();

                // The empty old image marks an insert that has no prior state.
                string gimJSON = String.Empty;
                string gimJSONNew = convert.GetJSONFromEntity(Entity);

                movementsBll.InsertMovement("gim_clases", "Clases", "I", Entity.cdgimnasio, gimJSON, gimJSONNew);

                return Entity;
            }
        }

        /// <summary>
        /// Deletes the class only when it exists in that gym and has no reservation with estado
        /// Activa; otherwise it returns false. Reservations with other estado values do not block
        /// the delete. Unlike Insert and Update, no movement is logged.
        /// </summary>
        public bool DeleteById(int idClase, int cdgimnasio)
        {
            using (var db = instanciaOBJCn())
            {
                gim_clases gim_class;
                gim_class = db.gim_clases.FirstOrDefault(p => p.cdclase == idClase && p.cdgimnasio == cdgimnasio);
                var reservas = db.gim_reservas.Where(p => p.cdclase == idClase && p.cdgimnasio == cdgimnasio && p.estado == "Activa");
                if (reservas.Count() == 0 || reservas == null)
                {
                    if(gim_class != null)
                    {
                        // DeleteOnSubmit only marks the row, and the DELETE is sent when
                        // SubmitChanges runs.
                        db.gim_clases.DeleteOnSubmit(gim_class);
                        db.SubmitChanges();
                        return true;
                    }
                }
                    return false;
            }
        }

        /// <summary>
        /// Lists the free seat numbers of a class on a date. Seats are numbered 1 to rows times
        /// columns, and a seat is free when no Activa reservation of that gym and date has
        /// ubi_reserva equal to its number as text. For example, 3 rows by 4 columns gives seats 1
        /// to 12, and Activa reservations at 2 and 5 leave 1, 3, 4 and 6 to 12. A class without a
        /// positive grid returns an empty list.
        /// </summary>
        public List<int> UbicacionesDisponiblesReservaPeriodica(int cdClase, DateTime fechaReserva, int cdGimnasio)
        {   
            using (var db = instanciaOBJCn())
            {
                List<int> ubicaciones = new List<int>();
                
                gim_clases gim_clase = new gim_clases();
                gim_clase = db.gim_clases.Where(p => p.cdclase == cdClase).First();
                if(gim_clase!=null && gim_clase.num_FilasPosiciones >0 && gim_clase.num_ColumnasPosiciones > 0){
                     // The product of rows and columns is the highest seat number checked.
                     int totalPosiciones = (int)(gim_clase.num_FilasPosiciones * gim_clase.num_ColumnasPosiciones);
                    for (int i = 1; i <= totalPosiciones; i++)
                    {
                        // Issues one query per seat, so n seats mean n round trips. fecha_clase
                        // must equal fechaReserva exactly, including its time part.
                        var reserva = db.gim_reservas.Where(p => p.cdclase == cdClase && p.cdgimnasio == cdGimnasio && p.fecha_clase == fechaReserva && p.estado == "Activa" && p.ubi_reserva == i.ToString()).FirstOrDefault();
                        if (reserva == null) {

                            ubicaciones.Add(i);
                        }
                    }
                }
                return ubicaciones;

            }

        }

        /// <summary>
        /// Returns true when any gim_reservas row references the class, whatever its estado or gym.
        /// The matching rows are loaded into a list and then counted.
        /// </summary>
        public Boolean ClaseTieneReservas(int idClase) {
        using (var db = instanciaOBJCn())
            {
                var query = (from p in db.gim_reservas
                             where p.cdclase == idClase
                             select p).ToList();
                if (query.Count > 0)
                {
                    return true;
                }
                else {
                    return false;
                }
                
            }
        }
    }
}
