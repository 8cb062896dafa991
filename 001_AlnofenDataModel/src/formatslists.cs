/*
 * A format row that points to its content through one of several nullable foreign keys, with
 * item_type telling which kind it is. Type casts the stored byte to ItemTypeEnum. ToString shows
 * the position followed by the first linked entity that is loaded. CheckOnRelation reports whether
 * playlist items were made from this row.
 */
namespace Alnofen.DataModel
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// One row of a format; item_type tells which of the linked entities the row stands for.
    /// </summary>
    public class formatslists : Interfaces.IDataEntitie
    {
        /// <summary>
        /// The item_type values as the API reads them; tijdsein (0) is no format row but marks time-signal items.
        /// </summary>
        public enum ItemTypeEnum
        {
            tijdsein = 0,
            BroadcastNotes = 1,
            FeedContents = 2,
            NewsContents = 3,
            CommercialBlock = 4,
            rebroadcasting = 5,
            Infoplan = 6,
            IPlanItems = 8,
            internet = 11
        }

        public formatslists()
        {
            this.playlistitems = new HashSet<playlistitems>();
        }

        public System.Guid id { get; set; }
        public System.Guid formats_id { get; set; }
        public byte item_type { get; set; }
        public byte active { get; set; }
        public int position { get; set; }
        public string formatdata { get; set; }
        public Nullable<System.Guid> syntaxen_id { get; set; }
        public Nullable<System.Guid> feeds_id { get; set; }
        public Nullable<System.Guid> newsitems_id { get; set; }
        public Nullable<System.Guid> cplancommercialblock_id { get; set; }
        public Nullable<System.Guid> infoplanblocks_id { get; set; }
        public Nullable<System.Guid> items_id { get; set; }
        public Nullable<System.Guid> streams_id { get; set; }

        public virtual formats formats { get; set; }
        public virtual syntaxen syntaxen { get; set; }
        public virtual feeds feeds { get; set; }
        public virtual newsitems newsitems { get; set; }
        public virtual cplancommercialblock cplancommercialblock { get; set; }
        public virtual infoplanblocks infoplanblocks { get; set; }
        public virtual items items { get; set; }
        public virtual streams streams { get; set; }
        public virtual ICollection<playlistitems> playlistitems { get; set; }

        /// <summary>
        /// No range check: 7, 9, 10 or any byte above 11 yields an ItemTypeEnum value with no name,
        /// for example (ItemTypeEnum)255.
        /// </summary>
        public ItemTypeEnum Type { get { return (ItemTypeEnum)item_type; } }

        public bool CheckOnRelation() { return playlistitems.Count > 0; }

        /// <summary>
        /// Position and the linked entity, for example "3: [commblock] ...".
        /// </summary>
        public override string ToString()
        {
            // Takes the first non-null navigation in this fixed order, syntaxen through streams;
            // if two are set, only the earlier one shows.
            object lItem = (object)syntaxen ?? (object)feeds ?? (object)newsitems ?? (object)cplancommercialblock ?? (object)infoplanblocks ?? (object)items ?? (object)streams;
            // With no linked entity the raw formatdata is shown: position 3 with formatdata "x"
            // gives "3: x".
            return string.Format("{0}: {1}", position, lItem?.ToString() ?? formatdata);
        }
    }
}
