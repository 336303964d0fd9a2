/*
 * Provides fixed HTML fragments, one inline script and one server-control markup block for a
 * client's purchases and account page, exposed as read-only string properties with no fields or
 * shared state. Each getter builds its literal in a local and returns it, so every read yields the
 * same text and properties can be read in any order. The numbered vwMFParte and vwGSParte groups
 * open tags that later parts close and leave gaps inside open spans, paragraphs and divs, so they
 * only form balanced markup when joined in ascending order with values placed between them.
 * vwContenedor holds one complete block, and the vwGSParte series repeats that block's layout,
 * split at the places where it holds server controls.
 */
namespace NorriVo.Core.Vistas.Cliente.MisCompras {
    using System.Data;
    using NorriVo.Core.Dominio;
    using NorriVo.Core.Controlador;
    using System.Web.UI;
    using System.Web.UI.WebControls;


    public class Compras {

    /// <summary>
    /// Line break tag for joining between fragments; it carries no open element, so it can go
    /// anywhere in the sequence.
    /// </summary>
    public string vwSalto
        {
            get
            {
                string vwSalto = "<br />";
                return vwSalto;
            }
        }

        /// <summary>
        /// Opens a paragraph and must be followed later by vwParrafoCierre, since nothing here
        /// closes it.
        /// </summary>
        public string vwParrafo
        {
            get
            {
                string vwParrafo = "<p>";
                return vwParrafo;
            }
        }

        /// <summary>
        /// Closing partner of vwParrafo.
        /// </summary>
        public string vwParrafoCierre
        {
            get
            {
                string vwParrafoCierre = "</p>";
                return vwParrafoCierre;
            }
        }

        /// <summary>
        /// Opens a plain div and must be paired with vwDivCierre by whoever joins the pieces.
        /// </summary>
        public string vwDiv
        {
            get
            {
                string vwDiv = "<div>";
                return vwDiv;

            }
        }

        /// <summary>
        /// Closing partner of vwDiv.
        /// </summary>
        public string vwDivCierre
        {
            get
            {
                string vwDivCierre = "</div>";
                return vwDivCierre;

            }
        }

        /// <summary>
        /// Opens the page wrapper, the title row and the main column, and ends inside the
        /// still-open div with id DivMensaje, so text placed right after this part becomes the
        /// message area. The leading "&lt;/div&gt;" of vwMFParte2 closes that div.
        /// </summary>
        public string vwMFParte1
        {
            get

            {
                string vwMFParte1 = "<div class=\"site-wrapper\"><div class=\"site-body-wrapper\"><div class=\"page-header-wrapper\"><div class=\"row\"><div class=\"title-region twelve columns\"><div id=\"div-title\"><h1 class=\"page-title\" id=\"tituloActDat\">MI CUENTA</h1></div></div></div></div><div class=\"row\"><div id=\"main\" class=\"twelve columns\"><div id=\"node-6\" class=\"node node-webform view-mode-full\"><div class=\"webform-client-form\" id=\"webform-client-form-6\"><div class=\"row webform join_select_gym\"><div class=\"twelve columns\"><div id=\"subtituloActDat\"><p>Aquí puedes visualizar la información de tus planes adquiridos y el estado actual de tu cuenta, además puedes comprar/renovar.</p></div></div></div><div id=\"DivMensaje\">";
                return vwMFParte1;
            }
        }

