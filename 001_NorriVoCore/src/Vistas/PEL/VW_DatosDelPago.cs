/*
 * Supplies the fixed HTML and script pieces of a payment-details page: a loading popup, a page
 * header, a three-column card form and a step indicator. The form covers the payment method, the
 * card, and the cardholder's document and contact data. Most sections end with an open container
 * or an open div-required wrapper, so the caller can write its own control or value there before
 * the next section. The numeric order of the sections is therefore the order of output.
 */
namespace NorriVo.Core.Vistas.PEL
{
    public class VW_DatosDelPago
    {
        /// <summary>
        /// An empty breadcrumb bar with a fixed height of 78px, so the layout keeps that space
        /// without any breadcrumb links.
        /// </summary>
        public string vwBreadCrum { get { return "<div id='Breadcrumbs' class='grey lighten-4' style='height:78px;'></div>"; } }

        public string vwJS
        {
            get
            {
                // On page ready the script hides every .divPopup. Changing the payment method
                // list, rendered with the id ContentPlaceHolder1_ddl_MedioDePago, calls
                // mostrarCarga, which shows the popup again. Nothing in this script hides it
                // afterwards.
                string conex =
                "<script type='text/javascript'> " +
                    "$(document).ready(function () " +
                    "{ " +
                        "$('.divPopup').hide(); " +
                        "$('#ContentPlaceHolder1_ddl_MedioDePago').change(function () " +
                        "{ " +
                            "mostrarCarga(); " +
                        "}); " +
                    "}); " +

                    "function mostrarCarga() " +
                    "{ " +
                        "$('.divPopup').show(); " +
                    "}" +

                "</script>";
                return conex;
            }
        }
        /// <summary>
        /// Popup markup matched by the .divPopup selector in vwJS, with a PROCESANDO title and a
        /// wait message.
        /// </summary>
        public string vwSeccion1 { get { return "<div class='divPopup'>" +
            "<div id='progressBar'> "+
            "<p class='TituloPopup'> "+
            "PROCESANDO ... " +
            "</p> " +
            "<p class='TextoPopup'> "+
            "Estamos procesando la información de su pago, por favor espera un momento.<br /> " + 
            "</p> " + 
            "<img alt=' ' /></div></div>"; } }

        /// <summary>
        /// Opens the page shell and ends inside the h1 page title, so the caller writes the title
        /// next; vwSeccion3 closes the h1 and the header.
        /// </summary>
        public string vwSeccion2 { get { return "<div class='html not-front not-logged-in no-sidebars page-node page-node- page-node-6 node-type-webform puregym-anonymous  section-join'>"+
            "<div class='site-wrapper'> "+
            "<div class='site-body-wrapper'>" +
            "<div class='page-header-wrapper'>" + 
            "<div class='row'>" +
            "<div class='title-region twelve columns'> "+
            "<div id='div-title'><h1 class='page-title' id='tituloActDat'>"; } }

        public string vwSeccion3 { get { return "</h1></div></div></div></div>"+
            "<div class='row'>"+
            "<div id='main' class='twelve columns'> "+
            "<div id='node-6' class='node node-webform view-mode-full'> "+
            "<div class='webform-client-form' id='webform-client-form-6'> "+
            "<br />"; } }

        /// <summary>
        /// vwSeccion4 and vwSeccion5 wrap the ul of stage markers, which the caller fills with list
        /// items.
        /// </summary>
        public string vwSeccion4 { get { return "<div class='form-item webform-component webform-component-markup' id='webform-component-step-one-header-region--stage-one-header-col--step-one-header'> "+
            "<ul class='stage-markers'>"; } }

        public string vwSeccion5 { get { return "</ul></div>"; } }

        /// <summary>
        /// vwSeccion6 opens DivMensaje for a message, and vwSeccion7 closes it.
        /// </summary>
        public string vwSeccion6 { get { return "<div id='DivMensaje'>"; } }

        public string vwSeccion7 { get { return "</div>"; } }

