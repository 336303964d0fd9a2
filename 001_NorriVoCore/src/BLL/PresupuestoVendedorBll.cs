/*
 * Manages a seller's monthly budget: a header row in tblPresupuestoEmpleado keyed by gym, branch,
 * employee identification, year and month, and detail rows in tblVariablePresupuesto linked to it
 * through intfkIdPresupuesto, each pairing a variable id with a value. Lookups find the header
 * first and then read its variables by the header's key, which is how consultarPresupuestoVentas
 * builds its table. Insert, update and delete methods each open their own data context and commit
 * with SubmitChanges. Audit entries go through MovementsBll, with entities serialized to JSON as
 * before and after snapshots.
 */
using NorriVo.Core.DAL;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;
using System.Linq;
using NorriVo.Core.Entidades;
using NorriVo.Core.Helpers;

namespace NorriVo.Core.BLL {
    public class PresupuestoVendedorBll {
        public tblVariablePresupuesto consultarVariablesPresupuesto(int idPresupuesto, int idVariable) {
            using (var db = new AbstractEntityDataContext()) {
                // Returns null when the budget has no row for that variable id.
                return db.tblVariablePresupuesto.FirstOrDefault(x => x.intfkIdPresupuesto == idPresupuesto && x.intIdVariable == idVariable);
            }
        }

        public List<tblVariablePresupuesto> listaVariablePresupuestoByPresupuesto(int presupuesto) {
            using (var db = new AbstractEntityDataContext()) {
                // Materialized with ToList inside the using block so the list is still usable
                // after the context is disposed.
                return db.tblVariablePresupuesto.Where(varpre => varpre.intfkIdPresupuesto == presupuesto).ToList();
            }
        }

        public tblPresupuestoEmpleado getPresupuestoEmpleado(int cdgimnasio, int sucursal, string identificacion, int ano, int mes) {
            using (var db = new AbstractEntityDataContext(cdgimnasio)) {
                // All five keys must match; null when the seller has no budget for that branch and
                // month.
                return db.tblPresupuestoEmpleado.FirstOrDefault(x => x.cdGimnasio == cdgimnasio
                                                                     && x.intSucursal == sucursal && x.strfkEmp_identifi == identificacion
                                                                     && x.intAnoPresupuesto == ano && x.IntMesPresupuesto == mes);

            }
        }

        /// <summary>
        /// Budget variables (intIdVariable, fltValorVariable) of the seller's budget for the
        /// branch, year and month; an empty table when the seller has no budget for that month.
        /// </summary>
        public DataTable consultarPresupuestoVentas(int cdgimnasio, int sucursal, string identificacion, int ano, int mes) {
            DataTable dt = new DataTable("PresupuestoVentas");
            dt.Columns.Add("intIdVariable", typeof(int));
            dt.Columns.Add("fltValorVariable", typeof(double));
            // Example: a budget holding variables (1, 500.0) and (2, 20.0) yields a two-row table;
            // with no matching header the table still carries its two columns, just no rows.
            tblPresupuestoEmpleado presupuesto = getPresupuestoEmpleado(cdgimnasio, sucursal, identificacion, ano, mes);
            if (presupuesto == null)
                return dt;
            foreach (tblVariablePresupuesto variable in listaVariablePresupuestoByPresupuesto(presupuesto.intpkIdPresupuesto))
                dt.Rows.Add(variable.intIdVariable, variable.fltValorVariable);
            return dt;
        }

        public bool insertarPresupuesto(tblPresupuestoEmpleado presupuestoEmpleado) {
            FuncionesGenerales hls = new FuncionesGenerales();
            using (var db = new AbstractEntityDataContext()) {
                db.tblPresupuestoEmpleado.InsertOnSubmit(presupuestoEmpleado);
                db.SubmitChanges();
                return true;
            }
        }

        public int insertarPresupuestoReturnId(tblPresupuestoEmpleado presupuestoEmpleado) {
            using (var db = new AbstractEntityDataContext()) {
                db.tblPresupuestoEmpleado.InsertOnSubmit(presupuestoEmpleado);
                db.SubmitChanges();

                // The movement is logged only after SubmitChanges, so the JSON snapshot includes
                // the key assigned on insert; the before snapshot is empty because the row did not
                // exist.
                var movementBll = new MovementsBll(presupuestoEmpleado.cdGimnasio);

                var modify = movementBll.GetSessionEmployee().IdentificacionUsuario ?? string.Empty;

                var eventoLog = new ConvertEntityToJSON<tblPresupuestoEmpleado>();
                string beforeInsert = string.Empty;
                var afterInsert = eventoLog.GetJSONFromEntity(presupuestoEmpleado);

                movementBll.InsertMovement("tblPresupuestoEmpleado", "Presupuesto de empleados", "I", presupuestoEmpleado.cdGimnasio, beforeInsert, afterInsert);

                return presupuestoEmpleado.intpkIdPresupuesto;
            }
        }
        public bool insertarVariablesPresupuesto(tblVariablePresupuesto variablePresupuesto) {
            using (var db = new AbstractEntityDataContext()) {
                db.tblVariablePresupuesto.InsertOnSubmit(variablePresupuesto);
                db.SubmitChanges();
                return true;
            }
        }
        /// <summary>
        /// Every item is queued and committed with a single SubmitChanges, which LINQ to SQL runs
        /// in one transaction, so either all rows are stored or none; an empty list submits nothing
        /// and still returns true.
        /// </summary>
        public bool insertarDetalleVariablesPresupuesto(List<tblVariablePresupuesto> listaVariablePresupuesto) {
            using (var db = new AbstractEntityDataContext()) {
                foreach (var item in listaVariablePresupuesto) {
                    db.tblVariablePresupuesto.InsertOnSubmit(item);
                }
                db.SubmitChanges();
                return true;
            }
        }

