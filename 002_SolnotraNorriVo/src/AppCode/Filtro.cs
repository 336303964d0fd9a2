/*
 * Builds and applies a user filter panel for ASP.NET GridViews. llenarGrvFiltro turns the visible
 * BoundFields of a data grid into rows of data field, header and CLR type, which are bound to a
 * separate filter grid. The row-event methods then give each filter row a text box and an operator
 * dropdown suited to that type. filtrarDatos reads those rows back and either composes a
 * FilterExpression with ControlParameters on a SqlDataSource or narrows an in-memory object list
 * through reflection. The filter grid must expose DataField, Titulo and Tipo as data keys, and
 * gimnasioActua and usuarioActual must be set before the activity-log variant runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.AppCode
{
    public class Filtro
    {
        /// <summary>
        /// Gym code passed to the state and employee lookups in cargarOpcionesFiltrosRegActi.
        /// </summary>
        public int gimnasioActua { get; set; }
        public string usuarioActual { get; set; }
        /// <summary>
        /// Método para cargar los datos de los filtros, fijarles el maxlength de las cajas de texto de los filtros y establecer
        /// las opciones que tendrán las lista desplegable de los filtros
        /// </summary>
        /// <param name="e">
        ///     [ref] Es el evento en el que se carga la informacion
        /// </param>
        public void cargarOpcionesFiltros(ref GridViewRowEventArgs e, GridView grvFiltros)
        {
            // Header, footer and other non-data rows have no filter controls, so only data rows
            // are set up.
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // txt_Filtro and ddl_Filtro must exist in the row template; FindControl returns
                // null otherwise, and the next use of the control throws.
                TextBox txt_Filtro = (TextBox)e.Row.FindControl("txt_Filtro");
                // Tipo and Titulo are read from the filter grid's DataKeys, so its DataKeyNames
                // must include them; Tipo is the System.Type stored by llenarGrvFiltro.
                System.Type Tipo = (System.Type)grvFiltros.DataKeys[e.Row.RowIndex].Values["Tipo"];
                string Titulo = grvFiltros.DataKeys[e.Row.RowIndex].Values["Titulo"].ToString();
                txt_Filtro.Attributes.Add("PlaceHolder", Titulo);
                DropDownList ddl_Filtro = (DropDownList)e.Row.FindControl("ddl_Filtro");

                // Option values are the operator tokens that filtrarDatos writes into the filter
                // expression or switches on, so labels may change but the values must stay in step
                // with it.
                ddl_Filtro.Items.Add(new ListItem("ES IGUAL A", "="));
                ddl_Filtro.Items.Add(new ListItem("ES DIFERENTE A", "<>"));
                ddl_Filtro.Items.Add(new ListItem("ESTÁ VACÍO", "IS NULL"));
                ddl_Filtro.Items.Add(new ListItem("NO ESTÁ VACÍO", "IS NOT NULL"));
                // Only text fields get the LIKE options; every other type, numbers and dates
                // included, gets the ordering comparisons instead.
                if (Tipo == typeof(System.String))
                {
                    txt_Filtro.MaxLength = 50;
                    ddl_Filtro.Items.Add(new ListItem("CONTIENE", "LIKE"));
                    ddl_Filtro.Items.Add(new ListItem("NO CONTIENE", "NOT LIKE"));
                }
                else
                {
                    // DateTime fields use a datetime-local input, whose value has the
                    // yyyy-MM-ddTHH:mm form.
                    if (Tipo == typeof(System.DateTime)) txt_Filtro.TextMode = TextBoxMode.DateTimeLocal;
                    txt_Filtro.MaxLength = 20;
                    ddl_Filtro.Items.Add(new ListItem("ES MAYOR QUE", ">"));
                    ddl_Filtro.Items.Add(new ListItem("ES MAYOR IGUAL QUE", ">="));
                    ddl_Filtro.Items.Add(new ListItem("ES MENOR QUE", "<"));
                    ddl_Filtro.Items.Add(new ListItem("ES MENOR IGUAL QUE", "<="));
                }
            }
        }

        /// <summary>
        /// Same setup as cargarOpcionesFiltros, except that the TIPO, ESTADO and RESPONSABLE rows
        /// get a list of values instead of operators, and date filters start at today's midnight
        /// with greater-than selected.
        /// </summary>
        public void cargarOpcionesFiltrosRegActi(ref GridViewRowEventArgs e, GridView grvFiltros)
        {
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                // The three titles are compared exactly, so a header text with different case or
                // spacing gets the ordinary operator setup.
                if (grvFiltros.DataKeys[e.Row.RowIndex].Values["Titulo"].ToString() != "TIPO" && grvFiltros.DataKeys[e.Row.RowIndex].Values["Titulo"].ToString() != "ESTADO"
                    && grvFiltros.DataKeys[e.Row.RowIndex].Values["Titulo"].ToString() != "RESPONSABLE")
                {

                    TextBox txt_Filtro = (TextBox)e.Row.FindControl("txt_Filtro");
                    System.Type Tipo = (System.Type)grvFiltros.DataKeys[e.Row.RowIndex].Values["Tipo"];
                    string Titulo = grvFiltros.DataKeys[e.Row.RowIndex].Values["Titulo"].ToString();
                    txt_Filtro.Attributes.Add("PlaceHolder", Titulo);
                    DropDownList ddl_Filtro = (DropDownList)e.Row.FindControl("ddl_Filtro");

                    ddl_Filtro.Items.Add(new ListItem("ES IGUAL A", "="));
                    ddl_Filtro.Items.Add(new ListItem("ES DIFERENTE A", "<>"));
                    ddl_Filtro.Items.Add(new ListItem("ESTÁ VACÍO", "IS NULL"));
                    ddl_Filtro.Items.Add(new ListItem("NO ESTÁ VACÍO", "IS NOT NULL"));
                    if (Tipo == typeof(System.String))
                    {
                        txt_Filtro.MaxLength = 50;
                        ddl_Filtro.Items.Add(new ListItem("CONTIENE", "LIKE"));
                        ddl_Filtro.Items.Add(new ListItem("NO CONTIENE", "NOT LIKE"));
                    }
                    else
                    {
                        if (Tipo == typeof(System.DateTime))
                        {
                            txt_Filtro.TextMode = TextBoxMode.DateTimeLocal;
                            // Prefills midnight of the current server day as yyyy-MM-ddT00:00, the
                            // form a datetime-local input accepts.
                            txt_Filtro.Text = DateTime.Now.ToString("yyyy-MM-dd") + "T00:00";
                        }
                        txt_Filtro.MaxLength = 20;
                        ddl_Filtro.Items.Add(new ListItem("ES MAYOR QUE", ">"));
                        ddl_Filtro.Items.Add(new ListItem("ES MAYOR IGUAL QUE", ">="));
                        ddl_Filtro.Items.Add(new ListItem("ES MENOR QUE", "<"));
                        ddl_Filtro.Items.Add(new ListItem("ES MENOR IGUAL QUE", "<="));
                        if (Tipo == typeof(System.DateTime))
                        {
                            // Index 4 is the fifth item added (=, <>, IS NULL, IS NOT NULL, then
                            // >), so date filters default to later than today's midnight.
                            ddl_Filtro.SelectedIndex = 4;
                        }
                    }
                }
                else
                {
                    TextBox txt_Filtro = (TextBox)e.Row.FindControl("txt_Filtro");
                    // Here the text box is hidden and the dropdown holds values rather than
                    // operators; filtrarDatos skips such a row while the hidden box stays empty,
                    // unless the selected value equals IS NULL or IS NOT NULL.
                    txt_Filtro.Visible = false;
                    DropDownList ddl_Filtro = (DropDownList)e.Row.FindControl("ddl_Filtro");
                    if (grvFiltros.DataKeys[e.Row.RowIndex].Values["Titulo"].ToString() == "ESTADO")
                    {
                        global::NorriVo.Core.BLL.ModComEstadosBll estados = new global::NorriVo.Core.BLL.ModComEstadosBll();
                        // States are loaded for the current gym, with the code as item value and
                        // the description as item text.
                        ddl_Filtro.DataSource = estados.GetModComEstados(gimnasioActua);
                        ddl_Filtro.DataValueField = "ModCom_es_codigo";
                        ddl_Filtro.DataTextField = "ModCom_es_descripcion";
                        ddl_Filtro.DataBind();
                    }
                    else if (grvFiltros.DataKeys[e.Row.RowIndex].Values["Titulo"].ToString() == "TIPO")
                    {
                        ddl_Filtro.Items.Add(new ListItem("TODOS", "0"));
                        ddl_Filtro.Items.Add(new ListItem("CLIENTE", "1"));
                        ddl_Filtro.Items.Add(new ListItem("VISITANTE", "2"));
                    }
                    else
                    {
                        global::NorriVo.Core.BLL.EmpleadosBll profesores = new global::NorriVo.Core.BLL.EmpleadosBll(gimnasioActua);
                        ddl_Filtro.DataSource = profesores.GetProfesoresOrdenNombre(gimnasioActua);
                        ddl_Filtro.DataValueField = "cdempleado";
                        ddl_Filtro.DataTextField = "nombre";
                        ddl_Filtro.DataBind(); 
                        ddl_Filtro.Items.Insert(0, new ListItem("TODOS", "TODOS"));
                        ddl_Filtro.SelectedValue = usuarioActual;
                    }
                }
            }
        }
        /// <summary>
        /// Método para cargar los datos del origen de datos en una DataTable y retornarla para cargarla en el GridView de
        /// los filtros
        /// </summary>
        public DataTable llenarGrvFiltro(GridView grvDatos, SqlDataSource OrigenDatos)
        {
            // Each row describes one filterable column: its data field, header text, CLR type and
            // display order.
            DataTable dtDatos = new DataTable();
            dtDatos.Columns.Add("DataField", typeof(string));
            dtDatos.Columns.Add("Titulo", typeof(string));
            dtDatos.Columns.Add("Tipo", typeof(System.Type));
            dtDatos.Columns.Add("Orden", typeof(int));
            // With the sort on the default view, binding this table lists the filters by Orden
            // rather than by insertion order.
            dtDatos.DefaultView.Sort = "Orden";
            DataView dvDatos = new DataView();
            // Select runs the data source's select command so the result column types can be read;
            // the cast to DataView needs the source to be in DataSet mode.
            dvDatos = (DataView)OrigenDatos.Select(DataSourceSelectArguments.Empty);
            int i = 0;
            // Only visible BoundFields whose DataField matches a result column, compared
            // case-insensitively after trimming, become filters; template columns and hidden
            // columns are skipped.
            foreach (DataControlField column in grvDatos.Columns)
            {
                BoundField campo = column as BoundField;
                if (campo != null)
                {
                    if (campo.Visible)
                    {
                        foreach (DataColumn DataGrvColumn in dvDatos.Table.Columns)
                        {
                            if (campo.DataField.ToLower().Trim() == DataGrvColumn.ColumnName.ToLower().Trim())
                            {
                                System.Type TipoFiltro = DataGrvColumn.DataType;
                                // Orden puts strresultado at 5 and strnombreemp at 6, while other
                                // fields take the running count i; e.g. fields a, strresultado, b
                                // get 0, 5 and 2, so b is listed before strresultado.
                                dtDatos.Rows.Add(new object[] {
                        campo.DataField,
                        campo.HeaderText,
                        TipoFiltro,
                         campo.DataField.ToLower().Trim()=="strresultado"?5:campo.DataField.ToLower().Trim()=="strnombreemp"?6:i
                    });
                                i++;
                                // Stops at the first matching column so each field is listed once.
                                break;
                            }
                        }
                    }
                }
                }
            return dtDatos;
        }

        /// <summary>
        /// Método para crear las condiciones de los datos del origen de datos, validar los datos que se ingresan en los filtros,
        /// asignar los parametros a los datos del origend e datos, dependiendo el tipo de dato (texto, numerico, fecha).
        /// </summary>
        /// <param name="sdsDatos">
        ///     El origen de datos que contiene los datos que podrán ser filtrados por este método
        /// </param>
        public SqlDataSource filtrarDatos(SqlDataSource sdsDatos, GridView grvFiltros)
        {
            Funciones fnc = new Funciones();
            // Parameters from a previous call are removed so indices restart at 0.
            // FilterExpression is reset as well, so it only holds filters applied by this call.
            sdsDatos.FilterParameters.Clear();
            sdsDatos.FilterExpression = "";
            // Removing before adding keeps exactly one quote-escaping handler attached when this
            // method runs again on the same data source.
            sdsDatos.Filtering -= escaparComillasFiltro;
            sdsDatos.Filtering += escaparComillasFiltro;
            // FltrAEvalu holds the expression built so far followed by AND; NoFiltro is the index
            // of the next placeholder and equals the number of parameters added.
            string FltrAEvalu = "";
            int NoFiltro = 0;
            foreach (GridViewRow row in grvFiltros.Rows)
            {
                // Controls are found by the same IDs that the row-setup methods filled.
                TextBox txt = (TextBox)row.FindControl("txt_Filtro");
                DropDownList ddl = (DropDownList)row.FindControl("ddl_Filtro");
                string Operador = ddl.SelectedValue.ToString();
                bool seFiltraVacio = false;
                // For emptiness checks the typed text is cleared so it plays no part, and the row
                // is still applied even with no text.
                if (Operador == "IS NULL" || Operador == "IS NOT NULL")
                {
                    seFiltraVacio = true;
                    txt.Text = string.Empty;
                }
                // A row with empty text and a value operator is ignored, so blank filters do not
                // narrow the data.
                if (!string.IsNullOrEmpty(txt.Text) || seFiltraVacio)
                {
                    string NombreCampo = grvFiltros.DataKeys[row.RowIndex].Values["DataField"].ToString();
                    System.Type TipoDatoCampo = (System.Type)grvFiltros.DataKeys[row.RowIndex].Values["Tipo"];
                    // Invalid input clears and focuses the box and throws; the caller must catch
                    // it, and filters from earlier rows stay set on the data source.
                    if (TipoDatoCampo == typeof(System.DateTime) && !seFiltraVacio)
                    {
                        if (!fnc.IsDateTime(txt.Text))
                        {
                            txt.Text = "";
                            txt.Focus();
                            throw new Exception("Formato de fecha inválido.");
                        }
                    }
                    else if ((TipoDatoCampo == typeof(System.Int32) || TipoDatoCampo == typeof(System.Decimal) || TipoDatoCampo == typeof(System.Single) || TipoDatoCampo == typeof(System.Double) || TipoDatoCampo == typeof(System.Int64)) && !seFiltraVacio)
                    {
                        if (!fnc.IsNumeric(txt.Text))
                        {
                            txt.Text = "";
                            txt.Focus();
                            throw new Exception("Solo se permiten números sin espacios en blanco.");
                        }
                    }
                    // Each branch rebuilds the whole expression from the prefix; e.g. LIKE on
                    // Nombre then > on Edad gives Nombre LIKE '%{0}%' AND Edad > '{1}', where {n}
                    // takes the value of FilterParameters[n] when the source filters.
                    if (Operador == "LIKE") sdsDatos.FilterExpression = FltrAEvalu + NombreCampo + " LIKE '%{" + NoFiltro + "}%'";
                    else if (Operador == "NOT LIKE") sdsDatos.FilterExpression = FltrAEvalu + NombreCampo + " NOT LIKE '%{" + NoFiltro + "}%'";
                    else if (seFiltraVacio) sdsDatos.FilterExpression = FltrAEvalu + NombreCampo + " " + Operador;
                    else sdsDatos.FilterExpression = FltrAEvalu + NombreCampo + " " + Operador + " '{" + NoFiltro + "}'";
                    // Emptiness checks have no placeholder, so no parameter is added and NoFiltro
                    // stays put; the next value filter reuses that index.
                    if (!seFiltraVacio)
                    {
                        // The CLR type name is mapped to the DbType of the same name, e.g. Int32
                        // to DbType.Int32; a type whose name is not a DbType member makes
                        // Enum.Parse throw.
                        System.Data.DbType tipod = (System.Data.DbType)Enum.Parse(typeof(System.Data.DbType), TipoDatoCampo.Name);
                        ControlParameter cpt = new ControlParameter();
                        cpt.ControlID = txt.UniqueID;
                        cpt.ConvertEmptyStringToNull = true;
                        // DateTime parameters get no DbType, so the entered text is used without
                        // type conversion.
                        if (TipoDatoCampo != typeof(System.DateTime)) cpt.DbType = tipod;
                        cpt.DefaultValue = txt.Text;
                        cpt.Name = NombreCampo;
                        cpt.PropertyName = "Text";
                        sdsDatos.FilterParameters.Add(cpt);
                        NoFiltro++;
                    }
                    // The prefix is taken from the expression just built, so the final expression
                    // never ends with AND.
                    FltrAEvalu = sdsDatos.FilterExpression + " AND ";
                }
            }
            return sdsDatos;
        }

        /// <summary>
        /// Doubles single quotes in text filter values before they are placed inside the quoted
        /// placeholders of the filter expression.
        /// </summary>
        private static void escaparComillasFiltro(object sender, SqlDataSourceFilteringEventArgs e)
        {
            // Keys are copied into a list first so values can be replaced while looping over them;
            // values that are not strings are left as they are.
            foreach (object clave in e.ParameterValues.Keys.Cast<object>().ToList())
            {
                string valor = e.ParameterValues[clave] as string;
                if (valor != null) e.ParameterValues[clave] = valor.Replace("'", "''");
            }
        }

        /// <summary>
        /// Builds the same DataField, Titulo and Tipo rows from an object list, without an Orden
        /// column; returns null when the grid has no rows or the list is empty.
        /// </summary>
        public DataTable llenarGrvFiltro(GridView grvDatos, List<object> OrigenDatos)
        {
            DataTable dtDatos = new DataTable();
            dtDatos.Columns.Add("DataField", typeof(string));
            dtDatos.Columns.Add("Titulo", typeof(string));
            dtDatos.Columns.Add("Tipo", typeof(System.Type));
            if (grvDatos.Rows.Count == 0) return null;
            else if (OrigenDatos.Count == 0) return null;
            else
            {
                // Property types are read from the first element, so the filter rows describe that
                // element's type.
                PropertyInfo[] props = OrigenDatos[0].GetType().GetProperties();
                foreach (DataControlField column in grvDatos.Columns)
                {
                    BoundField campo = column as BoundField;
                    if (campo != null)
                    {
                        if (campo.Visible)
                        {
                            foreach (PropertyInfo prop in props)
                            {
                                if (campo.DataField.ToLower().Trim() == prop.Name.ToLower().Trim())
                                {
                                    System.Type TipoFiltro = prop.PropertyType;
                                    dtDatos.Rows.Add(new object[] {
                        campo.DataField,
                        campo.HeaderText,
                        TipoFiltro
                    });
                                    break;
                                }
                            }
                        }
                    }
                }
                return dtDatos;
            }
        }
        /// <summary>
        /// Applies each filled filter row in turn, so rows combine as AND; each step builds a new
        /// list, leaving the caller's list untouched, and only the final list is returned.
        /// </summary>
        public List<object> filtrarDatos(List<object> Datos, GridView grvFiltros)
        {
            Funciones fnc = new Funciones();
            foreach (GridViewRow row in grvFiltros.Rows)
            {
                TextBox txt = (TextBox)row.FindControl("txt_Filtro");
                DropDownList ddl = (DropDownList)row.FindControl("ddl_Filtro");
                string Operador = ddl.SelectedValue.ToString();
                bool seFiltraVacio = false;
                bool esNumero = false;
                
                if (Operador == "IS NULL" || Operador == "IS NOT NULL")
                {
                    seFiltraVacio = true;
                    txt.Text = string.Empty;
                }
                if (!string.IsNullOrEmpty(txt.Text) || seFiltraVacio)
                {
                    string NombreCampo = grvFiltros.DataKeys[row.RowIndex].Values["DataField"].ToString();
                    System.Type TipoDatoCampo = (System.Type)grvFiltros.DataKeys[row.RowIndex].Values["Tipo"];
                    // Invalid dates or numbers clear the box and throw; the rows already applied
                    // only narrowed the local list, so nothing is returned.
                    if (TipoDatoCampo == typeof(System.DateTime) && !seFiltraVacio)
                    {
                        if (!fnc.IsDateTime(txt.Text))
                        {
                            txt.Text = "";
                            txt.Focus();
                            throw new Exception("Formato de fecha inválido.");
                        }
                    }
                    else if ((TipoDatoCampo == typeof(System.Int32) || TipoDatoCampo == typeof(System.Decimal) || TipoDatoCampo == typeof(System.Single) || TipoDatoCampo == typeof(System.Double) || TipoDatoCampo == typeof(System.Int64)) && !seFiltraVacio)
                    {
                        if (!fnc.IsNumeric(txt.Text))
                        {
                            txt.Text = "";
                            txt.Focus();
                            throw new Exception("Solo se permiten números sin espacios en blanco.");
                        } else
                        {
                            // esNumero is set only for the numeric types with valid text, and
                            // selects decimal comparison below.
                            esNumero = true;
                        }
                    }
                    // Once the list is empty nothing is left to filter, and Datos[0] below would
                    // have no element.
                    if (Datos.Count == 0) continue;
                    // The property is looked up on the first element's type by the exact DataField
                    // name.
                    System.Reflection.PropertyInfo prop = Datos[0].GetType().GetProperty(NombreCampo);
                    switch (Operador)
                    {
                        // LIKE and NOT LIKE become a case-sensitive substring test on the value's
                        // string form; Convert.ToString turns a null value into an empty string.
                        case "LIKE":
                            Datos = Datos.Where(p => Convert.ToString(prop.GetValue(p, null)).Contains(txt.Text)).ToList();
                            break;
                        case "NOT LIKE":
                            Datos = Datos.Where(p => !Convert.ToString(prop.GetValue(p, null)).Contains(txt.Text)).ToList();
                            break;
                        // A null value and an empty string both count as empty.
                        case "IS NULL":
                            Datos = Datos.Where(p => string.IsNullOrEmpty(Convert.ToString(prop.GetValue(p, null)))).ToList();
                            break;
                        case "IS NOT NULL":
                            Datos = Datos.Where(p => !string.IsNullOrEmpty(Convert.ToString(prop.GetValue(p, null)))).ToList();
                            break;
                        // Numbers compare as decimals, e.g. text 5 matches an Int32 5 and a Double
                        // 5.0; a null property converts to 0. Other non-date types compare their
                        // string forms exactly.
                        case "=":
                            if (esNumero)
                                Datos = Datos.Where(p => (Convert.ToDecimal(prop.GetValue(p, null)) == Convert.ToDecimal(txt.Text))).ToList();
                            else if (TipoDatoCampo == typeof(System.DateTime))
                                Datos = Datos.Where(p => (Convert.ToDateTime(prop.GetValue(p, null)) == Convert.ToDateTime(txt.Text))).ToList();
                            else
                            Datos = Datos.Where(p => Convert.ToString(prop.GetValue(p, null)) == txt.Text).ToList();
                            break;
                        case "<>":
                            if (esNumero)
                                Datos = Datos.Where(p => (Convert.ToDecimal(prop.GetValue(p, null)) != Convert.ToDecimal(txt.Text))).ToList();
                            else if (TipoDatoCampo == typeof(System.DateTime))
                                Datos = Datos.Where(p => (Convert.ToDateTime(prop.GetValue(p, null)) != Convert.ToDateTime(txt.Text))).ToList();
                            break;
                        // The ordering cases act only on numeric and DateTime fields, the types
                        // for which the dropdown offers them; for any other type the list passes
                        // through unchanged.
                        case ">":
                            if (esNumero)
                                Datos = Datos.Where(p => Convert.ToDecimal(prop.GetValue(p, null)) > Convert.ToDecimal(txt.Text)).ToList();
                            else if (TipoDatoCampo == typeof(System.DateTime))
                                Datos = Datos.Where(p => Convert.ToDateTime(prop.GetValue(p, null)) > Convert.ToDateTime(txt.Text)).ToList();
                            break;
                        case ">=":
                            if (esNumero)
                                Datos = Datos.Where(p => Convert.ToDecimal(prop.GetValue(p, null)) >= Convert.ToDecimal(txt.Text)).ToList();
                            else if (TipoDatoCampo == typeof(System.DateTime))
                                Datos = Datos.Where(p => (Convert.ToDateTime(prop.GetValue(p, null)) >= Convert.ToDateTime(txt.Text))).ToList();
                            break;
                        case "<":
                            if (esNumero)
                                Datos = Datos.Where(p => Convert.ToDecimal(prop.GetValue(p, null)) < Convert.ToDecimal(txt.Text)).ToList();
                            else if (TipoDatoCampo == typeof(System.DateTime))
                                Datos = Datos.Where(p => (Convert.ToDateTime(prop.GetValue(p, null)) < Convert.ToDateTime(txt.Text))).ToList();
                            break;
                        case "<=":
                            if (esNumero)
                                Datos = Datos.Where(p => Convert.ToDecimal(prop.GetValue(p, null)) <= Convert.ToDecimal(txt.Text)).ToList();
                            else if (TipoDatoCampo == typeof(System.DateTime))
                                Datos = Datos.Where(p => (Convert.ToDateTime(prop.GetValue(p, null)) <= Convert.ToDateTime(txt.Text))).ToList();
                            break;
                    }
                }
            }
            return Datos;
        }
    }
}
