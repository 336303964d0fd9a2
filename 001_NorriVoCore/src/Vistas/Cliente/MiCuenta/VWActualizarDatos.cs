/*
 * Builds the fixed HTML for the client form that updates personal data: email, gender, birth date,
 * names, transport, profession, address, family, health and emergency contact. It has a 30-part
 * mobile layout and a 34-part web layout, plus breadcrumbs and a script. Each getter returns a
 * constant string with no shared state. Parts open wrappers that later parts close, and the form
 * controls go in the gaps between consecutive parts. The parts of one layout must therefore be
 * written in ascending order, with none skipped, or the nesting shifts.
 */
namespace NorriVo.Core.Vistas.Cliente.MiCuenta
{
    public class VWActualizarDatos
    {
        /// <summary>
        /// The basic tags below return bare literals; every vwDiv has to be paired with a
        /// vwDivCierre by the caller.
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
        /// After the title and intro, seven layout divs stay open: the outer ng-app div,
        /// site-wrapper, site-body-wrapper, row, main, node-6 and reg_form. DivMensaje is then
        /// opened as an eighth.
        /// </summary>
        public string vwMFParte1
        {
            get
            {
                string part1 = "";
                part1 +=        "<div class=\"html not-front not-logged-in no-sidebars page-node page-node- page-node-6 ";
                part1 +=        "node-type-webform puregym-anonymous  section-join\" id=\"ng-app\">";
                part1 +=        "<div class=\"site-wrapper\"><div class=\"site-body-wrapper\"><div class=\"page-header-wrapper\">";
                part1 +=        "<div class=\"row\"><div class=\"title-region twelve columns\">";
                part1 +=        "<div id=\"div-title\"><h1 class=\"page-title\" id=\"tituloActDat\">ACTUALIZACIÓN DE DATOS</h1></div>";
                part1 +=        "</div></div></div><div class=\"row\"><div id=\"main\" class=\"twelve columns\">";
                part1 +=        "<div id=\"node-6\" class=\"node node-webform view-mode-full\"><div class=\"webform-client-form\" id=\"reg_form\">";
                part1 +=        "<div class=\"row webform join_select_gym\"><div class=\"twelve columns\"><div id=\"subtituloActDat\">";
                part1 +=        "<p>Estimado usuario, diligencie los datos personales a continuación con el fin de mantenerlos actualizados en el gimnasio</p>";
                part1 +=        "</div></div></div>";

                part1 +=        "<div id=\"DivMensaje\">";

                return part1;
            }
        }

        public string vwMFParte2
        {
            get
            {
                string part2 = "";
                // Closes DivMensaje first, then opens the BorderBottom row and the first of three
                // 'four columns' blocks, ending inside the email field's div-required.
                part2 +=        "</div><div class=\"row webform BorderBottom\"><div class=\"four columns webform borderColum\">";
                part2 +=        "<div>";
                part2 +=        "<label>CORREO ELECTRÓNICO</label><div class=\"div-required\">";

                return part2;
            }
        }

        public string vwMFParte3
        {
            get
            {
                string part3 = "";
                // Each part that starts with the form-required span places the asterisk right
                // after the previous field, then closes that field's div-required and field div;
                // here it marks the email.
                part3 +=        "<span class=\"form-required\">*</span></div></div>";
                part3 +=        "<div>";
                part3 +=        "<label>CONFIRMAR CORREO ELECTRÓNICO </label><div class=\"div-required\">";

                return part3;
            }
        }

        public string vwMFParte4
        {
            get
            {
                string part3 = "";
                part3 +=        "<span class=\"form-required\">*</span></div></div>";
                // The gender label is a closed div of its own; a flex row then opens with the
                // first radio item left open for the first option.
                part3 +=        "<div><label>GÉNERO</label></div>";
                part3 +=        "<div style=\"display: flex\"><div class=\"form-item form-type-radio form-item-submitted-step-two-region-personal-male\">";

                return part3;
            }
        }

        public string vwMFParte5
        {
            get
            {
                string part3 = "";
                // Closes the first radio item and opens a second with the same classes, so two
                // options sit side by side in the flex row.
                part3 +=        "</div><div class=\"form-item form-type-radio form-item-submitted-step-two-region-personal-male\">";

                return part3;
            }
        }

