using System;
using System.Collections.Generic;
using Solvovo.Foundations.FoundationBlocks.Actions;
using Solvovo.Foundations.FoundationBlocks.Security;

namespace Solvovo.Foundations.FoundationBlocks.Screens
{
    /// <summary>
    /// A named screen holding the actions it exposes and the roles allowed to open it.
    /// </summary>
    public class Screen : INameable
    {
        private Guid _id;
        private string _name;
        private List<FoundationAction> _actions;
        private List<Role> _rolesAllowed;
        private bool _isMaster;

        /// <summary>
        /// The body is empty, so Name stays null and Actions and Roles stay null until set.
        /// </summary>
        public Screen(string name)         
        {
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// No setter; the list can change only through its own methods or RegisterAction and
        /// RemoveAction.
        /// </summary>
        public List<FoundationAction> Actions
        {
            get { return _actions; }
        }

        public Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public List<Role> Roles
        {
            get { return _rolesAllowed; }
            set { _rolesAllowed = value; }
        }

        public bool IsMaster
        {
            get { return _isMaster; }
            set { _isMaster = value; }
        }

        /// <summary>
        /// These register and remove methods have empty bodies and leave the lists as they are.
        /// </summary>
        public void RegisterAction(FoundationAction action)
        {
        }

        public void RemoveAction(FoundationAction action)
        {
        }

        public void RegisterRole(Role role)
        {
        }

        public void RemoveRole(Role role)
        {
        }
    }
}
