/*
 * Reads and writes the gym's talks and sessions, plus per-client viewed marks, through data
 * contexts built from the stored gym code. Listing goes two ways: GetByFilters queries the table
 * with optional filters and formats durations through SecondToTime, while GetByFiltersAPI pages
 * results through a stored procedure that also returns a viewed flag and takes a client id. Insert
 * and Update both reject an order number already taken within the same gym and type, decode an
 * optional base64 photo, save, and then record a movement holding the entity's JSON before and
 * after the change. GetLastOrder supplies the next order number.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Helpers;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace NorriVo.Core.BLL
{
    public class CharlasYSesionesBLL
    {
        /// <summary>
        /// Gym code chosen at construction; zero means the context is built with its default
        /// constructor rather than for a specific gym.
        /// </summary>
        private int _cdgimnasio = 0;

        public CharlasYSesionesBLL(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }

        public CharlasYSesionesBLL()
        {
            _cdgimnasio = 0;
        }

        /// <summary>
        /// Builds a new context on each call; every public method wraps it in using, so no context
        /// or tracked entity outlives a call.
        /// </summary>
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
        /// Splits a count of seconds into zero-padded hours, minutes and seconds: 3725 gives 1
        /// hour, (3725 - 3600) / 60 = 2 minutes and 3725 - 3720 = 5 seconds, so "01:02:05".
        /// </summary>
        private string SecondToTime(int tsegundos)
        {
            // Hours are not capped at 24, and "d2" is only a minimum width, so 360000 seconds
            // gives "100:00:00".
            int horas = tsegundos / 3600;
            int minutos = ((tsegundos - horas * 3600) / 60);
            int segundos = tsegundos - ((horas * 3600) + minutos * 60);
            string dtime = $"{horas.ToString("d2")}:{minutos.ToString("d2")}:{segundos.ToString("d2")}";
            return dtime;
        }

        /// <summary>
        /// Filters by the cdgimnasio argument, not by the gym code held by the instance, which only
        /// selects the context. A null tipo or estado filter turns that comparison into the column
        /// against itself instead of against the filter value.
        /// </summary>
        public List<eCharlasYSesiones> GetByFilters(eCharlasYSesiones.Filters filters, int cdgimnasio) 
        {
            List<eCharlasYSesiones> lista = new List<eCharlasYSesiones>();

            // Default date range when the filters leave it open runs from 1 Jan 1900 (the same
            // text in day-first or month-first cultures) to today. Both ends compare whole dates,
            // so an item created today passes the upper bound.
            DateTime dtInitDefault = Convert.ToDateTime("01/01/1900");
            DateTime dtfinDefault = DateTime.Now;

            using (AbstractEntityDataContext oBJCn = instanciaOBJCn())
            {
                // Zero removes the command time limit, so a slow query waits instead of timing
                // out.
                oBJCn.CommandTimeout = 0;

                // Sorted by type code, then by order. The projection casts nullable columns, so
                // each matching row must have cdgimnasio, Duracion, FechaCreacion, Orden and
                // Estado set. Type code "S" becomes "Sesión" and any other code becomes "Charla";
                // duracionTiempo is the formatted duration, e.g. 125 seconds gives "00:02:05".
                lista = oBJCn.CharlasYSesiones.Where(x => x.cdgimnasio == cdgimnasio
                && x.Tipo == (filters.tipo == null ? x.Tipo : filters.tipo)
                && Convert.ToDateTime(x.FechaCreacion).Date >= (filters.fechaInicio == null ? dtInitDefault.Date : Convert.ToDateTime(filters.fechaInicio).Date)
                && Convert.ToDateTime(x.FechaCreacion).Date <= (filters.fechaFin == null ? dtfinDefault.Date : Convert.ToDateTime(filters.fechaFin).Date)
                && x.Estado == (filters.estado == null ? x.Estado : filters.estado)).OrderBy(x => x.Tipo).ThenBy(x => x.Orden).Select(x => new eCharlasYSesiones
                {
                    id = x.Id,
                    cdgimnasio = (int)x.cdgimnasio,
                    tipo = x.Tipo == "S" ? "Sesión" : "Charla",
                    nombre = x.Nombre,
                    descripcion = x.Descripcion,
                    duracion = (int)x.Duracion,
                    linkRecurso = x.LinkRecurso,
                    fechaCreacion = (DateTime)x.FechaCreacion,
                    orden = (int)x.Orden,
                    estado = (bool)x.Estado,
                    duracionTiempo = SecondToTime((int)x.Duracion)
                }).ToList();
                return lista;
            }
        }

        /// <summary>
        /// Returns null when no row has this id. Unlike GetByFilters, tipo keeps the raw stored
        /// code, and no gym filter is applied beyond the id.
        /// </summary>
        public eCharlasYSesiones GetById(int id)
        {
            using (AbstractEntityDataContext oBJCn = instanciaOBJCn())
            {
                oBJCn.CommandTimeout = 0;

                CharlasYSesiones charlasYSesiones = new CharlasYSesiones();
                charlasYSesiones = oBJCn.CharlasYSesiones.FirstOrDefault(x => x.Id == id);

                if (charlasYSesiones == null)
                {
                    return null;
                }

                eCharlasYSesiones _eCharlasYSesiones = new eCharlasYSesiones();
                _eCharlasYSesiones.id = charlasYSesiones.Id;
                // .Value on these nullable columns throws if the stored row has them empty.
                _eCharlasYSesiones.cdgimnasio = charlasYSesiones.cdgimnasio.Value;
                _eCharlasYSesiones.tipo = charlasYSesiones.Tipo;
                _eCharlasYSesiones.nombre = charlasYSesiones.Nombre;
                _eCharlasYSesiones.descripcion = charlasYSesiones.Descripcion;
                _eCharlasYSesiones.duracion = charlasYSesiones.Duracion.Value;
                _eCharlasYSesiones.linkRecurso = charlasYSesiones.LinkRecurso;
                _eCharlasYSesiones.fechaCreacion = charlasYSesiones.FechaCreacion.Value;
                _eCharlasYSesiones.orden = charlasYSesiones.Orden.Value;
                _eCharlasYSesiones.estado = charlasYSesiones.Estado.Value;
                _eCharlasYSesiones.duracionTiempo = SecondToTime(charlasYSesiones.Duracion.Value);

                // The photo is returned as a data URI labeled jpg whatever its actual format; a
                // null or zero-length photo leaves fotoBase64 unset.
                if (charlasYSesiones.Foto != null)
                {
                    byte[] bFoto = charlasYSesiones.Foto.ToArray();
                    if (bFoto.Length > 0)
                    {
                        _eCharlasYSesiones.fotoBase64 = "data:image/jpg;base64," + Convert.ToBase64String(bFoto);
                    }
                }

                return _eCharlasYSesiones;
            }
        }

        /// <summary>
        /// Next order number for a type within a gym is the highest stored Orden plus one (e.g. 4
        /// gives 5), or 1 when the gym has no rows of that type.
        /// </summary>
        public int GetLastOrder(string tipo, int cdgimnasio)
        {
            using (AbstractEntityDataContext oBJCn = instanciaOBJCn())
            {
                oBJCn.CommandTimeout = 0;

                CharlasYSesiones charlasYSesiones = new CharlasYSesiones();
                charlasYSesiones = oBJCn.CharlasYSesiones.OrderByDescending(x => x.Orden).Where(x => x.cdgimnasio == cdgimnasio && x.Tipo == tipo).FirstOrDefault();

                if (charlasYSesiones == null)
                {
                    return 1;
                }

                return charlasYSesiones.Orden.Value + 1;
            }
        }

        /// <summary>
        /// Unlike GetByFilters, only pageNumber, tipo and idCliente are read from the filters;
        /// filtering, paging and the viewed flag come from the stored procedure.
        /// </summary>
        public List<eCharlasYSesiones> GetByFiltersAPI(eCharlasYSesiones.Filters filters, int cdgimnasio)
        {
            List<eCharlasYSesiones> lista = new List<eCharlasYSesiones>();

            using (AbstractEntityDataContext oBJCn = instanciaOBJCn())
            {
                oBJCn.CommandTimeout = 0;

                // Opens its own ADO.NET connection with the context's connection string; here the
                // context only supplies that string.
                using (SqlConnection conn = new SqlConnection(oBJCn.Connection.ConnectionString))
                {
                    conn.Open();

                    using (SqlCommand cmd = new SqlCommand())
                    {
                        cmd.Connection = conn;
                        cmd.CommandText = "spGetCharlasYSesiones";
                        cmd.CommandTimeout = 0;
                        cmd.CommandType = System.Data.CommandType.StoredProcedure;
                        cmd.Parameters.AddWithValue("@PageNumber", filters.pageNumber);
                        // Page size is fixed at 10 rows.
                        cmd.Parameters.AddWithValue("@RowsOfPage", 10);
                        cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                        cmd.Parameters.AddWithValue("@tipo", filters.tipo);
                        cmd.Parameters.AddWithValue("@idCliente", filters.idCliente);

                        using (SqlDataAdapter adapter = new SqlDataAdapter(cmd))
                        {
                            using (DataTable dt = new DataTable())
                            {
                                adapter.Fill(dt);
                                // Fill has already buffered all rows, so the connection is closed
                                // before mapping.
                                conn.Close();

                                foreach (DataRow item in dt.Rows)
                                {
                                    // Each row becomes an item; tipo stays the raw code and
                                    // duracionTiempo is not filled, unlike the other read methods.
                                    // A DBNull photo gives a null fotoBase64, and any other photo
                                    // is wrapped as a jpg data URI.
                                    lista.Add(new eCharlasYSesiones
                                    {
                                        id = Convert.ToInt32(item["Id"]),
                                        cdgimnasio = Convert.ToInt32(item["cdgimnasio"]),
                                        tipo = item["Tipo"].ToString(),
                                        nombre = item["Nombre"].ToString(),
                                        descripcion = item["Descripcion"].ToString(),
                                        duracion = Convert.ToInt32(item["Duracion"]),
                                        linkRecurso = item["LinkRecurso"].ToString(),
                                        fechaCreacion = Convert.ToDateTime(item["FechaCreacion"]),
                                        orden = Convert.ToInt32(item["Orden"]),
                                        estado = Convert.ToBoolean(item["Estado"]),
                                        visto = Convert.ToBoolean(item["Visto"]),
                                        fotoBase64 = item["foto"] == DBNull.Value ? null : "data:image/jpg;base64," + Convert.ToBase64String((byte[])item["foto"])
                                    });
                                }
                            }
                        }
                    }
                }

                return lista;
            }
        }

        public bool Insert(eCharlasYSesiones _eCharlasYSesiones)
        {
            using (AbstractEntityDataContext oBJCn = instanciaOBJCn())
            {
                oBJCn.CommandTimeout = 0;

                /// Validar nroOrden
                CharlasYSesiones entity = new CharlasYSesiones();
                // An existing item with the same gym, type and order aborts the insert with an
                // exception whose message asks for another order; GetLastOrder returns a number
                // not yet taken.
                entity = oBJCn.CharlasYSesiones.OrderByDescending(x => x.Orden).Where(x => x.cdgimnasio == _eCharlasYSesiones.cdgimnasio && x.Tipo == _eCharlasYSesiones.tipo && x.Orden == _eCharlasYSesiones.orden).FirstOrDefault();
                if (entity != null)
                {
                    throw new Exception("El orden especificado ya existe, ingrese otro.");
                }

                byte[] arrayBytesFoto = null;
                if (_eCharlasYSesiones.fotoBase64 != null && _eCharlasYSesiones.fotoBase64 != string.Empty)
                {
                    // Strips a jpeg, png or jpg data-URI prefix so only base64 remains; any other
                    // prefix stays in and Convert.FromBase64String throws a FormatException.
                    _eCharlasYSesiones.fotoBase64 = _eCharlasYSesiones.fotoBase64.Replace("data:image/jpeg;base64,", "").Replace("data:image/png;base64,", "").Replace("data:image/jpg;base64,", "");
                    arrayBytesFoto = Convert.FromBase64String(_eCharlasYSesiones.fotoBase64).ToArray();
                }

                entity = new CharlasYSesiones();
                entity.cdgimnasio = _eCharlasYSesiones.cdgimnasio;
                entity.Tipo = _eCharlasYSesiones.tipo;
                entity.Nombre = _eCharlasYSesiones.nombre;
                entity.Descripcion = _eCharlasYSesiones.descripcion;
                entity.Duracion = _eCharlasYSesiones.duracion;
                entity.Foto = arrayBytesFoto;
                entity.LinkRecurso = _eCharlasYSesiones.linkRecurso;
                // Creation time comes from the server clock here, so the caller's fechaCreacion is
                // ignored; Update never changes this value.
                entity.FechaCreacion = System.DateTime.Now;
                entity.Orden = _eCharlasYSesiones.orden;
                entity.Estado = _eCharlasYSesiones.estado;

                oBJCn.CharlasYSesiones.InsertOnSubmit(entity);
                // The row is saved before the movement is recorded, so a failure while recording
                // leaves the insert in place.
                oBJCn.SubmitChanges();

                //Movimientos
                MovementsBll _bMovements = new MovementsBll(entity.cdgimnasio.Value);
                ConvertEntityToJSON<CharlasYSesiones> convertEntityToJSON = new ConvertEntityToJSON<CharlasYSesiones>();
                // An insert has no previous state, so the movement gets an empty old JSON and the
                // action code "I".
                string entityJSONOld = string.Empty;
                string entityJSONNew = convertEntityToJSON.GetJSONFromEntity(entity);
                _bMovements.InsertMovement(nameof(CharlasYSesiones), "Charlas Y Sesiones", "I", entity.cdgimnasio.Value, entityJSONOld, entityJSONNew);

                return true;
            }
        }

        /// <summary>
        /// Records that a client viewed a talk or session. Returns true when a new mark is saved
        /// with Visto true and the current time, and false when the mark already exists, so
        /// repeated calls leave one mark.
        /// </summary>
        public bool InsertVistasAPI(eCharlasYSesionesVistas _eCharlasYSesionesVistas)
        {
            using (AbstractEntityDataContext oBJCn = instanciaOBJCn())
            {
                oBJCn.CommandTimeout = 0;

                CharlasYSesionesVistas entity = new CharlasYSesionesVistas();
                // Looks for an existing viewed mark by gym, talk and client, so each client of
                // the gym gets its own mark.
                entity = oBJCn.CharlasYSesionesVistas.FirstOrDefault(x => x.cdgimnasio == _eCharlasYSesionesVistas.cdgimnasio && x.IdCharlasYSesiones == _eCharlasYSesionesVistas.idCharlasYSesiones && x.IdCliente == _eCharlasYSesionesVistas.idCliente);

                if(entity == null)
                {
                    entity = new CharlasYSesionesVistas();
                    entity.IdCharlasYSesiones = _eCharlasYSesionesVistas.idCharlasYSesiones;
                    entity.cdgimnasio = _eCharlasYSesionesVistas.cdgimnasio;
                    entity.IdCliente = _eCharlasYSesionesVistas.idCliente;
                    entity.Visto = true;
                    entity.Fecha = DateTime.Now;

                    oBJCn.CharlasYSesionesVistas.InsertOnSubmit(entity);
                    oBJCn.SubmitChanges();

                    return true;
                }

                return false;
            }
        }

        public bool Update(eCharlasYSesiones _eCharlasYSesiones)
        {
            using (AbstractEntityDataContext oBJCn = instanciaOBJCn())
            {
                oBJCn.CommandTimeout = 0;

                /// Validar nroOrden
                CharlasYSesiones entity = new CharlasYSesiones();
                // Same duplicate-order check as Insert, but a match with the item's own id is
                // allowed, so an item can keep its order.
                entity = oBJCn.CharlasYSesiones.OrderByDescending(x => x.Orden).Where(x => x.cdgimnasio == _eCharlasYSesiones.cdgimnasio && x.Tipo == _eCharlasYSesiones.tipo && x.Orden == _eCharlasYSesiones.orden).FirstOrDefault();
                if (entity != null && entity.Id != _eCharlasYSesiones.id)
                {
                    throw new Exception("El orden especificado ya existe, ingrese otro.");
                }

                entity = new CharlasYSesiones();
                // Returns false, with no change and no movement, when the id is not found.
                entity = oBJCn.CharlasYSesiones.FirstOrDefault(p => p.Id == _eCharlasYSesiones.id);

                if (entity == null)
                {
                    return false;
                }

                //Movimiento
                MovementsBll _bMovements = new MovementsBll(entity.cdgimnasio.Value);
                ConvertEntityToJSON<CharlasYSesiones> convertEntityToJSON = new ConvertEntityToJSON<CharlasYSesiones>();
                // The old JSON must be taken before the fields below are overwritten, because the
                // same tracked entity is changed in place.
                string entityJSONOld = convertEntityToJSON.GetJSONFromEntity(entity);

                // A stored row without a photo starts with no image.
                byte[] bFoto = entity.Foto?.ToArray();

                // A new base64 photo replaces the stored one, while null or empty input keeps it,
                // so this method cannot clear a photo.
                if (_eCharlasYSesiones.fotoBase64 != null && _eCharlasYSesiones.fotoBase64 != string.Empty)
                {
                    _eCharlasYSesiones.fotoBase64 = _eCharlasYSesiones.fotoBase64.Replace("data:image/jpeg;base64,", "").Replace("data:image/png;base64,", "").Replace("data:image/jpg;base64,", "");
                    bFoto = Convert.FromBase64String(_eCharlasYSesiones.fotoBase64).ToArray();
                }
                
                // Every editable field is overwritten from the input, including cdgimnasio;
                // FechaCreacion is left as stored.
                entity.cdgimnasio = _eCharlasYSesiones.cdgimnasio;
                entity.Tipo = _eCharlasYSesiones.tipo;
                entity.Nombre = _eCharlasYSesiones.nombre;
                entity.Descripcion = _eCharlasYSesiones.descripcion;
                entity.Duracion = _eCharlasYSesiones.duracion;
                entity.Foto = bFoto;
                entity.LinkRecurso = _eCharlasYSesiones.linkRecurso;
                entity.Orden = _eCharlasYSesiones.orden;
                entity.Estado = _eCharlasYSesiones.estado;
                oBJCn.SubmitChanges();

                // The new JSON is read after SubmitChanges, and the movement is logged with action
                // "U".
                string entityJSONNew = convertEntityToJSON.GetJSONFromEntity(entity);
                _bMovements.InsertMovement(nameof(CharlasYSesiones), "Charlas Y Sesiones", "U", entity.cdgimnasio.Value, entityJSONOld, entityJSONNew);

                return true;
            }
        }
    }
}