        public string vwMFParte6
        {
            get
            {
                string part3 = "";
                // Closes the second radio item and the flex row with no asterisk, then opens the
                // birth date field div, the ddls_Fecha container and its first slot.
                part3 +=        "</div></div>";
                part3 +=        "<div><label>FECHA DE NACIMIENTO</label>";
                part3 +=        "<div class=\"ddls_Fecha\"><div>";

                return part3;
            }
        }

        public string vwMFParte7
        {
            get
            {
                string part3 = "";
                // Separates the two date slots; vwMFParte6 opens the first and vwMFParte8 closes
                // the second, so this layout gives the date exactly two slots.
                part3 +=        "</div><div>";

                return part3;
            }
        }

        public string vwMFParte8
        {
            get
            {
                string part3 = "";
                // Closes the second slot, ddls_Fecha and the birth date div, then opens NOMBRES.
                part3 +=        "</div></div></div>";
                part3 +=        "<div><label>NOMBRES</label><div class=\"div-required\">";

                return part3;
            }
        }

        public string vwMFParte9
        {
            get
            {
                string part3 = "";
                part3 +=        "<span class=\"form-required\">*</span></div></div>";
                part3 +=        "<div><label>APELLIDOS</label><div class=\"div-required\">";

                return part3;
            }
        }

        public string vwMFParte10
        {
            get
            {
                string part3 = "";
                // After the APELLIDOS asterisk, the third closing div ends the first column. The
                // second column opens with 5px padding and starts with MEDIO DE TRANSPORTE.
                part3 +=        "<span class=\"form-required\">*</span></div></div></div>";
                part3 +=        "<div class=\"four columns webform borderColum\" style=\"padding: 5px\">";
                part3 +=        "<div><label>MEDIO DE TRANSPORTE</label><div class=\"div-required\">";

                return part3;
            }
        }

        public string vwMFParte11
        {
            get
            {
                string part3 = "";
                part3 +=        "<span class=\"form-required\">*</span></div></div>";
                part3 +=        "<div><label>PROFESIÓN</label><div class=\"div-required\">";

                return part3;
            }
        }

        public string vwMFParte12
        {
            get
            {
                string part3 = "";
                part3 +=        "<span class=\"form-required\">*</span></div></div>";
                part3 +=        "<div><label>UNIVERSIDAD</label><div class=\"div-required\">";

                return part3;
            }
        }

        public string vwMFParte13
        {
            get
            {
                string part3 = "";
                // UNIVERSIDAD is closed without an asterisk, and so are DIRECCIÓN and BARRIO in
                // the next two parts.
                part3 +=        "</div></div>";
                part3 +=        "<div><label>DIRECCIÓN</label><div class=\"div-required\">";

                return part3;
            }
        }

        public string vwMFParte14
        {
            get
            {
                string part3 = "";
                part3 +=        "</div></div>";
                part3 +=        "<div><label>BARRIO</label><div class=\"div-required\">";

                return part3;
            }
        }

        public string vwMFParte15
        {
            get
            {
                string part3 = "";
                part3 +=        "</div></div>";
                // Opens a flex row so NÚMERO DE HIJOS and ESTRATO, which vwMFParte16 adds with a
                // 20px left margin, share one line.
                part3 +=        "<div style=\"display: flex\"><div><label>NÚMERO DE HIJOS</label><div class=\"div-required\">";

                return part3;
            }
        }

        public string vwMFParte16
        {
            get
            {
                string part3 = "";
                part3 +=        "<span class=\"form-required\">*</span></div></div>";
                part3 +=        "<div style=\"margin-left: 20px;\"><label>ESTRATO</label><div class=\"div-required\">";


                return part3;
            }
        }

        public string vwMFParte17
        {
            get
            {
                string part3 = "";

                part3 +=        "<span class=\"form-required\">*</span></div></div>";
                // After ESTRATO's asterisk, these closings end the flex row and the second column.
                // The third column has no borderColum class and opens with TELÉFONO.
                part3 +=        "</div></div><div class=\"four columns webform\" style=\"padding: 5px\">";
                part3 +=        "<div><label>TELÉFONO</label><div class=\"div-required\">";

                return part3;
            }
        }