        /// <summary>
        /// Closes the message div, opens the accordion with a "MI CUENTA" header whose acc1 marker
        /// shows "-", and ends inside an open paragraph in the micuenta_ block.
        /// </summary>
        public string vwMFParte2
        {
            get
            {
                string vwMFParte2 = "</div><div class=\"row\"><div id=\"accordion\"><h3 class=\"items replace1\"><p>MI CUENTA</p><p id=\"acc1\">-</p></h3><div style=\"height: auto !important;\"><div id=\"micuenta_\"><p>";
                return vwMFParte2;
            }
        }
        /// <summary>
        /// Opens a bordered row, its first column and a paragraph that ends with a line break,
        /// leaving the paragraph open so the plan being renewed can follow it.
        /// </summary>
        public string vwMFParte3
        {
            get
            {
                string vwMFParte3 = "<div class=\"row webform BorderBottom\"><div class=\"four columns webform borderColum\"><p class=\"texto\" style=\"margin-left:0;\">Estás a punto de renovar tu plan: <br />";
                return vwMFParte3;
            }
        }
        /// <summary>
        /// Opens the branch-selection column and the div-required wrapper. The selector markup goes
        /// between this part and vwMFParte5, which closes that wrapper after the required asterisk.
        /// </summary>
        public string vwMFParte4
        {
            get
            {
                string vwMFParte4 = "<div class=\"four columns webform borderColum\"><label>Por favor selecciona la sede en la cual deseas renovar tu plan.</label><div class=\"div-required\">";
                return vwMFParte4;
            }
        }
        /// <summary>
        /// Adds the required marker, closes div-required, asks for confirmation of the branch and
        /// opens the button row, so buttons go between this part and vwMFParte6.
        /// </summary>
        public string vwMFParte5
        {
            get
            {
                string vwMFParte5 = "<span class=\"form-required\">*</span></div><br /><p>¿ Está seguro que deseas comprar tu nuevo plan en esta sede ?</p><br /><div class=\"row webform-buttons\"><div class=\"twelve columns\" style=\"padding: 0;\">";
                return vwMFParte5;
            }
        }
        /// <summary>
        /// Closes the button container and the selection column, then adds a third column with the
        /// notice that changing branch means paying the difference in the enrollment fee, and
        /// closes the whole row.
        /// </summary>
        public string vwMFParte6
        {
            get
            {
                string vwMFParte6 = "</div></div></div><div class=\"four columns webform borderColum\"><p class=\"texto\" style=\"margin-left:0;\">Recuerda que si tu plan a renovar cambia de sede deberás pagar el excedente del valor de inscripción de la nueva sede.</p></div></div>";
                return vwMFParte6;
            }
        }
        /// <summary>
        /// Opens the listaMicuenta block and ends inside the span that holds the account status
        /// value.
        /// </summary>
        public string vwMFParte7
        {
            get
            {
                string vwMFParte7 = "</div><br /><div class=\"listaMicuenta\"><div><p>ESTADO<br /><span>";
                return vwMFParte7;
            }
        }
        /// <summary>
        /// Closes the status span and opens the span for the branch of the last entry.
        /// </summary>
        public string vwMFParte8
        {
            get
            {
                string vwMFParte8 = "</span></p><p>SEDE ÚLTIMO INGRESO<br /><span>";
                return vwMFParte8;
            }
        }
        /// <summary>
        /// Closes that span and opens the one for the date of the last entry.
        /// </summary>
        public string vwMFParte9
        {
            get
            {
                string vwMFParte9 = "</span></p><p>FECHA ÚLTIMO INGRESO<br /><span>";
                return vwMFParte9;
            }
        }
        /// <summary>
        /// Closes the first group of fields and opens the span for the plan value in a second
        /// group.
        /// </summary>
        public string vwMFParte10
        {
            get
            {
                string vwMFParte10 = "</span></p></div><div><p>PLAN<br /><span>";
                return vwMFParte10;
            }
        }
        /// <summary>
        /// Closes two spans before the word DISPONIBLES while vwMFParte10 opens only one, so the
        /// value placed between them must open exactly one span of its own, for example a plan name
        /// followed by a span holding the available count.
        /// </summary>
        public string vwMFParte11
        {
            get
            {
                string vwMFParte11 = "</span> DISPONIBLES</span></p><p>FECHA DE COMPRA<br /><span>";
                return vwMFParte11;
            }
        }
        /// <summary>
        /// Closes the purchase-date span and opens the one for the start date.
        /// </summary>
        public string vwMFParte12
        {
            get
            {
                string vwMFParte12 = "</span></p><p>FECHA DE INICIO<br /><span>";
                return vwMFParte12;
            }
        }
        /// <summary>
        /// Closes the start-date span and opens the one for the expiry date.
        /// </summary>
        public string vwMFParte13
        {
            get
            {
                string vwMFParte13 = "</span></p><p>FECHA DE VENCIMIENTO<br /><span>";
                return vwMFParte13;
            }
        }
        /// <summary>
        /// Closes the account section and opens a second accordion header, "MIS COMPRAS", whose
        /// acc2 marker starts at "+" while acc1 shows "-". It ends inside a body div where the
        /// purchase listing goes.
        /// </summary>
        public string vwMFParte14
        {
            get
            {
                string vwMFParte14 = "</span></p></div></div></div><h3 class=\"items replace2\"><p>MIS COMPRAS</p><p id=\"acc2\">+</p></h3><div style=\"height: auto !important;\">";
                return vwMFParte14;
            }
        }
        /// <summary>
        /// Closes the purchases body and its wrapper, then opens the cancelPlan paragraph for the
        /// cancel option.
        /// </summary>
        public string vwMFParte15
        {
            get
            {
                string vwMFParte15 = "</div></div><p id=\"cancelPlan\">";
                return vwMFParte15;
            }
        }
        /// <summary>
        /// Closes the cancelPlan paragraph and the remaining containers opened by vwMFParte1. It is
        /// the last part of the MF sequence.
        /// </summary>
        public string vwMFParte16
        {
            get
            {
                string vwMFParte16 = "</p></div></div></div></div></div></div></div>";
                return vwMFParte16;
            }
        }

