/*
 * Builds the fixed HTML for the client page that changes the login password. It has three required
 * fields: current password, new password and its confirmation. The mobile layout has seven parts
 * and the web layout five, plus breadcrumbs and a table-and-error script, and getters share no
 * state. Parts open wrappers that later parts close, leaving gaps for inputs and buttons, so a
 * layout's parts must be written in ascending order.
 */
namespace NorriVo.Core.Vistas.Cliente.MiCuenta
{
    public class VWCambiarContraseña
    {
        /// <summary>
        /// The basic tags below return bare literals; pairing vwDiv with vwDivCierre is up to the
        /// caller.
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


        public string vwMFParte1
        {
            get
            {
                string part1 = "";
                // The outer div also carries the AngularJS attributes ng-app and ng-controller.
                // After the title and instructions, six divs and the article stay open, and
                // DivMensaje is opened last.
                part1 +=        "<div class=\"html not-front not-logged-in no-sidebars page-node page-node- page-node-6 node-type-webform ";
                part1 +=        "puregym-anonymous  section-join\" id=\"ng-app\" ng-app=\"paymentSummary\" ng-controller=\"PaymentSummaryController\">";
                // The messages wrapper opens and closes within this line, so it leaves nothing
                // open.
                part1 +=        "<div class=\"site-wrapper\"><div class=\"site-messages-wrapper\"><div class=\"row\"><div class=\"twelve columns\"></div></div></div>";
                part1 +=        "<div class=\"site-body-wrapper\"><header class=\"page-header-wrapper\"><div class=\"row\"><div class=\"title-region twelve columns\">";
                part1 +=        "<div id=\"div-title\"><h1 class=\"page-title\" id=\"tituloActDat\">CAMBIAR CONTRASEÑA</h1></div></div></div></header>";
                part1 +=        "<div class=\"row\"><div id=\"main\" class=\"twelve columns\"><article id=\"node-6\" class=\"node node-webform view-mode-full\">";
                part1 +=        "<div class=\"webform-client-form\" id=\"reg_form\" name=\"reg_form\"><div class=\"row webform join_select_gym\">";
                part1 +=        "<div class=\"twelve columns\"><div id=\"subtituloActDat\"><p>Estimado usuario, puede cambiar su contraseña de ingreso.<br />";
                part1 +=        "Por favor diligencie en el primer recuadro la contraseña actual.<br />";
                part1 +=        "Y en los dos siguientes recuadros escriba exactamente igual su nueva contraseña.</p>";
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
                // Closes DivMensaje, then opens the centered cambiarPass form and the
                // current-password field, ending inside its div-required.
                part2 +=        "</div><div id=\"cambiarPass\" class=\"FormCentrado\"><div><label>CONTRASEÑA ACTUAL</label>";
                part2 +=        "<div class=\"div-required\">";
               
                return part2;
            }
        }

        public string vwMFParte3
        {
            get
            {
                string part3 = "";
                // The asterisk closes the previous field's div-required and field div before the
                // next label, so each asterisk lands after the input it marks.
                part3 +=        " <span class=\"form-required\">*</span></div></div>";
                part3 +=        "<div><label>NUEVA CONTRASEÑA</label><div class=\"div-required\">";

                return part3;
            }
        }

        public string vwMFParte4
        {
            get
            {
                string part4 = "";
                part4 +=        "<span class=\"form-required\">*</span></div></div>";
                part4 +=        "<div><label>CONFIRMAR NUEVA CONTRASEÑA</label><div class=\"div-required\">";

                return part4;
            }
        }

        public string vwMFParte5
        {
            get
            {
                string part5 = "";
                // After the last asterisk, closes the confirmation field div and opens the buttons
                // row inside cambiarPass.
                part5 +=        "<span class=\"form-required\">*</span></div>";
                part5 +=        "</div><div class=\"row webform-buttons\">";

                return part5;
            }
        }

        public string vwMFParte6
        {
            get
            {
                string part6 = "";
                // Worked count: after vwMFParte5 three divs are open inside the article (buttons
                // row, cambiarPass, webform-client-form) and five outside it. This part closes the
                // three, the article, then the five, so the mobile page balances.
                part6 +=        "</div></div></div></article></div></div></div></div></div>";

                return part6;
            }
        }

        public string vwMFParte7
        {
            get
            {
                // Returns an empty string, so writing it adds nothing to the page.
                string part7 = "";

                return part7;
            }
        }

        #endregion

        #region Vista Web

