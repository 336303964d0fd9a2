/*
 * Business logic for neighborhoods (gim_barrios) and localities (tbl_Maestro_Localidades),
 * filtered per gym. Each query method opens its own data context through instanciaOBJCn, filters
 * by the cdgimnasio argument, sorts by description and materializes or converts the result before
 * the context is disposed. The gym given to the constructor picks the context, while the gym given
 * to each method picks the rows, so the two can differ. InsertUpdate creates or edits a locality
 * and then logs a movement with JSON snapshots of the row before and after the change. The
 * llenarDDL methods bind the neighborhood list to a WebForms DropDownList.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Web.UI.WebControls;
using NorriVo.Core.Entidades;
using NorriVo.Core.DAL;
using NorriVo.Core.Helpers;

namespace NorriVo.Core.BLL
{
    public class LocalidadesBll
    {
        /// <summary>
        /// Gym code that picks the data context: 0 (the parameterless constructor) uses the default
        /// context, and any other value is passed to the gym-specific context constructor.
        /// </summary>
        int _cdgimnasio = 0;
        public LocalidadesBll(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }
        public LocalidadesBll()
        {
            _cdgimnasio = 0;
        }

        /// <summary>
        /// Builds a new context on every call, and the caller owns it and disposes it through
        /// using. For example, new LocalidadesBll(5) yields AbstractEntityDataContext(5).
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
        /// Binds the gym's neighborhoods to the list and returns the same control instance. Values
        /// come from bar_codigo and texts from bar_descripcion.
        /// </summary>
        public DropDownList llenarDDL(DropDownList ddl, int cdgimnasio)
        {
            ddl.DataSource = listadoBarriosByGym(cdgimnasio);
            ddl.DataValueField = "bar_codigo";
            ddl.DataTextField = "bar_descripcion";
            ddl.DataBind();
            // The placeholder is inserted after DataBind, because binding rebuilds the item list
            // and would drop an item added earlier. It ends up at index 0 with text "BARRIO" and
            // value "SELECCIONE".
            ddl.Items.Insert(0, new ListItem("BARRIO", "SELECCIONE"));

            return ddl;
        }
        /// <summary>
        /// Same binding as llenarDDL, but with no placeholder item, so the first neighborhood is
        /// selected by default.
        /// </summary>
        public DropDownList llenarDDL2(DropDownList ddl, int cdgimnasio)
        {
            ddl.DataSource = listadoBarriosByGym(cdgimnasio);
            ddl.DataValueField = "bar_codigo";
            ddl.DataTextField = "bar_descripcion";
            ddl.DataBind();
            return ddl;
        }
        /// <summary>
        /// The query is still deferred when it is handed to LINQToDataTable. The conversion
        /// therefore happens inside the using block, while the context is still open.
        /// </summary>
        public DataTable getBarriosByGym(int cdgimnasio)
        {
            using (var model = instanciaOBJCn())
            {
                var barrios = model.gim_barrios.Where(m => m.cdgimnasio == cdgimnasio).OrderBy(m => m.bar_descripcion);
                DataTable oDatos = new DataTable();
                FuncionesGenerales OPF = new FuncionesGenerales();
                oDatos = OPF.LINQToDataTable(barrios);


                return oDatos;
            }
        }

        public List<eGenericEntity> getNeighborhood(int cdgimnasio)
        {
            using (var model = instanciaOBJCn())
            {

                // Only code and description are selected. ToList runs the query before the context
                // is disposed at the end of the using block.
                var neighborhoodList = model.gim_barrios
                .Where(n => n.cdgimnasio == cdgimnasio)
                .OrderBy(n => n.bar_descripcion)
                .Select(n => new eGenericEntity()
                {
                    id = n.bar_codigo,
                    value = n.bar_descripcion
                }).ToList();


                return neighborhoodList;
            }
        }

        public List<eGenericEntity> getLocalidadesByGymSelect(int cdgimnasio)
        {
            // This method builds its context through instanciaOBJCn, so it follows the gym given
            // to the constructor.
            using (var model = instanciaOBJCn())
            {
                var localidadesSelect = model.tbl_Maestro_Localidades.Where(br => br.cdgimnasio == cdgimnasio).OrderBy(br => br.descripcion).Select(br => new eGenericEntity
                {
                    id = br.id,
                    value = br.descripcion,
                }).ToList();
                return localidadesSelect;
            }
        }

        public List<eMaestro> barriosRest(int cdgimnasio)
        {

            using (var model = instanciaOBJCn())
            {
                // Maps each neighborhood to a name and code pair and applies Distinct to the
                // projected rows.
                return model.gim_barrios
                .Where(barrios => barrios.cdgimnasio == cdgimnasio)
                .OrderBy(barrios => barrios.bar_descripcion)
                .Select(barrios => new eMaestro
                {
                    nombre = barrios.bar_descripcion,
                    codigo = barrios.bar_codigo
                }).Distinct().ToList();
            }
        }

        /// <summary>
        /// Returns full entities sorted by description. The list is filled before the context is
        /// disposed, so callers can enumerate it afterwards.
        /// </summary>
        public List<gim_barrios> listadoBarriosByGym(int cdgimnasio)
        {
            using (var model = instanciaOBJCn())
            {
                return model.gim_barrios
                .Where(barrios => barrios.cdgimnasio == cdgimnasio)
                .OrderBy(barrios => barrios.bar_descripcion)
                .ToList();
            }
        }

        public gim_barrios GetBarrio(int Codigo, int cdgimnasio)
        {
            using (var model = instanciaOBJCn())
            {
                // Both code and gym must match, and the result is null when no row does.
                return model.gim_barrios.FirstOrDefault(p => p.bar_codigo == Codigo && p.cdgimnasio == cdgimnasio);
            }
        }

        /// <summary>
        /// Next neighborhood code, computed as the highest existing code plus one. Codes 3, 7 and 4
        /// give 8, and an empty list gives 1.
        /// </summary>
        int getIdConsecutivo(int cdgimnasio)
        {
            List<gim_barrios> listadoBarrios = new List<gim_barrios>();
            listadoBarrios = listadoBarriosByGym(cdgimnasio);
            int pnMaxCodigo = 1;

            if (listadoBarrios != null && listadoBarrios.Count > 0)
            {
                pnMaxCodigo = listadoBarrios.Max(p => p.bar_codigo) + 1;
            }

            return pnMaxCodigo;
        }

        public List<tbl_Maestro_Localidades> listadoLocalidadesByGym(int cdgimnasio)
        {
            using (var model = instanciaOBJCn())
            {
                return model.tbl_Maestro_Localidades
                .Where(localidades => localidades.cdgimnasio == cdgimnasio)
                .OrderBy(localidades => localidades.descripcion).ToList();
            }
        }

        /// <summary>
        /// A null, empty or "0" Value means insert, and any other Value is treated as the id of an
        /// existing locality to update. idCiudad is stored only on insert, so an update never
        /// changes the city.
        /// </summary>
        public bool InsertUpdate(NorriVo.Core.Entidades.DropDownInfoEntityString3 eDatos, int cdgimnasio, int idCiudad)
        {
            tbl_Maestro_Localidades oDatosLocalidad = new tbl_Maestro_Localidades();
            using (var model = instanciaOBJCn())
            {
                if (eDatos.Value == "0" || eDatos.Value == "" || eDatos.Value == null)
                {
                    oDatosLocalidad.cdgimnasio = cdgimnasio;
                    oDatosLocalidad.codigo_string = eDatos.Value1;
                    oDatosLocalidad.descripcion = eDatos.Description;
                    oDatosLocalidad.fechacreacion = DateTime.Now;
                    oDatosLocalidad.idCiudad = idCiudad;

                    model.tbl_Maestro_Localidades.InsertOnSubmit(oDatosLocalidad);
                    // The row is submitted before the snapshot is taken, so the logged JSON
                    // reflects what was saved. If SubmitChanges throws, no movement is recorded.
                    model.SubmitChanges();


                    MovementsBll objM = new MovementsBll(oDatosLocalidad.cdgimnasio);
                    ConvertEntityToJSON<tbl_Maestro_Localidades> convert = new ConvertEntityToJSON<tbl_Maestro_Localidades>();

                    // An insert has no previous state, so the old-data part of the movement is
                    // empty.
                    string oldData = string.Empty;

                    string newData = convert.GetJSONFromEntity(oDatosLocalidad);

                    objM.InsertMovement(typeof(tbl_Maestro_Localidades).Name, "Localidades",
                        "I", oDatosLocalidad.cdgimnasio, oldData, newData);

                    return true;
                }
                else if (eDatos.Value != "0" && eDatos.Value != "" && eDatos.Value != null)
                {
                    // Matches by the id's text form, so Value "12" finds id 12 but "012" does not.
                    // The gym filter keeps edits to localities owned by cdgimnasio.
                    oDatosLocalidad = model.tbl_Maestro_Localidades.FirstOrDefault(p => p.id.ToString() == eDatos.Value && p.cdgimnasio == cdgimnasio);

                    if (oDatosLocalidad == null)
                    {
                        // A missing locality raises an exception instead of returning false, so
                        // callers must handle both outcomes.
                        throw new Exception("No se encontró la localidad a editar.");
                    }

                    MovementsBll objM = new MovementsBll(oDatosLocalidad.cdgimnasio);
                    ConvertEntityToJSON<tbl_Maestro_Localidades> convert = new ConvertEntityToJSON<tbl_Maestro_Localidades>();

                    // The old snapshot must be taken before the fields are reassigned; taken
                    // afterwards, it would duplicate newData.
                    string oldData = convert.GetJSONFromEntity(oDatosLocalidad);

                    oDatosLocalidad.descripcion = eDatos.Description;
                    oDatosLocalidad.codigo_string = eDatos.Value1;
                    // Only description and code are updated, and the context's tracked entity is
                    // saved before the new snapshot is taken.
                    model.SubmitChanges();

                    string newData = convert.GetJSONFromEntity(oDatosLocalidad);

                    objM.InsertMovement(typeof(tbl_Maestro_Localidades).Name, "Localidades",
                        "U", oDatosLocalidad.cdgimnasio, oldData, newData);

                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        public DataTable getDataTable(int cdgimnasio)
        {
            using (var model = instanciaOBJCn())
            {
                // Same pattern as getBarriosByGym, applied to localities: the deferred query is
                // converted while the context is still open.
                var localidades = model.tbl_Maestro_Localidades
                .Where(p => p.cdgimnasio == cdgimnasio).OrderBy(p => p.descripcion);

                DataTable oDatos = new DataTable();
                FuncionesGenerales OPF = new FuncionesGenerales();
                oDatos = OPF.LINQToDataTable(localidades);

                return oDatos;
            }
        }

        /// <summary>
        /// Value carries the id as text, the same format InsertUpdate compares against, so an item
        /// from this list can be passed back for an update. Value1 carries codigo_string.
        /// </summary>
        public List<DropDownInfoEntityString3> GetDropDownListInfo3(int cdgimnasio)
        {
            using (var model = instanciaOBJCn())
            {
                return model.tbl_Maestro_Localidades
                .Where(p => p.cdgimnasio == cdgimnasio)
                .OrderBy(p => p.descripcion).Select(p => new DropDownInfoEntityString3
                {
                    Description = p.descripcion,
                    Value = p.id.ToString(),
                    Value1 = p.codigo_string

                }).Distinct().ToList();
            }
        }

        /// <summary>
        /// Same projection as GetDropDownListInfo3, further restricted to localities of the given
        /// city.
        /// </summary>
        public List<DropDownInfoEntityString3> GetDropDownListInfo3idCiudad(int cdgimnasio, int idciudad)
        {
            using (var model = instanciaOBJCn())
            {
                return model.tbl_Maestro_Localidades
                .Where(p => p.cdgimnasio == cdgimnasio && p.idCiudad == idciudad)
                .OrderBy(p => p.descripcion).Select(p => new DropDownInfoEntityString3
                {
                    Description = p.descripcion,
                    Value = p.id.ToString(),
                    Value1 = p.codigo_string

                }).Distinct().ToList();
            }
        }

        /// <summary>
        /// Id and description only, without codigo_string, for lists that need no code.
        /// </summary>
        public List<DropDownInfoEntityString> GetDropDownListInfo(int cdgimnasio)
        {
            using (var model = instanciaOBJCn())
            {
                return model.tbl_Maestro_Localidades
                .Where(p => p.cdgimnasio == cdgimnasio)
                .OrderBy(p => p.descripcion).Select(p => new DropDownInfoEntityString
                {
                    Description = p.descripcion,
                    Value = p.id.ToString()

                }).Distinct().ToList();
            }
        }


        /// <summary>
        /// City-filtered version of GetDropDownListInfo.
        /// </summary>
        public List<DropDownInfoEntityString> GetDropDownListInfoxCiudad(int cdgimnasio, int idCiudad)
        {
            using (var model = instanciaOBJCn())
            {
                return model.tbl_Maestro_Localidades
                .Where(p => p.cdgimnasio == cdgimnasio && p.idCiudad == idCiudad)
                .OrderBy(p => p.descripcion).Select(p => new DropDownInfoEntityString
                {
                    Description = p.descripcion,
                    Value = p.id.ToString()

                }).Distinct().ToList();
            }
        }
    }
}
