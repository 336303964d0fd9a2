/*
 * Sets up a page for employees working with clients, whose work happens on the first, non-postback
 * load and in a set of static list helpers. Page_Load reads the employee object from
 * Session["Empleado"] and stops if RegistrarSesion reports no session. Otherwise it caches a
 * per-session flag in Session["Cli_IdentifiString"] and copies three field descriptions from the
 * employee's branch into campo1 to campo3. Most of the static helpers build a business-logic
 * object for the gym id they are given, fetch a list of DropDownInfoEntityString, and return a
 * copy sorted by Description. The helpers read no session or page state, so they depend only on
 * the gym id (and group id) passed in.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace Solnotra.NorriVo.Empleado.Modulo
{
    public partial class Empleado_Modulo_ClientesRespaldo : System.Web.UI.Page
    {
        /// <summary>
        /// Static, yet scoped to the current user because it goes through
        /// HttpContext.Current.Session, so it can only be read or written while a request with
        /// session state is active.
        /// </summary>
        public static bool Cli_IdentifiString
        {
            // A missing key reads as false; otherwise the stored value is turned to text and
            // parsed, so a stored true becomes "True" and parses back to true. A stored value
            // whose text is not "True" or "False" would make Boolean.Parse throw FormatException.
            get { return Boolean.Parse((HttpContext.Current.Session["Cli_IdentifiString"] == null ? false : HttpContext.Current.Session["Cli_IdentifiString"]).ToString()); }
            // Stores the boxed bool, which the getter turns back into a bool through ToString and
            // Boolean.Parse.
            set { HttpContext.Current.Session["Cli_IdentifiString"] = value; }
        }
        #region Page
        /// <summary>
        /// Does all its work only on the first load, so postbacks keep whatever the flag and campo
        /// fields already hold.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            global::NorriVo.Core.Session.ObjSession objsession = new global::NorriVo.Core.Session.ObjSession();
            // The cast replaces the freshly constructed object with the one stored under
            // "Empleado", and a missing entry gives null here. Nothing dereferences it until after
            // the session check on the first load.
            objsession = (global::NorriVo.Core.Session.ObjSession)Session["Empleado"];

            // On the first load the session check runs before objsession is used; later steps read
            // cdgimnasio and IdSucursal from it.
            if (!IsPostBack)
            {
                // Returning early skips both the flag lookup and the branch lookup, so
                // Cli_IdentifiString keeps its previous session value, or false if it was never
                // set.
                if (!Solnotra.NorriVo.AppCode.RegistrarSesion.ValidarSiHaySesion()) { return; }
                //Metodo para consultar si el gimnasio maneja cliente alfanumerico
                Cli_IdentifiString = consultarIdClienteAlfanumerico(objsession.cdgimnasio);

                // The branch is looked up by the employee's IdSucursal, scoped to the employee's
                // gym.
                SucursalesBll sucursalesBll = new SucursalesBll(objsession.cdgimnasio);
                gim_sucursales Sucursal = new gim_sucursales();
                Sucursal = sucursalesBll.GetBranchById(objsession.IdSucursal, objsession.cdgimnasio);
                // When no branch comes back, campo1 to campo3 are not assigned on this load.
                if (Sucursal != null)
                {
                    // Each description is coalesced to "" so the three fields hold an empty
                    // string, not null, for every label the branch has not set.
                    campo1 = Sucursal.suc_strDescripcionCampo1 ?? "";
                    campo2 = Sucursal.suc_strDescripcionCampo2 ?? "";
                    campo3 = Sucursal.suc_strDescripcionCampo3 ?? "";
                }
            }
        }
        #endregion
        #region Static
        /// <summary>
        /// The same pattern repeats in most helpers below: the empty list made first is replaced by
        /// the business-logic result, and OrderBy then builds a new list. The list from
        /// ProfesionesBll therefore keeps its own order, and ties on Description keep their source
        /// order because OrderBy is a stable sort.
        /// </summary>
        public static List<global::NorriVo.Core.Entidades.DropDownInfoEntityString> GetlistProfesions(int cdgimnasio)
        {
            Solnotra.NorriVo.AppCode.Funciones funcion = new Solnotra.NorriVo.AppCode.Funciones();
            List<global::NorriVo.Core.Entidades.DropDownInfoEntityString> ListProfesions = new List<global::NorriVo.Core.Entidades.DropDownInfoEntityString>();
            ProfesionesBll profesionesBll = new ProfesionesBll(cdgimnasio);
            ListProfesions = profesionesBll.GetDropDownListInfo(cdgimnasio);
            // Sorting uses the default string comparer, which for strings is culture-sensitive, so
            // the order follows the current culture rather than raw character codes.
            List<global::NorriVo.Core.Entidades.DropDownInfoEntityString> listObjetivoEntrena = ListProfesions.OrderBy((o => o.Description)).ToList();
            return listObjetivoEntrena;
        }

        /// <summary>
        /// Returns the gym's groups sorted by Description; its Value fields can serve as the
        /// idgrupo argument of GetlistSubGroups.
        /// </summary>
        public static List<global::NorriVo.Core.Entidades.DropDownInfoEntityString> GetlistGroups(int cdgimnasio)
        {
            Solnotra.NorriVo.AppCode.Funciones funcion = new Solnotra.NorriVo.AppCode.Funciones();
            List<global::NorriVo.Core.Entidades.DropDownInfoEntityString> ListGroups = new List<global::NorriVo.Core.Entidades.DropDownInfoEntityString>();
            GruposBll gruposBll = new GruposBll(cdgimnasio);
            ListGroups = gruposBll.GetDropDownListInfo(cdgimnasio);
            List<global::NorriVo.Core.Entidades.DropDownInfoEntityString> listObjetivoEntrena = ListGroups.OrderBy((o => o.Description)).ToList();
            return listObjetivoEntrena;
        }

        /// <summary>
        /// The only helper that takes a second key: idgrupo is passed with the gym id to
        /// SubgruposBll, so the list holds just the subgroups that SubgruposBll returns for that
        /// group.
        /// </summary>
        public static List<global::NorriVo.Core.Entidades.DropDownInfoEntityString> GetlistSubGroups(int cdgimnasio, int idgrupo)
        {
            Solnotra.NorriVo.AppCode.Funciones funcion = new Solnotra.NorriVo.AppCode.Funciones();
            List<global::NorriVo.Core.Entidades.DropDownInfoEntityString> ListSubGroups = new List<global::NorriVo.Core.Entidades.DropDownInfoEntityString>();
            SubgruposBll subgruposBll = new SubgruposBll(cdgimnasio);
            ListSubGroups = subgruposBll.GetDropDownListInfo(cdgimnasio, idgrupo);
            List<global::NorriVo.Core.Entidades.DropDownInfoEntityString> listObjetivoEntrena = ListSubGroups.OrderBy((o => o.Description)).ToList();
            return listObjetivoEntrena;
        }

        /// <summary>
        /// Fetches the list from ComoSupoBll for the gym and returns it ordered by Description.
        /// </summary>
        public static List<global::NorriVo.Core.Entidades.DropDownInfoEntityString> GetlistHowdidyouKnow(int cdgimnasio)
        {
            Solnotra.NorriVo.AppCode.Funciones funcion = new Solnotra.NorriVo.AppCode.Funciones();
            List<global::NorriVo.Core.Entidades.DropDownInfoEntityString> ListHowdidyouKnow = new List<global::NorriVo.Core.Entidades.DropDownInfoEntityString>();
            ComoSupoBll ComoSupoBll = new ComoSupoBll(cdgimnasio);
            ListHowdidyouKnow = ComoSupoBll.GetDropDownListInfo(cdgimnasio);
            List<global::NorriVo.Core.Entidades.DropDownInfoEntityString> listObjetivoEntrena = ListHowdidyouKnow.OrderBy((o => o.Description)).ToList();
            return listObjetivoEntrena;
        }

        /// <summary>
        /// Fetches the list from EPSBll for the gym and returns it ordered by Description.
        /// </summary>
        public static List<global::NorriVo.Core.Entidades.DropDownInfoEntityString> GetlistEPS(int cdgimnasio)
        {
            Solnotra.NorriVo.AppCode.Funciones funcion = new Solnotra.NorriVo.AppCode.Funciones();
            List<global::NorriVo.Core.Entidades.DropDownInfoEntityString> ListEPS = new List<global::NorriVo.Core.Entidades.DropDownInfoEntityString>();
            EPSBll EPSBll = new EPSBll(cdgimnasio);
            ListEPS = EPSBll.GetDropDownListInfo(cdgimnasio);
            List<global::NorriVo.Core.Entidades.DropDownInfoEntityString> listObjetivoEntrena = ListEPS.OrderBy((o => o.Description)).ToList();
            return listObjetivoEntrena;
        }

        /// <summary>
        /// Unlike the other helpers, this one does not sort: it returns the list from
        /// objetivosRest2 as it is, in whatever order ObjetivosBll produces.
        /// </summary>
        public static List<global::NorriVo.Core.Entidades.DropDownInfoEntityString> GetlistObjetivoEntrenamiento(int cdgimnasio)
        {
            Solnotra.NorriVo.AppCode.Funciones funcion = new Solnotra.NorriVo.AppCode.Funciones();
            List<global::NorriVo.Core.Entidades.DropDownInfoEntityString> ListObjetivos = new List<global::NorriVo.Core.Entidades.DropDownInfoEntityString>();
            ObjetivosBll ObjetivosBll = new ObjetivosBll(cdgimnasio);
            ListObjetivos = ObjetivosBll.objetivosRest2(cdgimnasio);
            return ListObjetivos;
        }

        /// <summary>
        /// Fetches the gym's list from EmpresasClientesBll and returns it ordered by Description.
        /// </summary>
        public static List<global::NorriVo.Core.Entidades.DropDownInfoEntityString> GetlistConpanies(int cdgimnasio)
        {
            Solnotra.NorriVo.AppCode.Funciones funcion = new Solnotra.NorriVo.AppCode.Funciones();
            List<global::NorriVo.Core.Entidades.DropDownInfoEntityString> ListCompainies = new List<global::NorriVo.Core.Entidades.DropDownInfoEntityString>();
            EmpresasClientesBll EmpresasClientesBll = new EmpresasClientesBll(cdgimnasio);
            ListCompainies = EmpresasClientesBll.GetDropDownListInfo(cdgimnasio);
            List<global::NorriVo.Core.Entidades.DropDownInfoEntityString> listObjetivoEntrena = ListCompainies.OrderBy((o => o.Description)).ToList();
            return listObjetivoEntrena;
        }

        /// <summary>
        /// Fetches the list from HobbiesBll for the gym and returns it ordered by Description.
        /// </summary>
        public static List<global::NorriVo.Core.Entidades.DropDownInfoEntityString> GetlistHobbie(int cdgimnasio)
        {
            Solnotra.NorriVo.AppCode.Funciones funcion = new Solnotra.NorriVo.AppCode.Funciones();
            List<global::NorriVo.Core.Entidades.DropDownInfoEntityString> ListHobbie = new List<global::NorriVo.Core.Entidades.DropDownInfoEntityString>();
            HobbiesBll HobbiesBll = new HobbiesBll(cdgimnasio);
            ListHobbie = HobbiesBll.GetDropDownListInfo(cdgimnasio);
            List<global::NorriVo.Core.Entidades.DropDownInfoEntityString> listObjetivoEntrena = ListHobbie.OrderBy((o => o.Description)).ToList();
            return listObjetivoEntrena;
        }

        /// <summary>
        /// Fetches the list from MedioTransporteBll for the gym and returns it ordered by
        /// Description.
        /// </summary>
        public static List<global::NorriVo.Core.Entidades.DropDownInfoEntityString> GetlistTransportWays(int cdgimnasio)
        {
            Solnotra.NorriVo.AppCode.Funciones funcion = new Solnotra.NorriVo.AppCode.Funciones();
            List<global::NorriVo.Core.Entidades.DropDownInfoEntityString> ListTransportWays = new List<global::NorriVo.Core.Entidades.DropDownInfoEntityString>();
            MedioTransporteBll MedioTransporteBll = new MedioTransporteBll(cdgimnasio);
            ListTransportWays = MedioTransporteBll.GetDropDownListInfo(cdgimnasio);
            List<global::NorriVo.Core.Entidades.DropDownInfoEntityString> listObjetivoEntrena = ListTransportWays.OrderBy((o => o.Description)).ToList();
            return listObjetivoEntrena;
        }

        /// <summary>
        /// Fetches the list from EstratosBll for the gym and returns it ordered by Description.
        /// </summary>
        public static List<global::NorriVo.Core.Entidades.DropDownInfoEntityString> GetlistEstratos(int cdgimnasio)
        {
            Solnotra.NorriVo.AppCode.Funciones funcion = new Solnotra.NorriVo.AppCode.Funciones();
            List<global::NorriVo.Core.Entidades.DropDownInfoEntityString> ListEstrato = new List<global::NorriVo.Core.Entidades.DropDownInfoEntityString>();
            EstratosBll EstratosBll = new EstratosBll(cdgimnasio);
            ListEstrato = EstratosBll.GetDropDownListInfo(cdgimnasio);
            List<global::NorriVo.Core.Entidades.DropDownInfoEntityString> listObjetivoEntrena = ListEstrato.OrderBy((o => o.Description)).ToList();
            return listObjetivoEntrena;
        }

        /// <summary>
        /// Fetches the gym's list from ProgramasBll and returns it ordered by Description.
        /// </summary>
        public static List<global::NorriVo.Core.Entidades.DropDownInfoEntityString> GetlistProgram(int cdgimnasio)
        {
            Solnotra.NorriVo.AppCode.Funciones funcion = new Solnotra.NorriVo.AppCode.Funciones();
            List<global::NorriVo.Core.Entidades.DropDownInfoEntityString> ListPrograms = new List<global::NorriVo.Core.Entidades.DropDownInfoEntityString>();
            // ProgramasBll is built without a gym id; the gym id reaches it only through the
            // GetDropDownListInfo argument.
            ProgramasBll ProgramasBll = new ProgramasBll();
            ListPrograms = ProgramasBll.GetDropDownListInfo(cdgimnasio);
            List<global::NorriVo.Core.Entidades.DropDownInfoEntityString> listObjetivoEntrena = ListPrograms.OrderBy((o => o.Description)).ToList();
            return listObjetivoEntrena;
        }

        /// <summary>
        /// Fetches the list from TipoIdentificacionBll for the gym and returns it ordered by
        /// Description.
        /// </summary>
        public static List<global::NorriVo.Core.Entidades.DropDownInfoEntityString> GetlistDocumentType(int cdgimnasio)
        {
            Solnotra.NorriVo.AppCode.Funciones funcion = new Solnotra.NorriVo.AppCode.Funciones();
            List<global::NorriVo.Core.Entidades.DropDownInfoEntityString> listDocumentType = new List<global::NorriVo.Core.Entidades.DropDownInfoEntityString>();
            TipoIdentificacionBll tipoIdentificacionBll = new TipoIdentificacionBll(cdgimnasio);
            listDocumentType = tipoIdentificacionBll.GetDropDownListInfo(cdgimnasio);
            List<global::NorriVo.Core.Entidades.DropDownInfoEntityString> listObjetivoEntrena = listDocumentType.OrderBy((o => o.Description)).ToList();
            return listObjetivoEntrena;
        }

        /// <summary>
        /// Fetches the gym's list from PlanesBll and returns it ordered by Description.
        /// </summary>
        public static List<global::NorriVo.Core.Entidades.DropDownInfoEntityString> GetlistPlan(int cdgimnasio)
        {
            Solnotra.NorriVo.AppCode.Funciones funcion = new Solnotra.NorriVo.AppCode.Funciones();
            List<global::NorriVo.Core.Entidades.DropDownInfoEntityString> listPlan = new List<global::NorriVo.Core.Entidades.DropDownInfoEntityString>();
            PlanesBll planesBll = new PlanesBll(cdgimnasio);
            listPlan = planesBll.GetDropDownListInfo(cdgimnasio);
            List<global::NorriVo.Core.Entidades.DropDownInfoEntityString> listObjetivoEntrena = listPlan.OrderBy((o => o.Description)).ToList();
            return listObjetivoEntrena;
        }

        /// <summary>
        /// Returns every branch list entry that SucursalesBll gives for the gym, ordered by
        /// Description, not just the employee's own branch that Page_Load reads.
        /// </summary>
        public static List<global::NorriVo.Core.Entidades.DropDownInfoEntityString> GetlistBranchOffices(int cdgimnasio)
        {
            Solnotra.NorriVo.AppCode.Funciones funcion = new Solnotra.NorriVo.AppCode.Funciones();
            List<global::NorriVo.Core.Entidades.DropDownInfoEntityString> listBranchOffices = new List<global::NorriVo.Core.Entidades.DropDownInfoEntityString>();
            SucursalesBll sucursalesBll = new SucursalesBll(cdgimnasio);
            listBranchOffices = sucursalesBll.GetDropDownListInfo(cdgimnasio);
            List<global::NorriVo.Core.Entidades.DropDownInfoEntityString> listObjetivoEntrena = listBranchOffices.OrderBy((o => o.Description)).ToList();
            return listObjetivoEntrena;
        }

        /// <summary>
        /// Fetches the list from BarriosBll for the gym and returns it ordered by Description.
        /// </summary>
        public static List<global::NorriVo.Core.Entidades.DropDownInfoEntityString> GetlistNeighbourhood(int cdgimnasio)
        {
            Solnotra.NorriVo.AppCode.Funciones funcion = new Solnotra.NorriVo.AppCode.Funciones();
            List<global::NorriVo.Core.Entidades.DropDownInfoEntityString> ListNeighbourhood = new List<global::NorriVo.Core.Entidades.DropDownInfoEntityString>();
            BarriosBll BarriosBll = new BarriosBll(cdgimnasio);
            ListNeighbourhood = BarriosBll.GetDropDownListInfo(cdgimnasio);
            List<global::NorriVo.Core.Entidades.DropDownInfoEntityString> listObjetivoEntrena = ListNeighbourhood.OrderBy((o => o.Description)).ToList();
            return listObjetivoEntrena;
        }

        /// <summary>
        /// The list returned here comes from MedicinaPrepagadaBll for the gym, ordered by
        /// Description.
        /// </summary>
        public static List<global::NorriVo.Core.Entidades.DropDownInfoEntityString> GetlistMachine(int cdgimnasio)
        {
            Solnotra.NorriVo.AppCode.Funciones funcion = new Solnotra.NorriVo.AppCode.Funciones();
            List<global::NorriVo.Core.Entidades.DropDownInfoEntityString> listMachine = new List<global::NorriVo.Core.Entidades.DropDownInfoEntityString>();
            MedicinaPrepagadaBll medicinaPrepagadaBll = new MedicinaPrepagadaBll(cdgimnasio);
            listMachine = medicinaPrepagadaBll.GetDropDownListInfo(cdgimnasio);
            List<global::NorriVo.Core.Entidades.DropDownInfoEntityString> listObjetivoEntrena = listMachine.OrderBy((o => o.Description)).ToList();
            return listObjetivoEntrena;
        }

        /// <summary>
        /// The list returned here comes from NivelIngresosBll, ordered by Description.
        /// </summary>
        public static List<global::NorriVo.Core.Entidades.DropDownInfoEntityString> GetlistDeposit(int cdgimnasio)
        {
            Solnotra.NorriVo.AppCode.Funciones funcion = new Solnotra.NorriVo.AppCode.Funciones();
            List<global::NorriVo.Core.Entidades.DropDownInfoEntityString> listBank = new List<global::NorriVo.Core.Entidades.DropDownInfoEntityString>();
            // Like ProgramasBll, NivelIngresosBll is created without a gym id, which is supplied
            // only to the query call.
            NivelIngresosBll nivelIngresosBll = new NivelIngresosBll();
            listBank = nivelIngresosBll.GetDropDownListInfo(cdgimnasio);
            List<global::NorriVo.Core.Entidades.DropDownInfoEntityString> listObjetivoEntrena = listBank.OrderBy((o => o.Description)).ToList();
            return listObjetivoEntrena;
        }

        /// <summary>
        /// Fetches the list from MotivosCancelacionBll, which is built without a gym id; the gym id
        /// goes only to GetDropDownListInfo, and the result is ordered by Description.
        /// </summary>
        public static List<global::NorriVo.Core.Entidades.DropDownInfoEntityString> GetlistMotivosDeCancelacion(int cdgimnasio)
        {
            List<global::NorriVo.Core.Entidades.DropDownInfoEntityString> ListMotivos = new List<global::NorriVo.Core.Entidades.DropDownInfoEntityString>();
            MotivosCancelacionBll MotivosCancelacionBll = new MotivosCancelacionBll();
            ListMotivos = MotivosCancelacionBll.GetDropDownListInfo(cdgimnasio);
            List<global::NorriVo.Core.Entidades.DropDownInfoEntityString> listObjetivoEntrena = ListMotivos.OrderBy((o => o.Description)).ToList();
            return listObjetivoEntrena;
        }

        /// <summary>
        /// The list returned here comes from EmpleadosBll for the gym, ordered by Description.
        /// </summary>
        public static List<global::NorriVo.Core.Entidades.DropDownInfoEntityString> GetlistSeller(int cdgimnasio)
        {
            Solnotra.NorriVo.AppCode.Funciones funcion = new Solnotra.NorriVo.AppCode.Funciones();
            List<global::NorriVo.Core.Entidades.DropDownInfoEntityString> ListObjetivos = new List<global::NorriVo.Core.Entidades.DropDownInfoEntityString>();
            EmpleadosBll EmpleadosBll = new EmpleadosBll(cdgimnasio);
            ListObjetivos = EmpleadosBll.GetDropDownListInfo(cdgimnasio);
            List<global::NorriVo.Core.Entidades.DropDownInfoEntityString> listObjetivoEntrena = ListObjetivos.OrderBy((o => o.Description)).ToList();
            return listObjetivoEntrena;
        }

        /// <summary>
        /// The list returned here comes from PaisesBll, ordered by Description.
        /// </summary>
        public static List<global::NorriVo.Core.Entidades.DropDownInfoEntityString> GetlistPais(int cdgimnasio)
        {
            Solnotra.NorriVo.AppCode.Funciones funcion = new Solnotra.NorriVo.AppCode.Funciones();
            List<global::NorriVo.Core.Entidades.DropDownInfoEntityString> listBranchOffices = new List<global::NorriVo.Core.Entidades.DropDownInfoEntityString>();
            // PaisesBll takes no gym id at construction; cdgimnasio is passed only to
            // GetDropDownListInfo.
            PaisesBll paisBll = new PaisesBll();
            listBranchOffices = paisBll.GetDropDownListInfo(cdgimnasio);
            List<global::NorriVo.Core.Entidades.DropDownInfoEntityString> listObjetivoEntrena = listBranchOffices.OrderBy((o => o.Description)).ToList();
            return listObjetivoEntrena;
        }

        #endregion
    }
}
