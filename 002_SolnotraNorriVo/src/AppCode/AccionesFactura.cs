using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Helpers;
using System;
using System.Data;
using System.Data.SqlClient;

namespace Solnotra.NorriVo.AppCode
{
    /// <summary>
    /// The action that the invoice, courtesy and subscriber screens post for one invoice (strTipoAccionUpd:
    /// Congelar, Descongelar, Anular...; "-1" is none), run through spFacturas_Est (invoices) or
    /// spFacturas_Est_Esp (courtesy and subscriber plans) with the parameters the pages send to those
    /// procedures. The payload is the first element of the posted array: strTipoAccionUpd, plusu_numero_fact,
    /// plusu_fkdia_codigo, plusu_fecha_inicio and plusu_fecha_vcto (sent as "yyyy/MM/dd"),
    /// plusu_dias_congelados, plusu_descripc_anulada.
    /// </summary>
    public static class AccionesFactura
    {
        /// <summary>The invoice number the action is for; throws when the action or the invoice is missing.</summary>
        public static string Factura(dynamic Jsondato)
        {
            string accion = Campo(Jsondato, "strTipoAccionUpd"), factura = Campo(Jsondato, "plusu_numero_fact");
            if (accion == "" || accion == "-1" || factura == "")
                throw new Exception("No se recibió la acción o la factura.");
            return factura;
        }

        public static void Ejecutar(string procedimiento, int cdgimnasio, int idsucursal, string usuario, dynamic Jsondato)
        {
            Func<string, string> campo = nombre => Campo(Jsondato, nombre);
            Func<string, object> fecha = nombre => campo(nombre) != "" ? Convert.ToDateTime(campo(nombre)).ToString("yyyy/MM/dd") : (object)DBNull.Value;
            using (AbstractEntityDataContext ctx = new AbstractEntityDataContext(cdgimnasio))
            using (SqlConnection con = new SqlConnection(ctx.Connection.ConnectionString))
            using (SqlCommand cmd = new SqlCommand(procedimiento, con))
            {
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.CommandTimeout = 0;
                cmd.Parameters.AddWithValue("@strTipoAccionUpd", campo("strTipoAccionUpd"));
                cmd.Parameters.AddWithValue("@plusu_fecha_inicio", fecha("plusu_fecha_inicio"));
                cmd.Parameters.AddWithValue("@plusu_fecha_vcto", fecha("plusu_fecha_vcto"));
                cmd.Parameters.AddWithValue("@plusu_numero_fact", campo("plusu_numero_fact"));
                cmd.Parameters.AddWithValue("@plusu_fkdia_codigo", campo("plusu_fkdia_codigo") != "" ? campo("plusu_fkdia_codigo") : "0");
                cmd.Parameters.AddWithValue("@plusu_dias_congelados", campo("plusu_dias_congelados") != "" ? campo("plusu_dias_congelados") : "0");
                cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                cmd.Parameters.AddWithValue("@plusu_descripc_anulada", campo("plusu_descripc_anulada"));
                cmd.Parameters.AddWithValue("@idsucursal", idsucursal);
                cmd.Parameters.AddWithValue("@plusu_usuario", usuario);
                new SqlDataAdapter(cmd).Fill(new DataTable("XD"));
            }
        }

        /// <summary>
        /// The action on a courtesy or subscriber plan (spFacturas_Est_Esp), with the change of the plan recorded in the
        /// movements table under the given screen.
        /// </summary>
        public static bool EjecutarEspecial(int cdgimnasio, int idsucursal, string usuario, dynamic Jsondato, string pantalla)
        {
            double factura = Convert.ToDouble(Factura(Jsondato));
            PlanesUsuarioEspecialBll planesEspBll = new PlanesUsuarioEspecialBll(cdgimnasio);
            gim_planes_usuario_especiales plan = planesEspBll.GetPlanByNumFactura(factura, cdgimnasio);
            ConvertEntityToJSON<gim_planes_usuario_especiales> jsonMovement = new ConvertEntityToJSON<gim_planes_usuario_especiales>();
            string antesMov = plan != null ? jsonMovement.GetJSONFromEntity(plan) : "";

            Ejecutar("[spFacturas_Est_Esp]", cdgimnasio, idsucursal, usuario, Jsondato);

            if (plan != null)
            {
                gim_planes_usuario_especiales planDespues = planesEspBll.GetPlanByNumFactura(factura, cdgimnasio);
                new MovementsBll(cdgimnasio).InsertMovement("gim_planes_usuario_especiales", pantalla, "U", cdgimnasio, antesMov, planDespues != null ? jsonMovement.GetJSONFromEntity(planDespues) : "");
            }
            return true;
        }

        private static string Campo(dynamic Jsondato, string nombre)
        {
            return Convert.ToString((object)Jsondato[0][nombre]).Trim();
        }
    }
}
