/*
 * Builds the markup for a client's account and purchases view as fixed HTML and ASP.NET Web Forms
 * strings, each exposed as a read-only string property with no parameters and no shared state.
 * Most properties are fragments: they leave elements open at the end and close them at the start
 * of the next numbered part, so a caller builds a page by concatenating the parts in order and
 * inserting its own values into the gaps. The MF series lays out an accordion with account fields,
 * a renewal form and a purchases panel. The later GS parts rebuild the surrounding markup of
 * vwContenedor, leaving gaps where that string holds asp: controls, and vwScript turns tables into
 * DataTables. Nothing here encodes inserted text, so values appear in the output exactly as given.
 */
namespace NorriVo.Core.Vistas.Cliente.MisCompras
{
    /// <summary>
    /// Holds no fields, and every member is a getter that returns a literal, so any instance gives
    /// the same strings and one can be shared or created per request.
    /// </summary>
    public class VWCompras
    {
        #region Estilos

        #region SaltoLinea

        //* Salto de Linea
        public string vwSalto
        {
            // Returns the self-closing break form that the larger fragments below also use inside
            // their text.
            get
            {
                return "<br />";
            }
        }

        #endregion

        #region Parrafos

        //* Parrafo de salida.
        public string vwParrafo
        {
            get
            {
                // Opens a paragraph only. Pair it with vwParrafoCierre after the content,
                // otherwise the paragraph stays open until the browser ends it implicitly.
                return "<p>";
            }
        }

        //* Parrafo de cierre.
        public string vwParrafoCierre
        {
            get
            {
                // Closing counterpart of vwParrafo. It has no effect on balance unless a paragraph
                // was opened earlier in the same output.
                return "</p>";
            }
        }

        #endregion

        #region Div

        //* Capa de salida
        public string vwDiv
        {
            get
            {
                // Opens a div that the caller must end with vwDivCierre. The pair carries no class
                // or id, so it only groups content.
                return "<div>";
            }
        }

        //* Capa de cierre
        public string vwDivCierre
        {
            get
            {
                // Closing counterpart of vwDiv. Each use should match exactly one earlier opening
                // div, or later fragments will nest in the wrong container.
                return "</div>";
            }
        }

        #endregion
        #endregion
        #region MiCuenta

        #region Parte1

        public string vwMFParte1
        {
            get
            {
                // Starts the MF page with the wrappers, the MI CUENTA title row and the intro
                // text, then leaves div#DivMensaje open as the last element so the caller can
                // write a message into it before vwMFParte2. Seven divs remain open after this
                // part: site-wrapper, site-body-wrapper, the second row, #main, #node-6,
                // #webform-client-form-6 and #DivMensaje.
                return "<div class=\"site-wrapper\">"
                            + "<div class=\"site-body-wrapper\">"
                                + "<div class=\"page-header-wrapper\">"
                                +   "<div class=\"row\">"
                                +       "<div class=\"title-region twelve columns\">"
                                +           "<div id=\"div-title\">"
                                +               "<h1 class=\"page-title\" id=\"tituloActDat\">MI CUENTA</h1>"
                                +           "</div>"
                                +       "</div>"
                                +   "</div>"
                                + "</div>"
                                + "<div class=\"row\">"
                                +   "<div id=\"main\" class=\"twelve columns\">"
                                +        "<div id=\"node-6\" class=\"node node-webform view-mode-full\">"
                                +       "<div class=\"webform-client-form\" id=\"webform-client-form-6\">"
                                +       "<div class=\"row webform join_select_gym\">"
                                +       "<div class=\"twelve columns\">"
                                +       "<div id=\"subtituloActDat\">"
                                +       "<p>Aquí puedes visualizar la información de tus planes adquiridos y el estado actual de tu cuenta, además puedes comprar/renovar.</p>"
                                +       "</div>"
                                +       "</div>"
                                +       "</div>"
                                +       "<div id=\"DivMensaje\">"; //Inicio del DivMensaje
            }
        }

        //* Parte2
        public string vwMFParte2
        {
            get
            {
                // Closes #DivMensaje, so whatever sits between parts 1 and 2 becomes the message
                // area. It then opens the accordion with an h3 header for MI CUENTA whose #acc1
                // marker starts as '-', and a body div whose height is forced to auto. It ends
                // inside an open paragraph in #micuenta_, which the caller's content fills.
                return  "</div>"   // Cierre del DivMensaje
                                + "<div class=\"row\"><div id=\"accordion\">"
                                +   "<h3 class=\"items replace1\">"
                                +       "<p>MI CUENTA</p>"
                                +       "<p id=\"acc1\">-</p>"
                                +   "</h3>"
                                +   "<div style=\"height: auto !important;\">"
                                +       "<div id=\"micuenta_\">"
                                +           "<p>"; // Finalizar
            }
        }

