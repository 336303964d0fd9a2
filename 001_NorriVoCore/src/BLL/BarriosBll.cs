/*
 * Provides data access and business operations for neighborhood records (gim_barrios) scoped to a
 * gym code, using LINQ to SQL. Every method opens its own short-lived data context through
 * instanciaOBJCn, so results are materialized before the context is disposed and no context is
 * shared between calls. Read methods filter by gym, sort by description and project into lists,
 * DataTables, generic entities or WebForms dropdowns. Write methods assign new codes with
 * getIdConsecutivo, submit the change, then record a movement with JSON snapshots of the row
 * before and after.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI.WebControls;

namespace NorriVo.Core.BLL
{
    public class BarriosBll 
    {
        /// <summary>
        /// Gym code that picks which data context to build; zero selects the parameterless context.
        /// </summary>
        private int _cdgimnasio = 0;
        public BarriosBll(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }
        public BarriosBll()
        {
            _cdgimnasio = 0;
        }

        /// <summary>
        /// Builds a new context on each call; callers own it and dispose it with using. For
        /// example, _cdgimnasio 0 gives new AbstractEntityDataContext(), while 12 gives new
        /// AbstractEntityDataContext(12).
        /// </summary>
        AbstractEntityDataContext instanciaOBJCn()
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

        #region Generales
        /// <summary>
        /// Binds the gym's neighborhoods, with codes as values and descriptions as text.
        /// </summary>
        public DropDownList llenarDDL(DropDownList ddl, int cdgimnasio)
        {
            ddl.DataSource = listadoBarriosByGym(cdgimnasio);
            ddl.DataValueField = "bar_codigo";
            ddl.DataTextField = "bar_descripcion";
            ddl.DataBind();
            // The placeholder is inserted after DataBind because binding replaces the item list
            // and would remove an item added earlier; it becomes index 0 with text "BARRIO" and
            // value "SELECCIONE".
            ddl.Items.Insert(0, new ListItem("BARRIO", "SELECCIONE"));
            return ddl;
        }

        /// <summary>
        /// Same binding as llenarDDL but without the placeholder item, so the first neighborhood is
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

        public DataTable getBarriosByGym(int cdgimnasio)
        {
            using (AbstractEntityDataContext ObjCon = instanciaOBJCn())
            {

                // The query is deferred, so it runs during LINQToDataTable while ObjCon is still
                // open.
                var vBarrios = from barrios in ObjCon.gim_barrios where barrios.cdgimnasio == cdgimnasio orderby barrios.bar_descripcion select barrios;


                DataTable Tabla;
                Tabla = new DataTable();
                FuncionesGenerales fGenerales = new FuncionesGenerales();
                Tabla = fGenerales.LINQToDataTable(vBarrios);

                return Tabla;

            }
        }

        public List<eGenericEntity> getNeighborhood(int cdgimnasio)
        {
            using (AbstractEntityDataContext ObjCon = instanciaOBJCn())
            {
                // ToList runs the query before the context is disposed, so the returned list does
                // not depend on the connection.
                var dt = (from n in ObjCon.gim_barrios
                          where n.cdgimnasio == cdgimnasio
                          orderby n.bar_descripcion
                          select new eGenericEntity
                          {
                              id = n.bar_codigo,
                              value = n.bar_descripcion
                          }).ToList();
                return dt;
            }


        }

        public List<eMaestro> barriosRest(int cdgimnasio)
        {
            using (AbstractEntityDataContext ObjCon = instanciaOBJCn())
            {

                var vBarrios = (from barrios in ObjCon.gim_barrios where barrios.cdgimnasio == cdgimnasio orderby barrios.bar_descripcion
                                select new eMaestro { nombre = barrios.bar_descripcion, codigo=barrios.bar_codigo }).Distinct().ToList();

                return vBarrios;
            }
        }

        /// <summary>
        /// Returns the full entities; they are detached from a context that is already disposed
        /// when the caller gets them.
        /// </summary>
        public List<gim_barrios> listadoBarriosByGym(int cdgimnasio)
        {
            using (AbstractEntityDataContext ObjCon = instanciaOBJCn())
            {
                var vBarrios = (from barrios in ObjCon.gim_barrios where barrios.cdgimnasio == cdgimnasio orderby barrios.bar_descripcion select barrios).ToList();

                return vBarrios;

            }
        }

        public List<gim_barrios> listadoBarriosByGymCodigoPostal(int cdgimnasio, string codigoPostal)
        {
            using (AbstractEntityDataContext ObjCon = instanciaOBJCn())
            {
                // Both sides are trimmed before comparing, so a stored " 05001 " matches an
                // argument "05001". A null codigoPostal would throw when Trim is called.
                var vBarrios = (from barrios in ObjCon.gim_barrios where barrios.cdgimnasio == cdgimnasio && barrios.codigo_postal.Trim() == codigoPostal.Trim() orderby barrios.bar_descripcion select barrios).ToList();

                return vBarrios;

            }
        }

        /// <summary>
        /// Returns null when no row has this code in this gym; codes repeat across gyms, so both
        /// keys are needed.
        /// </summary>
        public gim_barrios GetBarrio(int Codigo, int cdgimnasio)
        {
            using (AbstractEntityDataContext ObjCon = instanciaOBJCn())
            {
                return ObjCon.gim_barrios.FirstOrDefault(p => p.bar_codigo == Codigo && p.cdgimnasio == cdgimnasio);
            }
        }

        /// <summary>
        /// Computes the next code as one more than the gym's highest code, or 1 when the gym has
        /// none. For example, existing codes 3 and 7 give 8. It loads every row for the gym through
        /// listadoBarriosByGym, in a separate context.
        /// </summary>
        private int getIdConsecutivo(int cdgimnasio)
        {
            List<gim_barrios> ListBarrio = new List<gim_barrios>();
            ListBarrio = listadoBarriosByGym(cdgimnasio);
            int No = 1;
            if (ListBarrio != null && ListBarrio.Count > 0)
                No = ListBarrio.Max(p => p.bar_codigo) + 1;
            return No;
        }

        /// <summary>
        /// Updates an existing row found by code and gym and throws if none exists. Only
        /// description, bar_modificado and bool_modificado_replica are copied from the argument;
        /// other fields such as codigo_postal keep their stored values.
        /// </summary>
        public void Update(gim_barrios Barrio)
        {
            using (AbstractEntityDataContext ObjCon = instanciaOBJCn())
            {
                gim_barrios BarrioAnt = new gim_barrios();
                BarrioAnt = ObjCon.gim_barrios.FirstOrDefault(p => p.bar_codigo == Barrio.bar_codigo && p.cdgimnasio == Barrio.cdgimnasio);
                if (BarrioAnt == null) throw new Exception("No se encontró el barrio a editar.");
                MovementsBll MoBll = new MovementsBll(Barrio.cdgimnasio);
                Helpers.ConvertEntityToJSON<gim_barrios> LogMovimiento = new Helpers.ConvertEntityToJSON<gim_barrios>();
                // The snapshot is taken before the fields are overwritten, because BarrioAnt is
                // the tracked entity and changes in place.
                string AntesDelCambio = LogMovimiento.GetJSONFromEntity(BarrioAnt);
                BarrioAnt.bar_descripcion = Barrio.bar_descripcion;
                BarrioAnt.bar_modificado = Barrio.bar_modificado;
                BarrioAnt.bool_modificado_replica = Barrio.bool_modificado_replica;
                ObjCon.SubmitChanges();
                // Serialized after SubmitChanges so the log reflects what was written.
                string DespuesDelCambio = LogMovimiento.GetJSONFromEntity(BarrioAnt);
                MoBll.InsertMovement("gim_barrios", "Barrios", "U", BarrioAnt.cdgimnasio, AntesDelCambio, DespuesDelCambio);
            }
        }

        /// <summary>
        /// Overwrites any bar_codigo on the argument with the next consecutive code, then logs an
        /// insert with an empty "before" snapshot.
        /// </summary>
        public void Insert(gim_barrios Barrio)
        {
            using (AbstractEntityDataContext ObjCon = instanciaOBJCn())
            {
                Barrio.bar_codigo = getIdConsecutivo(Barrio.cdgimnasio);
                ObjCon.gim_barrios.InsertOnSubmit(Barrio);
                ObjCon.SubmitChanges();
                MovementsBll MoBll = new MovementsBll(Barrio.cdgimnasio);
                Helpers.ConvertEntityToJSON<gim_barrios> LogMovimiento = new Helpers.ConvertEntityToJSON<gim_barrios>();
                string AntesDelCambio = string.Empty;
                string DespuesDelCambio = LogMovimiento.GetJSONFromEntity(Barrio);
                MoBll.InsertMovement("gim_barrios", "Barrios", "I", Barrio.cdgimnasio, AntesDelCambio, DespuesDelCambio);

            }
        }

        /// <summary>
        /// Creates a neighborhood when id is "0", empty or null; otherwise it edits the row whose
        /// code matches id in the given gym. Returns true after either path and throws if the row
        /// to edit is not found.
        /// </summary>
        public bool InsertUpdate(string id, string codigo, string descripcion, string codigopostal, int cdgimnasio) {

            using (AbstractEntityDataContext ObjCon = instanciaOBJCn())
            {
                gim_barrios Barrio = new gim_barrios();

                if (id == "0" || id == "" || id == null)
                {
                    Barrio.bar_descripcion = descripcion;
                    // New rows are marked as modified and get a fixed replica string; the code
                    // comes from getIdConsecutivo.
                    Barrio.bar_modificado = 1;
                    Barrio.bar_codigo = getIdConsecutivo(cdgimnasio);
                    Barrio.bits_replica = "111111111111111111111111111111";
                    Barrio.cdgimnasio = cdgimnasio;
                    Barrio.codigo_postal = codigopostal;
                    Barrio.codigo_string = codigo;

                    ObjCon.gim_barrios.InsertOnSubmit(Barrio);
                    ObjCon.SubmitChanges();
                    MovementsBll MoBll = new MovementsBll(cdgimnasio);
                    Helpers.ConvertEntityToJSON<gim_barrios> LogMovimiento = new Helpers.ConvertEntityToJSON<gim_barrios>();
                    string AntesDelCambio = string.Empty;
                    string DespuesDelCambio = LogMovimiento.GetJSONFromEntity(Barrio);
                    MoBll.InsertMovement("gim_barrios", "Barrios", "I", cdgimnasio, AntesDelCambio, DespuesDelCambio);
                    return true;
                }

                if (id != "0" && id != "" && id != null)
                {
                    // Matches by the code converted to text, so id must be the exact decimal form:
                    // "5" matches code 5, but "05" or " 5" does not.
                    Barrio = ObjCon.gim_barrios.FirstOrDefault(p => p.bar_codigo.ToString() == id && p.cdgimnasio == cdgimnasio);
                    if (Barrio == null)
                    {
                        throw new Exception("No se encontró el barrio a editar.");
                    }
                    MovementsBll MoBll = new MovementsBll(cdgimnasio);
                    Helpers.ConvertEntityToJSON<gim_barrios> LogMovimiento = new Helpers.ConvertEntityToJSON<gim_barrios>();
                    // Snapshot taken before description, postal code and text code are changed on
                    // the tracked entity.
                    string AntesDelCambio = LogMovimiento.GetJSONFromEntity(Barrio);
                    Barrio.bar_descripcion = descripcion;
                    Barrio.codigo_postal = codigopostal;
                    Barrio.codigo_string = codigo;
                    ObjCon.SubmitChanges();
                    string DespuesDelCambio = LogMovimiento.GetJSONFromEntity(Barrio);
                    MoBll.InsertMovement("gim_barrios", "Barrio", "U", cdgimnasio, AntesDelCambio, DespuesDelCambio);
                    return true;
                }
            }
            // The two conditions above cover every id value, and both branches return first.
            return false;
        }

        /// <summary>
        /// Same filter and order as the other lists, but Value holds the code as a string for
        /// dropdown bindings that use string values.
        /// </summary>
        public List<DropDownInfoEntityString> GetDropDownListInfo(int cdgimnasio)
        {
            using (AbstractEntityDataContext ObjCon = instanciaOBJCn())
            {

                var vBarrios = (from barrios in ObjCon.gim_barrios
                                where barrios.cdgimnasio == cdgimnasio
                                orderby barrios.bar_descripcion
                                select new DropDownInfoEntityString { Description = barrios.bar_descripcion, 
                                Value = barrios.bar_codigo.ToString()}).Distinct().ToList();

                return vBarrios;
            }
        }

        /// <summary>
        /// Lista todos los barrios del gimnasio para el autoregistro
        /// </summary>
        /// <param name="cdgimnasio"></param>
        /// <returns></returns>
        public List<eMaestro> GetDropDownListInfoAutoregistro(int cdgimnasio)
        {
            using (AbstractEntityDataContext ObjCon = instanciaOBJCn())
            {

                var vBarrios = (from barrios in ObjCon.gim_barrios
                                where barrios.cdgimnasio == cdgimnasio
                                orderby barrios.bar_descripcion select new eMaestro { nombre = barrios.bar_descripcion, codigo = barrios.bar_codigo }).Distinct().ToList();

                return vBarrios;
            }
        }

        #endregion

    }
}
