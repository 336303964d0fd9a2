/*
 * Backs the employees' clients page for one gym. On a first load, Page_Load checks for an active
 * session and stores the result of consultarIdClienteAlfanumerico in session. It then reads the
 * three configurable field labels of the employee's branch. A random version string is rebuilt on
 * every request, postbacks included. The static methods each build a business-logic object for a
 * gym code, fetch its dropdown options and mostly return them sorted by Description. They share no
 * state with each other or with the page instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using Solnotra.NorriVo.AppCode;
using NorriVo.Core.Entidades;
using System.Net.Http;
using Newtonsoft.Json;
using System.Data;
using System.Web.Services;
using Openpay.Entities;
using System.Dynamic;

namespace Solnotra.NorriVo.Empleado.Modulo
{
    public partial class Empleado_Modulo_Clientes : System.Web.UI.Page
    {
        //Variables para campos configurables
        public string campo1 = "";
        /// <summary>
        /// campo2 and campo3, like campo1, start empty. They stay empty on postbacks or when no
        /// branch is found, because Page_Load fills them only inside its first-load null check.
        /// </summary>
        public string campo2 = "";
        public string campo3 = "";

        /// <summary>
        /// Page_Load rebuilds this on every request as one digit, a dot and five digits. Next(1, 9)
        /// gives 1 to 8 and Next(10000, 99999) gives 10000 to 99998, so a value looks like 3.48217.
        /// </summary>
        public string Vrs;
        /// <summary>
        /// The value lives in the user's session rather than on the page instance, so it survives
        /// postbacks and static code can reach it. A missing key reads as false: null ?? false
        /// gives false, ToString gives "False", and bool.Parse returns false. A stored value whose
        /// text is neither True nor False would make bool.Parse throw.
        /// </summary>
        public static bool Cli_IdentifiString
        {
            get { return bool.Parse((HttpContext.Current.Session["Cli_IdentifiString"] ?? false).ToString()); }
            set { HttpContext.Current.Session["Cli_IdentifiString"] = value; }
        }

        /// <summary>
        /// Carga Inicial de Página
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            global::NorriVo.Core.Session.ObjSession objSession = new global::NorriVo.Core.Session.ObjSession();
            // The new object from the previous line is replaced at once by the one stored under
            // the Empleado key. If that key is absent the cast yields null, and reading any member
            // of objSession would then throw.
            objSession = (global::NorriVo.Core.Session.ObjSession)Session["Empleado"];

            var rnd = new Random();
            int randNum = rnd.Next(1, 9);
            // The random draws run before the IsPostBack test, so Vrs changes even on postbacks.
            Vrs = randNum.ToString();
            rnd = new Random();
            randNum = rnd.Next(10000, 99999);
            Vrs += "." + randNum.ToString();

            if (!IsPostBack)
            {
                // objSession is only dereferenced after this check passes. The check must stay
                // ahead of the lines that read cdgimnasio and IdSucursal.
                if (!RegistrarSesion.ValidarSiHaySesion())
                    return;

                // This runs only on a first load. Postbacks reuse the stored value through
                // Cli_IdentifiString without querying again.
                Cli_IdentifiString = consultarIdClienteAlfanumerico(objSession.cdgimnasio);

                
                SucursalesBll sucursalesBll = new SucursalesBll(objSession.cdgimnasio);
                gim_sucursales sucursales = new gim_sucursales();
                // The lookup uses both the branch id and the gym code from the employee session. A
                // null result skips the block below and leaves the three labels empty.
                sucursales = sucursalesBll.GetBranchById(objSession.IdSucursal, objSession.cdgimnasio);

                //Validación de que exitstan los campos, para no generar errores
                if (sucursales != null)
                {
                    // The ?? operator turns missing descriptions into empty strings, so the fields
                    // never hold null after this block runs.
                    campo1 = sucursales.suc_strDescripcionCampo1 ?? "";
                    campo2 = sucursales.suc_strDescripcionCampo2 ?? "";
                    campo3 = sucursales.suc_strDescripcionCampo3 ?? "";
                }

            }

        }

        #region Listas desplegables de información complementaria

        /// <summary>
        /// Most list methods below follow one pattern. Each builds the gym's business-logic object,
        /// fetches its options, and returns a new list sorted ascending by Description. OrderBy
        /// keeps the fetched order for entries with equal descriptions. The empty list created
        /// first is always replaced by the fetched one. If a BLL returned null, OrderBy would throw
        /// ArgumentNullException.
        /// </summary>
        public static List<DropDownInfoEntityString> GetlistProfesions(int cdgimnasio)
        {
            Funciones funciones = new Funciones();
            List<DropDownInfoEntityString> list = new List<DropDownInfoEntityString>();
            ProfesionesBll ProfesionesBll = new ProfesionesBll(cdgimnasio);
            list = ProfesionesBll.GetDropDownListInfo(cdgimnasio);

            return list.OrderBy(o => o.Description).ToList();
        }

        public static List<DropDownInfoEntityString> GetlistGroups(int cdgimnasio)
        {
            Funciones funciones = new Funciones();
            List<DropDownInfoEntityString> list = new List<DropDownInfoEntityString>();
            GruposBll GruposBll = new GruposBll(cdgimnasio);
            list = GruposBll.GetDropDownListInfo(cdgimnasio);

            return list.OrderBy(o => o.Description).ToList();
        }

        /// <summary>
        /// This works like the others but also passes idgrupo to the BLL. Only the options it
        /// returns for that group are listed.
        /// </summary>
        public static List<DropDownInfoEntityString> GetlistSubGroups(int cdgimnasio, int idgrupo)
        {
            Funciones funciones = new Funciones();
            List<DropDownInfoEntityString> list = new List<DropDownInfoEntityString>();
            SubgruposBll SubgruposBll = new SubgruposBll(cdgimnasio);
            list = SubgruposBll.GetDropDownListInfo(cdgimnasio, idgrupo);

            return list.OrderBy(o => o.Description).ToList();
        }

        public static List<DropDownInfoEntityString> GetlistHowdidyouKnow(int cdgimnasio)
        {
            Funciones funciones = new Funciones();
            List<DropDownInfoEntityString> list = new List<DropDownInfoEntityString>();
            global::NorriVo.Core.BLL.ComoSupoBll ComoSupoBll = new global::NorriVo.Core.BLL.ComoSupoBll(cdgimnasio);
            list = ComoSupoBll.GetDropDownListInfo(cdgimnasio);

            return list.OrderBy(o => o.Description).ToList();
        }

        public static List<DropDownInfoEntityString> GetlistEPS(int cdgimnasio)
        {
            Funciones funciones = new Funciones();
            List<DropDownInfoEntityString> list = new List<DropDownInfoEntityString>();
            global::NorriVo.Core.BLL.EPSBll EPSBll = new global::NorriVo.Core.BLL.EPSBll(cdgimnasio);
            list = EPSBll.GetDropDownListInfo(cdgimnasio);

            return list.OrderBy(o => o.Description).ToList();
        }

        /// <summary>
        /// Unlike its neighbours, this returns the list in the order objetivosRest2 produces, with
        /// no sort by Description.
        /// </summary>
        public static List<DropDownInfoEntityString> GetlistObjetivoEntrenamiento(int cdgimnasio)
        {
            Funciones funciones = new Funciones();
            List<DropDownInfoEntityString> list = new List<DropDownInfoEntityString>();
            ObjetivosBll objBll = new ObjetivosBll(cdgimnasio);
            list = objBll.objetivosRest2(cdgimnasio);

            return list;
        }

        public static List<DropDownInfoEntityString> GetlistConpanies(int cdgimnasio)
        {
            Funciones funciones = new Funciones();
            List<DropDownInfoEntityString> list = new List<DropDownInfoEntityString>();
            EmpresasClientesBll EmpresasBll = new EmpresasClientesBll(cdgimnasio);
            list = EmpresasBll.GetDropDownListInfo(cdgimnasio);

            return list.OrderBy(o => o.Description).ToList();
        }

        public static List<DropDownInfoEntityString> GetlistHobbie(int cdgimnasio)
        {
            Funciones funciones = new Funciones();
            List<DropDownInfoEntityString> list = new List<DropDownInfoEntityString>();
            HobbiesBll HobbiesBll = new HobbiesBll(cdgimnasio);
            list = HobbiesBll.GetDropDownListInfo(cdgimnasio);

            return list.OrderBy(o => o.Description).ToList();
        }

        public static List<DropDownInfoEntityString> GetlistTransportWays(int cdgimnasio)
        {
            Funciones funciones = new Funciones();
            List<DropDownInfoEntityString> list = new List<DropDownInfoEntityString>();
            MedioTransporteBll MedioTransporteBll = new MedioTransporteBll(cdgimnasio);
            list = MedioTransporteBll.GetDropDownListInfo(cdgimnasio);

            return list.OrderBy(o => o.Description).ToList();
        }

        public static List<DropDownInfoEntityString> GetlistEstratos(int cdgimnasio)
        {
            Funciones funciones = new Funciones();
            List<DropDownInfoEntityString> list = new List<DropDownInfoEntityString>();
            EstratosBll EstratosBll = new EstratosBll(cdgimnasio);
            list = EstratosBll.GetDropDownListInfo(cdgimnasio);

            return list.OrderBy(o => o.Description).ToList();
        }

        /// <summary>
        /// ProgramasBll is constructed without a gym code, so cdgimnasio reaches it only through
        /// GetDropDownListInfo.
        /// </summary>
        public static List<DropDownInfoEntityString> GetlistProgram(int cdgimnasio)
        {
            Funciones funciones = new Funciones();
            List<DropDownInfoEntityString> list = new List<DropDownInfoEntityString>();
            ProgramasBll ProgramasBll = new ProgramasBll();
            list = ProgramasBll.GetDropDownListInfo(cdgimnasio);

            return list.OrderBy(o => o.Description).ToList();
        }

        public static List<DropDownInfoEntityString> GetlistDocumentType(int cdgimnasio)
        {
            Funciones funciones = new Funciones();
            List<DropDownInfoEntityString> list = new List<DropDownInfoEntityString>();
            TipoIdentificacionBll TipoIdentificacionBll = new TipoIdentificacionBll(cdgimnasio);
            list = TipoIdentificacionBll.GetDropDownListInfo(cdgimnasio);

            return list.OrderBy(o => o.Description).ToList();
        }

        public static List<DropDownInfoEntityString> GetlistPlan(int cdgimnasio)
        {
            Funciones funciones = new Funciones();
            List<DropDownInfoEntityString> list = new List<DropDownInfoEntityString>();
            PlanesBll PlanesBll = new PlanesBll(cdgimnasio);
            list = PlanesBll.GetDropDownListInfo(cdgimnasio);

            return list.OrderBy(o => o.Description).ToList();
        }

        /// <summary>
        /// This returns every option SucursalesBll lists for the gym. Page_Load uses the same class
        /// to fetch one branch by id.
        /// </summary>
        public static List<DropDownInfoEntityString> GetlistBranchOffices(int cdgimnasio)
        {
            Funciones funciones = new Funciones();
            List<DropDownInfoEntityString> list = new List<DropDownInfoEntityString>();
            SucursalesBll SucursalesBll = new SucursalesBll(cdgimnasio);
            list = SucursalesBll.GetDropDownListInfo(cdgimnasio);

            return list.OrderBy(o => o.Description).ToList();
        }

        public static List<DropDownInfoEntityString> GetlistNeighbourhood(int cdgimnasio)
        {
            Funciones funciones = new Funciones();
            List<DropDownInfoEntityString> list = new List<DropDownInfoEntityString>();
            BarriosBll BarriosBll = new BarriosBll(cdgimnasio);
            list = BarriosBll.GetDropDownListInfo(cdgimnasio);

            return list.OrderBy(o => o.Description).ToList();
        }

        /// <summary>
        /// This returns the sorted options supplied by MedicinaPrepagadaBll for the gym.
        /// </summary>
        public static List<DropDownInfoEntityString> GetlistMachine(int cdgimnasio)
        {
            Funciones funciones = new Funciones();
            List<DropDownInfoEntityString> list = new List<DropDownInfoEntityString>();
            MedicinaPrepagadaBll MedicinaPrepagadaBll = new MedicinaPrepagadaBll(cdgimnasio);
            list = MedicinaPrepagadaBll.GetDropDownListInfo(cdgimnasio);

            return list.OrderBy(o => o.Description).ToList();
        }

        /// <summary>
        /// This returns the sorted options supplied by NivelIngresosBll. Its constructor takes no
        /// gym code, so the code is passed only to GetDropDownListInfo.
        /// </summary>
        public static List<DropDownInfoEntityString> GetlistDeposit(int cdgimnasio)
        {
            Funciones funciones = new Funciones();
            List<DropDownInfoEntityString> list = new List<DropDownInfoEntityString>();
            NivelIngresosBll NivelIngresosBll = new NivelIngresosBll();
            list = NivelIngresosBll.GetDropDownListInfo(cdgimnasio);
            return list.OrderBy(o => o.Description).ToList();
        }

        /// <summary>
        /// This is the one list method that creates no Funciones instance. MotivosCancelacionBll
        /// also gets the gym code only through the call.
        /// </summary>
        public static List<DropDownInfoEntityString> GetlistMotivosDeCancelacion(int cdgimnasio)
        {
            List<DropDownInfoEntityString> list = new List<DropDownInfoEntityString>();
            MotivosCancelacionBll MotivosCancelacionBll = new MotivosCancelacionBll();

            list = MotivosCancelacionBll.GetDropDownListInfo(cdgimnasio);

            return list.OrderBy(o => o.Description).ToList();

        }

        /// <summary>
        /// This returns the sorted options that EmpleadosBll lists for the gym.
        /// </summary>
        public static List<DropDownInfoEntityString> GetlistSeller(int cdgimnasio)
        {
            Funciones funciones = new Funciones();
            List<DropDownInfoEntityString> list = new List<DropDownInfoEntityString>();
            EmpleadosBll EmpleadosBll = new EmpleadosBll(cdgimnasio);
            list = EmpleadosBll.GetDropDownListInfo(cdgimnasio);

            return list.OrderBy(o => o.Description).ToList();
        }
        /// <summary>
        /// PaisesBll is built without a gym code, and cdgimnasio is passed only to
        /// GetDropDownListInfo.
        /// </summary>
        public static List<DropDownInfoEntityString> GetlistPais(int cdgimnasio)
        {
            Funciones funciones = new Funciones();
            List<DropDownInfoEntityString> list = new List<DropDownInfoEntityString>();
            PaisesBll PaisesBll = new PaisesBll();
            list = PaisesBll.GetDropDownListInfo(cdgimnasio);
            return list.OrderBy(o => o.Description).ToList();
        }

        #endregion
    }
}