        //* Parte3
        public string vwMFParte3
        {
            get
            {
                // Opens a renewal row and its first column, ending inside a paragraph just after
                // 'Estás a punto de renovar tu plan:' and a break, so the caller's plan text
                // follows directly. Neither this part nor vwMFParte4 closes that paragraph or
                // column, unlike vwGSParte4, which begins with </p></div>.
                return    "<div class=\"row webform BorderBottom\">" // Inicio del row
                            + "<div class=\"four columns webform borderColum\">"
                                + "<p class=\"texto\" style=\"margin-left:0;\">Estás a punto de renovar tu plan: <br />";
            }
        }

        //* Parte 4
        public string vwMFParte4
        {
            get
            {
                // Opens the second column with the branch-selection label and leaves
                // div.div-required open. vwMFParte5 adds the required asterisk and closes it, so
                // the caller's selection markup goes between the two parts.
                return "<div class=\"four columns webform borderColum\">"
                        + "<label>Por favor selecciona la sede en la cual deseas renovar tu plan.</label>"
                        + "<div class=\"div-required\">";
            }
        }

        //* Parte 5
        public string vwMFParte5
        {
            get
            {
                // Finishes the required block with its asterisk, asks the user to confirm buying
                // in the chosen branch, and opens two nested button containers. The caller's
                // buttons go between this part and vwMFParte6.
                return         "<span class=\"form-required\">*</span>" // El content
                                                   + "</div>" //Cierre del div-required
                                                   + "<br />"
                                                   + "<p>¿ Está seguro que deseas comprar tu nuevo plan en esta sede ?</p>" // FIN DEL CONTENT
                                                   + "<br />"
                  + "<div class=\"row webform-buttons\">" // CONTENDOR BOTONES
                  + "<div class=\"twelve columns\" style=\"padding: 0;\">"; //CONTENEDORSITO de botones
            }
        }

        //* Parte6
        public string vwMFParte6
        {
            get
            {
                // The first two closing tags end the button containers from vwMFParte5. The third
                // ends the column opened by vwMFParte4, so the note column added next sits beside
                // it, and the last closing div ends the row from vwMFParte3. The note tells the
                // user that moving the plan to another branch means paying the difference in
                // registration fee.
                return "</div>" // Cierre del contenedorcito
                                              + "</div>" // Cierre de los web-buttons
                                              + "</div>" // Cierre de row
                           + "<div class=\"four columns webform borderColum\">"
                                + "<p class=\"texto\" style=\"margin-left:0;\">"
                                + "Recuerda que si tu plan a renovar cambia de sede deberás pagar el excedente del valor de inscripción de la nueva sede."
                                + "</p>"
                              + "</div>"
                    + "</div>";
            }
        }

        //* Parte7
        public string vwMFParte7
        {
            get
            {
                // Begins with a closing div and a break, then opens div.listaMicuenta and its
                // first group, ending inside the ESTADO value span. From here to vwMFParte14, each
                // part closes the previous value with </span></p> and opens the next label's span.
                // The caller inserts one value per gap, in the order estado, sede de último
                // ingreso, fecha de último ingreso, plan, fecha de compra, fecha de inicio and
                // fecha de vencimiento.
                return "</div><br />"
                                          + "<div class=\"listaMicuenta\">"
                                            + "<div>"
                                                + "<p>"
                                                + "ESTADO"
                                                + "<br />"
                                                + "<span>";
            }
        }

        //* Parte8
        public string vwMFParte8
        {
            get
            {
                // Ends the estado value and opens the span for the branch of the last entry.
                return "</span>"
                                                + "</p>"

                                                 + "<p>"
                                                 + "SEDE ÚLTIMO INGRESO"
                                                 + "<br />"
                                                 + "<span>";
            }
        }

        //* Parte9
        public string vwMFParte9
        {
            get
            {
                // Ends the branch value and opens the span for the date of the last entry, which
                // is still in the first group.
                return "</span>"
                                                 + "</p>"
                                                 + "<p>"
                                                 + "FECHA ÚLTIMO INGRESO"
                                                 + "<br />"
                                                 + "<span>";
            }
        }
        //* Parte10
        public string vwMFParte10
        {
            get
            {
                // Closes the first group (estado, sede and fecha de último ingreso) and starts a
                // second group with the PLAN label. The gap after this part must open one extra
                // span, because vwMFParte11 closes two. For example, '<span>' + 'PLAN X <span>' +
                // '30' + '</span> DISPONIBLES</span>' places the day count in its own inner span,
                // as vwContenedor does with spanNaranja.
                return "</span>"
                                                 + "</p>"
                                            + "</div>"
                                            + "<div>"
                                                + "<p>" // Inicio de una nueva seccion (plan)
                                                     + "PLAN"
                                                     + "<br />"
                                                     + "<span>";
            }
        }

        //* Parte11
        public string vwMFParte11
        {
            get
            {
                // Closes the inner day-count span, writes DISPONIBLES, and closes the plan span
                // before starting FECHA DE COMPRA.
                return "</span> DISPONIBLES</span>"
                                                     + "</p>"
                                                     + "<p>"
                                                     + "FECHA DE COMPRA"
                                                     + "<br />"
                                                     + "<span>";
            }
        }

        //* Parte12
        public string vwMFParte12
        {
            get
            {
                // Ends the purchase date and opens the span for the plan's start date.
                return "</span>"
                                                     + "</p>"
                                                     + "<p>"
                                                     + "FECHA DE INICIO"
                                                     + "<br />"
                                                     + "<span>";
            }
        }

