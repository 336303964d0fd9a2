/*
 * Carries one gym's settings as a flat set of public fields: contact and address data, quota and
 * courtesy counts, mail and FTP settings, XML versioning values, colors and fonts, and many on/off
 * options. Almost every number and flag is nullable, so null stays distinct from zero or false.
 * cdgimnasio and megas are not nullable and read 0 and false when unset. These are fields rather
 * than properties, so code that looks only at properties through reflection will not find them.
 */
using System;
using System.Data.Linq;
using System.Web;

namespace NorriVo.Core.Entidades
{
    public class eGymToMovement
    {
        public string gim_nit;
        public string gim_nombre_gimnasio;
        public string gim_direccion;
        public int? gim_cupo;
        public string gim_telefono;
        public string gim_telefono2;
        public string gim_fax;
        public string gim_celular;
        public string gim_mail;
        public string gim_web;
        public string gim_represen;
        /// <summary>
        /// Image bytes use the LINQ to SQL Binary type, so filling this field needs that wrapper
        /// rather than a plain byte array.
        /// </summary>
        public Binary gim_logo;
        public int? gim_departamento;
        public int? gim_ciudad;
        public int? gim_sucursal;
        public string gim_dias_f;
        public string gim_con_mes;
        public string gim_fec_pro;
        public int? gim_con_act;
        public int? gim_cupos_spinning;
        public string gim_smtp;
        public string gim_mensaje_mail;
        public string gim_firma_mail;
        public int? gim_dias_cortesia;
        public int? gim_tiq_cortesia;
        public string gim_razon_social;
        public bool? gim_modificado;
        public int? gim_sede;
        public string gim_rutaXML;
        public string gim_servidorFTP;
        public string gim_UsuarioFTP;
        public string gim_claveFTP;
        public int? gim_indVersXmlActual;
        public DateTime? gim_UltfechaGenXlm;
        public int? gim_indVersActulizada;
        public string gim_strnulius;
        public bool? bool_modificado_replica;
        public bool megas;
        public string url_imagen;
        public int? IdRolEmpleado;
        public int? IdRolCliente;
        public int? IdMelleTia;
        public string estado;
        public string codigo;
        public bool? bitReservasinTiq;
        public bool? bitLMoCom;
        /// <summary>
        /// Unlike most numbers here, this id is a plain int, so an object that never sets it
        /// reports 0 rather than null.
        /// </summary>
        public int cdgimnasio;
        public string gim_ban_codsuper;
        public string gim_codredeban;
        public string gim_acmolius;
        /// <summary>
        /// The color, font and background fields are all strings, and nothing here checks their
        /// format.
        /// </summary>
        public string gim_colorbarrasup;
        public string gim_colortextobarrasup;
        public string gim_colorbarrainf;
        public string gim_colortextobarrainf;
        public string gim_colorboton;
        public string gim_colortextoboton;
        public string gim_tipoletra;
        public string gim_colorletra;
        public string gim_colormenu;
        public string gim_colortextomenu;
        public string gim_imagen_fondo;
        public string gim_posicion_imagen_fondo;
        public bool? gim_newmodulomedico;
        public string gim_urlRegistro;
        public bool? gim_objetivosRegistro;
        public bool? gim_bitgeneracion_cortesia;
        public int? gim_codigo_plan_generacion_cortesias;
        public int? gim_numero_cortesias_cliente;
        public bool? gim_bitcortesia_con_facturas_anteriores;
        public int? gim_inicio_cortesias_web;
        public bool? gim_bitcancelarecurrenciainmediata;
        public int? gim_diascancelarecurrencia;
        public bool? gim_idclientealfanumerico;
        public bool? gim_ExigirAcudienteMenorDeEdad;
        public int? gim_intMayoriaDeEdad;
        public bool? gim_FacturaAlAcudiente;
        public bool? gim_ConservaIgualFechaInicio;
        public bool? gim_MostrarBtnCancelarDebitoAtomatico;
        public string gim_PEL_PaginaRespuestaPago;
        public bool? gim_bitPermitirReservaConVencidaSinAsistir;
        public string gim_PaginaRedirectInicio;
        /// <summary>
        /// The payment and survey settings near the end follow the same nullable pattern: each
        /// stays null until a value is assigned.
        /// </summary>
        public int? paymentGatewayID;
        public bool? bitRequiredSurvey;
        public string gim_coloriconomenu;
        public bool? gim_bitPermitirComprasEnLineaClientesExistentes;
        public bool? bitModuleTrainingHealth;
    }
}
