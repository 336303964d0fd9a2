/*
 * LINQ to SQL entity for table dbo.LogFailedResponseTransaction, holding one logged failure per
 * row: the gateway id and name, the time, a description, the raw data received, and optional
 * client and branch references. Each property setter compares the new value with the current one.
 * Only when they differ does it raise PropertyChanging, write the backing field and then raise
 * PropertyChanged. A DataContext tracking the object can then learn of edits from these events and
 * send only changed rows on SubmitChanges. The key column is filled by the database on insert
 * rather than by callers.
 */
namespace NorriVo.Core.DAL
{
    using System.Data.Linq;
    using System.Data.Linq.Mapping;
    using System.Data;
    using System.Linq.Expressions;
    using System.ComponentModel;
    using System;

    /// <summary>
    /// Clase que contiene la informacion de los errores generados por las pasarelas de pagos
    /// </summary>
    [global::System.Data.Linq.Mapping.TableAttribute(Name = "dbo.LogFailedResponseTransaction")]
    public class LogFailedResponseTransaction : INotifyPropertyChanging, INotifyPropertyChanged
    {
        /// <summary>
        /// One shared instance with an empty property name, reused for every PropertyChanging event
        /// to avoid allocating per set; listeners therefore cannot tell from it which property is
        /// changing.
        /// </summary>
        private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);

        /// <summary>
        /// Stays 0 on a new object until the row is inserted and the database-generated identity is
        /// copied back.
        /// </summary>
        private int _LogFailedResponseTransactionID;

        private int? _PaymentGatewayID;

        private string _PaymentGatewayName;

        private System.DateTime _Date;

        private string _Description;

        private string _DataReceived;

        private int? _cdgimnasio;

        private string _ClientID;

        private int? _BranchID;

        public LogFailedResponseTransaction()
        {
        }

        /// <summary>
        /// IsDbGenerated leaves the value to the database, and AutoSync.OnInsert reads the
        /// generated identity back into _LogFailedResponseTransactionID after SubmitChanges inserts
        /// the row.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_LogFailedResponseTransactionID", AutoSync = AutoSync.OnInsert, DbType = "Int NOT NULL IDENTITY", IsPrimaryKey = true, IsDbGenerated = true)]
        public int LogFailedResponseTransactionID
        {
            get
            {
                return this._LogFailedResponseTransactionID;
            }
            set
            {
                // Assigning the value already held raises no events, so the object is not reported
                // as changed.
                if ((this._LogFailedResponseTransactionID != value))
                {
                    this.SendPropertyChanging();
                    this._LogFailedResponseTransactionID = value;
                    this.SendPropertyChanged("LogFailedResponseTransactionID");
                }
            }
        }

        /// <summary>
        /// Nullable column; a null value is stored as NULL.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_PaymentGatewayID", DbType = "Int")]
        public int? PaymentGatewayID
        {
            get
            {
                return this._PaymentGatewayID;
            }
            set
            {
                // Lifted comparison on int?: null against null counts as equal, so no event fires,
                // while null against 5 counts as different and fires both events.
                if ((this._PaymentGatewayID != value))
                {
                    this.SendPropertyChanging();
                    this._PaymentGatewayID = value;
                    this.SendPropertyChanged("PaymentGatewayID");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_PaymentGatewayName", DbType = "VarChar(MAX)")]
        public string PaymentGatewayName
        {
            get
            {
                return this._PaymentGatewayName;
            }
            set
            {
                // String != compares contents, so assigning a different instance with the same
                // text raises nothing.
                if ((this._PaymentGatewayName != value))
                {
                    this.SendPropertyChanging();
                    this._PaymentGatewayName = value;
                    this.SendPropertyChanged("PaymentGatewayName");
                }
            }
        }

        /// <summary>
        /// The column is NOT NULL and the field starts at DateTime.MinValue (year 1), which is
        /// below the SQL datetime minimum of 1753. Date must be assigned before the row is
        /// inserted.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Date", DbType = "DateTime NOT NULL")]
        public System.DateTime Date
        {
            get
            {
                return this._Date;
            }
            set
            {
                if ((this._Date != value))
                {
                    this.SendPropertyChanging();
                    this._Date = value;
                    this.SendPropertyChanged("Date");
                }
            }
        }

        /// <summary>
        /// The mapping declares the column non-nullable, so Description needs a non-null string
        /// before the row is submitted.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_Description", DbType = "VarChar(MAX) NOT NULL", CanBeNull = false)]
        public string Description
        {
            get
            {
                return this._Description;
            }
            set
            {
                if ((this._Description != value))
                {
                    this.SendPropertyChanging();
                    this._Description = value;
                    this.SendPropertyChanged("Description");
                }
            }
        }

        /// <summary>
        /// Same rule as Description: the column is NOT NULL and the mapping marks it CanBeNull =
        /// false, so a string must be assigned before submitting.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_DataReceived", DbType = "VarChar(MAX) NOT NULL", CanBeNull = false)]
        public string DataReceived
        {
            get
            {
                return this._DataReceived;
            }
            set
            {
                if ((this._DataReceived != value))
                {
                    this.SendPropertyChanging();
                    this._DataReceived = value;
                    this.SendPropertyChanged("DataReceived");
                }
            }
        }

        /// <summary>
        /// Nullable int column; null is stored as NULL, like PaymentGatewayID and BranchID.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_cdgimnasio", DbType = "Int")]
        public int? cdgimnasio
        {
            get
            {
                return this._cdgimnasio;
            }
            set
            {
                if ((this._cdgimnasio != value))
                {
                    this.SendPropertyChanging();
                    this._cdgimnasio = value;
                    this.SendPropertyChanged("cdgimnasio");
                }
            }
        }

        /// <summary>
        /// Optional text column; unlike Description and DataReceived, null is allowed here.
        /// </summary>
        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_ClientID", DbType = "VarChar(MAX)")]
        public string ClientID
        {
            get
            {
                return this._ClientID;
            }
            set
            {
                if ((this._ClientID != value))
                {
                    this.SendPropertyChanging();
                    this._ClientID = value;
                    this.SendPropertyChanged("ClientID");
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_BranchID", DbType = "Int")]
        public int? BranchID
        {
            get
            {
                return this._BranchID;
            }
            set
            {
                if ((this._BranchID != value))
                {
                    this.SendPropertyChanging();
                    this._BranchID = value;
                    this.SendPropertyChanged("BranchID");
                }
            }
        }

        public event System.ComponentModel.PropertyChangingEventHandler PropertyChanging;

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Called before the field is overwritten, so a listener still sees the old state when this
        /// event arrives.
        /// </summary>
        protected virtual void SendPropertyChanging()
        {
            if ((this.PropertyChanging != null))
            {
                this.PropertyChanging(this, emptyChangingEventArgs);
            }
        }

        /// <summary>
        /// Builds new event arguments on each call, carrying the name of the property that just
        /// changed, so listeners can tell which one was updated.
        /// </summary>
        protected virtual void SendPropertyChanged(string propertyName)
        {
            if ((this.PropertyChanged != null))
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
