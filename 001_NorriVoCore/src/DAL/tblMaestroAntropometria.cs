#pragma warning disable 1591

namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.tblMaestroAntropometria")]
	public class tblMaestroAntropometria
	{
		
		private int _ant_intId;
		
		private int _ant_intEdadInicial;
		
		private int _ant_intEdadFinal;
		
		private int _ant_intSexo;
		
		private double _ant_fltValorC;
		
		private double _ant_fltValorM;
		/// <summary>
		/// LINQ to SQL needs a parameterless constructor to create entities when it materializes
		/// query results.
		/// </summary>
		public tblMaestroAntropometria()
		{
		}
		
		/// <summary>
		/// IsDbGenerated leaves this identity column out of inserts, and AutoSync.Always reads the
		/// database value back into _ant_intId after each insert or update.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ant_intId", AutoSync=AutoSync.Always, DbType="Int NOT NULL IDENTITY", IsDbGenerated=true)]
		public int ant_intId
		{
			get
			{
				return this._ant_intId;
			}
			set
			{
				// No change events are raised, so a DataContext finds edits by comparing values
				// against its stored originals.
				if ((this._ant_intId != value))
				{
					this._ant_intId = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ant_intEdadInicial", DbType="Int NOT NULL")]
		public int ant_intEdadInicial
		{
			get
			{
				return this._ant_intEdadInicial;
			}
			set
			{
				if ((this._ant_intEdadInicial != value))
				{
					this._ant_intEdadInicial = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ant_intEdadFinal", DbType="Int NOT NULL")]
		public int ant_intEdadFinal
		{
			get
			{
				return this._ant_intEdadFinal;
			}
			set
			{
				if ((this._ant_intEdadFinal != value))
				{
					this._ant_intEdadFinal = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ant_intSexo", DbType="Int NOT NULL")]
		public int ant_intSexo
		{
			get
			{
				return this._ant_intSexo;
			}
			set
			{
				if ((this._ant_intSexo != value))
				{
					this._ant_intSexo = value;
				}
			}
		}
		
		/// <summary>
		/// SQL Float columns map to the .NET double type.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ant_fltValorC", DbType="Float NOT NULL")]
		public double ant_fltValorC
		{
			get
			{
				return this._ant_fltValorC;
			}
			set
			{
				if ((this._ant_fltValorC != value))
				{
					this._ant_fltValorC = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ant_fltValorM", DbType="Float NOT NULL")]
		public double ant_fltValorM
		{
			get
			{
				return this._ant_fltValorM;
			}
			set
			{
				if ((this._ant_fltValorM != value))
				{
					this._ant_fltValorM = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
