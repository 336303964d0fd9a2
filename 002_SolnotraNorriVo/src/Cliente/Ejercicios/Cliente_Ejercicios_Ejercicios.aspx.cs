/*
 * Serves a client page's exercise catalog and muscle-group list to client script through two page
 * web methods. CargarEjercicios and CargarGrupos take the gym code from the "Cliente" session
 * object and pass it to listaEjercicios or listaGrupos. Those pick a business-layer query and turn
 * each DataTable row into a small Ejecicios or Grupos object. Page_Load only sends a first request
 * with no session to the login page. The web methods return null when there is no session, no rows
 * or any exception, so the caller must treat null as "nothing to show".
 */
using NorriVo.Core.Session;
using Solnotra.NorriVo.AppCode;
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.Cliente.Ejercicios
{
    public partial class Cliente_Ejercicios_Ejercicios : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // The session check runs only on the first request; postbacks skip it.
            if (!Page.IsPostBack)
            {
                if (Session["Cliente"] == null)
                {
                    string par = "";
                    // Passes the incoming id on to the login page, so "?id=5" here becomes
                    // "IniciaSession.aspx?id=5".
                    if (Request.QueryString["id"] != null)
                        par = "?id=" + Request.QueryString["id"].ToString();
                    // Passing false for endResponse avoids aborting the thread, so the rest of the
                    // page lifecycle still runs after the redirect is queued.
                    Response.Redirect(this.ResolveUrl("~/Cliente/Principal/IniciaSession.aspx" + par), false);
                }
                else
                {
                    hdMensajeError.Value = "";
                }
            }
        }

        //Trae los ejercicios que estan aprobados en el plan del cliente
        public static DataTable consultarEjercicios(int cdgimnasio)
        {
            DataTable listaEjercicios = new DataTable();

            // The gym code is given both to the business object's constructor and to the query
            // call.
            global::NorriVo.Core.BLL.EjerciciosBll abl = new global::NorriVo.Core.BLL.EjerciciosBll(cdgimnasio);
            return listaEjercicios = abl.consultarEjerciciosPlan(cdgimnasio);
        }

        //Trae los ejercicios por tipo
        public static DataTable consultarEjerciciosByTipo(int cdgimnasio, string tipo)
        {
            DataTable listaEjercicios = new DataTable();

            global::NorriVo.Core.BLL.EjerciciosBll abl = new global::NorriVo.Core.BLL.EjerciciosBll(cdgimnasio);
            return listaEjercicios = abl.consultarEjerciciosByTipo(cdgimnasio, tipo);
        }

        //Trae los ejercicios por grupo
        public static DataTable consultarEjerciciosByGrupo(int cdgimnasio, int grupo)
        {
            DataTable listaEjercicios = new DataTable();

            global::NorriVo.Core.BLL.EjerciciosBll abl = new global::NorriVo.Core.BLL.EjerciciosBll(cdgimnasio);
            return listaEjercicios = abl.consultarEjerciciosByGrupo(cdgimnasio, grupo);
        }

        public static DataTable consultarEjerciciosByTipoGrupo(int cdgimnasio, string tipo, int grupo)
        {
            DataTable listaEjercicios = new DataTable();

            global::NorriVo.Core.BLL.EjerciciosBll abl = new global::NorriVo.Core.BLL.EjerciciosBll(cdgimnasio);
            return listaEjercicios = abl.consultarEjerciciosByTipoGrupo(cdgimnasio, tipo, grupo);
        }

        //Trae los grupos musculares
        public static DataTable consultarGrupos(int cdgimnasio)
        {
            DataTable listaGrupos = new DataTable();

            global::NorriVo.Core.BLL.GruposMuscularesBll abl = new global::NorriVo.Core.BLL.GruposMuscularesBll(cdgimnasio);
            return listaGrupos = abl.consultarGruposMusculares(cdgimnasio);
        }

        /// <summary>
        /// A zero tipo or grupo means "no filter", and the pair chooses one of four queries: (0,0)
        /// gets the plan's exercises, (2,0) calls consultarEjerciciosByTipo with "Fuerza", (0,4)
        /// filters by group 4 only, and (1,4) filters by "Cardio" and group 4.
        /// </summary>
        public static List<Ejecicios> listaEjercicios(int cdgimnasio, int tipo, int grupo)
        {
            var funciones = new Funciones();
            List<Ejecicios> lista = new List<Ejecicios>();
            DataTable datosEjercicios = new DataTable();

            if (tipo == 0 && grupo == 0)
            {
                datosEjercicios = consultarEjercicios(cdgimnasio);
            }
            else if (tipo != 0 && grupo != 0)
            {
                // Only tipo 1, 2 and 3 map to type names; any other nonzero value leaves the
                // string "0", and that is what the query receives as the type.
                string Tipo = "0";

                if (tipo == 1)
                    Tipo = "Cardio";
                else if (tipo == 2)
                    Tipo = "Fuerza";
                else if (tipo == 3)
                    Tipo = "Flexibilidad";

                datosEjercicios = consultarEjerciciosByTipoGrupo(cdgimnasio, Tipo, grupo);
            }
            else if (tipo != 0 && grupo == 0)
            {
                string Tipo = "0";

                if (tipo == 1)
                    Tipo = "Cardio";
                else if (tipo == 2)
                    Tipo = "Fuerza";
                else if (tipo == 3)
                    Tipo = "Flexibilidad";

                datosEjercicios = consultarEjerciciosByTipo(cdgimnasio, Tipo);
            }
            else if (tipo == 0 && grupo != 0)
            {
                datosEjercicios = consultarEjerciciosByGrupo(cdgimnasio, grupo);
            }

            // An empty result gives null rather than an empty list.
            if (datosEjercicios.Rows.Count == 0)
                return null;
            else
            {
                foreach (DataRow row in datosEjercicios.Rows)
                {
                    Ejecicios item = new Ejecicios();
                    // The first column is taken as the id and must parse as an integer, or the
                    // conversion throws.
                    item.IdEjercicio = Convert.ToInt32(row[0].ToString());
                    // A value that Funciones.IsNumeric accepts is replaced: description and tips
                    // become "", while video and image become "-1". For example, strArchivo "123"
                    // gives Video "-1".
                    item.Ejercicio = !funciones.IsNumeric(row["strDescripcion"].ToString()) ? row["strDescripcion"].ToString() : "";
                    item.Video = !funciones.IsNumeric(row["strArchivo"].ToString()) ? row["strArchivo"].ToString() : "-1";
                    item.Tips = !funciones.IsNumeric(row["strTips"].ToString()) ? row["strTips"].ToString() : "";
                    item.Imagen = !funciones.IsNumeric(row["imagenArchivo"].ToString()) ? row["imagenArchivo"].ToString() : "-1";
                    lista.Add(item);
                }

                return lista;
            }
        }

        public static List<Grupos> listaGrupos(int cdgimnasio)
        {
            var funciones = new Funciones();
            List<Grupos> lista = new List<Grupos>();
            DataTable datosEjercicios = new DataTable();

            datosEjercicios = consultarGrupos(cdgimnasio);

            if (datosEjercicios.Rows.Count == 0)
                return null;
            else
            {
                foreach (DataRow row in datosEjercicios.Rows)
                {
                    Grupos item = new Grupos();
                    item.IdGrupo = Convert.ToInt32(row[0].ToString());
                    item.Grupo = !funciones.IsNumeric(row["strDescripcion"].ToString()) ? row["strDescripcion"].ToString() : "";
                    lista.Add(item);
                }

                return lista;
            }
        }

        /// <summary>
        /// Page web methods must be static, so the session is reached through HttpContext.Current
        /// instead of the page instance.
        /// </summary>
        [System.Web.Services.WebMethod]
        public static List<Ejecicios> CargarEjercicios(int tipo, int grupo)
        {
            try
            {
                ObjSession session = new ObjSession();

                // If the "Cliente" entry holds a different type, the cast throws and the catch
                // returns null.
                session = (ObjSession)HttpContext.Current.Session["Cliente"];
                if (session == null)
                    return null;

                return listaEjercicios(session.cdgimnasio, tipo, grupo);
            }
            catch (Exception)
            {
                // Every exception is swallowed, so the client sees a null result with no error
                // detail.
                return null;
            }
        }

        [System.Web.Services.WebMethod]
        public static List<Grupos> CargarGrupos()
        {
            try
            {
                ObjSession session = new ObjSession();

                session = (ObjSession)HttpContext.Current.Session["Cliente"];
                if (session == null)
                    return null;

                return listaGrupos(session.cdgimnasio);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// These objects are what the web methods return to the client, one per data row.
        /// </summary>
        public class Ejecicios
        {
            public int IdEjercicio { get; set; }
            public string Ejercicio { get; set; }
            public string Video { get; set; }
            public string Tips { get; set; }
            public string Imagen { get; set; }
        }

        public class Grupos
        {
            public int IdGrupo { get; set; }
            public string Grupo { get; set; }
        }

    }
}
