/*
 * Maps rows of dbo.EvaluationBySystem to objects for LINQ to SQL and reports field changes so a
 * DataContext can track them. Each setter compares the new value, raises PropertyChanging, stores
 * the value and then raises PropertyChanged. The child ConsultationEvaluationBySystem rows sit in
 * an EntitySet whose attach and detach callbacks, wired in the constructor, keep each child's
 * back-reference in line with set membership. Warning 1591, about missing XML doc comments, is
 * silenced for the public members and restored at the end.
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

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.EvaluationBySystem")]
	public class EvaluationBySystem : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name serves every PropertyChanging event, so
		/// raising it allocates nothing.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _EvaluationBySystemID;
		
		private string _Name;
		
		private EntitySet<ConsultationEvaluationBySystem> _ConsultationEvaluationBySystem;
		
		public EvaluationBySystem()
		{
			// EntitySet calls the first delegate when an item is added and the second when one is
			// removed.
			this._ConsultationEvaluationBySystem = new EntitySet<ConsultationEvaluationBySystem>(new Action<ConsultationEvaluationBySystem>(this.attach_ConsultationEvaluationBySystem), new Action<ConsultationEvaluationBySystem>(this.detach_ConsultationEvaluationBySystem));
		}
		
		/// <summary>
		/// The database assigns the identity value, and AutoSync.OnInsert copies it back after
		/// insert, so a new object holds 0 until changes are submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_EvaluationBySystemID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int EvaluationBySystemID
		{
			get
			{
				return this._EvaluationBySystemID;
			}
			set
			{
				// Assigning the current value raises no events, so the entity is not reported as
				// changed.
				if ((this._EvaluationBySystemID != value))
				{
					// Changing fires before the field is written, so a listener can still read the
					// old value.
					this.SendPropertyChanging();
					this._EvaluationBySystemID = value;
					this.SendPropertyChanged("EvaluationBySystemID");
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Name
		{
			get
			{
				return this._Name;
			}
			set
			{
				if ((this._Name != value))
				{
					this.SendPropertyChanging();
					this._Name = value;
					this.SendPropertyChanged("Name");
				}
			}
		}
		
		/// <summary>
		/// Holds the rows whose EvaluationBySystemID equals this row's key.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="EvaluationBySystem_ConsultationEvaluationBySystem", Storage="_ConsultationEvaluationBySystem", ThisKey="EvaluationBySystemID", OtherKey="EvaluationBySystemID")]
		public EntitySet<ConsultationEvaluationBySystem> ConsultationEvaluationBySystem
		{
			get
			{
				return this._ConsultationEvaluationBySystem;
			}
			set
			{
				// Assign replaces the items inside the existing set rather than the set itself, so
				// the attach and detach callbacks stay wired.
				this._ConsultationEvaluationBySystem.Assign(value);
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
		
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Reports this parent as changing, then points the added child back at it.
		/// </summary>
		private void attach_ConsultationEvaluationBySystem(ConsultationEvaluationBySystem entity)
		{
			this.SendPropertyChanging();
			entity.EvaluationBySystem = this;
		}
		
		private void detach_ConsultationEvaluationBySystem(ConsultationEvaluationBySystem entity)
		{
			this.SendPropertyChanging();
			entity.EvaluationBySystem = null;
		}
	}
}
#pragma warning restore 1591
