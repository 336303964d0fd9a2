/*
 * Serves an employee page that lists, edits and saves member subgroups and their time-window
 * restrictions for the gym held in the "Empleado" session. Page_Load only builds the HTML group
 * option list on the first request, and all later data moves through static WebMethods called from
 * the client. cargarSubGrupos reads rows through listSubGrupos and consultarSubGrupos, and
 * cargarEditarSubgrupos returns one subgroup as pipe-joined text. generarDatosRestricciones
 * returns restrictions with padded "HH:mm" times, and guardarSubgrupo takes that same time format
 * back, parses it, and then inserts or updates. Every WebMethod reads the session again itself,
 * since static methods cannot reach the page's fields.
 */
using CKEditor.NET;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Session;
using Solnotra.NorriVo.AppCode;
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Services;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.Empleado.Administracion
{
    /// <summary>
    /// Member subgroup page; data moves through static WebMethods scoped to the gym stored in the
    /// "Empleado" session.
    /// </summary>
    public partial class Empleado_Administracion_SubGrupos : System.Web.UI.Page
    {
        /// <summary>
        /// hdMensajeError carries "Error,message" text to the page, and Page_Load clears it at the
        /// start of every request so an earlier message does not show again.
        /// </summary>
        protected HiddenField hdMensajeError;
        protected HiddenField hdEjercicios;
        protected HiddenField hdidedit;

        /// <summary>
        /// Public so the markup can write the HTML option list into the page.
        /// </summary>
        public string gruposList = "";

        /// <summary>
        /// JSON shape returned by cargarSubGrupos, with one object per row; listSubGrupos fills
        /// each property by parsing the matching subgroup column.
        /// </summary>
        public class subGrupos
        {
            public int codigo { get; set; }
            public string nombre { get; set; }
            public int codigoGrupo { get; set; }
            public decimal descuento { get; set; }
            public int diasAdicionales { get; set; }
            public int megasAdicionales { get; set; }

            public bool subg_bitActivaValidarEdad { get; set; }
            public int subg_intEdadInicial { get; set; }

            public int subg_intEdadFinal { get; set; }

            public bool bool_MostrarEdadInformes { get; set; }

            public bool bool_MostrarSexoInformes { get; set; }

            public string subg_strCodigoSirevac { get; set; }
            public string subg_MostrarInfSubDem { get; set; }
        }

        /// <summary>
        /// One restriction row as sent to the client. horaDesde and horaHasta are "HH:mm" strings
        /// built by generarDatosRestricciones, and the eight flags are read from the day and
        /// holiday columns of the same row.
        /// </summary>
        public class restricciones
        {
            public int idRestriccion { get; set; }
            public string horaDesde { get; set; }
            public string horaHasta { get; set; }
            public bool lunes { get; set; }
            public bool martes { get; set; }
            public bool miercoles { get; set; }
            public bool jueves { get; set; }
            public bool viernes { get; set; }
            public bool sabado { get; set; }
            public bool domingo { get; set; }
            public bool festivo { get; set; }
        }

        /// <summary>
        /// Any exception here, including one from the data layer while the groups load, is written
        /// to hdMensajeError instead of ending the request.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                hdMensajeError.Value = "";
                ObjSession objSession = new ObjSession();
                // The cast gives null when there is no session; ValidarSiHaySesion runs before
                // objSession is used.
                objSession = (ObjSession)Session["Empleado"];

                // The group option list is built only on the first request for the page and not on
                // postbacks.
                if (!IsPostBack)
                {
                    if (!RegistrarSesion.ValidarSiHaySesion())
                        return;

                    cargarDatosCombos(objSession.cdgimnasio);
                }
            }
            catch (Exception ex)
            {
                hdMensajeError.Value = "Error," + ex.Message;
            }
        }


        /// <summary>
        /// Appends one option per group returned by ListaGruposByGym after the "Seleccione" option,
        /// so two groups give three options in all. Because it appends with +=, calling it twice in
        /// one request would repeat the options.
        /// </summary>
        private void cargarDatosCombos(int cdGimnasioAct)
        {
            GruposBll objBllGrupos = new GruposBll();

            List<gim_grupos> listGrupos = objBllGrupos.ListaGruposByGym(cdGimnasioAct);
            // Option 0 "Seleccione" is first and preselected; the page is expected to treat 0 as
            // nothing chosen.
            gruposList += "<option value='0' selected='selected'>Seleccione</option>";
            foreach (gim_grupos item in listGrupos)
            {
                // Values and names are HTML-encoded because the list goes into the page as raw
                // markup.
                gruposList += "<option value='" + HttpUtility.HtmlAttributeEncode(Convert.ToString(item.gim_codigo_grupo)) + "'>" + HttpUtility.HtmlEncode(item.gim_descripcion_grupo) + "</option>";
            }
        }

        /// <summary>
        /// Pads a one-character hour or minute to two digits, e.g. "7" becomes "07", so times read
        /// "07:05"; longer input is returned unchanged.
        /// </summary>
        private static string llenarCeros(string datollenar)
        {
            // Only a string of exactly one character gets the leading zero, so "0" becomes "00",
            // while "" and "12" come back unchanged.
            if (datollenar.Length == 1)
            {
                return "0" + datollenar;
            }
            else
                return datollenar;
        }

        #region WebMethods

        /// <summary>
        /// Returns every subgroup of the session's gym. It also returns null both when there is no
        /// session and when the gym has no subgroups, so the client gets the same result in both
        /// cases.
        /// </summary>
        [WebMethod()]
        public static List<subGrupos> cargarSubGrupos()
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            // Each WebMethod returns null without a session instead of throwing, so the client
            // must expect null.
            if (objSession == null)
                return null;

            return listSubGrupos(objSession.cdgimnasio);
        }

        /// <summary>
        /// The lookup passes both the requested code and the session's gym to GetSubgrupo; the
        /// client only supplies the code.
        /// </summary>
        [WebMethod()]
        public static string cargarEditarSubgrupos(int codigo)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null)
                return null;

            string subGrupoComplete = "";

            SubgruposBll objBallSubGru = new SubgruposBll();
            gim_subgrupos subgrupo = objBallSubGru.GetSubgrupo(codigo, objSession.cdgimnasio);
            // Pipe-joined fields in a fixed order the client splits by position; if the subgroup
            // is missing an empty string is returned.
            if (subgrupo != null)
                subGrupoComplete = subgrupo.subg_intcodigo
                                + "|" + subgrupo.subg_charnombre
                                + "|" + subgrupo.subg_intcodigogrupo
                                + "|" + subgrupo.subg_decdescuento.ToString().Replace(",", ".")
                                + "|" + subgrupo.subg_intmegasadicionales
                                + "|" + subgrupo.subg_intdiasadicionales
                                + "|" + subgrupo.subg_bitActivaValidarEdad.ToString()
                                + "|" + subgrupo.subg_intEdadInicial
                                + "|" + subgrupo.subg_intEdadFinal
                                + "|" + subgrupo.bool_MostrarEdadInformes
                                + "|" + subgrupo.bool_MostrarSexoInformes
                                + "|" + subgrupo.subg_strCodigoSirevac
                                + "|" + subgrupo.subg_MostrarInfSubDem;
            // The discount is converted with ToString under the current culture and any comma is
            // turned into a dot, so 12,5 reaches the client as "12.5". Booleans go out as "True"
            // or "False", and the text column subg_strCodigoSirevac is written as it is, so a "|"
            // inside it would shift every later field.
            return subGrupoComplete;
        }

        /// <summary>
        /// Builds a gim_subgrupos from the arguments and the session gym and parses the
        /// restricciones text into rows. It then inserts when insertar is true and updates
        /// otherwise. The reply is text with an "Exitoso" or "Error" prefix before the first comma,
        /// or null when there is no session.
        /// </summary>
        [WebMethod()]
        public static string guardarSubgrupo(int codigo, string nombre, int codigogrupo, decimal descuento
                                            , int megasadicionales, int diasadicionales, bool activavalidaredad, int edadinicial
                                            , int edadfinal, string restricciones, bool boolMosEdaInf, bool boolMosSexInf
                                            , bool insertar, string codigoSer, bool subg_MostrarInfSubDem)
        {
            try
            {
                ObjSession objSession = new ObjSession();
                objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
                if (objSession == null)
                    return null;

                // The session gym is given to the BLL constructor here and is also set on the
                // entity itself below.
                SubgruposBll objBLLSubgrupos = new SubgruposBll(objSession.cdgimnasio);
                gim_subgrupos subgrupo = new gim_subgrupos();

                subgrupo.subg_intcodigo = codigo;
                subgrupo.subg_charnombre = nombre;
                subgrupo.subg_intcodigogrupo = codigogrupo;
                subgrupo.subg_decdescuento = descuento;
                subgrupo.subg_intmegasadicionales = megasadicionales;
                subgrupo.subg_intdiasadicionales = diasadicionales;
                subgrupo.subg_bitActivaValidarEdad = activavalidaredad;
                subgrupo.subg_intEdadInicial = edadinicial;
                subgrupo.subg_intEdadFinal = edadfinal;
                // The gym code comes from the session, not from the request, so the record is
                // stamped with the logged-in employee's gym whatever the client sends.
                subgrupo.cdgimnasio = objSession.cdgimnasio;
                // Both the subgroup and each restriction are stamped with this same all-ones
                // replica string.
                subgrupo.bits_replica = "111111111111111111111111111111";
                subgrupo.bool_MostrarEdadInformes = boolMosEdaInf;
                subgrupo.bool_MostrarSexoInformes = boolMosSexInf;
                subgrupo.subg_strCodigoSirevac = codigoSer;
                subgrupo.subg_MostrarInfSubDem = subg_MostrarInfSubDem;

                List<gim_subgru_adicionales> restriccionesList = new List<gim_subgru_adicionales>();

                // An empty string means no restrictions; the list stays empty and is still passed
                // on to be saved.
                if (restricciones.Length > 0)
                {
                    // Rows are separated by "|" and fields by ","; each row needs ten fields:
                    // eight day flags (Monday to Sunday, then holiday) and two "HH:mm" times, e.g.
                    // "true,false,false,false,false,false,false,false,06:00,09:30".
                    string[] arrRestricciones = restricciones.Split("|".ToCharArray());
                    // Each row needs at least ten fields: fewer make arrCampos throw
                    // IndexOutOfRangeException, and bool.Parse throws FormatException on anything
                    // other than "true" or "false" in any letter case. Parsing runs before Insert
                    // or Update, so either failure reaches the catch and nothing is saved.
                    foreach (var restriccion in arrRestricciones)
                    {
                        string[] arrCampos = restriccion.Split(",".ToCharArray());

                        gim_subgru_adicionales subgrupoAdicionales = new gim_subgru_adicionales();
                        // Every restriction row gets the codigo argument, the same code that is
                        // set on the subgroup above.
                        subgrupoAdicionales.subgru_adi_codigo_subgru = codigo;
                        subgrupoAdicionales.subgru_adi_lunes_adicional = bool.Parse(arrCampos[0]);
                        subgrupoAdicionales.subgru_adi_martes_adicional = bool.Parse(arrCampos[1]);
                        subgrupoAdicionales.subgru_adi_miercoles_adicional = bool.Parse(arrCampos[2]);
                        subgrupoAdicionales.subgru_adi_jueves_adicional = bool.Parse(arrCampos[3]);
                        subgrupoAdicionales.subgru_adi_viernes_adicional = bool.Parse(arrCampos[4]);
                        subgrupoAdicionales.subgru_adi_sabado_adicional = bool.Parse(arrCampos[5]);
                        subgrupoAdicionales.subgru_adi_domingo_adicional = bool.Parse(arrCampos[6]);
                        subgrupoAdicionales.subgru_adi_festivo_adicional = bool.Parse(arrCampos[7]);
                        // Hour is characters 0-1 and minute 3-4, so times must be zero-padded
                        // "HH:mm"; "6:00" fails to parse or throws.
                        subgrupoAdicionales.subgru_adi_desde_hora_adicional = int.Parse(arrCampos[8].Substring(0, 2));
                        // For example, "06:00" and "09:30" give a start hour of 6 and minute of 0,
                        // and an end hour of 9 and minute of 30. The minute lines below read
                        // characters 3 and 4 of the same strings.
                        subgrupoAdicionales.subgru_adi_hasta_hora_adicional = int.Parse(arrCampos[9].Substring(0, 2));
                        subgrupoAdicionales.subgru_adi_min_desde_adicional = int.Parse(arrCampos[8].Substring(3, 2));
                        subgrupoAdicionales.subgru_adi_min_hasta_adicional = int.Parse(arrCampos[9].Substring(3, 2));
                        subgrupoAdicionales.cdgimnasio = objSession.cdgimnasio;
                        subgrupoAdicionales.subgru_adi_modificado = 1;
                        subgrupoAdicionales.bits_replica = "111111111111111111111111111111";

                        restriccionesList.Add(subgrupoAdicionales);
                    }
                }

                // A single instance serves both the insert branch and the update branch.
                RestriccionesSubGrupoBLL restriSubGrupoBLL = new RestriccionesSubGrupoBLL();


                if (insertar)
                {
                    // The restriction list, even when empty, is passed on only after Insert
                    // returns true. A false result returns the error text without calling
                    // GuardarSubGrupoAdicionalesNit.
                    if (objBLLSubgrupos.Insert(subgrupo))
                    {
                        // Restrictions are saved only after the subgroup insert succeeds; their
                        // result is not checked.
                        restriSubGrupoBLL.GuardarSubGrupoAdicionalesNit(restriccionesList, objSession.cdgimnasio, codigo);
                        return "Exitoso,El sub grupo se registró correctamente";
                    }
                    else
                        return "Error,No se pudo insertar el registro";
                }
                else
                {
                    // Mirrors the insert branch, and a successful update returns the same success
                    // text as an insert.
                    if (objBLLSubgrupos.Update(subgrupo))
                    {
                        restriSubGrupoBLL.GuardarSubGrupoAdicionalesNit(restriccionesList, objSession.cdgimnasio, codigo);
                        return "Exitoso,El sub grupo se registró correctamente";
                    }
                    else
                        return "Error,No se pudo actualizar el registro";
                }
            }
            catch (Exception ex)
            {
                // Errors come back as "Error,message" text, the same prefix format as the success
                // text.
                return "Error," + ex.Message;
            }
        }

        /// <summary>
        /// id is the subgroup code, and rows are read for that code together with the session gym.
        /// When there are no rows it returns an empty list, unlike listSubGrupos, which returns
        /// null.
        /// </summary>
        [WebMethod()]
        public static List<restricciones> generarDatosRestricciones(int id)
        {
            ObjSession objSession = new ObjSession();
            objSession = (ObjSession)HttpContext.Current.Session["Empleado"];
            if (objSession == null)
                return null;

            List<restricciones> restricList = new List<restricciones>();

            RestriccionesSubGrupoBLL restriSubGrupoBLL = new RestriccionesSubGrupoBLL();
            DataTable dt = restriSubGrupoBLL.getRestricionesSubGrupoxGym(id, objSession.cdgimnasio);

            foreach (DataRow dr in dt.Rows)
            {
                restricciones restriccion = new restricciones();
                // idRestriccion goes to the client, but guardarSubgrupo's row format has no id
                // field, so saved rows are rebuilt from the day flags and times alone.
                restriccion.idRestriccion = int.Parse(dr["subgru_adi_num_subgru_adi"].ToString());
                // Hours and minutes are stored separately and padded here into the "HH:mm" form
                // guardarSubgrupo parses.
                restriccion.horaDesde = llenarCeros(dr["subgru_adi_desde_hora_adicional"].ToString()) + ":" + llenarCeros(dr["subgru_adi_min_desde_adicional"].ToString());
                // For example, hour 9 and minute 5 become "09:05", which guardarSubgrupo parses
                // back to 9 and 5.
                restriccion.horaHasta = llenarCeros(dr["subgru_adi_hasta_hora_adicional"].ToString()) + ":" + llenarCeros(dr["subgru_adi_min_hasta_adicional"].ToString());
                // bool.Parse of the column's ToString accepts "True" and "False". Any other text
                // throws FormatException, and since this method has no catch, the exception leaves
                // the WebMethod.
                restriccion.lunes = bool.Parse(dr["subgru_adi_lunes_adicional"].ToString());
                restriccion.martes = bool.Parse(dr["subgru_adi_martes_adicional"].ToString());
                restriccion.miercoles = bool.Parse(dr["subgru_adi_miercoles_adicional"].ToString());
                restriccion.jueves = bool.Parse(dr["subgru_adi_jueves_adicional"].ToString());
                restriccion.viernes = bool.Parse(dr["subgru_adi_viernes_adicional"].ToString());
                restriccion.sabado = bool.Parse(dr["subgru_adi_sabado_adicional"].ToString());
                restriccion.domingo = bool.Parse(dr["subgru_adi_domingo_adicional"].ToString());
                restriccion.festivo = bool.Parse(dr["subgru_adi_festivo_adicional"].ToString());

                restricList.Add(restriccion);
            }

            return restricList;
        }

        /// <summary>
        /// Each numeric column is parsed from its ToString text. A DBNull gives an empty string,
        /// which makes int.Parse or bool.Parse throw out of the calling WebMethod.
        /// </summary>
        public static List<subGrupos> listSubGrupos(int cdgimnasio)
        {
            Funciones objFun = new Funciones();
            List<subGrupos> subgruList = new List<subGrupos>();

            DataTable dt = new DataTable();
            dt = consultarSubGrupos(cdgimnasio);
            // No rows gives null rather than an empty list, the same as having no session.
            if (dt.Rows.Count == 0)
                return null;

            foreach (DataRow dr in dt.Rows)
            {
                subGrupos sub = new subGrupos();
                sub.codigo = int.Parse(dr["subg_intcodigo"].ToString());
                sub.nombre = dr["subg_charnombre"].ToString();
                sub.codigoGrupo = int.Parse(dr["subg_intcodigogrupo"].ToString());
                // decimal.Parse reads the text produced by ToString under the same current
                // culture, so the value round-trips whether that culture uses a comma or a dot.
                sub.descuento = decimal.Parse(dr["subg_decdescuento"].ToString());
                sub.diasAdicionales = int.Parse(dr["subg_intdiasadicionales"].ToString());
                sub.megasAdicionales = int.Parse(dr["subg_intmegasadicionales"].ToString());
                sub.bool_MostrarEdadInformes = bool.Parse(dr["bool_MostrarEdadInformes"].ToString());
                sub.bool_MostrarSexoInformes = bool.Parse(dr["bool_MostrarSexoInformes"].ToString());
                sub.subg_bitActivaValidarEdad = bool.Parse(dr["subg_bitActivaValidarEdad"].ToString());
                sub.subg_intEdadFinal = int.Parse(dr["subg_intEdadFinal"].ToString());
                sub.subg_intEdadInicial = int.Parse(dr["subg_intEdadInicial"].ToString());

                // Text columns go through ToString, so a DBNull arrives at the client as an empty
                // string rather than null.
                sub.subg_strCodigoSirevac = dr["subg_strCodigoSirevac"].ToString();
                sub.subg_MostrarInfSubDem = dr["subg_MostrarInfSubDem"].ToString();

                subgruList.Add(sub);
            }

            return subgruList;
        }

        /// <summary>
        /// Returns GetSubgruposPorGym's table directly, and the empty DataTable created first is
        /// replaced straight away.
        /// </summary>
        public static DataTable consultarSubGrupos(int cdgimnasio)
        {
            DataTable dt = new DataTable();
            SubgruposBll subgrupoBLL = new SubgruposBll();
            return dt = subgrupoBLL.GetSubgruposPorGym(cdgimnasio);
        }

        #endregion
    }
}
