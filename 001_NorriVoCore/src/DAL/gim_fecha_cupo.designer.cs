using System.Data.Linq;
using System.Data.Linq.Mapping;

namespace NorriVo.Core.DAL
{
    [global::System.Data.Linq.Mapping.TableAttribute(Name = "dbo.gim_fecha_cupo")]
    public class gim_fecha_cupo
    {
        private int _id_list_fecha_clas;
        private System.Nullable<int> _cdhorario_clas;
        private System.Nullable<int> _cdclas;
        private System.Nullable<int> _cdgimnasi;
        private System.Nullable<int> _cdprofeso;
        private System.Nullable<System.DateTime> _fecha_clas;
        private System.Nullable<int> _cupo;


        public gim_fecha_cupo() { }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_id_list_fecha_clas", AutoSync = AutoSync.Always, DbType="Int NOT NULL IDENTITY", IsDbGenerated=true)]
        public int id_list_fecha_clas
        {
            get
            {
                return this._id_list_fecha_clas;
            }
            set
            {
                if ((this._id_list_fecha_clas != value))
                {
                    this._id_list_fecha_clas = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_cdhorario_clas", DbType="Int")]
        public System.Nullable<int> cdhorario_clas
        {
            get
            {
                return this._cdhorario_clas;
            }
            set
            {
                if ((this._cdhorario_clas != value))
                {
                    this._cdhorario_clas = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_cdclas", DbType="Int")]
        public System.Nullable<int> cdclas
        {
            get
            {
                return this._cdclas;
            }
            set
            {
                if ((this._cdclas != value))
                {
                    this._cdclas = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_cdgimnasi", DbType="Int")]
        public System.Nullable<int> cdgimnasi
        {
            get
            {
                return this._cdgimnasi;
            }
            set
            {
                if ((this._cdgimnasi != value))
                {
                    this._cdgimnasi = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_cdprofeso", DbType="Int")]
        public System.Nullable<int> cdprofeso
        {
            get
            {
                return this._cdprofeso;
            }
            set
            {
                if ((this._cdprofeso != value))
                {
                    this._cdprofeso = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_fecha_clas", DbType="DateTime")]
        public System.Nullable<System.DateTime> fecha_clas
        {
            get
            {
                return this._fecha_clas;
            }
            set
            {
                if ((this._fecha_clas != value))
                {
                    this._fecha_clas = value;
                }
            }
        }

        [global::System.Data.Linq.Mapping.ColumnAttribute(Storage = "_cupo", DbType="Int")]
        public System.Nullable<int> cupo
        {
            get
            {
                return this._cupo;
            }
            set
            {
                if ((this._cupo != value))
                {
                    this._cupo = value;
                }
            }
        }
    }
}
