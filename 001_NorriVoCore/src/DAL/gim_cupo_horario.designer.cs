namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.gim_cupo_horario")]
	public partial class gim_cupo_horario
	{
		
		private int _cdcupo_horario;
		
		private int _cdhorario_clase;
		
		private int _cupo;
		
		private System.DateTime _fecha_horario;
		
		private int _cup_modificado;
		
    #region Extensibility Method Definitions
    partial void OnCreated();
    partial void Oncdcupo_horarioChanging(int value);
    partial void Oncdcupo_horarioChanged();
    partial void Oncdhorario_claseChanging(int value);
    partial void Oncdhorario_claseChanged();
    partial void OncupoChanging(int value);
    partial void OncupoChanged();
    partial void Onfecha_horarioChanging(System.DateTime value);
    partial void Onfecha_horarioChanged();
    partial void Oncup_modificadoChanging(int value);
    partial void Oncup_modificadoChanged();
    #endregion
		
		public gim_cupo_horario()
		{
			OnCreated();
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdcupo_horario", DbType="Int NOT NULL")]
		public int cdcupo_horario
		{
			get
			{
				return this._cdcupo_horario;
			}
			set
			{
				if ((this._cdcupo_horario != value))
				{
					this.Oncdcupo_horarioChanging(value);
					this._cdcupo_horario = value;
					this.Oncdcupo_horarioChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cdhorario_clase", DbType="Int NOT NULL")]
		public int cdhorario_clase
		{
			get
			{
				return this._cdhorario_clase;
			}
			set
			{
				if ((this._cdhorario_clase != value))
				{
					this.Oncdhorario_claseChanging(value);
					this._cdhorario_clase = value;
					this.Oncdhorario_claseChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cupo", DbType="Int NOT NULL")]
		public int cupo
		{
			get
			{
				return this._cupo;
			}
			set
			{
				if ((this._cupo != value))
				{
					this.OncupoChanging(value);
					this._cupo = value;
					this.OncupoChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_fecha_horario", DbType="DateTime NOT NULL")]
		public System.DateTime fecha_horario
		{
			get
			{
				return this._fecha_horario;
			}
			set
			{
				if ((this._fecha_horario != value))
				{
					this.Onfecha_horarioChanging(value);
					this._fecha_horario = value;
					this.Onfecha_horarioChanged();
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_cup_modificado", DbType="Int NOT NULL")]
		public int cup_modificado
		{
			get
			{
				return this._cup_modificado;
			}
			set
			{
				if ((this._cup_modificado != value))
				{
					this.Oncup_modificadoChanging(value);
					this._cup_modificado = value;
					this.Oncup_modificadoChanged();
				}
			}
		}
	}
}
#pragma warning restore 1591
