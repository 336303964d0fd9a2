/*
 * Returns fixed HTML, JavaScript and markup fragments for employee pages about group classes: a
 * breadcrumb, a data-table setup script, and two sets of numbered pieces. One set builds the class
 * administration form and the other the gift-a-plan page. Each getter returns a constant string.
 * The numbered pieces open tags that later pieces close, so they are meant to be written in
 * numeric order, with the caller's own inputs and values placed between them. Many pieces reuse
 * vwDivCierre for their closing tags, so changing that property changes them all.
 */
namespace NorriVo.Core.Vistas.Empleado
{
    public class VWClases
    {
        /// <summary>
        /// vwSalto, vwParrafo, vwDiv and their closing partners each return one fixed tag; of
        /// these, only vwDivCierre is reused inside this class.
        /// </summary>
        public string vwSalto
        {
            get
            {
                string Marcado = "<br />";
                return Marcado;
            }
        }

        public string vwParrafo
        {
            get
            {
                string Marcado = "<p>";
                return Marcado;
            }
        }

        public string vwParrafoCierre
        {
            get
            {
                string Marcado = "</p>";
                return Marcado;
            }
        }

        public string vwDiv
        {
            get
            {
                string Marcado = "<div>";
                return Marcado;
            }
        }

        public string vwDivCierre
        {
            get
            {
                string Marcado = "</div>";
                return Marcado;
            }
        }

        /// <summary>
        /// Breadcrumb bar titled Inicio with the links Empleado, Clases Grupales (a # placeholder)
        /// and Clases. The links climb two folders, so they resolve only from pages two levels
        /// below the folder that holds Empleado.
        /// </summary>
        public string vwBreadCrum
        {
            get
            {
                string breadcrum =
                 "<div id=\"Breadcrumbs\" class=\"grey lighten-4\">" +
                           "<div class=\"container\">" +
                             "<div class=\"row\">" +
                                "<div class=\"col s12 m12 l12\">" +
                                     "<h5 class=\"breadcrumbs-title\">Inicio</h5>" +
                                                  "<ol class='breadcrumb'><li><a href='../../Empleado/Principal/Default.aspx'>Empleado</a></li><li><a href='#'>Clases Grupales</a></li><li><a href='../../Empleado/Administracion/clase.aspx'>Clases</a></li></ol>" +
                                           "</div>" +
                                       "</div>" +
                                "</div>" +
                           "</div>";
                return breadcrum;
            }
        }

        /// <summary>
        /// Script that runs once the DOM is loaded. It turns every element with class compTabla
        /// into a jQuery DataTable with Spanish labels, then reads the hidden field
        /// ContentPlaceHolder1_hdMensajeError.
        /// </summary>
        public string vwScript
        {
            get
            {
                // A non-empty hidden value is split on commas, and its first two parts go to
                // abrirError; for "Sin cupo,Clase llena" that call is abrirError("Sin cupo",
                // "Clase llena"). An empty value calls nothing. The language block uses the
                // DataTables option names sZeroRecords, sInfo and so on, and DataTables fills in
                // the _START_, _END_, _TOTAL_ and _MAX_ tokens.
                string script =
                "<script charset=\"utf-8\" type=\"text/javascript\"> \n" +
                    "     document.addEventListener('DOMContentLoaded', function () { \n" +
                        "         $('.compTabla').dataTable({\n" +
                        "             language: {\n" +
                        "             sZeroRecords: \"No se encontraron registros coincidentes\", \n" +
                        "              sProcessing: \"Procesando...\", \n" +
                        "             sEmptyTable: \"No hay datos disponibles en la tabla\", \n" +
                        "             sInfo: \"Registros ( _START_ de _END_ ) total _TOTAL_\", \n" +
                        "             sInfoEmpty: \"Registros ( 0 )\", \n" +
                        "             sInfoFiltered: \"(Filtrados de _MAX_)\", \n" +
                        "             sDecimal: \",\", \n" +
                        "             sLoadingRecords: \"Cargando...\", \n" +
                        "             sSearch: \"Filtrar\", \n" +
                        "             paginate: { \n" +
                        "             sFirst: \"Primero\", \n" +
                        "             sLast: \"Último\", \n" +
                        "             sNext: \"Siguiente\", \n" +
                        "             sPrevious: \"Anterior\", \n" +
                        "         } \n" +
                        "     }\n" +
                        " });\n" +
                        "    var mensajeError = $(\"#ContentPlaceHolder1_hdMensajeError\").val();\n" +
                        "if (mensajeError.length > 0)\n" +
                        "    var mensaje = mensajeError.split(',');\n" +
                        "if (mensajeError != \"\")\n" +
                        "    abrirError(mensaje[0], mensaje[1]);\n" +
                        "});\n" +
                        "</script>\n";
                return script;
            }
        }

