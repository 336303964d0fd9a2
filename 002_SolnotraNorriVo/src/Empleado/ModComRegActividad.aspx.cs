using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

using NorriVo.Core.Entidades;
using NorriVo.Core;
using NorriVo.Core.BLL;
using NorriVo.Core.DAL;
using NorriVo.Core.Session;
namespace Solnotra.NorriVo.Empleado
{
    public partial class Empleado_ModComRegActividad : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Looks up the session employee by the gym code and identification stored in the session,
        /// and reads only the first match. An empty result or a null manager flag both yield false.
        /// </summary>
        private bool EsGerente()
        {
            bool esGerente = false;
            ObjSession objEmpleado = new ObjSession();
            objEmpleado = (ObjSession)HttpContext.Current.Session["Empleado"];

            EmpleadosBll objEmpBll = new EmpleadosBll();
            List<gim_empleados> listEmpleado = objEmpBll.GetEmpleadoPorCedulaGimnasio(objEmpleado.cdgimnasio, objEmpleado.IdentificacionUsuario);

            if (listEmpleado.Count > 0)
            {
                if (listEmpleado[0].bitEsGerente.HasValue)
                {
                    esGerente = listEmpleado[0].bitEsGerente.Value;
                }
            }
            /*Se usará para que un  empleado gerente, tenga acceso a los bitacora de todos los empleados y no solo 
             el suyo */
            return esGerente;
        }

        private List<EKeyValue> listResponsables(int cdgimnasio)
        {
            try
            {
                ObjSession objEmpleado = new ObjSession();
                objEmpleado = (ObjSession)Session["Empleado"];

                List<EKeyValue> listResponsables = new List<EKeyValue>();
                EmpleadosBll empleadosBll = new EmpleadosBll();
                if (this.EsGerente())
                {
                    List<vw_ListaProfesores> listaProfesores = empleadosBll.GetProfesoresOrdenNombre(cdgimnasio);
                    foreach (vw_ListaProfesores profesor in listaProfesores)
                    {
                        listResponsables.Add(new EKeyValue { key = profesor.cdempleado.ToString(), value = profesor.nombre });
                    }
                    listResponsables.Insert(0, new EKeyValue { key = "TODOS", value = "TODOS" });
                }
                else
                {
                    gim_empleados empleado = empleadosBll.GetEmpleadoPorCedulaYGimnasio(cdgimnasio, objEmpleado.IdentificacionUsuario);

                    // The display name joins the first name and both surnames with single spaces.
                    // A null second surname concatenates as empty and leaves a trailing space.
                    listResponsables.Add(new EKeyValue { key = empleado.cdempleado.ToString(), value = empleado.emp_nombre + " " + empleado.emp_primer_apellido + " " + empleado.emp_segundo_apellido });

                }
                return listResponsables;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        private List<EKeyValue> listEstados(int cdgimnasio)
        {
            try
            {
                List<EKeyValue> listEstados = new List<EKeyValue>();
                ModComEstadosBll modComEstBll = new ModComEstadosBll();


                List<gim_ModCom_estados> estados = modComEstBll.GetModComEstadosByGym(cdgimnasio);

                foreach (gim_ModCom_estados estado in estados)
                {
                    listEstados.Add(new EKeyValue { key = estado.ModCom_es_codigo.ToString(), value = estado.ModCom_es_descripcion });
                }
                listEstados.Insert(0, new EKeyValue { key = "TODOS", value = "TODOS" });
                return listEstados;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Same state entries as listEstados, but the first entry is "-1"/"SELECCIONE", so a code
        /// that cannot be a real selection marks that nothing was chosen.
        /// </summary>
        private List<EKeyValue> listEstadosModal(int cdgimnasio)
        {
            try
            {
                List<EKeyValue> listEstados = new List<EKeyValue>();
                ModComEstadosBll modComEstBll = new ModComEstadosBll();


                List<gim_ModCom_estados> estados = modComEstBll.GetModComEstadosByGym(cdgimnasio);

                foreach (gim_ModCom_estados estado in estados)
                {
                    listEstados.Add(new EKeyValue { key = estado.ModCom_es_codigo.ToString(), value = estado.ModCom_es_descripcion });
                }
                listEstados.Insert(0, new EKeyValue { key = "-1", value = "SELECCIONE" });
                return listEstados;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Keys are activity type codes. A leading "TODAS" entry is added after filtering.
        /// </summary>
        private List<EKeyValue> listTipoActividad(int cdgimnasio)
        {
            try
            {
                List<EKeyValue> listTiposActividad = new List<EKeyValue>();
                ModComTiposActividadBll tiposActBll = new ModComTiposActividadBll();

                List<gim_ModCom_tipoActividades> tipoActividades = tiposActBll.GetTipoActividadesByGym(cdgimnasio);

                foreach (gim_ModCom_tipoActividades tipoActividad in tipoActividades)
                {
                    // The description is trimmed, then compared case-sensitively. " Whatsapp " is
                    // dropped, but "WhatsApp" or "WHATSAPP" stays in the list.
                    if (tipoActividad.ModCom_tiac_descripcion.ToString().Trim() != "Whatsapp")
                    {
                        listTiposActividad.Add(new EKeyValue { key = tipoActividad.ModCom_tiac_codigo.ToString(), value = tipoActividad.ModCom_tiac_descripcion });
                    }
                }
                listTiposActividad.Insert(0, new EKeyValue { key = "TODAS", value = "TODAS" });
                return listTiposActividad;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
