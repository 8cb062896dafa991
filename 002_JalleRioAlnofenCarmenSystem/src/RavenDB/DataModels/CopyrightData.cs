using JalleRio.Alnofen.CarmenSystem.UC.Models;
using System;
using Alnofen.DataModel.Interfaces;

namespace JalleRio.Alnofen.CarmenSystem.RavenDB.DataModels
{
    public class CopyrightData
    {
      
        public Guid id { get; set; }

        public string comp1 { get; set; }
        public string arranger { get; set; }

        public String artist1 { get; set; }

        public string artist2 { get; set; }
        public string sourcenr { get; set; }
        public string sourcetitle { get; set; }

        public string capacitycode { get; set; }
        public string catalognr { get; set; }
        public string catmusic { get; set; }
        public string comp2 { get; set; }
        public string conductor { get; set; }
        public string execution { get; set; }
        public string isrccode { get; set; }
        public string label { get; set; }
        public Guid? labelid { get; set; }
        public string orcherstra { get; set; }
        public string part { get; set; }
        public string title { get; set; }

        public CopyrightData()
        {
        }
    }
}