        #region "Administración de clases"

        /// <summary>
        /// First piece of the class form: it opens a row that stays open after this string.
        /// </summary>
        public string vwGSParte1
        {
            get
            {
                string gsParte1 = "<div class=\"row\">";
                return gsParte1;
            }
        }

        /// <summary>
        /// Heading and help-text rows, balanced within the string. The title row opens three divs
        /// and closes three. The second row opens three columns, and its final closing pair ends
        /// the last column and the row itself, so the nesting is left as it was found.
        /// </summary>
        public string vwGSParte2
        {
            get
            {
                string gsParte2 = "<div class=\"row\">" +
                    "<div class=\"col m12 s12\">" +
                        "<div class=\"input-field center-align\">" +
                        "<h5>CLASES DEL GIMNASIO</h5>" +
                        vwDivCierre +
                        vwDivCierre +
                        vwDivCierre +
                    "<div class=\"row\">" +
                        "<div class=\"input-field col m4 s12\">" +
                        vwDivCierre +
                        "<div class=\"col m4 s12\">" +
                            "<div class=\"input-field center-align\">" +
                            "<h6>Aquí puede administrar las clases de su gimnasio.</h6>" +
                            vwDivCierre +
                            vwDivCierre +
                        "<div class=\"input-field col m4 s12\">" +
                        vwDivCierre + vwDivCierre;
                return gsParte2;
            }
        }

        /// <summary>
        /// Opens a full-width column, a row and the first input column. The txt_Nombre input goes
        /// here, since vwGSParte4 begins with that input's label.
        /// </summary>
        public string vwGSParte3
        {
            get
            {
                string gsParte3 = "<div class=\"col m12 s12\">" +
                               "<div class=\"row\">" +
                                   "<div class=\"input-field col m4 s12\">";
                return gsParte3;
            }
        }

        /// <summary>
        /// Each of vwGSParte4 to vwGSParte15 starts with the label of the field placed just before
        /// it, closes that field's column and opens the next one, so every label follows its input.
        /// </summary>
        public string vwGSParte4
        {
            get
            {
                string gsParte4 = "<label for=\"txt_Nombre\" class=\"center-align\">Nombre de la clase</label>" +
                           vwDivCierre +
                           "<div class=\"input-field col m4 s12\">";
                return gsParte4;
            }
        }

        public string vwGSParte5
        {
            get
            {
                // After the txt_IntensidadAlta label, a third column holds the
                // chk_RequierePosicion checkbox and its label. The two closing tags that follow
                // end that column and the row, but the full-width column from vwGSParte3 stays
                // open when the next group opens its own.
                string gsParte5 = "<label for=\"txt_IntensidadAlta\" class=\"center-align\">Calorias en intensidad alta</label>" +
                           vwDivCierre +
                           "<div class=\"input-field col m4 s12\">" +
                               "<input type=\"checkbox\" id=\"chk_RequierePosicion\">" +
                               "<label for=\"chk_RequierePosicion\">¿REQUIERE POSICIÓN?</label>" +
                           vwDivCierre + vwDivCierre +
                            "<div class=\"col m12 s12\">" +
                               "<div class=\"row\">" +
                                   "<div class=\"input-field col m4 s12\">";
                return gsParte5;
            }
        }

        public string vwGSParte6
        {
            get
            {
                string gsParte6 = "<label for=\"txt_PuntosMin\" class=\"center-align\">Puntos minimos</label>" +
                               vwDivCierre +
                               "<div class=\"input-field col m4 s12\">";
                return gsParte6;
            }
        }

