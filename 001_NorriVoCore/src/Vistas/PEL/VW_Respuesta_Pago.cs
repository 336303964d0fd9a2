/*
 * Supplies the fixed HTML pieces of a payment result page: a loading popup, a page header, a
 * receipt and a closing step bar. The receipt lists company, buyer, plan and transaction fields in
 * two blocks. The receipt sections chain: each one closes the previous value's span and paragraph,
 * prints the next field name and ends inside a new span. The caller therefore writes each value
 * between two consecutive sections.
 */
namespace NorriVo.Core.Vistas.PEL
{
    public class VW_Respuesta_Pago
    {
        /// <summary>
        /// The same empty 78px breadcrumb bar as in VW_DatosDelPago.
        /// </summary>
        public string vwBreadCrum { get { return "<div id='Breadcrumbs' class='grey lighten-4' style='height:78px;'></div>"; } }

        public string vwJS
        {
            get
            {
                // Hides .divPopup once the page is ready and defines mostrarCarga to show it
                // again; this script attaches mostrarCarga to no event.
                string conex =
                "<script type='text/javascript'> " +
                    "$(document).ready(function () " +
                    "{ " +
                        "$('.divPopup').hide(); " +
                    "});" +

                    "function mostrarCarga() " +
                    "{ " +
                        "$('.divPopup').show(); " +
                    "}" +

                "</script>";
                return conex;
            }
        }
        public string vwSeccion1 { get { return "<div class='divPopup'>" +
            "<div id='progressBar'> " +
            "<p class='TituloPopup'> " +
            "PROCESANDO ... " +
            "</p> " +
            "<p class='TextoPopup'> " +
            "Estamos procesando la información de su pago, por favor espera un momento.<br /> " +
            "</p> " +
            "<img alt=' ' /></div></div>"; } }

        /// <summary>
        /// Marks the page root as an AngularJS app named paymentSummary with the controller
        /// PaymentSummaryController. It then opens the header and ends inside the h1 for the
        /// caller's title.
        /// </summary>
        public string vwSeccion2 { get { return "<div class='html not-front not-logged-in no-sidebars page-node page-node- page-node-6 node-type-webform dralatix-anonymous  section-join' id='ng-app' ng-app='paymentSummary' ng-controller='PaymentSummaryController'>" +
            "<div class='site-wrapper'>" +
                "<div class='site-body-wrapper'>" +
                    "<header class='page-header-wrapper'>" +
                        "<div class='row'>" +
                            "<div class='title-region twelve columns'>" +
                                "<div id='div-title'><h1 class='page-title'>"; } }

        /// <summary>
        /// Closes the h1 and header, then opens the main column down to the form_pago container
        /// that holds the receipt.
        /// </summary>
        public string vwSeccion3 { get { return "</h1></div></div></div></header>" +
            "<div class='row'>" +
                "<div id='main' class='twelve columns'>" +
                    "<article id='node-6' class='node node-webform view-mode-full'>" +
                        "<div class='webform-client-form' id='form_pago'>"; } }


        /// <summary>
        /// Begins with three non-breaking spaces before the stage marker block; vwSeccion5 closes
        /// the list and both wrappers.
        /// </summary>
        public string vwSeccion4 { get { return "&nbsp;&nbsp;&nbsp;<div class='twelve columns'>" +
            "<div class='form-item webform-component webform-component-markup' id='webform-component-step-one-header-region--stage-one-header-col--step-one-header'>" +
                "<ul class='stage-markers'>"; } }

        public string vwSeccion5 { get { return "</ul></div></div>"; } }

        public string vwSeccion6 { get { return "<div id='DivMensaje'>"; } }

        /// <summary>
        /// Closes DivMensaje, then ends inside an anchor in the micuenta_ block. vwSeccion8 closes
        /// it and ends inside a span of a texto paragraph, which vwSeccion9 closes.
        /// </summary>
        public string vwSeccion7 { get { return "</div>" +
            "<div style='height: auto;'>"+
                "<div id='micuenta_'>"+
                    "<p>"+
                        "<a>"; } }

        public string vwSeccion8 { get { return "</a>"+
                "</p>"+
            "</div>"+
            "<p class='texto'>"+
                "<span>"; } }

        public string vwSeccion9 { get { return "</span></p>"; } }

        /// <summary>
        /// Opens the first receipt block, indented 4%, with NIT as its first field.
        /// </summary>
        public string vwSeccion10 { get { return "<div style='margin-left: 4%;'>"+
                "<p>"+
                    "NIT<br />"+
                    "<span>"; } }

        public string vwSeccion11 { get { return "</span>"+
                "</p>"+
                "<p>" +
                    "RAZON SOCIAL<br />" +
                    "<span>"; } }

        public string vwSeccion12 { get { return "</span>"+
                "</p>" +
                "<p>" +
                    "NOMBRES COMPRADOR<br />"+
                    "<span>"; } }