        //* Parte13
        public string vwMFParte13
        {
            get
            {
                // Ends the start date and opens the span for the expiry date, which is the last
                // value of the list.
                return "</span>"
                                                     + "</p>"
                                                     + "<p>"
                                                     + "FECHA DE VENCIMIENTO"
                                                     + "<br />"
                                                     + "<span>";
            }
        }

        //* Parte14
        public string vwMFParte14
        {
            get
            {
                // Closes the expiry value, the second group, div.listaMicuenta and one more
                // container. It then adds the MIS COMPRAS accordion header, whose #acc2 marker
                // starts as '+' where #acc1 started as '-', and opens its body div for the
                // caller's purchase tables.
                return    "</span>"
                                                     + "</p>"
                                                + "</div>"
                                            + "</div>"
                                        + "</div>"    // Cierre de div. Data
                                        + "<h3 class=\"items replace2\">"
                                        + "<p>MIS COMPRAS</p>"
                                        + "<p id=\"acc2\">+</p>"
                                        + "</h3>"
                                          + "<div style=\"height: auto !important;\">";
            }
        }
        //* Parte15
        public string vwMFParte15
        {
            get
            {
                // Ends the purchases body and the account container, then opens p#cancelPlan,
                // where the caller can place a cancel control. vwMFParte16 closes that paragraph
                // before anything else.
                return "</div>" // Cierre del div anterior
                    + "</div>"  // Cierre del div #micuenta_
                     + "<p id=\"cancelPlan\">";
            }
        }

        //* Parte16
        public string vwMFParte16
        {
            get
            {
                // Ends the page by closing the cancel paragraph and then seven divs.
                return "</p>" // Cierre de la pararafo anterior
                        + "</div>" // Cierre del div #accordion
                    + "</div>" // Cierre del row
                        + "</div>" // DIV main>row
                        + "</div>" // DIV node-6>webform-client-fo...
                        + "</div>" // DIV #div_mensajes - contenedor
                    + "</div>" // DIV twelve columns
                    + "</div>";
            }
        }

        #endregion

        #endregion

        #region Codigo Original

        #region BreadcrumbOriginal

        //* Breadcrum.
        public string vwBreadCrum
        {
            get
            {
                // Builds a three-level breadcrumb. The first link is relative, so
                // '../Principal/Principal.aspx' resolves against the current page's folder and
                // reaches Principal only when this markup is served from a sibling folder. The
                // other two items link to '#', which stays on the same page.
                return "<div id=\"Breadcrumbs\" class=\"grey lighten-4\">"
                    + "<div class=\"container\">"
                        + "<div class=\"row\">"
                        + "<div class=\"col s12 m12 l12\">"
                            + "<h5 class=\"breadcrumbs-title\">Inicio</h5>"
                            + "<ol class='breadcrumb'>"
                            + "<li><a href='../Principal/Principal.aspx'>Cliente</a></li>"  
                            + "<li><a href='#'>Mis Compras</a></li>"
                            + "<li><a href='#'>Compras</a></li>"
                            + "</ol>"
                        + "</div>"
                        + "</div>"
                    + "</div>"
                + "</div>";
            }
        }




        #endregion

        #region Script a la tabla

        //* Script con la tabla.
        public string vwScript
        {
            // Emits an inline script that, once the DOM is parsed, calls the jQuery DataTables
            // dataTable() on every element with class compTabla, so jQuery and the plugin must be
            // loaded before DOMContentLoaded fires. The language object replaces the default
            // texts. DataTables fills _START_, _END_, _TOTAL_ and _MAX_, so showing rows 11 to 20
            // of 25 reads 'Registros ( 11 de 20 ) total 25', and sDecimal marks the comma as the
            // decimal separator for numeric columns. The \n breaks only make the emitted script
            // readable.
            get { return "<script charset=\"utf-8\" type=\"text/javascript\"> \n" +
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
                        "});\n"
                        + "</script>\n"; }
        }

        #endregion

        #region ContenedorOriginal

