/*
 * Maps one row of dbo.Terminal to a LINQ to SQL entity keyed by ter_intId, a value the caller
 * supplies. Rows are loaded by writing the private fields named in each Storage setting, so
 * loading runs no hooks and raises no events. Edits afterwards pass through setters that ignore
 * unchanged values. For a real change, a setter runs the Changing hook, raises PropertyChanging,
 * stores the value, raises PropertyChanged with the member name and runs the Changed hook. Raising
 * PropertyChanging before the store lets the change tracker keep the original values before the
 * first edit.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.ComponentModel;

namespace NorriVo.Core.DAL
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Terminal")]
	public partial class Terminal : INotifyPropertyChanging, INotifyPropertyChanged
	{
		/// <summary>
		/// Single shared args object with an empty name, reused for PropertyChanging by every
		/// Terminal and every property.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private string _bits_replica;
		
		/// <summary>
		/// Int NOT NULL maps to plain int, so a new object inserts 0 unless cdgimnasio is assigned.
		/// </summary>
		private int _cdgimnasio;
		
		/// <summary>
		/// Nullable Int column: null is written as NULL, and the setter treats null and 0 as
		/// different values.
		/// </summary>
		private System.Nullable<int> _FK_TerminalTypeId;
		
		private string _name;
		
		private string _snTerminal;
		
		/// <summary>
		/// Bit column allowing NULL, mapped to bool? so that a NULL survives a load and save
		/// unchanged.
		/// </summary>
		private System.Nullable<bool> _state;
		
		private bool _ter_bitCardMode;
		
		private bool _ter_bitServesToInputAndOutput;
		
		private bool _ter_bitServesToOutput;
		
		private bool _ter_bitTCAM7000;
		
		private int _ter_intBranchId;
		
		private int _ter_intId;
		
		private System.Nullable<int> _ter_intSpeedPort;
		
		private int _ter_intTimeWaitAnswerReplicate;
		
		private bool _ter_modificado;
		
		private string _ter_strIpAddress;
		
		private string _ter_strPort;
		
		private string _Zonas;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// Each Changing hook gets the incoming value while the field still holds the old one, and a
    /// Changed hook runs after both events, when the new value is visible. Calls to hooks with no
    /// implementing body are dropped.
    /// </summary>
    partial void OnCreated();
    partial void Onbits_replicaChanging(string value);
    partial void Onbits_replicaChanged();
    partial void OncdgimnasioChanging(int value);
    partial void OncdgimnasioChanged();
    partial void OnFK_TerminalTypeIdChanging(System.Nullable<int> value);
    partial void OnFK_TerminalTypeIdChanged();
    partial void OnnameChanging(string value);
    partial void OnnameChanged();
    partial void OnsnTerminalChanging(string value);
    partial void OnsnTerminalChanged();
    partial void OnstateChanging(System.Nullable<bool> value);
    partial void OnstateChanged();
    partial void Onter_bitCardModeChanging(bool value);
    partial void Onter_bitCardModeChanged();
    partial void Onter_bitServesToInputAndOutputChanging(bool value);
    partial void Onter_bitServesToInputAndOutputChanged();
    partial void Onter_bitServesToOutputChanging(bool value);
    partial void Onter_bitServesToOutputChanged();
    partial void Onter_bitTCAM7000Changing(bool value);
    partial void Onter_bitTCAM7000Changed();
    partial void Onter_intBranchIdChanging(int value);
    partial void Onter_intBranchIdChanged();
    partial void Onter_intIdChanging(int value);
    partial void Onter_intIdChanged();
    partial void Onter_intSpeedPortChanging(System.Nullable<int> value);
    partial void Onter_intSpeedPortChanged();
    partial void Onter_intTimeWaitAnswerReplicateChanging(int value);
    partial void Onter_intTimeWaitAnswerReplicateChanged();
    partial void Onter_modificadoChanging(bool value);
    partial void Onter_modificadoChanged();
    partial void Onter_strIpAddressChanging(string value);
    partial void Onter_strIpAddressChanged();
    partial void Onter_strPortChanging(string value);
    partial void Onter_strPortChanged();
    partial void OnZonasChanging(string value);
    partial void OnZonasChanged();
    #endregion
		
		/// <summary>
		/// Runs only OnCreated, so fields keep their defaults: every NOT NULL int is 0 and every
		/// NOT NULL bit is false until set.
		/// </summary>
		public Terminal()
		{
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_bits_replica", DbType="NVarChar(MAX)")]
		public string bits_replica
		{
			get
			{
				return this._bits_replica;
			}
			set
			{
				// Equal text compares equal with string !=, so reassigning the same content fires
				// nothing; null and an empty string are different values here.
				if ((this._bits_replica != value))
				{
					this.Onbits_replicaChanging(value);
					this.SendPropertyChanging();
					this._bits_replica = value;
					this.SendPropertyChanged("bits_replica");
					this.Onbits_replicaChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdgimnasio", DbType="Int NOT NULL")]
		public int cdgimnasio
		{
			get
			{
				return this._cdgimnasio;
			}
			set
			{
				if ((this._cdgimnasio != value))
				{
					this.OncdgimnasioChanging(value);
					this.SendPropertyChanging();
					this._cdgimnasio = value;
					this.SendPropertyChanged("cdgimnasio");
					this.OncdgimnasioChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FK_TerminalTypeId", DbType="Int")]
		public System.Nullable<int> FK_TerminalTypeId
		{
			get
			{
				return this._FK_TerminalTypeId;
			}
			set
			{
				// Lifted comparison on int?: null to 0, or 0 to null, is a change and fires
				// everything, while null over null is not.
				if ((this._FK_TerminalTypeId != value))
				{
					this.OnFK_TerminalTypeIdChanging(value);
					this.SendPropertyChanging();
					this._FK_TerminalTypeId = value;
					this.SendPropertyChanged("FK_TerminalTypeId");
					this.OnFK_TerminalTypeIdChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_name", DbType="NVarChar(MAX)")]
		public string name
		{
			get
			{
				return this._name;
			}
			set
			{
				if ((this._name != value))
				{
					this.OnnameChanging(value);
					this.SendPropertyChanging();
					this._name = value;
					this.SendPropertyChanged("name");
					this.OnnameChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_snTerminal", DbType="NVarChar(MAX)")]
		public string snTerminal
		{
			get
			{
				return this._snTerminal;
			}
			set
			{
				if ((this._snTerminal != value))
				{
					this.OnsnTerminalChanging(value);
					this.SendPropertyChanging();
					this._snTerminal = value;
					this.SendPropertyChanged("snTerminal");
					this.OnsnTerminalChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_state", DbType="Bit")]
		public System.Nullable<bool> state
		{
			get
			{
				return this._state;
			}
			set
			{
				// Three-state compare: null, false and true are all distinct, so any move between
				// them fires the events.
				if ((this._state != value))
				{
					this.OnstateChanging(value);
					this.SendPropertyChanging();
					this._state = value;
					this.SendPropertyChanged("state");
					this.OnstateChanged();
				}
			}
		}
		
		/// <summary>
		/// This and the following bit columns are NOT NULL and map to bool, so a new object inserts
		/// false for each unless it is set.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ter_bitCardMode", DbType="Bit NOT NULL")]
		public bool ter_bitCardMode
		{
			get
			{
				return this._ter_bitCardMode;
			}
			set
			{
				if ((this._ter_bitCardMode != value))
				{
					this.Onter_bitCardModeChanging(value);
					this.SendPropertyChanging();
					this._ter_bitCardMode = value;
					this.SendPropertyChanged("ter_bitCardMode");
					this.Onter_bitCardModeChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ter_bitServesToInputAndOutput", DbType="Bit NOT NULL")]
		public bool ter_bitServesToInputAndOutput
		{
			get
			{
				return this._ter_bitServesToInputAndOutput;
			}
			set
			{
				if ((this._ter_bitServesToInputAndOutput != value))
				{
					this.Onter_bitServesToInputAndOutputChanging(value);
					this.SendPropertyChanging();
					this._ter_bitServesToInputAndOutput = value;
					this.SendPropertyChanged("ter_bitServesToInputAndOutput");
					this.Onter_bitServesToInputAndOutputChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ter_bitServesToOutput", DbType="Bit NOT NULL")]
		public bool ter_bitServesToOutput
		{
			get
			{
				return this._ter_bitServesToOutput;
			}
			set
			{
				if ((this._ter_bitServesToOutput != value))
				{
					this.Onter_bitServesToOutputChanging(value);
					this.SendPropertyChanging();
					this._ter_bitServesToOutput = value;
					this.SendPropertyChanged("ter_bitServesToOutput");
					this.Onter_bitServesToOutputChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ter_bitTCAM7000", DbType="Bit NOT NULL")]
		public bool ter_bitTCAM7000
		{
			get
			{
				return this._ter_bitTCAM7000;
			}
			set
			{
				if ((this._ter_bitTCAM7000 != value))
				{
					this.Onter_bitTCAM7000Changing(value);
					this.SendPropertyChanging();
					this._ter_bitTCAM7000 = value;
					this.SendPropertyChanged("ter_bitTCAM7000");
					this.Onter_bitTCAM7000Changed();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ter_intBranchId", DbType="Int NOT NULL")]
		public int ter_intBranchId
		{
			get
			{
				return this._ter_intBranchId;
			}
			set
			{
				if ((this._ter_intBranchId != value))
				{
					this.Onter_intBranchIdChanging(value);
					this.SendPropertyChanging();
					this._ter_intBranchId = value;
					this.SendPropertyChanged("ter_intBranchId");
					this.Onter_intBranchIdChanged();
				}
			}
		}
		
		/// <summary>
		/// Primary key not generated by the database: the caller must give each new Terminal a
		/// distinct value before insert, or it inserts 0. Changing it on an object LINQ to SQL
		/// already tracks is rejected when changes are submitted.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ter_intId", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int ter_intId
		{
			get
			{
				return this._ter_intId;
			}
			set
			{
				if ((this._ter_intId != value))
				{
					this.Onter_intIdChanging(value);
					this.SendPropertyChanging();
					this._ter_intId = value;
					this.SendPropertyChanged("ter_intId");
					this.Onter_intIdChanged();
				}
			}
		}
		
		/// <summary>
		/// Nullable int: unlike ter_intTimeWaitAnswerReplicate, which is NOT NULL and inserts 0
		/// when unset, this one inserts NULL.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ter_intSpeedPort", DbType="Int")]
		public System.Nullable<int> ter_intSpeedPort
		{
			get
			{
				return this._ter_intSpeedPort;
			}
			set
			{
				if ((this._ter_intSpeedPort != value))
				{
					this.Onter_intSpeedPortChanging(value);
					this.SendPropertyChanging();
					this._ter_intSpeedPort = value;
					this.SendPropertyChanged("ter_intSpeedPort");
					this.Onter_intSpeedPortChanged();
				}
			}
		}
		
		/// <summary>
		/// NOT NULL Int; the setter applies no range check, so any int, including a negative value,
		/// is stored and saved as given.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ter_intTimeWaitAnswerReplicate", DbType="Int NOT NULL")]
		public int ter_intTimeWaitAnswerReplicate
		{
			get
			{
				return this._ter_intTimeWaitAnswerReplicate;
			}
			set
			{
				if ((this._ter_intTimeWaitAnswerReplicate != value))
				{
					this.Onter_intTimeWaitAnswerReplicateChanging(value);
					this.SendPropertyChanging();
					this._ter_intTimeWaitAnswerReplicate = value;
					this.SendPropertyChanged("ter_intTimeWaitAnswerReplicate");
					this.Onter_intTimeWaitAnswerReplicateChanged();
				}
			}
		}
		
		/// <summary>
		/// Goes through the same events as any other column; no other setter here assigns
		/// ter_modificado when other columns change.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ter_modificado", DbType="Bit NOT NULL")]
		public bool ter_modificado
		{
			get
			{
				return this._ter_modificado;
			}
			set
			{
				if ((this._ter_modificado != value))
				{
					this.Onter_modificadoChanging(value);
					this.SendPropertyChanging();
					this._ter_modificado = value;
					this.SendPropertyChanged("ter_modificado");
					this.Onter_modificadoChanged();
				}
			}
		}
		
		/// <summary>
		/// Stored as plain text, with no parsing or validation on assignment.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ter_strIpAddress", DbType="NVarChar(MAX)")]
		public string ter_strIpAddress
		{
			get
			{
				return this._ter_strIpAddress;
			}
			set
			{
				if ((this._ter_strIpAddress != value))
				{
					this.Onter_strIpAddressChanging(value);
					this.SendPropertyChanging();
					this._ter_strIpAddress = value;
					this.SendPropertyChanged("ter_strIpAddress");
					this.Onter_strIpAddressChanged();
				}
			}
		}
		
		/// <summary>
		/// Port kept as NVarChar(MAX) text, not a number, and compared as a string, so "80" to
		/// "080" counts as a change and fires both events.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ter_strPort", DbType="NVarChar(MAX)")]
		public string ter_strPort
		{
			get
			{
				return this._ter_strPort;
			}
			set
			{
				if ((this._ter_strPort != value))
				{
					this.Onter_strPortChanging(value);
					this.SendPropertyChanging();
					this._ter_strPort = value;
					this.SendPropertyChanged("ter_strPort");
					this.Onter_strPortChanged();
				}
			}
		}
		
		/// <summary>
		/// Last mapped column; like the other text columns it allows NULL and accepts any length
		/// the NVarChar(MAX) type permits.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Zonas", DbType="NVarChar(MAX)")]
		public string Zonas
		{
			get
			{
				return this._Zonas;
			}
			set
			{
				if ((this._Zonas != value))
				{
					this.OnZonasChanging(value);
					this.SendPropertyChanging();
					this._Zonas = value;
					this.SendPropertyChanged("Zonas");
					this.OnZonasChanged();
				}
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before the field is written so a listener sees the old state; skipped when no
		/// handler is attached.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// Creates new args per call with the setter's literal name; renaming a property means
		/// updating that string so listeners keep matching.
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