        /// <summary>
        /// Breadcrumb bar whose first entry links to ../Principal/Principal.aspx relative to the
        /// current page, while the two later entries point at "#" and do not navigate. Attributes
        /// inside the list use single quotes, so they need no escaping in the C# literal.
        /// </summary>
        public string vwBreadCrum
        {
            get
            {
                string vwBreadCrum = "<div id=\"Breadcrumbs\" class=\"grey lighten-4\"><div class=\"container\"><div class=\"row\"><div class=\"col s12 m12 l12\"><h5 class=\"breadcrumbs-title\">Inicio</h5><ol class='breadcrumb'><li><a href='../Principal/Principal.aspx'>Cliente</a></li><li><a href='#'>Mis Compras</a></li><li><a href='#'>Compras</a></li></ol></div></div></div></div>";
                return vwBreadCrum;
            }
        }
        //DataTable
        public string vwScript
        {
                get
                {
                    // On DOMContentLoaded the script applies the jQuery DataTables plugin to every
                    // element with class compTabla and sets Spanish labels. _START_, _END_,
                    // _TOTAL_ and _MAX_ are DataTables tokens filled in at runtime, and sDecimal
                    // sets the comma as decimal mark. jQuery and DataTables must already be loaded
                    // when the event fires, or $ is undefined. Tables without that class are left
                    // untouched.
                    string vwScript = "<script charset=\"utf-8\" type=\"text/javascript\"> \n     document.addEventListener('DOMContentLoaded', function () { \n         $('.compTabla').dataTable({\n             language: {\n             sZeroRecords: \"No se encontraron registros coincidentes\", \n              sProcessing: \"Procesando...\", \n             sEmptyTable: \"No hay datos disponibles en la tabla\", \n             sInfo: \"Registros ( _START_ de _END_ ) total _TOTAL_\", \n             sInfoEmpty: \"Registros ( 0 )\", \n             sInfoFiltered: \"(Filtrados de _MAX_)\", \n             sDecimal: \",\", \n             sLoadingRecords: \"Cargando...\", \n             sSearch: \"Filtrar\", \n             paginate: { \n             sFirst: \"Primero\", \n             sLast: \"Último\", \n             sNext: \"Siguiente\", \n             sPrevious: \"Anterior\", \n         } \n     }\n });\n });\n</script>\n";

                    return vwScript;
            }
        }

