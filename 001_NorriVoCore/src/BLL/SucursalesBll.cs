/*
 * Reads and writes a gym's branches (gim_sucursales) and the data tied to them: entry plans,
 * currencies, budget goals, images and benefits. Most queries filter by the gym code passed as an
 * argument. Every method opens its own data context through instanciaOBJCn and disposes it before
 * returning, and the gym code given to the constructor only decides which context constructor is
 * used. Reads return entities, drop-down entries, DataTables or transfer objects, and three
 * methods call stored procedures over a raw SqlConnection. New branch ids are the gym's highest id
 * plus one, and Insert and Update write an audit movement holding JSON snapshots of the entity.
 */
using NorriVo.Core.DAL;
using NorriVo.Core.Entidades;
using NorriVo.Core.Helpers;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Web.UI.WebControls;
using static NorriVo.Core.Entidades.modeloGimnasiosIntegracion;

namespace NorriVo.Core.BLL
{
    /// <summary>
    /// Contiene métodos para acceder a la entidad "Sucursales".
    /// </summary>
    public class SucursalesBll
    {
        /// <summary>
        /// Gym code chosen at construction. It is read only by instanciaOBJCn to pick the data
        /// context constructor. Filtering always uses the cdgimnasio argument of each method, so
        /// that argument and this field can differ.
        /// </summary>
        private int _cdgimnasio = 0;
        public SucursalesBll(int cdgimnasio) 
        {
            this._cdgimnasio = cdgimnasio;
        }

        /// <summary>
        /// Leaves the gym code at 0, so instanciaOBJCn uses the parameterless data context.
        /// </summary>
        public SucursalesBll() 
        {
            this._cdgimnasio = 0;
        }

        /// <summary>
        /// Binds every branch of the gym, active or not and sorted by name, to the given list. The
        /// value is the numeric branch id and the text is the branch name. The same control
        /// instance is returned, so calls can be chained.
        /// </summary>
        public DropDownList llenarDDL(DropDownList ddl, int cdgimnasio)
        {
            ddl.DataSource = listaSucursalesByGym(cdgimnasio);
            ddl.DataValueField = "suc_intpkIdentificacion";
            ddl.DataTextField = "suc_strNombre";
            ddl.DataBind();

            // The placeholder is inserted after DataBind because binding rebuilds the item list
            // (unless AppendDataBoundItems is set) and would otherwise drop it. Its value is the
            // text "SELECCIONE" rather than an id, so callers that parse the selected value must
            // check for it first.
            ddl.Items.Insert(0, new ListItem("SELECCIONE", "SELECCIONE"));
            return ddl;
        }

        /// <summary>
        /// Obtener dato de tabla "gim_sucursales" por id.
        /// </summary>
        /// <param name="IdSucursal"></param>
        /// <returns>Entidad gim_sucursales</returns>
        public gim_sucursales GetSucursalById(int IdSucursal, int cdgimnasio)
        {
            using (AbstractEntityDataContext context = instanciaOBJCn())
            {
                // Both the id and the gym must match, because getIdConsecutivo numbers branches
                // per gym starting at 1, so the same id exists in many gyms. Returns null when the
                // gym has no branch with that id.
                return context.gim_sucursales.FirstOrDefault(
                    p => p.suc_intpkIdentificacion == IdSucursal && p.cdgimnasio == cdgimnasio);
            }
        }

        public string GetSucursalNameById(int IdSucursal, int cdgimnasio)
        {
            // Uses the same id-and-gym lookup as GetSucursalById but returns only the branch name.
            using (AbstractEntityDataContext context = instanciaOBJCn())
            {
                return context.gim_sucursales.FirstOrDefault(
                    p => p.suc_intpkIdentificacion == IdSucursal && p.cdgimnasio == cdgimnasio).suc_strNombre;
            }
        }

        public gim_sucursales GetSucursalByIdNitcompany(int IdSucursal, int cdgimnasio, string nit)
        {
            using (AbstractEntityDataContext context = instanciaOBJCn())
            {
                // Both filters can act as wildcards: IdSucursal 0 skips the id test and nit "0"
                // skips the NIT test. For example, (0, 5, "0") returns some branch of gym 5. There
                // is no OrderBy, so which of several matching rows comes back is up to the
                // database.
                var query = context.gim_sucursales.FirstOrDefault(p => p.cdgimnasio == cdgimnasio && (IdSucursal == 0 || p.suc_intpkIdentificacion == IdSucursal) && (nit == "0" || p.suc_strfkGimnasioNit == nit));
                return query;
            }
        }

        /// <summary>
        /// Obtener lista de sucurales del gimnasio
        /// </summary>
        /// <returns>List - gim_sucursales</returns>
        public List<gim_sucursales> listaSucursalesByGym(int cdgimnasio)
        {
            using (AbstractEntityDataContext context = instanciaOBJCn())
            {

                // Returns every branch of the gym, active and inactive, sorted by name. llenarDDL
                // and getIdConsecutivo build on this list.
                return context.gim_sucursales
                  .Where(sucursal => sucursal.cdgimnasio == cdgimnasio)
                  .OrderBy(sucursal => sucursal.suc_strNombre).ToList();
            }
        }

        public List<gim_sucursales> listaSucursalesByGymAct(int cdgimnasio)
        {
            using (AbstractEntityDataContext context = instanciaOBJCn())
            {

                // Keeps only rows where suc_bitActiva is true, so branches with false or null in
                // that column are both left out.
                var query = context.gim_sucursales
                    .Where(sucursal => sucursal.cdgimnasio == cdgimnasio && sucursal.suc_bitActiva == true)
                    .OrderBy(sucursal => sucursal.suc_strNombre).ToList();
                return query;
            }
        }

        /// <summary>
        /// Obtener lista de sucurales del gimnasio
        /// </summary>
        /// <returns>List - gim_sucursales</returns>
        public List<gim_sucursales> listaSucursalesByGym2(int cdgimnasio)
        {
            using (AbstractEntityDataContext context = instanciaOBJCn())
            {
                // Gives the same filter and ordering, and so the same rows, as
                // listaSucursalesByGym.
                var query = context.gim_sucursales
                    .Where(sucursal => sucursal.cdgimnasio == cdgimnasio)
                    .OrderBy(sucursal => sucursal.suc_strNombre).ToList();
                return query;
            }
        }

        /// <summary>
        /// Obtener lista de sucurales del gimnasio
        /// </summary>
        /// <returns>List - gim_sucursales</returns>
        public List<gim_sucursales> listaSucursalesByGymNitCompány(int cdgimnasio, string nit)
        {
            using (AbstractEntityDataContext context = instanciaOBJCn())
            {

                // A nit of "0" disables the NIT filter and returns all of the gym's branches. Any
                // other value must equal suc_strfkGimnasioNit exactly.
                var query = context.gim_sucursales
                    .Where(sucursal => sucursal.cdgimnasio == cdgimnasio && (nit == "0" || sucursal.suc_strfkGimnasioNit == nit))
                    .OrderBy(sucursal => sucursal.suc_strNombre).ToList();
                return query;
            }
        }

        public List<eDatosComercio> listBranchsAndDataCommerceByGym(int cdgimnasio)
        {
            using (AbstractEntityDataContext context = instanciaOBJCn())
            {
                // Only the nested sucursal id and name are filled in on each eDatosComercio. Its
                // other members keep their defaults.
                var query = context.gim_sucursales
                   .Where(sucursal => sucursal.cdgimnasio == cdgimnasio)
                   .OrderBy(sucursal => sucursal.suc_strNombre).Select(sucursal => new eDatosComercio
                   {
                       sucursal = new genericEntity
                       {
                           id = sucursal.suc_intpkIdentificacion,
                           name = sucursal.suc_strNombre
                       }
                   }).ToList();

                return query;
            }
        }

        #region VALORES PLANES SUCURSALES

        /// <summary>
        /// Total budget goal for one variable in one month and year, summed over the rows of
        /// tblVariablePresupuesto tied to the matching tblPresupuestoEmpleado budgets. An
        /// idsucursal of 0 means every branch of the gym.
        /// </summary>
        public double getMetaBySucGym(int cdgimnasio, int idsucursal, int idvariable, int mes, int ano)
        {
            using (AbstractEntityDataContext context = instanciaOBJCn())
            {


                // The join links each budget header to its variable rows through
                // intpkIdPresupuesto and intfkIdPresupuesto. With idsucursal 0 the conditional
                // compares intSucursal with itself, which disables the branch filter. The rows are
                // loaded before they are summed, and no matches gives 0.
                var meta = context.tblPresupuestoEmpleado
                   .Join(context.tblVariablePresupuesto,
                   pre => pre.intpkIdPresupuesto,
                   premp => premp.intfkIdPresupuesto,
                   (pre, premp) => new
                   {
                       pre,
                       premp
                   }
                   ).Where(x => x.pre.intSucursal == (idsucursal == 0 ? x.pre.intSucursal : idsucursal) && x.premp.intIdVariable == idvariable && x.pre.IntMesPresupuesto == mes && x.pre.intAnoPresupuesto == ano && x.pre.cdGimnasio == cdgimnasio).Select(x => x.premp).ToList();


                // The values are added as doubles in memory. For example, goals of 1000.25 and
                // 200.206 add to about 1200.456.
                double metaT = 0;
                foreach (var item in meta)
                {
                    metaT = (metaT + item.fltValorVariable);
                }
                // The sum goes through decimal so the rounding works on a decimal value. For
                // example, 1200.456 becomes 1200.46. Decimal.Round rounds halves to even by
                // default, so 2.345 becomes 2.34.
                return Convert.ToDouble(Decimal.Round(Convert.ToDecimal(metaT), 2));

            }
        }

