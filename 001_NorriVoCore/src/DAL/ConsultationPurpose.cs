/*
 * Maps dbo.ConsultationPurpose, a row with an identity key and a required description. It is the
 * parent end of four one-to-many links: doctor, physiotherapist, evaluator and nutritionist
 * consultation details, each joined on ConsultationPurposeID. Each collection is an EntitySet
 * created in the constructor with an attach and a detach callback. Adding an item runs attach,
 * which points the item's ConsultationPurpose at this row; removing one runs detach, which clears
 * it. Scalar setters raise PropertyChanging and PropertyChanged around a real change.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ConsultationPurpose")]
	public class ConsultationPurpose : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// Shared args with an empty name; the attach and detach callbacks reuse it as well.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ConsultationPurposeID;
		
		private string _Description;
		
		/// <summary>
		/// These sets are created once and never replaced; the property setters copy into them with
		/// Assign, so the callbacks wired in the constructor stay attached.
		/// </summary>
		private EntitySet<MedicalConsultationDetailDoctor> _MedicalConsultationDetailDoctor;
		
		private EntitySet<MedicalConsultationDetailPhysiotherapist> _MedicalConsultationDetailPhysiotherapist;
		
		private EntitySet<MedicalConsultationDetailEvaluator> _MedicalConsultationDetailEvaluator;
		
		private EntitySet<MedicalConsultationDetailNutritionist> _MedicalConsultationDetailNutritionist;

		public ConsultationPurpose()
		{
			// The callbacks must be supplied here, at construction; they keep each detail's
			// back-reference consistent with its membership in the set.
			this._MedicalConsultationDetailDoctor = new EntitySet<MedicalConsultationDetailDoctor>(new Action<MedicalConsultationDetailDoctor>(this.attach_MedicalConsultationDetailDoctor), new Action<MedicalConsultationDetailDoctor>(this.detach_MedicalConsultationDetailDoctor));
			this._MedicalConsultationDetailPhysiotherapist = new EntitySet<MedicalConsultationDetailPhysiotherapist>(new Action<MedicalConsultationDetailPhysiotherapist>(this.attach_MedicalConsultationDetailPhysiotherapist), new Action<MedicalConsultationDetailPhysiotherapist>(this.detach_MedicalConsultationDetailPhysiotherapist));
			this._MedicalConsultationDetailEvaluator = new EntitySet<MedicalConsultationDetailEvaluator>(new Action<MedicalConsultationDetailEvaluator>(this.attach_MedicalConsultationDetailEvaluator), new Action<MedicalConsultationDetailEvaluator>(this.detach_MedicalConsultationDetailEvaluator));
			this._MedicalConsultationDetailNutritionist = new EntitySet<MedicalConsultationDetailNutritionist>(new Action<MedicalConsultationDetailNutritionist>(this.attach_MedicalConsultationDetailNutritionist), new Action<MedicalConsultationDetailNutritionist>(this.detach_MedicalConsultationDetailNutritionist));
		}

		/// <summary>
		/// Identity key written back by the database through AutoSync.OnInsert after insert; it
		/// stays 0 on an unsaved purpose.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ConsultationPurposeID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int ConsultationPurposeID
		{
			get
			{
				return this._ConsultationPurposeID;
			}
			set
			{
				if ((this._ConsultationPurposeID != value))
				{
					this.SendPropertyChanging();
					this._ConsultationPurposeID = value;
					this.SendPropertyChanged("ConsultationPurposeID");
				}
			}
		}
		
		/// <summary>
		/// CanBeNull=false matches the NOT NULL column; the setter itself does no null check.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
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
		/// This end has no IsForeignKey, because the key is stored on the detail rows as their
		/// ConsultationPurposeID and matched against this row's ConsultationPurposeID.
		/// </summary>
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ConsultationPurpose_MedicalConsultationDetailDoctor", Storage="_MedicalConsultationDetailDoctor", ThisKey="ConsultationPurposeID", OtherKey="ConsultationPurposeID")]
		public EntitySet<MedicalConsultationDetailDoctor> MedicalConsultationDetailDoctor
		{
			get
			{
				return this._MedicalConsultationDetailDoctor;
			}
			set
			{
				// Assign replaces the contents of the existing set rather than the set itself, so
				// items added and removed pass through the attach and detach callbacks.
				this._MedicalConsultationDetailDoctor.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ConsultationPurpose_MedicalConsultationDetailPhysiotherapist", Storage="_MedicalConsultationDetailPhysiotherapist", ThisKey="ConsultationPurposeID", OtherKey="ConsultationPurposeID")]
		public EntitySet<MedicalConsultationDetailPhysiotherapist> MedicalConsultationDetailPhysiotherapist
		{
			get
			{
				return this._MedicalConsultationDetailPhysiotherapist;
			}
			set
			{
				// Same Assign behaviour for the physiotherapist details.
				this._MedicalConsultationDetailPhysiotherapist.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ConsultationPurpose_MedicalConsultationDetailEvaluator", Storage="_MedicalConsultationDetailEvaluator", ThisKey="ConsultationPurposeID", OtherKey="ConsultationPurposeID")]
		public EntitySet<MedicalConsultationDetailEvaluator> MedicalConsultationDetailEvaluator
		{
			get
			{
				return this._MedicalConsultationDetailEvaluator;
			}
			set
			{
				// Same Assign behaviour for the evaluator details.
				this._MedicalConsultationDetailEvaluator.Assign(value);
			}
		}
		
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="ConsultationPurpose_MedicalConsultationDetailNutritionist", Storage="_MedicalConsultationDetailNutritionist", ThisKey="ConsultationPurposeID", OtherKey="ConsultationPurposeID")]
		public EntitySet<MedicalConsultationDetailNutritionist> MedicalConsultationDetailNutritionist
		{
			get
			{
				return this._MedicalConsultationDetailNutritionist;
			}
			set
			{
				// Same Assign behaviour for the nutritionist details.
				this._MedicalConsultationDetailNutritionist.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Fired before scalar writes and before any collection membership change reported through
		/// the callbacks.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Only scalar setters send PropertyChanged; the callbacks below raise PropertyChanging
		/// alone.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Runs when a doctor detail enters the set: this purpose first announces a change, then
		/// the detail's reference is pointed back here so both ends agree.
		/// </summary>
		private void attach_MedicalConsultationDetailDoctor(MedicalConsultationDetailDoctor entity)
		{
			this.SendPropertyChanging();
			entity.ConsultationPurpose = this;
		}
		
		/// <summary>
		/// Runs on removal from the set: the detail's ConsultationPurpose is set to null, unlinking
		/// it from this row.
		/// </summary>
		private void detach_MedicalConsultationDetailDoctor(MedicalConsultationDetailDoctor entity)
		{
			this.SendPropertyChanging();
			entity.ConsultationPurpose = null;
		}
		
		/// <summary>
		/// Physiotherapist counterpart of the doctor attach: it announces the change, then sets the
		/// back-reference to this purpose.
		/// </summary>
		private void attach_MedicalConsultationDetailPhysiotherapist(MedicalConsultationDetailPhysiotherapist entity)
		{
			this.SendPropertyChanging();
			entity.ConsultationPurpose = this;
		}
		
		/// <summary>
		/// Clears the physiotherapist detail's back-reference when it leaves the set.
		/// </summary>
		private void detach_MedicalConsultationDetailPhysiotherapist(MedicalConsultationDetailPhysiotherapist entity)
		{
			this.SendPropertyChanging();
			entity.ConsultationPurpose = null;
		}
		
		/// <summary>
		/// Evaluator detail attached: it raises PropertyChanging, then links the detail to this
		/// purpose.
		/// </summary>
		private void attach_MedicalConsultationDetailEvaluator(MedicalConsultationDetailEvaluator entity)
		{
			this.SendPropertyChanging();
			entity.ConsultationPurpose = this;
		}
		
		/// <summary>
		/// Evaluator detail removed: its ConsultationPurpose becomes null.
		/// </summary>
		private void detach_MedicalConsultationDetailEvaluator(MedicalConsultationDetailEvaluator entity)
		{
			this.SendPropertyChanging();
			entity.ConsultationPurpose = null;
		}
		
		/// <summary>
		/// Nutritionist detail attached: same two steps as the other attach callbacks.
		/// </summary>
		private void attach_MedicalConsultationDetailNutritionist(MedicalConsultationDetailNutritionist entity)
		{
			this.SendPropertyChanging();
			entity.ConsultationPurpose = this;
		}
		
		/// <summary>
		/// Nutritionist detail removed from the set: it raises PropertyChanging, then clears the
		/// back-reference.
		/// </summary>
		private void detach_MedicalConsultationDetailNutritionist(MedicalConsultationDetailNutritionist entity)
		{
			this.SendPropertyChanging();
			entity.ConsultationPurpose = null;
		}
	}
}