        /// <summary>
        /// One complete block holding the message area, the intro text and a two-item collapsible
        /// accordion, with asp: tags for labels, link buttons, an UpdatePanel and three GridViews.
        /// These tags become controls only when the ASP.NET page parser reads them, and the page
        /// that does so must define each handler they name, such as lnkbtn_ComprarRenovar_Click and
        /// the three PageIndexChanging handlers.
        /// </summary>
        public string vwContenedor
        {
            get
                {
                // The grids bind by DataField name, so their data sources must supply columns such
                // as tran_dtmFecha, det_dcmValor_CI, NombrePlan and TipoCompra. {0:C} formats
                // amounts as currency in the current culture, and dates use dd/MM/yyyy. Each
                // OnClientClick returns the result of confirm, so choosing cancel stops the
                // postback. The C# text "\\n" reaches the markup as \n, which JavaScript reads as
                // a line break inside the confirm message.
                string vwMFParte17 =      "<div id=\"DivMensaje\" class=\"divInhabilitado\"><asp:Label ID=\"lblMensaje\" runat=\"server\"></asp:Label></div><div class=\"row\"><div class=\"col m12 s12\"><div class=\"input-field center-align\"><h5>Compras</h5></div></div></div><div class=\"row\"><div class=\"input-field col m4 s12\"></div><div class=\"col m4 s12\"><div class=\"input-field center-align\"><h6>Aquí puedes visualizar la información de tus planes adquiridos y el estado actual de tu cuenta, además puedes comprar/renovar.</h6></div></div><div class=\"input-field col m4 s12\"></div></div><div class=\"row\"><div class=\"col m12 s12\"></div><div class=\"col m12 s12\"><ul class=\"collapsible col m12 s12  collapsible-accordion\" data-collapsible=\"accordion\"><li class=\"col m12 s12 \"><div class=\"collapsible-header col m12 s12 black-text btnMenulateral\"><a class=\"black-text\">Mi Cuenta</a></div><div class=\"collapsible-body grey lighten-4\"><div class=\"col m12 s12\"><div class=\"card  grey lighten-4\"><div class=\"card-content\"><div class=\"row\"><div class=\"col m12 s12 \"><asp:LinkButton ID=\"lnkbtn_PonermeAlDia\" Visible=\"False\" runat=\"server\" OnClick=\"lnkbtn_PonermeAlDia_Click\" ToolTip=\"Con esta opción puedes pagar tus cuotas atrasadas y continuar normalmente con tu plan.\" CssClass=\"waves-effect waves-teal btn-flat\">PONERME AL DÍA</asp:LinkButton><br><asp:LinkButton ID=\"lnkbtn_SolicitarDevolucion\" Visible=\"False\" OnClientClick=\"return confirm('Al solicitar la devolución de su dinero su plan actual quedará cancelado de inmediato. ¿Desea continuar?');\" runat=\"server\" OnClick=\"lnkbtn_SolicitarDevolucion_Click\">SOLICITAR DEVOLUCIÓN DE DINERO</asp:LinkButton></div><div class=\"col m12 s12 center-align\"><div id=\"div_RenovarComprar\" runat=\"server\"><h6>Para Comprar o Renovar tu plan selecciona la siguiente opción:<asp:LinkButton ID=\"lnkbtn_ComprarRenovar\" runat=\"server\" OnClick=\"lnkbtn_ComprarRenovar_Click\" ToolTip=\"Con esta opción podras comprar un nuevo plan (si no tienes uno) o renovar tu plan actual.\" OnClientClick=\"return confirm('Al comprar/renovar tu plan se cancelará tu débito automático actual (si lo tienes). \\nPodrás continuar ingresando con tu(s) plan(es) actual(es) hasta que se venza(n). \\nLa fecha de inicio de tu nuevo plan será el día que se venza tu último plan. ¿Desea continuar?');\">COMPRAR/RENOVAR PLAN</asp:LinkButton></h6></div></div></div><div class=\"row\"><div class=\"col m6 s12\"><div class=\"col m12 s12\"><h5>Estado</h5></div><div class=\"col m12 s12\"><span><asp:Label ID=\"lbl_Estado\" runat=\"server\"></asp:Label></span></div></div><div class=\"col m6 s12\"><div class=\"col m12 s12\"><h5>Plan</h5></div><div class=\"col m12 s12\"><span><asp:Label ID=\"lbl_NumFactura\" runat=\"server\"></asp:Label><asp:Label ID=\"lbl_Plan\" runat=\"server\"></asp:Label><span class=\"spanNaranja\"><asp:Label ID=\"lbl_DiasDisponibles\" runat=\"server\"></asp:Label></span> DISPONIBLES</span></div></div></div><div class=\"row\"><div class=\"col m6 s12\"><div class=\"col m12 s12\"><h5>Sede Ultimo Ingreso</h5></div><div class=\"col m12 s12\"><span><asp:Label ID=\"lbl_SedeUltimoIngreso\" runat=\"server\"></asp:Label></span></div></div><div class=\"col m6 s12\"><div class=\"col m12 s12\"><h5>Fecha de Compra</h5></div><div class=\"col m12 s12\"><span><asp:Label ID=\"lbl_FechaCompra\" runat=\"server\"></asp:Label></span></div></div></div><div class=\"row\"><div class=\"col m6 s12\"><div class=\"col m12 s12\"><h5>Fecha Ultimo Ingreso</h5></div><div class=\"col m12 s12\"><span><asp:Label ID=\"lbl_FechaUltimoIngreso\" runat=\"server\"></asp:Label></span></div></div><div class=\"col m6 s12\"><div class=\"col m12 s12\"><h5>Fecha Inicio</h5></div><div class=\"col m12 s12\"><span><asp:Label ID=\"lbl_FechaInicio\" runat=\"server\"></asp:Label></span></div></div></div><div class=\"row\"><div class=\" input-field col m6 s12\"></div><div class=\"col m6 s12\"><div class=\"col m12 s12\"><h5>Fecha de Vencimiento</h5></div><div class=\"col m12 s12\"><span><asp:Label ID=\"lbl_FechaVencimiento\" runat=\"server\"></asp:Label></span></div></div></div></div></div></div></div></li><li class=\"col m12 s12\"><div class=\"collapsible-header col m12 s12 black-text btnMenulateral\"><a class=\"black-text\">Mis Compras</a></div><div class=\"collapsible-body grey lighten-4\"><div class=\"col m12 s12\"><div class=\"card  grey lighten-4\"><div class=\"card-content\"><div class=\"row\"><div class=\"col m12 s12\"><asp:Button CssClass=\"btn_next btnSiguiente\" ID=\"btn_Descargar\" runat=\"server\" Text=\"DESCARGAR TRANSACCIONES\" Visible=\"False\" OnClick=\"btn_Descargar_Click\" /></div></div><div class=\"row\"><asp:UpdatePanel ID=\"UpdatePanel1\" runat=\"server\"><ContentTemplate><div class=\"col m12 s12 center-align\"><div><asp:Label ID=\"lbl_HistorialPagos\" runat=\"server\" Text=\"TRANSACCIONES EN LINEA\"></asp:Label></div></div><div class=\"col m12 s12 center-align\"><asp:GridView ID=\"grv_HistorialPagos\" CssClass=\"mGrid\" runat=\"server\" AutoGenerateColumns=\"False\" AllowPaging=\"True\" OnPageIndexChanging=\"grv_HistorialPagos_PageIndexChanging\"><Columns><asp:BoundField DataField=\"tran_dtmFecha\" HeaderText=\"FECHA Y HORA\" /><asp:BoundField DataField=\"tran_strReferencia\" HeaderText=\"REFERENCIA\" /><asp:BoundField DataField=\"tran_strMedioPago\" HeaderText=\"MEDIO DE PAGO\" /><asp:BoundField DataField=\"tran_strAutorizacion_CUS\" HeaderText=\"AUTORIZACIÓN / CUS\" /><asp:BoundField DataField=\"tran_strEstado\" HeaderText=\"ESTADO\" /><asp:BoundField DataField=\"tran_strTipoMoneda\" HeaderText=\"TIPO MONEDA\" /><asp:BoundField DataField=\"det_dcmValor_CI\" HeaderText=\"VALOR COMPRA\" DataFormatString=\"{0:C}\" /><asp:BoundField DataField=\"det_factura\" HeaderText=\"# FACTURA\" /></Columns></asp:GridView></div><div class=\"col m12 s12 center-align\"><div><asp:Label ID=\"lbl_PlanesAdquiridos\"  runat=\"server\" Text=\"PLANES ADQUIRIDOS\"></asp:Label></div></div><div class=\"col m12 s12 center-align\"><asp:GridView ID=\"grv_PlanesUsuario\" CssClass=\"mGrid\" runat=\"server\" AutoGenerateColumns=\"False\" AllowPaging=\"True\" OnPageIndexChanging=\"grv_PlanesUsuario_PageIndexChanging\"><Columns><asp:BoundField DataField=\"NombrePlan\" HeaderText=\"DESCRIPCIÓN PLAN\" /><asp:BoundField DataField=\"Sucursal\" HeaderText=\"SEDE\" /><asp:BoundField DataField=\"FechaCompra\" HeaderText=\"FECHA COMPRA\" DataFormatString=\"{0:dd/MM/yyyy}\" /><asp:BoundField DataField=\"FechaInicio\" HeaderText=\"FECHA INICIO\" DataFormatString=\"{0:dd/MM/yyyy}\" /><asp:BoundField DataField=\"FechaVencimiento\" HeaderText=\"FECHA VENCIMIENTO\" DataFormatString=\"{0:dd/MM/yyyy}\" /><asp:BoundField DataField=\"Valor\" HeaderText=\"VALOR\" DataFormatString=\"{0:C}\" /><asp:BoundField DataField=\"NumFactura\" HeaderText=\"# FACTURA\" /><asp:BoundField DataField=\"TipoCompra\" HeaderText=\"TIPO COMPRA\" /></Columns></asp:GridView></div><div class=\"col m12 s12 center-align\"><div><asp:Label ID=\"lbl_PlanesRecibidos\" runat=\"server\" Text=\"PLANES RECIBIDOS (CORTESÍAS)\"></asp:Label></div></div><div class=\"col m12 s12 center-align\"><asp:GridView ID=\"grv_PlanesUsuarioEsp\" CssClass=\"mGrid\" runat=\"server\" AutoGenerateColumns=\"False\" AllowPaging=\"True\" OnPageIndexChanging=\"grv_PlanesUsuarioEsp_PageIndexChanging\"><Columns><asp:BoundField DataField=\"NombrePlan\" HeaderText=\"DESCRIPCIÓN PLAN\" /><asp:BoundField DataField=\"FechaCompra\" HeaderText=\"FECHA COMPRA\" DataFormatString=\"{0:dd/MM/yyyy}\" /><asp:BoundField DataField=\"FechaInicio\" HeaderText=\"FECHA INICIO\" DataFormatString=\"{0:dd/MM/yyyy}\" /><asp:BoundField DataField=\"FechaVencimiento\" HeaderText=\"FECHA VENCIMIENTO\" DataFormatString=\"{0:dd/MM/yyyy}\" /><asp:BoundField DataField=\"Valor\" HeaderText=\"VALOR\" DataFormatString=\"{0:C}\" /><asp:BoundField DataField=\"NumFactura\" HeaderText=\"# FACTURA\" /><asp:BoundField DataField=\"TipoCompra\" HeaderText=\"TIPO COMPRA\" /></Columns></asp:GridView></div></ContentTemplate></asp:UpdatePanel></div><div class=\"row\"><asp:LinkButton ID=\"lnkbtn_CancelarPlan\" Visible=\"false\" runat=\"server\" OnClick=\"lnkbtn_CancelarPlan_Click\">CANCELAR DÉBITO AUTOMÁTICO</asp:LinkButton></div></div></div></div></div></li></ul></div></div>";
                        return vwMFParte17;
                }
        }

