namespace Alnofen.DataModel
{
    using Alnofen.DataModel.Interfaces;
    using System;
    using System.Collections.Generic;
    
    public class digitaltracks : IDataEntitie, IPlaylistItem, IAudioItem
    {
        /// <summary>
        /// Both collections start as empty sets, so a new track can have items added and counted
        /// before anything is loaded for it.
        /// </summary>
        public digitaltracks()
        {
            this.playlistitems = new HashSet<playlistitems>();
            this.keywords = new HashSet<keywords>();
        }
    
        public System.Guid id { get; set; }
        public string title { get; set; }
        public short year { get; set; }
        public System.DateTime importdate { get; set; }
        public int timesonair { get; set; }
        public Nullable<System.DateTime> lasttimeonair { get; set; }
        public Nullable<System.Guid> tracktype { get; set; }
        /// <summary>
        /// Unlike most keys here, artist1 and fade are not nullable, so every row carries a value
        /// for them.
        /// </summary>
        public System.Guid artist1 { get; set; }
        public Nullable<System.Guid> artist2 { get; set; }
        public System.Guid fade { get; set; }
        public Nullable<System.Guid> genre_1 { get; set; }
        public Nullable<System.Guid> genre_2 { get; set; }
        public Nullable<System.Guid> genre_3 { get; set; }
        public Nullable<System.Guid> language { get; set; }
        public Nullable<System.Guid> mood { get; set; }
        public Nullable<System.Guid> nationality { get; set; }
        public Nullable<System.Guid> tempo { get; set; }
        public Nullable<System.Guid> voice { get; set; }
        public string comment { get; set; }
        public string sounddisk { get; set; }
        public string soundpath { get; set; }
        public string soundfile { get; set; }
        /// <summary>
        /// The intro, cue, outtro, mix and other marker columns are plain ints; of these, only mix
        /// is read by this class, in FadeOutData.
        /// </summary>
        public int intro { get; set; }
        public int cue { get; set; }
        public int outtro { get; set; }
        public int mix { get; set; }
        public int autostart { get; set; }
        public int startref { get; set; }
        public int stopref { get; set; }
        public byte score { get; set; }
        public byte[] waveimage { get; set; }
        public string filecheck { get; set; }
        /// <summary>
        /// There is one string per weekday plus strmonth; GetColumnNameOfDayWeek maps a DayOfWeek
        /// to the matching property name.
        /// </summary>
        public string strmonday { get; set; }
        public string strtuesday { get; set; }
        public string strwednesday { get; set; }
        public string strthursday { get; set; }
        public string strfriday { get; set; }
        public string strsaturday { get; set; }
        public string strsunday { get; set; }
        public string strmonth { get; set; }
        public byte hourseperation { get; set; }
        public byte settings { get; set; }
        public Nullable<System.Guid> subgenre_1 { get; set; }
        public Nullable<System.Guid> subgenre_2 { get; set; }
        public Nullable<System.Guid> subgenre_3 { get; set; }
        public int duration { get; set; }
        public string peakfilename { get; set; }
        public string checksum { get; set; }
        public string rdstitle { get; set; }
        public string rdsartist { get; set; }
        public string webtitle { get; set; }
        public string webartist { get; set; }
        public Nullable<bool> request { get; set; }
        public Nullable<int> requestmax { get; set; }
        public Nullable<int> requesthourswait { get; set; }
        public Nullable<int> bmp { get; set; }
        public Nullable<int> bitrate { get; set; }
        public string infourlsonginfo { get; set; }
        public Nullable<System.Guid> copyright { get; set; }
        public int voicetrackintro { get; set; }
        public int sourceid { get; set; }

        public virtual copyrightdata copyrightdata { get; set; }
        public virtual digitalartist digitalartist { get; set; }
        public virtual digitalartist digitalartist1 { get; set; }
        public virtual digitalfade digitalfade { get; set; }
        public virtual digitalgenre digitalgenre { get; set; }
        public virtual digitalgenre digitalgenre1 { get; set; }
        public virtual digitalgenre digitalgenre2 { get; set; }
        public virtual digitallanguage digitallanguage { get; set; }
        public virtual digitalmood digitalmood { get; set; }
        public virtual digitalnationality digitalnationality { get; set; }
        public virtual digitalsubgenre digitalsubgenre { get; set; }
        public virtual digitalsubgenre digitalsubgenre1 { get; set; }
        public virtual digitalsubgenre digitalsubgenre2 { get; set; }
        public virtual digitaltempo digitaltempo { get; set; }
        public virtual digitaltracktypes digitaltracktypes { get; set; }
        public virtual digitalvoice digitalvoice { get; set; }
        public virtual ICollection<playlistitems> playlistitems { get; set; }
        public virtual ICollection<keywords> keywords { get; set; }