        public string vwBreadcrumbs
        {
            get
            {
                // Relative hrefs resolve against the emitting page's URL; the Mi Cuenta and
                // Cambiar Contraseña crumbs point to '#'.
                string breadcrumbs = "<div id=\"Breadcrumbs\" class=\"grey lighten-4 \" ><div class=\"container\"><div class=\"row\"><div class=\"col s12 m12 l12\"><h5 class=\"breadcrumbs-title\">Inicio</h5><ol class='breadcrumb'><li><a href='../Principal/Principal.aspx'>Cliente</a></li><li><a href='#'>Mi Cuenta</a></li><li><a href='#'>Cambiar Contraseña</a></li></ol></div></div></div></div>";                       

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
                script +=       "document.addEventListener('DOMContentLoaded', function () { \n";
                script +=       "abrirLoadingModal(function(){ \n";
                script +=       "$('.compTabla').dataTable({ \n";
                script +=       "language: { \n";
                script +=       "sZeroRecords: \"No se encontraron registros coincidentes\",\n";
                script +=       "sProcessing: \"Procesando...\",\n";
                script +=       "sEmptyTable: \"No hay datos disponibles en la tabla\",\n";
                script +=       "sInfo: \"Registros ( _START_ de _END_ ) total _TOTAL_\",\n";
                script +=       "sInfoEmpty: \"Registros ( 0 )\",\n";
                script +=       "sInfoFiltered: \"(Filtrados de _MAX_)\",\n";
                script +=       "sDecimal: \",\",\n";
                script +=       "sLoadingRecords: \"Cargando...\",\n";
                script +=       "sSearch: \"Filtrar\",\n";
                script +=       "paginate: {\n";
                script +=       "sFirst: \"Primero\",\n";
                script +=       "sLast: \"Último\",\n";
                script +=       "sNext: \"Siguiente\",\n";
                script +=       "sPrevious: \"Anterior\",\n";
                script +=       "}\n";
                script +=       "}\n";
                script +=       "});\n";
                // The hidden value is split on commas: 'Error,Clave incorrecta' calls
                // abrirError('Error', 'Clave incorrecta'). An empty value skips the call.
                script +=       "var mensajeError = $(\"#ContentPlaceHolder1_hdMensajeError\").val();\n";
                script +=       "if (mensajeError.length > 0)\n";
                script +=       "var mensaje = mensajeError.split(',');\n";
                script +=       "if (mensajeError != \"\")\n";
                script +=       "abrirError(mensaje[0], mensaje[1]);\n";
                script +=       "cerrarLoadingModal();\n";
                script +=       "});\n";
                script +=       "});\n";
                script +=       "</script>";

                return script;
            }
        }

        public string vwGSParte1
        {
            get
            {
                // vwGSParte2 begins by closing this div, so message markup goes between the two
                // parts.
                string Part1 = "<div id=\"DivMensaje\" class=\"divInhabilitado\">";
                return Part1;
            }
        }

        public string vwGSParte2
        {
            get
            {
                // After closing DivMensaje, adds a title row and an intro row laid out as empty
                // m4, text m4, empty m4. It then opens a row with an empty m4 column and a
                // centered m4 column holding the first input-field.
                string Part2 =   "</div>";
                Part2 +=         "<div class=\"row\">";
                Part2 +=         "<div class=\"col m12 s12\"><div class=\"input-field center-align\"><h5>Cambiar Contraseña</h5></div></div>";
                Part2 +=         "</div>";
                Part2 +=         "<div class=\"row\"><div class=\"input-field col m4 s12\"></div>";
                Part2 +=         "<div class=\"col m4 s12 center-align\"><h6>Estimado usuario, puede cambiar su contraseña de ingreso.";
                Part2 +=         "Por favor diligencie en el primer recuadro la contraseña actual.";
                Part2 +=         "Y en los dos siguientes recuadros escriba exactamente igual su nueva contraseña.</h6></div>";
                Part2 +=         "<div class=\"input-field col m4 s12\"></div></div>";
                Part2 +=         "<div class=\"row\"><div class=\"input-field col m4 s12\"></div>";
                Part2 +=         "<div class=\"input-field col m4 s12 center-align\"><div class=\"row\">";
                Part2 +=         "<div class=\"input-field col m12 s12 \">";

                return Part2;
            }
        }

        public string vwGSParte3
        {
            get
            {
                // Each label follows its input inside input-field, as Materialize floating labels
                // need. The for value, ñ included, must equal the input's id.
                string Part3 =   "<label for=\"txt_Contraseña\">Contraseña Actual</label></div>";
                Part3 +=         "<div class=\"input-field col m12 s12\">";

                return Part3;
            }
        }

        public string vwGSParte4
        {
            get
            {
                string Part4 =   "<label for=\"txt_NuevaContraseña\">Nueva Contraseña</label></div>";
                Part4 +=         "<div class=\"input-field col m12 s12\">";                

                return Part4;
            }
        }

        public string vwGSParte5
        {
            get
            {
                // Closes the confirmation input-field, the nested row and the centered column,
                // adds the right empty m4 column and closes the row. It then opens a new row with
                // a centered full-width input-field that stays open for what follows.
                string Part5 =   "<label for=\"txt_NuevaContraseñaConf\">Confirmar Nueva Contraseña</label></div></div></div>";
                Part5 +=         "<div class=\"input-field col m4 s12\"></div></div>";
                Part5 +=         "<div class=\"row\">";
                Part5 +=         "<div class=\"input-field col m12 s12 center-align\">";

                return Part5;
            }
        }                
        #endregion
    }
}
