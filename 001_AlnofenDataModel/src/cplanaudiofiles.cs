/*
 * Audio file entity for commercial planning that also acts as an audio item. It carries the file's
 * location, duration, mix and fade, and its links to voices, campaigns and playlists. Most audio
 * item members return fixed values and ignore writes, so the playback side mainly sees name, mix
 * and the fade override. FadeOutDataTimeLength must be called before FadeOutData is read for the
 * override to take effect. CPlanCampagne finds an owning campaign by searching the three campaign
 * collections and then the rotating-block entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alnofen.DataModel.Interfaces;

namespace Alnofen.DataModel
{
    public class cplanaudiofiles : IDataEntitie, Alnofen.DataModel.Interfaces.IAudioItem
    {
        public cplanaudiofiles()
        {
            // Every collection starts empty, so a new instance can be counted or enumerated, for
            // example by CPlanCampagne, without a null check.
            this.cplancampagnes_rotateblock = new HashSet<cplancampagnes_rotateblock>();
            this.cplancampagnes = new HashSet<cplancampagnes>();
            this.cplancampagnes1 = new HashSet<cplancampagnes>();
            this.cplancampagnes2 = new HashSet<cplancampagnes>();
            this.playlistcommercialblockitems = new HashSet<playlistcommercialblockitems>();
            this.tijdsein_playlistitem = new HashSet<tijdsein_playlistitem>();
        }

        public Guid id { get; set; }
        public string name { get; set; }
        public Guid? cplanvoices_id { get; set; }
        public bool active { get; set; }
        public string componist { get; set; }
        public string producent { get; set; }
        public string isrccode { get; set; }
        public string catalognummer { get; set; }
        public int mix { get; set; }
        public string sounddisk { get; set; }
        public string soundpath { get; set; }
        public string soundfile { get; set; }
        public int duration { get; set; }
        // The item's fade row, which the audio item loaders include.
        public Nullable<System.Guid> fade { get; set; }
        public virtual digitalfade digitalfade { get; set; }
        public string peakfilename { get; set; }
        public string checksum { get; set; }
        public int record_status { get; set; }

        public virtual cplanvoices cplanvoices { get; set; }
        public virtual ICollection<cplancampagnes_rotateblock> cplancampagnes_rotateblock { get; set; }
        public virtual ICollection<cplancampagnes> cplancampagnes { get; set; }
        /// <summary>
        /// CPlanCampagne searches the three campaign collections in the order they are declared
        /// here.
        /// </summary>
        public virtual ICollection<cplancampagnes> cplancampagnes1 { get; set; }
        public virtual ICollection<cplancampagnes> cplancampagnes2 { get; set; }
        public virtual ICollection<playlistcommercialblockitems> playlistcommercialblockitems { get; set; }
        public virtual ICollection<tijdsein_playlistitem> tijdsein_playlistitem { get; set; }

        public bool AsAudioItemReady { get; set; }

        /// <summary>
        /// Set only through FadeOutDataTimeLength; while it is null, FadeOutData derives the length
        /// from mix.
        /// </summary>
        private int? _fadeouttimeoverride = null;

        /// <summary>
        /// Returns the voice only if its record_status is 1, otherwise null.
        /// </summary>
        public cplanvoices cplanvoicesIfAvailable { get { return cplanvoices == null || cplanvoices.record_status != 1 ? null : cplanvoices; } }

        public bool IsSet
        {
            get
            {
                // A file counts as set once soundfile is non-empty; soundpath and sounddisk are
                // not checked.
                return !string.IsNullOrEmpty(soundfile);
            }
        }

        public bool CheckOnRelation()
        {
            return true;
        }

        public override string ToString()
        {
            return name;
        }

        public static string GetPropertyForDisplay
        {
            get
            {
                return "name";
            }
        }

        /// <summary>
        /// Constant 0. The autostart, intro, outtro and cue members below also return 0 and discard
        /// any value assigned to them.
        /// </summary>
        public int sourceid
        {
            get { return 0; }
        }

        public string SourceIdentity
        {
            get { return "CPLANAF"; }
        }

        public int autostart
        {
            get { return 0; }
            set { }
        }

        public int intro
        {
            get { return 0; }
            set { }
        }

        public int outtro
        {
            get { return 0; }
            set { }
        }

        public int cue
        {
            get { return 0; }
            set { }
        }

        public string title
        {
            get { return name; }
            set { }
        }

        public IFadeData FadeOutData
        {
            // Always passes mix, and as the length passes the override if one is set, otherwise
            // the absolute mix: with mix -300 the length is 300, and after
            // FadeOutDataTimeLength(500) it is 500.
            get { if (_fadeouttimeoverride.HasValue) return new FadeData(mix, _fadeouttimeoverride.Value); else return new FadeData(mix, Math.Abs(mix)); }
        }

        public void FadeOutDataTimeLength(int pFadeOutTime)
        {
            // Nothing resets this back to null, so the override lasts for the life of the
            // instance.
            _fadeouttimeoverride = pFadeOutTime;
        }

        public TypeAudioItemsEnum TypeAudioItem
        {
            get { return TypeAudioItemsEnum.CplanAudiofile; }
            set { }
        }

        public int timesonair
        {
            get { return 0; }
            set { }
        }

        public DateTime lasttimeonair
        {
            get { return DateTime.MinValue; }
            set { }
        }

        public int? bitrate
        {
            get { return null; }
            set { }
        }

        public ICollection<streamsurls> streamsurls { get; set; }

        public cplancampagnes CPlanCampagne
        {
            get
            {
                // Returns the first campaign found, checking the collections in order and then
                // taking the campaign of the first rotating-block entry; it returns null when all
                // four are empty.
                if (this.cplancampagnes.Count > 0) return this.cplancampagnes.First();
                if (this.cplancampagnes1.Count > 0) return this.cplancampagnes1.First();
                if (this.cplancampagnes2.Count > 0) return this.cplancampagnes2.First();
                if (this.cplancampagnes_rotateblock.Count > 0) return this.cplancampagnes_rotateblock.First().cplancampagnes;
                else return null;
            }
        }
    }
}
