/*
 * Reads and maintains identification types (gim_tipo_identificacion) for a gym, filtering every
 * query by gym code and projecting rows into lists, a DataTable or dropdown entities. Each method
 * opens its own data context, mostly through instanciaOBJCn, so the only state kept between calls
 * is the gym code given to the constructor. Insert numbers a new type as one more than the gym's
 * highest code. Insert and Update record an audit movement with JSON snapshots through
 * MovementsBll. GuardarTipoIdentificacion upserts a batch row by row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Helpers;

namespace NorriVo.Core.BLL
{
    public class TipoIdentificacionBll
    {
        #region constructores
        /// <summary>
        /// Zero makes instanciaOBJCn use the parameterless data context; any other value is passed
        /// on to it.
        /// </summary>
        private int _cdgimnasio = 0;

        public TipoIdentificacionBll(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }

        public TipoIdentificacionBll()
        {
            _cdgimnasio = 0;
        }

        #endregion

        #region metodos


        /// <summary>
        /// Datos sobre tipo de identificacion
        /// </summary>
        /// <param name="cdgimnasio">codigo gimnasio</param>
        /// <returns>list of gim_tipo_identificacion</returns>
        public List<gim_tipo_identificacion> ListaTipoIdentificacionByGym(int cdgimnasio)
        {
            var ListaDetalle = new List<gim_tipo_identificacion>();
            using (var Cn = instanciaOBJCn())
            {
                // Sorted by description; a gym with no types yields an empty list, never null.
                ListaDetalle = Cn.gim_tipo_identificacion.Where(x => x.cdgimnasio == cdgimnasio).OrderBy(x => x.tipoiden_descripc).ToList(); ;
            }
            return ListaDetalle;
        }
        /// <summary>
        /// idEmpresa is matched against cdgimnasio, and unlike the other list methods the result is
        /// not ordered.
        /// </summary>
        public List<eGenericaMaestros> obtenerTodosSelect(int idEmpresa)
        {
            var data = new List<eGenericaMaestros>();
            using (var Cn = instanciaOBJCn())
            {
                // Only rows of the given gym are returned, with the state set to 1.
                var q = Cn.gim_tipo_identificacion.Where(a => a.cdgimnasio == idEmpresa).Select(a => new eGenericaMaestros { intId = a.tipoiden_codigo, strDescripcion = a.tipoiden_descripc, bitEstado = 1 });
                data = q.ToList();
            }
            return data;
        }


        public List<eGenericEntity> getTypeID(int cdgimnasio)
        {
            using (var Cn = instanciaOBJCn())
            {
                // Sorted by description and reduced to id/value pairs.
                var q = Cn.gim_tipo_identificacion.Where(ti => ti.cdgimnasio == cdgimnasio).OrderBy(ti=>ti.tipoiden_descripc).
                    Select(ti => new eGenericEntity { id = ti.tipoiden_codigo, value = ti.tipoiden_descripc });

                return q.ToList();
            }
        }

        public gim_tipo_identificacion GetTipoId(int Codigo, int cdgimnasio)
        {
            using (var Cn = instanciaOBJCn())
            {
                // Both the code and the gym must match; otherwise null is returned.
                var q = Cn.gim_tipo_identificacion.FirstOrDefault(p => p.tipoiden_codigo == Codigo && p.cdgimnasio == cdgimnasio);
                return q;
            }
        }


        /// <summary>
        /// metodo que me trae la lista de los tipos de identificacion
        /// </summary>
        /// <param name="cdgimnasio">codigo gimnasio</param>
        /// <returns>Lista de tipos de identificacion</returns>
        public List<eMaestro> ListaTipoIdentificacionRest(int cdgimnasio)
        {
            using (var db = instanciaOBJCn())
            {
                // Distinct drops rows whose name, code and equivalence all coincide.
                List<eMaestro> q = db.gim_tipo_identificacion.Where(tipoIden => tipoIden.cdgimnasio == cdgimnasio).OrderBy(tipoIden => tipoIden.tipoiden_descripc).
                Select(tipoIden => new eMaestro
                {
                    nombre = tipoIden.tipoiden_descripc,
                    codigo = tipoIden.tipoiden_codigo,
                    equivalencia = tipoIden.tipoiden_equivalencia
                }).Distinct().ToList();
                return q;
            }
        }

        /// <summary>
        /// se calcula el idconsecutivo para los tipos de identificacion
        /// </summary>
        /// <param name="cdgimnasio"></param>
        /// <returns>int - indice conscecutivo de los tipo ident</returns>
        private int getIdConsecutivo(int cdgimnasio)
        {
            var listTipident = new List<gim_tipo_identificacion>();
            // The list is loaded through a separate data context opened by
            // ListaTipoIdentificacionByGym.
            listTipident = ListaTipoIdentificacionByGym(cdgimnasio);

            var Index = 1;

            // For example, codes 1, 2 and 5 give 6, and a gym with no types gives 1.
            if (listTipident != null && listTipident.Count > 0) Index = listTipident.Max(p => p.tipoiden_codigo) + 1;

            return Index;
        }

        /// <summary>
        /// Datos sobre tipo de identificacion
        /// </summary>
        /// <param name="cdgimnasio"></param>
        /// <returns></returns>
        public DataTable GetAllTIByGym(int cdgimnasio)
        {
            using (var Cn = instanciaOBJCn())
            {
                var Dt = new DataTable();
                Dt.Clear();
                // Columns are added without a type, so they take DataColumn's default string type
                // and the codes are stored as text.
                Dt.Columns.Add("tipoiden_codigo");
                Dt.Columns.Add("tipoiden_descripc");
                var Rules = from ti in Cn.gim_tipo_identificacion where ti.cdgimnasio == cdgimnasio orderby ti.tipoiden_descripc select new { ti.tipoiden_codigo, ti.tipoiden_descripc };

                var dataRows = Rules.ToList();
                foreach (var dataRow in dataRows)
                {
                    var row = Dt.NewRow();
                    row["tipoiden_codigo"] = dataRow.tipoiden_codigo;
                    row["tipoiden_descripc"] = dataRow.tipoiden_descripc;
                    Dt.Rows.Add(row);
                }
                return Dt;
            }
        }

        
        public void Insert(gim_tipo_identificacion tipidet)
        {
            using (var Cn = instanciaOBJCn())
            {
                // Any code the caller set is overwritten with the next consecutive one for the
                // row's own gym.
                tipidet.tipoiden_codigo = getIdConsecutivo(tipidet.cdgimnasio);


                Cn.gim_tipo_identificacion.InsertOnSubmit(tipidet);
                Cn.SubmitChanges();

                // The movement is recorded only after SubmitChanges succeeds. An insert logs an
                // empty old value and the serialized new row.
                var movementBll = new MovementsBll(tipidet.cdgimnasio);
                var user = movementBll.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;

                var serializer =
                    new NorriVo.Core.Helpers.ConvertEntityToJSON<gim_tipo_identificacion>();
                var oldValue = string.Empty;
                var newValue = serializer.GetJSONFromEntity(tipidet);
                movementBll.InsertMovement("gim_tipo_identificacion", "Tipos de identificación", "I", tipidet.cdgimnasio,
                    oldValue, newValue);
            }
        }


        public void Update(gim_tipo_identificacion tipident)
        {
            using (var Cn = instanciaOBJCn())
            {
                var tipi = new gim_tipo_identificacion();
                tipi = Cn.gim_tipo_identificacion.FirstOrDefault(p => p.tipoiden_codigo == tipident.tipoiden_codigo && p.cdgimnasio == tipident.cdgimnasio);
                // The code and gym of tipident select the row; with no match an exception is
                // raised before anything is changed or logged.
                if (tipi == null) throw new Exception("No se encontró el tipo de identificación a modificar.");

                var movementBll = new MovementsBll(tipi.cdgimnasio);
                var user = movementBll.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;

                var serializer =
                    new NorriVo.Core.Helpers.ConvertEntityToJSON<gim_tipo_identificacion>();
                // The old snapshot is taken before any field is copied, so the movement shows the
                // row as it was. Only the four fields below are changed.
                var oldValue = serializer.GetJSONFromEntity(tipi);

                tipi.bool_Modificado_Medisoft = tipident.bool_Modificado_Medisoft;
                tipi.bool_modificado_replica = tipident.bool_modificado_replica;
                tipi.tipoiden_descripc = tipident.tipoiden_descripc;
                tipi.tipoiden_modificado = tipident.tipoiden_modificado;
                
                Cn.SubmitChanges();

                // Serialized after SubmitChanges, so it reflects the values just saved.
                var newValue = serializer.GetJSONFromEntity(tipi);
                movementBll.InsertMovement("gim_tipo_identificacion", "Tipos de identificación", "U", tipi.cdgimnasio,
                    oldValue, newValue);
            }
        }

        /// <summary>
        /// guardando lista de tipos de identificacion
        /// </summary>
        /// <param name="listatipoIDs"></param>
        /// <returns></returns>
        public List<int> GuardarTipoIdentificacion(List<gim_tipo_identificacion> listatipoIDs)
        {
            var ListaDevuelta = new List<int>();
            try
            {
                using (var Cn = instanciaOBJCn())
                {
                    // ListaNueva never holds more than one item. It is cleared after each insert
                    // so the same item is not passed to InsertAllOnSubmit again.
                    List<gim_tipo_identificacion> ListaNueva = new List<gim_tipo_identificacion>();
                    foreach (var item in listatipoIDs)
                    {
                        // Each item is looked up by its own code and gym, so a single call can
                        // touch several gyms.
                        var varConsultaID = Cn.gim_tipo_identificacion.Where(tipoIDs => tipoIDs.tipoiden_codigo == item.tipoiden_codigo && tipoIDs.cdgimnasio == item.cdgimnasio).FirstOrDefault();
                        if (varConsultaID != null)
                        {
                            // update
                            varConsultaID.tipoiden_descripc = item.tipoiden_descripc;
                            // Updates also reset both modification flags, and each change is
                            // submitted on its own.
                            varConsultaID.tipoiden_modificado = 0;
                            varConsultaID.bool_modificado_replica = false;
                            Cn.SubmitChanges();
                            ListaDevuelta.Add(item.tipoiden_codigo);
                        }
                        else
                        {
                            // New items keep the code they arrive with. Unlike Insert, no
                            // consecutive code is assigned and no movement is recorded.
                            ListaNueva.Add(item);
                            Cn.gim_tipo_identificacion.InsertAllOnSubmit(ListaNueva);
                            Cn.SubmitChanges();
                            ListaNueva.Clear();
                            ListaDevuelta.Add(item.tipoiden_codigo);
                        }
                    }
                    return ListaDevuelta;
                }
            }
            catch (Exception)
            {
                // On any exception the codes handled before the failure are returned, so callers
                // get a shorter list instead of an error.
                return ListaDevuelta;
            }
        }

        /// <summary>
        /// Validate if the Id Type received exists in gim_tipo_identificacion table on the database
        /// </summary>
        /// <param name="idType"></param>
        /// <returns></returns>
        public bool ValidateIdType(int idType, int gymId)
        {
            // The context is built from gymId directly, so the gym code given to the constructor
            // is not used here.
            using (var Cn = new AbstractEntityDataContext(gymId))
            {
                var type = new gim_tipo_identificacion();
                type = Cn.gim_tipo_identificacion.FirstOrDefault(t => t.cdgimnasio == gymId && t.tipoiden_codigo == idType);
                if (type == null)
                {
                    return false;
                }

                return true;
            }
        }

        public List<DropDownInfoEntityString> GetDropDownListInfo(int cdgimnasio)
        {
            // This also uses cdgimnasio rather than the instance gym code. Each code is turned
            // into a string for the dropdown Value.
            using (var Cn = new AbstractEntityDataContext(cdgimnasio))
            {
                List<DropDownInfoEntityString> q = Cn.gim_tipo_identificacion.Where(tipoIden => tipoIden.cdgimnasio == cdgimnasio).OrderBy(tipoIden => tipoIden.tipoiden_descripc).
                Select(tipoIden => new DropDownInfoEntityString
                {
                    Description = tipoIden.tipoiden_descripc,
                    Value = tipoIden.tipoiden_codigo.ToString(),
                }).Distinct().ToList();
                return q;
            }
        }

        #endregion

        #region private Methods
        private AbstractEntityDataContext instanciaOBJCn()
        {
            return (_cdgimnasio == 0) ? new AbstractEntityDataContext() : new AbstractEntityDataContext(_cdgimnasio);
        }
        #endregion
    }
}
