/*
 * Defines the data shapes a commercial-activities web page exchanges, and builds the option lists
 * for its filter and form dropdowns. Row, counter, follow-up and client classes are marked
 * serializable so they can travel as JSON between page and browser. The filter builder takes a
 * list of dropdown names and returns, in the same order, each recognised name paired with option
 * values loaded for one company code (`cdgimnasio`). The static filter flags are shared by every
 * request in the process, so one request's change is visible to every later one until it is reset.
 * A set of small private classes gives the shape of an outgoing mail payload.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;
using Ent = NorriVo.Core.Entidades;
using Newtonsoft.Json;
using System.Web.UI.HtmlControls;
using System.Web.Services.Description;
using System.Web.Script.Serialization;
using System.Net.Http;
using NorriVo.Core.Entidades;

namespace Solnotra.NorriVo.Empleado.Comercial
{
    public partial class Empleado_Comercial_Actividades : System.Web.UI.Page
    {
        /// <summary>
        /// Instance field, so each page object built for a request gets its own serializer, unlike
        /// the static flags below that outlive the request.
        /// </summary>
        JavaScriptSerializer jsSerializer = new JavaScriptSerializer();   

        /// <summary>
        /// Static, so this flag is shared across all users and requests in the application domain
        /// and starts as false only when the process starts; code that sets it must also clear it,
        /// or later requests inherit the value.
        /// </summary>
        public static bool filtroPlanVigente = false;
        public static bool filtroUltimaActividad = false;
        public static bool filtroHijos = false;
        public static bool filtroIngreso = false;
        /// <summary>
        /// One row of the activity listing. Dates arrive as preformatted strings, so sorting or
        /// comparing them as dates needs parsing wherever they are consumed.
        /// </summary>
        [Serializable]
        public class datosFiltrados
        {
            public int intID { get; set; }
            public int IDEnc { get; set; }

            public string strIdentificacion { get; set; }

            public string strCodigo { get; set; }

            public string strActividad { get; set; }

            public string strCliente { get; set; }

            public string strTelefono { get; set; }

            public string strCelular { get; set; }

            public string strEmail { get; set; }

            public string strFecha { get; set; }

            public string strFechaCreacion { get; set; }

            public string strObjetivo { get; set; }

            public string strResponsable { get; set; }
            public string strResultado { get; set; }

            public string strEstado { get; set; }

            public string strTipoCliente { get; set; }

            /// <summary>
            /// Row colour travels with the data, so the client can style each row without working
            /// out its state again.
            /// </summary>
            public string strColorFila { get; set; }
            public int inttipoActividad { get; set; }
            public int intIDResponsable { get; set; }
            public bool boolHistorial { get; set; }

            public string strNombreActividad { get; set; }
        }

        /// <summary>
        /// Two counters for summary badges: overdue activities and activities about to fall due.
        /// </summary>
        [Serializable]
        public class datosInfo
        {
            public int intActVencidas { get; set; }
            public int intActPorVencer { get; set; }
        }

        /// <summary>
        /// Header of one scheduled activity. Date, hour, duration and alert settings are strings,
        /// while the integer fields count the activity's items by state, from pending through to
        /// send errors and in-progress.
        /// </summary>
        [Serializable]
        public class encabezadoActividades
        {
            public int intID { get; set; }
            public string tipoActividad { get; set; }

            public string actividad { get; set; }

            public string fecha { get; set; }

            public string hora { get; set; }

            public string tiempo { get; set; }

            public string alertar { get; set; }

            public string plantilla { get; set; }

            public string responsable { get; set; }
            public int pendientes { get; set; }
            public int realizadas { get; set; }
            public int incumplidas { get; set; }

            public int pospuestas { get; set; }

            public int anuladas { get; set; }

            public int vencidas { get; set; }

            public int porVencer { get; set; }
            public int errorEnvio { get; set; }
            
            public int enProceso { get; set; }
        }

        /// <summary>
        /// Follow-up sent back for one activity. The renewal checkbox and the postponed date and
        /// hour are plain strings, so any check or conversion has to happen where this object is
        /// read.
        /// </summary>
        [Serializable]
        public class seguimientoAct
        {
            public int intEstado { get; set; }
            public int intIdActividad { get; set; }
            public string strResultado { get; set; }
            public string strPorque { get; set; }
            public string chkRenueva { get; set; }
            public string dtmfechaPosp { get; set; }
            public string dtmHoraPosp { get; set; }
            public string empIdentifi { get; set; }
        }

        /// <summary>
        /// Id and description pair for a dropdown option; `ClientesFiltrados` below has exactly the
        /// same two members.
        /// </summary>
        [Serializable]
        public class CombosMaestros
        {
            public int idMaestro { get; set; }
            public string descripcion { get; set; }
        }

        [Serializable]
        public class ClientesFiltrados
        {
            public int idMaestro { get; set; }
            public string descripcion { get; set; }
        }

        /// <summary>
        /// Client data for the scheduling view. Every member is a string, including dates and the
        /// number of children, so numeric or date filtering needs a conversion first; the `last_*`
        /// members describe a plan record: its name, date, seller, branch and state.
        /// </summary>
        [Serializable]
        public class datosFiltradosProgramacion
        {
            public string strNombres { get; set; }

            public string cli_direccio { get; set; }

            public string strTelefonos { get; set; }

            public string cli_mail { get; set; }

            public string cli_estado { get; set; }

            public string cli_sucursal_desc { get; set; }

            public string cli_numero_hijos { get; set; }

            public string cli_fecha_ingreso { get; set; }

            public string cli_identifi { get; set; }

            public string pro_descripc { get; set; }

            public string plusu_tieneT { get; set; }

            public string pla_descripT { get; set; }
            public string plusu_fecha_vctoT { get; set; }

            public string tipo_cv { get; set; }

            public string cli_envioemail { get; set; }

            public string last_plan { get; set; }
            public string last_date_plan { get; set; }

            public string last_vendor_plan { get; set; }

            public string last_branch_plan { get; set; }

            public string last_state_plan { get; set; }
        }

        /// <summary>
        /// Pairs a dropdown control name with its options. The builder below reads only `name` from
        /// the input objects and fills `values` in the objects it returns.
        /// </summary>
        public class eFiltersActivity
        {
            public string name { get; set; }
            public List<EKeyValue> values { get; set; }
        }

        /// <summary>
        /// Builds a new list with one entry per recognised name, each holding the options from the
        /// matching loader for `cdgimnasio`. Example: the input names `ddl_cli_sexo`, `abc` and
        /// `ddl_cli_sexo` give two entries, both named `ddl_cli_sexo` and each loaded separately
        /// from `listSexos`, while `abc` is dropped. Any `values` already on the input objects are
        /// ignored.
        /// </summary>
        private static List<eFiltersActivity> filtersActivitiesModule(List<eFiltersActivity> obj,int cdgimnasio)
        {
            // A fresh list is returned, so the caller's list is left unchanged.
            List<eFiltersActivity> arrayIniciado = new List<eFiltersActivity>();
            foreach (eFiltersActivity item in obj)
            {
                // Matching is exact and case-sensitive. An entry whose name is null or unknown
                // matches no case and adds nothing, because there is no default branch.
                switch (item.name) {
                    case "ddl_cli_sucursal":
                        arrayIniciado.Add(new eFiltersActivity
                        {
                            name = item.name,
                            values = listSucursales(cdgimnasio)
                        });
                        break;
                    case "ddl_cli_sexo":
                        arrayIniciado.Add(new eFiltersActivity
                        {
                            name = item.name,
                            values = listSexos(cdgimnasio)
                        });
                        break;
                    case "ddl_cli_hobies":
                        arrayIniciado.Add(new eFiltersActivity
                        {
                            name = item.name,
                            values = listHobbies(cdgimnasio)
                        });
                        break;
                    case "ddl_cli_profesion":
                        arrayIniciado.Add(new eFiltersActivity
                        {
                            name = item.name,
                            values = listProfesion(cdgimnasio)
                        });
                        break;
                    case "ddl_cli_empresa":
                        arrayIniciado.Add(new eFiltersActivity
                        {
                            name = item.name,
                            values = listEmpresas(cdgimnasio)
                        });
                        break;
                    case "ddl_cli_barrio":
                        arrayIniciado.Add(new eFiltersActivity
                        {
                            name = item.name,
                            values = listBarrios(cdgimnasio)
                        });
                        break;
                    case "ddl_cli_objetivos":
                        arrayIniciado.Add(new eFiltersActivity
                        {
                            name = item.name,
                            values = listObjetivos(cdgimnasio)
                        });
                        break;
                    case "ddl_cli_referidos":
                        arrayIniciado.Add(new eFiltersActivity
                        {
                            name = item.name,
                            values = listReferidos(cdgimnasio)
                        });
                        break;
                    // The lower and upper children-count bounds get separate loaders, so the two
                    // dropdowns can offer different ranges.
                    case "ddl_cli_hijosDesde":
                        arrayIniciado.Add(new eFiltersActivity
                        {
                            name = item.name,
                            values = listNHijosDesde(cdgimnasio)
                        });
                        break;
                    case "ddl_cli_hijosHasta":
                        arrayIniciado.Add(new eFiltersActivity
                        {
                            name = item.name,
                            values = listNHijosHasta(cdgimnasio)
                        });
                        break;
                    case "ddl_cli_eps":
                        arrayIniciado.Add(new eFiltersActivity
                        {
                            name = item.name,
                            values = listEps(cdgimnasio)
                        });
                        break;
                    case "ddl_cli_dia":
                        arrayIniciado.Add(new eFiltersActivity
                        {
                            name = item.name,
                            values = listDia(cdgimnasio)
                        });
                        break;
                    case "ddl_cli_anio":
                        arrayIniciado.Add(new eFiltersActivity
                        {
                            name = item.name,
                            values = listAnio(cdgimnasio)
                        });
                        break;
                    case "ddl_cli_grupo":
                        arrayIniciado.Add(new eFiltersActivity
                        {
                            name = item.name,
                            values = listGrupo(cdgimnasio)
                        });
                        break;
                    case "ddl_cli_subgrupo":
                        arrayIniciado.Add(new eFiltersActivity
                        {
                            name = item.name,
                            values = listSubGrupo(cdgimnasio)
                        });
                        break;
                    // The same campaign loader feeds the client filter here, the scheduling form
                    // and the visitor form, so all three dropdowns offer the same campaign
                    // options.
                    case "ddl_cli_campania":
                        arrayIniciado.Add(new eFiltersActivity
                        {
                            name = item.name,
                            values = listCampanias(cdgimnasio)
                        });
                        break;
                    //Modal Programación de Actividades
                    case "ddl_pro_tipo_actividad":
                        arrayIniciado.Add(new eFiltersActivity
                        {
                            name = item.name,
                            values = listTipoActividad(cdgimnasio)
                        });
                        break;
                    // Responsible people and priorities are loaded per company code, like the
                    // other lists, so their options differ between companies.
                    case "ddl_pro_responsable":
                        arrayIniciado.Add(new eFiltersActivity
                        {
                            name = item.name,
                            values = listResponsables(cdgimnasio)
                        });
                        break;
                    case "ddl_pro_prioridad":
                        arrayIniciado.Add(new eFiltersActivity
                        {
                            name = item.name,
                            values = listPrioridad(cdgimnasio)
                        });
                        break;
                    case "ddl_pro_campania":
                        arrayIniciado.Add(new eFiltersActivity
                        {
                            name = item.name,
                            values = listCampanias(cdgimnasio)
                        });
                        break;
                    case "ddl_pro_plantilla":
                        arrayIniciado.Add(new eFiltersActivity
                        {
                            name = item.name,
                            values = listPlantillas(cdgimnasio)
                        });
                        break;
                    // The client and visitor "how did you hear" dropdowns share this loader and so
                    // show the same options.
                    case "ddl_cli_como_supo":
                        arrayIniciado.Add(new eFiltersActivity
                        {
                            name = item.name,
                            values = listComoSupo(cdgimnasio)
                        });
                        break;
                    //Modal Visitantes
                    case "ddl_vis_sucursal":
                        arrayIniciado.Add(new eFiltersActivity
                        {
                            name = item.name,
                            values = listSucursales(cdgimnasio)
                        });
                        break;
                    case "ddl_vis_campania":
                        arrayIniciado.Add(new eFiltersActivity
                        {
                            name = item.name,
                            values = listCampanias(cdgimnasio)
                        });
                        break;
                    case "ddl_vis_como_supo":
                        arrayIniciado.Add(new eFiltersActivity
                        {
                            name = item.name,
                            values = listComoSupo(cdgimnasio)
                        });
                        break;
                }
            }
            // The result holds only recognised names. An empty or fully unrecognised input gives
            // an empty list, not null.
            return arrayIniciado;
        }

        /// <summary>
        /// Outgoing mail payload: a list of recipient groups, each with its own subject, plus a
        /// sender and typed content parts. These members are public fields rather than properties,
        /// and a JSON serializer writes each field name as a key exactly as spelled.
        /// </summary>
        private class mail
        {
            public List<personalization> personalizations;
            public From from;
            public List<content> content;
        }

        /// <summary>
        /// Groups the recipients that share one subject line. `To` and `Subject` are capitalised,
        /// unlike the other payload fields, and that spelling carries into the serialized keys.
        /// </summary>
        private class personalization
        {            
            public List<to> To;
            public string Subject;
        }

        /// <summary>
        /// One body part: `type` holds the content kind and `value` holds the body text.
        /// </summary>
        private class content
        {
            public string type;
            public string value;
        }

        /// <summary>
        /// A single recipient, given only by email address.
        /// </summary>
        private class to
        {
           public string email;
        }

        /// <summary>
        /// Sender of the mail, given by address and display name.
        /// </summary>
        private class From
        {
            public string email;
            public string name;
        }        
    }
}
