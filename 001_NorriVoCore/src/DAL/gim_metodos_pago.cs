/*
 * Maps rows of dbo.gim_metodos_pago, keyed by mp_id alone, to objects LINQ to SQL can track. Each
 * setter raises PropertyChanging and PropertyChanged around a real change and stays silent
 * otherwise. Both non-key columns are nullable, so as far as the mapping is concerned, a new
 * object with only mp_id set is complete.
 */
#pragma warning disable 1591

namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_metodos_pago")]
	public class gim_metodos_pago : INotifyPropertyChanging, INotifyPropertyChanged
	{
		

		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _mp_id;
		
		private string _mp_descripcion;

		private System.Nullable<bool> _UsePaymentGateway;

		public gim_metodos_pago()
		{
		}
		
		/// <summary>
		/// The key is not database-generated, so the caller chooses mp_id. A new object whose mp_id
		/// is never set is inserted with key 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mp_id", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int mp_id
		{
			get
			{
				return this._mp_id;
			}
			set
			{
				if ((this._mp_id != value))
				{
					this.SendPropertyChanging();
					this._mp_id = value;
					this.SendPropertyChanged("mp_id");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_mp_descripcion", DbType="VarChar(50)")]
		public string mp_descripcion
		{
			get
			{
				return this._mp_descripcion;
			}
			set
			{
				if ((this._mp_descripcion != value))
				{
					this.SendPropertyChanging();
					this._mp_descripcion = value;
					this.SendPropertyChanged("mp_descripcion");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UsePaymentGateway", DbType="Bit")]
		public System.Nullable<bool> UsePaymentGateway
		{
			get
			{
				return this._UsePaymentGateway;
			}
			set
			{
				if ((this._UsePaymentGateway != value))
				{
					this.SendPropertyChanging();
					this._UsePaymentGateway = value;
					this.SendPropertyChanged("UsePaymentGateway");
				}
			}
		}

		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Unlike SendPropertyChanging, this method allocates new event args on each call, because
		/// the argument carries the name of the property that changed.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
	}
}
#pragma warning restore 1591
