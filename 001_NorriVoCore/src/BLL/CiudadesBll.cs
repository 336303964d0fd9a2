/*
 * Reads and writes the city table (gim_ciudades) for one gym, filtering every query by the gym
 * code passed to each method, and returns the rows as entities, drop-down lists, generic items or
 * a DataTable. Each method opens its own data context through instanciaOBJCn and disposes it
 * before returning, so returned entities are detached from any live context. The gym code given to
 * the constructor only chooses which context constructor is used. Update and Insert save the row
 * first and then, when the session employee has an identification, record a movement holding JSON
 * snapshots of the row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.UI.WebControls;
using System.Data;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Helpers;

namespace NorriVo.Core.BLL
{
    public class CiudadesBll
    {
        /// <summary>
        /// Zero means no gym was given, and instanciaOBJCn then opens the default context.
        /// </summary>
        private Int32 _cdgimnasio = 0;

        public CiudadesBll(int cdgimnasio)
        {
            this._cdgimnasio = cdgimnasio;
        }
        /// <summary>
        /// Leaves the gym code at 0, so every context comes from the parameterless constructor.
        /// </summary>
        public CiudadesBll()
        {
            this._cdgimnasio = 0;
        }

        /// <summary>
        /// Método para llenar un DropDownList con las ciudades del gimnasio indicado
        /// </summary>
        public DropDownList llenarDDL(DropDownList ddl, int cdgimnasio)
        {
            // The list is loaded and materialized before DataBind, so the data context is already
            // disposed when binding reads the rows.
            ddl.DataSource = listaCiudadesByGym(cdgimnasio);
            ddl.DataValueField = "ciu_codigo";
            ddl.DataTextField = "ciu_nombre";
            ddl.DataBind();
            // The placeholder is inserted after DataBind because binding replaces the existing
            // items, so callers must treat the value "SELECCIONE" as no city chosen.
            ddl.Items.Insert(0, new ListItem("SELECCIONE", "SELECCIONE"));
            return ddl;
        }

        /// <summary>
        /// Every query method except obtenerTodosSelect opens its context here.
        /// </summary>
        private AbstractEntityDataContext instanciaOBJCn()
        {
            if (this._cdgimnasio == 0)
            {
                return new AbstractEntityDataContext();
            }
            else
            {
                return new AbstractEntityDataContext(this._cdgimnasio);
            }
        }

        public gim_ciudades GetCiudad(int Codigo, int cdgimnasio)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                // Returns null when the code does not exist for that gym.
                gim_ciudades objCiudades = db.gim_ciudades.FirstOrDefault(p => p.ciu_codigo == Codigo && p.cdgimnasio == cdgimnasio);
                return objCiudades;
            }
        }
        
        public gim_ciudades GetCiudadBySucursal(int idSucursal, int cdgimnasio)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                // The branch links to its city by both city code and department, so a city code
                // repeated in another department is not matched. Returns null when the branch or
                // its city is missing.
                var result = (from c in db.gim_ciudades
                              join s in db.gim_sucursales on c.ciu_codigo equals s.suc_Ciudad
                              where c.cdgimnasio == cdgimnasio
                              && s.cdgimnasio == cdgimnasio
                              && s.suc_intpkIdentificacion == idSucursal
                              && c.ciu_codigo_departam == s.suc_Departamento
                              select c).FirstOrDefault();

                return result;
            }
        }

        public gim_ciudades GetCiudadByDepartament(int Codigo, int cdgimnasio, int departamento)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                // City codes are matched together with department here, unlike GetCiudad, which
                // takes the first row with that code in any department.
                gim_ciudades objCiudades = db.gim_ciudades.FirstOrDefault(p => p.ciu_codigo == Codigo && p.cdgimnasio == cdgimnasio && p.ciu_codigo_departam == departamento);
                return objCiudades;
            }
        }

        /// <summary>
        /// Método para obtener el listado de Ciudades del gimnasio
        /// </summary>
        public List<gim_ciudades> listaCiudadesByGym(int cdgimnasio)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                // Runs the query and materializes it inside the using block, so the list is still
                // usable after the context is disposed.
                var listaCiudades = db.gim_ciudades.Where(ciu => ciu.cdgimnasio == cdgimnasio).ToList();
                return listaCiudades;
            }
        }

        public List<eGenericaMaestros> obtenerTodosSelect(int idEmpresa)
        {
            // Always uses the parameterless context, whatever gym code the instance holds. Every
            // item gets bitEstado 1.
            using (AbstractEntityDataContext db = new AbstractEntityDataContext())
            {
                List<eGenericaMaestros> lista = db.gim_ciudades.Where(a => a.cdgimnasio == idEmpresa).Select(a => new eGenericaMaestros
                {
                    intId = a.ciu_codigo,
                    strDescripcion = a.ciu_nombre,
                    bitEstado = 1
                }).ToList();

                return lista;
            }
        }

        public List<gim_ciudades> listaCiudadesByDepartmentGym(int cdgimnasio, int departamento)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                // Returns an empty list when the department has no cities for the gym.
                var listaCiudades = db.gim_ciudades.Where(ciu => ciu.cdgimnasio == cdgimnasio && ciu.ciu_codigo_departam == departamento).ToList();
                return listaCiudades;
            }
        }

        public List<gim_ciudades> listaCiudadesByGym(int gymId, int codDptoPais)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                // Same filter as listaCiudadesByDepartmentGym, kept as an overload of
                // listaCiudadesByGym that takes a department code.
                var listaCiudades = db.gim_ciudades.Where(ciu => ciu.cdgimnasio == gymId && ciu.ciu_codigo_departam == codDptoPais).ToList();
                return listaCiudades;
            }
        }

        public List<eGenericEntity> getListCityByDepartmen(int cdgimnasio, int departmentID)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                // Projects each city to an id and name pair.
                var objCiudades = db.gim_ciudades.Where(c => c.cdgimnasio == cdgimnasio && c.ciu_codigo_departam == departmentID).Select(c => new eGenericEntity { id = c.ciu_codigo, value = c.ciu_nombre }).ToList();
                return objCiudades;
            }
        }


        /// <summary>
        /// Computes the next city code for the gym as the highest existing code plus one. It reads
        /// through the caller's context so the value comes from the same context that will insert
        /// the row.
        /// </summary>
        private int getIdConsecutivo(int cdgimnasio, AbstractEntityDataContext db)
        {
            List<gim_ciudades> lista = new List<gim_ciudades>();
            lista = db.gim_ciudades.Where(ciu => ciu.cdgimnasio == cdgimnasio).ToList();

            int id = 1;
            // With codes 1, 2 and 5 the result is 6. With no cities for the gym it is 1.
            if (lista != null && lista.Count > 0) id = lista.Max(p => p.ciu_codigo) + 1;
            return id;
        }

        public List<DropDownInfoEntityString> GetDropDownListInfo(int cdgimnasio)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                // Lists only cities that have at least one active branch, matched on city,
                // department and gym. Distinct collapses repeats when a city has several active
                // branches. Value packs the city and department codes, for example city 12 in
                // department 5 gives "12-5", so callers must split on the hyphen.
                var result = db.gim_ciudades.Join
                    (db.gim_sucursales,
                    c => new { idcity = c.ciu_codigo, idDep = c.ciu_codigo_departam, cdGym = c.cdgimnasio },
                    s => new { idcity = s.suc_Ciudad.GetValueOrDefault(), idDep = s.suc_Departamento.GetValueOrDefault(), cdGym = s.cdgimnasio },
                    (c, s) => new { c, s })
                    .Where(p => p.c.cdgimnasio == cdgimnasio && p.s.suc_bitActiva == true)
                    .OrderBy(p => p.c.ciu_codigo)
                    .Select(p => new DropDownInfoEntityString
                    {
                        Description = p.c.ciu_nombre,
                        Value = p.c.ciu_codigo.ToString() + "-" + p.c.ciu_codigo_departam
                    }).Distinct();

                return result.ToList();
            }
        }

        public List<DropDownInfoEntityString> GetDropDownListInfoAPI(int cdgimnasio)
        {
            using (AbstractEntityDataContext dataContext = instanciaOBJCn())
            {
                // Same join, filter and "city-department" value as GetDropDownListInfo, but the
                // rows are ordered by city name instead of code.
                IQueryable<DropDownInfoEntityString> list = (from c in dataContext.gim_ciudades
                                                             join s in dataContext.gim_sucursales on
                                                             new
                                                             {
                                                                 idcity = c.ciu_codigo,
                                                                 idDep = c.ciu_codigo_departam,
                                                                 cdGym = c.cdgimnasio
                                                             } equals new
                                                             {
                                                                 idcity = s.suc_Ciudad.GetValueOrDefault(),
                                                                 idDep = s.suc_Departamento.GetValueOrDefault(),
                                                                 cdGym = s.cdgimnasio
                                                             }
                                                             where c.cdgimnasio == cdgimnasio && s.suc_bitActiva == true
                                                             orderby c.ciu_nombre
                                                             select new DropDownInfoEntityString
                                                             {
                                                                 Description = c.ciu_nombre,
                                                                 Value = c.ciu_codigo.ToString() + "-" + c.ciu_codigo_departam
                                                             }).Distinct<DropDownInfoEntityString>();

                return list.ToList<DropDownInfoEntityString>();
            }
        }

        /// <summary>
        /// Método para obtener todas las ciudades de un gimnasio
        /// </summary>
        public System.Data.DataTable getAllCityByGym(int cdgimnasio)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                // Loads every city of the gym and hands the list to the general conversion helper,
                // which builds the DataTable.
                var lstOrders = db.gim_ciudades.Where(c => c.cdgimnasio == cdgimnasio).ToList();
                FuncionesGenerales conversor = new FuncionesGenerales();
                DataTable dtCiudadesGym = new DataTable();
                dtCiudadesGym = conversor.LINQToDataTable<gim_ciudades>(lstOrders);
                return dtCiudadesGym;
            }
        }

        public void Update(gim_ciudades ciudad)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                gim_ciudades objCiudades = new gim_ciudades();
                // The row is found by code, gym and department together. The department therefore
                // cannot be moved through this method, because the assignment further down writes
                // back the value used in the lookup.
                objCiudades = db.gim_ciudades.FirstOrDefault(p => p.ciu_codigo == ciudad.ciu_codigo && p.cdgimnasio == ciudad.cdgimnasio && p.ciu_codigo_departam == ciudad.ciu_codigo_departam);
                if (objCiudades == null) { throw new Exception("No se encontró la ciudad a editar."); };

                //REGISTRAMOS EL MOVIMIENTO
                MovementsBll objMovBLL = new MovementsBll(ciudad.cdgimnasio);
                // An empty login is kept as String.Empty, and the check after saving then skips
                // the movement insert.
                string loginUser = objMovBLL.GetSessionEmployee().IdentificacionUsuario ?? String.Empty;

                ConvertEntityToJSON<gim_ciudades> objJSON = new ConvertEntityToJSON<gim_ciudades>();

                // RegisterBefore is serialized now, before the tracked entity is changed in place,
                // so it holds the stored values.
                MovementsTables objMov = new MovementsTables
                {
                    Date = DateTime.Now,
                    LoginModify = loginUser,
                    TableName = "gim_ciudades",
                    TableNameShow = "Ciudades",
                    TypeMovemnt = "U",
                    cdgimnasio = ciudad.cdgimnasio,
                    RegisterBefore = objJSON.GetJSONFromEntity(objCiudades)
                };
                //FIN REGISTRAMOS EL MOVIMIENTO


                objCiudades.bool_modificado_replica = ciudad.bool_modificado_replica;
                // Only these fields are copied from the argument. The city code and gym are the
                // lookup key and are left as they are.
                objCiudades.ciu_codigo_departam = ciudad.ciu_codigo_departam;
                objCiudades.ciu_modificado = ciudad.ciu_modificado;
                objCiudades.ciu_nombre = ciudad.ciu_nombre;
                objCiudades.strPostalCode = ciudad.strPostalCode;
                objCiudades.codigo_string = ciudad.codigo_string;

                // Changes are saved before the movement is inserted, so a failed save throws and
                // no movement is recorded.
                db.SubmitChanges();


                //COMPLETAMOS EL MOVIMIENTO GENERADO EN LA ACTUALIZACIÓN
                objMov.RegisterAfter = objJSON.GetJSONFromEntity(objCiudades);
                // Without a session employee identification the update stays saved but no movement
                // is written.
                if (!String.IsNullOrEmpty(loginUser))
                {
                    objMovBLL.Insert(objMov);
                }

            }
        }


        public void Insert(gim_ciudades Ciudad)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                // The code is assigned from the current maximum for the gym, so any ciu_codigo set
                // by the caller is overwritten.
                Ciudad.ciu_codigo = getIdConsecutivo(Ciudad.cdgimnasio, db);

                db.gim_ciudades.InsertOnSubmit(Ciudad);
                // The movement is built after saving, so RegisterAfter contains the assigned code.
                db.SubmitChanges();

                //INICIA REGISTRO DE MOVIMIENTO PARA REPLICA
                MovementsBll objMovBLL = new MovementsBll(Ciudad.cdgimnasio);
                // Same rule as Update: an empty login means the insert keeps no movement record.
                string loginUser = objMovBLL.GetSessionEmployee().IdentificacionUsuario ?? String.Empty;

                ConvertEntityToJSON<gim_ciudades> objJSON = new ConvertEntityToJSON<gim_ciudades>();

                MovementsTables objMov = new MovementsTables
                {
                    Date = DateTime.Now,
                    LoginModify = loginUser,
                    TableName = "gim_ciudades",
                    TableNameShow = "Ciudades",
                    TypeMovemnt = "I",
                    cdgimnasio = Ciudad.cdgimnasio,
                    RegisterBefore = String.Empty,
                    RegisterAfter = objJSON.GetJSONFromEntity(Ciudad)
                };

                //TERMINA REGISTRO DEL MOVIMIENTO
                if (!String.IsNullOrEmpty(loginUser))
                {
                    // The movement is written through MovementsBll after the context has already
                    // saved the city.
                    objMovBLL.Insert(objMov);
                }
            }
        }

    }
}
