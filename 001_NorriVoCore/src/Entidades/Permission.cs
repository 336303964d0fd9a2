/*
 * Permission record made of private fields, each wrapped by a public property that only reads and
 * writes it, with no validation or change tracking. Each field's name differs from its property's
 * name only in the case of the first letter, so outside code sees the camelCase names.
 */
using System;

namespace NorriVo.Core.Entidades
{
    public class Permission
    {

        #region variables


        private int IdPermission;
        private string Name;
        private string Description;
        /// <summary>
        /// DateTime is a value type, so an unset creationDate or modificationDate reads as
        /// DateTime.MinValue rather than null.
        /// </summary>
        private DateTime CreationDate;
        private DateTime ModificationDate;
        private string CreationUser;
        private string ModificationUser;
        /// <summary>
        /// The category is held both as the numeric idPermissionCategory and as the text
        /// permissionCategory. Setting one does not update the other.
        /// </summary>
        private int IdPermissionCategory;
        private string PermissionCategory;
        private string TypePermission;

        #endregion
        public int idPermission
        {
            get { return IdPermission; }
            set { IdPermission = value; }
        }

        public string name
        {
            get { return Name; }
            set { Name = value; }
        }
        public string description
        {
            get { return Description; }
            set { Description = value; }
        }
        public DateTime creationDate
        {
            get { return CreationDate; }
            set { CreationDate = value; }
        }
        public DateTime modificationDate
        {
            get { return ModificationDate; }
            set { ModificationDate = value; }
        }
        public string creationUser
        {
            get { return CreationUser; }
            set { CreationUser = value; }
        }
        public string modificationUser
        {
            get { return ModificationUser; }
            set { ModificationUser = value; }
        }
        public int idPermissionCategory
        {
            get { return IdPermissionCategory; }
            set { IdPermissionCategory = value; }
        }
        public string permissionCategory
        {
            get { return PermissionCategory; }
            set { PermissionCategory = value; }
        }
        public string typePermission
        {
            get { return TypePermission; }
            set { TypePermission = value; }
        }
    }
}