        public string vwMFParte18
        {
            get
            {
                string part3 = "";
                // TELÉFONO is closed without an asterisk; CELULAR, opened here, gets one from
                // vwMFParte19.
                part3 +=        "</div></div>";
                part3 +=        "<div><label>CELULAR</label><div class=\"div-required\">";

                return part3;
            }
        }

        public string vwMFParte19
        {
            get
            {
                string part3 = "";
                part3 +=        "<span class=\"form-required\">*</span></div></div>";
                // Opens a flex row holding EPS and, from vwMFParte21, RH.
                part3 +=        "<div style=\"display: flex\"><div><label for=\"edit-submitted-step-one-region-gym-gymid\">EPS</label>";
                part3 +=        "<div class=\"div-required\">";

                return part3;
            }
        }

        public string vwMFParte20
        {
            get
            {
                string part3 = "";
                // Closes only EPS's div-required, so content written before vwMFParte21 still sits
                // in the EPS block after the asterisk.
                part3 +=        "<span class=\"form-required\">*</span></div>";

                return part3;
            }
        }

        public string vwMFParte21
        {
            get
            {
                string part3 = "";
                // Closes the EPS block and opens RH with a 20px left margin; its div-required is
                // limited to 90% width.
                part3 +=        "</div>";
                part3 +=        "<div style=\"margin-left: 20px;\"><label for=\"edit-submitted-step-one-region-gym-gymid\">RH</label>";
                part3 +=        "<div class=\"div-required\" style=\"width: 90%\">";

                return part3;
            }
        }

        public string vwMFParte22
        {
            get
            {
                string part3 = "";
                // Closes RH's div-required, the RH div and the flex row, then opens SALUD
                // PREPAGADA with a 2px top margin.
                part3 +=        "<span class=\"form-required\">*</span></div></div></div>";
                part3 +=        "<div style=\"margin-top: 2px;\"><label>SALUD PREPAGADA</label>";
                part3 +=        "<div class=\"div-required\">";
                return part3;
            }
        }

        public string vwMFParte23
        {
            get
            {
                string part3 = "";
                // Like vwMFParte20, closes only the div-required, so the next gap stays inside the
                // SALUD PREPAGADA div until vwMFParte24 closes it.
                part3 +=        "<span class=\"form-required\">*</span></div>";

                return part3;
            }
        }

        public string vwMFParte24
        {
            get
            {
                string part3 = "";
                part3 +=        "</div>";
                // LLAMAR A and TELÉFONO DE EMERGENCIA (vwMFParte25) are both closed without an
                // asterisk.
                part3 +=        "<div style=\"margin-top: 5px;\"><label>LLAMAR A</label>";
                part3 +=        "<div class=\"div-required\">";

                return part3;
            }
        }

        public string vwMFParte25
        {
            get
            {
                string part3 = "";
                part3 +=        "</div></div>";
                part3 +=        "<div><label>TELÉFONO DE EMERGENCIA</label>";
                part3 +=        "<div class=\"div-required\">";

                return part3;
            }
        }

        public string vwMFParte26
        {
            get
            {
                string part3 = "";
                // Closes the emergency phone's div-required and field div, the third column and
                // the BorderBottom row. That leaves the seven layout divs from vwMFParte1.
                part3 +=        "</div></div></div></div>";

                return part3;
            }
        }

        public string vwMFParte27
        {
            get
            {
                string part3 = "";
                // Opens an inline box holding one radio-style item below the three columns;
                // vwMFParte28 closes both.
                part3 +=        "<div style=\"display: -webkit-inline-box\"><div class=\"form-item form-type-radio form-item-submitted-step-two-region-personal-male\">";

                return part3;
            }
        }

        public string vwMFParte28
        {
            get
            {
                string part3 = "";
                // The terms link is relative to the page URL and opens in a new tab through target
                // _blank.
                part3 += "</div></div><br /><br />";
                part3 += "<label class=\"option\" style=\"margin: 0px auto; width: 100%;\"><small id=\"linkterminos\">";
                part3 += "<a href=\"../Autoregistro/Terminos.aspx\" target=\"_blank\"><u>CONTRATO, AUTORIZACIÓN Y POLÍTICA DE TRATAMIENTO DE DATOS</u></a></small></label>";

                return part3;
            }
        }