        /// <summary>
        /// Intro text asks the user to check their data and, if they are not the cardholder, to
        /// enter the cardholder's data. It then opens a flex container that stays open for the
        /// sections that follow.
        /// </summary>
        public string vwSeccion8 { get { return "<div class='row webform join_select_gym'> "+
          "<div class='twelve columns'>"+
          "<div id='subtituloActDat'>" +
          "<p>" +
          "Estimado usuario, por favor diligencie el siguiente formulario y verifique que sus datos sean correctos."+
          "</p>"+
          "<p>" +
          "Si usted no es el titular de la tarjeta, por favor diligencie el formulario con los datos del titular."+
          "</p>"+
          "</div>"+
          "</div>"+
          "</div>"+
          "<div style='display: flex;'>"; } }


        /// <summary>
        /// Sections 9 to 29 follow one pattern: a label, then an open div-required wrapper,
        /// sometimes with a narrower DDLcentrado box, where the caller places the input. The span
        /// with an asterisk in sections such as 13, 15, 17 and 18 marks the field as required,
        /// followed by the closing tags.
        /// </summary>
        public string vwSeccion9 { get { return "<label>"+
            "MEDIO DE PAGO"+
            "</label>"+
            "<div class='div-required'>"; } }

        public string vwSeccion10 { get { return "<div class='FormCentrado' style='width: 100%; margin-top: 3.5%'>"; } }

        public string vwSeccion11 { get { return "<div class='four columns webform' id='column-zero' style='width: 33%; padding: 10px;'>"; } }

        /// <summary>
        /// Saved-card choice ends inside a full-width DDLcentrado box within div-required.
        /// vwSeccion13 closes both and then opens a plain div for the new-card fields.
        /// </summary>
        public string vwSeccion12 { get { return "<label>" +
            "PAGAR CON ESTA TARJETA PREVIAMENTE INSCRITA" +
            "</label>" +
            "<div class='div-required'>"+
            "<div class='DDLcentrado' style='width: 100%'>"; } }

        public string vwSeccion13 { get { return "</div> "+
            "<span class='form-required'>*</span>"+
            "</div>"+
            "<div>" +
            "<br />"; } }

        public string vwSeccion14 { get { return "<div class='form-item webform-component webform-component-textfield'>" +
            "<label>"+
            "NÚMERO DE TARJETA DE CRÉDITO" +
            "</label>" +
            "<div class='div-required'>"; } }

        /// <summary>
        /// Closes the card number field and opens the expiry date block, ending inside its first
        /// inner div. vwSeccion16 closes that div, adds an empty second one and ends the block
        /// before the CVV2 field.
        /// </summary>
        public string vwSeccion15 { get { return "<span class='form-required'>*</span>"+
            "</div>"+
            "</div>"+
            "<div>" +
            "<label>"+
            "FECHA DE VENCIMIENTO"+
            "</label>"+
            "<div class='ddls_Fecha'>"+
            "<div>"; } }

        public string vwSeccion16 { get { return "</div>"+
            "<div></div>"+
            "</div>"+
            "</div>"+
            "<div class='form-item webform-component webform-component-textfield'>" +
            "<label>" +
            "CÓDIGO DE SEGURIDAD CVV2"+
            "</label>" +
            "<div class='div-required'>"; } }

        public string vwSeccion17 { get { return "<span class='form-required'>*</span>" +
            "</div>"+
            "</div>"+
            "<div class='form-item webform-component webform-component-textfield'>" +
            "<label>" +
            "¿ DIFERIR A CUÁNTAS CUOTAS ?"+
            "</label>" +
            "<div class='div-required'>"; } }

        public string vwSeccion18 { get { return "<span class='form-required'>*</span>" +
            "</div>" +
            "</div>"; } }

        /// <summary>
        /// Bank selection uses a fixed 350px box instead of the full-width one; vwSeccion20 closes
        /// it and opens the person-type field.
        /// </summary>
        public string vwSeccion19 { get { return "<div class='form-item webform-component webform-component-textfield'>" +
            "<label>" +
            "SELECCIONE SU BANCO"+
            "</label>" +
            "<div class='div-required'>"+
            "<div class='DDLcentrado' style='width: 350px'>"; } }

        public string vwSeccion20 { get { return "</div>"+
            "<span class='form-required'>*</span>"+
            "</div>"+
            "</div>" +
            "<div class='form-item webform-component webform-component-textfield'>" +
            "<label>" +
            "TÍPO DE PERSONA"+
            "</label>" +
            "<div class='div-required'>"; } }

