/*
 * Builds the fixed HTML for the page where a client refers friends and sees the people already
 * referred. There are two layouts: a mobile one on a 'twelve columns' grid, and a web one on
 * Materialize-style 'col m4 s12' classes with a DataTables script. Each getter builds and returns
 * a constant string, and the class has no fields, so getters can be read in any order. Most
 * fragments leave elements open for a later fragment to close. The markup only nests correctly
 * when one layout's parts are written in ascending number, with the dynamic content placed in the
 * gaps.
 */
namespace NorriVo.Core.Vistas.Cliente.Amigos
{
    public class VWReferirAmigo
    {
        /// <summary>
        /// The basic tags below each return a bare literal, so every vwDiv needs a matching
        /// vwDivCierre written by the caller.
        /// </summary>
        public string vwSalto
        {
            get
            {
                string saltoLinea = "<br />";
                return saltoLinea;
            }
        }

        public string vwParrafo
        {
            get
            {
                string parrafo = "<p>";
                return parrafo;
            }
        }

        public string vwParrafoCierre
        {
            get
            {
                string parrafoCierre = "</p>";
                return parrafoCierre;
            }
        }

        public string vwDiv
        {
            get
            {
                string div = "<div>";
                return div;
            }
        }

        public string vwDivCierre
        {
            get
            {
                string divCierre = "</div>";
                return divCierre;
            }
        }

        #region Vista Movil

        /// <summary>
        /// After the title and intro it leaves six layout divs open: site-wrapper,
        /// site-body-wrapper, row, main, node-6 and webform-client-form. It then opens DivMensaje,
        /// so seven divs are open on return.
        /// </summary>
        public string vwMFParte1
        {
            get
            {
                string part1 = "";
                part1 +=        "<div class=\"site-wrapper\">";
                part1 +=        "<div class=\"site-body-wrapper\"><div class=\"page-header-wrapper\"><div class=\"row\">";
                part1 +=        "<div class=\"title-region twelve columns\"><div id=\"div-title\"><h1 class=\"page-title\" ";
                part1 +=        "id=\"tituloActDat\">+REFERIDOS</h1></div></div></div></div>";
                part1 +=        "<div class=\"row\"><div id=\"main\" class=\"twelve columns\"><div id=\"node-6\" class=\"node node-webform view-mode-full\">";
                part1 +=        "<div class=\"webform-client-form\" id=\"webform-client-form-6\"><div class=\"row webform join_select_gym\">";
                part1 +=        "<div class=\"twelve columns\"><div id=\"subtituloActDat\"><p>Aquí puedes referir a tus amigos y consultar los que ya referiste.<br />";
                part1 +=        "Recuerda que tus referidos solo contaran como éxitosos si se registran con el código que les proporciones y realizan el proceso de registro completo.</p>";
                part1 +=        "</div></div></div>";
                
                // None of the mobile parts closes DivMensaje, and the nine closings in vwMFParte6
                // only balance if it has been closed before that part.
                part1 +=        "<div id=\"DivMensaje\">";

                return part1;
            }
        }

        public string vwMFParte2
        {
            get
            {
                string part2 = "";
                // Ends inside the open paragraph with id refcode, so the value written next
                // appears in the circle; vwMFParte3 closes that paragraph.
                part2 +=        "<div class=\"row webform BorderBottom\"><div class=\"four columns   webform borderColum codecolum\"><div id=\"refcircle\"><p id=\"pcircle\">";
                part2 +=        "TOTAL <br />REFERIDOS</p><p id=\"refcode\">";
                return part2;
            }
        }

        public string vwMFParte3
        {
            get
            {
                string part3 = "";
                // Closes refcode, refcircle and the first column, then opens the second column and
                // its first form item with the label ahead of the field.
                part3 +=        "</p></div></div>";
                part3 +=        "<div class=\"four columns webform borderColum datoscolum\"><div class=\"form-item webform-component webform-component-textfield\" ";
                part3 +=        "id=\"webform-component-step-two-region--personal--firstName\">";
                part3 +=        "<label for=\"edit-submitted-step-two-region-personal-firstname\">NOMBRE</label>";
                return part3;
            }
        }

        public string vwMFParte4
        {
            get
            {
                string part3 = "";
                part3 +=        "</div><div class=\"form-item webform-component webform-component-textfield\" id=\"webform-component-step-two-region-";
                part3 +=        "-personal--lastName\"><label for=\"edit-submitted-step-two-region-personal-lastname\">CORREO</label>";
         
              return part3;
}
        }

        public string vwMFParte5
        {
            get
            {
                string part3 = "";
                // Closes the second form item and column, then opens the third column, leaving a
                // bare div open under the PERSONAS REFERIDAS heading.
                part3 +=        " </div></div>";
                part3 +=        "<div class=\"four columns webform refercolum\" style=\"padding: 1%\">";
                part3 +=        "<br /><div id=\"reftitulo\">PERSONAS REFERIDAS</div><br /><div>";

                return part3;
            }
        }

        public string vwMFParte6
        {
            get
            {
                string part4 = "";
                // Closes nine divs: the inner div, refercolum column and BorderBottom row (3) plus
                // the six layout divs left by vwMFParte1.
                part4 +=        "</div></div></div></div></div></div></div></div></div>";

                return part4;
            }
        }
        #endregion

        #region Vista Web