        public string vwMFParte29
        {
            get
            {
                string part3 = "";
                part3 += "<br /><br />";
                // Opens the buttons row and its twelve-column cell; anything written before
                // vwMFParte30 lands in that cell.
                part3 += "<div class=\"row webform-buttons\"><div class=\"twelve columns\">";
                return part3;
            }
        }

        public string vwMFParte30
        {
            get
            {
                string part3 = "";

                // Worked count: the buttons cell and row (2) plus the seven layout divs from
                // vwMFParte1 make nine. The mobile form therefore balances when all parts are used
                // in order.
                part3 += "</div></div></div></div></div></div></div></div></div>";

                return part3;
            }
        }

        #endregion

        #region Vista Web
        
        public string vwBreadcrumbs
        {
            get
            {
                // Relative hrefs resolve against the emitting page's URL; the Mi Cuenta and
                // Actualizar Datos crumbs point to '#'.
                string breadcrumbs = "<div id=\"Breadcrumbs\" class=\"grey lighten-4 \" ><div class=\"container\"><div class=\"row\"><div class=\"col s12 m12 l12\"><h5 class=\"breadcrumbs-title\">Inicio</h5><ol class='breadcrumb'><li><a href='../Principal/Principal.aspx'>Cliente</a></li><li><a href='#'>Mi Cuenta</a></li><li><a href='#'>Actualizar Datos</a></li></ol></div></div></div></div>";
                return breadcrumbs;
            }
        }

        public string vwScript
        {
            get
            {
                // On DOMContentLoaded, calls abrirLoadingModal with a callback. The callback sets
                // up DataTables with Spanish texts on .compTabla, shows any pending error, and
                // calls cerrarLoadingModal last.
                string script = "<script type=\"text/javascript\"> \n";
                script += "document.addEventListener('DOMContentLoaded', function () { \n";
                script += "abrirLoadingModal(function(){ \n";
                script += "$('.compTabla').dataTable({ \n";
                script += "language: { \n";
                script += "sZeroRecords: \"No se encontraron registros coincidentes\",\n";
                script += "sProcessing: \"Procesando...\",\n";
                // DataTables replaces _START_, _END_, _TOTAL_ and _MAX_ itself; they must stay
                // literal in the C# string.
                script += "sEmptyTable: \"No hay datos disponibles en la tabla\",\n";
                script += "sInfo: \"Registros ( _START_ de _END_ ) total _TOTAL_\",\n";
                script += "sInfoEmpty: \"Registros ( 0 )\",\n";
                script += "sInfoFiltered: \"(Filtrados de _MAX_)\",\n";
                script += "sDecimal: \",\",\n";
                script += "sLoadingRecords: \"Cargando...\",\n";
                script += "sSearch: \"Filtrar\",\n";
                script += "paginate: {\n";
                script += "sFirst: \"Primero\",\n";
                script += "sLast: \"Último\",\n";
                script += "sNext: \"Siguiente\",\n";
                script += "sPrevious: \"Anterior\",\n";
                script += "}\n";
                script += "}\n";
                script += "});\n";
                // For a hidden value 'Aviso,Datos guardados', abrirError gets 'Aviso' and 'Datos
                // guardados'. Text after a second comma is dropped, and an empty value skips the
                // call.
                script += "var mensajeError = $(\"#ContentPlaceHolder1_hdMensajeError\").val();\n";
                script += "if (mensajeError.length > 0)\n";
                script += "var mensaje = mensajeError.split(',');\n";
                script += "if (mensajeError != \"\")\n";
                script += "abrirError(mensaje[0], mensaje[1]);\n";
                script += "cerrarLoadingModal();\n";
                script += "});\n";
                script += "});\n";
                script += "</script>";

                return script;
            }
        }


        public string vwGSParte1
        {
            get
            {
                // vwGSParte2 starts by closing this div, so message markup belongs between these
                // two parts.
                string Part1 = "<div id=\"DivMensaje\" class=\"divInhabilitado\">";
                return Part1;
            }
        }

