using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using Xunit;

namespace NorriVo.Tests.Tableros
{
    /// <summary>The contracts report (Empleado/Informacion/ContratosInformes) and one contract as the clients' pages print
    /// it, through the code those pages run (ContratoBll).</summary>
    public class ContratosTests
    {
        [Fact]
        public void ContractsReportListsTheSignedContractWithItsPlanAndPrintsIt()
        {
            int suc = Datos.Sucursal(), numero = Datos.Sucursal() * 10;
            var hoy = DateTime.Today;
            string cliente = Datos.Cliente(suc, hoy);
            Datos.Factura(suc, cliente, 100000, hoy, hoy.AddMonths(1));
            using (var ctx = new AbstractEntityDataContext())
            {
                var factura = ctx.gim_planes_usuario.Single(p => p.cdgimnasio == 1 && p.plusu_identifi_cliente == cliente);
                // The gym's contract 1 of type 1, as the contracts' configuration keeps them.
                if (!ctx.gim_tipo_contrato.Any(t => t.gim_codigo_contrato == 1))
                    ctx.gim_tipo_contrato.InsertOnSubmit(new gim_tipo_contrato { gim_codigo_contrato = 1, gim_descripcion = "AFILIACION" });
                if (!ctx.GetTable<gim_contrato>().Any(k => k.cdgimnasio == 1 && k.cont_codigo == 1))
                    ctx.GetTable<gim_contrato>().InsertOnSubmit(new gim_contrato { cdgimnasio = 1, cont_codigo = 1, cont_texto = "Contrato de <<NombreCliente>>", cont_activar = true,
                        cont_mostrar_contrato = true, bits_replica = "1", int_fkTipoContrato = 1 });
                ctx.gim_detalle_contrato.InsertOnSubmit(new gim_detalle_contrato { cdgimnasio = 1, dtcont_numcontrato = numero, dtcont_FKcontrato = 1,
                    dtcont_doc_cliente = double.Parse(cliente), dtcont_fecha_firma = DateTime.Now, dtcont_numero_plan = factura.plusu_numero_fact, dtcont_tipo_plan = 1,
                    dtcont_sucursal_plan = suc, dtcont_fkdia_codigo = factura.plusu_fkdia_codigo, dtcont_txtContrato = "Texto firmado",
                    dtcont_firma_cliente = new System.Data.Linq.Binary(new byte[] { 1, 2 }) });
                ctx.SubmitChanges();
            }

            var bll = new ContratoBll(1);
            DataRow fila = bll.GetContracts(1, cliente, hoy, hoy, suc, 0, "0", "1000000001").Rows.Cast<DataRow>().Single();
            Assert.Equal("Prueba Tablero", fila["clientName"]);
            Assert.Equal(numero.ToString(), fila["contractNumber"].ToString());
            Assert.Equal(hoy.ToString("dd/MM/yyyy"), fila["signDate"]);
            Assert.Equal("AFILIACION", fila["contractTypeName"]);

            DataRow impreso = bll.GetContractTosToPrint(1, new List<int> { numero }).Rows.Cast<DataRow>().Single();
            Assert.Equal("Texto firmado", impreso["contractText"]);
            Assert.NotEqual(DBNull.Value, impreso["clientSign"]);

            DataRow uno = bll.TablaDeInformesContratoIndividual(1, cliente, 0, 0, numero).Rows.Cast<DataRow>().Single();
            Assert.Equal("Firma Digital", uno["TIPO"]);
            Assert.Equal("PLAN", uno["TIPO_PLAN"]);
        }
    }
}