        /// <summary>
        /// The currency comes from the branch of the gym whose id is barnchID.
        /// </summary>
        public string getDivisa(int cdgimnasio, int barnchID)
        {
            using (AbstractEntityDataContext context = instanciaOBJCn())
            {
                // Inner join from the branch to gim_divisas through div_intId. A branch with no
                // currency id, or no branch with this id, gives a null currency.
                gim_divisas divisa = context.gim_sucursales
                   .Join(context.gim_divisas, s => s.div_intId, d => d.div_intId,
                   (s, d) => new
                   {
                       s,
                       d
                   }).Where(x => x.s.cdgimnasio == cdgimnasio && x.s.suc_intpkIdentificacion == barnchID).Select(x => x.d).FirstOrDefault();

                // The result has the form "code symbol", for example "USD $" for code "USD" and
                // symbol "$". When no currency is found the fixed text "COP $" is returned, so
                // callers cannot tell a missing branch from a branch priced in that currency.
                return (divisa != null) ? divisa.div_strCodigo + " " + divisa.div_strSimbolo : "COP $"; ;
            }
        }
        #endregion

        /// <summary>
        /// Builds the full editing view of one branch, turning nullable columns into fixed
        /// defaults. Returns null when the gym has no branch with that id.
        /// </summary>
        public eBranchComplete GetBranchByIdSpecial(int branchId, int gymId)
        {

            using (AbstractEntityDataContext context = instanciaOBJCn())
            {
                eBranchComplete result = new eBranchComplete();

                // Each nullable number or flag is turned into text, and empty text becomes a
                // default: 0 for ids, false for flags, "0" for the NIT and employee, and "" for
                // the end hour. For example, a branch with no suc_Ciudad gets cityId 0, and an
                // empty NIT becomes gymNit "0". The opening date is formatted as dd/MM/yyyy, and a
                // null opening date gives "".
                var query = context.gim_sucursales.Where(b => b.cdgimnasio == gymId && b.suc_intpkIdentificacion == branchId)
                    .Select(b => new eBranchComplete
                    {
                        active = (b.suc_bitActiva.ToString().Trim() == "" ? false : (b.suc_bitActiva.ToString() == null ? false : Convert.ToBoolean(b.suc_bitActiva.ToString()))),
                        address = b.suc_strDireccion.ToString(),
                        centerTGId = b.suc_strIDCentro_TG.ToString(),
                        cityId = (b.suc_Ciudad.ToString().Trim() == "" ? 0 : (b.suc_Ciudad.ToString() == null ? 0 : Convert.ToInt32(b.suc_Ciudad.ToString()))),
                        countryId = (b.suc_Pais.ToString().Trim() == "" ? 0 : (b.suc_Pais.ToString() == null ? 0 : Convert.ToInt32(b.suc_Pais.ToString()))),
                        departmentId = (b.suc_Departamento.ToString().Trim() == "" ? 0 : (b.suc_Departamento.ToString() == null ? 0 : Convert.ToInt32(b.suc_Departamento.ToString()))),
                        dianId = (b.suc_intfkCodigoDian.ToString().Trim() == "" ? 0 : (b.suc_intfkCodigoDian.ToString() == null ? 0 : Convert.ToInt32(b.suc_intfkCodigoDian.ToString()))),
                        dianWebId = (b.suc_intfkCodigoDianWeb.ToString().Trim() == "" ? 0 : (b.suc_intfkCodigoDianWeb.ToString() == null ? 0 : Convert.ToInt32(b.suc_intfkCodigoDianWeb.ToString()))),
                        employeeId = (b.suc_strfkEmpleado.ToString().Trim() == "" ? "0" : (b.suc_strfkEmpleado.ToString() == null ? "0" : b.suc_strfkEmpleado.ToString())),
                        endHour = (b.suc_dtmHoraFinTurnoManana.ToString().Trim() == "" ? "" : (b.suc_dtmHoraFinTurnoManana.ToString() == null ? "" : Convert.ToDateTime(b.suc_dtmHoraFinTurnoManana.ToString()).ToString())),
                        field1 = b.suc_strDescripcionCampo1.ToString(),
                        field2 = b.suc_strDescripcionCampo2.ToString(),
                        field3 = b.suc_strDescripcionCampo3.ToString(),
                        gymNit = (b.suc_strfkGimnasioNit.ToString().Trim() == "" ? "0" : (b.suc_strfkGimnasioNit.ToString() == null ? "0" : (b.suc_strfkGimnasioNit.ToString()))),
                        id = (b.suc_intpkIdentificacion.ToString().Trim() == "" ? 0 : (b.suc_intpkIdentificacion.ToString() == null ? 0 : Convert.ToInt32(b.suc_intpkIdentificacion.ToString()))),
                        infraestructureId = b.suc_strCodInfraestructuraCob.ToString(),
                        name = b.suc_strNombre.ToString(),
                        phone = b.suc_strTelefono.ToString(),
                        tokenTG = b.suc_strToken_TG.ToString(),
                        codIntC = b.suc_strCodCompInterfazCont,
                        txtfechaApert = b.suc_dtmFechaApertura == null ? "" : DateTime.Parse(b.suc_dtmFechaApertura.ToString()).ToString("dd/MM/yyyy"),
                        codcentC = b.suc_strCodCentroCostos,
                        codInfCob = b.suc_strCodInfraestructuraCob,
                        codigo = b.suc_strCodigo,
                        divisa = (b.div_intId.ToString() == "" ? 0 : (b.div_intId.ToString() == null ? 0 : Convert.ToInt32(b.div_intId.ToString()))),
                        imprime = (b.GuardarImprimeFactura.ToString() == "" ? false : (b.GuardarImprimeFactura.ToString() == null ? false : Convert.ToBoolean(b.GuardarImprimeFactura.ToString()))),
                        swPreapertura = (b.swPreapertura.ToString() == "" ? false : (b.swPreapertura.ToString() == null ? false : Convert.ToBoolean(b.swPreapertura.ToString()))),

                        codeHealthServiceProvider = b.CodeHealthServiceProvider == null ? "" : b.CodeHealthServiceProvider,
                        healthAdministratorEntityCode = b.HealthAdministratorEntityCode == null ? "" : b.HealthAdministratorEntityCode,
                        nameHealthAdministratorEntity = b.NameHealthAdministratorEntity == null ? "" : b.NameHealthAdministratorEntity,
                        paymentMethods = (b.suc_strMediosDePago == null ? "" : b.suc_strMediosDePago.ToString()),

                        applyCommissionDebitAccount = b.ApplyCommissionDebitAccount == null ? false : Convert.ToBoolean(b.ApplyCommissionDebitAccount),
                        commissionDebitAccountId = b.CommissionDebitAccountId == null ? 0 : Convert.ToInt32(b.CommissionDebitAccountId),

                        schedule = b.suc_strHorario,
                        EstablishmentInvoiceNumber = b.EstablishmentInvoiceNumber == null ? "" : b.EstablishmentInvoiceNumber,
                        apiTokenForTechnologicalSupplier = b.apiTokenForTechnologicalSupplier,
                        intCodigoConfNotaCredito = b.intCodigoConfNotaCredito == null ? 0 : Convert.ToInt32(b.intCodigoConfNotaCredito),

                        barrioId = (b.Barrio.ToString().Trim() == "" ? 0 : (b.Barrio.ToString() == null ? 0 : Convert.ToInt32(b.Barrio.ToString()))),
                        localidadId = (b.Localidad.ToString().Trim() == "" ? 0 : (b.Localidad.ToString() == null ? 0 : Convert.ToInt32(b.Localidad.ToString()))),
                        intfkCodigoDianNoElectronica = (b.intfkCodigoDianNoElectronica.ToString().Trim() == "" ? 0 : (b.intfkCodigoDianNoElectronica.ToString() == null ? 0 : Convert.ToInt32(b.intfkCodigoDianNoElectronica.ToString()))),
                        intFkIdDocumentoSoporte = b.intFkIdDocumentoSoporte,

                    }).FirstOrDefault();
                return query;
            }
        }

