/*
 * Styles the client master page for one gym and reads that gym's replacement wording for three
 * terms. Page_Load picks the gym from the Id query value or, when the Cliente session has an empty
 * TemaSession, from the session. It loads the gym's logo name and gets a DiseñoGimnasio from
 * cargarDiseño, then turns its colours, font and background into a jQuery startup script, passing
 * every value through CadenaJs. With a session it then fills pbStrgnNit, pbStrgnCortesia and
 * pbStrgnSexo from the system terms table. Any exception ends the load, and its message goes to
 * hdMensajeError.
 */
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Session;
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Web.UI.WebControls;





namespace Solnotra.NorriVo.master_pages
{
    public partial class Cliente_Gymsoft : System.Web.UI.MasterPage
    {
        /// <summary>
        /// Replacement text for term 1 of the gym's system terms. It stays empty when there is no
        /// Cliente session or no row with IDTermino 1; the two fields below work the same way for
        /// terms 2 and 3.
        /// </summary>
        public string pbStrgnNit = "";
        public string pbStrgnCortesia = "";
        public string pbStrgnSexo = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            // Any exception below, such as a non-numeric Id, skips the rest of the load, so a logo
            // or term set after the failing line is left unset and only the message is kept.
            try
            {
                string url_imagen = "";


                int codigoGym = 0;
                ObjSession sesion = new ObjSession();
                sesion = (ObjSession)Session["Cliente"];



                // The design step runs when an Id is in the query string, or when a session exists
                // with an empty TemaSession. A session with a non-empty TemaSession and no Id
                // skips it and only gets the fallback logo.
                if (Request.QueryString["Id"] != null || (sesion != null && sesion.TemaSession == ""))
                {

                    // The query value wins over the session, e.g. Id=7 gives 7 even if the
                    // session's gym is 3. The session branch is reached only when Id is absent,
                    // and the condition above then guarantees a session.
                    codigoGym = Convert.ToInt32(Request.QueryString["Id"] == null ? sesion.cdgimnasio.ToString() : Request.QueryString["Id"]);

                    GimnasioBll gym = new GimnasioBll(codigoGym);
                    gim_gimnasio objGym = new gim_gimnasio();
                    objGym = gym.GetGymById(codigoGym);

                    if (objGym != null)
                        url_imagen = objGym.url_imagen;
                    else
                        url_imagen = "Gim.jpg";

                    DiseñoGimnasio diseñoColor = new DiseñoGimnasio();
                    // cargarDiseño looks the gym up again and replaces each null design field with
                    // a default. The only exception is url_fondo, so every other value in the
                    // script below is set.
                    diseñoColor = cargarDiseño(codigoGym);

                    // All statements go into one script string, registered once below as a startup
                    // script for the client.
                    System.Text.StringBuilder script = new System.Text.StringBuilder();

                    script.Append("$('body').css('font-family', '" + CadenaJs(diseñoColor.ddlTipoLetra) + "');");
                    script.Append("$('Label').css('color', '#" + CadenaJs(diseñoColor.colorLetra) + "');");

                    // Only the three known positions add a background image; any other stored
                    // value leaves the body background untouched. A gym with no stored position
                    // gets mosaico from cargarDiseño, so the tiled branch runs.
                    switch (diseñoColor.posicion_url_fondo)
                    {

                        case "mosaico":
                            script.Append("$('body').css({'background-image': 'url(../../images/Gimnasios/" + CadenaJs(diseñoColor.url_fondo) + ")', 'background-repeat': 'repeat', 'background-position': 'center'});");
                            break;
                        case "unica":
                            script.Append("$('body').css({'background-image': 'url(../../images/Gimnasios/" + CadenaJs(diseñoColor.url_fondo) + ")', 'background-repeat': 'no-repeat', 'background-position': 'center'});");
                            break;
                        case "expandida":
                            script.Append("$('body').css({'background-image': 'url(../../images/Gimnasios/" + CadenaJs(diseñoColor.url_fondo) + ")', 'background-repeat': 'no-repeat', 'background-size': '25%'});");
                            break;
                    }

                    // attr replaces the whole inline style, so it must come before the css call
                    // below, which adds font-family to that style; in the reverse order the font
                    // would be lost.
                    script.Append("$('[id*=BarraSuperior]').attr('style', 'background-color: #" + CadenaJs(diseñoColor.colorBarraSup) + " !important');");
                    script.Append("$('[id*=BarraSuperior]').css('font-family', '" + CadenaJs(diseñoColor.ddlTipoLetra) + "');");


                    // Color de la barra segundaria
                    if (diseñoColor.colorBarraInf != null)
                    {
                        script.Append("$('#Breadcrumbs').removeClass('grey lighten-4');");
                        script.Append("$('#Breadcrumbs').css('background-color', '#" + CadenaJs(diseñoColor.colorBarraInf) + "');");

                    }

                    script.Append("$('#Breadcrumbs').css('font-family', '" + CadenaJs(diseñoColor.ddlTipoLetra) + "');");


                    script.Append("$('h5').css('color', '#" + CadenaJs(diseñoColor.colorTextoBarraInf) + "');");
                    script.Append("$('h4').css('color', '#" + CadenaJs(diseñoColor.colorTextoBarraInf) + "');");
                    script.Append("$('h3').css('color', '#" + CadenaJs(diseñoColor.colorTextoBarraInf) + "');");
                    script.Append("$('h2').css('color', '#" + CadenaJs(diseñoColor.colorTextoBarraInf) + "');");
                    script.Append("$('ol li a').css('color', '#" + CadenaJs(diseñoColor.colorTextoBarraInf) + "');");



                    script.Append("$('li div a').css('color', '#" + CadenaJs(diseñoColor.colorTextoMenu) + "');");
                    script.Append("$('li div div').css('color', '#" + CadenaJs(diseñoColor.colorTextoMenu) + "');");
                    script.Append("$('ul li div a').removeClass('black-text');");



                    //---------------------------------------Colores de Botones----------------------------------

                    if (diseñoColor.colorBotones != null)
                    {

                        // A space-separated list, so one removeClass call drops each of these
                        // colour classes from the buttons before the inline colours are set.
                        string clr = "grey blue orange green purple lime amber";

                        script.Append("$('.btn').removeClass('" + clr + "');");
                        // Background and text colour share one attr call because a second attr
                        // would replace the first; !important keeps this background over any class
                        // colour still applied.
                        script.Append("$('.btn').attr('style', 'background-color: #" + CadenaJs(diseñoColor.colorBotones) + " !important;color: #" + CadenaJs(diseñoColor.colorTextoBotones) + "');");

                        script.Append("$('.btn-large').removeClass('" + clr + "');");
                        script.Append("$('.btn-large').attr('style', 'background-color: #" + CadenaJs(diseñoColor.colorBotones) + " !important;color: #" + CadenaJs(diseñoColor.colorTextoBotones) + "');");

                    }

                    // ClientScriptManager emits only the first registration for a given type and
                    // key in a request.
                    Page.ClientScript.RegisterStartupScript(this.GetType(), "msgbox", script.ToString(), true);
                }
                else
                    url_imagen = "Gim.jpg";

                imgLogoEmpresa.ImageUrl = Request.Url.GetLeftPart(UriPartial.Authority) + Request.ApplicationPath + "/images/Gimnasios/" + url_imagen;


                // The terms query needs the session's gym code, so without a session the three
                // public fields keep their empty values.
                if (sesion != null)
                {

                    TerminosSistemaBll terGimSisRemp = new TerminosSistemaBll(sesion.cdgimnasio);
                    System.Data.DataTable dtTipoGymSisRemp = new System.Data.DataTable("XD");




                    // One query returns every term row for the gym, and the three filters below
                    // each pick from this same table.
                    dtTipoGymSisRemp = terGimSisRemp.getTerminoSistema("ConsultaGymTerminoSistemReemplazo", sesion.cdgimnasio, 0, "");

                    if (dtTipoGymSisRemp != null)
                    {
                        // Each RowFilter assignment replaces the previous one on the same
                        // DefaultView, so the filters never combine. When several rows match, the
                        // first row of the view is used.
                        dtTipoGymSisRemp.DefaultView.RowFilter = "IDTermino = 1";

                        if (dtTipoGymSisRemp.DefaultView.Count > 0)
                        {
                            pbStrgnNit = dtTipoGymSisRemp.DefaultView[0]["Descripcion"].ToString();

                        }



                        dtTipoGymSisRemp.DefaultView.RowFilter = "IDTermino = 2";

                        if (dtTipoGymSisRemp.DefaultView.Count > 0)
                        {
                            pbStrgnCortesia = dtTipoGymSisRemp.DefaultView[0]["Descripcion"].ToString();




                        }

                        dtTipoGymSisRemp.DefaultView.RowFilter = "IDTermino = 3";

                        if (dtTipoGymSisRemp.DefaultView.Count > 0)
                        {
                            pbStrgnSexo = dtTipoGymSisRemp.DefaultView[0]["Descripcion"].ToString();
                        }




                    }
                }






            }
            catch (Exception ex)
            {
                // The message is stored with an Error, prefix and not rethrown, so the page still
                // renders.
                hdMensajeError.Value = "Error," + ex.Message;
            }
        }

