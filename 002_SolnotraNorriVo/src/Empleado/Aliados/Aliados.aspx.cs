/*
 * Serves static page methods that list, read, insert and update eAliados records, and that supply
 * lookup lists for ally categories and for countries, departments and cities. Every method reads
 * the ObjSession stored under the "Empleado" session key. It uses that object's cdgimnasio both to
 * build the business-layer object and to scope each query or write. The ally methods report a
 * missing session by returning null or false. GetPaises, GetDepartamentos and GetCiudades instead
 * throw an exception with the message "DeadSession".
 */
using NorriVo.Core.BLL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Session;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Services;

namespace Solnotra.NorriVo.Empleado.Aliados
{
    public partial class Aliados : System.Web.UI.Page
    {
        /// <summary>
        /// Does nothing on load; the page's data moves only through the static web methods below.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        [WebMethod]
        public static List<eAliadosCategoria> GetCategoriesList()
        {
            ObjSession objSession = new ObjSession();
            // A missing or expired entry gives null, which is handled next; an entry of another
            // type would make this cast throw InvalidCastException.
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (objSession == null)
                return null;

            var bll = new AliadosBLL(objSession.cdgimnasio);

            return bll.GetCategoriesList(objSession.cdgimnasio);
        }

        [WebMethod]
        public static List<eAliados> GetByFilters(eAliados.Filters filters)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (objSession == null)
                return null;

            var bll = new AliadosBLL(objSession.cdgimnasio);

            // The filters object is passed through unchanged, and the gym scope comes from the
            // session rather than from anything the client sends.
            return bll.GetAliesByFilters(filters, objSession.cdgimnasio);
        }

        [WebMethod]
        public static eAliados GetById(int id)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (objSession == null)
                return null;


            var bll = new AliadosBLL(objSession.cdgimnasio);

            var aliado = bll.GetAliesById(id);

            // Rejects a record whose cdgimnasio differs from the session's, so an id belonging to
            // another gym returns null, just like an id that does not exist.
            if (aliado == null || aliado.cdgimnasio != objSession.cdgimnasio)
                return null;

            return aliado;
        }

        [WebMethod]
        public static bool Insert(eAliados eAliados)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (objSession == null)
                return false;

            var bll = new AliadosBLL(objSession.cdgimnasio);

            // Overwrites whatever cdgimnasio the client sent, so InsertAlies always receives the
            // caller's gym.
            eAliados.cdgimnasio = objSession.cdgimnasio;
            return bll.InsertAlies(eAliados);
        }

        [WebMethod]
        public static bool Update(eAliados eAliados)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (objSession == null)
                return false;

            var bll = new AliadosBLL(objSession.cdgimnasio);

            // Stamps the gym in the same way as Insert, so the sent value of cdgimnasio never
            // reaches UpdateAlies.
            eAliados.cdgimnasio = objSession.cdgimnasio;
            return bll.UpdateAlies(eAliados);
        }

        [WebMethod]
        public static List<DropDownInfoEntityString> GetPaises()
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];

            var results = new List<DropDownInfoEntityString>();

            // Unlike the ally methods, the lookups throw rather than return an empty result, so
            // the call fails with "DeadSession" as its message.
            if (objSession == null) { throw new Exception("DeadSession"); }

            var bll = new PaisesBll();
            results = bll.GetDropDownListInfo(objSession.cdgimnasio);

            // Only the country list is sorted here, by Description; the department and city lists
            // keep the order their business methods return.
            var response = results.OrderBy(o => o.Description).ToList();

            return response;
        }

        [WebMethod]
        public static List<DropDownInfoEntityString> GetDepartamentos(Int32 idPais)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (objSession == null) { throw new Exception("DeadSession"); }

            var bll = new DepartamentosBll(objSession.cdgimnasio);
            var results = new List<DropDownInfoEntityString>();
            var resultList = new List<global::NorriVo.Core.DAL.gim_departamentos>();
            resultList = bll.getDepartamentoPaisList(idPais, objSession.cdgimnasio);

            foreach (var item in resultList)
            {
                DropDownInfoEntityString info = new DropDownInfoEntityString();
                info.Description = item.dep_nombre;
                // The numeric code becomes the dropdown value as text, for example 5 becomes "5".
                info.Value = item.dep_codigo.ToString();
                results.Add(info);
            }

            return results;
        }

        [WebMethod]
        public static List<DropDownInfoEntityString> GetCiudades(Int32 idDepartamento)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];

            if (objSession == null) { throw new Exception("DeadSession"); }

            var bll = new CiudadesBll(objSession.cdgimnasio);
            var results = new List<DropDownInfoEntityString>();
            var resultList = new List<global::NorriVo.Core.DAL.gim_ciudades>();
            // The argument order is gym first, then department, which is the reverse of
            // getDepartamentoPaisList above.
            resultList = bll.listaCiudadesByDepartmentGym(objSession.cdgimnasio, idDepartamento);

            foreach (var item in resultList)
            {
                DropDownInfoEntityString info = new DropDownInfoEntityString();
                info.Description = item.ciu_nombre;
                info.Value = item.ciu_codigo.ToString();
                results.Add(info);
            }
            return results;
        }
    }
}
