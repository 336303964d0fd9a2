/*
 * Manages a gym's transport modes. It reads them, filtered by gym code and sorted by description,
 * into drop-down controls, lists, DataTables and code/description pairs, and it inserts, updates
 * and bulk-saves them. Every public method opens its own data context through instanciaOBJCn and
 * disposes it before returning, so the entities it returns are not attached to any open context.
 * Insert and Update also build an audit row for MovementsBll with JSON snapshots of the record
 * before and after the change, and store it only when the session employee has a non-empty
 * identification.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Collections.Generic;
using System.Linq;
using NorriVo.Core.Entidades;

using NorriVo.Core.DAL;
using NorriVo.Core.Helpers;

namespace NorriVo.Core.BLL
{
    public class MedioTransporteBll
    {
        /// <summary>
        /// Gym code chosen at construction; 0 makes instanciaOBJCn use the parameterless context
        /// constructor instead of the gym-specific one.
        /// </summary>
        private int _cdgimnasio = 0;
        public MedioTransporteBll(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }

        public MedioTransporteBll()
        {
            _cdgimnasio = 0;
        }

        /// <summary>
        /// Binds the gym's transport modes to ddl, with the code as item value and the description
        /// as text, and returns the same control; the rows come from listadoMedioTransporteByGym,
        /// which opens its own context.
        /// </summary>
        public DropDownList llenarDDL(DropDownList ddl, int cdgimnasio)
        {
            using (var cn = instanciaOBJCn())
            {
                ddl.DataSource = listadoMedioTransporteByGym(cdgimnasio);
                ddl.DataValueField = "medtrans_codigo";
                ddl.DataTextField = "medtrans_descripcion";
                ddl.DataBind();
                // Inserted after DataBind so the binding does not replace it; the placeholder at
                // index 0 has the value SELECCIONE, which is not a numeric code, so callers
                // reading SelectedValue must check for it before parsing.
                ddl.Items.Insert(0, new ListItem("SELECCIONE", "SELECCIONE"));
                return ddl;
            }
        }

        public gim_mediostransporte getMedioTransaporte(int Codigo, int cdgimnasio)
        {
            using (var cn = instanciaOBJCn())
            {
                // Matches on code and gym together and returns null when no row matches.
                return cn.gim_mediostransporte.FirstOrDefault(p => p.medtrans_codigo == Codigo && p.cdgimnasio == cdgimnasio);
            }
        }

        public List<gim_mediostransporte> listadoMedioTransporteByGym(int cdgimnasio)
        {
            using (var cn = instanciaOBJCn())
            {
                // ToList runs the query while the context is still open; returning the lazy query
                // would fail once the context is disposed.
                return cn.gim_mediostransporte.Where(mt => mt.cdgimnasio == cdgimnasio).OrderBy(mt => mt.medtrans_descripcion).ToList();
            }
        }

        public List<eMaestro> mediotransRest(int cdgimnasio)
        {
            using (var cn = instanciaOBJCn())
            {
                return cn.gim_mediostransporte.Where(mediotran => mediotran.cdgimnasio == cdgimnasio).OrderBy(mediotran => mediotran.medtrans_descripcion).Select(mediotran => new eMaestro
                {
                    nombre = mediotran.medtrans_descripcion,
                    codigo = mediotran.medtrans_codigo
                }).Distinct().ToList();
            }
        }

        /// <summary>
        /// Next code for a gym: the highest existing medtrans_codigo plus one, or 1 when the gym
        /// has none. For example, codes 1, 2 and 5 give 6, so gaps are not filled.
        /// </summary>
        private int getIdConsecutivo(int cdgimnasio)
        {
            List<gim_mediostransporte> listado = new List<gim_mediostransporte>();
            listado = listadoMedioTransporteByGym(cdgimnasio);
            int consecutivo = 1;
            if (listado != null && listado.Count > 0)
                consecutivo = listado.Max(p => p.medtrans_codigo) + 1;
            return consecutivo;
        }

        public DataTable getMediosTransporteByGimnasio(int cdgimnasio)
        {
            using (var cn = instanciaOBJCn())
            {
                var medTrans = cn.gim_mediostransporte.Where(mt => mt.cdgimnasio == cdgimnasio).OrderBy(mt => mt.medtrans_descripcion);
                DataTable tablaConsulta = new DataTable();
                FuncionesGenerales funciones = new FuncionesGenerales();
                // The query is still lazy here, so the conversion has to run inside the using
                // block while the context is open.
                tablaConsulta = funciones.LINQToDataTable<gim_mediostransporte>(medTrans);
                return tablaConsulta;
            }
        }

        /// <summary>
        /// Permite obtener un listado con los medios de transporte del gimnasio
        /// </summary>
        /// <param name="cdgimnasio">id gimnasio</param>
        /// <returns>Lista de tipo eGenericEntity con los datos obtenidos de la consulta</returns>
        public List<eGenericEntity> getConveyance(int cdgimnasio)
        {
            // Same filter and order as listadoMedioTransporteByGym, but projected inside the query
            // to id/value pairs, so only those two columns are read.
            using (var cn = instanciaOBJCn())
            {
                var query = cn.gim_mediostransporte.Where(c => c.cdgimnasio == cdgimnasio)
                    .OrderBy(c => c.medtrans_descripcion).Select(c => new eGenericEntity
                    {
                        id = c.medtrans_codigo,
                        value = c.medtrans_descripcion
                    }).ToList();

                return query;
            }
        }

        public void Insert(gim_mediostransporte medtrans)
        {
            using (var cn = instanciaOBJCn())
            {
                // Overwrites the caller's code with the next consecutive for the record's gym.
                // That value is read in a separate context before this one submits.
                medtrans.medtrans_codigo = getIdConsecutivo(medtrans.cdgimnasio);
                cn.gim_mediostransporte.InsertOnSubmit(medtrans);
                cn.SubmitChanges();

                MovementsBll movmentsBll = new MovementsBll(medtrans.cdgimnasio);
                
                // A null identification becomes an empty string, which later suppresses the audit
                // row.
                string userLogin = movmentsBll.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;


                ConvertEntityToJSON<gim_mediostransporte> jsonConvert = new ConvertEntityToJSON<gim_mediostransporte>();
                MovementsTables movementTable = new MovementsTables()
                {
                    Date = System.DateTime.Now,
                    LoginModify = userLogin,
                    TableName = "gim_mediostransporte",
                    TableNameShow = "Medios de transporte",
                    TypeMovemnt = "I",
                    cdgimnasio = medtrans.cdgimnasio,
                    RegisterBefore = string.Empty,
                    RegisterAfter = jsonConvert.GetJSONFromEntity(medtrans)
                };

                // The audit record is built in every case but is stored only when a user is known;
                // the transport mode itself is already saved by this point.
                if (!string.IsNullOrEmpty(userLogin))
                {
                    movmentsBll.Insert(movementTable);
                }
            }
        }

        public void Update(gim_mediostransporte medtrans)
        {
            using (var cn = instanciaOBJCn())
            {
                gim_mediostransporte result = new gim_mediostransporte();
                result = cn.gim_mediostransporte.FirstOrDefault(p => p.medtrans_codigo == medtrans.medtrans_codigo && p.cdgimnasio == medtrans.cdgimnasio);
                 // A missing row raises an exception rather than falling back to an insert, so
                 // Update never creates records.
                 if (result == null) throw new Exception("No se encontró el medio de transporte a modificar.");

                MovementsBll movmentsBll = new MovementsBll(result.cdgimnasio);
                string userLogin = movmentsBll.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;


                ConvertEntityToJSON<gim_mediostransporte> jsonConvert = new ConvertEntityToJSON<gim_mediostransporte>();
                // RegisterBefore is serialized here, before the fields below change, so it holds
                // the stored state; RegisterAfter is filled only after SubmitChanges.
                MovementsTables movementTable = new MovementsTables()
                {
                    Date = System.DateTime.Now,
                    LoginModify = userLogin,
                    TableName = "gim_mediostransporte",
                    TableNameShow = "Medios de transporte",
                    TypeMovemnt = "U",
                    cdgimnasio = result.cdgimnasio,
                    RegisterBefore = jsonConvert.GetJSONFromEntity(result)
                };

                // Only these three fields come from the argument; code and gym stay as loaded.
                result.bool_modificado_replica = medtrans.bool_modificado_replica;
                result.medtrans_descripcion = medtrans.medtrans_descripcion;
                result.medtrans_modificado = medtrans.medtrans_modificado;
                cn.SubmitChanges();

                movementTable.RegisterAfter = jsonConvert.GetJSONFromEntity(result);

                if (!string.IsNullOrEmpty(userLogin))
                {
                    movmentsBll.Insert(movementTable);
                }
            }
        }


        /// <summary>
        /// Upserts a batch keyed by code and gym, keeping each item's own code instead of assigning
        /// a consecutive one. It returns the codes in input order: items with codes 3 and 7 give
        /// [3, 7].
        /// </summary>
        public int[] mGuardarMediosTransp(List<gim_mediostransporte> listaMediosTransp)
        {
            using (var cn = instanciaOBJCn())
            {
                int[] acc = new int[listaMediosTransp.Count];
                try
                {
                    int i = 0;
                    var listaMediosTrans = new List<gim_mediostransporte>();
                    foreach (gim_mediostransporte item in listaMediosTransp)
                    {
                        gim_mediostransporte result = (from medioTransp in cn.gim_mediostransporte
                                                       where medioTransp.medtrans_codigo == item.medtrans_codigo && medioTransp.cdgimnasio == item.cdgimnasio
                                                       select medioTransp).FirstOrDefault();

                        if (result != null)
                        {
                            result.medtrans_descripcion = item.medtrans_descripcion;                            
                            // On existing rows the description is taken from the item, and both
                            // change flags are reset to 0/false whatever the item holds.
                            result.medtrans_modificado = 0;
                            result.bool_modificado_replica = false;
                            
                            cn.SubmitChanges();
                        }
                        else
                        {
                            // The list works as a one-item buffer. Each new item is inserted and
                            // submitted on its own, then the list is cleared so the next miss does
                            // not insert it again.
                            listaMediosTrans.Add(item);

                            cn.gim_mediostransporte.InsertAllOnSubmit(listaMediosTrans);
                            cn.SubmitChanges();

                            listaMediosTrans.Clear();
                        }
                        acc[i] = item.medtrans_codigo;
                        i++;
                    }

                    return acc;
                }
                catch (Exception)
                {
                    // On an exception the array is returned as filled so far: entries for items
                    // not reached stay 0, and rows already submitted remain in the database.
                    return acc;
                }
            }            
        }


        public List<DropDownInfoEntityString> GetDropDownListInfo(int cdgimnasio)
        {
            using (var abs = instanciaOBJCn())
            {
                // Same rows and order as the other listings, with the code turned into a string
                // for Value.
                var info = (from mt in abs.gim_mediostransporte
                            where mt.cdgimnasio == cdgimnasio
                            orderby mt.medtrans_descripcion
                            select new DropDownInfoEntityString()
                            {
                                Description = mt.medtrans_descripcion,
                                Value = mt.medtrans_codigo.ToString()
                            }).Distinct().ToList();

                return info;
            }
        }

        /// <summary>
        /// Returns a new context on each call; the caller owns it and disposes it through its using
        /// block.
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
    }
}
