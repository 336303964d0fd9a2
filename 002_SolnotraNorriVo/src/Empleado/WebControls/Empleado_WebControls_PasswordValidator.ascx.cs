/*
 * Holds a password and its confirmation in two text boxes, and reports whether they match and the
 * upper-cased first entry.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.Empleado.WebControls
{
    public class Empleado_WebControls_PasswordValidator : System.Web.UI.UserControl
    {
        protected TextBox TextBoxPass1;
        protected TextBox TextBoxPass2;

        /// <summary>
        /// retorna  true cuando los 2 campos son iguales
        /// </summary>
        public bool MachtText
        {
            get
            {
                // Ordinal, case-sensitive comparison, so "abc" and "ABC" do not match but two
                // empty boxes do.
                if (TextBoxPass1.Text == TextBoxPass2.Text)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }           
        }

        public string Value
        {
            // The getter upper-cases the text, so "abc" reads back as "ABC", while the setter
            // stores the text unchanged.
            get { return TextBoxPass1.Text.ToUpper(); }
            set { this.TextBoxPass1.Text = value; }
        }

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
