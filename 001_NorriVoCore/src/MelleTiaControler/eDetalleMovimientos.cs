/*
 * Holds one movement-detail record in eight private fields behind plain get/set properties with no
 * validation. Unset ids read 0 and unset strings read null. The property for
 * intIdDetalleMovimiento is named IdDetalleMovimeinto, so code that uses this class must refer to
 * it by that name.
 */
using System;

namespace NorriVo.Core.MelleTiaControler
{
    public class eDetalleMovimientos
    {
        #region Atributos
        int intIdDetalleMovimiento;
        int intIdMovimiento;
        int intIdUsuarioCliente;
        int intIdUsuarioSolnotraAvance;
        int intIdAfectado;
        /// <summary>
        /// DateTime is a value type, so an unset Fecha is never null. It reads as DateTime.MinValue
        /// instead.
        /// </summary>
        DateTime DateFecha;
        /// <summary>
        /// RegistroAntes and RegistroDespues are free-form strings. Nothing in this class builds,
        /// formats or compares them.
        /// </summary>
        string strRegistroAntes;
        string strRegistroDespues;
        #endregion

        #region Propiedades
        public int IdDetalleMovimeinto
        {
            get { return intIdDetalleMovimiento; }
            set { intIdDetalleMovimiento = value; }
        }

        public int IdMovimiento
        {
            get { return intIdMovimiento; }
            set { intIdMovimiento = value; }
        }

        public int IdUsuarioCliente
        {
            get { return intIdUsuarioCliente; }
            set { intIdUsuarioCliente = value; }
        }

        public int IdUsuarioSolnotraAvance
        {
            get { return intIdUsuarioSolnotraAvance; }
            set { intIdUsuarioSolnotraAvance = value; }
        }

        public int IdAfectado
        {
            get { return intIdAfectado; }
            set { intIdAfectado = value; }
        }

        public DateTime Fecha
        {
            get { return DateFecha; }
            set { DateFecha = value; }
        }

        public string RegistroAntes
        {
            get { return strRegistroAntes; }
            set { strRegistroAntes = value; }
        }

        public string RegistroDespues
        {
            get { return strRegistroDespues; }
            set { strRegistroDespues = value; }
        }

        #endregion
    }
}
