/*
 * Supplies the payment step of self-registration as HTML fragments. Each is a read-only property
 * that returns fixed text, with nothing kept between calls. Most fragments end inside an open
 * element (the title heading, a span or a form item) that a later fragment closes, so they only
 * give well-formed markup when written in order with values placed in the open slots. vwSeccion2
 * to vwSeccion14 build the title and purchase summary, vwSeccion14 to vwSeccion21 the recurring,
 * single and cash payment options, and vwSeccion22 and vwSeccion23 the step navigation and closing
 * wrappers. vwSeccion25 and vwSeccion26 leave nothing open.
 */
using System.Web;
using System.Web.UI.WebControls;

namespace NorriVo.Core.Vistas.AutoRegistro
{
    /// <summary>
    /// Has no fields; an instance only gives access to the fragments, and every instance returns
    /// the same text.
    /// </summary>
    public class VW_Pago
    {
        /// <summary>
        /// The same empty 78px breadcrumb spacer as the registration form's, with no links.
        /// </summary>
        public string vwBreadCrum
        {
            get
            {
                return "" +
                    "<div id='Breadcrumbs' class='grey lighten-4' style='height:78px;'>" +
                    "</div>";
            }
        }

        /// <summary>
        /// The same processing overlay as the registration form's; it closes every element it
        /// opens.
        /// </summary>
        public string vwSeccion1
        {
            get
            {
                string vwSeccion1 = "" +
                "<div class='divPopup'>" +
                "   <div id='progressBar'>" +
                "       <p class='TituloPopup'>PROCESANDO ...</p>" +
                "       <p class='TextoPopup'> Estamos procesando la información, por favor espera un momento." +
                        "<br /></p>" +
                "       <img alt='' />" +
                "   </div>" +
                "</div>";

                return vwSeccion1;
            }
        }


        /// <summary>
        /// Opens the page shell and leaves the h1 with id tituloActDat open, so the title text
        /// written next becomes the heading; vwSeccion3 begins by closing it. Unlike the
        /// registration shell, the outer div carries no id.
        /// </summary>
        public string vwSeccion2
        {
            get
            {
                string vwSeccion1 = "<div class='html not-front not-logged-in no-sidebars page-node page-node- page-node-6 node-type-webform puregym-anonymous  section-join'>" +
                "<div class='site-wrapper'>" +
                "    <div class='site-body-wrapper'>" +
                "        <div class='page-header-wrapper'>" +
                "            <div class='row'>" +
                "                <div class='title-region twelve columns'>" +
                "                    <div id='div-title'>" +
                "                        <h1 class='page-title' id='tituloActDat'>";
                return vwSeccion1;
            }
        }

        /// <summary>
        /// Closes the heading and header, then opens the main column, the node and the form
        /// container webform-client-form-6, followed by a line break. These containers stay open
        /// until vwSeccion23.
        /// </summary>
        public string vwSeccion3
        {
            get
            {
                string vwSeccion1 = "" +
                "               </h1>" +
                "            </div>" +
                "        </div>" +
                "    </div>"+
                "</div>" +
                "<div class='row'>" +
                "    <div id='main' class='twelve columns'>" +
                "        <div id='node-6' class='node node-webform view-mode-full'>" +
                "            <div class='webform-client-form' id='webform-client-form-6'>" +
                "                <br />";

                return vwSeccion1;
            }
        }

        /// <summary>
        /// Opens the stage-markers list inside its form item. vwSeccion5 closes both, so the marker
        /// items belong between the two.
        /// </summary>
        public string vwSeccion4
        {
            get
            {
                string vwSeccion1 = "" +
                "<div class='form-item webform-component webform-component-markup' id='webform-component-step-one-header-region--stage-one-header-col--step-one-header'>" +
                "   <ul class='stage-markers'>";
                return vwSeccion1;
            }
        }

        public string vwSeccion5
        {
            get
            {
                string vwSeccion1 = "" +
                "   </ul>" +
                "</div>";

                return vwSeccion1;
            }
        }

        /// <summary>
        /// Closes one div and opens DivMensaje. vwSeccion7 begins with the closing tag that ends
        /// the message area.
        /// </summary>
        public string vwSeccion6
        {
            get
            {
                string vwSeccion1 = "" +
                "   </div>" +
                "<div id='DivMensaje'>";

                return vwSeccion1;
            }
        }

        /// <summary>
        /// Starts the purchase summary under RESUMEN DE TU COMPRA and leaves a paragraph open in
        /// the left column. The first summary value is written there before vwSeccion8.
        /// </summary>
        public string vwSeccion7
        {
            get
            {
                string vwSeccion1 = "" +
                "   </div>" +
                "<div style='height: auto;'>" +
                "   <div id='micuenta_'>" +
                "       <p>" +
                "           <a>RESUMEN DE TU COMPRA</a>" +
                "       </p>" +
                "   </div>" +
                "   <div class='listaMicuenta'>" +
                "       <div style='margin-left: 25%;'>" +
                "           <p>";

                return vwSeccion1;
            }
        }


