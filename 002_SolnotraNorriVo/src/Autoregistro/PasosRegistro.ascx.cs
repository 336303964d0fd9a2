/*
 * Renders a six-step progress indicator by setting CSS classes on each step's marker, caption and
 * column according to the current step. Page_Load gathers the designer controls into three
 * parallel lists in step order, then ActualizarPasos walks them by shared index. Setting
 * MarcarPaso before Page_Load only stores the step, and Page_Load applies it afterwards.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.Autoregistro
{
    public partial class PasosRegistro : System.Web.UI.UserControl
    {
        private List<HtmlGenericControl> pasos;
        private List<HtmlGenericControl> textos;
        private List<HtmlGenericControl> cols;
        /// <summary>
        /// Keeps ActualizarPasos from reading the lists before Page_Load has built them.
        /// </summary>
        private bool iniciado = false;
        private int pasoActual = 1;

        public int MarcarPaso
        {
            get
            {
                return pasoActual;
            }
            set
            {
                pasoActual = value;
                // Restyles at once if loaded; otherwise the value waits for Page_Load.
                ActualizarPasos();
            }
        }

        protected void Page_Load(object sender, EventArgs e)
        {
            iniciado = true;
            pasos = new List<HtmlGenericControl>(new HtmlGenericControl[] { paso1, paso2, paso3, paso4, paso5, paso6 });
            textos = new List<HtmlGenericControl>(new HtmlGenericControl[] { divPlan, divEncuesta, divCita, divEnrolamiento, divPago, divListo });
            cols = new List<HtmlGenericControl>(new HtmlGenericControl[] { colpaso1, colpaso2, colpaso3, colpaso4, colpaso5, colpaso6 });
            ActualizarPasos();
        }

        public void ActualizarPasos()
        {
            if (!iniciado)
                return;

            // Steps count from 1 so i compares directly with pasoActual, while lists index from 0.
            for (int i = 1; i <= pasos.Count; i++)
            {
                HtmlGenericControl paso = pasos[i - 1];
                HtmlGenericControl texto = textos[i - 1];
                HtmlGenericControl col = cols[i - 1];

                string cPaso = "paso", cTexto = "selectorPasos", cCol = "input-field col l1 m2 s12 center-align";

                if (i == 1)
                {
                    // Only the first column gets the large-screen offset.
                    cCol += " offset-l3";
                }

                // With pasoActual 3, steps 1–2 get pasoant, step 3 gets pasosel, and every column
                // but step 3's is hidden on small screens.
                if (i < pasoActual)
                {
                    cPaso += " pasoant";
                    cTexto += " pasoant";
                    cCol += " hide-on-small-only";
                }
                else if (i == pasoActual)
                {
                    cPaso += " pasosel";
                    cTexto += " pasosel";
                }
                else
                {
                    cCol += " hide-on-small-only";
                }

                paso.Attributes["class"] = cPaso;
                texto.Attributes["class"] = cTexto;
                col.Attributes["class"] = cCol;
            }
        }
    }
}