        //* Contenedor original.
        public string vwContenedor
        {

            get
            {
                // Returns the whole purchases view in one string, mixing HTML with Web Forms
                // markup (asp:Label, asp:LinkButton, asp:GridView, asp:UpdatePanel). Its IDs and
                // OnClick or OnPageIndexChanging handler names must match members of whatever page
                // class parses it. Each OnClientClick confirm stops the postback when the user
                // declines, because returning false cancels the click. The C# \\n becomes a
                // JavaScript \n, which splits the renew dialog into lines. Grids format money with
                // {0:C} in the current culture, and dates as two-digit day and month with a
                // four-digit year.
                return "<div id=\"DivMensaje\" class=\"divInhabilitado\"><asp:Label ID=\"lblMensaje\" runat=\"server\"></asp:Label></div>" +
                     "<div class=\"row\">" +
                     "<div class=\"col m12 s12\">" +
                     "<div class=\"input-field center-align\">" +
                     "<h5>Compras</h5>" +
                     "</div>" +
                     "</div>" +
                     "</div>" +
                     "<div class=\"row\">" +
                        "<div class=\"input-field col m4 s12\"></div>" +
                     "<div class=\"col m4 s12\">" +  
                     "<div class=\"input-field center-align\">" +
                     "<h6>Aquí puedes visualizar la información de tus planes adquiridos y el estado actual de tu cuenta, además puedes comprar/renovar.</h6>" +
                     "</div>" +
                     "</div>" +
                       "<div class=\"input-field col m4 s12\"></div>" +
                     "</div>" +
                     "<div class=\"row\">" +
                        "<div class=\"col m12 s12\">" +
                        "</div>" +
                        "<div class=\"col m12 s12\">" +
                           "<ul class=\"collapsible col m12 s12  collapsible-accordion\" data-collapsible=\"accordion\">" +
                             "<li class=\"col m12 s12 \">" +
                               "<div class=\"collapsible-header col m12 s12 black-text btnMenulateral\">" +
                               "<a class=\"black-text\">Mi Cuenta</a></div>" +
                               "<div class=\"collapsible-body grey lighten-4\">" +
                               "<div class=\"col m12 s12\">" +
                               "<div class=\"card  grey lighten-4\">" +
                                 "<div class=\"card-content\">" +
                                   "<div class=\"row\">" +
                                   "<div class=\"col m12 s12 \">" +
                         "<asp:LinkButton ID=\"lnkbtn_PonermeAlDia\" Visible=\"False\" runat=\"server\" OnClick=\"lnkbtn_PonermeAlDia_Click\" ToolTip=\"Con esta opción puedes pagar tus cuotas atrasadas y continuar normalmente con tu plan.\" CssClass=\"waves-effect waves-teal btn-flat\">PONERME AL DÍA</asp:LinkButton>" +
                            "<br><asp:LinkButton ID=\"lnkbtn_SolicitarDevolucion\" Visible=\"False\" OnClientClick=\"return confirm('Al solicitar la devolución de su dinero su plan actual quedará cancelado de inmediato. ¿Desea continuar?');\" runat=\"server\" OnClick=\"lnkbtn_SolicitarDevolucion_Click\">SOLICITAR DEVOLUCIÓN DE DINERO</asp:LinkButton>" +
                         "</div>" +
                         "<div class=\"col m12 s12 center-align\">" +
                         "<div id=\"div_RenovarComprar\" runat=\"server\">" +
                        "<h6>Para Comprar o Renovar tu plan selecciona la siguiente opción:<asp:LinkButton ID=\"lnkbtn_ComprarRenovar\" runat=\"server\" OnClick=\"lnkbtn_ComprarRenovar_Click\" ToolTip=\"Con esta opción podras comprar un nuevo plan (si no tienes uno) o renovar tu plan actual.\" OnClientClick=\"return confirm('Al comprar/renovar tu plan se cancelará tu débito automático actual (si lo tienes). \\nPodrás continuar ingresando con tu(s) plan(es) actual(es) hasta que se venza(n). \\nLa fecha de inicio de tu nuevo plan será el día que se venza tu último plan. ¿Desea continuar?');\">COMPRAR/RENOVAR PLAN</asp:LinkButton></h6>" +
                        "</div>" +
                        "</div>" +
                        "</div>" +
                        "<div class=\"row\">" +
                        "<div class=\"col m6 s12\">" +
                        "<div class=\"col m12 s12\"><h5>Estado</h5></div>" +
                        "<div class=\"col m12 s12\"><span><asp:Label ID=\"lbl_Estado\" runat=\"server\"></asp:Label></span></div>" +
                        "</div>" +
                        "<div class=\"col m6 s12\">" +
                        "<div class=\"col m12 s12\"><h5>Plan</h5></div>" +
                        "<div class=\"col m12 s12\"><span>" +
                        "<asp:Label ID=\"lbl_NumFactura\" runat=\"server\"></asp:Label>" +
                        "<asp:Label ID=\"lbl_Plan\" runat=\"server\"></asp:Label>" + "<span class=\"spanNaranja\"><asp:Label ID=\"lbl_DiasDisponibles\" runat=\"server\"></asp:Label></span>" +
                        " DISPONIBLES</span></div>" +
                        "</div>" +
                        "</div>" +
                        "<div class=\"row\">" +
                        "<div class=\"col m6 s12\">" +
                        "<div class=\"col m12 s12\">" +
                        "<h5>Sede Ultimo Ingreso</h5></div>" +
                        "<div class=\"col m12 s12\"><span><asp:Label ID=\"lbl_SedeUltimoIngreso\" runat=\"server\"></asp:Label></span></div>" +
                        "</div>" +
                        "<div class=\"col m6 s12\">" +
                        "<div class=\"col m12 s12\"><h5>Fecha de Compra</h5></div>" +
                        "<div class=\"col m12 s12\"><span><asp:Label ID=\"lbl_FechaCompra\" runat=\"server\"></asp:Label></span></div>" +
                        "</div>" +
                        "</div>" +
                        "<div class=\"row\">" +
                        "<div class=\"col m6 s12\">" +
                        "<div class=\"col m12 s12\"><h5>Fecha Ultimo Ingreso</h5></div>" +
                        "<div class=\"col m12 s12\"><span><asp:Label ID=\"lbl_FechaUltimoIngreso\" runat=\"server\"></asp:Label></span></div>" +
                        "</div>" +
                        "<div class=\"col m6 s12\">" +
                        "<div class=\"col m12 s12\"><h5>Fecha Inicio</h5></div>" +
                        "<div class=\"col m12 s12\"><span><asp:Label ID=\"lbl_FechaInicio\" runat=\"server\"></asp:Label></span></div>" +
                        "</div>" +
                        "</div>" +
                        "<div class=\"row\">" +
                        "<div class=\" input-field col m6 s12\">" +
                        "</div>" +
                        "<div class=\"col m6 s12\">" +
                        "<div class=\"col m12 s12\"><h5>Fecha de Vencimiento</h5></div>" +
                        "<div class=\"col m12 s12\"><span><asp:Label ID=\"lbl_FechaVencimiento\" runat=\"server\"></asp:Label></span></div>" +
                        "</div>" +
                        "</div>" +
                        "</div>" +
                        "</div>" +
                        "</div>" +
                        "</div>" +
                        "</div>" +
                        "</li>" +
                        "<li class=\"col m12 s12\">" +
                        "<div class=\"collapsible-header col m12 s12 black-text btnMenulateral\">" +
                        "<a class=\"black-text\">Mis Compras</a></div>" +
                        "<div class=\"collapsible-body grey lighten-4\">" +
                        "<div class=\"col m12 s12\">" +
                        "<div class=\"card  grey lighten-4\">" +
                        "<div class=\"card-content\">" +
                        "<div class=\"row\">" +
                        "<div class=\"col m12 s12\">" +
                        "<asp:Button CssClass=\"btn_next btnSiguiente\" ID=\"btn_Descargar\" runat=\"server\" Text=\"DESCARGAR TRANSACCIONES\" Visible=\"False\" OnClick=\"btn_Descargar_Click\" />" +
                        "</div>" +
                        "</div>" +
                        "<div class=\"row\">" +
                        "<asp:UpdatePanel ID=\"UpdatePanel1\" runat=\"server\">" +
                        "<ContentTemplate>" +
                        "<div class=\"col m12 s12 center-align\">" +
                        "<div>" +
                        "<asp:Label ID=\"lbl_HistorialPagos\" runat=\"server\" Text=\"TRANSACCIONES EN LINEA\"></asp:Label></div>" +
                        "</div>" +
                        "<div class=\"col m12 s12 center-align\">" +

                        "<asp:GridView ID=\"grv_HistorialPagos\" CssClass=\"mGrid\" runat=\"server\" AutoGenerateColumns=\"False\"" +
                        " AllowPaging=\"True\" OnPageIndexChanging=\"grv_HistorialPagos_PageIndexChanging\">" +
                        "<Columns>" +
                        "<asp:BoundField DataField=\"tran_dtmFecha\" HeaderText=\"FECHA Y HORA\" />" +
                        "<asp:BoundField DataField=\"tran_strReferencia\"" +
                        " HeaderText=\"REFERENCIA\" />" +
                        "<asp:BoundField DataField=\"tran_strMedioPago\" HeaderText=\"MEDIO DE PAGO\" />" +
                        "<asp:BoundField DataField=\"tran_strAutorizacion_CUS\" HeaderText=\"AUTORIZACIÓN / CUS\" />" +
                        "<asp:BoundField DataField=\"tran_strEstado\" HeaderText=\"ESTADO\" />" +
                        "<asp:BoundField DataField=\"tran_strTipoMoneda\" HeaderText=\"TIPO MONEDA\" />" +
                        "<asp:BoundField DataField=\"det_dcmValor_CI\" HeaderText=\"VALOR COMPRA\" DataFormatString=\"{0:C}\" />" +
                        "<asp:BoundField DataField=\"det_factura\" HeaderText=\"# FACTURA\" />" +
                        "</Columns>" +
                        "</asp:GridView>" +
                        "</div>" +

                        "<div class=\"col m12 s12 center-align\">" +
                        "<div>" +
                        "<asp:Label ID=\"lbl_PlanesAdquiridos\"  runat=\"server\" Text=\"PLANES ADQUIRIDOS\"></asp:Label></div>" +
                        "</div>" +
                        "<div class=\"col m12 s12 center-align\">" +
                        "<asp:GridView ID=\"grv_PlanesUsuario\" CssClass=\"mGrid\" runat=\"server\" AutoGenerateColumns=\"False\" " +
                        "AllowPaging=\"True\" OnPageIndexChanging=\"grv_PlanesUsuario_PageIndexChanging\">" +
                        "<Columns>" +
                        "<asp:BoundField DataField=\"NombrePlan\" HeaderText=\"DESCRIPCIÓN PLAN\" />" +
                        "<asp:BoundField DataField=\"Sucursal\" HeaderText=\"SEDE\" />" +
                        "<asp:BoundField DataField=\"FechaCompra\" HeaderText=\"FECHA COMPRA\" DataFormatString=\"{0:dd/MM/yyyy}\" />" +
                        "<asp:BoundField DataField=\"FechaInicio\" HeaderText=\"FECHA INICIO\" DataFormatString=\"{0:dd/MM/yyyy}\" />" +
                        "<asp:BoundField DataField=\"FechaVencimiento\" HeaderText=\"FECHA VENCIMIENTO\" DataFormatString=\"{0:dd/MM/yyyy}\" />" +
                        "<asp:BoundField DataField=\"Valor\" HeaderText=\"VALOR\" DataFormatString=\"{0:C}\" />" +
                        "<asp:BoundField DataField=\"NumFactura\" HeaderText=\"# FACTURA\" />" +
                        "<asp:BoundField DataField=\"TipoCompra\" HeaderText=\"TIPO COMPRA\" />" +
                        "</Columns>" +
                        "</asp:GridView>" +
                        "</div>" +

                        "<div class=\"col m12 s12 center-align\">" +
                        "<div>" +
                        "<asp:Label ID=\"lbl_PlanesRecibidos\" runat=\"server\" Text=\"PLANES RECIBIDOS (CORTESÍAS)\"></asp:Label></div>" +
                        "</div>" +
                        "<div class=\"col m12 s12 center-align\">" +
                        "<asp:GridView ID=\"grv_PlanesUsuarioEsp\" CssClass=\"mGrid\" runat=\"server\" AutoGenerateColumns=\"False\"" +
                        " AllowPaging=\"True\" OnPageIndexChanging=\"grv_PlanesUsuarioEsp_PageIndexChanging\">" +
                        "<Columns>" +
                        "<asp:BoundField DataField=\"NombrePlan\" HeaderText=\"DESCRIPCIÓN PLAN\" />" +
                        "<asp:BoundField DataField=\"FechaCompra\" HeaderText=\"FECHA COMPRA\" DataFormatString=\"{0:dd/MM/yyyy}\" />" +
                        "<asp:BoundField DataField=\"FechaInicio\" HeaderText=\"FECHA INICIO\" DataFormatString=\"{0:dd/MM/yyyy}\" />" +
                        "<asp:BoundField DataField=\"FechaVencimiento\" HeaderText=\"FECHA VENCIMIENTO\" DataFormatString=\"{0:dd/MM/yyyy}\" />" +
                        "<asp:BoundField DataField=\"Valor\" HeaderText=\"VALOR\" DataFormatString=\"{0:C}\" />" +
                        "<asp:BoundField DataField=\"NumFactura\" HeaderText=\"# FACTURA\" />" +
                        "<asp:BoundField DataField=\"TipoCompra\" HeaderText=\"TIPO COMPRA\" />" +
                        "</Columns>" +
                        "</asp:GridView>" +
                        "</div>" +
                        "</ContentTemplate>" +
                   "</asp:UpdatePanel>" +
                   "</div>" +
                     "<div class=\"row\">" +
                         "<asp:LinkButton ID=\"lnkbtn_CancelarPlan\" Visible=\"false\" runat=\"server\" OnClick=\"lnkbtn_CancelarPlan_Click\">CANCELAR DÉBITO AUTOMÁTICO</asp:LinkButton></div>" +
                     "</div" +
                     "></div>" +
                     "</div>" +
                     "</div>" +
                     "</li>" +
                     "</ul>" +
                     "</div>" +
                     "</div>";
            }
        }
        #endregion