        /// <summary>
        /// Opens the heading with the buy-or-renew prompt and leaves it open, so the action control
        /// goes between this part and vwGSParte2, which closes the heading.
        /// </summary>
        public string vwGSParte1
        {
            get
            {
                string vwGSParte1 =
"<h6>Para Comprar o Renovar tu plan selecciona la siguiente opción:";
                return vwGSParte1;
            }
        }
        /// <summary>
        /// Closing partner of vwGSParte1.
        /// </summary>
        public string vwGSParte2
        {
            get
            {
                string vwGSParte2 =
"</h6>";
                return vwGSParte2;
            }
        }
        /// <summary>
        /// Same text as vwMFParte3. It opens the row, the column and the paragraph, and leaves the
        /// paragraph open for the plan name.
        /// </summary>
        public string vwGSParte3
        {
            get
            {
                string vwGSParte3 =
"<div class=\"row webform BorderBottom\"><div class=\"four columns webform borderColum\"><p class=\"texto\" style=\"margin-left:0;\">Estás a punto de renovar tu plan: <br />";
                return vwGSParte3;
            }
        }
        /// <summary>
        /// Closes the paragraph and column opened by vwGSParte3 before opening the branch-selection
        /// column, where vwMFParte4 starts directly with the new column. The selector goes before
        /// vwGSParte5.
        /// </summary>
        public string vwGSParte4
        {
            get
            {
                string vwGSParte4 =
"</p></div><div class=\"four columns webform borderColum\"><label>Por favor selecciona la sede en la cual deseas renovar tu plan.</label><div class=\"div-required\">";
                return vwGSParte4;
            }
        }
        /// <summary>
        /// Same text as vwMFParte5. It ends inside the open button container.
        /// </summary>
        public string vwGSParte5
        {
            get
            {
                string vwGSParte5 =
"<span class=\"form-required\">*</span></div><br /><p>¿ Está seguro que deseas comprar tu nuevo plan en esta sede ?</p><br /><div class=\"row webform-buttons\"><div class=\"twelve columns\" style=\"padding: 0;\">";
                return vwGSParte5;
            }
        }
        /// <summary>
        /// Opens a centered column and an inner div for a caption. Parts six to nine form two
        /// caption-and-grid pairs that match the UpdatePanel contents of vwContenedor.
        /// </summary>
        public string vwGSParte6
        {
            get
            {
                string vwGSParte6 =
"<div class=\"col m12 s12 center-align\"><div>";
                return vwGSParte6;
            }
        }
        /// <summary>
        /// Closes the caption divs and opens the centered column that holds the first grid.
        /// </summary>
        public string vwGSParte7
        {
            get
            {
                string vwGSParte7 =
"</div></div><div class=\"col m12 s12 center-align\">";
                return vwGSParte7;
            }
        }
        /// <summary>
        /// Closes the first grid column and opens the next caption.
        /// </summary>
        public string vwGSParte8
        {
            get
            {
                string vwGSParte8 =
"</div><div class=\"col m12 s12 center-align\"><div>";
                return vwGSParte8;
            }
        }
        /// <summary>
        /// Same text as vwGSParte7. It opens the column for the second grid, and the markup placed
        /// after it must close that column.
        /// </summary>
        public string vwGSParte9
        {
            get
            {
                string vwGSParte9 =
"</div></div><div class=\"col m12 s12 center-align\">";
                return vwGSParte9;
            }
        }
        /// <summary>
        /// Opens the message area with class divInhabilitado. The message goes between this part
        /// and vwGSParte11.
        /// </summary>
        public string vwGSParte10
        {
            get
            {
                string vwGSParte10 =
"<div id=\"DivMensaje\" class=\"divInhabilitado\">";
                return vwGSParte10;
            }
        }
        /// <summary>
        /// Closes the message div and writes the heading, the intro text, the accordion and the "Mi
        /// Cuenta" card. It ends inside the first full-width column, where vwContenedor places its
        /// two hidden link buttons.
        /// </summary>
        public string vwGSParte11
        {
            get
            {
                string vwGSParte11 =
"</div><div class=\"row\"><div class=\"col m12 s12\"><div class=\"input-field center-align\"><h5>Compras</h5></div></div></div><div class=\"row\"><div class=\"input-field col m4 s12\"></div><div class=\"col m4 s12\"><div class=\"input-field center-align\"><h6>Aquí puedes visualizar la información de tus planes adquiridos y el estado actual de tu cuenta, además puedes comprar/renovar.</h6></div></div><div class=\"input-field col m4 s12\"></div></div><div class=\"row\"><div class=\"col m12 s12\"></div><div class=\"col m12 s12\"><ul class=\"collapsible col m12 s12  collapsible-accordion\" data-collapsible=\"accordion\"><li class=\"col m12 s12 \"><div class=\"collapsible-header col m12 s12 black-text btnMenulateral\"><a class=\"black-text\">Mi Cuenta</a></div><div class=\"collapsible-body grey lighten-4\"><div class=\"col m12 s12\"><div class=\"card  grey lighten-4\"><div class=\"card-content\"><div class=\"row\"><div class=\"col m12 s12 \">";
                return vwGSParte11;
            }
        }
        /// <summary>
        /// Closes the button column and opens the centered column for the buy-or-renew area. The
        /// content placed here must be balanced, since vwGSParte13 closes only this column and its
        /// row.
        /// </summary>
        public string vwGSParte12
        {
            get
            {
                string vwGSParte12 =
"</div><div class=\"col m12 s12 center-align\">";
                return vwGSParte12;
            }
        }
        /// <summary>
        /// Closes the action area and row, then opens the span for the Estado value.
        /// </summary>
        public string vwGSParte13
        {
            get
            {
                string vwGSParte13 =
"</div></div><div class=\"row\"><div class=\"col m6 s12\"><div class=\"col m12 s12\"><h5>Estado</h5></div><div class=\"col m12 s12\"><span>";
                return vwGSParte13;
            }
        }
        /// <summary>
        /// Closes the status span and opens the span for the Plan value.
        /// </summary>
        public string vwGSParte14
        {
            get
            {
                string vwGSParte14 =
"</span></div></div><div class=\"col m6 s12\"><div class=\"col m12 s12\"><h5>Plan</h5></div><div class=\"col m12 s12\"><span>";
                return vwGSParte14;
            }
        }
        /// <summary>
        /// Like vwMFParte11, it closes two spans before DISPONIBLES, so the plan value must open
        /// one extra span, which in vwContenedor wraps lbl_DiasDisponibles.
        /// </summary>
        public string vwGSParte15
        {
            get
            {
                string vwGSParte15 =
"</span> DISPONIBLES</span></div></div></div><div class=\"row\"><div class=\"col m6 s12\"><div class=\"col m12 s12\"><h5>Sede Ultimo Ingreso</h5></div><div class=\"col m12 s12\"><span>";
                return vwGSParte15;
            }
        }
        /// <summary>
        /// Closes the branch span and opens the one for the purchase date.
        /// </summary>
        public string vwGSParte16
        {
            get
            {
                string vwGSParte16 =
"</span></div></div><div class=\"col m6 s12\"><div class=\"col m12 s12\"><h5>Fecha de Compra</h5></div><div class=\"col m12 s12\"><span>";
                return vwGSParte16;
            }
        }
        /// <summary>
        /// Closes the purchase-date span and row, then opens the span for the date of the last
        /// entry.
        /// </summary>
        public string vwGSParte17
        {
            get
            {
                string vwGSParte17 =
"</span></div></div></div><div class=\"row\"><div class=\"col m6 s12\"><div class=\"col m12 s12\"><h5>Fecha Ultimo Ingreso</h5></div><div class=\"col m12 s12\"><span>";
                return vwGSParte17;
            }
        }
        /// <summary>
        /// Closes that span and opens the one for the start date.
        /// </summary>
        public string vwGSParte18
        {
            get
            {
                string vwGSParte18 =
"</span></div></div><div class=\"col m6 s12\"><div class=\"col m12 s12\"><h5>Fecha Inicio</h5></div><div class=\"col m12 s12\"><span>";
                return vwGSParte18;
            }
        }
        /// <summary>
        /// Adds an empty left column so the expiry date sits on the right, then opens its span.
        /// </summary>
        public string vwGSParte19
        {
            get
            {
                string vwGSParte19 =
"</span></div></div></div><div class=\"row\"><div class=\" input-field col m6 s12\"></div><div class=\"col m6 s12\"><div class=\"col m12 s12\"><h5>Fecha de Vencimiento</h5></div><div class=\"col m12 s12\"><span>";
                return vwGSParte19;
            }
        }
        /// <summary>
        /// Closes the "Mi Cuenta" card and item, and opens the "Mis Compras" item, ending in the
        /// column that holds the download button in vwContenedor.
        /// </summary>
        public string vwGSParte20
        {
            get
            {
                string vwGSParte20 =
"</span></div></div></div></div></div></div></div></li><li class=\"col m12 s12\"><div class=\"collapsible-header col m12 s12 black-text btnMenulateral\"><a class=\"black-text\">Mis Compras</a></div><div class=\"collapsible-body grey lighten-4\"><div class=\"col m12 s12\"><div class=\"card  grey lighten-4\"><div class=\"card-content\"><div class=\"row\"><div class=\"col m12 s12\">";
                return vwGSParte20;
            }
        }
        /// <summary>
        /// Closes the download column and row, then opens the row that in vwContenedor holds the
        /// UpdatePanel with the captions and grids.
        /// </summary>
        public string vwGSParte21
        {
            get
            {
                string vwGSParte21 =
"</div></div><div class=\"row\">";
                return vwGSParte21;
            }
        }
        /// <summary>
        /// Closes the grid row and opens the row for the cancel-debit option.
        /// </summary>
        public string vwGSParte22
        {
            get
            {
                string vwGSParte22 =
"</div><div class=\"row\">";
                return vwGSParte22;
            }
        }
        /// <summary>
        /// Closes the remaining containers through the accordion list and its column. It ends the
        /// GS sequence and leaves the outer row opened by vwGSParte11 for the caller to close.
        /// </summary>
        public string vwGSParte23
        {
            get
            {
                string vwGSParte23 =
"</div></div></div></div></div></li></ul></div>";
                return vwGSParte23;
            }
        }

    }
}