        /// <summary>
        /// Maps the gym's stored design fields to a DiseñoGimnasio, putting a default in place of
        /// each null. A gym that is not found gets all the defaults.
        /// </summary>
        public DiseñoGimnasio cargarDiseño(int cdgimnasio)
        {
            GimnasioBll GimBLL = new GimnasioBll(cdgimnasio);
            gim_gimnasio objGimnasio = new gim_gimnasio();
            objGimnasio = GimBLL.GetGymById(cdgimnasio) ?? new gim_gimnasio();


            List<DiseñoGimnasio> lstdiseño = new List<DiseñoGimnasio>();
            DiseñoGimnasio itemdiseño = new DiseñoGimnasio();

            itemdiseño.cdgimnasio = cdgimnasio;

            // url_fondo has no default; without a stored image it stays null, while
            // posicion_url_fondo still defaults to mosaico.
            if (objGimnasio.gim_imagen_fondo != null)
            {
                itemdiseño.url_fondo = objGimnasio.gim_imagen_fondo;

            }

            if (objGimnasio.gim_posicion_imagen_fondo != null)
            {
                itemdiseño.posicion_url_fondo = objGimnasio.gim_posicion_imagen_fondo;
            }
            else
            {
                itemdiseño.posicion_url_fondo = "mosaico";

            }






            if (objGimnasio.gim_colorbarrasup != null)
            {
                itemdiseño.colorBarraSup = objGimnasio.gim_colorbarrasup;
            }
            else
            {
                // The defaults omit the leading '#', because the callers add it in front of
                // every colour.
                itemdiseño.colorBarraSup = "2196F3";
            }

            if (objGimnasio.gim_colortextobarrasup != null)
            {
                itemdiseño.colorTextoBarraSup = objGimnasio.gim_colortextobarrasup;
            }
            else
            {
                itemdiseño.colorTextoBarraSup = "fff";
            }



            if (objGimnasio.gim_colorbarrainf != null)
            {
                itemdiseño.colorBarraInf = objGimnasio.gim_colorbarrainf;
            }
            else
            {
                itemdiseño.colorBarraInf = "f5f5f5";
            }

            if (objGimnasio.gim_colortextobarrainf != null)
            {
                itemdiseño.colorTextoBarraInf = objGimnasio.gim_colortextobarrainf;
            }
            else
            {
                itemdiseño.colorTextoBarraInf = "000000";
            }






            if (objGimnasio.gim_colormenu != null)
            {
                itemdiseño.colorMenu = objGimnasio.gim_colormenu;
            }
            else
            {
                itemdiseño.colorMenu = "ddd";
            }


            if (objGimnasio.gim_colortextomenu != null)
            {
                itemdiseño.colorTextoMenu = objGimnasio.gim_colortextomenu;
            }
            else
            {
                itemdiseño.colorTextoMenu = "444";
            }

            if (objGimnasio.gim_colorboton != null)
            {
                itemdiseño.colorBotones = objGimnasio.gim_colorboton;
            }
            else
            {
                itemdiseño.colorBotones = "43A047";
            }


            if (objGimnasio.gim_colortextoboton != null)
            {
                itemdiseño.colorTextoBotones = objGimnasio.gim_colortextoboton;
            }
            else
            {
                itemdiseño.colorTextoBotones = "FFF";
            }




            if (objGimnasio.gim_tipoletra != null)
            {
                itemdiseño.ddlTipoLetra = objGimnasio.gim_tipoletra;
            }
            else
            {
                itemdiseño.ddlTipoLetra = "0";
            }


            if (objGimnasio.gim_colorletra != null)
            {
                itemdiseño.colorLetra = objGimnasio.gim_colorletra;
            }
            else
            {
                itemdiseño.colorLetra = "000000";
            }



            lstdiseño.Add(itemdiseño);


            return itemdiseño;
        }

        /// <summary>
        /// Each design value is concatenated into a single-quoted JavaScript literal.
        /// JavaScriptStringEncode escapes quotes, backslashes and control characters, so the value
        /// cannot end that literal early.
        /// </summary>
        private static string CadenaJs(string valor)
        {
            return System.Web.HttpUtility.JavaScriptStringEncode(valor);
        }

        /// <summary>
        /// Holds the design values that cargarDiseño maps from a gym record and Page_Load turns
        /// into CSS rules. It is a separate type from the nested class with the same name in
        /// Cliente_Gymsoft2.
        /// </summary>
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
            public string  url_fondo { get; set; }
            public string posicion_url_fondo { get; set; }

        }

    }
}