        #endregion

        #region GridSiguientes

        #region GS_Parte1
        /// <summary>
        /// Wraps the buy/renew heading. The caller's control goes between this part and vwGSParte2,
        /// matching the h6 inside div_RenovarComprar in vwContenedor.
        /// </summary>
        public string vwGSParte1
        {
            get
            {
                return  "<h6>Para Comprar o Renovar tu plan selecciona la siguiente opción:";
            }
        }
        #endregion

        #region GS_Parte2
        public string vwGSParte2
        {
            get
            {
                // Only closes the heading opened by vwGSParte1, so the two must be used as a pair.
                return "</h6>";
            }
        }
        #endregion

        #region GS_Parte3
        public string vwGSParte3
        {
            get
            {
                // Same renewal-row opening as vwMFParte3, ending inside the paragraph that the
                // caller's plan text completes. In this series vwGSParte4 closes that paragraph
                // and column itself.
                return "<div class=\"row webform BorderBottom\">" // Inicio del row
                            + "<div class=\"four columns webform borderColum\">" // Columna Central
                           + "<p class=\"texto\" style=\"margin-left:0;\">Estás a punto de renovar tu plan: <br />";
            }
        }
        #endregion

        #region GS_Parte4
        public string vwGSParte4
        {
            get
            {
                // Begins with </p></div> to end the first column from vwGSParte3, then opens the
                // branch column and its div.div-required. The caller therefore supplies only the
                // plan text and the selection markup.
                return "</p>"
                            + "</div>"
                        + "<div class=\"four columns webform borderColum\">"
                            + "<label>Por favor selecciona la sede en la cual deseas renovar tu plan.</label>"
                            + "<div class=\"div-required\">";
            }
        }
        #endregion

