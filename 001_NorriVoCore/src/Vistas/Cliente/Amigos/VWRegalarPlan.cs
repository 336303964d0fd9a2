/*
 * Supplies the gift-a-plan page of the client's friends section as HTML fragments from read-only
 * properties, with no stored state. It offers generic tag helpers, a breadcrumb trail, and a
 * script that sets up data tables and shows an error passed in a hidden field. It also holds two
 * layouts of the same page content: the GS fragments in card and grid markup, and the MF fragments
 * in webform column markup. Within each layout the numbered parts nest in order, each ending
 * inside an element the next closes, so the gift total, the recipient inputs and the gifted-plans
 * list fit between them.
 */
using System.Web;
using System.Web.UI.WebControls;

namespace NorriVo.Core.Vistas.Cliente.Amigos
{
    public class VWRegalarPlan
    {

        public string vwSalto
        {
            get
            {
                string sSalto = "<br />";
                return sSalto;
            }
        }

        /// <summary>
        /// vwParrafo and vwDiv open elements, so each needs a matching vwParrafoCierre or
        /// vwDivCierre written after its content.
        /// </summary>
        public string vwParrafo
        {
            get
            {
                string sParrafo = "<p>";
                return sParrafo;
            }
        }

        public string vwParrafoCierre
        {
            get
            {
                string sParrafoCierre = "</p>";
                return sParrafoCierre;
            }
        }

        public string vwDiv
        {
            get
            {
                string sDiv = "<div>";
                return sDiv;
            }
        }

        public string vwDivCierre
        {
            get
            {
                string sDivCierre = "</div>";
                return sDivCierre;
            }
        }

        /// <summary>
        /// Breadcrumb titled Inicio with the trail Cliente, Amigos, Regalar Plan. Only Cliente
        /// links anywhere, to ../Principal/Principal.aspx, and that relative path is resolved
        /// against the folder of the page that outputs this string.
        /// </summary>
        public string vwBreadCrum
        {
            get
            {
                return "" +
                    "<div id=\"Breadcrumbs\" class=\"grey lighten-4\">" +
                        "<div class=\"container\">" +
                            "<div class=\"row\">" +
                                "<div class=\"col s12 m12 l12\">" +
                                    "<h5 class=\"breadcrumbs-title\">Inicio</h5>" +
                                    "<ol class='breadcrumb'>" +
                                        "<li><a href='../Principal/Principal.aspx'>Cliente</a></li>" +
                                        "<li><a href='#'>Amigos</a></li>" +
                                        "<li><a href='#'>Regalar Plan</a></li>" +
                                    "</ol>" +
                                "</div>" +
                            "</div>" +
                        "</div>" +
                    "</div>";
            }
        }

        /// <summary>
        /// Page script that runs once the DOM has loaded. It turns each element with class
        /// compTabla into a jQuery DataTables table with Spanish labels; _START_, _END_, _TOTAL_
        /// and _MAX_ are DataTables placeholders that it fills with the row range and the counts.
        /// </summary>
        public string vwScript
        {
            get
            {
                // The error part reads the hidden field ContentPlaceHolder1_hdMensajeError, an
                // ASP.NET client id, so renaming the control or its placeholder breaks the lookup.
                // A non-empty value is split on commas and its first two parts go to abrirError.
                // For example, "Error,Dato inválido" calls abrirError("Error", "Dato inválido"),
                // and any text after a second comma is dropped.
                string sScript = (
                    "<script charset=\"utf-8\" type=\"text/javascript\"> \n" +
                    "     document.addEventListener('DOMContentLoaded', function () { \n" +
                    "         $('.compTabla').dataTable({\n " +
                    "             language: {\n " +
                        "             sZeroRecords: \"No se encontraron registros coincidentes\", \n " +
                        "              sProcessing: \"Procesando...\", \n " +
                        "             sEmptyTable: \"No hay datos disponibles en la tabla\", \n " +
                        "             sInfo: \"Registros ( _START_ de _END_ ) total _TOTAL_\", \n " +
                        "             sInfoEmpty: \"Registros ( 0 )\", \n " +
                        "             sInfoFiltered: \"(Filtrados de _MAX_)\", \n " +
                        "             sDecimal: \",\", \n " +
                        "             sLoadingRecords: \"Cargando...\", \n " +
                        "             sSearch: \"Filtrar\", \n " +
                        "             paginate: { \n " +
                            "             sFirst: \"Primero\", \n " +
                            "             sLast: \"Último\", \n " +
                            "             sNext: \"Siguiente\", \n " +
                            "             sPrevious: \"Anterior\", \n " +
                        "         } \n " +
                    "     }\n " +
                    "});\n " +
                    "var mensajeError = $(\"#ContentPlaceHolder1_hdMensajeError\").val();\n"+
                    "if (mensajeError.length > 0)\n"+
                    "var mensaje = mensajeError.split(',');\n"+
                    "if (mensajeError != \"\")\n"+
                        "abrirError(mensaje[0], mensaje[1]);\n"+
                    "});\n"+
                    "</script>\n");
                return sScript;
            }
        }