        public string vwSeccion21 { get { return "<div class='form-item webform-component webform-component-textfield'>" +
            "<label>" +
            "SELECCIONE TARJETA"+
            "</label>" +
            "<div class='div-required'>"; } }

        /// <summary>
        /// Starts the second 33% column with the document type list; vwSeccion26 starts the third,
        /// set apart by a dotted left border.
        /// </summary>
        public string vwSeccion22 { get { return "<div class='four columns webform plan-summary' style='width: 33%; margin-bottom: 10px; padding: 10px;'>" +
            "<div class='form-item webform-component webform-component-textfield'>"+
            "<label>"+
            "TIPO DE DOCUMENTO"+
            "</label>"+
            "<div class='div-required'>"+
            "<div class='DDLcentrado' style='width: 100%'>"; } }

        public string vwSeccion23 { get { return "<div class='form-item webform-component webform-component-textfield'>" +
            "<label>" +
            "DOCUMENTO DEL TITULAR DE LA TARJETA"+
            "</label>" +
            "<div class='div-required'>"; } }

        public string vwSeccion24 { get { return "<div class='form-item webform-component webform-component-textfield'>" +
            "<label>" +
            "CORREO DEL TITULAR DE LA TARJETA"+
            "</label>" +
            "<div class='div-required'>"; } }

        public string vwSeccion25 { get { return "<div class='form-item webform-component webform-component-textfield'>" +
            "<label>" +
            "DIRECCIÓN DEL TITULAR"+
            "</label>" +
            "<div class='div-required'>"; } }

        public string vwSeccion26 { get { return "<div class='four columns webform plan-summary' style='width: 33%; margin-bottom: 10px; padding: 10px; border-left: dotted 2px #e3e3e3;'>" +
            "<div class='form-item webform-component webform-component-textfield'>"+
            "<label>"+
            "NOMBRES DEL TITULAR DE LA TARJETA"+
            "</label>"+
            "<div class='div-required'>"; } }

        public string vwSeccion27 { get { return "<div class='form-item webform-component webform-component-textfield'>" +
            "<label>" +
            "APELLIDOS DEL TITULAR DE LA TARJETA"+
            "</label>" +
            "<div class='div-required'>"; } }

        public string vwSeccion28 { get { return "<div class='form-item webform-component webform-component-textfield'>" +
            "<label>" +
            "CELULAR DEL TITULAR"+
            "</label>" +
            "<div class='div-required'>"; } }

        public string vwSeccion29 { get { return "<div class='form-item webform-component webform-component-textfield'>" +
            "<label>" +
            "TELÉFONO DEL TITULAR"+
            "</label>" +
            "<div class='div-required'>"; } }

        /// <summary>
        /// vwSeccion30 opens the button row. vwSeccion31 closes its inner box and adds a three-item
        /// step bar whose middle item is active, marking the second step.
        /// </summary>
        public string vwSeccion30 { get { return "<div class='row webform-buttons'>"+
            "<div class='FormCentrado'>"; } }

        public string vwSeccion31 { get { return "</div>" +
            "<div class='twelve columns'>"+
            "<nav id='navlist' style='margin: 0; margin-left: 0 !important; width: auto'>"+
            "<ul>"+
            "<li class='inactive'></li>" +
            "<li class='active'></li>"+
            "<li class='inactive'></li>"+
            "</ul>"+
            "</nav>"; } }

        /// <summary>
        /// Nine closing div tags in one string, innermost first.
        /// </summary>
        public string vwSeccion32 { get { return "</div></div></div></div></div></div></div></div></div>"; } }


        public string vwSeccion33 { get { return "<div class='row'> "+
             "<div class='col m12 s12'>"+
                 "<h4 class='tituloVistaCliente'>RESUMEN DE PAGO</h4>"+
             "</div></div>"; } }
        /// <summary>
        /// The same instructions as vwSeccion8, in a single paragraph without the layout wrappers.
        /// </summary>
        public string vwSeccion34 { get { return "<p>"+
            "Estimado usuario, por favor diligencie el siguiente formulario y verifique que sus datos sean correctos. Si usted no es el titular de la tarjeta, por favor diligencie el formulario con los datos del titular."+
            "</p>";
        } }
    }
}
