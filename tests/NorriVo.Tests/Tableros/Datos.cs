using System;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using Newtonsoft.Json.Linq;

namespace NorriVo.Tests.Tableros
{
    /// <summary>Data of the reports' tests, made through the code that makes it: clients by LINQ to SQL, invoices by the
    /// billing page's save (PlanesUsuarioBll.GuardarFactura), each in a branch of its own so that other tests' rows stay out.</summary>
    public static class Datos
    {
        static readonly Random azar = new Random();
        public static int Sucursal() { lock (azar) return azar.Next(1000, 900000); }
        public static string Identificacion() { lock (azar) return "9" + azar.Next(10000000, 99999999); }

        public static string Cliente(int sucursal, DateTime ingreso, int sexo = 1)
        {
            string id = Identificacion();
            using (var ctx = new AbstractEntityDataContext())
            {
                ctx.gim_clientes.InsertOnSubmit(new gim_clientes { cdgimnasio = 1, cli_identifi = id, cli_nombres = "Prueba", cli_primer_apellido = "Tablero",
                    cli_sucursal = sucursal, cli_fecha_ingreso = ingreso, cli_fecha_nacimien = new DateTime(1990, ingreso.Month, 1), cli_sexo = sexo,
                    cli_estado = true, bits_replica = "1", TypePersonID = 1, TaxSystemID = 1 });
                ctx.SubmitChanges();
            }
            return id;
        }

        /// <summary>Sells the client a plan of [inicio, vcto] for valor (plus 19% tax) in the branch, as the billing page saves it.</summary>
        public static void Factura(int sucursal, string cliente, double valor, DateTime inicio, DateTime vcto)
        {
            int dian;
            lock (azar) dian = azar.Next(4500000, 5000000);
            using (var ctx = new AbstractEntityDataContext())
            {
                ctx.gim_dian.InsertOnSubmit(new gim_dian { dia_codigo = dian, cdgimnasio = 1, dia_desde_numero = 1, dia_hasta_numero = 1000,
                    dia_numero_inicio = 1, dia_numero_actual = 0, dia_iva_por = 19, bits_replica = "1" });
                ctx.SubmitChanges();
            }
            var enc = new JObject { ["getidentificacion"] = cliente, ["getidplan"] = 0, ["getsucursalplan"] = "0", ["getComercial"] = "0",
                ["getfechainicio"] = inicio.ToString("dd/MM/yyyy"), ["getfechavcto"] = vcto.ToString("dd/MM/yyyy"), ["getvalor"] = valor.ToString(),
                ["getiva"] = (valor * 0.19).ToString(), ["getdescuento"] = "0", ["getdescripcion"] = "", ["getmotivo"] = "FACTURA", ["getmotivodesc"] = "",
                ["getusuariodescCC"] = "", ["getcantidad"] = "1", ["getEmpresa"] = "0", ["getAutorizacion"] = "", ["getglo_cambioPlan"] = false, ["getBitBolsaDinero"] = false };
            var pago = new JObject { ["getcodigopago"] = "1", ["getformapago"] = "EFECTIVO", ["getvalorpago"] = (valor * 1.19).ToString(), ["getcomprobante"] = "",
                ["getdescripcion"] = "", ["getProveedorDatafono"] = "0" };
            var factura = new JArray(new JObject { ["dato"] = new JArray(enc), ["dato2"] = new JArray(), ["dato3"] = new JArray(), ["dato4"] = new JArray(pago), ["dato5"] = new JArray() });
            new PlanesUsuarioBll(1).GuardarFactura(factura, 1, dian, sucursal, "1000000001", "", false);
        }
    }
}