        #region Non-Database fields
        public bool AsAudioItemReady { get; set; }

        /// <summary>
        /// True only when soundfile holds a non-empty name; the disk and path columns are not
        /// checked.
        /// </summary>
        public bool IsSet
        {
            get
            {
                return !string.IsNullOrEmpty(soundfile);
            }
        }

        #endregion

        #region Class Methods
        /// <summary>
        /// Returns the name of the weekday string property rather than its value, so callers can
        /// pick that column by name; DayOfWeek.Friday gives "strfriday". A value outside the seven
        /// defined days, such as (DayOfWeek)9, falls to default and returns null.
        /// </summary>
        public static String GetColumnNameOfDayWeek(DayOfWeek DayWeek)
        {
            switch (DayWeek)
            {
                case DayOfWeek.Monday:
                    return "strmonday";
                case DayOfWeek.Tuesday:
                    return "strtuesday";
                case DayOfWeek.Wednesday:
                    return "strwednesday";
                case DayOfWeek.Thursday:
                    return "strthursday";
                case DayOfWeek.Friday:
                    return "strfriday";
                case DayOfWeek.Saturday:
                    return "strsaturday";
                case DayOfWeek.Sunday:
                    return "strsunday";
                default:
                    return null;
            }
        }

        /// <summary>
        /// The lookup types answer true only when tracks reference them, but a track answers true
        /// whatever its playlist items or keywords hold.
        /// </summary>
        public bool CheckOnRelation()
        {
            // Digital tracks kunnen niet worden verwdijderd (er vindt wel een 'archiveren' plaats waar deze wel uit de database wordt verwijderd)
            return true;
        }


        /// <summary>
        /// Runs all three checks, and each failure overwrites pError, so the message returned is
        /// the last one that failed. With an empty title and no fade row, the result is false and
        /// pError holds the fade message. The method returns true only when pError is still null or
        /// empty after every check.
        /// </summary>
        public bool Validate(out string pError)
        {
            pError = null;

            if (string.IsNullOrEmpty(title)) pError = "Geen titel.";
            if (digitalartist == null) pError = "Geen uitvoerende.";
            if (digitalfade == null) pError = "Geen fade tijd.";

            return String.IsNullOrEmpty(pError);
        }

        /// <summary>
        /// Formats as "artist - title", substituting placeholder text for a missing artist row or
        /// an empty title; no artist and title "Intro" give "geen artiest - Intro".
        /// </summary>
        override public String ToString()
        {
            return String.Format("{0} - {1}",
                digitalartist != null ? digitalartist.ToString() : "geen artiest",
                String.IsNullOrEmpty(title) ? "geen title" : title
            );
        }

        #endregion


	    #region IPlaylistItem Members

	    /// <summary>
	    /// Exposes the primary key under the interface's name.
	    /// </summary>
	    public Guid ID
	    {
		    get { return this.id; }
	    }

	    #endregion

	    #region IAudioItem Members

	    /// <summary>
	    /// Builds a new FadeData on each read from the mix column and the related fade row; when
	    /// digitalfade is null, null is what gets passed.
	    /// </summary>
	    public IFadeData FadeOutData
	    {
		    get
		    {
			    return new FadeData(mix, digitalfade);
		    }
	    }

	    #endregion

	    #region IPlaylistItem Members

	    /// <summary>
	    /// Prefixes the numeric source id with T, so sourceid 42 gives "T42"; items use the fixed
	    /// value "ITEM" instead.
	    /// </summary>
	    public string SourceIdentity
	    {
		    get { return string.Format("T{0}", this.sourceid.ToString()); }
	    }

        /// <summary>
        /// The getter always reports Tracks and the setter discards whatever is assigned, so the
        /// type cannot be changed through the interface.
        /// </summary>
        public TypeAudioItemsEnum TypeAudioItem { get => TypeAudioItemsEnum.Tracks; set => _ = value; }

	    #endregion

	    #region IAudioItem Members


	    /// <summary>
	    /// Explicit implementation, so the interface sees a non-nullable date while the mapped
	    /// column stays nullable. A null lasttimeonair reads as DateTime.MinValue, and any set
	    /// stores a non-null value.
	    /// </summary>
	    DateTime IAudioItem.lasttimeonair
	    {
		    get { return this.lasttimeonair.GetValueOrDefault(); }
		    set { this.lasttimeonair = value; }
	    }

	    #endregion

	    /// <summary>
	    /// The constructor does not set this, so it is null until something assigns it.
	    /// </summary>
	    public ICollection<streamsurls> streamsurls
	    {
		    get;
		    set;
	    }

        #region Columns View

        /// <summary>
        /// The read-only Columns View properties return string.Empty rather than null when the
        /// related row is missing; a track with no genre row gives an empty
        /// digitalgenre_description.
        /// </summary>
        public string digitalartist_artist
        {
            get
            {
                return this.digitalartist != null ? this.digitalartist.artist : string.Empty;
            }
        }

