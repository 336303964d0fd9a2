/*
 * Builds a client side-menu as HTML from menu rows returned by the wsMelleTia SOAP service, and
 * maps a gym's stored design onto a DiseñoGimnasio object. generarMenus reads the gym from the
 * "Cliente" session and sorts the rows by parent id, so DataView.Find can tell whether a module
 * has children. It emits the top-level entries and hands each group's children to
 * llenarMenusAdicionales, which recurses down the parent chain. The HTML builds up in
 * menuDinamicoClientes. Links combine the site root, the row's form name and hdEmpresa's value,
 * and menu names and URLs are HTML-encoded.
 */
using NorriVo.Core;
using NorriVo.Core.BLL;
using NorriVo.Core.Session;
using Solnotra.NorriVo.wsMelleTia;
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.DAL;
using System.Web.UI.HtmlControls;

namespace Solnotra.NorriVo.master_pages
{
    public partial class Cliente_descargaPlanEntrenamiento : System.Web.UI.MasterPage
    {
        #region Atributos

        /// <summary>
        /// Accumulates the menu HTML. generarMenus resets it to empty first, so a repeated call
        /// does not duplicate entries.
        /// </summary>
        public string menuDinamicoClientes { get; set; }

        #endregion

        #region Eventos

        protected void Page_PreRender(object sender, EventArgs e)
        {

        }
        #endregion       

        #region Métodos
        /// <summary>
        /// Builds the whole menu in one pass over the sorted rows. Only top-level entries are
        /// rendered here; children are left to llenarMenusAdicionales.
        /// </summary>
        private void generarMenus()
        {
            menuDinamicoClientes = "";
            ObjSession session = new ObjSession();
            // The "Cliente" session object must be present, because its cdgimnasio_MSW selects
            // which gym's menus the service returns.
            session = (ObjSession)Session["Cliente"];
            using (wsMelleTiaSoapClient objClientes = new wsMelleTiaSoapClient())
            {
                DataTable dtMenus = objClientes.ConsultarMenusClientes(session.cdgimnasio_MSW);
                // Sorting by parent id makes Find below search the intfkIdPadre column.
                // Find(moduleId) returns a non-negative index exactly when some row names that
                // module as its parent.
                dtMenus.DefaultView.Sort = "intfkIdPadre";
                
                foreach (DataRowView row in dtMenus.DefaultView)
                {
                    string tr = "";
                    // Example: with rows 5 (parent 0) and 7 (parent 5, form set), Find(5) hits row
                    // 7, so 5 becomes a collapsible group. Find(7) returns -1, and row 7 adds
                    // nothing here because its parent is not 0; it is rendered inside group 5
                    // instead.
                    int fila = dtMenus.DefaultView.Find(row["intpkIdModulo"]);

                    if (fila >= 0)
                    {
                        if (int.Parse(row["intfkIdPadre"].ToString()) == 0)
                        {
                            tr = "<li class='no-padding'><ul class='collapsible'><li><a class='collapsible-header waves-effect waves-orange'>"
                               + HttpUtility.HtmlEncode(row["NombreMenu"].ToString())
                               + "</a><div class='collapsible-body'><ul>"
                               + llenarMenusAdicionales(int.Parse(row["intpkIdModulo"].ToString()), dtMenus)
                               + "</ul></div></li></ul></li>";
                        }
                    }
                    else
                    {
                        if (int.Parse(row["intfkIdPadre"].ToString()) == 0)
                        {
                            // A top-level module with no children becomes a direct link when it
                            // has a form name: site authority, application path, form name, then
                            // hdEmpresa's value. Otherwise it becomes an empty collapsible group.
                            if (row["NombreFormulario"].ToString() != "")
                            {
                                tr = "<li class='no-padding'><ul class='collapsible'>"
                                   + "<li><a class='collapsible.header waves-effect waves-orange' href='"
                                   + HttpUtility.HtmlEncode(Request.Url.GetLeftPart(UriPartial.Authority) + Request.ApplicationPath
                                   + row["NombreFormulario"].ToString() + hdEmpresa.Value) + "'>"
                                   + HttpUtility.HtmlEncode(row["NombreMenu"].ToString()) + "</a></li></ul></li>";
                            }
                            else
                            {
                                tr = "<li class='no-padding'><ul class='collapsible'><li><a class='collapsible-header waves-effect waves-orange'>"
                               + HttpUtility.HtmlEncode(row["NombreMenu"].ToString())
                               + "</a><div class='collapsible-body'><ul></ul></div></li></ul></li>";
                            }
                        }                        
                    }
                    // Rows with a nonzero parent leave tr empty at this level, so only top-level
                    // entries are appended here.
                    menuDinamicoClientes = menuDinamicoClientes + tr;
                }
            }
        }

