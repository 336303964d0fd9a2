/*
 * Manages a gym's country catalogue (tblPaises): lists it in several shapes for grids, drop-downs
 * and data tables, fetches one country by code, and inserts or updates rows. Insert replaces
 * pai_codigo with one more than the gym's highest existing code. Insert and Update record a JSON
 * movement through MovementsBll only when the session employee has a non-empty identification.
 * Most methods open the default data context directly; only GetRest goes through instanciaOBJCn,
 * which uses the gym code given to the constructor.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Linq;
using System.Linq;
using NorriVo.Core.DAL;

namespace NorriVo.Core.BLL
{
    public class PaisesBll
    {
        /// <summary>
        /// Gym code read only by instanciaOBJCn; 0, set by the parameterless constructor, selects
        /// the default context.
        /// </summary>
        int _cdgimnasio = 0;
        public PaisesBll(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }
        public PaisesBll()
        {
            _cdgimnasio = 0;
        }

        private AbstractEntityDataContext instanciaOBJCn()
        {
            if (_cdgimnasio == 0) { return new AbstractEntityDataContext(); }
            else { return new AbstractEntityDataContext(_cdgimnasio); }
        }

        /// <summary>
        /// The gym's countries sorted by name. The list starts non-null, so a gym without countries
        /// gives an empty list.
        /// </summary>
        public List<tblPaises> obtenerTodos(int idGimnasio)
        {
            List<tblPaises> oRet = new List<tblPaises>();
            using (AbstractEntityDataContext ctx = new AbstractEntityDataContext())
            {
                
                oRet = ctx.tblPaises.Where(x=>x.cdgimnasio == idGimnasio).OrderBy(x => x.pai_nombre).ToList();
            }
            return oRet;
        } 

        /// <summary>
        /// Maps every row of tblPaises to the generic master shape, with intID as the id and
        /// bitEstado fixed at 1.
        /// </summary>
        public List<Entidades.eGenericaMaestros> obtenerTodosSelect(int idEmpresa)
        {
            List<Entidades.eGenericaMaestros> lstRet = new List<Entidades.eGenericaMaestros>();
            using (AbstractEntityDataContext ctx = new AbstractEntityDataContext())
            {
                List<Entidades.eGenericaMaestros> lstCat = (from a in ctx.tblPaises
                                                            select new Entidades.eGenericaMaestros
                                                            {
                                                                intId = a.intID,
                                                                strDescripcion = a.pai_nombre,
                                                                bitEstado = 1
                                                            }).ToList();
                lstRet = lstCat;
            }
            return lstRet;
        }

        /// <summary>
        /// Country with that code in that gym, or null when none matches; FirstOrDefault's result
        /// replaces the empty object created first.
        /// </summary>
        public tblPaises getPaises(int Codigo, int idGimnasio)
        {
            tblPaises oRet = new tblPaises();
            using (AbstractEntityDataContext ctx = new AbstractEntityDataContext())
            {

                oRet = ctx.tblPaises.FirstOrDefault(p => p.pai_codigo == Codigo && p.cdgimnasio == idGimnasio);
            }
            return oRet;
        }

        /// <summary>
        /// Next code for a gym: one above its highest pai_codigo, or 1 when it has no countries.
        /// For example, codes 1, 2 and 7 give 8. All the gym's rows are loaded through obtenerTodos
        /// to find the maximum.
        /// </summary>
        private int getIdConsecutivo(int cdgimnasio)
        {
            List<tblPaises> Lst = new List<tblPaises>();
            Lst = obtenerTodos(cdgimnasio);
            int iRet = 1;
            if (Lst != null && Lst.Count > 0)
                iRet = Lst.Max(p => p.pai_codigo) + 1;
            return iRet;
        }

        /// <summary>
        /// Name and code pairs for a drop-down, ordered by name, with the code as a string;
        /// Distinct drops repeated name and code pairs.
        /// </summary>
        public List<Entidades.DropDownInfoEntityString> GetDropDownListInfo(int cdgimnasio)
        {

            using (AbstractEntityDataContext ctx = new AbstractEntityDataContext())
            {
                return (from E in ctx.tblPaises.Where(E => E.cdgimnasio == cdgimnasio).OrderBy(E => E.pai_nombre)
                        select new Entidades.DropDownInfoEntityString
                        {
                            Description = E.pai_nombre,
                            Value = E.pai_codigo.ToString()
                        }).Distinct().ToList();
            }
        }

        /// <summary>
        /// Loads the gym's countries ordered by code and turns the list into a DataTable through
        /// FuncionesGenerales.LINQToDataTable.
        /// </summary>
        public DataTable getAllCountryByGym(int cdgimnasio)
        {
            using (AbstractEntityDataContext ctx = new AbstractEntityDataContext())
            {
                var LstCiudades = ctx.tblPaises.Where(cp => cp.cdgimnasio == cdgimnasio).OrderBy(cp => cp.pai_codigo).ToList();
                FuncionesGenerales FunGenerales = new FuncionesGenerales();
                DataTable dtCountry = new DataTable();
                dtCountry = FunGenerales.LINQToDataTable(LstCiudades);
                return dtCountry;
            }
        }

        /// <summary>
        /// Name and code of the gym's countries in the eMaestro shape, using the context chosen
        /// from the constructor's gym code.
        /// </summary>
        public List<Entidades.eMaestro> GetRest(int cdgimnasio)
        {
            using (AbstractEntityDataContext ctx = instanciaOBJCn())
            {
                return (from tbl in ctx.tblPaises
                        where tbl.cdgimnasio == cdgimnasio
                        orderby tbl.pai_nombre
                        select new Entidades.eMaestro
                        {
                            nombre = tbl.pai_nombre,
                            codigo = tbl.pai_codigo
                        }).Distinct().ToList();
            }
        }

        public void Insert(tblPaises Paises)
        {
            using (AbstractEntityDataContext ctx = new AbstractEntityDataContext())
            {
                // Any pai_codigo set by the caller is overwritten. The next code goes through
                // Convert.ToInt16, so a value above 32767 throws an OverflowException before
                // anything is saved.
                Paises.pai_codigo = Convert.ToInt16(getIdConsecutivo(Paises.cdgimnasio));
                ctx.tblPaises.InsertOnSubmit(Paises);
                ctx.SubmitChanges();
                //Se inserta en tabla de movimientos
                MovementsBll MoveBll = new MovementsBll(Paises.cdgimnasio);
                // The movement is built after the save, with an empty before image and the saved
                // entity as the after image. A null login becomes empty, which skips the movement,
                // while the country stays saved.
                String LoginUser = MoveBll.GetSessionEmployee().IdentificacionUsuario ?? String.Empty;
                //Convertir Entidad a JSON
                Helpers.ConvertEntityToJSON<tblPaises> ConvertJson = new Helpers.ConvertEntityToJSON<tblPaises>();
                MovementsTables oMove = new MovementsTables
                {
                    Date = DateTime.Now,
                    LoginModify = LoginUser,
                    TableName = "tblPaises",
                    TableNameShow = "Paises",
                    TypeMovemnt = "I",
                    cdgimnasio = Paises.cdgimnasio,
                    RegisterBefore = String.Empty,
                    RegisterAfter = ConvertJson.GetJSONFromEntity(Paises)
                };
                if (!String.IsNullOrEmpty(LoginUser)){
                    MoveBll.Insert(oMove);
                }
            }
        }

        public void Update(tblPaises Paises)
        {
            using (AbstractEntityDataContext ctx = new AbstractEntityDataContext())
            {
                tblPaises oPaises = new tblPaises();
               
                // Matches on code and gym together, and the before image is serialised before any
                // field is copied, so RegisterBefore holds the stored values.
                oPaises = (from p in ctx.tblPaises
                           where ( p.pai_codigo== Paises.pai_codigo && p.cdgimnasio == Paises.cdgimnasio)
                           select p).FirstOrDefault();
                if (oPaises == null)
                    throw new Exception("No se encontró el Servicio a modificar.");
               
                
              

                MovementsBll MoveBll = new MovementsBll(Paises.cdgimnasio);
                String LoginUser = MoveBll.GetSessionEmployee().IdentificacionUsuario ?? String.Empty;

                //Convertir Entidad a JSON
                Helpers.ConvertEntityToJSON<tblPaises> ConvertJson = new Helpers.ConvertEntityToJSON<tblPaises>();
                MovementsTables oMove = new MovementsTables
                {
                    Date = DateTime.Now,
                    LoginModify = LoginUser,
                    TableName = "tblPaises",
                    TableNameShow = "Paises",
                    TypeMovemnt = "U",
                    cdgimnasio = Paises.cdgimnasio,
                    RegisterBefore = ConvertJson.GetJSONFromEntity(oPaises)
                };

                // Only these six fields are copied; pai_codigo and cdgimnasio serve as the key and
                // keep their stored values.
                oPaises.bool_modificado_replica = Paises.bool_modificado_replica;
                oPaises.bits_replica = Paises.bits_replica;
                oPaises.pai_modificado = Paises.pai_modificado;
                oPaises.pai_equivalencia = Paises.pai_equivalencia;
                oPaises.pai_nombre = Paises.pai_nombre;
                oPaises.codigo_string = Paises.codigo_string;
                
                ctx.SubmitChanges();

                
                

                // The after image is taken from the saved row once SubmitChanges has returned; as
                // in Insert, no movement is written when there is no login.
                oMove.RegisterAfter = ConvertJson.GetJSONFromEntity(oPaises);
                if (!String.IsNullOrEmpty(LoginUser))
                {
                    MoveBll.Insert(oMove);
                }
            }
        }
    }
}