        //GS

        public string vwGSParte1
        {
            // Opens the divInhabilitado wrapper. vwGSParte2 begins by closing it, so whatever is
            // written between the two is that wrapper's content.
            get
            {
                string sStr = "<div class=\"divInhabilitado\">";

                return sStr;
            }
        }

        /// <summary>
        /// Closes the wrapper and adds the Regalar Plan heading, with intro text centered between
        /// two empty side columns. It then opens a card whose circle ends right after the caption
        /// Total Planes Regalados, so the count written next appears inside the circle.
        /// </summary>
        public string vwGSParte2
        {
            get
            {
                string sStr = "" +
                    "</div>" +
                        "<div class=\"row\">" +
                            "<div class=\"col m12 s12\">" +
                                "<div class=\"input-field center-align\">" +
                                    "<h5>Regalar Plan</h5>" +
                                "</div>" +
                            "</div>" +
                        "</div>" +

                        "<div class=\"row\">" +
                            "<div class=\"input-field col m4 s12\">" +
                            "</div>" +
                            "<div class=\"col m4 s12\">" +
                                "<div class=\"input-field center-align\">" +
                                    "<h6>Aquí puedes regalar un plan a otras personas y consultar los que ya has regalado. Ten en cuenta que aquí solo apareceran las personas que hayan finalizado el proceso de registro completo.</h6>" +
                                "</div>" +
                            "</div>" +
                            "<div class=\"input-field col m4 s12\">" +
                            "</div>" +
                        "</div>" +

                        "<div class=\"row\">" +
                            "<div class=\"col s12 m12\">" +
                                "<div class=\"card grey lighten-4\">" +
                                    "<div class=\"card-content\">" +
                                        "<div class=\"row\">" +
                                            "<div class=\"input-field col m2 s12\">" +
                                            "</div>" +
                                            "<div class=\"col m3 s12 center\">" +
                                                "<div class=\"circulo\">" +
                                                    "<div>Total Planes Regalados";

                return sStr;
            }
        }

        /// <summary>
        /// Closes the circle and its column, then opens a middle column with an input-field div
        /// left open for the recipient identification input.
        /// </summary>
        public string vwGSParte3
        {
            get
            {
                string sStr = "" +
                                                    "</div>" +
                                                "</div>" +
                                            "</div>" +

                                            "<div class=\"col m4 s12\">" +
                                                "<div class=\"row\">" +
                                                    "<div class=\"input-field col m12 s12\">";
                return sStr;
            }
        }

        /// <summary>
        /// The label comes after the input written before this fragment, and its for attribute must
        /// match that input's id, txt_Identificacion. The fragment then closes the field and opens
        /// the next input-field div for the email input.
        /// </summary>
        public string vwGSParte4
        {
            get
            {

                string sStr = "" +
                                                    " <label for=\"txt_Identificacion\" class=\"center-align\">Identificacion de Tercero</label>" +
                                                    "</div>" +
                                                    "<div class=\"input-field col m12 s12\">";
                return sStr;
            }
        }

        /// <summary>
        /// Labels the email input txt_Correo the same way, closes the row, and opens another row
        /// with an input-field div for the content that follows.
        /// </summary>
        public string vwGSParte5
        {
            get
            {
                string sStr = "" +
                    "<label for=\"txt_Correo\" class=\"center-align\">Correo del Tercero</label>" +
               "</div>" +
                "</div>" +
                "<div class=\"row\">" +
                    "<div class=\"input-field col m12 s12\">";

                return sStr;
            }
        }

        /// <summary>
        /// Closes that field, its row and the middle column, adds an empty right spacer column, and
        /// closes the card's row. It then opens the PLANES OBSEQUIADOS section with its list column
        /// left open.
        /// </summary>
        public string vwGSParte6
        {
            get
            {
                string sStr = "" +
                                                    "</div>" +
                                                "</div>" +
                                            "</div>" +
                                            "<div class=\"input-field col m2 s12\">" +
                                            "</div>" +
                                        " </div>" +

                                        "<div class=\"row\">" +
                                            "<div class=\"col m12 s12\">" +
                                                "<h5>PLANES OBSEQUIADOS</h5>" +
                                            "</div>" +
                                            "<div class=\"col m12 s12\">";
                return sStr;
            }
        }

