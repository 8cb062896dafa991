/*
 * Artist lookup entity with two relation sets and two track sets, all started empty by the
 * constructor. CheckOnRelation reports whether either track set holds any track, and CompareTo
 * orders artists by name.
 */
namespace Alnofen.DataModel
{
    using System;
    using System.Collections.Generic;

    public class digitalartist : Interfaces.IDataEntitie, IComparable
    {
        public digitalartist()
        {
            this.digitalartist_relations = new HashSet<digitalartist_relations>();
            this.digitalartist_relations1 = new HashSet<digitalartist_relations>();
            this.digitaltracks = new HashSet<digitaltracks>();
            this.digitaltracks1 = new HashSet<digitaltracks>();
        }

        public System.Guid id { get; set; }
        public string artist { get; set; }

        public virtual ICollection<digitalartist_relations> digitalartist_relations { get; set; }
        public virtual ICollection<digitalartist_relations> digitalartist_relations1 { get; set; }
        public virtual ICollection<digitaltracks> digitaltracks { get; set; }
        public virtual ICollection<digitaltracks> digitaltracks1 { get; set; }

        #region IDataEntitie standaard
        public bool CheckOnRelation() { if (digitaltracks.Count > 0 || digitaltracks1.Count > 0) return true; else return false; }

        public override string ToString() { return artist; }

        public static string GetPropertyForDisplay { get { return "artist"; } }

        public int CompareTo(object obj)
        {
            // Compares the other artist's name against this one, so sorting runs descending. With
            // this as "Abba" and obj as "Zappa", "Zappa".CompareTo("Abba") is positive, so Abba
            // sorts after Zappa. obj must be a digitalartist.
            return ((digitalartist)obj).artist.CompareTo(artist);
        }
        #endregion
    }

}
