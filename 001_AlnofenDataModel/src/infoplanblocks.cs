/*
 * Ties an info plan block to three optional pingles through their foreign keys and lists where the
 * block is planned and used. PingelStart, PingelMiddle and PingelClose return the navigations
 * infoplanpingles, infoplanpingles1 and infoplanpingles2, in that order, for IFormatItem and
 * ITijdseinBlokItem.
 */
namespace Alnofen.DataModel
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Info plan block, numbered 1 to 10, with its opening, between and closing pingles.
    /// </summary>
    public class infoplanblocks : Interfaces.IDataEntitie, Interfaces.IFormatItem, Interfaces.ITijdseinBlokItem
    {
        public infoplanblocks()
        {
            this.playlistinfoplan = new HashSet<playlistinfoplan>();
            this.formatslists = new HashSet<formatslists>();
        }

        public System.Guid id { get; set; }
        public byte number { get; set; }
        public Nullable<System.Guid> open_infoplanpingle_id { get; set; }
        public Nullable<System.Guid> middle_infoplanpingle_id { get; set; }
        public Nullable<System.Guid> close_infoplanpingle_id { get; set; }

        public virtual infoplanpingles infoplanpingles { get; set; }
        public virtual infoplanpingles infoplanpingles1 { get; set; }
        public virtual infoplanpingles infoplanpingles2 { get; set; }
        public virtual ICollection<playlistinfoplan> playlistinfoplan { get; set; }
        public virtual ICollection<formatslists> formatslists { get; set; }

        public infoplanpingles PingelStart { get { return infoplanpingles; } }
        public infoplanpingles PingelMiddle { get { return infoplanpingles1; } }
        public infoplanpingles PingelClose { get { return infoplanpingles2; } }

        /// <summary>
        /// Only playlistinfoplan entries count as use; formatslists rows that reference the block
        /// do not.
        /// </summary>
        public bool CheckOnRelation() { return playlistinfoplan.Count > 0; }

        /// <summary>
        /// Number 4 gives "Info blok #4".
        /// </summary>
        public override string ToString() { return string.Format("Info blok #{0}", number); }
    }
}