        public string vwBreadCrum
        {
            get
            {
                // The hrefs are relative, so '../Principal/Principal.aspx' resolves against the
                // URL of the page that writes this; the other two crumbs point to '#'.
                string breadcrumbs = "<div id=\"Breadcrumbs\" class=\"grey lighten-4\"><div class=\"container\"><div class=\"row\"><div class=\"col s12 m12 l12\"><h5 class=\"breadcrumbs-title\">Inicio</h5><ol class='breadcrumb'><li><a href='../Principal/Principal.aspx'>Cliente</a></li><li><a href='#'>Amigos</a></li><li><a href='#'>Referir Amigo</a></li></ol></div></div></div></div>";                
                return breadcrumbs;
            }
        }

        public string vwScript
        {
            get
            {
                // On DOMContentLoaded, turns every .compTabla element into a DataTables table with
                // Spanish texts, then shows any pending error; the \n pieces only format the
                // emitted source.
                string script = "<script charset=\"utf-8\" type=\"text/javascript\"> \n     document.addEventListener";
                script += "('DOMContentLoaded', function () { \n         $('.compTabla').dataTable";
                // _START_, _END_, _TOTAL_ and _MAX_ are filled in by DataTables and must stay
                // literal.
                script += "({\n             language: {\n             sZeroRecords: \"No se encontraron registros coincidentes\", \n";
                script += "              sProcessing: \"Procesando...\", \n             sEmptyTable: \"No hay datos disponibles en la ";
                script += "tabla\", \n             sInfo: \"Registros ( _START_ de _END_ ) total _TOTAL_\", \n             ";
                script += "sInfoEmpty: \"Registros ( 0 )\", \n             sInfoFiltered: \"(Filtrados de _MAX_)\", \n             ";
                script += "sDecimal: \",\", \n             sLoadingRecords: \"Cargando...\", \n             sSearch: \"Filtrar\", ";
                script += "\n             paginate: { \n             sFirst: \"Primero\", \n             ";
                script += "sLast: \"Último\", \n             sNext: \"Siguiente\", \n             ";
                script += "sPrevious: \"Anterior\", \n         } \n     }\n });";
                // Splits the hidden field's value on commas: 'Error,Código inválido' calls
                // abrirError('Error', 'Código inválido'). Anything after a second comma is
                // ignored, and an empty value skips the call.
                script += "\n var mensajeError = $(\"#ContentPlaceHolder1_hdMensajeError\").val();\n";
                script += "if (mensajeError.length > 0)\n";
                script += "var mensaje = mensajeError.split(',');\n";
                script += "if (mensajeError != \"\")\n";
                script += "abrirError(mensaje[0], mensaje[1]);\n";
                script += "});\n";
                script += "</script>\n";

                return script;
            }
        }

        public string vwGSParte1
        {
            get
            {
                // vwGSParte2 begins by closing this div, so whatever is written between the two
                // parts lands inside divInhabilitado.
                string Part1 = "<div class=\"divInhabilitado\">";
                return Part1;
            }
        }

        public string vwGSParte2
        {
            get
            {
                // Ends inside the inner div of the circulo block right after 'Total Referidos ',
                // so the value written next follows that text.
                string Part2 = "</div><div class=\"row\"><div class=\"col m12 s12\"><div class=\"input-field center-align\">";
                Part2 += "<h5>Referidos</h5></div></div></div>";
                Part2 += "<div class=\"row\"><div class=\"input-field col m4 s12\"></div><div class=\"col m4 s12\"><div class=\"input-field center-align\">";
                Part2 += "<h6>Aquí puedes referir a tus amigos y consultar los que ya referiste. Recuerda que tus referidos solo contaran ";
                Part2 += "como éxitosos si se registran con el código que les proporciones y realizan el proceso de registro completo.</h6>";
                Part2 += "</div></div><div class=\"input-field col m4 s12\"></div></div>";
                Part2 += "<div class=\"row\"><div class=\"col s12 m12\"><div class=\"card grey lighten-4\"><div class=\"card-content\"><div class=\"row\">";
                Part2 += "<div class=\"input-field col m2 s12\"></div><div class=\"col m3 s12 center\"><div class=\"circulo\"><div>";
                Part2 += "Total Referidos ";

                return Part2;
            }
        }

        public string vwGSParte3
        {
            get
            {
                // Closes the circle's inner div, circulo and its m3 column, then opens an m4
                // column with a row and an m10 input-field.
                string Part3 = "</div></div></div><div class=\"col m4 s12\"><div class=\"row\"><div class=\"input-field col m10 s12\">";

return Part3;
}
        }

        public string vwGSParte4
        {
            get
            {
                // The label follows the field inside input-field, as Materialize floating labels
                // need. Its for value must equal the field's id, txt_Nombre.
                string Part4 = " <label for=\"txt_Nombre\" class=\"center-align\">Nombre</label></div>";
                Part4 += "<div class=\"input-field col m10 s12\">";

   return Part4;
}
        }

        public string vwGSParte5
        {
            get
            {
                string Part5 = "<label for=\"txt_Correo\" class=\"center-align\">Correo</label></div></div>";
                Part5 += "<div class=\"row\"><div class=\"input-field col m12 s12\">";
                return Part5;
            }
        }

        public string vwGSParte6
        {
            get
            {
                // Closes the m12 input-field, row and m4 column, adds an empty m2 column to mirror
                // the one before the circle, closes the card row, then opens a full-width row.
                string Part6 = " </div></div></div>";
                Part6 += "<div class=\"input-field col m2 s12\"></div> </div>";
                Part6 += "<div class=\"row\"><div class=\"col m12 s12\">";


                return Part6;
            }
        }

        public string vwGSParte7
        {
            get
            {
                // Closes the full-width column and row, card-content, card, and the outer column
                // and row opened in vwGSParte2.
                string Part7 = "</div></div></div></div>";
                Part7 += "</div></div>";


                return Part7;
            }
        }
        #endregion
    }
}