        /// <summary>
        /// Adds a line break and opens a span, so the first summary entry shows two lines: the text
        /// written after vwSeccion7, then whatever goes into this span.
        /// </summary>
        public string vwSeccion8
        {
            get
            {
                string vwSeccion1 = "" +
                "   <br /><span>";

                return vwSeccion1;
            }
        }

        /// <summary>
        /// Sets the step the remaining summary entries repeat: close the previous span and
        /// paragraph, open a new paragraph with a caption and line break, and leave a span open for
        /// the value. Here the caption is VALOR DEL PLAN.
        /// </summary>
        public string vwSeccion9
        {
            get
            {
                string vwSeccion1 = "" +
                "       </span>" +
                "   </p>" +
                "<p>" +
                "   VALOR DEL PLAN<br />" +
                "   <span>";

                return vwSeccion1;
            }
        }

        /// <summary>
        /// Same entry step, with the caption VALOR TOTAL.
        /// </summary>
        public string vwSeccion10
        {
            get
            {
                string vwSeccion1 = "" +
                "       </span>" +
                "   </p>" +
                "<p>" +
                "   VALOR TOTAL<br />" +
                "   <span>";

                return vwSeccion1;
            }
        }

        /// <summary>
        /// Closes the total entry and the left column, then opens a second column shifted left by
        /// 13%. Its first entry is PLAN, with the span left open.
        /// </summary>
        public string vwSeccion11
        {
            get
            {
                string vwSeccion1 = "" +
                "       </span>" +
                "   </p>" +
                "</div>" +
                "<div style='margin-left: -13%;'>" +
                "   <p>" +
                "       PLAN" +
                "       <br />" +
                "       <span>";

                return vwSeccion1;
            }
        }

        /// <summary>
        /// Same entry step, with the caption SEDE.
        /// </summary>
        public string vwSeccion12
        {
            get
            {
                string vwSeccion1 = "" +
                "       </span>" +
                "   </p>" +
                "<p>" +
                "   SEDE" +
                "   <br />" +
                "   <span>";

                return vwSeccion1;
            }
        }

        /// <summary>
        /// Same entry step, with the caption FECHA DE INICIO.
        /// </summary>
        public string vwSeccion13
        {
            get
            {
                string vwSeccion1 = "" +
                "       </span>" +
                "   </p>" +
                "<p>" +
                "   FECHA DE INICIO<br />" +
                "   <span>";

                return vwSeccion1;
            }
        }

        /// <summary>
        /// Closes the start date entry, both summary columns and the summary block. It then opens
        /// the first payment option as a div plus a form item with the checkbox-cash classes.
        /// </summary>
        public string vwSeccion14
        {
            get
            {
                string vwSeccion1 = "" +
                "               </span>" +
                "           </p>" +
                "       </div>" +
                "   </div>" +
                "</div>" +
                "<div>" +
                "   <div class='form-item form-type-checkbox-cash form-item-submitted-step-one-region-promo-got-a-referral-code-1-cash'>";

                return vwSeccion1;
            }
        }

        /// <summary>
        /// A bare closing tag that fits the form items left open by vwSeccion14, vwSeccion17 and
        /// vwSeccion19.
        /// </summary>
        public string vwSeccion15
        {
            get
            {
                string vwSeccion1 = "" +
                "</div>";

                return vwSeccion1;
            }
        }

        /// <summary>
        /// Recurring payment text: automatic periodic charges that can be cancelled from the
        /// account, payable by three credit card brands. It closes every element it opens.
        /// </summary>
        public string vwSeccion16
        {
            get
            {
                string vwSeccion1 = "" +
                "<span>Este tipo de pago es periódico y no te tienes que preocupar por fechas de pago ya que todo se hace de manera automática. <b>Recuerda</b> que puedes cancelar los pagos automáticos en cualquier momento logueandote a tu cuenta.</span><br /><br />" +
                "<span>Los medios de pago disponibles son:</span><br />" +
                "<ul class='texto'>" +
                "   <li>Tarjeta de Crédito VISA</li>" +
                "   <li>Tarjeta de Crédito MasterCard</li>" +
                "   <li>Tarjeta de Crédito AMEX</li></ul>";

                return vwSeccion1;
            }
        }

        /// <summary>
        /// Closes one div and opens the form item for the single payment option.
        /// </summary>
        public string vwSeccion17
        {
            get
            {
                string vwSeccion1 = "" +
                "       </div>" +
                "   <div class='form-item form-type-checkbox-cash form-item-submitted-step-one-region-promo-got-a-referral-code-1-cash'>";
                return vwSeccion1;
            }
        }

