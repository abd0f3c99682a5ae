using System.Collections.Generic;
using System.ComponentModel;

namespace Solvovo.Foundations.Infrastructure.Interface
{
    public class RibbonChunkArea
    {
        private string _name;
        private IList<Component> _components = new List<Component>();
        private int _rowCount;

        public RibbonChunkArea(string name, int rowCount)
        {
            this._name = name;
            this._rowCount = rowCount; 
        }

        public int RowCount
        {
            get { return _rowCount; }
        }

        public string Name
        {
            get { return _name; }
        }

        public void AddComponent(Component component)
        {
            _components.Add(component);
        }

        public void RemoveComponent(Component component)
        {
            _components.Remove(component); 
        }

        public IList<Component> GetComponents() 
        {
            return new List<Component>(_components);
        }

        public override int GetHashCode()
        {
            return _name.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            RibbonChunkArea other = obj as RibbonChunkArea;
            if (other != null)
                return _name == other._name;
            return _name == (obj as string);
        }
    }
}
