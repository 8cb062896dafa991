/*
 * Entity for a numbered commercial block that links to three optional pingle records and to the
 * schemas, settings, format lists, playlists, playlist items and time-signal blocks using it. The
 * constructor fills every collection with an empty HashSet, so navigation code can add to or
 * enumerate them without null checks. Display text comes from ToString, and both Description and
 * the static GetPropertyForDisplay name point to it. The three Available getters filter the pingle
 * links by record status.
 */
namespace Alnofen.DataModel
{
    using System;
    using System.Collections.Generic;

    public class cplancommercialblock : Interfaces.IDataEntitie, Interfaces.IFormatItem
    {
        public cplancommercialblock()
        {
            this.cplanschema = new HashSet<cplanschema>();
            this.cplansettings = new HashSet<cplansettings>();
            this.formatslists = new HashSet<formatslists>();
            this.playlistcommercialblock = new HashSet<playlistcommercialblock>();
            this.playlistitems = new HashSet<playlistitems>();
            this.tijdsein_blok = new HashSet<tijdsein_blok>();
        }

        public System.Guid id { get; set; }
        /// <summary>
        /// Stored as a byte, so block numbers range from 0 to 255. Both display strings print it: 3
        /// gives "Commercial Block 3" and "Blok 3".
        /// </summary>
        public byte number { get; set; }
        public int formatposition { get; set; }
        public Nullable<int> maxlength { get; set; }
        public Nullable<System.Guid> open_cplanpingle_id { get; set; }
        public Nullable<System.Guid> middle_cplanpingle_id { get; set; }
        public Nullable<System.Guid> close_cplanpingle_id { get; set; }
        public Nullable<bool> maxlengthenabled { get; set; }

        public virtual cplanpingles cplanpingles { get; set; }
        public virtual cplanpingles cplanpingles1 { get; set; }
        public virtual cplanpingles cplanpingles2 { get; set; }
        public virtual ICollection<cplanschema> cplanschema { get; set; }
        public virtual ICollection<cplansettings> cplansettings { get; set; }
        public virtual ICollection<formatslists> formatslists { get; set; }
        public virtual ICollection<playlistcommercialblock> playlistcommercialblock { get; set; }
        public virtual ICollection<playlistitems> playlistitems { get; set; }
        public virtual ICollection<tijdsein_blok> tijdsein_blok { get; set; }

        /// <summary>
        /// Always reports true, unlike the digital entities, whose check depends on linked tracks.
        /// </summary>
        public bool CheckOnRelation() { return true; }

        public override string ToString()
        {
            return string.Format("Commercial Block {0}", number);
        }

        public string Description { get { return ToString(); } }
        public string ShortDescription { get { return string.Format("Blok {0}",number); } }
        /// <summary>
        /// Names the Description property as a string, so this string must change if that property
        /// is renamed.
        /// </summary>
        public static string GetPropertyForDisplay { get { return "Description"; } }

        /// <summary>
        /// Each of these getters returns the linked pingle only when it is present and its
        /// record_status equals RecordStatus.Available. A missing or non-available pingle yields
        /// null.
        /// </summary>
        public cplanpingles cplanpinglesStartAvailable { get { return cplanpingles != null && cplanpingles.record_status == (int)Interfaces.RecordStatus.Available ? cplanpingles : (cplanpingles)null; } }
        public cplanpingles cplanpinglesBetweenAvailable { get { return cplanpingles1 != null && cplanpingles1.record_status == (int)Interfaces.RecordStatus.Available ? cplanpingles1 : (cplanpingles)null; } }
        public cplanpingles cplanpinglesLastAvailable { get { return cplanpingles2 != null && cplanpingles2.record_status == (int)Interfaces.RecordStatus.Available ? cplanpingles2 : (cplanpingles)null; } }
    }
}