        /// <summary>
        /// Returns the HTML items for the direct children of idPadre, recursing for each child that
        /// itself has children. The nesting depth therefore follows the parent chain in the data.
        /// </summary>
        private string llenarMenusAdicionales(int idPadre, DataTable dtMenus)
        {
            string tableHtml = "";
            // Filtering a copy keeps dtMenus.DefaultView sorted and unfiltered, because the caller
            // is iterating that view and every Find call below searches it.
            DataTable dt = dtMenus.Copy();
            dt.DefaultView.RowFilter = "intfkIdPadre = " + idPadre.ToString();
            foreach (DataRowView row in dt.DefaultView)
            {
                string tr = "";

                int fila = dtMenus.DefaultView.Find(row["intpkIdModulo"]);

                if (fila >= 0)
                {
                    tr = "<li class='no-padding'><ul class='collapsible'><li><a class='collapsible-header waves-effect waves-orange'>"
                   + HttpUtility.HtmlEncode(row["NombreMenu"].ToString())
                   + "</a><div class='collapsible-body'><ul>"
                   + llenarMenusAdicionales(int.Parse(row["intpkIdModulo"].ToString()), dtMenus)
                   + "</ul></div></li></ul></li>";
                }
                else
                {
                    // A child with no children of its own becomes a plain list link when it has a
                    // form name. Without one, it renders nothing unless its parent id is 0.
                    if (row["NombreFormulario"].ToString() != "")
                    {
                        tr = "<li><a href='"
                           + HttpUtility.HtmlEncode(Request.Url.GetLeftPart(UriPartial.Authority) + Request.ApplicationPath
                           + row["NombreFormulario"].ToString() + hdEmpresa.Value)
                           + "'>" + HttpUtility.HtmlEncode(row["NombreMenu"].ToString()) + "</a></li>";
                    }
                    else
                    {
                        if (int.Parse(row["intfkIdPadre"].ToString()) == 0)
                        {
                            tr = "<li class='no-padding'><ul class='collapsible'><li><a class='collapsible-header waves-effect waves-orange'>"
                           + HttpUtility.HtmlEncode(row["NombreMenu"].ToString())
                           + "</a><div class='collapsible-body'><ul></ul></div></li></ul></li>";
                        }
                    }                        
                }
               
                tableHtml = tableHtml + tr;
            }

            return tableHtml;
        }

        protected void Page_Load(object sender, EventArgs e)
        {

        }

        public void CerrarSession()
        {
           
        }