        #region GS_Parte5
        public string vwGSParte5
        {
            get
            {
                // Same content as vwMFParte5. It closes the required block after its asterisk,
                // asks for confirmation, and opens two button containers that no GS part closes,
                // so the caller must close them.
                return  "<span class=\"form-required\">*</span>" // El content
                                + "</div>" //Cierre del div-required
                                + "<br />"
                                + "<p>¿ Está seguro que deseas comprar tu nuevo plan en esta sede ?</p>" // FIN DEL CONTENT
                                + "<br />"
                                + "<div class=\"row webform-buttons\">" // CONTENDOR BOTONES
                                    + "<div class=\"twelve columns\" style=\"padding: 0;\">";
            }
        }
        #endregion

        #region GS_Parte6
        public string vwGSParte6
        {
            get
            {
                // Opens a centered column and an inner div for a grid caption. vwGSParte7 closes
                // both and opens the column for the grid itself, the same way vwContenedor puts
                // each asp:Label title above its GridView.
                return "<div class=\"col m12 s12 center-align\">" +
                "<div>";
            }
        }
        #endregion

        #region GS_Parte7
        public string vwGSParte7
        {
            get
            {
                // Ends the caption wrapper and opens the grid's column. The caller's table goes
                // here, and vwGSParte8 or vwGSParte22 closes it.
                return "</div></div>" +
                "<div class=\"col m12 s12 center-align\">";
            }
        }
        #endregion