        public gim_sucursales GetBranchByIdCod(string branchId, int gymId)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                gim_sucursales result = new gim_sucursales();
                // Looks the branch up by its text code, suc_strCodigo, not by its numeric id.
                // saveNewBranch and Insert set the code to the id's text, but
                // InsertarModificarSucursalesNET and Update copy whatever code the caller sends,
                // so the two can differ.
                result = db.gim_sucursales.FirstOrDefault(s => s.cdgimnasio == gymId && s.suc_strCodigo == branchId);
                return result;
            }
        }

        public gim_sucursales GetBranchById(int branchId, int gymId)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                gim_sucursales result = new gim_sucursales();
                // Gives the same lookup and the same null result as GetSucursalById, with the
                // arguments in the same order.
                result = db.gim_sucursales.FirstOrDefault(s => s.cdgimnasio == gymId && s.suc_intpkIdentificacion == branchId);
                return result;
            }
        }

        public List<eGenericEntity> getBranchsByGym(int cdgimnasio)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                List<eGenericEntity> result = new List<eGenericEntity>();

                // Returns id and name pairs for every branch of the gym, including inactive ones,
                // in no set order.
                var query = db.gim_sucursales.Where(s => s.cdgimnasio == cdgimnasio)
                    .Select(s => new eGenericEntity
                    {
                        id = s.suc_intpkIdentificacion,
                        value = s.suc_strNombre
                    }).ToList();

                result = query;

                return result;
            }
        }

        public List<eGenericEntity> getBranchsByGymBusinessName(int cdgimnasio, string businessName)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                List<eGenericEntity> result = new List<eGenericEntity>();

                // Matches businessName exactly against suc_strfkGimnasioNit. There is no "0"
                // wildcard here, unlike listaSucursalesByGymNitCompány.
                var query = db.gim_sucursales.Where(s => s.cdgimnasio == cdgimnasio && s.suc_strfkGimnasioNit == businessName)
                    .Select(s => new eGenericEntity
                    {
                        id = s.suc_intpkIdentificacion,
                        value = s.suc_strNombre
                    }).ToList();

                result = query;

                return result;
            }
        }

        public List<gim_planes_sucursal_ingreso> ListaPlanesIngreso(int cdgimnasio, int idsucursal)
        {
            using (AbstractEntityDataContext context = instanciaOBJCn())
            {
                // Returns the plan entry rows of the gym whose target branch,
                // sucing_intfkSucursalEntrar, is idsucursal.
                return context.gim_planes_sucursal_ingreso
                    .Where(planesIngreso => planesIngreso.cdgimnasio == cdgimnasio && planesIngreso.sucing_intfkSucursalEntrar == idsucursal).ToList();
            }
        }

        public List<gim_planes_sucursal_ingreso> ListaPlanesIngresoPorPlan(int cdgimnasio, int idPlan)
        {
            using (AbstractEntityDataContext context = instanciaOBJCn())
            {
                // Returns the entry rows of one plan in the gym. Each row names a branch the plan
                // lets the client enter.
                return context.gim_planes_sucursal_ingreso
                    .Where(planesIngreso => planesIngreso.cdgimnasio == cdgimnasio && planesIngreso.sucing_intfkCodigoPlan == idPlan).ToList();
            }
        }


        /// <summary>
        /// cargar ddl sucursales para nuevo valores plan
        /// </summary>
        /// <returns>List - gim_sucursales</returns>
        public List<listValoresPlan> ListaValorSucursalPlanes(int cdgimnasio)
        {
            using (AbstractEntityDataContext context = instanciaOBJCn())
            {
                // Returns one blank plan-value row per branch of the gym: not selected, value 0
                // and both sale flags off. The UI fills these in. ventaAntiguos, simboloMoneda and
                // idZona are not set here and keep their defaults.
                var query = context.gim_sucursales
                    .Where(S => S.cdgimnasio == cdgimnasio)
                    .Select(S => new listValoresPlan
                    {
                        idSucursal = Convert.ToInt32(S.suc_intpkIdentificacion),
                        seleccion = false,
                        nombre = S.suc_strNombre,
                        valor = 0,
                        ventaOnLine = false,
                        ventaNuevos = false,
                        datosSucursales = ""

                    }).ToList();
                return query;
            }
        }

        /// <summary>
        /// cargar ddl sucursales para nuevo valores plan
        /// </summary>
        /// <returns>List - gim_sucursales</returns>
        public List<listValoresPlan> ListaValorSucursalPlanesbySucursal(int cdgimnasio, int idSucursal)
        {
            using (AbstractEntityDataContext context = instanciaOBJCn())
            {
                // Builds the same blank template as ListaValorSucursalPlanes, limited to one
                // branch. The list has one row, or is empty when the id does not exist in the gym.
                var query = context.gim_sucursales
                    .Where(S => S.cdgimnasio == cdgimnasio && S.suc_intpkIdentificacion == idSucursal)
                    .Select(S => new listValoresPlan
                    {
                        idSucursal = Convert.ToInt32(S.suc_intpkIdentificacion),
                        seleccion = false,
                        nombre = S.suc_strNombre,
                        valor = 0,
                        ventaOnLine = false,
                        ventaNuevos = false,
                        datosSucursales = ""

                    }).ToList();
                return query;
            }
        }

        /// <summary>
        /// Gets the list plans branch.
        /// </summary>
        /// <param name="cdgimnasio">Code gym.</param>
        /// <param name="idPlan">Code plan.</param>
        /// <returns>List - gim_planes_sucursal</returns>
        public List<gim_planes_sucursal> listaPlanesSucursal(int cdgimnasio, int idPlan)
        {
            using (AbstractEntityDataContext context = instanciaOBJCn())
            {
                // Returns the gim_planes_sucursal rows of the gym whose plansuc_intpkPlan equals
                // idPlan.
                var query = context.gim_planes_sucursal
                    .Where(planesSucursal => planesSucursal.cdgimnasio == cdgimnasio && planesSucursal.plansuc_intpkPlan == idPlan).ToList();
                return query;
            }
        }

        /// <summary>
        /// Obtener el último consecuctivo de sucursales. Debido a que no es aplicable la PK autoincrement.
        /// </summary>
        /// <returns>int</returns>
        public int getIdConsecutivo(int cdgimnasio)
        {
            using (AbstractEntityDataContext context = instanciaOBJCn())
            {
                List<gim_sucursales> listaSucursal = new List<gim_sucursales>();

                // The next id is computed in memory from the full list of the gym's branches. For
                // example, with ids 1, 2 and 5 the result is 6, and a gym with no branches gets 1.
                // Gaps are never reused.
                listaSucursal = listaSucursalesByGym(cdgimnasio);
                int id = 1;
                if (listaSucursal != null && listaSucursal.Count > 0)
                    id = listaSucursal.Max(p => p.suc_intpkIdentificacion) + 1;

                return id;
            }
        }

        /// <summary>
        /// Lista de las sucursales que a las que puede ingresar el cliente por su plan activo.
        /// </summary>
        /// <param name="Identificacion">Identificación del cliente.</param>
        /// <param name="cdgimnasio">Código del gimnasio.</param>
        /// <returns>List - Branch</returns>
        public List<Branch> BranchByPlanClientActive(string Identificacion, int cdgimnasio)
        {
            List<Branch> list = new List<Branch>();
            gim_planes_sucursal_ingreso plansuc = new gim_planes_sucursal_ingreso();
            PlanesSucursalIngresoBll planessucBC = new PlanesSucursalIngresoBll(cdgimnasio);
            gim_planes_usuario plan = new gim_planes_usuario();
            PlanesUsuarioBll planesConsultar = new PlanesUsuarioBll(cdgimnasio);

            // A null current plan makes the method return null instead of an empty list, so
            // callers must tell "no active plan" apart from "plan with no branches".
            plan = planesConsultar.GetPlanActualDelCliente(Identificacion, cdgimnasio);

            if (plan != null)
            {
                // The plan code is converted to int before the call, and the returned ints are
                // then matched against each branch's text code.
                int[] arrPlanSucrusal = planessucBC.SucursalesIngresoByPlan(Convert.ToInt32(plan.plusu_codigo_plan), cdgimnasio);
                Branch sucursalArray = new Branch();
                List<Branch> lsSucursales = new List<Branch>();

                foreach (int item in arrPlanSucrusal)
                {
                    Branch listSucursal = new Branch();
                    // Each plan branch number is turned into text and looked up by suc_strCodigo.
                    // Numbers with no matching branch in the gym are skipped, so the list can be
                    // shorter than the array.
                    listSucursal = SucuBranchById(Convert.ToString(item), cdgimnasio);
                    if (listSucursal != null)
                    {
                        list.Add(listSucursal);
                    }
                }
            }
            else
            {
                return null;
            }
            return list;
        }

        public List<Branch> BranchByPlanClientActive2(string Identificacion, int cdgimnasio)
        {
            List<Branch> list = new List<Branch>();
            gim_planes_sucursal_ingreso plansuc = new gim_planes_sucursal_ingreso();
            PlanesSucursalIngresoBll planessucBC = new PlanesSucursalIngresoBll(cdgimnasio);
            gim_planes_usuario plan = new gim_planes_usuario();
            PlanesUsuarioBll planesConsultar = new PlanesUsuarioBll(cdgimnasio);

            plan = planesConsultar.GetPlanActualDelCliente(Identificacion, cdgimnasio);

            if (plan != null)
            {
                // This variant asks SucursalesIngresoByPlan2 for the branch numbers and looks them
                // up by numeric id through SucuBranchById2, whereas BranchByPlanClientActive
                // matches them against the text code.
                int[] arrPlanSucrusal = planessucBC.SucursalesIngresoByPlan2(Convert.ToInt32(plan.plusu_codigo_plan), cdgimnasio);
                Branch sucursalArray = new Branch();
                List<Branch> lsSucursales = new List<Branch>();

                foreach (int item in arrPlanSucrusal)
                {
                    Branch listSucursal = new Branch();
                    listSucursal = SucuBranchById2(Convert.ToInt32(item), cdgimnasio);
                    if (listSucursal != null)
                    {
                        list.Add(listSucursal);
                    }
                }
            }
            else
            {
                return null;
            }
            return list;
        }

        public Branch SucuBranchById(string id, int cdgimnasio)
        {
            // Finds a branch by its text code. BranchId holds that code. Returns null when nothing
            // matches.
            using (AbstractEntityDataContext context = instanciaOBJCn())
            {
                return context.gim_sucursales
                  .Where(sucursal => sucursal.cdgimnasio == cdgimnasio && sucursal.suc_strCodigo == id).OrderBy(sucursal => sucursal.suc_strNombre).Select(sucursal => new Branch
                  {
                      Name = sucursal.suc_strNombre,
                      BranchId = sucursal.suc_strCodigo
                  }).FirstOrDefault();
            }
        }

        public Branch SucuBranchById2(int id, int cdgimnasio)
        {
            // Finds a branch by its numeric id. BranchId holds the id's text, so Branch objects
            // from the two lookups may carry different kinds of identifier.
            using (AbstractEntityDataContext context = instanciaOBJCn())
            {
                return context.gim_sucursales
                  .Where(sucursal => sucursal.cdgimnasio == cdgimnasio && sucursal.suc_intpkIdentificacion == id).OrderBy(sucursal => sucursal.suc_strNombre).Select(sucursal => new Branch
                  {
                      Name = sucursal.suc_strNombre,
                      BranchId = sucursal.suc_intpkIdentificacion.ToString()
                  }).FirstOrDefault();
            }
        }

        /// <summary>
        /// Lista las divisas.
        /// </summary>
        /// <returns>List - gim_divisas.</returns>
        public List<gim_divisas> ListasDivisas(int cdgimnasio)
        {
            using (AbstractEntityDataContext context = instanciaOBJCn())
            {
                // Returns every currency ordered by description. The gym code does not filter this
                // table.
                return context.gim_divisas.OrderBy(div => div.div_strDescripcion).ToList();
            }
        }

        /// <summary>
        /// Obtener consecutivo dian.
        /// </summary>
        /// <param name="cdgimnasio"></param>
        /// <returns></returns>
        public DataTable TablaConsecutivoDian(int cdgimnasio, string dia_codigo, string intsuc)
        {
            using (AbstractEntityDataContext context = instanciaOBJCn())
            {
                // Reuses the data context's connection string to open a plain ADO.NET connection
                // for the stored procedure.
                string strConexionBD = context.Connection.ConnectionString;
                using (System.Data.SqlClient.SqlConnection oCon = new System.Data.SqlClient.SqlConnection(strConexionBD))
                {
                    DataTable dt = new DataTable("XD");
                    using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("[spConsultaConsecutivoDian]", oCon))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        // A CommandTimeout of 0 removes the time limit, so a slow procedure blocks
                        // the caller for as long as it runs.
                        cmd.CommandTimeout = 0;
                        cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                        cmd.Parameters.AddWithValue("@plusu_fkdia_codigo", dia_codigo);
                        cmd.Parameters.AddWithValue("@plusu_sucursal", intsuc);
                        using (System.Data.SqlClient.SqlDataAdapter sda = new System.Data.SqlClient.SqlDataAdapter(cmd))
                        {
                            // Fill opens and closes the connection by itself, which is why the
                            // connection is never opened explicitly. The table's columns come from
                            // whatever spConsultaConsecutivoDian returns.
                            sda.Fill(dt);
                            return dt;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Consultar sucursales asociadas a un gim_nasio
        /// </summary>
        /// <param name="strTipoAccion">Se setea en CON</param>
        /// <param name="cdGimnasio">Codigo del Gimnasio a Consultar</param>
        /// <returns>DataTable</returns>
        public DataTable SpConsultaSucursales(string strTipoAccion, int cdGimnasio, int idsucursal)
        {
            using (AbstractEntityDataContext context = instanciaOBJCn())
            {
                string strConexionBD = context.Connection.ConnectionString;
                using (System.Data.SqlClient.SqlConnection oCon = new System.Data.SqlClient.SqlConnection(strConexionBD))
                {
                    using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("[spConsultaSucursales]", oCon))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.CommandTimeout = 0;

                        // The three parameters are passed as given. The meaning of strTipoAccion
                        // is decided by spConsultaSucursales.
                        cmd.Parameters.AddWithValue("@strTipoAccion", strTipoAccion);
                        cmd.Parameters.AddWithValue("@intSucursal", idsucursal);
                        cmd.Parameters.AddWithValue("@cdgimnasio", cdGimnasio);
                        DataTable dt = new DataTable("spConsultaSucursales");
                        using (System.Data.SqlClient.SqlDataAdapter sda = new System.Data.SqlClient.SqlDataAdapter(cmd))
                        {
                            sda.Fill(dt);
                            return dt;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Se realiza consulta para obtener los datos de las sucursales y plasmarlos en un Excel
        /// </summary>
        /// <param name="cdGimnasio">Codigo del Gimnasio a Consultar</param>
        /// <returns>DataTable</returns>
        public DataTable consultaSucursales(int cdGimnasio)
        {
            using (AbstractEntityDataContext context = instanciaOBJCn())
            {


                // Loads every column of the gym's branches into memory and turns them into a
                // DataTable named dtSucursales.
                var query = context
                   .gim_sucursales.Where(S => S.cdgimnasio == cdGimnasio).ToList();

                DataTable dt = new DataTable();
                FuncionesGenerales funGenerales = new FuncionesGenerales();
                dt = funGenerales.LINQToDataTable(query);
                dt.TableName = "dtSucursales";
                return dt;
            }
        }

        public List<eMasterBranch> getMasterBranchs(int cdgimnasio)
        {
            using (AbstractEntityDataContext context = instanciaOBJCn())
            {
                // Inner join with gim_gimnasio adds the gym name. A branch whose gym row is
                // missing drops out of the list.
                var query = context.gim_sucursales
                    .Join(context.gim_gimnasio, b => b.cdgimnasio, g => g.cdgimnasio,
                    (b, g) => new
                    {
                        b,
                        g
                    }
                    ).Where(x => x.b.cdgimnasio == cdgimnasio).Select(x => new eMasterBranch
                    {
                        id = x.b.suc_intpkIdentificacion,
                        address = x.b.suc_strDireccion,
                        branchMSW = Convert.ToInt32(x.b.suc_Codigo_MSW == null ? 0 : x.b.suc_Codigo_MSW),
                        capacity = Convert.ToInt32(x.b.suc_capacidad == null ? 0 : x.b.suc_capacidad),
                        codeDIAN = Convert.ToInt32(x.b.suc_intfkCodigoDianWeb == null ? 0 : x.b.suc_intfkCodigoDianWeb),
                        gym = x.g.gim_nombre_gimnasio,
                        name = x.b.suc_strNombre,
                        state = x.b.suc_bitActiva == true ? "Activa" : "Inactiva",
                        telephone = x.b.suc_strTelefono,
                        cdgimnasio = x.b.cdgimnasio
                    }).ToList();
               
                return query;
            }
        }

        public eMasterBranch getMasterBranch(int cdgimnasio, int branchID)
        {
            using (AbstractEntityDataContext context = instanciaOBJCn())
            {
                List<eGenericEntity> listDIAN = new List<eGenericEntity>();
                DianBll dBll = new DianBll(cdgimnasio);
                // The list of DIAN web numberings is loaded before the query and attached to the
                // result so the edit screen can fill its selector in one call.
                listDIAN = dBll.getListDianWeb(cdgimnasio);

                // The state is "1" or "0" here because saveNewBranch and saveEditBranch read back
                // exactly "1" as active. Nullable columns are passed through without defaults.
                // Returns null when the branch or its gym row is missing.
                var query = context.gim_sucursales
                    .Join(context.gim_gimnasio, b => b.cdgimnasio, g => g.cdgimnasio,
                    (b, g) => new
                    {
                        b,
                        g
                    }
                    ).Where(x => x.b.cdgimnasio == cdgimnasio && x.b.suc_intpkIdentificacion == branchID).Select(x => new eMasterBranch
                    {
                        id = x.b.suc_intpkIdentificacion,
                        address = x.b.suc_strDireccion,
                        branchMSW = x.b.suc_Codigo_MSW,
                        capacity = x.b.suc_capacidad,
                        codeDIAN = x.b.suc_intfkCodigoDianWeb,
                        gym = x.g.gim_nombre_gimnasio,
                        name = x.b.suc_strNombre,
                        state = x.b.suc_bitActiva == true ? "1" : "0",
                        telephone = x.b.suc_strTelefono,

                        cdgimnasio = x.b.cdgimnasio,
                        DIAN = listDIAN

                    }).FirstOrDefault();
                return query;
            }
        }

        public int countCitiesByBranch(int cdgimnasio)
        {
            using (AbstractEntityDataContext context = instanciaOBJCn())
            {


                // Counts the distinct (city, department) pairs among the gym's active branches.
                // For example, branches at (1,1), (1,1) and (1,2) give 2. Pairs with null values
                // form their own group and add one to the count.
                var resultQuery = context.gim_sucursales.Where(sucursal => sucursal.cdgimnasio == cdgimnasio &&
               sucursal.suc_bitActiva == true).GroupBy(sucursal => new
               {
                   sucursal.suc_Ciudad,
                   sucursal.suc_Departamento
               }).Select(grp => new
               {
                   suc_Ciudad = (int?)grp.Key.suc_Ciudad
               }).ToList();

                return resultQuery.Count();

            }
        }

        public DataTable getAllSucursalByGym(int cdgimnasio)
        {
            using (AbstractEntityDataContext context = instanciaOBJCn())
            {

                // The query returns only id, code and name, sorted by name.
                var resultQuery = context.gim_sucursales.Where(sucursal =>
                                            sucursal.cdgimnasio == cdgimnasio).
                                            OrderBy(sucursal => sucursal.suc_strNombre).Select(sucursal => new
                                            {
                                                suc_intpkIdentificacion = sucursal.suc_intpkIdentificacion,
                                                suc_strCodigo = sucursal.suc_strCodigo,
                                                suc_strNombre = sucursal.suc_strNombre
                                            }).ToList();

                DataTable dtConsulta = new DataTable();
                dtConsulta.Clear();
                // Columns added by name only get the string type, so the numeric id is stored as
                // text in the returned table.
                dtConsulta.Columns.Add("suc_intpkIdentificacion");
                dtConsulta.Columns.Add("suc_strCodigo");
                dtConsulta.Columns.Add("suc_strNombre");

                foreach (var item in resultQuery)
                {
                    DataRow row;
                    row = dtConsulta.NewRow();
                    row["suc_intpkIdentificacion"] = item.suc_intpkIdentificacion;
                    row["suc_strCodigo"] = item.suc_strCodigo;
                    row["suc_strNombre"] = item.suc_strNombre;

                    dtConsulta.Rows.Add(row);

                }

                return dtConsulta;
            }
        }

        public DataSet TblSacardeAperturaSucursal(int cdgimnasio, int cdsucursal, string ccusuario)
        {
            using (AbstractEntityDataContext context = instanciaOBJCn())
            {
                string strConexionBD = context.Connection.ConnectionString;
                using (System.Data.SqlClient.SqlConnection oCon = new System.Data.SqlClient.SqlConnection(strConexionBD))
                {
                    // A DataSet is used here so that every result set returned by
                    // spPreaperturaSucursalFactCort becomes its own table.
                    DataSet dt = new DataSet("XD");
                    using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("[spPreaperturaSucursalFactCort]", oCon))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        cmd.CommandTimeout = 0;
                        cmd.Parameters.AddWithValue("@cdgimnasio", cdgimnasio);
                        cmd.Parameters.AddWithValue("@cdsucursal", cdsucursal);
                        cmd.Parameters.AddWithValue("@ccusuario", ccusuario);
                        using (System.Data.SqlClient.SqlDataAdapter sda = new System.Data.SqlClient.SqlDataAdapter(cmd))
                        {
                            sda.Fill(dt);
                            return dt;
                        }
                    }
                }
            }
        }

        public void saveNewBranch(eMasterBranch branch)
        {
            using (AbstractEntityDataContext context = instanciaOBJCn())
            {
                // Validation and the uniqueness check each throw an Exception with a message for
                // the user. When they do, nothing is inserted.
                validateData(branch);
                // The name must be unique within the gym. Updates through saveEditBranch do not
                // repeat this check.
                validateUniqueRecord(branch.cdgimnasio, branch.name);
                // The id is computed from a separate read before the insert. The text code is then
                // set to the same number.
                int consecutivo = getIdConsecutivo(branch.cdgimnasio);
                gim_sucursales sucursal = new gim_sucursales();
                sucursal.suc_intpkIdentificacion = consecutivo;
                sucursal.suc_strCodigo = consecutivo.ToString();
                // The replication fields use the same fixed values that saveEditBranch and Insert
                // write.
                sucursal.bits_replica = "111111111111111111111111111111";//agregar por defecto
                sucursal.bool_modificado_replica = true;
                sucursal.cdgimnasio = branch.cdgimnasio;
                // Only a state of exactly "1" makes the branch active. Any other non-empty value,
                // such as "0", saves it as inactive.
                sucursal.suc_bitActiva = (branch.state.ToString() == "1" ? true : false);
                sucursal.suc_capacidad = branch.capacity;
                sucursal.suc_Codigo_MSW = branch.branchMSW;
                sucursal.suc_intfkCodigoDianWeb = branch.codeDIAN;
                sucursal.suc_modificado = 1;
                sucursal.suc_strDireccion = branch.address;
                sucursal.suc_strNombre = branch.name;
                sucursal.suc_strTelefono = branch.telephone;
                context.gim_sucursales.InsertOnSubmit(sucursal);
                context.SubmitChanges();
            }
        }

        public void saveEditBranch(eMasterBranch branch)
        {
            using (AbstractEntityDataContext context = instanciaOBJCn())
            {
                validateData(branch);
                gim_sucursales sucursal = new gim_sucursales();
                // The row is found by gym and id. A missing row throws, and nothing is saved.
                sucursal = context.gim_sucursales.FirstOrDefault(s => s.cdgimnasio == branch.cdgimnasio && s.suc_intpkIdentificacion == branch.id);
                if (sucursal == null)
                    throw new Exception("No se encontro sucursal.");
                sucursal.bits_replica = "111111111111111111111111111111";//agregar por defecto
                sucursal.bool_modificado_replica = true;
                // The gym code is written back with the value it was just matched on, so it does
                // not change. The name, address, phone, capacity, MSW code, DIAN web code and
                // state are overwritten.
                sucursal.cdgimnasio = branch.cdgimnasio;
                sucursal.suc_bitActiva = (branch.state.ToString() == "1" ? true : false);
                sucursal.suc_capacidad = branch.capacity;
                sucursal.suc_Codigo_MSW = branch.branchMSW;
                sucursal.suc_intfkCodigoDianWeb = branch.codeDIAN;
                sucursal.suc_modificado = 1;
                sucursal.suc_strDireccion = branch.address;
                sucursal.suc_strNombre = branch.name;
                sucursal.suc_strTelefono = branch.telephone;
                context.SubmitChanges();
            }
        }
        /// <summary>
        /// Insertar Sucursal en el Gimnasio
        /// </summary>
        /// <param name="sucursal"></param>
        /// <returns></returns>
        public bool Insert(gim_sucursales sucursal)
        {
            using (AbstractEntityDataContext context = instanciaOBJCn())
            {
                // The sucursal argument is changed in place: its id, code and replication flags
                // are overwritten before it is inserted, so the caller sees the assigned id
                // afterwards.
                gim_sucursales sucursalR = new gim_sucursales();
                int id = 0;

                // The next id is the gym's highest id plus one, and the text code is set to the
                // same number. For example, with ids 1 to 4 the new branch gets id 5 and code "5".
                id = getIdConsecutivo(sucursal.cdgimnasio);
                sucursal.suc_intpkIdentificacion = id;
                sucursal.suc_strCodigo = id.ToString();
                sucursal.bits_replica = "111111111111111111111111111111";//agregar por defecto

                // If a branch already holds the computed id, the method throws with a message
                // naming the branch and code, and nothing is inserted.
                sucursalR = GetSucursalById(sucursal.suc_intpkIdentificacion, sucursal.cdgimnasio);
                if (sucursalR != null)
                    throw new Exception("No se puede insertar la sucursal: " + sucursal.suc_strNombre + " con código: " + sucursal.suc_strCodigo + " </br> El motivo es porque ya existe.");

                context.gim_sucursales.InsertOnSubmit(sucursal);
                context.SubmitChanges();

                // The audit movement is written only after SubmitChanges succeeds. If the audit
                // write fails, the branch stays inserted.
                MovementsBll movBll = new MovementsBll(sucursal.cdgimnasio);
                string currentUserId = movBll.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;

                var jsonConverter = new ConvertEntityToJSON<gim_sucursales>();
                string beforeEntityJson = string.Empty;
                // An insert has no earlier state, so the before snapshot is empty and the after
                // snapshot is the inserted entity.
                string afterEntityJson = jsonConverter.GetJSONFromEntity(sucursal);

                movBll.InsertMovement("gim_sucursales", "Sucursales", "I", sucursal.cdgimnasio, beforeEntityJson, afterEntityJson);


                return true;
            }
        }

        /// <summary>
        /// Syncs a batch of branches: rows found by id and gym are updated, and the rest are
        /// inserted. Returns the ids that were processed.
        /// </summary>
        public List<int> InsertarModificarSucursalesNET(List<gim_sucursales> listaSucursales)
        {
            List<int> nuevas = new List<int>();

            try
            {


                using (AbstractEntityDataContext context = instanciaOBJCn())
                {
                    List<gim_sucursales> newSucursales = new List<gim_sucursales>();

                    // Each item is committed on its own. If a later item fails, the earlier ones
                    // stay saved and their ids are still returned.
                    foreach (gim_sucursales item in listaSucursales)
                    {
                        gim_sucursales editSucursal = context.gim_sucursales
                       .Where(sucursales => sucursales.suc_intpkIdentificacion == item.suc_intpkIdentificacion && sucursales.cdgimnasio == item.cdgimnasio).FirstOrDefault();
                        if (editSucursal != null)
                        {
                            editSucursal.suc_strfkGimnasioNit = item.suc_strfkGimnasioNit;
                            editSucursal.suc_strCodigo = item.suc_strCodigo;
                            editSucursal.suc_strNombre = item.suc_strNombre;
                            editSucursal.suc_strDireccion = item.suc_strDireccion;
                            editSucursal.suc_strTelefono = item.suc_strTelefono;
                            editSucursal.suc_strfkEmpleado = item.suc_strfkEmpleado;
                            editSucursal.suc_intfkCodigoDian = item.suc_intfkCodigoDian;
                            editSucursal.suc_bitActiva = item.suc_bitActiva;
                            editSucursal.suc_bitCambiarFechaInicioDiaCompra = item.suc_bitCambiarFechaInicioDiaCompra;
                            editSucursal.suc_bitPermiteCambioPlan = item.suc_bitPermiteCambioPlan;
                            editSucursal.suc_strDescripcionCampo1 = item.suc_strDescripcionCampo1;
                            editSucursal.suc_strDescripcionCampo2 = item.suc_strDescripcionCampo2;
                            editSucursal.suc_strDescripcionCampo3 = item.suc_strDescripcionCampo3;
                            editSucursal.suc_dtmHoraFinTurnoManana = item.suc_dtmHoraFinTurnoManana;
                            editSucursal.suc_strDatoCorreo = item.suc_strDatoCorreo;
                            editSucursal.suc_strDatoFtp = item.suc_strDatoFtp;
                            editSucursal.suc_strDatoPagina = item.suc_strDatoPagina;
                            editSucursal.strNuCLA = item.strNuCLA;
                            editSucursal.suc_intfkCodigoDianWeb = item.suc_intfkCodigoDianWeb;
                            editSucursal.bool_modificado_replica = item.bool_modificado_replica;
                            // Synced rows are marked as not modified. The second assignment
                            // overrides the item's bool_modificado_replica, so that flag always
                            // ends false.
                            editSucursal.suc_modificado = 0;
                            editSucursal.bool_modificado_replica = false;
                            editSucursal.cdgimnasio = item.cdgimnasio;


                            context.SubmitChanges();
                            nuevas.Add(item.suc_intpkIdentificacion);
                        }
                        else
                        {
                            // The helper list holds one item at a time and is cleared after the
                            // commit, so the same entity is never queued twice.
                            newSucursales.Add(item);
                            context.gim_sucursales.InsertAllOnSubmit(newSucursales);
                            context.SubmitChanges();
                            newSucursales.Clear();
                            nuevas.Add(item.suc_intpkIdentificacion);
                        }
                    }
                    return nuevas;
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the loop, and the ids committed before it are returned.
                // Callers can compare the result with the input to see which items were not
                // synced.
                return nuevas;
            }
        }

        public bool saveMailBranch(gim_sucursales conf)
        {
            using (AbstractEntityDataContext context = instanciaOBJCn())
            {
                gim_sucursales sucursal = new gim_sucursales();
                // Changes only suc_strMail. Returns false when the gym has no branch with that id,
                // and true after saving.
                sucursal = context.gim_sucursales.FirstOrDefault(s=> s.cdgimnasio == conf.cdgimnasio && s.suc_intpkIdentificacion == conf.suc_intpkIdentificacion);
                if (sucursal == null)
                    return false;
                sucursal.suc_strMail = conf.suc_strMail;
                context.SubmitChanges();
                return true;
            }
        }
        /// <summary>
        /// Actualiza un sucursal en el gimnasio
        /// </summary>
        /// <param name="sucursal"></param>
        /// <returns></returns>
        public bool Update(gim_sucursales sucursal)
        {
            using (AbstractEntityDataContext context = instanciaOBJCn())
            {
                gim_sucursales sucursalR = new gim_sucursales();
                // The row is found by id and gym. A missing row throws with the id and gym in the
                // message.
                sucursalR = context.gim_sucursales
                    .FirstOrDefault(p => p.suc_intpkIdentificacion == sucursal.suc_intpkIdentificacion && p.cdgimnasio == sucursal.cdgimnasio);
                if (sucursalR == null)
                    throw new Exception("No se puede actualizar la sucursal " + sucursal.suc_intpkIdentificacion + " "+sucursal.cdgimnasio+ " porque no existe.");

                MovementsBll movBll = new MovementsBll(sucursal.cdgimnasio);
                string currentUserId = movBll.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;

                var jsonConverter = new ConvertEntityToJSON<gim_sucursales>();
                // The before snapshot is taken before any column is copied, so the audit keeps the
                // earlier values.
                string beforeEntityJson = jsonConverter.GetJSONFromEntity(sucursalR);

                // Almost every column is copied from the argument. cdgimnasio is not copied, so
                // the branch stays in its gym. suc_strMail is not touched either; saveMailBranch
                // handles it.
                sucursalR.bool_modificado_replica = sucursal.bool_modificado_replica;
                sucursalR.strNuCLA = sucursal.strNuCLA;
                sucursalR.suc_bitActiva = sucursal.suc_bitActiva;
                sucursalR.suc_bitCambiarFechaInicioDiaCompra = sucursal.suc_bitCambiarFechaInicioDiaCompra;
                sucursalR.suc_bitPermiteCambioPlan = sucursal.suc_bitPermiteCambioPlan;
                sucursalR.suc_capacidad = sucursal.suc_capacidad;
                sucursalR.suc_Codigo_MSW = sucursal.suc_Codigo_MSW;
                sucursalR.suc_dtmHoraFinTurnoManana = sucursal.suc_dtmHoraFinTurnoManana;
                sucursalR.suc_intfkCodigoDian = sucursal.suc_intfkCodigoDian;
                sucursalR.suc_intfkCodigoDianWeb = sucursal.suc_intfkCodigoDianWeb;
                sucursalR.suc_intpkIdentificacion = sucursal.suc_intpkIdentificacion;
                sucursalR.suc_modificado = sucursal.suc_modificado;
                sucursalR.suc_strCodigo = sucursal.suc_strCodigo;
                sucursalR.suc_strDatoCorreo = sucursal.suc_strDatoCorreo;
                sucursalR.suc_strDatoFtp = sucursal.suc_strDatoFtp;
                sucursalR.suc_strDatoPagina = sucursal.suc_strDatoPagina;
                sucursalR.suc_strDescripcionCampo1 = sucursal.suc_strDescripcionCampo1;
                sucursalR.suc_strDescripcionCampo2 = sucursal.suc_strDescripcionCampo2;
                sucursalR.suc_strDescripcionCampo3 = sucursal.suc_strDescripcionCampo3;
                sucursalR.suc_strDireccion = sucursal.suc_strDireccion;
                sucursalR.suc_strfkEmpleado = sucursal.suc_strfkEmpleado;
                sucursalR.suc_strfkGimnasioNit = sucursal.suc_strfkGimnasioNit;
                sucursalR.suc_strNombre = sucursal.suc_strNombre;
                sucursalR.suc_strTelefono = sucursal.suc_strTelefono;
                sucursalR.suc_strCodInfraestructuraCob = sucursal.suc_strCodInfraestructuraCob;
                sucursalR.suc_strIDCentro_TG = sucursal.suc_strIDCentro_TG;
                sucursalR.suc_strToken_TG = sucursal.suc_strToken_TG;
                sucursalR.suc_Pais = sucursal.suc_Pais;
                sucursalR.suc_Departamento = sucursal.suc_Departamento;
                sucursalR.suc_Ciudad = sucursal.suc_Ciudad;
                sucursalR.bits_replica = sucursal.bits_replica;
                sucursalR.suc_strCodInfraestructuraCob = sucursal.suc_strCodInfraestructuraCob;
                sucursalR.suc_strCodCompInterfazCont = sucursal.suc_strCodCompInterfazCont;
                sucursalR.suc_dtmFechaApertura = sucursal.suc_dtmFechaApertura;
                sucursalR.div_intId = sucursal.div_intId;
                sucursalR.GuardarImprimeFactura = sucursal.GuardarImprimeFactura;
                sucursalR.swPreapertura = sucursal.swPreapertura;
                sucursalR.suc_strCodCentroCostos = sucursal.suc_strCodCentroCostos;
                sucursalR.CodeHealthServiceProvider = sucursal.CodeHealthServiceProvider;
                sucursalR.HealthAdministratorEntityCode = sucursal.HealthAdministratorEntityCode;
                sucursalR.NameHealthAdministratorEntity = sucursal.NameHealthAdministratorEntity;
                sucursalR.suc_strHorario = sucursal.suc_strHorario;
                sucursalR.suc_strMediosDePago = sucursal.suc_strMediosDePago;
                sucursalR.ApplyCommissionDebitAccount = sucursal.ApplyCommissionDebitAccount;
                sucursalR.CommissionDebitAccountId = sucursal.CommissionDebitAccountId;
                sucursalR.EstablishmentInvoiceNumber = sucursal.EstablishmentInvoiceNumber;
                sucursalR.apiTokenForTechnologicalSupplier = sucursal.apiTokenForTechnologicalSupplier;
                sucursalR.intCodigoConfNotaCredito = sucursal.intCodigoConfNotaCredito;
                sucursalR.Barrio = sucursal.Barrio;
                sucursalR.Localidad = sucursal.Localidad;
                sucursalR.intfkCodigoDianNoElectronica = sucursal.intfkCodigoDianNoElectronica;
                sucursalR.intFkIdDocumentoSoporte = sucursal.intFkIdDocumentoSoporte;
                context.SubmitChanges();

                // The after snapshot is taken once the changes are committed, and the movement is
                // logged as an update of gim_sucursales.
                string afterEntityJson = jsonConverter.GetJSONFromEntity(sucursalR);
                movBll.InsertMovement("gim_sucursales", "Sucursales", "U", sucursalR.cdgimnasio, beforeEntityJson, afterEntityJson);

                return true;
            }

        }
        /// <summary>
        /// Validar sucursal
        /// </summary>
        /// <param name="idGym"></param>
        /// <param name="idBranch"></param>
        /// <returns></returns>
        public bool ValidateBranch(int idGym, int idBranch)
        {
            gim_sucursales branch = new gim_sucursales();
            // Returns true only when GetSucursalById finds the branch in that gym.
            branch = GetSucursalById(idBranch, idGym);
            if (branch == null)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        public void validateUniqueRecord(int cdgimnasio, string name)
        {
            using (AbstractEntityDataContext context = instanciaOBJCn())
            {
                // The name must match exactly within the gym. If a branch already has it, the
                // method throws with the name and gym in the message.
                gim_sucursales result = context.gim_sucursales.Where(s => s.cdgimnasio == cdgimnasio && s.suc_strNombre == name).FirstOrDefault();
                if (result != null)
                    throw new Exception("Ya existe una sucursal " + name + " para el gimnasio " + cdgimnasio);
            }
        }

        private void validateData(eMasterBranch branch)
        {
            using (AbstractEntityDataContext context = instanciaOBJCn())
            {
                // The checks run in order and the first one that fails throws. Only one message is
                // reported even when several fields are wrong.
                if (branch.cdgimnasio <= 0)
                {
                    throw new Exception("Seleccione un gimnasio");
                }
                if (branch.name.Trim() == "")
                {
                    throw new Exception("No se permite vacio en el campo Nombre");
                }
                if (branch.address.Trim() == "")
                {
                    throw new Exception("No se permite vacio en el campo Dirección");
                }
                if (branch.telephone.Trim() == "")
                {
                    throw new Exception("No se permite vacio en el campo Teléfono");
                }
                // Capacity and MSW id may be 0 but not null or negative.
                if (branch.capacity == null || branch.capacity < 0)
                {
                    throw new Exception("No se permite vacio,  negativo en el campo Capacidad.");
                }
                if (branch.branchMSW == null || branch.branchMSW < 0)
                {
                    throw new Exception("No se permite vacio,  negativo en el campo ID sucursal MSW.");
                }
                // The state only has to be non-blank here. saveNewBranch and saveEditBranch then
                // treat anything other than "1" as inactive.
                if (branch.state.Trim() == "")
                {
                    throw new Exception("Seleccione un estado");
                }
            }
        }

        public List<DropDownInfoEntityString> GetDropDownListInfo(int cdgimnasio)
        {
            using (AbstractEntityDataContext context = instanciaOBJCn())
            {

                // Returns active branches sorted by name as text pairs for drop-downs. Distinct
                // removes pairs that are the same in both name and id.
                var query = context.gim_sucursales
                  .Where(sucursal => sucursal.cdgimnasio == cdgimnasio &&
                  sucursal.suc_bitActiva == true).OrderBy(sucursal => sucursal.suc_strNombre).Select(sucursal => new DropDownInfoEntityString
                  {
                      Description = sucursal.suc_strNombre,
                      Value = sucursal.suc_intpkIdentificacion.ToString()
                  }).Distinct().ToList();
                return query;
            }
        }

        public List<DropDownInfoEntityString> getDdlByCity(int cdgimnasio, int idCity, int idDep)
        {
            using (AbstractEntityDataContext db = instanciaOBJCn())
            {
                List<DropDownInfoEntityString> result = new List<DropDownInfoEntityString>();

                // Both the city and the department must match, and only active branches are
                // listed.
                var query = db.gim_sucursales.Where(
                    sucursal => sucursal.cdgimnasio == cdgimnasio && sucursal.suc_bitActiva == true && sucursal.suc_Ciudad == idCity && sucursal.suc_Departamento == idDep)
                    .OrderBy(sucursal => sucursal.suc_strNombre)
                    .Select(sucursal => new DropDownInfoEntityString
                    {
                        Description = sucursal.suc_strNombre,
                        Value = sucursal.suc_intpkIdentificacion.ToString()
                    }).Distinct().ToList();

                result = query;

                return result;
            }
        }

        public List<DropDownInfoEntityStringWithState> GetDropDownListInfoWithState(int cdgimnasio)
        {
            using (AbstractEntityDataContext context = instanciaOBJCn())
            {

                // Includes inactive branches and passes each one's active flag through activo. The
                // flag is cast straight from the nullable column.
                var query = context.gim_sucursales
                  .Where(sucursal => sucursal.cdgimnasio == cdgimnasio).OrderBy(sucursal => sucursal.suc_strNombre).Select(sucursal => new DropDownInfoEntityStringWithState
                  {
                      Description = sucursal.suc_strNombre,
                      Value = sucursal.suc_intpkIdentificacion.ToString(),
                      activo = (bool)sucursal.suc_bitActiva
                  }).Distinct().ToList();
                return query;
            }
        }

        public List<DropDownInfoEntityString> GetDropDownListInfoWithInactives(int cdgimnasio)
        {
            using (AbstractEntityDataContext context = instanciaOBJCn())
            {

                // Gives the same pairs as GetDropDownListInfo, but includes inactive branches.
                var query = context.gim_sucursales
                  .Where(sucursal => sucursal.cdgimnasio == cdgimnasio).OrderBy(sucursal => sucursal.suc_strNombre).Select(sucursal => new DropDownInfoEntityString
                  {
                      Description = sucursal.suc_strNombre,
                      Value = sucursal.suc_intpkIdentificacion.ToString()
                  }).Distinct().ToList();
                return query;
            }
        }

        public List<DropDownInfoEntityString> GetDropDownListInfoNit(int cdgimnasio, string nit)
        {
            using (AbstractEntityDataContext context = instanciaOBJCn())
            {

                // The nit is trimmed before it is compared with suc_strfkGimnasioNit. Only active
                // branches are listed.
                var query = context.gim_sucursales
                  .Where(sucursal => sucursal.cdgimnasio == cdgimnasio &&
                  sucursal.suc_bitActiva == true && sucursal.suc_strfkGimnasioNit == nit.Trim()).OrderBy(sucursal => sucursal.suc_strNombre).Select(sucursal => new DropDownInfoEntityString
                  {
                      Description = sucursal.suc_strNombre,
                      Value = sucursal.suc_intpkIdentificacion.ToString()
                  }).Distinct().ToList();
                return query;
            }
        }

        /// <summary>
        /// Obtener lista de gim_sucursales.
        /// </summary>
        /// <returns>List - gim_sucursales.</returns>
        /// <summary>
        /// The currency of the branch (gim_divisas joined through gim_sucursales.div_intId): one
        /// row with div_intId, div_strDescripcion, div_strSimbolo, div_strCodigo and div_icon, or
        /// no rows when the branch has no currency.
        /// </summary>
        public DataTable ConsultaDivisaSucursal(int cdgimnasio, int idSucursal)
        {
            using (AbstractEntityDataContext context = instanciaOBJCn())
            {
                // The inner join returns nothing for a branch without a currency. Take(1) keeps at
                // most one row.
                var divisa = (from s in context.gim_sucursales
                              join d in context.gim_divisas on s.div_intId equals d.div_intId
                              where s.cdgimnasio == cdgimnasio && s.suc_intpkIdentificacion == idSucursal
                              select new
                              {
                                  d.div_intId,
                                  d.div_strDescripcion,
                                  d.div_strSimbolo,
                                  d.div_strCodigo,
                                  d.div_icon
                              }).Take(1).ToList();
                DataTable dt = new FuncionesGenerales().LINQToDataTable(divisa);
                dt.TableName = "divisa";
                return dt;
            }
        }

        /// <summary>
        /// The branch's currency as ConsultaDivisaSucursal gives it, with the code the gym set for
        /// that currency in gim_Equivalencias (equi_strNombreTabla "gim_divisas") in the column
        /// equi_strEquivalencia; no rows when the branch has no currency or the currency has no
        /// equivalence.
        /// </summary>
        public DataTable ConsultaDivisaSucursalEquivalencia(int cdgimnasio, int idSucursal)
        {
            using (AbstractEntityDataContext context = instanciaOBJCn())
            {
                // The equivalence row has to belong to the same gym and be keyed to the
                // gim_divisas table. Its equi_intIdTabla is matched against the currency id.
                var divisa = (from s in context.gim_sucursales
                              join d in context.gim_divisas on s.div_intId equals d.div_intId
                              join e in context.gim_Equivalencias on d.div_intId equals e.equi_intIdTabla
                              where s.cdgimnasio == cdgimnasio && s.suc_intpkIdentificacion == idSucursal
                                 && e.cdgimnasio == cdgimnasio && e.equi_strNombreTabla == "gim_divisas"
                              select new
                              {
                                  d.div_intId,
                                  d.div_strDescripcion,
                                  d.div_strSimbolo,
                                  d.div_strCodigo,
                                  d.div_icon,
                                  e.equi_strEquivalencia
                              }).Take(1).ToList();
                DataTable dt = new FuncionesGenerales().LINQToDataTable(divisa);
                dt.TableName = "divisa";
                return dt;
            }
        }

        /// <summary>
        /// Every branch of the gym with the gym's name, the name of the branch's manager
        /// (emp_nombre, from suc_strfkEmpleado) and the resolution text of the branch's invoicing
        /// numbering (dia_resolucion, from suc_intfkCodigoDian); the names are empty where there is
        /// no match.
        /// </summary>
        public DataTable consultaSucursalesEmpresaResolucion(int cdGimnasio)
        {
            using (AbstractEntityDataContext context = instanciaOBJCn())
            {
                // Branches, the gym name, employees and resolutions are each loaded once, so the
                // per-row lookups below run in memory without extra queries.
                List<gim_sucursales> sucursales = context.gim_sucursales.Where(s => s.cdgimnasio == cdGimnasio).ToList();
                string nombreGimnasio = context.gim_gimnasio.Where(g => g.cdgimnasio == cdGimnasio).Select(g => g.gim_nombre_gimnasio).FirstOrDefault() ?? "";
                var empleados = context.gim_empleados.Where(e => e.cdgimnasio == cdGimnasio).Select(e => new { e.emp_identifi, e.emp_nombre }).ToList();
                var resoluciones = context.gim_dian.Where(d => d.cdgimnasio == cdGimnasio).Select(d => new { d.dia_codigo, d.dia_resolucion }).ToList();

                DataTable dt = new FuncionesGenerales().LINQToDataTable(sucursales);
                // If the conversion yields no columns, the schema is rebuilt from gim_sucursales'
                // scalar and string properties, with Nullable types unwrapped. The added columns
                // and the suc_strfkEmpleado and suc_intfkCodigoDian lookups then have columns to
                // work on.
                if (dt.Columns.Count == 0)
                {
                    foreach (System.Reflection.PropertyInfo pi in typeof(gim_sucursales).GetProperties())
                    {
                        Type colType = Nullable.GetUnderlyingType(pi.PropertyType) ?? pi.PropertyType;
                        if (colType.IsValueType || colType == typeof(string))
                            dt.Columns.Add(pi.Name, colType);
                    }
                }
                dt.Columns.Add("gim_nombre_gimnasio", typeof(string));
                dt.Columns.Add("emp_nombre", typeof(string));
                dt.Columns.Add("dia_resolucion", typeof(string));
                foreach (DataRow row in dt.Rows)
                {
                    // The branch's employee id is trimmed before matching, but emp_identifi is
                    // compared as stored. A null DIAN code becomes 0, which matches only a
                    // resolution with code 0.
                    string empleado = row["suc_strfkEmpleado"] == DBNull.Value ? "" : row["suc_strfkEmpleado"].ToString().Trim();
                    int codigoDian = row["suc_intfkCodigoDian"] == DBNull.Value ? 0 : Convert.ToInt32(row["suc_intfkCodigoDian"]);
                    row["gim_nombre_gimnasio"] = nombreGimnasio;
                    row["emp_nombre"] = empleados.Where(e => e.emp_identifi == empleado).Select(e => e.emp_nombre).FirstOrDefault() ?? "";
                    row["dia_resolucion"] = resoluciones.Where(r => r.dia_codigo == codigoDian).Select(r => r.dia_resolucion).FirstOrDefault() ?? "";
                }
                dt.TableName = "dtSucursales";
                return dt;
            }
        }

        /// <summary>
        /// The gym's active branches for the online shop, by name: only those in the city whose
        /// code is cityValue and/or whose city name contains nameCity, when given. Each carries its
        /// city, department and country names, schedule, benefits, images (URLs under
        /// rutaAplicacion) and the promotional code flag passed in.
        /// </summary>
        public List<eListaSucuRest> listaSucursalesByGymRest(int cdgimnasio, string rutaAplicacion, string nameCity, string cityValue, bool bitCodigoPromocional)
        {
            using (AbstractEntityDataContext context = instanciaOBJCn())
            {
                var query = context.gim_sucursales.Where(s => s.cdgimnasio == cdgimnasio && s.suc_bitActiva == true);
                int codigoCiudad;
                // cityValue filters only when it parses as an integer. For example, "12" keeps
                // branches in city 12, while "abc" or "" leaves the list unfiltered.
                if (!string.IsNullOrWhiteSpace(cityValue) && int.TryParse(cityValue, out codigoCiudad))
                {
                    query = query.Where(s => s.suc_Ciudad == codigoCiudad);
                }
                if (!string.IsNullOrWhiteSpace(nameCity))
                {
                    string ciudad = nameCity.Trim().ToUpper();
                    // City names are uppercased on both sides and matched as substrings. For
                    // example, "ar" and "AR" both match any city whose name contains "AR". The
                    // codes found become an IN-style filter, so when no city matches, no branch is
                    // returned.
                    List<int> ciudades = context.gim_ciudades.Where(c => c.cdgimnasio == cdgimnasio && c.ciu_nombre.ToUpper().Contains(ciudad))
                                                             .Select(c => c.ciu_codigo).ToList();
                    query = query.Where(s => s.suc_Ciudad != null && ciudades.Contains(s.suc_Ciudad.Value));
                }
                // Both city filters are combined with AND. The query runs once here, and each
                // branch is then shaped by SucursalRest with its own lookup queries.
                List<gim_sucursales> sucursales = query.OrderBy(s => s.suc_strNombre).ToList();
                return sucursales.Select(s => SucursalRest(context, s, rutaAplicacion, bitCodigoPromocional)).ToList();
            }
        }

        /// <summary>
        /// One branch as listaSucursalesByGymRest gives it (active or not), or null when the gym
        /// has no branch with this id.
        /// </summary>
        public eListaSucuRest getSucursalByGymAndIdRest(int cdgimnasio, string rutaAplicacion, int idSucursal)
        {
            using (AbstractEntityDataContext context = instanciaOBJCn())
            {
                gim_sucursales sucursal = context.gim_sucursales.FirstOrDefault(s => s.cdgimnasio == cdgimnasio && s.suc_intpkIdentificacion == idSucursal);
                if (sucursal == null)
                    return null;
                // The promotional code flag comes from the gym's tblConfiguracion. It is false
                // when there is no row or the value is null.
                bool codigoPromocional = context.tblConfiguracion.Where(c => c.cdgimnasio == cdgimnasio).Select(c => c.bitCodigoPromocional).FirstOrDefault() ?? false;
                return SucursalRest(context, sucursal, rutaAplicacion, codigoPromocional);
            }
        }

        /// <summary>
        /// Turns one branch into the shop's view: city, department and country names, benefit
        /// descriptions, and image URLs. It runs its own queries on the caller's open context.
        /// </summary>
        private static eListaSucuRest SucursalRest(AbstractEntityDataContext context, gim_sucursales s, string rutaAplicacion, bool bitCodigoPromocional)
        {
            int cdgimnasio = s.cdgimnasio;
            // Trailing slashes are removed so the path joins with exactly one slash. A null path
            // is treated as empty.
            string ruta = (rutaAplicacion ?? "").TrimEnd('/');
            // Only active images with a non-blank file name are kept.
            List<eImagenesSucursal> imagenes = context.ImagenesSucursal
                .Where(i => i.cdgimnasio == cdgimnasio && i.imgSuc_intFKIdSuc == s.suc_intpkIdentificacion && i.stateImg == true && i.imgSuc_strNombreImg.Trim() != "")
                .Select(i => new eImagenesSucursal { intId = i.imgSuc_intPKId, strNombreImg = i.imgSuc_strNombreImg, bitPrincipal = i.imgSuc_bitPrincipal })
                .ToList();
            foreach (eImagenesSucursal imagen in imagenes)
            {
                // For example, with path "/app/", gym 7, branch 3 and file "a.jpg", the URL is
                // "/app/images/Sucursales/7/3/a.jpg".
                imagen.strRuta = ruta + "/images/Sucursales/" + cdgimnasio + "/" + s.suc_intpkIdentificacion + "/" + imagen.strNombreImg;
            }
            // The main image is the first one flagged as principal, or the first listed when none
            // is flagged. With no images, imagen is "".
            eImagenesSucursal principal = imagenes.FirstOrDefault(i => i.bitPrincipal) ?? imagenes.FirstOrDefault();

            // Missing city, department or country names become "". Benefits are limited to those
            // that are active, flagged aplicaSede and linked to this branch in the same gym.
            return new eListaSucuRest
            {
                codigo = s.suc_intpkIdentificacion,
                nombre = s.suc_strNombre,
                direccion = s.suc_strDireccion,
                telefono = s.suc_strTelefono,
                correo = s.suc_strMail,
                horario = s.suc_strHorario,
                preapertura = (s.swPreapertura ?? false) ? "1" : "0",
                ciudad = context.gim_ciudades.Where(c => c.cdgimnasio == cdgimnasio && c.ciu_codigo == s.suc_Ciudad).Select(c => c.ciu_nombre).FirstOrDefault() ?? "",
                departamento = context.gim_departamentos.Where(d => d.cdgimnasio == cdgimnasio && d.dep_codigo == s.suc_Departamento).Select(d => d.dep_nombre).FirstOrDefault() ?? "",
                nombrePais = context.tblPaises.Where(p => p.cdgimnasio == cdgimnasio && p.pai_codigo == s.suc_Pais).Select(p => p.pai_nombre).FirstOrDefault() ?? "",
                beneficios = context.BeneficioSucursal.Join(context.Beneficios, bs => bs.IdBeneficio, b => b.Id, (bs, b) => new { bs, b })
                    .Where(x => x.bs.cdgimansio == cdgimnasio && x.bs.IdSucursal == s.suc_intpkIdentificacion
                             && x.b.cdgimnasio == cdgimnasio && x.b.estado == true && x.b.aplicaSede == true)
                    .Select(x => x.b.Descripcion).ToList(),
                imagenes = imagenes,
                imagen = principal == null ? "" : principal.strRuta,
                bitCodigoPromocional = bitCodigoPromocional,
                error = ""
            };
        }

        /// <summary>
        /// The gym's active branches by name, with their city, department, schedule, opening date
        /// and images.
        /// </summary>
        public List<eBranch> GetBranchesByGym(int cdgimnasio)
        {
            using (AbstractEntityDataContext context = instanciaOBJCn())
            {
                List<gim_sucursales> sucursales = context.gim_sucursales.Where(s => s.cdgimnasio == cdgimnasio && s.suc_bitActiva == true)
                                                                        .OrderBy(s => s.suc_strNombre).ToList();
                return sucursales.Select(s =>
                {
                    // SucursalRest is reused with an empty path, so image URLs start at
                    // "/images/Sucursales/...". The promotional flag passed in does not appear in
                    // eBranch.
                    eListaSucuRest r = SucursalRest(context, s, "", false);
                    return new eBranch
                    {
                        codigo = r.codigo,
                        nombre = r.nombre,
                        direccion = r.direccion,
                        telefono = r.telefono,
                        horario = r.horario,
                        preapertura = r.preapertura,
                        ciudad = r.ciudad,
                        departamento = r.departamento,
                        imagen = r.imagenes,
                        fechaApertura = s.suc_dtmFechaApertura,
                        error = ""
                    };
                }).ToList();
            }
        }

        public List<gim_sucursales> getSucursales()
        {
            using (AbstractEntityDataContext context = instanciaOBJCn())
            {
                // Returns active branches across every gym, since there is no gym filter.
                List<gim_sucursales> lsSucursales = context.gim_sucursales.Where(suc => suc.suc_bitActiva == true).ToList();
                return lsSucursales;
            }
        }

        public List<Branch> BranchByPlanClientActiveAPI(string Identificacion, int cdgimnasio)
        {
            List<Branch> list = new List<Branch>();
            gim_planes_sucursal_ingreso plansuc = new gim_planes_sucursal_ingreso();
            PlanesSucursalIngresoBll planessucBC = new PlanesSucursalIngresoBll(cdgimnasio);
            gim_planes_usuario plan = new gim_planes_usuario();
            PlanesUsuarioBll planesConsultar = new PlanesUsuarioBll(cdgimnasio);

            plan = planesConsultar.GetPlanActualDelCliente(Identificacion, cdgimnasio);

            if (plan != null)
            {
                // Same steps as BranchByPlanClientActive: null without a current plan, and
                // branches matched by text code.
                int[] arrPlanSucrusal = planessucBC.SucursalesIngresoByPlan(Convert.ToInt32(plan.plusu_codigo_plan), cdgimnasio);
                Branch sucursalArray = new Branch();
                List<Branch> lsSucursales = new List<Branch>();

                foreach (int item in arrPlanSucrusal)
                {
                    Branch listSucursal = new Branch();
                    listSucursal = SucuBranchById(Convert.ToString(item), cdgimnasio);
                    if (listSucursal != null)
                    {
                        list.Add(listSucursal);
                    }
                }
            }
            else
            {
                return null;
            }
            return list;
        }

        public List<Branch> BranchByPlanClientActiveApi(string Identificacion, int cdgimnasio)
        {
            List<Branch> list = new List<Branch>();
            gim_planes_sucursal_ingreso plansuc = new gim_planes_sucursal_ingreso();
            PlanesSucursalIngresoBll planessucBC = new PlanesSucursalIngresoBll(cdgimnasio);
            gim_planes_usuario plan = new gim_planes_usuario();
            PlanesUsuarioBll planesConsultar = new PlanesUsuarioBll(cdgimnasio);

            plan = planesConsultar.GetPlanActualDelCliente(Identificacion, cdgimnasio);

            if (plan != null)
            {
                // Same steps as BranchByPlanClientActive2: null without a current plan, and
                // branches matched by numeric id.
                int[] arrPlanSucrusal = planessucBC.SucursalesIngresoByPlan2(Convert.ToInt32(plan.plusu_codigo_plan), cdgimnasio);
                Branch sucursalArray = new Branch();
                List<Branch> lsSucursales = new List<Branch>();

                foreach (int item in arrPlanSucrusal)
                {
                    Branch listSucursal = new Branch();
                    listSucursal = SucuBranchById2(Convert.ToInt32(item), cdgimnasio);
                    if (listSucursal != null)
                    {
                        list.Add(listSucursal);
                    }
                }
            }
            else
            {
                return null;
            }
            return list;
        }
        /// <summary>
        /// Devuelve instancia del objeto DataContext
        /// </summary>
        /// <returns>AbstractEntityDataContext.</returns>
        private AbstractEntityDataContext instanciaOBJCn()
        {
            // A gym code of 0 uses the parameterless context. Any other code is passed to the
            // context constructor.
            if (_cdgimnasio == 0)
            {
                return new AbstractEntityDataContext();
            }
            else
            {
                return new AbstractEntityDataContext(_cdgimnasio);
            }
        }

        /// <summary>
        /// One row of the plan-value editor per branch: whether it is selected, the price, and the
        /// sale options for online, new and returning clients. The two template builders fill only
        /// the id, name and defaults.
        /// </summary>
        public class listValoresPlan
        {
            public int idSucursal { get; set; }
            public Boolean seleccion { get; set; }
            public string nombre { get; set; }
            public Double valor { get; set; }
            public Boolean ventaOnLine { get; set; }
            public Boolean ventaNuevos { get; set; }
            public Boolean ventaAntiguos { get; set; }
            public string datosSucursales { get; set; }

            public string simboloMoneda { get; set; }
            public string idZona { get; set; }
        }
    }
}
