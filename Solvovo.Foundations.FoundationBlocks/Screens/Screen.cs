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
        /// A screen with a new Id and no actions or roles.
        /// </summary>
        public Screen(string name)         
        {
            _name = name;
            _id = Guid.NewGuid();
            _actions = new List<FoundationAction>();
            _rolesAllowed = new List<Role>();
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
        /// Adds the action once; an action with the same Id already held is not added again.
        /// </summary>
        public void RegisterAction(FoundationAction action)
        {
            if (!_actions.Exists(delegate(FoundationAction a) { return a.Id == action.Id; }))
                _actions.Add(action);
        }

        /// <summary>
        /// Removes the action with the same Id.
        /// </summary>
        public void RemoveAction(FoundationAction action)
        {
            _actions.RemoveAll(delegate(FoundationAction a) { return a.Id == action.Id; });
        }

        /// <summary>
        /// Allows the role once; a role of the same name already allowed is not added again.
        /// </summary>
        public void RegisterRole(Role role)
        {
            if (_rolesAllowed == null)
                _rolesAllowed = new List<Role>();
            if (!_rolesAllowed.Exists(delegate(Role r) { return r.Name == role.Name; }))
                _rolesAllowed.Add(role);
        }

        public void RemoveRole(Role role)
        {
            if (_rolesAllowed != null)
                _rolesAllowed.RemoveAll(delegate(Role r) { return r.Name == role.Name; });
        }
    }
}