        public bool actualizarVariablesPpto(tblVariablePresupuesto variablePresupuesto) {
            using (var db = new AbstractEntityDataContext()) {
                tblVariablePresupuesto entidad = new tblVariablePresupuesto();
                // The row is located by budget id and variable id, so assigning intIdVariable
                // below rewrites the same value and only fltValorVariable actually changes.
                entidad = db.tblVariablePresupuesto.FirstOrDefault(x => x.intfkIdPresupuesto == variablePresupuesto.intfkIdPresupuesto && x.intIdVariable == variablePresupuesto.intIdVariable);

                // Throws when the budget has no such variable instead of inserting it.
                if (entidad == null)
                    throw new System.Exception("No se encontró el antecedente familiar");

                entidad.intIdVariable = variablePresupuesto.intIdVariable;
                entidad.fltValorVariable = variablePresupuesto.fltValorVariable;
                //Guarda todos los cambios en la tabla.
                db.SubmitChanges();
                return true;
            }
        }

        #region ELIMINAR
        public void deleteDetallePresupuesto(int presupuesto) {
            using (var db = new AbstractEntityDataContext()) {
                var lista = new List<tblVariablePresupuesto>();
                // Loads every detail row of the budget and deletes them in one submit; the header
                // row in tblPresupuestoEmpleado is left in place, and a budget with no variables
                // results in no change.
                lista = db.tblVariablePresupuesto.Where(varpre => varpre.intfkIdPresupuesto == presupuesto).ToList();

                foreach (var itemLista in lista) {
                    db.tblVariablePresupuesto.DeleteOnSubmit(itemLista);
                }
                db.SubmitChanges();
            }
        }

        #endregion


        #region LOG

        /// <summary>
        /// Writes one audit movement for the whole set of variables: both lists are copied into
        /// eProsupuestoVendedor objects and serialized to JSON, the first as the before state and
        /// the second as the after state, so the before list has to be captured before the
        /// variables are changed.
        /// </summary>
        public bool InsertMovement(int cdgimnasio, List<tblVariablePresupuesto> movementListBefore, List<tblVariablePresupuesto> listaVariables) {
            var movementBll = new MovementsBll(cdgimnasio);
            var eventoLog = new ConvertEntityToJSON<eProsupuestoVendedor>();
            var VarPreBeforeLitEntity = new List<eProsupuestoVendedor>();
            var VarPreAfterLitEntity = new List<eProsupuestoVendedor>();
            VarPreBeforeLitEntity = GetListVariablePresupuesto(movementListBefore);
            VarPreAfterLitEntity = GetListVariablePresupuesto(listaVariables);

            string beforeInsert = eventoLog.GetJSONFromListEntity(VarPreBeforeLitEntity);
            string afterInsert = eventoLog.GetJSONFromListEntity(VarPreAfterLitEntity);
            movementBll.InsertMovement("tblVariablePresupuesto", "Variables de presupuesto", "I", cdgimnasio, beforeInsert, afterInsert);
            return true;
        }

        /// <summary>
        /// Copies the four stored fields of each variable into a plain entity, keeping the input
        /// order; an empty input gives an empty list, and a null one throws when the loop starts.
        /// </summary>
        public List<eProsupuestoVendedor> GetListVariablePresupuesto(List<tblVariablePresupuesto> VariablePresupuesto) {
            List<eProsupuestoVendedor> listaPptoVendedor = new List<eProsupuestoVendedor>();
            foreach (var item in VariablePresupuesto) {
                eProsupuestoVendedor objEntityEnv = new eProsupuestoVendedor() {
                    intpkidVariablePpto = item.intpkidVariablePpto, intfkIdPresupuesto = item.intfkIdPresupuesto, intIdVariable = item.intIdVariable, fltValorVariable = item.fltValorVariable
                };
                listaPptoVendedor.Add(objEntityEnv);
            }
            return listaPptoVendedor;
        }
        #endregion

    }
}