        public string vwSeccion13 { get { return "</span>"+
                "</p>" +
                "<p>" +
                    "CORREO COMPRADOR<br />"+
                    "<span>"; } }

        /// <summary>
        /// There is no vwSeccion14, so after vwSeccion13 (CORREO COMPRADOR) the next piece is
        /// vwSeccion15 (PLAN ADQUIRIDO).
        /// </summary>
        public string vwSeccion15 { get { return "</span>"+
                "</p>" +
                "<p>" +
                    "PLAN ADQUIRIDO<br />"+
                    "<span>"; } }

        public string vwSeccion16 { get { return "</span>"+
                "</p>" +
                "<p>" +
                    "SUCURSAL<br />"+
                    "<span>"; } }

        public string vwSeccion17 { get { return "</span>"+
                "</p>" +
                "<p>" +
                    "FECHA DE INICIO<br />"+
                    "<span>"; } }

        public string vwSeccion18 { get { return "</span>"+
                "</p>" +
                "<p>" +
                    "CONTACTO<br />"+
                    "<span>"; } }

        /// <summary>
        /// Closes the first block after CONTACTO and opens the second, starting with VALOR TOTAL.
        /// </summary>
        public string vwSeccion19 { get { return "</span>" +
                    "</p>"+
                "</div>" +
                "<div>" +
                    "<p>" +
                    "VALOR TOTAL<br />"+
                    "<span>"; } }

        public string vwSeccion20 { get { return "</span>"+
                "</p>" +
                "<p>" +
                    "VALOR IVA<br />"+
                    "<span>"; } }

        public string vwSeccion21 { get { return "</span>"+
                "</p>" +
                "<p>" +
                    "FECHA<br />"+
                    "<span>"; } }

        /// <summary>
        /// The span for the transaction state gets a 105% width, unlike the other value spans.
        /// </summary>
        public string vwSeccion22 { get { return "</span>"+
                "</p>" +
                "<p>" +
                    "ESTADO<br />"+
                    "<span style='width: 105%'>"; } }

        public string vwSeccion23 { get { return "</span>"+
                "</p>" +
                "<p>" +
                    "MOTIVO<br />"+
                    "<span>"; } }

        public string vwSeccion24 { get { return "</span>"+
                "</p>" +
                "<p>" +
                    "FRANQUICIA<br />"+
                    "<span>"; } }

        public string vwSeccion25 { get { return "</span>"+
                "</p>" +
                "<p>" +
                    "BANCO<br />"+
                    "<span>"; } }

        public string vwSeccion26 { get { return "</span>"+
                "</p>" +
                "<p>" +
                    "AUTORIZACIÓN / CUS<br />"+
                    "<span>"; } }

        public string vwSeccion27 { get { return "</span>"+
                "</p>" +
                "<p>" +
                    "RECIBO<br />"+
                    "<span>"; } }

        public string vwSeccion28 { get { return "</span>"+
                "</p>" +
                "<p>" +
                    "REFERENCIA<br />"+
                    "<span>"; } }

        /// <summary>
        /// The IP field name and its span carry leading spaces inside the string.
        /// </summary>
        public string vwSeccion29 { get { return "</span>" + 
                    "</p>" + 
                    "<p>" +
                    "    IP<br />" +
                    "    <span>"; } }

        /// <summary>
        /// vwSeccion31 follows vwSeccion29 with no vwSeccion30 between them; it closes the IP value
        /// and the second block.
        /// </summary>
        public string vwSeccion31 { get { return "</span>" +
                    "</p>"+
                "</div>"; } }

        /// <summary>
        /// Closes one more div, opens the button row and adds a three-item step bar with the last
        /// item active, marking the final step. vwSeccion33 closes the row's two divs.
        /// </summary>
        public string vwSeccion32 { get { return "</div>"+
                    "<div class='row webform-buttons'>" +
                        "<div class='twelve columns'>"+
                            "<nav id='navlist'>"+
                                "<ul>" +
                                    "<li class='inactive'></li>" +
                                    "<li class='inactive'></li>" +
                                    "<li class='active'></li>" +
                                "</ul>"+
                            "</nav>"; } }

        public string vwSeccion33 { get { return "</div></div>"; } }

        /// <summary>
        /// Closes the article and five enclosing divs in one string.
        /// </summary>
        public string vwSeccion34 { get { return "</article></div></div></div></div></div>"; } }

        /// <summary>
        /// A standalone title row reading RESUMEN DE TU TRANSACCIÓN.
        /// </summary>
        public string vwSeccion35 { get { return "<div class='row'>"+
                "<div class='col m12 s12'>"+
                    "<h4 class='tituloVistaCliente'>RESUMEN DE TU TRANSACCIÓN</h4>"+
                "</div>"+
            "</div>"; } }
    }
}
