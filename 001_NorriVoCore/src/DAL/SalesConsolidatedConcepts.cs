/*
 * Maps one row of the dbo.SalesConsolidatedConcepts table to an object LINQ to SQL can materialize
 * from queries. No column is marked as a primary key. As a result, LINQ to SQL does not insert,
 * update or delete rows of this type through a DataContext and throws if asked to. Every setter
 * uses the same guarded sequence: it skips equal values, calls a partial hook, raises
 * PropertyChanging, stores the value, raises PropertyChanged with the property name, and calls a
 * closing hook.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.SalesConsolidatedConcepts")]
	public partial class SalesConsolidatedConcepts : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Shared by every PropertyChanging event and carries an empty name, so Changing handlers
		/// cannot tell which property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _concept;
		
		private string _description;
		
		/// <summary>
		/// Both flags map to Bit NOT NULL columns and start as false on a new object.
		/// </summary>
		private bool _detailByPlan;
		
		private bool _globalAffiliate;
		
		private int _idConcept;
		
		private int _idDetail;
		
		private int _idGoal;
		
		/// <summary>
		/// Backs the property named order; that word is a keyword only inside query expressions, so
		/// it works as a plain member name.
		/// </summary>
		private int _order;
		
		private string _type;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void OnconceptChanging(string value);
    partial void OnconceptChanged();
    partial void OndescriptionChanging(string value);
    partial void OndescriptionChanged();
    partial void OndetailByPlanChanging(bool value);
    partial void OndetailByPlanChanged();
    partial void OnglobalAffiliateChanging(bool value);
    partial void OnglobalAffiliateChanged();
    partial void OnidConceptChanging(int value);
    partial void OnidConceptChanged();
    partial void OnidDetailChanging(int value);
    partial void OnidDetailChanged();
    partial void OnidGoalChanging(int value);
    partial void OnidGoalChanged();
    partial void OnorderChanging(int value);
    partial void OnorderChanged();
    partial void OntypeChanging(string value);
    partial void OntypeChanged();
    #endregion
		
		/// <summary>
		/// OnCreated runs after all fields hold their defaults: null strings, false flags and zero
		/// ids.
		/// </summary>
		public SalesConsolidatedConcepts()
		{
			OnCreated();
		}
		
		/// <summary>
		/// NVarChar(MAX) without NOT NULL, so concept, description and type may come back null from
		/// the database.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_concept", DbType="NVarChar(MAX)")]
		public string concept
		{
			get
			{
				return this._concept;
			}
			set
			{
				if ((this._concept != value))
				{
					this.OnconceptChanging(value);
					this.SendPropertyChanging();
					this._concept = value;
					this.SendPropertyChanged("concept");
					this.OnconceptChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_description", DbType="NVarChar(MAX)")]
		public string description
		{
			get
			{
				return this._description;
			}
			set
			{
				if ((this._description != value))
				{
					this.OndescriptionChanging(value);
					this.SendPropertyChanging();
					this._description = value;
					this.SendPropertyChanged("description");
					this.OndescriptionChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_detailByPlan", DbType="Bit NOT NULL")]
		public bool detailByPlan
		{
			get
			{
				return this._detailByPlan;
			}
			set
			{
				// Setting the same flag value again raises no events and calls no hooks.
				if ((this._detailByPlan != value))
				{
					this.OndetailByPlanChanging(value);
					this.SendPropertyChanging();
					this._detailByPlan = value;
					this.SendPropertyChanged("detailByPlan");
					this.OndetailByPlanChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_globalAffiliate", DbType="Bit NOT NULL")]
		public bool globalAffiliate
		{
			get
			{
				return this._globalAffiliate;
			}
			set
			{
				if ((this._globalAffiliate != value))
				{
					this.OnglobalAffiliateChanging(value);
					this.SendPropertyChanging();
					this._globalAffiliate = value;
					this.SendPropertyChanged("globalAffiliate");
					this.OnglobalAffiliateChanged();
				}
			}
		}
		
		/// <summary>
		/// The three id columns are NOT NULL ints, so a database value can never be missing here,
		/// and an unset object carries 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idConcept", DbType="Int NOT NULL")]
		public int idConcept
		{
			get
			{
				return this._idConcept;
			}
			set
			{
				if ((this._idConcept != value))
				{
					this.OnidConceptChanging(value);
					this.SendPropertyChanging();
					this._idConcept = value;
					this.SendPropertyChanged("idConcept");
					this.OnidConceptChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idDetail", DbType="Int NOT NULL")]
		public int idDetail
		{
			get
			{
				return this._idDetail;
			}
			set
			{
				if ((this._idDetail != value))
				{
					this.OnidDetailChanging(value);
					this.SendPropertyChanging();
					this._idDetail = value;
					this.SendPropertyChanged("idDetail");
					this.OnidDetailChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_idGoal", DbType="Int NOT NULL")]
		public int idGoal
		{
			get
			{
				return this._idGoal;
			}
			set
			{
				if ((this._idGoal != value))
				{
					this.OnidGoalChanging(value);
					this.SendPropertyChanging();
					this._idGoal = value;
					this.SendPropertyChanged("idGoal");
					this.OnidGoalChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_order", DbType="Int NOT NULL")]
		public int order
		{
			get
			{
				return this._order;
			}
			set
			{
				if ((this._order != value))
				{
					this.OnorderChanging(value);
					this.SendPropertyChanging();
					this._order = value;
					this.SendPropertyChanged("order");
					this.OnorderChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_type", DbType="NVarChar(MAX)")]
		public string type
		{
			get
			{
				return this._type;
			}
			set
			{
				if ((this._type != value))
				{
					this.OntypeChanging(value);
					this.SendPropertyChanging();
					this._type = value;
					this.SendPropertyChanged("type");
					this.OntypeChanged();
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before the assignment, so a listener still sees the old value on the object.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Raised after the assignment with the property name, so a listener reading the property
		/// gets the new value.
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