        public string vwGSParte2
        {
            get
            {
                // After the title and intro rows, opens the outer form row and the first of three
                // m4 columns, with a nested row and the email input-field.
                string Part2 = "";
                Part2 += "</div>";
                Part2 += "<div class=\"row\">";
                Part2 += "<div class=\"col m12 s12\"><div class=\"input-field center-align\"><h5>Actualizar Datos</h5></div></div>";
                Part2 += "</div>";
                Part2 += "<div class=\"row\"><div class=\"input-field col m3 s12\"></div>";
                Part2 += "<div class=\"col m6 s12 center-align\"><h6>Estimado usuario, diligencie los datos personales a continuación con el fin de mantenerlos actualizados en el gimnasio.</h6></div>";
                Part2 += "<div class=\"input-field col m3 s12\"></div></div>";
                Part2 += "<div class=\"row\"><div class=\"input-field col m4 s12 center-align\"><div class=\"row\">";
                Part2 += "<div class=\"input-field col m12 s12 \">";

                return Part2;
            }
        }

        public string vwGSParte3
        {
            get
            {
                // Each label closes the input-field holding its field and opens the next one.
                // Materialize wants the input before its label, and the for value must equal the
                // field's id.
                string Part3 = "<label for=\"txt_Correo\">Correo Electronico</label></div>";
                Part3 += "<div class=\"input-field col m12 s12 \">";

                return Part3;
            }
        }

        public string vwGSParte4
        {
            get
            {
                // After the confirmation email, opens a gender block: a label cell, then a cell
                // for the first option that vwGSParte5 separates from the second.
                string Part4 = "<label for=\"txt_Correo_Confirm\">Confirmar Correo Electronico</label></div>";
                Part4 += "<div class=\"input-field col m12 s12 \">";
                Part4 += "<div class=\"row\"><div class=\"col m12 s12\">";
                Part4 += "<label>Genero</label>";
                Part4 += "</div><div class=\"col m12 s12\">";

                return Part4;
            }
        }

        public string vwGSParte5
        {
            get
            {
                string Part5 = "</div><div class=\"col m12 s12\">";

                return Part5;
            }
        }

        public string vwGSParte6
        {
            get
            {
                // Closes the second gender cell, its row and input-field, then opens the birth
                // date block with an h6 heading and the first date cell.
                string Part6 = "</div></div></div>";
                Part6 += "<div class=\"input-field col m12 s12 \">";
                Part6 += "<div class=\"row\"><div class=\"input-field col m12 s12\">";
                Part6 += "<h6>Fecha de Nacimiento</h6></div>";
                Part6 += "<div class=\"input-field col m12 s12\">";

                return Part6;
            }
        }

        public string vwGSParte7
        {
            get
            {
                // vwGSParte7 and vwGSParte8 each end one date cell and open the next, so the web
                // layout gives the date three cells.
                string Part7 = "</div>";
                Part7 += "<div class=\"input-field col m12 s12\">";

                return Part7;
            }
        }

        public string vwGSParte8
        {
            get
            {
                string Part8 = "</div>";
                Part8 += "<div class=\"input-field col m12 s12\">";

                return Part8;
            }
        }

        public string vwGSParte9
        {
            get
            {
                // Closes the third date cell, the date row and its input-field, then opens the
                // input-field for the names.
                string Part9 = "</div></div></div>";
                Part9 += "<div class=\"input-field col m12 s12 \">";

                return Part9;
            }
        }

        public string vwGSParte10
        {
            get
            {
                string Part10 = "<label for=\"txt_Nombres\">Nombres</label></div>";
                Part10 += "<div class=\"input-field col m12 s12 \">";

                return Part10;
            }
        }

        public string vwGSParte11
        {
            get
            {
                // After the surname label, three closings end its input-field, the nested row and
                // the first m4 column. The second column opens with the transport heading and its
                // cell.
                string Part11 = "<label for=\"txt_Apellidos\">Apellidos</label></div></div></div>";
                Part11 += "<div class=\"input-field col m4 s12 center-align\"><div class=\"row\">";
                Part11 += "<div class=\"col m12 s12 \">";
                Part11 += "<div class=\"row\">";
                Part11 += "<div class=\"input-field col m12 s12\"><h6>Medio de Transporte</h6></div>";
                Part11 += "<div class=\"input-field col m12 s12\">";

                return Part11;
            }
        }

