/*
 * Computes next sequence numbers for credits, credit payment headers and credit payment details,
 * runs the spCreditos2 stored procedure under several action names, and inserts the three credit
 * entities through LINQ to SQL. Each method opens its own AbstractEntityDataContext. The
 * stored-procedure methods borrow only its connection string and query through a separate
 * SqlConnection. The numbering methods only return a number; the insert methods store whatever
 * number the entity already carries. Each insert is followed by an audit movement that holds the
 * inserted row as JSON.
 */
using NorriVo.Core.DAL;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NorriVo.Core.BLL
{
    public class CreditosBLL
    {

		/// <summary>
		/// Next credit number over gim_creditos, with no gym or branch filter in the query: the
		/// largest cre_numero plus one, computed in memory after every row is loaded. The
		/// descending sort does not change the Max. For example, stored numbers 3, 7 and 5 give 7 +
		/// 1 = 8, and an empty table gives 0 + 1 = 1.
		/// </summary>
		public int GetConsecutivo2()
		{
			int consecutivo = 0;
			using (var dataContext = new AbstractEntityDataContext())
			{
				var lista = new List<gim_creditos>();
				lista = dataContext.gim_creditos.OrderByDescending(detalle => detalle.cre_numero).ToList();
				// The Count check keeps Max from throwing InvalidOperationException on an empty
				// list, so the result falls back to 0 + 1.
				if (lista != null && lista.Count > 0)
					consecutivo = lista.Max(p => p.cre_numero);
                return consecutivo + 1;
			}
		}

        /// <summary>
        /// Next payment-header number, counted separately for each gym and branch pair: the largest
        /// Pag_numero among rows matching both cdgimnasio and pag_sucursal, plus one. For example,
        /// if gym 4 has 10 and 11 in branch 2 and 40 in branch 3, the call (4, 2) returns 12, and a
        /// branch with no rows returns 1.
        /// </summary>
        public int GetConsecutivoPagoEnc(int cdgimnasio, int pag_sucursal)
        {
            int consecutivo = 0;
            using (var dataContext = new AbstractEntityDataContext())
            {
                var lista = new List<gim_pago_creditos>();
                lista = dataContext.gim_pago_creditos.Where(detalle => detalle.cdgimnasio == cdgimnasio && detalle.pag_sucursal == pag_sucursal).OrderByDescending(detalle => detalle.Pag_numero).ToList();
                if (lista != null && lista.Count > 0)
                    consecutivo = lista.Max(p => p.Pag_numero);
                return consecutivo + 1;
            }
        }

        /// <summary>
        /// Same rule for payment-detail numbers, but the branch argument is matched against
        /// det_pag_sede, so detail numbers run per gym and det_pag_sede value, apart from header
        /// numbers.
        /// </summary>
        public int GetConsecutivoPagoDet(int cdgimnasio, int pag_sucursal)
        {
            int consecutivo = 0;
            using (var dataContext = new AbstractEntityDataContext())
            {
                var lista = new List<gim_detalle_pago_credito>();
                lista = dataContext.gim_detalle_pago_credito.Where(detalle => detalle.cdgimnasio == cdgimnasio && detalle.det_pag_sede == pag_sucursal).OrderByDescending(detalle => detalle.det_pag_numero).ToList();
                if (lista != null && lista.Count > 0)
                    consecutivo = lista.Max(p => p.det_pag_numero);
                return consecutivo + 1;
            }
        }

		/// <summary>
		/// Runs spCreditos2 with action SeleccionaParaGrid for one gym, identification and branch,
		/// and returns the rows. The context is opened only for its connection string.
		/// SqlDataAdapter.Fill opens and closes the separate connection itself.
		/// </summary>
		public System.Data.DataTable DetalleCredito(int cdgimnasio, string cc, int sucursal)
		{
			using (var dataContext = new AbstractEntityDataContext())
			{
				System.Data.DataTable dt = new System.Data.DataTable("XD");
	
				// A blank or whitespace-only identification is sent as "0"; a null one throws
				// NullReferenceException at Trim.
				if (cc.Trim() == string.Empty)
					cc = "0";
				string ConnectionString = dataContext.Connection.ConnectionString;
				using (System.Data.SqlClient.SqlConnection con = new System.Data.SqlClient.SqlConnection(ConnectionString))
				{
					using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("[spCreditos2]", con))
					{
						cmd.CommandType = System.Data.CommandType.StoredProcedure;
                        // A CommandTimeout of 0 makes ADO.NET wait without limit for the procedure
                        // to finish.
                        cmd.CommandTimeout = 0;
						cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
						cmd.Parameters.AddWithValue("@strTipoAccion", "SeleccionaParaGrid");
						cmd.Parameters.AddWithValue("@cre_identifi", cc);
						cmd.Parameters.AddWithValue("@pag_sucursal", sucursal);
						System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(cmd);
						da.Fill(dt);
						con.Close(); con.Dispose(); cmd.Dispose();
						return dt;
					}
				}
			}
		}

        public System.Data.DataTable GetCreditDetailToRetireClient(int gymId, string clientId, int branchId, int invoiceId)
        {
            using (var dataContext = new AbstractEntityDataContext())
            {
                System.Data.DataTable dt = new System.Data.DataTable();
                string ConnectionString = dataContext.Connection.ConnectionString;
                using (System.Data.SqlClient.SqlConnection con = new System.Data.SqlClient.SqlConnection(ConnectionString))
                {
                    using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("[spCreditos2]", con))
                    {
                        cmd.CommandType = System.Data.CommandType.StoredProcedure;
                        cmd.CommandTimeout = 0;
                        cmd.Parameters.AddWithValue("@cdgimnasio", gymId);
                        cmd.Parameters.AddWithValue("@strTipoAccion", "SelectToGridToRetireClient");
                        cmd.Parameters.AddWithValue("@cre_identifi", clientId);
                        cmd.Parameters.AddWithValue("@pag_sucursal", branchId);
                        cmd.Parameters.AddWithValue("@cre_factura", invoiceId);
                        System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(cmd);
                        da.Fill(dt);
                        con.Close(); con.Dispose(); cmd.Dispose();
                        return dt;
                    }
                }
            }
        }

        public System.Data.DataTable ConsultaCreditosSp(string accion, int cdgimnasio, string cc, int sucursal, string cre_numero, double cre_valor_abono, double pag_valor, string pag_usuario, int pag_forma_pago,string fecha,string motivo)
        {
            using (var dataContext = new AbstractEntityDataContext())
            {
                System.Data.DataTable dt = new System.Data.DataTable("XD");

                // Same blank-identification rule as DetalleCredito: an empty or whitespace-only cc
                // becomes "0".
                if (cc.Trim() == string.Empty)
                    cc = "0";
                string ConnectionString = dataContext.Connection.ConnectionString;
                using (System.Data.SqlClient.SqlConnection con = new System.Data.SqlClient.SqlConnection(ConnectionString))
                {
                    using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("[spCreditos2]", con))
                    {
                        cmd.CommandType = System.Data.CommandType.StoredProcedure;
                        cmd.CommandTimeout = 0;
                        cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                        cmd.Parameters.AddWithValue("@strTipoAccion", accion);
                        cmd.Parameters.AddWithValue("@cre_identifi", cc);
                        cmd.Parameters.AddWithValue("@pag_sucursal", sucursal);
                        cmd.Parameters.AddWithValue("@cre_numero", cre_numero);
                        cmd.Parameters.AddWithValue("@cre_valor_abono", cre_valor_abono);
                        cmd.Parameters.AddWithValue("@pag_valor", pag_valor);
                        cmd.Parameters.AddWithValue("@pag_usuario", pag_usuario);
                        cmd.Parameters.AddWithValue("@pag_sede", 0);
                        cmd.Parameters.AddWithValue("@pag_forma_pago", pag_forma_pago);
                        cmd.Parameters.AddWithValue("@cre_fecha", fecha);
                        cmd.Parameters.AddWithValue("@Motivo", motivo);
                        using (System.Data.SqlClient.SqlDataAdapter da = new System.Data.SqlClient.SqlDataAdapter(cmd))
                        {
                            da.Fill(dt);
                            dt.TableName = "Resultado";
                            return dt;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Inserts a credit, then records an "I" movement for the entity's gym, with an empty
        /// before-image and the entity's JSON as after-image. The movement is written only after
        /// SubmitChanges returns, so a failed insert throws before any audit. When the method
        /// returns, it returns true.
        /// </summary>
        public bool InsertCredito(gim_creditos detalle)
        {
            using (var dataContext = new AbstractEntityDataContext())
            {
                dataContext.gim_creditos.InsertOnSubmit(detalle);
                dataContext.SubmitChanges();

                // Insert Movement
                MovementsBll movBll = new MovementsBll(detalle.cdgimnasio);
                Helpers.ConvertEntityToJSON<gim_creditos> ConvGenCreditos = new Helpers.ConvertEntityToJSON<gim_creditos>();
                string previousValues = string.Empty;
                // Serialized after SubmitChanges, so any values LINQ to SQL writes back into the
                // entity on insert appear in the JSON.
                string newValues = ConvGenCreditos.GetJSONFromEntity(detalle);
                movBll.InsertMovement("gim_creditos", "Créditos", "I", detalle.cdgimnasio, previousValues, newValues);

                return true;
            }
        }

        /// <summary>
        /// Same insert-then-audit sequence for a payment header, logged under gim_pago_creditos.
        /// </summary>
        public bool InsertCreditoPagoEnc(gim_pago_creditos detalle)
        {
            using (var dataContext = new AbstractEntityDataContext())
            {
                dataContext.gim_pago_creditos.InsertOnSubmit(detalle);
                dataContext.SubmitChanges();

                // Insert Movement
                MovementsBll movBll = new MovementsBll(detalle.cdgimnasio);
                Helpers.ConvertEntityToJSON<gim_pago_creditos> ConvGenCredPagosEnc = new Helpers.ConvertEntityToJSON<gim_pago_creditos>();
                string previousValues = string.Empty;
                string newValues = ConvGenCredPagosEnc.GetJSONFromEntity(detalle);
                movBll.InsertMovement("gim_pago_creditos", "Pago de créditos", "I", detalle.cdgimnasio, previousValues, newValues);

                return true;
            }
        }

        /// <summary>
        /// Same sequence for a payment-detail row, logged under gim_detalle_pago_credito.
        /// </summary>
        public bool InsertCreditoPagoDet(gim_detalle_pago_credito detalle)
        {
            using (var dataContext = new AbstractEntityDataContext())
            {
                dataContext.gim_detalle_pago_credito.InsertOnSubmit(detalle);
                dataContext.SubmitChanges();

                // Insert Movement
                MovementsBll movBll = new MovementsBll(detalle.cdgimnasio);
                Helpers.ConvertEntityToJSON<gim_detalle_pago_credito> ConvGenCredPagosDet = new Helpers.ConvertEntityToJSON<gim_detalle_pago_credito>();
                string previousValues = string.Empty;
                string newValues = ConvGenCredPagosDet.GetJSONFromEntity(detalle);
                movBll.InsertMovement("gim_detalle_pago_credito", "Pago de créditos detalle", "I", detalle.cdgimnasio, previousValues, newValues);

                return true;
            }
        }

        /// <summary>
        /// Plain settable-property holder pairing an action text with number, invoice, branch and
        /// day-code integers; it carries no logic.
        /// </summary>
        public class DetalleFacturaModificado
        {
            public string Accion { get; set; }
            public int Numero { get; set; }
            public int Factura { get; set; }
            public int Sucursal { get; set; }
            public int DiaCodigo { get; set; }
        }
    }
}