        public string digitalgenre_description
        {
            get
            {
                return this.digitalgenre != null ? this.digitalgenre.description : string.Empty;
            }
        }

        public string digitaltempo_description
        {
            get
            {
                return this.digitaltempo != null ? this.digitaltempo.description : string.Empty;
            }
        }

        public string digitaltracktype_description
        {
            get
            {
                return this.digitaltracktypes != null ? this.digitaltracktypes.description : string.Empty;
            }
        }

        public string copyrightdata_artist1
        {
            get
            {
                return this.copyrightdata != null ? this.copyrightdata.artist1 : string.Empty;
            }
            set
            {
                if (this.copyrightdata != null) this.copyrightdata.artist1 = value;
            }
        }

        public string copyrightdata_artist2
        {
            get
            {
                return this.copyrightdata != null ? this.copyrightdata.artist2 : string.Empty;
            }
            set
            {
                if (this.copyrightdata != null) this.copyrightdata.artist2 = value;
            }
        }

        public string copyrightdata_title
        {
            get
            {
                return this.copyrightdata != null ? this.copyrightdata.title : string.Empty;
            }
            set
            {
                if (this.copyrightdata != null) this.copyrightdata.title = value;
            }
        }

        public string copyrightdata_comp1
        {
            get
            {
                return this.copyrightdata != null ? this.copyrightdata.comp1 : string.Empty;
            }
            set
            {
                if (this.copyrightdata != null) this.copyrightdata.comp1 = value;
            }
        }

        public string copyrightdata_comp2
        {
            get
            {
                return this.copyrightdata != null ? this.copyrightdata.comp2 : string.Empty;
            }
            set
            {
                if (this.copyrightdata != null) this.copyrightdata.comp2 = value;
            }
        }

        public string copyrightdata_arranger
        {
            get
            {
                return this.copyrightdata != null ? this.copyrightdata.arranger : string.Empty;
            }
            set
            {
                if (this.copyrightdata != null) this.copyrightdata.arranger = value;
            }
        }

        public string copyrightdata_orcherstra
        {
            get
            {
                return this.copyrightdata != null ? this.copyrightdata.orcherstra : string.Empty;
            }
            set
            {
                if (this.copyrightdata != null) this.copyrightdata.orcherstra = value;
            }
        }

        public string copyrightdata_conductor
        {
            get
            {
                return this.copyrightdata != null ? this.copyrightdata.conductor : string.Empty;
            }
            set
            {
                if (this.copyrightdata != null) this.copyrightdata.conductor = value;
            }
        }

        public string copyrightdata_part
        {
            get
            {
                return this.copyrightdata != null ? this.copyrightdata.part : string.Empty;
            }
            set
            {
                if (this.copyrightdata != null) this.copyrightdata.part = value;
            }
        }

        public string copyrightdata_execution
        {
            get
            {
                return this.copyrightdata != null ? this.copyrightdata.execution : string.Empty;
            }
            set
            {
                if (this.copyrightdata != null) this.copyrightdata.execution = value;
            }
        }

        public string copyrightdata_sourcetitle
        {
            get
            {
                return this.copyrightdata != null ? this.copyrightdata.sourcetitle : string.Empty;
            }
            set
            {
                if (this.copyrightdata != null) this.copyrightdata.sourcetitle = value;
            }
        }

        public string copyrightdata_sourcenr
        {
            get
            {
                return this.copyrightdata != null ? this.copyrightdata.sourcenr : string.Empty;
            }
            set
            {
                if (this.copyrightdata != null) this.copyrightdata.sourcenr = value;
            }
        }

        public string copyrightdata_catalognr
        {
            get
            {
                return this.copyrightdata != null ? this.copyrightdata.catalognr : string.Empty;
            }
            set
            {
                if (this.copyrightdata != null) this.copyrightdata.catalognr = value;
            }
        }

        public string copyrightdata_isrccode
        {
            get
            {
                return this.copyrightdata != null ? this.copyrightdata.isrccode : string.Empty;
            }
            set
            {
                if (this.copyrightdata != null) this.copyrightdata.isrccode = value;
            }
        }

        public string copyrightdata_capacitycode
        {
            get
            {
                return this.copyrightdata != null ? this.copyrightdata.capacitycode : string.Empty;
            }
            set
            {
                if (this.copyrightdata != null) this.copyrightdata.capacitycode = value;
            }
        }

        public string copyrightdata_catmusic
        {
            get
            {
                return this.copyrightdata != null ? this.copyrightdata.catmusic : string.Empty;
            }
            set
            {
                if (this.copyrightdata != null) this.copyrightdata.catmusic = value;
            }
        }
        #endregion

    }
}
