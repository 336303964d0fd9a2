/*
 * Mirrors one plan purchase record as a flat set of public fields rather than properties, so tools
 * that reflect only over properties will not see them. Most value fields are nullable, so an
 * absent value can stay null instead of reading as zero or false.
 */
using System;
using System.Dynamic;

namespace NorriVo.Core.Entidades
{
    public class ePlanUsuarioMovements
    {
        /// <summary>
        /// The non-nullable ints are cdplusu, cdgimnasio, plusu_numero_fact, plusu_sucursal,
        /// plusu_modificado and plusu_fkdia_codigo. Each reads 0 when not assigned, so a zero in
        /// one of them cannot be told apart from a missing value.
        /// </summary>
        public int cdplusu;
        public int cdgimnasio;
        public int plusu_numero_fact;
        public DateTime? plusu_fecha_compra;
        public string plusu_identifi_cliente;
        public int? plusu_codigo_plan;
        public int? plusu_tiq_disponible;
        public DateTime? plusu_fecha_vcto;
        public double? plusu_descuento;
        public double? plusu_identifi_desc;
        public string plusu_usuario;
        public bool? plusu_est_impreso;
        public bool? plusu_est_copia;
        public bool? plusu_est_anulada;
        public string plusu_descripc_anulada;
        public DateTime? plusu_fecha_anulada;
        /// <summary>
        /// plusu_usuario_anula is a double?, while plusu_usuario is a string, so moving a user
        /// value from one to the other needs an explicit conversion.
        /// </summary>
        public double? plusu_usuario_anula;
        public bool? plusu_avisado;
        public double? plusu_valor;
        public string plusu_forma_pago;
        public double? plusu_identifi_beca;
        public int plusu_sucursal;
        public int? plusu_nueva_factura;
        public double? plusu_valor_iva;
        public DateTime? plusu_fecha_inicio;
        public int? plusu_Cantidad;
        public int? plusu_dias_congelados;
        public int? plusu_motivo_descuento;
        public int plusu_modificado;
        /// <summary>
        /// plusu_sede is an int? while plusu_sucursal is a plain int, so only the first can record
        /// that no value was given.
        /// </summary>
        public int? plusu_sede;
        public double? plusu_numero_fact_titular;
        public int? plusu_intcantidadtotaltiquetes;
        public bool? plusu_bitEsConvenio;
        public bool? plusu_bitCambioPlan;
        /// <summary>
        /// plusu_intturno is a short?, so a value taken from an int needs an explicit cast and must
        /// fit between -32768 and 32767.
        /// </summary>
        public short? plusu_intturno;
        public bool? bool_modificado_replica;
        public int? plusu_puntosdisponibles;
        public int? plusu_com_numero;
        public string plusu_empresasclientes;
        public double? plusu_comercial;
        public string plusu_strAutorizacion;
        public bool? plusu_bitBolsaDinero;
        public bool? plusu_bitAbonado;
        public bool? plusu_bitregistroonline;
        public DateTime? plusu_fecha_autoriza;
        public double? plusu_emp_autoriza;
        public int? plusu_intfkSucursalPlan;
        public int plusu_fkdia_codigo;
        public string bits_replica;
        public string plusu_strAcudiente;
        public bool? plusu_bitFirstInvoiceTerm;
        public bool? plusu_bitUsedByMembership;
        public bool? bitfechaini;
        public bool? bitfechaven;
        public bool? plusu_TipoAnulacion;
        public bool? bitweb;
        public int? TechnologicalSupplierID;
        public string DocumentID;
        public bool? isElectronicInvoicing;
        public string CUFE;
    }
}
