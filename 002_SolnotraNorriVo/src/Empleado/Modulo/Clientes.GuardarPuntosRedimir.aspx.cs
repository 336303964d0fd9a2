/*
 * Redeems a client's loyalty points for the logged-in employee's gym. It parses a JSON array of
 * redemption items and loads the client's points header and the program configuration. It then
 * checks the requested total against the balance and the item points, updates the header, writes
 * one detail row per item and records sold add-on charges. Everything after the header update
 * depends on it: if that update reports false, no details, charge updates or notification happen
 * and the method returns false. Validation failures and a missing session reach the page script as
 * exceptions, with "DeadSession" as the message for the latter.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using NorriVo.Core.Session;
using NorriVo.Core.BLL;
using System.Web.Services;
using System.Data.SqlClient;
using NorriVo.Core.DAL;
using System.Security.Cryptography;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Solnotra.NorriVo.Empleado.Modulo
{
    public partial class Empleado_Modulo_Clientes : System.Web.UI.Page
    {

        [WebMethod]
        public static bool guardarPuntosRedimir(string datosPuntosRedimir, string TotalPuntos)
        {
            // The "Empleado" session entry supplies the gym and branch used by every lookup below,
            // so without it the call stops before any data is read.
            ObjSession objSession = new ObjSession();//validar la session
            objSession = (ObjSession)System.Web.HttpContext.Current.Session["Empleado"];
            if (objSession == null)
            {
                throw new Exception("DeadSession");
            }
            // Each item in datosPuntosRedimir is read for identificacion, idPrograma, puntos,
            // nombreCobroAdicional, idCobroAdicional and bitSincantidad. The client and program
            // come from the first item only, so an empty array fails at j[0].
            dynamic j = JsonConvert.DeserializeObject(datosPuntosRedimir);
            int itotalPuntos = Convert.ToInt32(TotalPuntos);
            //Obtener la identificacion del cliente
            string identificacioncliente = j[0].identificacion.Value.ToString().Trim();
            int identificador = Convert.ToInt32(j[0].idPrograma.Value);
            int Iidgimnasio = objSession.cdgimnasio;
            int sucursal = objSession.IdSucursal;
            ProgramaPuntosBLL repro = new ProgramaPuntosBLL();
            CobrosAdicionalesBll cbBLL = new CobrosAdicionalesBll();

            tblPrograma_Puntos_Detalle programaPuntosDetalle = new tblPrograma_Puntos_Detalle();
            tblPrograma_Puntos_Encabezado programaPuntosEncabezado = new tblPrograma_Puntos_Encabezado();

            List<tblPrograma_Puntos_Encabezado> lista = new List<tblPrograma_Puntos_Encabezado>();

            // Only the first header row and the first program row are used, and an empty result
            // from either lookup throws when indexed.
            lista = repro.getEncabezadoByIdByPrograma(Iidgimnasio, identificacioncliente, identificador);
            List<tblConfiguracion_Programa_Puntos> listadetallePrograma = repro.getProgramaPuntosByID(identificador, Iidgimnasio);
            //obtenemos datos necesarios para la actualizacion 
            string nombreprograma = listadetallePrograma[0].nombrePrograma;
            int id = lista[0].id;
            double puntosObtenidos = lista[0].Puntos_Obtenidos;
            double puntosVencidos = lista[0].Puntos_Restados;
            double totalPuntos = lista[0].Puntos_Total;
            double puntosUtilizados = lista[0].Puntos_Redimidos;
            DateTime? fechalimite = listadetallePrograma[0].fechaLimite;

            string nombresBonos = "";

            // Holds the balance before redemption; it caps the requested total and later serves as
            // the running balance written on each detail row.
            double totalpuntosguardar = totalPuntos;

            // The new balances are computed here but persisted only after every check passes.
            // Example: balance 500 and request 120 give Puntos_Total 380, and Puntos_Redimidos
            // grows by 120.
            totalPuntos = totalPuntos - itotalPuntos;
            puntosUtilizados = puntosUtilizados + itotalPuntos;

            // A null limit date means no deadline. Only the date part is compared, so a limit of
            // today is still accepted and only earlier dates reject.
            if (fechalimite != null)
            {
                if (Convert.ToDateTime(fechalimite).Date < DateTime.Today)
                {
                    throw new Exception("No se puede redimir puntos porque la fecha limite para redimir puntos se vencio.");
                }
            }
            // The requested total must lie between 0 and the pre-redemption balance, both
            // inclusive.
            if (itotalPuntos < 0 || itotalPuntos > totalpuntosguardar)
            {
                throw new Exception("La cantidad de puntos a redimir no es valida.");
            }
            // Every item must carry non-negative points, and their sum may not exceed the
            // requested total. With items of 50 and 60, a request of 100 is rejected, while 110 or
            // 120 passes.
            int sumaPuntosItems = 0;
            foreach (var item in j)
            {
                int puntosItem = Convert.ToInt32(item.puntos.Value);
                if (puntosItem < 0)
                {
                    throw new Exception("La cantidad de puntos a redimir no es valida.");
                }
                sumaPuntosItems += puntosItem;
            }
            if (itotalPuntos < sumaPuntosItems)
            {
                throw new Exception("La cantidad de puntos a redimir no es valida.");
            }
            // Earned and expired points are copied unchanged, and only the total and redeemed
            // values change. The row to update is chosen by the gym, client and program passed
            // with it.
            programaPuntosEncabezado.idFkProgramaPuntos = identificador;
            programaPuntosEncabezado.cdgimnasio = Iidgimnasio;
            programaPuntosEncabezado.IdentificacionCliente = identificacioncliente;
            programaPuntosEncabezado.Puntos_Obtenidos = puntosObtenidos;
            programaPuntosEncabezado.Puntos_Restados = puntosVencidos;
            programaPuntosEncabezado.Puntos_Total = totalPuntos;
            programaPuntosEncabezado.Puntos_Redimidos = puntosUtilizados;
            programaPuntosEncabezado.Fecha_UltimoRegistro_Puntos = DateTime.Now;
            programaPuntosEncabezado.Fecha_Redimir_Puntos = fechalimite;
            programaPuntosEncabezado.bitEstado = true;
            programaPuntosEncabezado.Fecha_Creacion = DateTime.Now;


            bool resp = repro.ActualizarEncabezadoPuntos(programaPuntosEncabezado, Iidgimnasio, identificacioncliente, identificador);
            if (resp == true)
            {
                // One "Redencion" detail row is written per item. The same detail object is reused
                // and linked to the header id read earlier. Puntos_Obtenidos_Total records the
                // balance after that item, so a balance of 500 with items of 50 and 60 stores 450,
                // then 390.
                foreach (var item in j)
                {
                    double puntosUtilizadoscambio = Convert.ToInt32(item.puntos.Value);
                    totalpuntosguardar -= puntosUtilizadoscambio;
                    //Guardar el detalle
                    programaPuntosDetalle.idFkProgramaPuntosEncabezado = id;
                    programaPuntosDetalle.cdgimnasio = Iidgimnasio;
                    programaPuntosDetalle.IdentificacionCliente = identificacioncliente;
                    programaPuntosDetalle.Codigo_Descripcion = "";
                    programaPuntosDetalle.Descripcion = item.nombreCobroAdicional.Value;

                    programaPuntosDetalle.Tipo = "Redencion";
                    programaPuntosDetalle.bitResta = false;
                    programaPuntosDetalle.Puntos_Obtenidos = Convert.ToInt32(item.puntos.Value);
                    programaPuntosDetalle.bitEstado = true;
                    programaPuntosDetalle.Fecha_Creacion = DateTime.Now;
                    programaPuntosDetalle.Puntos_Obtenidos_Total = totalpuntosguardar;

                    bool respuesta = repro.InsertDetalleProgramaPuntos(programaPuntosDetalle, Iidgimnasio);

                }

                // A second pass builds the space-separated list of item names for the
                // notification. For every item whose bitSincantidad is not "Activo", it records
                // one more sold unit of that add-on charge at the session branch.
                foreach (var item in j)
                {
                    int idcobroAdicional = Convert.ToInt32(item.idCobroAdicional.Value);

                    //Actualizar los cobros adicionales cuando cuenten con cantidad
                    int IdSucursal = Convert.ToInt32(objSession.IdSucursal);
                    nombresBonos = nombresBonos + item.nombreCobroAdicional.Value + " ";

                    if (item.bitSincantidad != "Activo")
                    {
                        bool rs = cbBLL.ActualizarCobroadicionalVendidos(idcobroAdicional, Iidgimnasio, IdSucursal, 1, true);
                    }
                }
            }
            else
            {
                return false;
            }

            // The notification gets the requested total and the new header balance. The balance
            // drops by the requested total, not by the sum of the items.
            EnvioCorreoProgramaPuntos(identificacioncliente, Iidgimnasio, nombreprograma, "Redencion de puntos", System.DateTime.Now.ToString(), nombresBonos, itotalPuntos, Convert.ToInt32(totalPuntos));

            return true;
        }

    }
}