        public string vwGSParte12
        {
            get
            {
                // Closes the transport block and repeats the heading-plus-cell pattern for
                // profession; vwGSParte15 to vwGSParte17 reuse it for barrio, children and
                // estrato.
                string Part12 = "</div></div></div>";
                Part12 += "<div class=\"col m12 s12 \">";
                Part12 += "<div class=\"row\">";
                Part12 += "<div class=\"input-field col m12 s12\"><h6>Profesión</h6></div>";
                Part12 += "<div class=\"input-field col m12 s12\">";

                return Part12;
            }
        }

        public string vwGSParte13
        {
            get
            {
                // Closes the profession block and opens a plain input-field, so university and
                // address get floating labels instead of h6 headings.
                string Part13 = "</div></div></div>";
                Part13 += "<div class=\"input-field col m12 s12 \">";

                return Part13;
            }
        }

        public string vwGSParte14
        {
            get
            {
                string Part14 = "<label for=\"txt_Universidad\">Universidad</label></div>";
                Part14 += "<div class=\"input-field col m12 s12 \">";

                return Part14;
            }
        }

        public string vwGSParte15
        {
            get
            {
                string Part15 = "<label for=\"txt_Direccion\">Dirección</label></div>";
                Part15 += "<div class=\"col m12 s12 \">";
                Part15 += "<div class=\"row\">";
                Part15 += "<div class=\"input-field col m12 s12\"><h6>Barrio</h6></div>";
                Part15 += "<div class=\"input-field col m12 s12\">";

                return Part15;
            }
        }

        public string vwGSParte16
        {
            get
            {
                string Part16 = "</div></div></div>";
                Part16 += "<div class=\"col m12 s12 \">";
                Part16 += "<div class=\"row\">";
                Part16 += "<div class=\"input-field col m12 s12\"><h6>Numero de Hijos</h6></div>";
                Part16 += "<div class=\"input-field col m12 s12\">";

                return Part16;
            }
        }

        public string vwGSParte17
        {
            get
            {
                string Part17 = "</div></div></div>";
                Part17 += "<div class=\"col m12 s12 \">";
                Part17 += "<div class=\"row\">";
                Part17 += "<div class=\"input-field col m12 s12\"><h6>Estrato</h6></div>";
                Part17 += "<div class=\"input-field col m12 s12\">";

                return Part17;
            }
        }

        public string vwGSParte18
        {
            get
            {
                // Closes the estrato block, the nested row and the second m4 column, then opens
                // the third column with the telephone input-field.
                string Part18 = "</div></div></div>";
                Part18 += "</div></div>";
                Part18 += "<div class=\"input-field col m4 s12 center-align\"><div class=\"row\">";
                Part18 += "<div class=\"input-field col m12 s12 \">";

                return Part18;
            }
        }

        public string vwGSParte19
        {
            get
            {
                string Part19 = "<label for=\"txt_Telefono\">Telefono</label></div>";
                Part19 += "<div class=\"input-field col m12 s12 \">";

                return Part19;
            }
        }

        public string vwGSParte20
        {
            get
            {
                // After the cell-phone label, opens the EPS block. vwGSParte21 adds its second
                // cell, and vwGSParte22 closes it and opens RH.
                string Part20 = "<label for=\"txt_Celular\">Celular</label></div>";
                Part20 += "<div class=\"col m12 s12\">";
                Part20 += "<div class=\"row\">";
                Part20 += "<div class=\"input-field col m12 s12\"><h6>Eps</h6></div>";
                Part20 += "<div class=\"input-field col m12 s12\">";

                return Part20;
            }
        }

        public string vwGSParte21
        {
            get
            {
                string Part21 = "</div>";
                Part21 += "<div class=\"input-field col m12 s12\">";

                return Part21;
            }
        }

