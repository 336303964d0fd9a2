#pragma warning disable 1591

namespace NorriVo.Core.DAL
{
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Linq.Expressions;
	using System;

	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.vw_consultaclientemigracionnetaweb")]
	public class vw_consultaclientemigracionnetaweb
	{
		
		private string _Documento;
		
		private string _Identificación_del_cliente;
		
		private string _Nombre_del_cliente;
		
		private string _Número_de_teléfono;
		
		private string _Número_de_celular;
		
		private string _Barrio;
		
		private string _Sexo;
		
		private string _Dia_Mes;
		
		private System.Nullable<System.DateTime> _Fecha_de_nacimiento;
		
		private string _Dirección;
		
		private string _Fecha_de_ingreso;
		
		private string _Como_supo;
		
		private string _Correo;
		
		private string _Universidad;
		
		private string _Eps;
		
		private string _Profesión;
		
		private string _Grupo;
		
		private string _Subgrupo;
		
		private string _Hobbie;
		
		private string _Nivel_de_ingreso;
		
		private string _Sucursal;
		
		private string _Nit_empresa;
		
		private double _Referido;
		
		private string _Comercial;
		
		private System.Nullable<int> _Código_plan;
		
		private int _Locker;
		
		private bool _Grupo_familiar;
		
		private string _Autoriza_email;
		
		private string _Autoriza_SMS;
		
		private string _Autoriza_envío_de_información;
		
		private string _Autoriza_el_uso_de_huella;
		
		private string _Código_tarjeta;
		
		private int _Replicado_a_TG;
		
		private string _Estado_de_pago;
		
		private System.Nullable<System.DateTime> _Último_pago_exitoso;
		
		private System.Nullable<System.DateTime> _Último_pago_fallido;
		
		private System.Nullable<System.DateTime> _Último_ingreso;
		
		private int _Estado_pasos_Web;
		
		private System.Nullable<bool> _Autorizacion_Menor;
		
		private System.Nullable<System.DateTime> _Fecha_autorización_menor;
		
		private int _Id_gymnasio;