        #region GS_Parte8
        public string vwGSParte8
        {
            get
            {
                // Closes the grid column and opens the next caption block. A second caption and
                // grid then follow with vwGSParte9, and repeating the 8/9 pair adds further pairs.
                return "</div>" +
                "<div class=\"col m12 s12 center-align\">" +
                "<div>";
            }
        }
        #endregion

        #region GS_Parte9
        public string vwGSParte9
        {
            get
            {
                // Same markup as vwGSParte7, used for the second and later grids.
                return "</div></div>" +
                "<div class=\"col m12 s12 center-align\">";
            }
        }
        #endregion
      


        #region GS_Parte10
        public string vwGSParte10
        {
            get
            {
                // Starts the GS layout with the same message container as vwContenedor. The caller
                // writes the message, and vwGSParte11 closes it. The id DivMensaje also appears in
                // vwMFParte1 and vwContenedor, and an id is meant to occur once per page, so only
                // one of these layouts belongs on a page.
                return "<div id=\"DivMensaje\" class=\"divInhabilitado\">";
            }
        }
        #endregion

        #region GS_Parte11
        public string vwGSParte11
        {
            get
            {
                // Closes the message div and emits the title, the intro text and the Mi Cuenta
                // accordion item, down to the card row's first column. That column is where
                // vwContenedor places the PONERME AL DÍA and SOLICITAR DEVOLUCIÓN links, so the
                // caller's controls for it come next.
                return "</div><div class=\"row\"><div class=\"col m12 s12\"><div class=\"input-field center-align\"><h5>Compras</h5></div></div></div><div class=\"row\"><div class=\"input-field col m4 s12\"></div><div class=\"col m4 s12\"><div class=\"input-field center-align\"><h6>Aquí puedes visualizar la información de tus planes adquiridos y el estado actual de tu cuenta, además puedes comprar/renovar.</h6></div></div><div class=\"input-field col m4 s12\"></div></div><div class=\"row\"><div class=\"col m12 s12\"></div><div class=\"col m12 s12\"><ul class=\"collapsible col m12 s12  collapsible-accordion\" data-collapsible=\"accordion\"><li class=\"col m12 s12 \"><div class=\"collapsible-header col m12 s12 black-text btnMenulateral\"><a class=\"black-text\">Mi Cuenta</a></div><div class=\"collapsible-body grey lighten-4\"><div class=\"col m12 s12\"><div class=\"card  grey lighten-4\"><div class=\"card-content\"><div class=\"row\"><div class=\"col m12 s12 \">";
            }
        }
        #endregion
        #region GS_Parte12

        public string vwGSParte12
        {
            get
            {
                // Ends that first column and opens the centered column that vwContenedor uses for
                // div_RenovarComprar, where vwGSParte1 and vwGSParte2 fit around the buy/renew
                // control.
                return "</div>" +
                            "<div class=\"col m12 s12 center-align\">";
            }
        }
        #endregion
        #region GS_Parte13

        public string vwGSParte13
        {
            get
            {
                // Closes the centered column and its row, then starts the field grid. Each row
                // holds two col m6 halves, and this part ends inside the Estado value span.
                return "</div></div>" +
                "<div class=\"row\">" +
                "<div class=\"col m6 s12\">" +
                "<div class=\"col m12 s12\"><h5>Estado</h5></div>" +
                "<div class=\"col m12 s12\"><span>";
            }
        }
        #endregion

