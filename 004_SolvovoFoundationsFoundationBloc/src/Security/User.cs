using System.Collections.Generic;

namespace Solvovo.Foundations.FoundationBlocks.Security
{
    /// <summary>
    /// A named user and the roles granted to it.
    /// </summary>
    public class User
    {
        private string _name;
        private List<Role> _roles;

        /// <summary>
        /// The body is empty, so Name and Roles stay null; Roles has no setter.
        /// </summary>
        public User(string name, List<Role> roles)
        {
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public List<Role> Roles
        {
            get { return _roles; }
        }

        public override string ToString()
        {
            return _name; 
        }
    }
}