		public vw_consultaclientemigracionnetaweb()
		{
		}

		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Documento", DbType="VarChar(15) NOT NULL", CanBeNull=false)]
		public string Documento
		{
			get
			{
				return this._Documento;
			}
			set
			{
				if ((this._Documento != value))
				{
					this._Documento = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Identificación del cliente]", Storage="_Identificación_del_cliente", DbType="VarChar(50)")]
		public string Identificación_del_cliente
		{
			get
			{
				return this._Identificación_del_cliente;
			}
			set
			{
				if ((this._Identificación_del_cliente != value))
				{
					this._Identificación_del_cliente = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Nombre del cliente]", Storage="_Nombre_del_cliente", DbType="VarChar(152) NOT NULL", CanBeNull=false)]
		public string Nombre_del_cliente
		{
			get
			{
				return this._Nombre_del_cliente;
			}
			set
			{
				if ((this._Nombre_del_cliente != value))
				{
					this._Nombre_del_cliente = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Número de teléfono]", Storage="_Número_de_teléfono", DbType="VarChar(15)")]
		public string Número_de_teléfono
		{
			get
			{
				return this._Número_de_teléfono;
			}
			set
			{
				if ((this._Número_de_teléfono != value))
				{
					this._Número_de_teléfono = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Número de celular]", Storage="_Número_de_celular", DbType="VarChar(15)")]
		public string Número_de_celular
		{
			get
			{
				return this._Número_de_celular;
			}
			set
			{
				if ((this._Número_de_celular != value))
				{
					this._Número_de_celular = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Barrio", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string Barrio
		{
			get
			{
				return this._Barrio;
			}
			set
			{
				if ((this._Barrio != value))
				{
					this._Barrio = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Sexo", DbType="NVarChar(20) NOT NULL", CanBeNull=false)]
		public string Sexo
		{
			get
			{
				return this._Sexo;
			}
			set
			{
				if ((this._Sexo != value))
				{
					this._Sexo = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Dia-Mes]", Storage="_Dia_Mes", DbType="VarChar(7)")]
		public string Dia_Mes
		{
			get
			{
				return this._Dia_Mes;
			}
			set
			{
				if ((this._Dia_Mes != value))
				{
					this._Dia_Mes = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Fecha de nacimiento]", Storage="_Fecha_de_nacimiento", DbType="DateTime")]
		public System.Nullable<System.DateTime> Fecha_de_nacimiento
		{
			get
			{
				return this._Fecha_de_nacimiento;
			}
			set
			{
				if ((this._Fecha_de_nacimiento != value))
				{
					this._Fecha_de_nacimiento = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Dirección", DbType="VarChar(500)")]
		public string Dirección
		{
			get
			{
				return this._Dirección;
			}
			set
			{
				if ((this._Dirección != value))
				{
					this._Dirección = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Fecha de ingreso]", Storage="_Fecha_de_ingreso", DbType="VarChar(10)")]
		public string Fecha_de_ingreso
		{
			get
			{
				return this._Fecha_de_ingreso;
			}
			set
			{
				if ((this._Fecha_de_ingreso != value))
				{
					this._Fecha_de_ingreso = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Como supo]", Storage="_Como_supo", DbType="VarChar(60) NOT NULL", CanBeNull=false)]
		public string Como_supo
		{
			get
			{
				return this._Como_supo;
			}
			set
			{
				if ((this._Como_supo != value))
				{
					this._Como_supo = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Correo", DbType="VarChar(500)")]
		public string Correo
		{
			get
			{
				return this._Correo;
			}
			set
			{
				if ((this._Correo != value))
				{
					this._Correo = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Universidad", DbType="VarChar(100) NOT NULL", CanBeNull=false)]
		public string Universidad
		{
			get
			{
				return this._Universidad;
			}
			set
			{
				if ((this._Universidad != value))
				{
					this._Universidad = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Eps", DbType="VarChar(100) NOT NULL", CanBeNull=false)]
		public string Eps
		{
			get
			{
				return this._Eps;
			}
			set
			{
				if ((this._Eps != value))
				{
					this._Eps = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Profesión", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string Profesión
		{
			get
			{
				return this._Profesión;
			}
			set
			{
				if ((this._Profesión != value))
				{
					this._Profesión = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Grupo", DbType="VarChar(500) NOT NULL", CanBeNull=false)]
		public string Grupo
		{
			get
			{
				return this._Grupo;
			}
			set
			{
				if ((this._Grupo != value))
				{
					this._Grupo = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Subgrupo", DbType="NVarChar(100) NOT NULL", CanBeNull=false)]
		public string Subgrupo
		{
			get
			{
				return this._Subgrupo;
			}
			set
			{
				if ((this._Subgrupo != value))
				{
					this._Subgrupo = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Hobbie", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string Hobbie
		{
			get
			{
				return this._Hobbie;
			}
			set
			{
				if ((this._Hobbie != value))
				{
					this._Hobbie = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Nivel de ingreso]", Storage="_Nivel_de_ingreso", DbType="VarChar(50)")]
		public string Nivel_de_ingreso
		{
			get
			{
				return this._Nivel_de_ingreso;
			}
			set
			{
				if ((this._Nivel_de_ingreso != value))
				{
					this._Nivel_de_ingreso = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Sucursal", DbType="VarChar(100)")]
		public string Sucursal
		{
			get
			{
				return this._Sucursal;
			}
			set
			{
				if ((this._Sucursal != value))
				{
					this._Sucursal = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Nit empresa]", Storage="_Nit_empresa", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string Nit_empresa
		{
			get
			{
				return this._Nit_empresa;
			}
			set
			{
				if ((this._Nit_empresa != value))
				{
					this._Nit_empresa = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Referido", DbType="Float NOT NULL")]
		public double Referido
		{
			get
			{
				return this._Referido;
			}
			set
			{
				if ((this._Referido != value))
				{
					this._Referido = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Comercial", DbType="VarChar(152) NOT NULL", CanBeNull=false)]
		public string Comercial
		{
			get
			{
				return this._Comercial;
			}
			set
			{
				if ((this._Comercial != value))
				{
					this._Comercial = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Código plan]", Storage="_Código_plan", DbType="Int")]
		public System.Nullable<int> Código_plan
		{
			get
			{
				return this._Código_plan;
			}
			set
			{
				if ((this._Código_plan != value))
				{
					this._Código_plan = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Locker", DbType="Int NOT NULL")]
		public int Locker
		{
			get
			{
				return this._Locker;
			}
			set
			{
				if ((this._Locker != value))
				{
					this._Locker = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Grupo familiar]", Storage="_Grupo_familiar", DbType="Bit NOT NULL")]
		public bool Grupo_familiar
		{
			get
			{
				return this._Grupo_familiar;
			}
			set
			{
				if ((this._Grupo_familiar != value))
				{
					this._Grupo_familiar = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Autoriza email]", Storage="_Autoriza_email", DbType="VarChar(30)")]
		public string Autoriza_email
		{
			get
			{
				return this._Autoriza_email;
			}
			set
			{
				if ((this._Autoriza_email != value))
				{
					this._Autoriza_email = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Autoriza SMS]", Storage="_Autoriza_SMS", DbType="VarChar(30)")]
		public string Autoriza_SMS
		{
			get
			{
				return this._Autoriza_SMS;
			}
			set
			{
				if ((this._Autoriza_SMS != value))
				{
					this._Autoriza_SMS = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Autoriza envío de información]", Storage="_Autoriza_envío_de_información", DbType="VarChar(30)")]
		public string Autoriza_envío_de_información
		{
			get
			{
				return this._Autoriza_envío_de_información;
			}
			set
			{
				if ((this._Autoriza_envío_de_información != value))
				{
					this._Autoriza_envío_de_información = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Autoriza el uso de huella]", Storage="_Autoriza_el_uso_de_huella", DbType="VarChar(30)")]
		public string Autoriza_el_uso_de_huella
		{
			get
			{
				return this._Autoriza_el_uso_de_huella;
			}
			set
			{
				if ((this._Autoriza_el_uso_de_huella != value))
				{
					this._Autoriza_el_uso_de_huella = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Código tarjeta]", Storage="_Código_tarjeta", DbType="VarChar(20) NOT NULL", CanBeNull=false)]
		public string Código_tarjeta
		{
			get
			{
				return this._Código_tarjeta;
			}
			set
			{
				if ((this._Código_tarjeta != value))
				{
					this._Código_tarjeta = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Replicado a TG]", Storage="_Replicado_a_TG", DbType="Int NOT NULL")]
		public int Replicado_a_TG
		{
			get
			{
				return this._Replicado_a_TG;
			}
			set
			{
				if ((this._Replicado_a_TG != value))
				{
					this._Replicado_a_TG = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Estado de pago]", Storage="_Estado_de_pago", DbType="VarChar(16) NOT NULL", CanBeNull=false)]
		public string Estado_de_pago
		{
			get
			{
				return this._Estado_de_pago;
			}
			set
			{
				if ((this._Estado_de_pago != value))
				{
					this._Estado_de_pago = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Último pago exitoso]", Storage="_Último_pago_exitoso", DbType="DateTime")]
		public System.Nullable<System.DateTime> Último_pago_exitoso
		{
			get
			{
				return this._Último_pago_exitoso;
			}
			set
			{
				if ((this._Último_pago_exitoso != value))
				{
					this._Último_pago_exitoso = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Último pago fallido]", Storage="_Último_pago_fallido", DbType="DateTime")]
		public System.Nullable<System.DateTime> Último_pago_fallido
		{
			get
			{
				return this._Último_pago_fallido;
			}
			set
			{
				if ((this._Último_pago_fallido != value))
				{
					this._Último_pago_fallido = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Último ingreso]", Storage="_Último_ingreso", DbType="DateTime")]
		public System.Nullable<System.DateTime> Último_ingreso
		{
			get
			{
				return this._Último_ingreso;
			}
			set
			{
				if ((this._Último_ingreso != value))
				{
					this._Último_ingreso = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Estado pasos Web]", Storage="_Estado_pasos_Web", DbType="Int NOT NULL")]
		public int Estado_pasos_Web
		{
			get
			{
				return this._Estado_pasos_Web;
			}
			set
			{
				if ((this._Estado_pasos_Web != value))
				{
					this._Estado_pasos_Web = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Autorizacion Menor]", Storage="_Autorizacion_Menor", DbType="Bit")]
		public System.Nullable<bool> Autorizacion_Menor
		{
			get
			{
				return this._Autorizacion_Menor;
			}
			set
			{
				if ((this._Autorizacion_Menor != value))
				{
					this._Autorizacion_Menor = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Fecha autorización menor]", Storage="_Fecha_autorización_menor", DbType="DateTime")]
		public System.Nullable<System.DateTime> Fecha_autorización_menor
		{
			get
			{
				return this._Fecha_autorización_menor;
			}
			set
			{
				if ((this._Fecha_autorización_menor != value))
				{
					this._Fecha_autorización_menor = value;
				}
			}
		}
		
		[global::System.Data.Linq.Mapping.ColumnAttribute(Name="[Id gymnasio]", Storage="_Id_gymnasio", DbType="Int NOT NULL")]
		public int Id_gymnasio
		{
			get
			{
				return this._Id_gymnasio;
			}
			set
			{
				if ((this._Id_gymnasio != value))
				{
					this._Id_gymnasio = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