        /// <summary>
        /// Single payment text. It lists the three credit cards plus a bank debit card, a store
        /// card and PSE. It also warns that renewing more than a month after the plan expires means
        /// paying the registration fee again.
        /// </summary>
        public string vwSeccion18
        {
            get
            {
                string vwSeccion1 = "" +
                "<span>Este tipo de pago es un único pago por el plan que hayas seleccionado y deberás realizar el siguiente pago antes de que se venza tu plan. <b>Recuerda</b> que al no prolongar tu plan dentro del mes siguiente despues del vencimiento de tu plan existente, deberás volver a pagar el valor de inscripción!</span><br /><br />" +
                "<span>Los medios de pago disponibles son:</span><br />" +
                "<ul class='texto'>" +
                "    <li>Tarjeta de Crédito VISA</li>" +
                "    <li>Tarjeta de Crédito MasterCard</li>" +
                "    <li>Tarjeta de Crédito AMEX</li>" +
                "    <li>Tarjeta Débito Bancolombia</li>" +
                "    <li>Tarjeta Éxito</li>" +
                "    <li>PSE</li></ul>";

                return vwSeccion1;
            }
        }

        /// <summary>
        /// Opens the div and form item for the cash payment option.
        /// </summary>
        public string vwSeccion19
        {
            get
            {
                string vwSeccion1 = "" +
                "<div>" +
                "   <div class='form-item form-type-checkbox-cash form-item-submitted-step-one-region-promo-got-a-referral-code-1-cash'>";

                return vwSeccion1;
            }
        }

        /// <summary>
        /// Cash option text: pay at the gym's reception with a surcharge, or enter an existing cash
        /// payment code, which replaces the plan chosen earlier. It then adds the code field's
        /// label and ends inside an open div-required for the code input.
        /// </summary>
        public string vwSeccion20
        {
            get
            {
                string vwSeccion1 = "" +
                "<span>Para el pago en efectivo, debes acercarte al GYM donde deseas entrenar y cancelar en recepción con tarjeta débito o en efectivo." +
                "   <br />" +
                "   <b>Recuerda que esta opción tiene un recargo adicional.</b>" +
                "   <br />" +
                "   <br />" +
                "   Si ya tienes un código de pago en efectivo puedes ingresarlo aquí y dar clic en siguiente." +
                "   <br />" +
                "   Recuerda que está opción omitirá tu plan previamente seleccionado y mantendrá el plan que compraste en recepción.</span><br /><br />" +
                "<div style='width: 25%'>" +
                "   <label>" +
                "       CÓDIGO DE PAGO EN EFECTIVO" +
                "   </label>" +
                "   <div class='div-required'>";

                return vwSeccion1;
            }
        }

        /// <summary>
        /// Closes the code field's div-required and its 25%-wide wrapper, without adding an
        /// asterisk span.
        /// </summary>
        public string vwSeccion21
        {
            get
            {
                string vwSeccion1 = "" +
                "   </div></div>";

                return vwSeccion1;
            }
        }

        /// <summary>
        /// Closes one more div and opens the buttons row with a three-step navlist whose first item
        /// is active. The column div is left open for the buttons.
        /// </summary>
        public string vwSeccion22
        {
            get
            {
                string vwSeccion1 = "" +
                "</div>" +
                "<div class='row webform-buttons'>" +
                "   <div class='twelve columns'>" +
                "       <nav id='navlist'>" +
                "           <ul>" +
                "               <li class='active'></li>" +
                "               <li class='inactive'></li>" +
                "               <li class='inactive'></li>" +
                "           </ul>" +
                "       </nav>";

                return vwSeccion1;
            }
        }

        /// <summary>
        /// Closes the buttons column and row, then the containers opened in vwSeccion3 and
        /// vwSeccion2, out to the outer page div.
        /// </summary>
        public string vwSeccion23
        {
            get
            {
                string vwSeccion1 = "" +
                "                               </div>" +
                "                            </div>" +
                "                        </div>" +
                "                    </div>" +
                "                </div>" +
                "            </div>" +
                "        </div>" +
                "    </div>"+
                "</div>";

                return vwSeccion1;
            }
        }

        /// <summary>
        /// The cash text from vwSeccion20 on its own, without the label and code field, so nothing
        /// is left open.
        /// </summary>
        public string vwSeccion25
        {
            get
            {
                string vwSeccion1 = "<span>Para el pago en efectivo, debes acercarte al GYM donde deseas entrenar y cancelar en recepción con tarjeta débito o en efectivo." +
                "   <br />" +
                "   <b>Recuerda que esta opción tiene un recargo adicional.</b>" +
                "   <br />" +
                "   <br />" +
                "   Si ya tienes un código de pago en efectivo puedes ingresarlo aquí y dar clic en siguiente." +
                "   <br />" +
                "   Recuerda que está opción omitirá tu plan previamente seleccionado y mantendrá el plan que compraste en recepción.</span><br /><br />";

                return vwSeccion1;
            }
        }

        /// <summary>
        /// A complete heading row titled RESUMEN DE PAGO. It uses row and col grid classes rather
        /// than the webform column classes of the fragments above.
        /// </summary>
        public string vwSeccion26
        {
            get
            {
                string vwSeccion1 = "<div class='row'>" +
                "   <div class='col m12 s12'>" +
                "       <h4 class='tituloVistaCliente'>RESUMEN DE PAGO</h4>" +
                "    </div>" +
                "</div>";

                return vwSeccion1;
            }
        }
    }
}
