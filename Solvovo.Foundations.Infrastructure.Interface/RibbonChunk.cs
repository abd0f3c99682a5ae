using System.Collections.Generic;
using System.Windows.Forms;


namespace Solvovo.Foundations.Infrastructure.Interface
{
    public class RibbonChunk
    {
        private static readonly string HashAndEqualsSeparator = EncodedText.Decode("MQAyADMAIQBAACMA"); 
        private string _name; 
        private RibbonTab _tab; 
        private IList<RibbonChunkArea> _chunkAreas = 
            new List<RibbonChunkArea>(); 
        private IList<ToolStripItem> _officeMenuItems = 
            new List<ToolStripItem>(); 
        private ChunkLayoutStyle _layoutStyle; 

        public RibbonChunk(string name, RibbonTab tab, ChunkLayoutStyle layoutStyle) 
        {
            this._name = name;
            this._tab = tab;
            this._layoutStyle = layoutStyle; 
        }

        public IList<ToolStripItem> OfficeMenuItems
        {
            get { return _officeMenuItems; }
            set { _officeMenuItems = value; }
        }

        public string Name
        {
            get { return _name; }
        }

        public void AddChunkArea(RibbonChunkArea chunkArea)
        {
            _chunkAreas.Add(chunkArea); 
        }

        public void RemoveChunkArea(RibbonChunkArea chunkArea)
        {
            _chunkAreas.Remove(chunkArea); 
        }

        public IList<RibbonChunkArea> GetChunkAreas()
        {
            return new List<RibbonChunkArea>(_chunkAreas); 
        }

        public override int GetHashCode()
        {
            return (_tab.Name + HashAndEqualsSeparator + _name).GetHashCode(); 
        }

        public override bool Equals(object obj)
        {
            RibbonChunk other = obj as RibbonChunk;
            return other != null && (other._tab.Name + HashAndEqualsSeparator + other._name) == (_tab.Name + HashAndEqualsSeparator + _name); 
        }
    }
}