        /// <summary>
        /// Closes the list column and the card wrappers opened in vwGSParte2.
        /// </summary>
        public string vwGSParte7
        {
            get
            {
                string sStr = "" +
                                            "</div>" +
                                        "</div>" +
                                    "</div>" +
                                "</div>" +
                            "</div>" +
                        "</div>";

                return sStr;
            }
        }

        //MF

        public string vwMFParte1
        {
            // Opens the MF page shell with the title REGALAR PLAN and the intro text, ending
            // inside DivMensaje, which vwMFParte2 closes.
            get
            {
                string sStr = "" +
                    "<div class=\"site-wrapper\">" +
                        "<div class=\"site-body-wrapper\">" +
                            "<div class=\"page-header-wrapper\">" +
                                "<div class=\"row\">" +
                                    "<div class=\"title-region twelve columns\">" +
                                        "<div id=\"div-title\">" +
                                            "<h1 class=\"page-title\" id=\"tituloActDat\">REGALAR PLAN</h1>" +
                                        "</div>" +
                                    "</div>" +
                                "</div>" +
                            "</div>" +
                            "<div class=\"row\">" +
                                "<div id=\"main\" class=\"twelve columns\">" +
                                    "<div id=\"node-6\" class=\"node node-webform view-mode-full\">" +
                                        "<div class=\"webform-client-form\" id=\"webform-client-form-6\">" +
                                            "<div class=\"row webform join_select_gym\">" +
                                                "<div class=\"twelve columns\">" +
                                                    "<div id=\"subtituloActDat\">" +
                                                        "<p>Aquí puedes regalar un plan a otras personas y consultar los que ya has regalado.<br />Ten en cuenta que aquí solo apareceran las personas que hayan finalizado el proceso de registro completo.</p>" +
                                                    "</div>" +
                                                "</div>" +
                                            "</div>" +
                                        "<div id=\"DivMensaje\">";

                return sStr;
            }
        }

        /// <summary>
        /// Closes the message area and opens the form row. Its first column holds a circle
        /// captioned TOTAL REGALOS, with the refcode paragraph left open for the gift count.
        /// </summary>
        public string vwMFParte2
        {
            get
            {
                string sStr = "" +
                    "</div>" +
                        "<div class=\"row webform BorderBottom\">" +
                            "<div class=\"four columns   webform borderColum codecolum\">" +
                                "<div id=\"refcircle\">" +
                                    "<p id=\"pcircle\">TOTAL <br />REGALOS</p>" +
                                    "<p id=\"refcode\">";

                return sStr;
            }
        }

        /// <summary>
        /// Closes the count and its column, then opens the data column with the identification
        /// field and its label. Here the input goes after the label, the reverse of the GS layout.
        /// </summary>
        public string vwMFParte3
        {
            get
            {
                string sStr = "" +
                                    "</p>" +
                                "</div>" +
                            "</div>" +
                            "<div class=\"four columns webform borderColum datoscolum\">" +
                                "<div class=\"form-item webform-component webform-component-textfield\" id=\"webform-component-step-two-region--personal--firstName\">" +
                                    "<label for=\"edit-submitted-step-two-region-personal-firstname\">IDENTIFICACIÓN  DE LA PERSONA A LA QUE LE REGALARÁS EL PLAN</label>";

                return sStr;
            }
        }

        /// <summary>
        /// Closes the identification field and opens the email field, again with the label first.
        /// </summary>
        public string vwMFParte4
        {
            get
            {
                string sStr = "" +
                    "</div>" +
                        "<div class=\"form-item webform-component webform-component-textfield\" id=\"webform-component-step-two-region--personal--lastName\">" +
                            "<label for=\"edit-submitted-step-two-region-personal-lastname\">CORREO DE LA PERSONA A LA QUE LE REGALARÁS EL PLAN</label>";

                return sStr;
            }
        }

        /// <summary>
        /// Closes the email field and the data column, then opens the right column under PLANES
        /// OBSEQUIADOS with an inner div left open for the list.
        /// </summary>
        public string vwMFParte5
        {
            get
            {
                string sStr = "" +
                    "</div>" +
                    "</div>" +
                        "<div class=\"four columns webform refercolum\" style=\"padding: 1%\">" +
                            "<br />" +
                            "<div id=\"reftitulo\">PLANES OBSEQUIADOS</div>" +
                            "<br />" +
                            "<div>";

                return sStr;
            }
        }

        /// <summary>
        /// Closes the list div, the right column, the form row and the page shell opened in
        /// vwMFParte1.
        /// </summary>
        public string vwMFParte6
        {
            get
            {
                string sStr = "" +
                                "</div>" +
                            "</div>" +
                        "</div>" +
                    "</div>" +
                "</div>" +
            "</div>" +
        "</div>" +
    "</div>" +
"</div>";
                return sStr;
            }
        }

    }
}