        public string vwGSParte7
        {
            get
            {
                string gsParte7 = "<label for=\"txt_IntensidadMedia\" class=\"center-align\">Calorias en intensidad media</label>" +
                           vwDivCierre +
                           "<div class=\"input-field col m4 s12\">";
                return gsParte7;
            }
        }

        public string vwGSParte8
        {
            get
            {
                // The slot after the txt_IntensidadMedia label receives the file_fondo upload tag.
                // This string closes only that column before opening a new full-width group, so
                // the previous group's row and full-width column remain open.
                string gsParte8 = "<asp:FileUpload ID=\"file_fondo\" runat=\"server\" />" +
                           vwDivCierre +
                            "<div class=\"col m12 s12\">" +
                               "<div class=\"row\">" +
                                   "<div class=\"input-field col m4 s12\">";
                return gsParte8;
            }
        }

        public string vwGSParte9
        {
            get
            {
                string gsParte9 = "<label for=\"txt_CupoMax\" class=\"center-align\">Cupo maximo</label>" +
                               vwDivCierre +
                               "<div class=\"input-field col m4 s12\">";
                return gsParte9;
            }
        }

        public string vwGSParte10
        {
            get
            {
                // The column opened after the txt_IntensidadBaja label is closed empty right away,
                // leaving the third slot of that row blank before the next group starts.
                string gsParte10 = "<label for=\"txt_IntensidadBaja\" class=\"center-align\">Calorias en intensidad baja</label>" +
                           vwDivCierre +
                           "<div class=\"input-field col m4 s12\">" +
                           vwDivCierre +
                           "<div class=\"col m12 s12\">" +
                               "<div class=\"row\">" +
                                   "<div class=\"input-field col m4 s12\">";
                return gsParte10;
            }
        }

        public string vwGSParte11
        {
            get
            {
                // Label for txt_Penalidad, the cancellation fee. The column it opens receives the
                // ddl_EstadoClase list written by vwGSParte12.
                string gsParte11 = "<label for=\"txt_Penalidad\" class=\"center-align\">Multa por cancelacion</label>" +
                           vwDivCierre +
                           "<div class=\"input-field col m4 s12\">";
                return gsParte11;
            }
        }

        public string vwGSParte12
        {
            get
            {
                // Holds the ddl_EstadoClase drop-down tag as part of the string, closes its column
                // and opens another group; vwGSParte14 does the same for ddl_TipoClase.
                string gsParte12 = "<asp:DropDownList ID=\"ddl_EstadoClase\" CssClass=\"form-select\" TabIndex=\"10\" runat=\"server\"></asp:DropDownList>" +
                           vwDivCierre +
                              "<div class=\"col m12 s12\">" +
                              "<div class=\"row\">" +
                                  "<div class=\"input-field col m4 s12\">";
                return gsParte12;
            }
        }

        public string vwGSParte13
        {
            get
            {
                // The txt_TiempoCancelar label asks for minutes, while vwGSParte15's
                // txt_Anticipacion label asks for hours; both concern cancelling a booking.
                string gsParte13 = "<label for=\"txt_TiempoCancelar\" class=\"center-align\">Minutos para cancelar reserva</label>" +
                               vwDivCierre +
                               "<div class=\"input-field col m4 s12\">";
                return gsParte13;
            }
        }

        public string vwGSParte14
        {
            get
            {
                string gsPart14 = "<asp:DropDownList ID=\"ddl_TipoClase\" CssClass=\"form-select\" TabIndex=\"10\" runat=\"server\"></asp:DropDownList>" +
                           vwDivCierre +
                            "<div class=\"col m12 s12\">" +
                            "<div class=\"row\">" +
                                "<div class=\"input-field col m4 s12\">";
                return gsPart14;
            }
        }

        public string vwGSParte15
        {
            get
            {
                // Ends by closing the txt_Anticipacion column without opening a new one, so
                // vwGSParte16 follows directly.
                string gsPart15 = "<label for=\"txt_Anticipacion\" class=\"center-align\">Horas para cancelar reserva</label>" +
                               vwDivCierre;
                return gsPart15;
            }
        }

