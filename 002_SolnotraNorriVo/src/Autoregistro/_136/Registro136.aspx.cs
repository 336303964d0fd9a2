/*
 * Web Forms page code with image controls that, on each load, builds a random Vrs string.
 */
using System;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.Autoregistro._136
{
    public class Registro136 : System.Web.UI.Page
    {
        protected Image Image3;
        protected Image img_DINERS;
        protected Image Image1;
        protected Image Image2;
        protected Image img_EXITO;

        public string Vrs = "";
        protected void Page_Load(object sender, EventArgs e)
        {

            // Next excludes its upper bound, so parts range 1–8 and 10000–99998; 3 and 48213 give
            // "3.48213".
            Random RandNum = new Random();
            int intval = RandNum.Next(1, 9);
            Vrs = intval.ToString();
            RandNum = new Random();
            intval = RandNum.Next(10000, 99999);
            Vrs = Vrs + "." + intval.ToString();


        }

    }
}