        #region GS_Parte14
        public string vwGSParte14
        {
            get
            {


                // From here to vwGSParte19, each part ends the previous value's span and half
                // column and opens the next label. The order is estado, plan, sede de último
                // ingreso, fecha de compra, fecha de último ingreso, fecha de inicio and fecha de
                // vencimiento. Parts that start a new row close the old one first.
                return "</span></div>" +
"</div>" +
"<div class=\"col m6 s12\">" +
"<div class=\"col m12 s12\"><h5>Plan</h5></div>" +
"<div class=\"col m12 s12\"><span>";
            }
        }
        #endregion

        #region GS_Parte15
        public string vwGSParte15
        {
            get
            {
                // Like vwMFParte11, this closes two spans, so the plan gap must open one, as in
                // the example at vwMFParte10. It then ends the first field row and opens Sede
                // Ultimo Ingreso in a new row.
                return "</span> DISPONIBLES</span></div>" +
                        "</div>" +
                        "</div>" +
                        "<div class=\"row\">" +
                        "<div class=\"col m6 s12\">" +
                        "<div class=\"col m12 s12\"><h5>Sede Ultimo Ingreso</h5></div>" +
                        "<div class=\"col m12 s12\"><span>";
            }
        }
        #endregion

        #region GS_Parte16
        public string vwGSParte16
        {
            get
            {
                
                // Ends the branch value and opens the right half for the purchase date.
                return "</span></div>" +
                        "</div>" +
                        "<div class=\"col m6 s12\">" +
                        "<div class=\"col m12 s12\"><h5>Fecha de Compra</h5></div>" +
                        "<div class=\"col m12 s12\"><span>";
            }
        }
        #endregion

        #region GS_Parte17
        public string vwGSParte17
        {
            get
            {
                // Ends the second field row and starts the third with the date of the last entry
                // in the left half.
                return "</span></div>" +
                        "</div>" +
                        "</div>" +
                        "<div class=\"row\">" +
                        "<div class=\"col m6 s12\">" +
                        "<div class=\"col m12 s12\"><h5>Fecha Ultimo Ingreso</h5></div>" +
                        "<div class=\"col m12 s12\"><span>";
            }
        }
        #endregion
        #region GS_Parte18
        public string vwGSParte18
        {
            get
            {
                // Ends the last-entry date and opens the right half for the start date.
                return "</span></div>" +
                        "</div>" +
                        "<div class=\"col m6 s12\">" +
                        "<div class=\"col m12 s12\"><h5>Fecha Inicio</h5></div>" +
                        "<div class=\"col m12 s12\"><span>";
            }
        }
        #endregion

        #region GS_Parte19
        public string vwGSParte19
        {
            get
            {
                // Leaves the left half of the last row as an empty input-field column, so Fecha de
                // Vencimiento sits in the right half as it does in vwContenedor.
                return  "</span></div>"
                        + "</div>"
                        + "</div>"
                        + "<div class=\"row\">"
                           + "<div class=\" input-field col m6 s12\">"
                        + "</div>"

                        + "<div class=\"col m6 s12\">"
                        + "<div class=\"col m12 s12\"><h5>Fecha de Vencimiento</h5></div>"
                        + "<div class=\"col m12 s12\"><span>";
            }
        }
        #endregion

        #region GS_Parte20
        public string vwGSParte20
        {
            get
            {
                // Ends the expiry value and the Mi Cuenta item, then opens the Mis Compras item
                // down to a full-width column, where vwContenedor puts the DESCARGAR TRANSACCIONES
                // button.
                return "</span></div>"
                      + "</div>"
                      + "</div>" // Cierre de la DIV clase row
                      + "</div>" // Cierre de la DIV clase card-content
                      + "</div>" // Cierre de la DIV clase card
                      + "</div>"
                      + "</div>" // Cierre de la DIV collapsible-body
                      + "</li>"
                      + "<li class=\"col m12 s12\">"
                      + "<div class=\"collapsible-header col m12 s12 black-text btnMenulateral\">"
                      + "<a class=\"black-text\">Mis Compras</a></div>"
                      + "<div class=\"collapsible-body grey lighten-4\">"
                      + "<div class=\"col m12 s12\">"
                      + "<div class=\"card  grey lighten-4\">"
                      + "<div class=\"card-content\">"
                      + "<div class=\"row\">"
                      + "<div class=\"col m12 s12\">";
            }
        }
        #endregion

        #region GS_Parte21
        public string vwGSParte21
        {
            get
            {
                // Closes that column and its row, then opens the row that holds the captions and
                // grids built with vwGSParte6 to vwGSParte9.
                return "</div></div>"
                      + "<div class=\"row\">";
            }
        }

        #endregion

        #region GS_Parte22
        public string vwGSParte22
        {
            get
            {
                // Closes one div and opens the row where vwContenedor places CANCELAR DÉBITO
                // AUTOMÁTICO.
                return "</div>" +
                    "<div class=\"row\">";
            }
        }

        #endregion

        #region GS_Parte23
        public string vwGSParte23
        {
            get
            {
                // Final part. It closes the cancel row and the four containers of the Mis Compras
                // item (body, column, card and card content), then the list item, the accordion
                // list and the column that holds it.
                return "</div></div></div></div></div></li></ul></div>";
            }
        }

        #endregion

        #endregion
    }
}
