/*
 * Three static helpers for a credit-payment page. DetalleCreditoPago and DetalleCreditoValidacion
 * both call CreditosBLL.ConsultaCreditosSp, differing in the operation name and in whether the
 * client or the credit number is passed; unused arguments get zeros and empty strings.
 * ListaDatosEmpresa builds one receipt header from the "Empleado" session object plus gym, city
 * and department lookups. DetalleCreditoValidacion returns a warning when a client's payment date
 * has passed, or an empty string otherwise.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Solnotra.NorriVo.Empleado.Informacion
{
    public partial class Empleado_Informacion_Pagodecreditos : System.Web.UI.Page
    {
        private static System.Data.DataTable DetalleCreditoPago(int cdgimnasio, string cre_numero, int sucursal)
        {
            System.Data.DataTable dtDetalleCredito = new System.Data.DataTable("XD");
            global::NorriVo.Core.BLL.CreditosBLL Credito = new global::NorriVo.Core.BLL.CreditosBLL();

            // The credit number goes in the fifth argument while the client slot is fixed at "0",
            // so rows are selected by credit rather than by client.
            dtDetalleCredito = Credito.ConsultaCreditosSp("SeleccionaParaGridDetalleC", cdgimnasio, "0", sucursal, cre_numero, 0, 0, "", 0, "", ""); 

            return dtDetalleCredito;
        }
        private static List<DatosparaFact> ListaDatosEmpresa()
        {
            global::NorriVo.Core.Session.ObjSession _Session = new global::NorriVo.Core.Session.ObjSession();
            // The "Empleado" session entry must exist, since its fields are read without a null
            // check below.
            _Session = (global::NorriVo.Core.Session.ObjSession)HttpContext.Current.Session["Empleado"];

            List<DatosparaFact> DatosEmpresa = new List<DatosparaFact>();

            global::NorriVo.Core.BLL.GimnasioBll GimnasioEmpresa = new global::NorriVo.Core.BLL.GimnasioBll(_Session.cdgimnasio);
            global::NorriVo.Core.DAL.gim_gimnasio Gimnasio = new global::NorriVo.Core.DAL.gim_gimnasio();
            Gimnasio = GimnasioEmpresa.GetGymById(_Session.cdgimnasio); 
            
            DatosparaFact DatosE = new DatosparaFact();
            DatosE.EMPRESA = _Session.NombreGimnasio;
            DatosE.fechaAct = DateTime.Now.ToShortDateString();
            DatosE.NIT = _Session.NitGimnasio;
            DatosE.TELEFONO = Gimnasio.gim_telefono;
            DatosE.DIRECCION = Gimnasio.gim_direccion ;
            DatosE.vendedor = _Session.NombreUsuario;

            global::NorriVo.Core.BLL.CiudadesBll GetCuidad = new global::NorriVo.Core.BLL.CiudadesBll(_Session.cdgimnasio);
            global::NorriVo.Core.DAL.gim_ciudades Ciudad = new global::NorriVo.Core.DAL.gim_ciudades();
            Ciudad = GetCuidad.GetCiudadBySucursal(_Session.IdSucursal, _Session.cdgimnasio);

            global::NorriVo.Core.BLL.DepartamentosBll GetDepartamento = new global::NorriVo.Core.BLL.DepartamentosBll(_Session.cdgimnasio);
            global::NorriVo.Core.DAL.gim_departamentos departamento = new global::NorriVo.Core.DAL.gim_departamentos();
            departamento = GetDepartamento.getDepartamentoBySucursal(_Session.IdSucursal, _Session.cdgimnasio);  

            // The location is "city - department" only when both lookups return a record; if
            // either is null it falls back to the fixed country name.
            if (Ciudad != null && departamento != null)
            {
                DatosE.UBICACION = Ciudad.ciu_nombre + " - " + departamento.dep_nombre;
            }
            else
            {
                DatosE.UBICACION = "Colombia" ;
            }
            // The list always holds exactly one entry, the header for the current gym and branch.
            DatosEmpresa.Add(DatosE);

            return DatosEmpresa;

        }

        private static string DetalleCreditoValidacion(int cdgimnasio, string cc, int sucursal)
        {
            string dato = "";
            System.Data.DataTable dtCreditos = new System.Data.DataTable("XD");

            // A blank or whitespace-only client id is sent as "0" instead of an empty value.
            if (cc.Trim() == string.Empty)
            {
                cc = "0";
            }

            global::NorriVo.Core.BLL.CreditosBLL Credito = new global::NorriVo.Core.BLL.CreditosBLL();
            dtCreditos = Credito.ConsultaCreditosSp("SeleccionaParaGrid", cdgimnasio, cc, sucursal, "0", 0, 0, "", 0, "", "");

            if (dtCreditos.Rows.Count > 0)
            {
                // The loop does not stop at the first match. Any row whose FechaPago date is
                // before today sets the message. For example, yesterday's date triggers it but
                // today's does not, because only the date parts are compared.
                for (int i = 0; i < dtCreditos.Rows.Count; i++)
                {
                    DateTime FechaIni = DateTime.Now;
                    DateTime FechaF = DateTime.Now;

                    FechaIni = Convert.ToDateTime(dtCreditos.Rows[i]["FechaPago"].ToString()).Date;
                    if (FechaF.Date > FechaIni.Date)
                    {
                        dato = "El cliente tiene créditos en mora";
                    }

 
                }
            }
            else
            {

                // With no rows the result stays empty, which callers read as no overdue credit.
                dato = "";
            }
            

            return dato;
        }

    }
}