        public string vwGSParte16
        {
            get
            {
                // Writes sixteen closing div tags at once. Counting vwGSParte1 through vwGSParte15
                // in order, twelve divs are still open at this point, so the other four tags close
                // elements opened before vwGSParte1.
                string gsPart16 = vwDivCierre +
                                 vwDivCierre +
                            vwDivCierre +
                            vwDivCierre +
                        vwDivCierre +
                    vwDivCierre +
                vwDivCierre +
            vwDivCierre +
                vwDivCierre +
            vwDivCierre +
        vwDivCierre +
    vwDivCierre +
        vwDivCierre +
        vwDivCierre +
    vwDivCierre +
vwDivCierre;
                return gsPart16;
            }
        }

        #endregion

        #region "Regalar plan"

        public string vwMFParte1
        {
            get
            {
                // Opens the gift-a-plan page shell with its title and explanatory text. It ends
                // inside the empty DivMensaje container, where a message can be written before
                // vwMFParte2 closes it.
                string mfParte1 = "<div class=\"site-wrapper\">" +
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
                                                                    "<p>Aquí puedes regalar un plan a otras personas y consultar los que ya has regalado." +
                                                                    "<br />Ten en cuenta que aquí solo apareceran las personas que hayan finalizado el proceso de registro completo." +
                                                                    "</p>" +
                                                                "</div>" +
                                                            "</div>" +
                                                        "</div>" +
                                                        "<div id=\"DivMensaje\">";
                return mfParte1;
            }
        }

        public string vwMFParte2
        {
            get
            {
                // Closes DivMensaje and ends inside the refcode paragraph under TOTAL REGALOS, so
                // the value written next appears as the gift total.
                string mfParte2 = "</div>" +
                                    "<div class=\"row webform BorderBottom\">" +
                                        "<div class=\"four columns   webform borderColum codecolum\">" +
                                            "<div id=\"refcircle\">" +
                                            "<p id=\"pcircle\">TOTAL" +
                                            " <br />REGALOS</p>" +
                                            "<p id=\"refcode\">";
                return mfParte2;
            }
        }

        public string vwMFParte3
        {
            get
            {
                // Ends the total's paragraph and circle, then opens the datoscolum column. It
                // stops after the label for the recipient's identification, leaving that form item
                // open for the input.
                string mfParte3 = "</p>" +
                                         "</div>" +
                                        "</div>" +
                                        "<div class=\"four columns webform borderColum datoscolum\">" +
                                            "<div class=\"form-item webform-component webform-component-textfield\" id=\"webform-component-step-two-region--personal--firstName\">" +
                                                "<label for=\"edit-submitted-step-two-region-personal-firstname\">IDENTIFICACIÓN " +
                                                " DE LA PERSONA A LA QUE LE REGALARÁS EL PLAN</label>";
                return mfParte3;
            }
        }

        public string vwMFParte4
        {
            get
            {
                // Closes the identification item and opens one for the recipient's email, again
                // stopping after the label.
                string mfParte4 = "</div>" +
                                     "<div class=\"form-item webform-component webform-component-textfield\" id=\"webform-component-step-two-region--personal--lastName\">" +
                                           "<label for=\"edit-submitted-step-two-region-personal-lastname\">CORREO DE LA PERSONA A LA QUE LE REGALARÁS EL PLAN</label>";
                return mfParte4;
            }
        }

        public string vwMFParte5
        {
            get
            {
                // Closes the email item, opens the PLANES OBSEQUIADOS column and ends inside an
                // empty div meant for the list of given plans.
                string mfParte5 = "</div>" +
                                        "<div class=\"four columns webform refercolum\" style=\"padding: 1%\">" +
                                            "<br />" +
                                            "<div id=\"reftitulo\">PLANES OBSEQUIADOS</div>" +
                                            "<br />" +
                                            "<div>";
                return mfParte5;
            }
        }

        public string vwMFParte6
        {
            get
            {
                // Closes nine div levels, innermost first, starting with the gift list container.
                string mfParte6 = "</div>" +
                                "</div>" +
                            "</div>" +
                        "</div>" +
                    "</div>" +
                "</div>" +
            "</div>" +
        "</div>" +
    "</div>";
                return mfParte6;
            }
        }

        #endregion
    }
}
