using Alnofen.DataModel.Interfaces;
using System;
using System.Collections.Generic;

namespace Alnofen.DataModel
{
    public class copyrightdata : IDataEntitie
    {
        public copyrightdata()
        {
            // Starts digitaltracks empty so it is never null before EF loads it.
            this.digitaltracks = new HashSet<digitaltracks>();
        }

        public Guid id { get; set; }
        public string artist1 { get; set; }
        public string artist2 { get; set; }
        public string title { get; set; }
        public string comp1 { get; set; }
        public string comp2 { get; set; }
        public string arranger { get; set; }
        public string orcherstra { get; set; }
        public string conductor { get; set; }
        public string part { get; set; }
        public string execution { get; set; }
        public string sourcetitle { get; set; }
        public string sourcenr { get; set; }
        public Nullable<Guid> label { get; set; }
        public string catalognr { get; set; }
        public string isrccode { get; set; }
        public string capacitycode { get; set; }
        public string catmusic { get; set; }

        public virtual copyrightdatalabel copyrightdatalabel { get; set; }
        public virtual ICollection<digitaltracks> digitaltracks { get; set; }

        public bool CheckOnRelation()
        {
            return true;
        }
    }
}