        public string vwGSParte22
        {
            get
            {
                string Part22 = "</div></div></div>";
                Part22 += "<div class=\" col m12 s12\">";
                Part22 += "<div class=\"row\">";
                Part22 += "<div class=\"input-field col m12 s12\"><h6>RH</h6></div>";
                Part22 += "<div class=\"input-field col m12 s12\">";

                return Part22;
            }
        }

        public string vwGSParte23
        {
            get
            {
                // Closes the RH block and opens Salud Prepagada, whose two cells are split by
                // vwGSParte24; vwGSParte25 closes it and opens the call-to input-field.
                string Part23 = "</div></div></div>";
                Part23 += "<div class=\" col m12 s12\">";
                Part23 += "<div class=\"row\">";
                Part23 += "<div class=\"input-field col m12 s12\"><h6>Salud Prepagada</h6></div>";
                Part23 += "<div class=\"input-field col m12 s12\">";

                return Part23;
            }
        }

        public string vwGSParte24
        {
            get
            {
                string Part24 = "</div>";
                Part24 += "<div class=\"input-field col m12 s12\">";

                return Part24;
            }
        }

        public string vwGSParte25
        {
            get
            {
                string Part25 = "</div></div></div>";
                Part25 += "<div class=\"input-field col m12 s12 \">";

                return Part25;
            }
        }

        public string vwGSParte26
        {
            get
            {
                string Part26 = "<label for=\"txt_Llamar_A\">Llamar a:</label></div>";
                Part26 += "<div class=\"input-field col m12 s12 \">";

                return Part26;
            }
        }

        public string vwGSParte27
        {
            get
            {
                // Four closings end the emergency input-field, the nested row, the third column
                // and the outer form row from vwGSParte2. A full-width row and column then open
                // for the terms.
                string Part27 = "<label for=\"txt_Telefono_Emergencia\">Telefono de Emergencia</label>";
                Part27 += "</div></div></div></div>";
                Part27 += "<div class=\"row\">";
                Part27 += "<div class=\"col m12 s12\">";

                return Part27;
            }
        }

        public string vwGSParte28
        {
            get
            {
                // Opens a nested row with a first cell; vwGSParte29 closes it, adds the terms link
                // cell that opens in a new tab, and closes the nested row.
                string Part28 = "<div class=\"row\">";
                Part28 += "<div class=\"input-field col m12 s12\">";

                return Part28;
            }
        }

        public string vwGSParte29
        {
            get
            {
                string Part29 = "</div>";
                Part29 += "<div class=\"input-field col m12 s12\">";
                Part29 += "<a href=\"../Autoregistro/Terminos.aspx\" target=\"_blank\">";
                Part29 += "<u>Contrato, Autorización y Política de Tratamiento de Datos</u></a></div></div>";

                return Part29;
            }
        }

        public string vwGSParte30
        {
            get
            {
                // Closes the full-width column and row from vwGSParte27, then opens a centered row
                // and column for the buttons area.
                string Part30 = "</div></div>";
                Part30 += "<div class=\"row\"><div class=\"col m12 s12 center-align\">";
                return Part30;
            }
        }

        public string vwGSParte31
        {
            get
            {
                // Lays out four m3 cells (3+3+3+3 = 12): an empty one, then a centered one left
                // open. vwGSParte32 swaps it for a second centered cell, and vwGSParte33 adds the
                // last empty cell and closes the row.
                string Part31 = "<div class=\"row\">";
                Part31 += "<div class='input-field col m3 s12 '></div>";
                Part31 += "<div class='input-field col m3 s12 center-align'>";
                return Part31;
            }
        }

        public string vwGSParte32
        {
            get
            {
                string Part32 = "</div>";
                Part32 += "<div class='input-field col m3 s12 center-align'>";

                return Part32;
            }
        }

        public string vwGSParte33
        {
            get
            {
                string Part33 = "</div>";
                Part33 += "<div class='input-field col m3 s12'></div>";
                Part33 += "</div>";
                return Part33;
            }
        }

        public string vwGSParte34
        {
            get
            {
                // Closes the centered column and row opened in vwGSParte30, ending the web form.
                string Part34 = "</div></div>";
                return Part34;
            }
        }
        #endregion
    }
}