        /// <summary>
        /// Maps the gym's stored design onto a DiseñoGimnasio with a default for each null value.
        /// Unlike Cliente_GymsoftModulo.cargarDiseño, the colour defaults here include the leading
        /// '#', and url_fondo keeps the stored file name with no path prefix.
        /// </summary>
        public DiseñoGimnasio cargarDiseño(int cdgimnasio)
        {
            GimnasioBll gimbll = new GimnasioBll(cdgimnasio);
            gim_gimnasio gim = new gim_gimnasio();
            // GetGymById's result is dereferenced immediately below, so this method expects a gym
            // that exists.
            gim = gimbll.GetGymById(cdgimnasio);

            List<DiseñoGimnasio> lstDatos = new List<DiseñoGimnasio>();
            DiseñoGimnasio infoGimnasio = new DiseñoGimnasio();

            infoGimnasio.cdgimnasio = cdgimnasio;
            if (gim.gim_imagen_fondo != null)
            {
                infoGimnasio.url_fondo = gim.gim_imagen_fondo;
            }
            if (gim.gim_posicion_imagen_fondo != null)
            {
                infoGimnasio.posicion_url_fondo = gim.gim_posicion_imagen_fondo;
            }
            else
            {
                infoGimnasio.posicion_url_fondo = "mosaico";
            }
            if (gim.gim_colorbarrasup != null)
            {
                infoGimnasio.colorBarraSup = gim.gim_colorbarrasup;
            }
            else
            {
                infoGimnasio.colorBarraSup = "#2196F3";
            }
            if (gim.gim_colortextobarrasup != null)
            {
                infoGimnasio.colorTextoBarraSup = gim.gim_colortextobarrasup;
            }
            else
            {
                infoGimnasio.colorTextoBarraSup = "#fff";
            }
            if (gim.gim_colorbarrainf != null)
            {
                infoGimnasio.colorBarraInf = gim.gim_colorbarrainf;
            }
            else
            {
                infoGimnasio.colorBarraInf = "#f5f5f5";
            }
            if (gim.gim_colortextobarrainf != null)
            {
                infoGimnasio.colorTextoBarraInf = gim.gim_colortextobarrainf;
            }
            else
            {
                infoGimnasio.colorTextoBarraInf = "#000000";
            }
            if (gim.gim_colormenu != null)
            {
                infoGimnasio.colorMenu = gim.gim_colormenu;
            }
            else
            {
                infoGimnasio.colorMenu = "#ddd";
            }
            if (gim.gim_colortextomenu != null)
            {
                infoGimnasio.colorTextoMenu = gim.gim_colortextomenu;
            }
            else
            {
                infoGimnasio.colorTextoMenu = "#444";
            }
            if (gim.gim_colorboton != null)
            {
                infoGimnasio.colorBotones = gim.gim_colorboton;
            }
            else
            {
                infoGimnasio.colorBotones = "#43A047";
            }
            if (gim.gim_colortextoboton != null)
            {
                infoGimnasio.colorTextoBotones = gim.gim_colortextoboton;
            }
            else
            {
                infoGimnasio.colorTextoBotones = "#FFF";
            }
            if (gim.gim_tipoletra != null)
            {
                infoGimnasio.ddlTipoLetra = gim.gim_tipoletra;
            }
            else
            {
                // The font default "0" is not a font name.
                infoGimnasio.ddlTipoLetra = "0";
            }

            if (gim.gim_colorletra != null)
            {
                infoGimnasio.colorLetra = gim.gim_colorletra;
            }
            else
            {
                infoGimnasio.colorLetra = "#000000";
            }
            lstDatos.Add(infoGimnasio);

            return infoGimnasio;
        }
        #endregion
        #region Clases
        /// <summary>
        /// Holds the values this master's cargarDiseño fills. It has no logo or menu-icon colour
        /// properties.
        /// </summary>
        [Serializable]
        public class DiseñoGimnasio
        {
            public int cdgimnasio { get; set; }
            public string url_imagen { get; set; }
            public string colorBarraSup { get; set; }
            public string colorTextoBarraSup { get; set; }
            public string colorBarraInf { get; set; }
            public string colorTextoBarraInf { get; set; }
            public string colorMenu { get; set; }
            public string colorTextoMenu { get; set; }
            public string colorBotones { get; set; }
            public string colorTextoBotones { get; set; }
            public string ddlTipoLetra { get; set; }
            public string colorLetra { get; set; }
            public string url_fondo { get; set; }
            public string posicion_url_fondo { get; set; }


        }

        #endregion                
    }
}
