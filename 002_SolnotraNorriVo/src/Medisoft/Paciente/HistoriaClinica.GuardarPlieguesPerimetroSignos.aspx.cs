/*
 * Saves the pliegues, perimetros and signosVitales readings of a consultation's physical exam from
 * a client JSON payload. The static method reads element 2 of the payload and looks at its
 * examenFisico slots 1, 2 and 3 in that order. For each slot that is not null, it parses the first
 * object of the section as key/value pairs. Each key is turned into a catalogue name and resolved
 * to an id, and one movement row is inserted per pair, stamped with the consultation, company,
 * employee and current time. A single flag gathers the result of every insert.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using System.Security.Cryptography;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Solnotra.NorriVo.Medisoft.Paciente
{
    public partial class HistoriaClinica : System.Web.UI.Page
    {
        public static Boolean guardarExamenFisicoPlieguesPerimetroSignos(Object JSON_Datos, int idConsulta, int cdgimnasio, string nombreEmpleado) {
            try
            {
                // Starts true, so if all three slots are null, or each parsed object has no
                // properties, nothing is inserted and the method returns true.
                Boolean aux = true;
                if (((dynamic)JSON_Datos)[2].examenFisico[1] != null)
                {
                    PlieguesBll PlieguesBLL = new PlieguesBll();
                    MovimientoPliegueBll MovimientoPliegueBLL = new MovimientoPliegueBll();
                    MaestroPliegueBll MaestroPliegueBLL = new MaestroPliegueBll();
                    // Only pliegues[0] is read. Its text is parsed again as a JObject, so every
                    // property of that object becomes one reading, and any later array elements
                    // are ignored.
                    JObject plieguesJson = JObject.Parse(((dynamic)JSON_Datos)[2].examenFisico[1].pliegues[0].ToString());
                    foreach (var itemplieguesJson in plieguesJson)
                    {
                        tblMovimientoPliegues movpliegues = new tblMovimientoPliegues();
                        tblMaestroPliegues maestropliegues = new tblMaestroPliegues();
                        string nombre = itemplieguesJson.Key;
                        string nombreFinal = string.Empty;
                        float valor = 0;
                        // An empty value string is stored as 0. Any other value goes through
                        // JToken's explicit float conversion, which throws if the value can't be
                        // converted, and that throw reaches the catch below.
                        if (itemplieguesJson.Value.ToString() != "")
                        {
                            valor = (float)itemplieguesJson.Value;
                        }
                        else
                        {
                            valor = 0;
                        }
                        int idmaspliegues = 0;

                        //validar si existe_
                        nombreFinal = nombre.Contains("_")? nombre.Replace("_", " "): nombre;             
                        
                        // The lookup uses the key with every underscore replaced by a space, so a
                        // key "a_b" is searched as "a b". The catalogue name must match this
                        // spaced form.
                        maestropliegues = MaestroPliegueBLL.GetByName(nombreFinal);
                        idmaspliegues = maestropliegues.intPKPliegue;
                        movpliegues.intFkConsulta = idConsulta;
                        movpliegues.intFkPliegue = idmaspliegues;
                        movpliegues.intValor = valor;
                        movpliegues.intEmpresa = cdgimnasio;
                        movpliegues.strUsuarioCreacion = nombreEmpleado;
                        movpliegues.datFechaCreacion = DateTime.Now;
                        // The insert sits left of && so it always runs, even after an earlier
                        // insert failed. If aux were on the left, short-circuiting would skip
                        // every remaining insert after the first false.
                        aux = MovimientoPliegueBLL.insertar(movpliegues) && aux;
                    }

                }
                //perimetros
                if (((dynamic)JSON_Datos)[2].examenFisico[2] != null)
                {
                    PerimetrosBll PerimetroBLL = new PerimetrosBll();
                    MovimientoPerimetroBll MovimientoPerimetroBLL = new MovimientoPerimetroBll();
                    MaestroPerimetrosBll MaestroPerimetroBLL = new MaestroPerimetrosBll();
                    // This block mirrors the pliegues one: it reads only perimetros[0], and it
                    // resolves each spaced key through the perimetros catalogue by name alone.
                    JObject perimetrosJson = JObject.Parse(((dynamic)JSON_Datos)[2].examenFisico[2].perimetros[0].ToString());
                    foreach (var itemperimetrosJson in perimetrosJson)
                    {
                        tblMovimientoPerimetros movperimetros = new tblMovimientoPerimetros();
                        tblMaestroPerimetros maestroperimetros = new tblMaestroPerimetros();
                        string nombre = itemperimetrosJson.Key;
                        float valor = 0;
                        if (itemperimetrosJson.Value.ToString() != "")
                        {
                            valor = (float)itemperimetrosJson.Value;
                        }
                        else
                        {
                            valor = 0;
                        }
                        int idmasperimetros = 0;

                        //validar si existe_
                        nombre = nombre.Contains("_") ? nombre.Replace("_", " ") : nombre;

                        // Here the key variable itself holds the spaced name, so the original key
                        // with underscores is not kept past the replacement.
                        maestroperimetros = MaestroPerimetroBLL.GetByName(nombre);
                        idmasperimetros = maestroperimetros.intPKPerimetro;
                        movperimetros.intFkConsulta = idConsulta;
                        movperimetros.intFkPerimetro = idmasperimetros;
                        movperimetros.intValor = valor;
                        movperimetros.intEmpresa = cdgimnasio;
                        movperimetros.strUsuarioCreacion = nombreEmpleado;
                        movperimetros.datFechaCreacion = DateTime.Now;
                        aux = MovimientoPerimetroBLL.insertar(movperimetros) && aux;
                    }

                }
                //signos vitales
                if (((dynamic)JSON_Datos)[2].examenFisico[3] != null)
                {
                    SignosVitalesBll SignosVitalesBLL = new SignosVitalesBll();
                    MovimientoSignosVitalesBll MovimientoSignosVBLL = new MovimientoSignosVitalesBll();
                    // This block reads signosVitales[0] from slot 3 and follows the same
                    // per-property pattern as the two blocks above.
                    JObject signosvitalesJson = JObject.Parse(((dynamic)JSON_Datos)[2].examenFisico[3].signosVitales[0].ToString());
                    foreach (var itemsignosvitalesJson in signosvitalesJson)
                    {
                        tblMovimientoSignosVitales movsignovital = new tblMovimientoSignosVitales();
                        string nombre = itemsignosvitalesJson.Key;
                        int valor = 0;
                        if (itemsignosvitalesJson.Value.ToString() != "")
                        {
                            // Vital-sign values use JToken's int conversion instead of float, so
                            // they are saved as whole-number values.
                            valor = (int)itemsignosvitalesJson.Value;
                        }
                        else
                        {
                            valor = 0;
                        }
                        int idmassignosvitales = 0;

                        //validar si existe_
                        nombre = nombre.Contains("_") ? nombre.Replace("_", " ") : nombre;

                        // Unlike the other two sections, this lookup takes the company code
                        // together with the spaced name and returns the id directly, rather than a
                        // catalogue row.
                        idmassignosvitales = SignosVitalesBLL.consultarSignosVitales(cdgimnasio, nombre);
                        movsignovital.intFkConsulta = idConsulta;
                        movsignovital.intFkSignoVital = idmassignosvitales;
                        movsignovital.intValor = valor;
                        movsignovital.intEmpresa = cdgimnasio;
                        movsignovital.strUsuarioCreacion = nombreEmpleado;
                        movsignovital.datFechaCreacion = DateTime.Now;
                        // The same non-short-circuit order applies here: every vital sign is
                        // inserted whether or not an earlier insert returned false.
                        aux = MovimientoSignosVBLL.insertar(movsignovital) && aux;
                    }

                }

                // Returns false if any insertar call returned false; aux stays true only while
                // every insert succeeds.
                return aux;
            }
            catch (Exception ex)
            {
                // Any exception from parsing, conversion, lookup or insert is rethrown as a new
                // Exception. Its message is the method name followed by the original exception's
                // text.
                throw new Exception("Error en guardarExamenFisicoPlieguesPerimetroSignos: " + ex);
            }
        }
    }
}
