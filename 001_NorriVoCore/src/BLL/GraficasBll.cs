/*
 * Builds a member's progress charts. Body measures from physical exams and weekly attendance from
 * entry and exit records become Grafica objects, each with a current value, an ideal, two earlier
 * values and bar colours. ListaGraficas and ListaGraficasAPI read the company's configured charts,
 * the exam rows and the visit history through the other BLL classes, then fill each chart by
 * matching its trimmed description. The weekly figures come from the static calculaMinutosSemana
 * and calculaDiasSemana, which split the history at two Sunday boundaries. The only shared state
 * is the company id given to the constructor, which chooses the data context that each method
 * opens and disposes on its own.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;

namespace NorriVo.Core.BLL
{
    public class GraficasBll
    {
        /// <summary>
        /// Company id that chooses the data context; 0 means the parameterless context is used.
        /// </summary>
        private int _cdgimnasio = 0;
        /// <summary>
        /// Leaves the company id at 0, so every method opens the default context.
        /// </summary>
        public GraficasBll()
        {
            _cdgimnasio = 0;
        }
        /// <summary>
        /// Stores the company id; every later call opens a context bound to it. This includes
        /// consultarGraficas1, whose cdgimnasio argument only filters rows and does not choose the
        /// context.
        /// </summary>
        public GraficasBll(int cdgimnasio)
        {
            _cdgimnasio = cdgimnasio;
        }

        #region metodos

        /// <summary>
        /// Creates a new context on each call. The caller owns it and disposes it through using, so
        /// no context outlives a method. A zero id picks the parameterless constructor; any other
        /// value is passed through.
        /// </summary>
        private AbstractEntityDataContext instanciaOBJCn()
        {
            if (_cdgimnasio == 0)
            {
                return new AbstractEntityDataContext();
            }
            else
            {
                return new AbstractEntityDataContext(_cdgimnasio);
            }
        }

        /// <summary>
        /// Returns every tblGraficas row whose bitActivo is true, converted to a DataTable named
        /// "Graficas". Inactive charts are left out and no company settings are joined.
        /// </summary>
        public DataTable consultarGraficas()
        {
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                var query = from G in dc.tblGraficas
                            where G.bitActivo == true
                            select G;

                DataTable dtResultado = new DataTable();
                FuncionesGenerales fn = new FuncionesGenerales();
                // The query runs here, while the context is still open, so the returned DataTable
                // stays usable after the using block disposes the context.
                dtResultado = fn.LINQToDataTable(query);
                // Gives the table a name; DataTable serialisation such as WriteXml needs a
                // non-empty TableName.
                dtResultado.TableName = "Graficas";
                return dtResultado;
            }
        }
        /// <summary>
        /// Lists the active charts merged with the settings one company stored for them in
        /// tblGraficasEmpresa. When no settings row exists for that company and chart, colours and
        /// information become "", GraficaActiva becomes "True" and intOrden becomes "0". Otherwise
        /// each value comes from the first matching row.
        /// </summary>
        public DataTable consultarGraficas1(int cdgimnasio)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                // Each merged column runs its own pair of subqueries against tblGraficasEmpresa: a
                // count to detect absence, then FirstOrDefault for the value. A chart with
                // settings therefore costs several lookups per column.
                var query = from G in db.tblGraficas
                            where G.bitActivo == true
                            select new
                            {
                                // Chart id and description come from tblGraficas itself, as does
                                // bitRendimiento at the end. The company row supplies
                                // strInformacion from its own strDescripcion instead of replacing
                                // the chart description.
                                G.intPKGrafica,
                                G.strDescripcion,
                                strColorBarraIdeal = db.tblGraficasEmpresa.
                                Where( ge=>  ge.intEmpresa  == cdgimnasio && ge.intFKGrafica == G.intPKGrafica).
                                Select(ge => ge.strColorBarraIdeal).ToList().Count == 0 ? "" :
                                 db.tblGraficasEmpresa.
                                Where(ge => ge.intEmpresa == cdgimnasio && ge.intFKGrafica == G.intPKGrafica).
                                Select(ge => ge.strColorBarraIdeal).FirstOrDefault().ToString(),
                                strColorBarraActual = db.tblGraficasEmpresa.
                                Where(ge => ge.intEmpresa == cdgimnasio && ge.intFKGrafica == G.intPKGrafica).
                                Select(ge => ge.strColorBarraActual).ToList().Count == 0 ? "" :
                                 db.tblGraficasEmpresa.
                                Where(ge => ge.intEmpresa == cdgimnasio && ge.intFKGrafica == G.intPKGrafica).
                                Select(ge => ge.strColorBarraActual).FirstOrDefault().ToString(),
                                strColorBarraAnterior1 = db.tblGraficasEmpresa.
                                Where(ge => ge.intEmpresa == cdgimnasio && ge.intFKGrafica == G.intPKGrafica).
                                Select(ge => ge.strColorBarraAnterior1).ToList().Count == 0 ? "" :
                                 db.tblGraficasEmpresa.
                                Where(ge => ge.intEmpresa == cdgimnasio && ge.intFKGrafica == G.intPKGrafica).
                                Select(ge => ge.strColorBarraAnterior1).FirstOrDefault().ToString(),
                                strColorBarraAnterior2 = db.tblGraficasEmpresa.
                                Where(ge => ge.intEmpresa == cdgimnasio && ge.intFKGrafica == G.intPKGrafica).
                                Select(ge => ge.strColorBarraAnterior2).ToList().Count == 0 ? "" :
                                 db.tblGraficasEmpresa.
                                Where(ge => ge.intEmpresa == cdgimnasio && ge.intFKGrafica == G.intPKGrafica).
                                Select(ge => ge.strColorBarraAnterior2).FirstOrDefault().ToString(),
                                GraficaActiva = db.tblGraficasEmpresa.
                                Where(ge => ge.intEmpresa == cdgimnasio && ge.intFKGrafica == G.intPKGrafica).
                                Select(ge => ge.bitActivo).ToList().Count == 0 ? "True" :
                                 Convert.ToBoolean(
                                 db.tblGraficasEmpresa.
                                Where(ge => ge.intEmpresa == cdgimnasio && ge.intFKGrafica == G.intPKGrafica).
                                Select(ge => ge.bitActivo).FirstOrDefault().ToString()).ToString(),
                                strInformacion = db.tblGraficasEmpresa.
                                Where(ge => ge.intEmpresa == cdgimnasio && ge.intFKGrafica == G.intPKGrafica).
                                Select(ge => ge.strDescripcion ).ToList().Count == 0 ? "" : 
                                db.tblGraficasEmpresa.
                                Where(ge => ge.intEmpresa == cdgimnasio && ge.intFKGrafica == G.intPKGrafica).
                                Select(ge => ge.strDescripcion).FirstOrDefault().ToString(),
                                intOrden =  db.tblGraficasEmpresa.
                                Where(ge => ge.intEmpresa == cdgimnasio && ge.intFKGrafica == G.intPKGrafica).
                                Select(ge => ge.intOrden).ToList().Count == 0 ? "0"  :
                                Convert.ToInt32(db.tblGraficasEmpresa.
                                Where(ge => ge.intEmpresa == cdgimnasio && ge.intFKGrafica == G.intPKGrafica).
                                Select(ge => ge.intOrden).FirstOrDefault().ToString()).ToString(),
                                G.bitRendimiento
                            };

                DataTable dtResultado = new DataTable();
                FuncionesGenerales fn = new FuncionesGenerales();
                // Column types follow the anonymous type, so the merged settings columns are
                // strings, including order and the active flag.
                dtResultado = fn.LINQToDataTable(query);
                dtResultado.TableName = "Graficas";
                return dtResultado;
            }
        }
        /// <summary>
        /// Builds one Grafica per configured company chart for the member given by identificacion.
        /// Body metrics come from the exam table, where row 0 is treated as the current exam and
        /// rows 1 and 2 as the two earlier ones. Attendance metrics come from the visit history,
        /// bucketed by week. Numeric text has its dots and commas swapped before double.Parse,
        /// unlike ListaGraficasAPI, which parses the raw text.
        /// </summary>
        public List<Grafica> ListaGraficas(int cdgimnasio, string identificacion)
        {
            List<Grafica> _response = new List<Grafica>();
            Grafica _grafica ;
            // The helper BLLs are built with the cdgimnasio argument, not with this instance's
            // company field.
            GraficasEmpresaBll _graficaEmpresaDB = new GraficasEmpresaBll(cdgimnasio);
            ExamenFisicoBll _Examenfisico = new ExamenFisicoBll(cdgimnasio);
            EntradasUsuarioBll _EntradasUsuario = new EntradasUsuarioBll(cdgimnasio);
            DataTable _graficas = new DataTable();
            DataTable _examenFisico = new DataTable();
            DataTable _dtdatosEntradaySalidas = new DataTable();
            DataTable _dtdatosEntradaySalidasGraphics = new DataTable();
            _grafica = new Grafica();
            
            // Exam rows are read first. In each body-metric branch, fewer than three rows leave
            // the missing Actual, Anterior1 or Anterior2 at 0.
            _examenFisico = _Examenfisico.getInformationGraphics(cdgimnasio, identificacion);
            DateTime _hoy = DateTime.Today;
            DateTime _fechaS1;
            DateTime _fechaS2;
            // DayOfWeek counts from Sunday as 0, so subtracting it lands on the latest Sunday at
            // midnight. Example: on a Wednesday elapsed is 3, so _fechaS1 is three days back,
            // _fechaS2 is ten days back and the history is requested from seventeen days back,
            // giving three week windows.
            int elapsed = Convert.ToInt32(_hoy.DayOfWeek);
            _hoy = _hoy.AddDays(-elapsed);
            _fechaS1 = _hoy;
            _hoy = _hoy.AddDays(-7);
            _fechaS2 = _hoy;
            _hoy = _hoy.AddDays(-7);
            // The time history is fetched from the earliest Sunday so the calculators can see both
            // earlier weeks. Any returned row older than _fechaS2 lands in the oldest bucket.
            _dtdatosEntradaySalidasGraphics = _EntradasUsuario.GetHistorialIngresosYSalidasTiempo(cdgimnasio, identificacion, _hoy);

            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                // The chart list is read through a context opened by this class and passed in; the
                // context is disposed right after.
                _graficas = _graficaEmpresaDB.consultarGraficasEmpresa(cdgimnasio, false, dc);
            }



            _dtdatosEntradaySalidas = _EntradasUsuario.GetHistorialIngresosYSalidasDias(cdgimnasio, identificacion);


            #region Grafica Ideal

            /// Obtiene el ideal
            _grafica.Ideal = 30;
            #endregion

            #region  Graficas
            // Each configured row yields exactly one Grafica, even when its description matches
            // none of the branches below. Such a chart keeps zeros and gets no prefix or captions.
            foreach (DataRow grafica in _graficas.Rows)
            {
                // A fresh object per row resets every value to 0, so exam rows that are absent
                // show as zero bars.
                _grafica = new Grafica();
                // This method takes the id from intPKGraficaEmpresa, the company settings key,
                // while ListaGraficasAPI uses intPKGrafica.
                _grafica.idGrafica = int.Parse(grafica["intPKGraficaEmpresa"].ToString());
                _grafica.Descripcion = grafica["strDescripcion"].ToString();
                _grafica.Actual = 0;
                _grafica.Ideal = 0;
                _grafica.Anterior1 = 0;
                _grafica.Anterior2 = 0;
                _grafica.ColorIdeal = grafica["strColorBarraIdeal"].ToString();
                _grafica.ColorActual = grafica["strColorBarraActual"].ToString();
                _grafica.ColorAnterior1 = grafica["strColorBarraAnterior1"].ToString();
                _grafica.ColorAnterior2 = grafica["strColorBarraAnterior2"].ToString();
                _grafica.Informacion = grafica["strInformacion"].ToString();
                #region Peso Actual

                // Branches are chosen by exact, case-sensitive comparison with the trimmed
                // description, so a chart with any other wording falls through with zero values.
                if (_grafica.Descripcion.Trim() == "Peso")
                {
                    _grafica.Prefijo = "Kg";
                    // Row 0 is treated as the current exam; both the current weight and the ideal
                    // come from it.
                    if (_examenFisico.Rows.Count >= 1)
                    {
                        string actual = "";
                        string ideal = "";

                        actual = _examenFisico.Rows[0]["strPeso"].ToString();
                        // The three Replace calls swap '.' and ',' through a placeholder before
                        // double.Parse, which uses the current culture. Example: "72.5" becomes
                        // "72,5", and "1,072.5" becomes "1.072,5".
                        actual = actual.Replace(',', '|');
                        actual = actual.Replace('.', ',');
                        actual = actual.Replace('|', '.');

                        // An empty ideal column is mapped to "0" first, so the later empty check
                        // only matters for the actual value.
                        ideal = _examenFisico.Rows[0]["strIdealPeso"].ToString() == "" ? "0" : _examenFisico.Rows[0]["strIdealPeso"].ToString();
                        ideal = ideal.Replace(',', '|');
                        ideal = ideal.Replace('.', ',');
                        ideal = ideal.Replace('|', '.');

                        _grafica.Actual = double.Parse(actual == "" ? "0" : actual);
                        _grafica.Ideal = double.Parse(ideal == "" ? "0" : ideal);
                    }
                    // Each older exam adds one earlier bar: two rows fill Anterior1, three rows
                    // fill Anterior2, and any further rows are ignored.
                    if (_examenFisico.Rows.Count >= 2)
                    {
                        string Anterior1 = "";
                        Anterior1 = _examenFisico.Rows[1]["strPeso"].ToString();
                        Anterior1 = Anterior1.Replace(',', '|');
                        Anterior1 = Anterior1.Replace('.', ',');
                        Anterior1 = Anterior1.Replace('|', '.');
                        _grafica.Anterior1 = double.Parse(Anterior1 == "" ? "0" : Anterior1);
                    }
                    if (_examenFisico.Rows.Count >= 3)
                    {
                        string Anterior2 = "";
                        Anterior2 = _examenFisico.Rows[2]["strPeso"].ToString();
                        Anterior2 = Anterior2.Replace(',', '|');
                        Anterior2 = Anterior2.Replace('.', ',');
                        Anterior2 = Anterior2.Replace('|', '.');
                        _grafica.Anterior2 = double.Parse(Anterior2 == "" ? "0" : Anterior2);
                    }



                    _grafica.txtActual = "Peso Actual";
                    _grafica.txtIdeal = "Peso Ideal";
                }
                #endregion
                #region Peso Magro
                // Lean weight is total weight minus fat weight from the same exam row. Example:
                // strPeso "80" and strPesoGraso "18.5" give 61.5, with the separator swap applied
                // to both strings.
                if (_grafica.Descripcion.Trim() == "Peso Magro")
                {
                    _grafica.Prefijo = "Kg";
                    if (_examenFisico.Rows.Count >= 1)
                    {
                        string actual = "";
                        string peso = "";
                        string ideal = "";

                        actual = _examenFisico.Rows[0]["strPeso"].ToString();
                        peso = _examenFisico.Rows[0]["strPesoGraso"].ToString();

                        actual = actual.Replace(',', '#');
                        actual = actual.Replace('.', ',');
                        actual = actual.Replace('#', '.');

                        peso = peso.Replace(',', '#');
                        peso = peso.Replace('.', ',');
                        peso = peso.Replace('#', '.');

                        // Rows 0 and 1 are parsed as float and row 2 as double before subtracting;
                        // the difference is stored in the double property.
                        float _a = float.Parse(actual == "" ? "0" : actual);
                        float _p = float.Parse(peso == "" ? "0" : peso);

                        _grafica.Actual = _a - _p;


                        // The ideal lean weight is read directly from strIdealPesoMagro; it is not
                        // derived from the ideal total weight.
                        ideal = _examenFisico.Rows[0]["strIdealPesoMagro"].ToString() == "" ? "0" : _examenFisico.Rows[0]["strIdealPesoMagro"].ToString();
                        ideal = ideal.Replace(',', '|');
                        ideal = ideal.Replace('.', ',');
                        ideal = ideal.Replace('|', '.');
                        _grafica.Ideal = double.Parse(ideal == "" ? "0" : ideal);
                    }
                    if (_examenFisico.Rows.Count >= 2)
                    {
                        string actual = "";
                        string peso = "";
                        actual = _examenFisico.Rows[1]["strPeso"].ToString();
                        peso = _examenFisico.Rows[1]["strPesoGraso"].ToString();

                        actual = actual.Replace(',', '#');
                        actual = actual.Replace('.', ',');
                        actual = actual.Replace('#', '.');

                        peso = peso.Replace(',', '#');
                        peso = peso.Replace('.', ',');
                        peso = peso.Replace('#', '.');

                        float _a = float.Parse(actual == "" ? "0" : actual);
                        float _p = float.Parse(peso == "" ? "0" : peso);

                        _grafica.Anterior1 = _a - _p;
                    }
                    if (_examenFisico.Rows.Count >= 3)
                    {
                        string actual = "";
                        string peso = "";
                        actual = _examenFisico.Rows[2]["strPeso"].ToString();
                        peso = _examenFisico.Rows[2]["strPesoGraso"].ToString();

                        actual = actual.Replace(',', '#');
                        actual = actual.Replace('.', ',');
                        actual = actual.Replace('#', '.');

                        peso = peso.Replace(',', '#');
                        peso = peso.Replace('.', ',');
                        peso = peso.Replace('#', '.');

                        double _a = double.Parse(actual == "" ? "0" : actual);
                        double _p = double.Parse(peso == "" ? "0" : peso);

                        _grafica.Anterior2 = _a - _p;
                    }



                    _grafica.txtActual = "Peso Actual";
                    _grafica.txtIdeal = "Peso Ideal";
                }
                #endregion
                #region IMC
                // The index follows the weight pattern: row 0 gives Actual and the ideal, and rows
                // 1 and 2 give the earlier bars.
                if (_grafica.Descripcion.Trim() == "IMC")
                {
                    _grafica.Prefijo = "imc";
                    if (_examenFisico.Rows.Count > 0)
                    {

                        string actual = "";
                        string ideal = "";
                        actual = _examenFisico.Rows[0]["strIMC"].ToString();
                        actual = actual.Replace(',', '|');
                        actual = actual.Replace('.', ',');
                        actual = actual.Replace('|', '.');
                        _grafica.Actual = double.Parse(actual == "" ? "0" : actual);


                        ideal = _examenFisico.Rows[0]["strIdealIMC"].ToString() == "" ? "0" : _examenFisico.Rows[0]["strIdealIMC"].ToString();
                        ideal = ideal.Replace(',', '|');
                        ideal = ideal.Replace('.', ',');
                        ideal = ideal.Replace('|', '.');
                        _grafica.Ideal = double.Parse(ideal == "" ? "0" : ideal);
                    }
                    if (_examenFisico.Rows.Count >= 2)
                    {
                        string Anterior1 = "";
                        Anterior1 = _examenFisico.Rows[1]["strIMC"].ToString();
                        Anterior1 = Anterior1.Replace(',', '|');
                        Anterior1 = Anterior1.Replace('.', ',');
                        Anterior1 = Anterior1.Replace('|', '.');
                        _grafica.Anterior1 = double.Parse(Anterior1 == "" ? "0" : Anterior1);
                    }
                    if (_examenFisico.Rows.Count >= 3)
                    {
                        string Anterior2 = "";
                        Anterior2 = _examenFisico.Rows[2]["strIMC"].ToString();
                        Anterior2 = Anterior2.Replace(',', '|');
                        Anterior2 = Anterior2.Replace('.', ',');
                        Anterior2 = Anterior2.Replace('|', '.');
                        _grafica.Anterior2 = double.Parse(Anterior2 == "" ? "0" : Anterior2);
                    }


                    _grafica.txtActual = "IMC Actual";
                    _grafica.txtIdeal = "IMC Ideal";
                }
                #endregion
                #region Porcentaje de Grasa
                // Fat percentage reads strPorcentajeGrasa for the bars and strIdealPorcentajeGrasa
                // for the ideal; the captions reuse the weight wording.
                if (_grafica.Descripcion.Trim() == "Porcentaje de Grasa")
                {
                    _grafica.Prefijo = "%";
                    if (_examenFisico.Rows.Count > 0)
                    {
                        string actual = "";
                        string ideal = "";

                        actual = _examenFisico.Rows[0]["strPorcentajeGrasa"].ToString();
                        actual = actual.Replace(',', '|');
                        actual = actual.Replace('.', ',');
                        actual = actual.Replace('|', '.');
                        _grafica.Actual = double.Parse(actual == "" ? "0" : actual);

                        ideal = _examenFisico.Rows[0]["strIdealPorcentajeGrasa"].ToString() == "" ? "0" : _examenFisico.Rows[0]["strIdealPorcentajeGrasa"].ToString();
                        ideal = ideal.Replace(',', '|');
                        ideal = ideal.Replace('.', ',');
                        ideal = ideal.Replace('|', '.');
                        _grafica.Ideal = double.Parse(ideal == "" ? "0" : ideal);
                    }
                    if (_examenFisico.Rows.Count >= 2)
                    {
                        string Anterior1 = "";
                        Anterior1 = _examenFisico.Rows[1]["strPorcentajeGrasa"].ToString();
                        Anterior1 = Anterior1.Replace(',', '|');
                        Anterior1 = Anterior1.Replace('.', ',');
                        Anterior1 = Anterior1.Replace('|', '.');
                        _grafica.Anterior1 = double.Parse(Anterior1 == "" ? "0" : Anterior1);
                    }
                    if (_examenFisico.Rows.Count >= 3)
                    {
                        string Anterior2 = "";
                        Anterior2 = _examenFisico.Rows[2]["strPorcentajeGrasa"].ToString();
                        Anterior2 = Anterior2.Replace(',', '|');
                        Anterior2 = Anterior2.Replace('.', ',');
                        Anterior2 = Anterior2.Replace('|', '.');
                        _grafica.Anterior2 = double.Parse(Anterior2 == "" ? "0" : Anterior2);
                    }



                    _grafica.txtActual = "Peso Actual";
                    _grafica.txtIdeal = "Peso Ideal";
                }
                #endregion
                #region Tiempo de Permanencia Semanal
                // Weekly stay is compared in minutes. The ideal is stored as hours and multiplied
                // by 60, so an ideal of 4.5 hours gives 270, while the bars are minute totals per
                // week window.
                if (_grafica.Descripcion.Trim() == "Tiempo de Permanencia Semanal")
                {
                    _grafica.Prefijo = "Minutos";
                    if (_examenFisico.Rows.Count >= 1)
                    {
                        string ideal = "";
                        ideal = _examenFisico.Rows[0]["strIdealHorasSemanales"].ToString() == "" ? "0" : _examenFisico.Rows[0]["strIdealHorasSemanales"].ToString();
                        ideal = ideal.Replace(',', '|');
                        ideal = ideal.Replace('.', ',');
                        ideal = ideal.Replace('|', '.');

                        _grafica.Ideal = double.Parse(ideal == "" ? "0" : ideal) * 60;
                    }



                    // calculaMinutosSemana returns "current|previous|older" minute totals. Index 0
                    // is the week from _fechaS1, index 1 the week from _fechaS2, and index 2
                    // everything older in the history.
                    string[] resultado = calculaMinutosSemana(_dtdatosEntradaySalidasGraphics, _fechaS1, _fechaS2).Split('|');
                    // An empty field after the split falls back to "0"; with no history all three
                    // parts are already "0".
                    _grafica.Actual =  double.Parse(resultado[0] == "" ? "0" : resultado[0]);
                    _grafica.Anterior1 = double.Parse(resultado[1] == "" ? "0" : resultado[1]);
                    _grafica.Anterior2 = double.Parse(resultado[2] == "" ? "0" : resultado[2]);


                    _grafica.txtActual = "T. Actual";
                    _grafica.txtIdeal = "T. Ideal";
                }
                #endregion
                #region No. Dias Entrenamiento Semanal
                // This branch assigns no Prefijo, unlike the other charts.
                if (_grafica.Descripcion.Trim() == "No. Dias Entrenamiento Semanal")
                {
                    if (_examenFisico.Rows.Count > 0)
                    {
                        string ideal = "";
                        ideal = _examenFisico.Rows[0]["strIdealDias"].ToString() == "" ? "0" : _examenFisico.Rows[0]["strIdealDias"].ToString();
                        ideal = ideal.Replace(',', '|');
                        ideal = ideal.Replace('.', ',');
                        ideal = ideal.Replace('|', '.');

                        _grafica.Ideal = double.Parse(ideal == "" ? "0" : ideal);
                    }


                    // calculaDiasSemana returns three integer counts, so the three parses below
                    // see whole numbers.
                    string[] resultado = calculaDiasSemana(_dtdatosEntradaySalidasGraphics, _fechaS1, _fechaS2).Split('|');
                    _grafica.Actual = double.Parse(resultado[0] == null ? "0" : resultado[0]);
                    _grafica.Anterior1 = double.Parse(resultado[1] == null ? "0" : resultado[1]);
                    _grafica.Anterior2 = double.Parse(resultado[2] == null ? "0" : resultado[2]);


                    _grafica.txtActual = "D. Entren";
                    _grafica.txtIdeal = "D. Recom";
                }
                #endregion

                // The object is added after all branches have run; because the descriptions tested
                // are distinct strings, at most one branch has written to it.
                _response.Add(_grafica);
            }
            #endregion

            return _response;
        }

        /// <summary>
        /// Same flow as ListaGraficas, with these differences: numeric text is parsed as stored
        /// without swapping separators, each chart gets a classIcon name, and training days are
        /// counted from GetHistorialIngresosYSalidasTiempo2 while minutes still use the first
        /// history. It also handles a "Porcentaje de masa muscular" chart.
        /// </summary>
        public List<Grafica> ListaGraficasAPI(int cdgimnasio, string identificacion)
        {
            List<Grafica> _response = new List<Grafica>();
            Grafica _grafica;
            GraficasEmpresaBll _graficaEmpresaDB = new GraficasEmpresaBll(cdgimnasio);
            ExamenFisicoBll _Examenfisico = new ExamenFisicoBll(cdgimnasio);
            EntradasUsuarioBll _EntradasUsuario = new EntradasUsuarioBll(cdgimnasio);
            DataTable _graficas = new DataTable();
            DataTable _examenFisico = new DataTable();
            DataTable _dtdatosEntradaySalidas = new DataTable();
            DataTable _dtdatosEntradaySalidasGraphics = new DataTable();
            DataTable _dtdatosEntradaySalidasGraphics2 = new DataTable();
            _grafica = new Grafica();

            _examenFisico = _Examenfisico.getInformationGraphics(cdgimnasio, identificacion);

            // OBTENER INFORMACION DE LAS SEMANAS
            DateTime _hoy = DateTime.Today;
            DateTime _fechaS1;
            DateTime _fechaS2; //Domingo
            // Same Sunday arithmetic as ListaGraficas; both histories start two weeks before the
            // latest Sunday.
            int elapsed = Convert.ToInt32(_hoy.DayOfWeek);
            _hoy = _hoy.AddDays(-elapsed);
            _fechaS1 = _hoy;
            _hoy = _hoy.AddDays(-7);
            _fechaS2 = _hoy;
            _hoy = _hoy.AddDays(-7);
            _dtdatosEntradaySalidasGraphics = _EntradasUsuario.GetHistorialIngresosYSalidasTiempo(cdgimnasio, identificacion, _hoy);
            // A second history, fetched from the same start date, feeds only the training-days
            // chart.
            _dtdatosEntradaySalidasGraphics2 = _EntradasUsuario.GetHistorialIngresosYSalidasTiempo2(cdgimnasio, identificacion, _hoy);

            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                _graficas = _graficaEmpresaDB.consultarGraficasEmpresa(cdgimnasio, false, dc);
            }



            _dtdatosEntradaySalidas = _EntradasUsuario.GetHistorialIngresosYSalidasDias(cdgimnasio, identificacion);


            #region Grafica Ideal

            /// Obtiene el ideal
            _grafica.Ideal = 30;
            
            #endregion

            #region  Graficas
            foreach (DataRow grafica in _graficas.Rows)
            {
                _grafica = new Grafica();
                // The id is read from intPKGrafica here, so the company chart table must expose
                // that column.
                _grafica.idGrafica = int.Parse(grafica["intPKGrafica"].ToString());
                _grafica.Descripcion = grafica["strDescripcion"].ToString();
                _grafica.Actual = 0;
                _grafica.Ideal = 0;
                _grafica.Anterior1 = 0;
                _grafica.Anterior2 = 0;
                _grafica.ColorIdeal = grafica["strColorBarraIdeal"].ToString();
                _grafica.ColorActual = grafica["strColorBarraActual"].ToString();
                _grafica.ColorAnterior1 = grafica["strColorBarraAnterior1"].ToString();
                _grafica.ColorAnterior2 = grafica["strColorBarraAnterior2"].ToString();
                _grafica.Informacion = grafica["strInformacion"].ToString();
                #region Peso Actual

                if (_grafica.Descripcion.Trim() == "Peso")
                {
                    _grafica.classIcon = "icon-weight-solid";
                    _grafica.Prefijo = "Kg";
                    if (_examenFisico.Rows.Count >= 1)
                    {
                        string actual = "";
                        string ideal = "";

                        // Values reach double.Parse unchanged, so text such as "72.5" is read with
                        // the current culture's decimal separator.
                        actual = _examenFisico.Rows[0]["strPeso"].ToString();
                        ideal = _examenFisico.Rows[0]["strIdealPeso"].ToString() == "" ? "0" : _examenFisico.Rows[0]["strIdealPeso"].ToString();

                        _grafica.Actual = double.Parse(actual == "" ? "0" : actual);
                        _grafica.Ideal = double.Parse(ideal == "" ? "0" : ideal);
                    }
                    if (_examenFisico.Rows.Count >= 2)
                    {
                        string Anterior1 = "";
                        Anterior1 = _examenFisico.Rows[1]["strPeso"].ToString();
                        _grafica.Anterior1 = double.Parse(Anterior1 == "" ? "0" : Anterior1);
                    }
                    if (_examenFisico.Rows.Count >= 3)
                    {
                        string Anterior2 = "";
                        Anterior2 = _examenFisico.Rows[2]["strPeso"].ToString();
                        _grafica.Anterior2 = double.Parse(Anterior2 == "" ? "0" : Anterior2);
                    }



                    _grafica.txtActual = "Peso Actual";
                    _grafica.txtIdeal = "Peso Ideal";
                }
                #endregion
                #region Peso Magro
                if (_grafica.Descripcion.Trim() == "Peso Magro")
                {
                    _grafica.classIcon = "icon-bone-solid";
                    _grafica.Prefijo = "Kg";
                    if (_examenFisico.Rows.Count >= 1)
                    {
                        string actual = "";
                        string peso = "";
                        string ideal = "";

                        actual = _examenFisico.Rows[0]["strPeso"].ToString();
                        peso = _examenFisico.Rows[0]["strPesoGraso"].ToString();

                        float _a = float.Parse(actual == "" ? "0" : actual);
                        float _p = float.Parse(peso == "" ? "0" : peso);

                        // As in ListaGraficas, this is total weight minus fat weight, but here the
                        // raw text is parsed.
                        _grafica.Actual = _a - _p;

                        ideal = _examenFisico.Rows[0]["strIdealPesoMagro"].ToString() == "" ? "0" : _examenFisico.Rows[0]["strIdealPesoMagro"].ToString();

                        _grafica.Ideal = double.Parse(ideal == "" ? "0" : ideal);
                    }
                    if (_examenFisico.Rows.Count >= 2)
                    {
                        string actual = "";
                        string peso = "";
                        actual = _examenFisico.Rows[1]["strPeso"].ToString();
                        peso = _examenFisico.Rows[1]["strPesoGraso"].ToString();

                        float _a = float.Parse(actual == "" ? "0" : actual);
                        float _p = float.Parse(peso == "" ? "0" : peso);

                        _grafica.Anterior1 = _a - _p;
                    }
                    if (_examenFisico.Rows.Count >= 3)
                    {
                        string actual = "";
                        string peso = "";
                        actual = _examenFisico.Rows[2]["strPeso"].ToString();
                        peso = _examenFisico.Rows[2]["strPesoGraso"].ToString();

                        double _a = double.Parse(actual == "" ? "0" : actual);
                        double _p = double.Parse(peso == "" ? "0" : peso);

                        _grafica.Anterior2 = _a - _p;
                    }



                    _grafica.txtActual = "Peso Actual";
                    _grafica.txtIdeal = "Peso Ideal";
                }
                #endregion
                #region IMC
                // Index values are parsed as stored; rows 1 and 2 fill the earlier bars.
                if (_grafica.Descripcion.Trim() == "IMC")
                {
                    _grafica.classIcon = "icon-ruler-combined-solid";
                    _grafica.Prefijo = "imc";
                    if (_examenFisico.Rows.Count > 0)
                    {

                        string actual = "";
                        string ideal = "";
                        actual = _examenFisico.Rows[0]["strIMC"].ToString();
                        _grafica.Actual = double.Parse(actual == "" ? "0" : actual);


                        ideal = _examenFisico.Rows[0]["strIdealIMC"].ToString() == "" ? "0" : _examenFisico.Rows[0]["strIdealIMC"].ToString();
                        _grafica.Ideal = double.Parse(ideal == "" ? "0" : ideal);
                    }
                    if (_examenFisico.Rows.Count >= 2)
                    {
                        string Anterior1 = "";
                        Anterior1 = _examenFisico.Rows[1]["strIMC"].ToString();
                        _grafica.Anterior1 = double.Parse(Anterior1 == "" ? "0" : Anterior1);
                    }
                    if (_examenFisico.Rows.Count >= 3)
                    {
                        string Anterior2 = "";
                        Anterior2 = _examenFisico.Rows[2]["strIMC"].ToString();
                        _grafica.Anterior2 = double.Parse(Anterior2 == "" ? "0" : Anterior2);
                    }


                    _grafica.txtActual = "IMC Actual";
                    _grafica.txtIdeal = "IMC Ideal";
                }
                #endregion
                #region Porcentaje de Grasa
                // Fat percentage is parsed as stored, with the same row layout as the other body
                // metrics.
                if (_grafica.Descripcion.Trim() == "Porcentaje de Grasa")
                {
                    _grafica.classIcon = "icon-male-solid";
                    _grafica.Prefijo = "%";
                    if (_examenFisico.Rows.Count > 0)
                    {
                        string actual = "";
                        string ideal = "";

                        actual = _examenFisico.Rows[0]["strPorcentajeGrasa"].ToString();
                        _grafica.Actual = double.Parse(actual == "" ? "0" : actual);

                        ideal = _examenFisico.Rows[0]["strIdealPorcentajeGrasa"].ToString() == "" ? "0" : _examenFisico.Rows[0]["strIdealPorcentajeGrasa"].ToString();
                        _grafica.Ideal = double.Parse(ideal == "" ? "0" : ideal);
                    }
                    if (_examenFisico.Rows.Count >= 2)
                    {
                        string Anterior1 = "";
                        Anterior1 = _examenFisico.Rows[1]["strPorcentajeGrasa"].ToString();
                        _grafica.Anterior1 = double.Parse(Anterior1 == "" ? "0" : Anterior1);
                    }
                    if (_examenFisico.Rows.Count >= 3)
                    {
                        string Anterior2 = "";
                        Anterior2 = _examenFisico.Rows[2]["strPorcentajeGrasa"].ToString();
                        _grafica.Anterior2 = double.Parse(Anterior2 == "" ? "0" : Anterior2);
                    }



                    _grafica.txtActual = "Peso Actual";
                    _grafica.txtIdeal = "Peso Ideal";
                }
                #endregion
                #region Tiempo de Permanencia Semanal
                if (_grafica.Descripcion.Trim() == "Tiempo de Permanencia Semanal")
                {
                    _grafica.classIcon = "icon-clock-regular";
                    _grafica.Prefijo = "Minutos";
                    if (_examenFisico.Rows.Count >= 1)
                    {
                        string ideal = "";
                        ideal = _examenFisico.Rows[0]["strIdealHorasSemanales"].ToString() == "" ? "0" : _examenFisico.Rows[0]["strIdealHorasSemanales"].ToString();

                        // Hours become minutes; an ideal of 3 gives 180.
                        _grafica.Ideal = double.Parse(ideal == "" ? "0" : ideal) * 60;
                    }



                    // Minutes use the first history, from GetHistorialIngresosYSalidasTiempo.
                    string[] resultado = calculaMinutosSemana(_dtdatosEntradaySalidasGraphics, _fechaS1, _fechaS2).Split('|');
                    _grafica.Actual = double.Parse(resultado[0] == "" ? "0" : resultado[0]);
                    _grafica.Anterior1 = double.Parse(resultado[1] == "" ? "0" : resultado[1]);
                    _grafica.Anterior2 = double.Parse(resultado[2] == "" ? "0" : resultado[2]);


                    _grafica.txtActual = "T. Actual";
                    _grafica.txtIdeal = "T. Ideal";
                }
                #endregion
                #region No. Dias Entrenamiento Semanal
                if (_grafica.Descripcion.Trim() == "No. Dias Entrenamiento Semanal")
                {
                    // The icon name keeps its trailing space as written.
                    _grafica.classIcon = "icon-calendar-alt-solid ";
                    if (_examenFisico.Rows.Count > 0)
                    {
                        string ideal = "";
                        ideal = _examenFisico.Rows[0]["strIdealDias"].ToString() == "" ? "0" : _examenFisico.Rows[0]["strIdealDias"].ToString();

                        _grafica.Ideal = double.Parse(ideal == "" ? "0" : ideal);
                    }


                    // Days use the second history, so the two attendance charts can draw on
                    // different rows.
                    string[] resultado = calculaDiasSemana(_dtdatosEntradaySalidasGraphics2, _fechaS1, _fechaS2).Split('|');
                    _grafica.Actual = double.Parse(resultado[0] == null ? "0" : resultado[0]);
                    _grafica.Anterior1 = double.Parse(resultado[1] == null ? "0" : resultado[1]);
                    _grafica.Anterior2 = double.Parse(resultado[2] == null ? "0" : resultado[2]);


                    _grafica.txtActual = "D. Entren";
                    _grafica.txtIdeal = "D. Recom";
                }
                #endregion
                #region  Porcentaje de masa muscular
                // Muscle mass reads strProcentajeMasaMuscular for the bars and takes its ideal
                // from strIdealPeso. classIcon is set to the text "true" here.
                if (_grafica.Descripcion.Trim() == "Porcentaje de masa muscular")
                {
                    _grafica.classIcon = "true";
                    _grafica.Prefijo = "%";
                    if (_examenFisico.Rows.Count >= 1)
                    {
                        string actual = "";
                        string ideal = "";

                        actual = _examenFisico.Rows[0]["strProcentajeMasaMuscular"].ToString();
                        ideal = _examenFisico.Rows[0]["strIdealPeso"].ToString() == "" ? "0" : _examenFisico.Rows[0]["strIdealPeso"].ToString();

                        _grafica.Actual = double.Parse(actual == "" ? "0" : actual);
                        _grafica.Ideal = double.Parse(ideal == "" ? "0" : ideal);
                    }
                    if (_examenFisico.Rows.Count >= 2)
                    {
                        string Anterior1 = "";
                        Anterior1 = _examenFisico.Rows[1]["strProcentajeMasaMuscular"].ToString();
                        _grafica.Anterior1 = double.Parse(Anterior1 == "" ? "0" : Anterior1);
                    }
                    if (_examenFisico.Rows.Count >= 3)
                    {
                        string Anterior2 = "";
                        Anterior2 = _examenFisico.Rows[2]["strProcentajeMasaMuscular"].ToString();
                        _grafica.Anterior2 = double.Parse(Anterior2 == "" ? "0" : Anterior2);
                    }



                    _grafica.txtActual = "Porcentaje de peso actual";
                    _grafica.txtIdeal = "Porcentaje de peso ideal";
                }
                #endregion
                _response.Add(_grafica);
            }
            #endregion

            return _response;
        }

        #region Methods Calculo Grafica Tiempo y Dias semana

        /// <summary>
        /// Sums visit durations into three week windows and returns them as
        /// "current|previous|older" minutes. Each row's enusu_hora_entrada picks the window: on or
        /// after fechasemanaactual is current, from fechasemanapasada up to it is previous, and
        /// before fechasemanapasada is older. Example: visits of "01:30:00" and "00:45:00" this
        /// week plus "02:00:00" last week give "135|120|0".
        /// </summary>
        public static string calculaMinutosSemana(DataTable dtdatosEntradaySalidas, DateTime fechasemanaactual, DateTime fechasemanapasada)
        {
            string resultado = "";
            TimeSpan _actual = new TimeSpan(0, 0, 0);
            TimeSpan _ante1 = new TimeSpan(0, 0, 0);
            TimeSpan _ante2 = new TimeSpan(0, 0, 0);


            if (dtdatosEntradaySalidas.Rows.Count > 0)
            {
                DateTime _fechaComparacion = Convert.ToDateTime(dtdatosEntradaySalidas.Rows[0]["enusu_hora_entrada"].ToString());
                int _DiaActual = _fechaComparacion.DayOfYear;
                int _DiaFila = _fechaComparacion.DayOfYear;
                _DiaActual = _DiaFila;
                for (int i = 0; i < dtdatosEntradaySalidas.Rows.Count; i++)
                {
                    DateTime fechaRegistro = Convert.ToDateTime(dtdatosEntradaySalidas.Rows[i]["enusu_hora_entrada"].ToString());
                    _DiaFila = fechaRegistro.DayOfYear;
                    _DiaActual = _DiaFila;
                    // Conditions are checked newest first, so each row lands in exactly one
                    // window. The middle test's upper bound only restates that the first test
                    // failed.
                    if (Convert.ToDateTime(dtdatosEntradaySalidas.Rows[i]["enusu_hora_entrada"].ToString()) >= fechasemanaactual)
                    {
                        // Tiempo must be text that TimeSpan.Parse accepts; "01:30:00" adds 90
                        // minutes.
                        _actual = _actual.Add(TimeSpan.Parse(dtdatosEntradaySalidas.Rows[i]["Tiempo"].ToString()));
                    }
                    else if (Convert.ToDateTime(dtdatosEntradaySalidas.Rows[i]["enusu_hora_entrada"].ToString()) >= fechasemanapasada
                            && Convert.ToDateTime(dtdatosEntradaySalidas.Rows[i]["enusu_hora_entrada"].ToString()) < fechasemanaactual)
                    {
                        _ante1 = _ante1.Add(TimeSpan.Parse(dtdatosEntradaySalidas.Rows[i]["Tiempo"].ToString()));
                    }
                    else if (Convert.ToDateTime(dtdatosEntradaySalidas.Rows[i]["enusu_hora_entrada"].ToString()) < fechasemanapasada)
                    {
                        _ante2 = _ante2.Add(TimeSpan.Parse(dtdatosEntradaySalidas.Rows[i]["Tiempo"].ToString()));
                    }


                }
                // TotalMinutes is a double, so partial minutes appear as fractions: 90 seconds
                // gives 1.5. The number is formatted with the current culture and parsed back by
                // the callers under that same culture.
                resultado = _actual.TotalMinutes + "|" + _ante1.TotalMinutes + "|" + _ante2.TotalMinutes;
            }
            else
            {
                // With no rows the same three-part format is returned, so callers can always index
                // 0 to 2 after Split.
                resultado = "0" + "|" + "0" + "|" + "0";
            }

            return resultado;

        }
        /// <summary>
        /// Counts distinct visit days per week window and returns "current|previous|older". Rows
        /// for the same day must be adjacent, as when the history is ordered by entry time. Each
        /// run of rows sharing a DayOfYear counts once and is classified by the last row of the
        /// run. An empty table gives "0|0|0".
        /// </summary>
        public static string calculaDiasSemana(DataTable dtdatosEntradaySalidas, DateTime fechasemanaactual, DateTime fechasemanapasada)
        {
            int actual = 0;
            int Anterior1 = 0;
            int Anterior2 = 0;



            if (dtdatosEntradaySalidas.Rows.Count > 0)
            {
                // _DiaActual starts at the first row's day, so the inner loop recognises the first
                // run.
                DateTime _fechaComparacion = Convert.ToDateTime(dtdatosEntradaySalidas.Rows[0]["enusu_hora_entrada"].ToString());
                int _DiaActual = _fechaComparacion.DayOfYear;
                int _DiaFila = _fechaComparacion.DayOfYear;
                _DiaActual = _DiaFila;
                for (int i = 0; i < dtdatosEntradaySalidas.Rows.Count; i++)
                {
                    DateTime fechaRegistro = Convert.ToDateTime(dtdatosEntradaySalidas.Rows[i]["enusu_hora_entrada"].ToString());
                    _DiaFila = fechaRegistro.DayOfYear;
                    // The inner loop moves i past every row of the current day and stops at the
                    // first row of a new day or at the end. Example with days A, A, B: from i=0 it
                    // moves to i=2, sets _DiaActual to B, steps back to i=1 and counts that A row.
                    // The next pass starts at i=2, runs off the end, steps back to 2 and counts B,
                    // giving 2 days.
                    while (_DiaActual == _DiaFila)
                    {
                        i = i + 1;
                        if (i == dtdatosEntradaySalidas.Rows.Count)
                        {
                            break;
                        }
                        else
                        {
                            DateTime fechaRegistro1 = Convert.ToDateTime(dtdatosEntradaySalidas.Rows[i]["enusu_hora_entrada"].ToString());
                            _DiaFila = fechaRegistro1.DayOfYear;
                        }

                    }
                    _DiaActual = _DiaFila;
                    // Stepping back makes i point at the last row of the finished run, and lets
                    // the for loop's increment land on the first row of the next run.
                    i = i - 1;
                    if (i < dtdatosEntradaySalidas.Rows.Count)
                    {
                        // The window test matches calculaMinutosSemana but uses the entry time of
                        // the run's last row.
                        if (Convert.ToDateTime(dtdatosEntradaySalidas.Rows[i]["enusu_hora_entrada"].ToString()) >= fechasemanaactual)
                        {
                            actual = actual + 1;
                        }
                        else if (Convert.ToDateTime(dtdatosEntradaySalidas.Rows[i]["enusu_hora_entrada"].ToString()) >= fechasemanapasada
                                 && Convert.ToDateTime(dtdatosEntradaySalidas.Rows[i]["enusu_hora_entrada"].ToString()) < fechasemanaactual)
                        {
                            Anterior1 = Anterior1 + 1;
                        }
                        else if (Convert.ToDateTime(dtdatosEntradaySalidas.Rows[i]["enusu_hora_entrada"].ToString()) < fechasemanapasada)
                        {
                            Anterior2 = Anterior2 + 1;
                        }
                    }
                }
            }
            string resultado = actual.ToString() + "|" + Anterior1.ToString() + "|" + Anterior2.ToString();
            return resultado;
        }
        #endregion

        /// <summary>
        /// Queues the new chart and writes it at once. It returns true when SubmitChanges
        /// completes; any database error reaches the caller as an exception rather than as false.
        /// </summary>
        public bool insertar(tblGraficas grafica)
        {
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                dc.tblGraficas.InsertOnSubmit(grafica);
                dc.SubmitChanges();
                return true;
            }
        }
        /// <summary>
        /// Reports whether a chart already uses the description. The comparison is case-insensitive
        /// and by substring, not equality. Example: "peso" returns true when "Peso Magro" exists,
        /// while "Peso Total" returns false against a table holding only "Peso". True means a match
        /// was found.
        /// </summary>
        public bool validarRegistroUnico(string descripcion)
        {
            List<tblGraficas> _listaresultados;
            using (AbstractEntityDataContext dc = instanciaOBJCn())
            {
                // All matching rows are loaded into a list only to be counted.
                _listaresultados = dc.tblGraficas.Where(AUX => AUX.strDescripcion.ToLower().Contains(descripcion.ToLower())).ToList();

                if (_listaresultados.Count() == 0)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }
        #endregion
    }
}
