/*
 * User record made of private fields wrapped by public properties that pass values straight
 * through without checks. Most fields start upper-case and their properties lower-case, but
 * lastName and LastName are the reverse, so callers must use LastName.
 */
using System;

namespace NorriVo.Core.Entidades
{
    public class User
    {

        #region variables

        private int UserId;
        private int CompanyId;
        private int RollId;
        private string UserName;
        /// <summary>
        /// bool and int fields default to false and 0, so an unset isAdministrator, generate or
        /// state cannot be told from one that was set to those values.
        /// </summary>
        private bool IsAdministrator;
        private string Identification;
        private string Names;
        private string lastName;
        private bool Generate;
        /// <summary>
        /// password is returned exactly as it was assigned; nothing in this class transforms it.
        /// </summary>
        private string Password;
        private string Email;
        /// <summary>
        /// inactiveDate is a non-nullable DateTime, so having no date can only be expressed through
        /// DateTime.MinValue or some other chosen value.
        /// </summary>
        private DateTime InactiveDate;
        private int State;
        /// <summary>
        /// sucursalId and companyId are separate ints, and nothing here checks that the branch
        /// belongs to the company.
        /// </summary>
        private int SucursalId;

        #endregion
        public int userId
        {
            get { return UserId; }
            set { UserId = value; }
        }
        public int companyId
        {
            get { return CompanyId; }
            set { CompanyId = value; }
        }
        public int rollId
        {
            get { return RollId; }
            set { RollId = value; }
        }
        public string userName
        {
            get { return UserName; }
            set { UserName = value; }
        }
        public bool isAdministrator
        {
            get { return IsAdministrator; }
            set { IsAdministrator = value; }
        }
        public string identification
        {
            get { return Identification; }
            set { Identification = value; }
        }
        public string names
        {
            get { return Names; }
            set { Names = value; }
        }
        public string LastName
        {
            get { return lastName; }
            set { lastName = value; }
        }
        public bool generate
        {
            get { return Generate; }
            set { Generate = value; }
        }
        public string password
        {
            get { return Password; }
            set { Password = value; }
        }
        public string email
        {
            get { return Email; }
            set { Email = value; }
        }
        public DateTime inactiveDate
        {
            get { return InactiveDate; }
            set { InactiveDate = value; }
        }
        public int state
        {
            get { return State; }
            set { State = value; }
        }
        public int sucursalId
        {
            get { return SucursalId; }
            set { SucursalId = value; }
        }

    }
}
