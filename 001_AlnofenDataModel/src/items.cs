/*
 * Entity for a format item that can also be handed out as an audio item. Besides its mapped
 * columns, it implements IFormatItem and IAudioItem, mostly with fixed getters and setters that
 * ignore their value, so intro, cue or timesonair always read 0 and writes to them are lost.
 * typeplay decides how the item plays and is read back through ItemsType and the enumPlaymode
 * values. The sound file fields, mix and duration are real stored properties.
 */
namespace Alnofen.DataModel
{
    using Alnofen.DataModel.Interfaces;
    using System;
    using System.Collections.Generic;

    public class items : IDataEntitie, IFormatItem, IAudioItem
    {
        #region Non-Database fields
        public bool AsAudioItemReady { get; set; }
        public string FullPath { get; set; }

        public bool IsSet
        {
            get
            {
                return !string.IsNullOrEmpty(soundfile);
            }
        }

        /// <summary>
        /// typeplay values: a random spot of the item, or a file chosen by the dynamic syntax (ItemsTypeEnum Random and Dynamic).
        /// </summary>
        public enum enumPlaymode
        {
            PlayItemMode = ItemsTypeEnum.Random,
            SyntaxMode = ItemsTypeEnum.Dynamic
        }

        /// <summary>
        /// This is a straight cast of typeplay with no range check, so a stored value not defined
        /// in ItemsTypeEnum comes back as that raw number.
        /// </summary>
        public ItemsTypeEnum ItemsType
        {
            get
            {
                return (ItemsTypeEnum)this.typeplay;
            }
        }

        public itemspots SelectedItemSpotsByRandom { get; set; }

        #endregion

        public override string ToString()
        {
            return !string.IsNullOrEmpty(this.name) ? this.name : "(item)";
        }

        #region IPlaylistItem Members

        /// <summary>
        /// Every item returns 0 and "ITEM", so all items share one source identity, unlike tracks,
        /// which get "T" plus their sourceid.
        /// </summary>
        public int sourceid
        {
            get { return 0; }
        }

        public string SourceIdentity
        {
            get { return "ITEM"; }
        }

        public string sounddisk { get; set; }
        public string soundpath { get; set; }
        public string soundfile { get; set; }
        /// <summary>
        /// The setter is empty, so assigned values are discarded and autostart always reads 0.
        /// </summary>
        public int autostart { get { return 0; } set{} }
        public int mix { get; set; }

        public int duration{get; set;}

        #endregion
        #region IAudioItem Members
        public int intro { get { return 0; }set { } }
        public int outtro { get { return 0; } set { } }
        public int cue { get { return 0; } set { } }

        /// <summary>
        /// Reading title gives name, and assigning title leaves name unchanged.
        /// </summary>
        public string title
        {
            get { return this.name; }
            set { }
        }
        public string peakfilename {
            get { return null; }
            set { }
        }

        public string checksum
        {
            get { return null; }
            set { }
        }


       
	    /// <summary>
	    /// Passes mix and its absolute value, so a mix of -500 yields FadeData(-500, 500).
	    /// </summary>
	    public IFadeData FadeOutData
	    {
            get
            {
                return new FadeData(this.mix, Math.Abs(this.mix));
            }
	    }

	   

        public TypeAudioItemsEnum TypeAudioItem { get => TypeAudioItemsEnum.Item; set => _ = value; }

        public int timesonair {
            get { return 0; }
            set { }
        }

        /// <summary>
        /// Reads DateTime.MinValue, the same value a track with no lasttimeonair reports through
        /// IAudioItem.
        /// </summary>
        public DateTime lasttimeonair {
            get { return DateTime.MinValue; }
            set { }
        }

	    public int? bitrate
	    {
            get { return null; }
            set { }
	    }

        #endregion

        public ICollection<streamsurls> streamsurls
        {
            get;
            set;
        }

        /// <summary>
        /// The three collections start empty so they can be added to before loading, while
        /// streamsurls is left null.
        /// </summary>
        public items()
        {
            this.itemspots = new HashSet<itemspots>();
            this.formatslists = new HashSet<formatslists>();
            this.playlistitems = new HashSet<playlistitems>();
        }

        public System.Guid id { get; set; }
        public bool active { get; set; }
        public int typeplay { get; set; }
        public string dynamic_path { get; set; }
        public string dynamic_fixname { get; set; }
        public string dynamic_syntax { get; set; }
        public string dynamic_fileeextension { get; set; }
        public Nullable<int> dynamic_mix { get; set; }
        public string name { get; set; }
        // The item's fade row, which the audio item loaders include.
        public Nullable<System.Guid> fade { get; set; }
        public virtual digitalfade digitalfade { get; set; }
        public virtual ICollection<itemspots> itemspots { get; set; }
        public virtual ICollection<formatslists> formatslists { get; set; }
        public virtual ICollection<playlistitems> playlistitems { get; set; }
    }
}
