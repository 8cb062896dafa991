using Alnofen.DataModel;
using Alnofen.DataModel.Interfaces;
using MongoDB.Bson;
using MongoDB.Bson.Serialization.Attributes;
using MongoDB.Driver;
using JalleRio.Alnofen.CarmenSystem.UC.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace JalleRio.Alnofen.CarmenSystem.RavenDB.DataModels
{

    public class Track : IDataEntitie, IAudioItem
    {
        /// <summary>
        /// Marked as the MongoDB document key; Browsable(false) here and on LastModified keeps both
        /// out of property grids.
        /// </summary>
        [BsonId]
        [Browsable(false)]
        public Guid id { get; set; }

        [Browsable(false)]
        public DateTime LastModified { get; set; }
        /// <summary>
        /// False when Soundfile is null or empty; the other sound fields are not checked.
        /// </summary>
        public bool IsSet => !string.IsNullOrEmpty(Soundfile);

        /// <summary>
        /// Several descriptive texts below have an Id partner: artist, language, tempo, mood,
        /// nationality, voice, track type, genres and subgenres. For these SetValues writes only
        /// the Id to the entity, never the text.
        /// </summary>
        public string Artist { get; set; }
        public Guid ArtistId { get; set; } //ArtistId

        public string Artist2 { get; set; }
        public Guid? Artist2Id { get; set; } //ArtistId



        public Guid FadeId { get; set; }

        public string Title { get; set; }

        public string Language { get; set; }

        public Guid? LanguageId { get; set; }

        public string Tempo { get; set; }
        public Guid? TempoId { get; set; }

        public string Mood { get; set; }
        public Guid? MoodId { get; set; }

        public string Nationality { get; set; }
        public Guid? NationalityId { get; set; }

        public string Voice { get; set; }
        public Guid? VoiceId { get; set; }

        public int Year { get; set; }

        public int PlaydurationInMs { get; set; }

        public string TrackType { get; set; }
        public Guid? TrackTypeId { get; set; }

        public string Genre1 { get; set; }
        public Guid? Genre1Id { get; set; }

        public string Genre2 { get; set; }
        public Guid? Genre2Id { get; set; }

        public string Genre3 { get; set; }
        public Guid? Genre3Id { get; set; }

        public string Subgenre1 { get; set; }
        public Guid? Subgenre1Id { get; set; }

        public string Subgenre2 { get; set; }
        public Guid? Subgenre2Id { get; set; }

        public string Subgenre3 { get; set; }
        public Guid? Subgenre3Id { get; set; } 

        public DateTime Importdate { get; set; } //Importdate


        public int Timesonair { get; set; }
        public DateTime? Lasttimeonair { get; set; }

        public string Comment { get; set; } //Comment


        public string Sounddisk { get; set; } //Sounddisk
        public string Soundpath { get; set; } //Soundpath
        public string Soundfile { get; set; } //Soundfile

        public int Intro { get; set; } //intro
        public int Cue { get; set; }//Cue
        public int Outtro { get; set; } //Outtro
        public int Mix { get; set; } //mix
        public int Autostart { get; set; }

        public int Startref { get; set; }
        public int Stopref { get; set; }
        public int Score { get; set; } //Score

        public byte[] Waveimage { get; set; } //Waveimage
        public string Filecheck { get; set; } //Filecheck

        public string Strmonday { get; set; } //Strmonday
        public string Strtuesday { get; set; } //Strtuesday
        public string Strwednesday { get; set; } //Strwednesday
        public string Strthursday { get; set; } //Strthursday
        public string Strfriday { get; set; } //Strfriday
        public string Strsaturday { get; set; } //Strsaturday
        public string Strsunday { get; set; } //Strsunday
        public string Strmonth { get; set; } //Strmonth


        public int Hourseperation { get; set; } //Hourseperation
        /// <summary>
        /// Bit field read by the Use* properties: 0x01 automation, 0x02 live modes, 0x04 opener,
        /// 0x08 UseAsPromoVolger, 0x10 UseAsUitvulTune. For example 0x05 turns on UseInAutomation
        /// and UseAsOpener and leaves the rest off; higher bits are copied to the entity but not
        /// read here.
        /// </summary>
        public byte Settings { get; set; } //Settings

        public int Duration { get; set; } //Duration
        public string Peakfilename { get; set; } //Peakfilename
        public string Checksum { get; set; } //Checksum

        public string Rdstitle { get; set; } //Rdstitle
        public string Rdsartist { get; set; } //Rdsartist
        public string Webtitle { get; set; } //Webtitle
        public string Webartist { get; set; } //Webartist
        public bool? Request { get; set; } //Request
        public int? Requestmax { get; set; } //Requestmax
        public int? Requesthourswait { get; set; } //Requesthourswait
        public int? Bmp { get; set; } //Bmp

        public int? Bitrate { get; set; } //Bitrate
        public string Infourlsonginfo { get; set; } //Infourlsonginfo



        public int Voicetrackintro { get; set; } //Voicetrackintro
        public Int32 Sourceid { get; set; } //sourceid

        /// <summary>
        /// In SetValues these are matched to the entity's keywords by id only, and the list must
        /// not be null there.
        /// </summary>
        public List<ListEntity> Keywords { get; set; }

        public CopyrightData Copyrightdata { get; set; }

        public DateTime CreateDateTime { get; set; } //Createdatetimelocal
        public DateTime LastestPlayDateTime { get; set; } //Latestplaydatetimelocal

        public bool AsAudioItemReady { get; set; }

        #region compatibilityIAudioItem
        /// <summary>
        /// Each lowercase member in this region reads and writes the PascalCase property of the
        /// same name, so both spellings always hold one value.
        /// </summary>
        public int sourceid
        {
            get => Sourceid; set
            {
                Sourceid = value;
            }
        }

        /// <summary>
        /// Prefixes the source id with T, so sourceid 42 gives "T42".
        /// </summary>
        public string SourceIdentity => string.Format("T{0}", sourceid.ToString());

        public string sounddisk
        {
            get => Sounddisk; set
            {
                Sounddisk = value;
            }
        }
        public string soundpath
        {
            get => Soundpath; set
            {
                Soundpath = value;
            }
        }
        public string soundfile
        {
            get => Soundfile;
            set
            {
                Soundfile = value;
            }
        }

        public int autostart
        {
            get => Autostart;
            set
            {
                Autostart = value;
            }
        }
        public int mix
        {
            get => Mix; set
            {
                Mix = value;
            }
        }
        public int duration
        {
            get => Duration; set
            {
                Duration = value;
            }
        }
        public int intro
        {
            get => Intro; set
            {
                Intro = value;
            }
        }
        public int outtro
        {
            get => Outtro; set
            {
                Outtro = value;
            }
        }
        public int cue
        {
            get => Cue; set
            {
                Cue = value;
            }
        }
        public string title
        {
            get => Title; set
            {
                Title = value;
            }
        }
        public string peakfilename
        {
            get => Peakfilename;
            set
            {
                Peakfilename = value;
            }
        }
        public string checksum
        {
            get => Checksum;
            set
            {
                Checksum = value;
            }
        }
        /// <summary>
        /// Always a new FadeData(0, 0), whatever FadeId holds.
        /// </summary>
        public IFadeData FadeOutData => new FadeData(0, 0);
        /// <summary>
        /// Always reports Track; the setter ignores the value.
        /// </summary>
        public TypeAudioItemsEnum TypeAudioItem { get => TypeAudioItemsEnum.Track; set { } }

        public int timesonair
        {
            get => Timesonair; set
            {
                Timesonair = value;
            }
        }
        /// <summary>
        /// Reads a missing Lasttimeonair as DateTime.MinValue. Writing through here always stores a
        /// value, so null can only be set on Lasttimeonair itself.
        /// </summary>
        public DateTime lasttimeonair
        {
            get => Lasttimeonair ?? DateTime.MinValue; set
            {
                Lasttimeonair = value;
            }
        }

        public int? bitrate
        {
            get => Bitrate; set
            {
                Bitrate = value;
            }
        }


        public ICollection<streamsurls> streamsurls { get; set; }
        public bool UseInLiveModes => (Settings & 0x02) == 0x02;

        public bool UseInAutomation => (Settings & 0x01) == 0x01;

        public bool UseAsPromoVolger => (Settings & 0x08) == 0x08;

        public bool UseAsUitvulTune => (Settings & 0x10) == 0x10;

        public bool UseAsOpener => (Settings & 0x04) == 0x04;
        #endregion

        public void SetValues(ref digitaltracks track, AlnofenEntities dc)
        {
            //Waarden in onderstaande aanpassen
            track.artist1 = ArtistId; //artistid
            track.title = Title;
            // Narrowing casts: Year becomes a short, and further down Score and Hourseperation
            // become bytes, so values outside those ranges don't fit.
            track.year = (short)Year; //year
            // Stored as local time: a value of Kind Local is kept as is, and any other Kind is
            // treated as UTC and converted.
            track.importdate = Importdate.ToLocalTime(); //Importdate
            track.tracktype = TrackTypeId;
            track.artist2 = Artist2Id;
            track.fade = FadeId; //fade
            track.genre_1 = Genre1Id;  //genre_1
            track.genre_2 = Genre2Id;  //genre_2
            track.genre_3 = Genre3Id;  //genre_3
            track.language = LanguageId;
            track.mood = MoodId;
            track.nationality = NationalityId;
            track.tempo = TempoId;
            track.voice = VoiceId;

            track.comment = Comment; //Comment

            // Lowercase and PascalCase sources are interchangeable here, since the lowercase
            // members pass straight through.
            track.sounddisk = sounddisk; //Sounddisk
            track.soundpath = Soundpath; //Soundpath
            track.soundfile = soundfile; //soundfile


            track.intro = intro; //intro
            track.cue = cue;//Cue
            track.outtro = outtro; //Outtro
            track.mix = mix; //mix
            track.autostart = autostart;
            track.startref = Startref;
            track.stopref = Stopref;
            track.score = (byte)Score; //Score
            track.waveimage = Waveimage; //Waveimage
            track.filecheck = Filecheck; //Filecheck
            track.strmonday = Strmonday; //Strmonday
            track.strtuesday = Strtuesday; //Strtuesday
            track.strwednesday = Strwednesday; //Strwednesday
            track.strthursday = Strthursday; //Strthursday
            track.strfriday = Strfriday; //Strfriday
            track.strsaturday = Strsaturday; //Strsaturday
            track.strsunday = Strsunday; //Strsunday
            track.strmonth = Strmonth; //Strmonth
            track.hourseperation = (byte)Hourseperation; //Hourseperation
            track.settings = Settings; //Settings
            track.subgenre_1 = Subgenre1Id; //subgenre_1
            track.subgenre_2 = Subgenre2Id;  //subgenre_2
            track.subgenre_3 = Subgenre3Id;  //subgenre_3
            // duration comes from Duration, not from PlaydurationInMs; PlaydurationInMs isn't
            // written to the entity.
            track.duration = duration; //Duration
            track.peakfilename = peakfilename; //Peakfilename
            track.checksum = checksum; //Checksum
            track.rdstitle = Rdstitle; //Rdstitle
            track.rdsartist = Rdsartist; //Rdsartist
            track.webtitle = Webtitle; //Webtitle
            track.webartist = Webartist; //Webartist
            track.request = Request; //Request
            track.requestmax = Requestmax; //Requestmax
            track.requesthourswait = Requesthourswait; //Requesthourswait
            track.bmp = Bmp; //Bmp
            track.bitrate = bitrate; //Bitrate
            track.infourlsonginfo = Infourlsonginfo; //Infourlsonginfo


            track.voicetrackintro = Voicetrackintro; //Voicetrackintro
            track.sourceid = sourceid; //sourceid

            //Copyright
            track.copyrightdata.arranger = Copyrightdata.arranger;
            track.copyrightdata.artist1 = Copyrightdata.artist1;
            track.copyrightdata.artist2 = Copyrightdata.artist2;
            track.copyrightdata.capacitycode = Copyrightdata.capacitycode;
            track.copyrightdata.catalognr = Copyrightdata.catalognr;
            track.copyrightdata.catmusic = Copyrightdata.catmusic;
            track.copyrightdata.comp1 = Copyrightdata.comp1;
            track.copyrightdata.comp2 = Copyrightdata.comp2;
            track.copyrightdata.conductor = Copyrightdata.conductor;
            track.copyrightdata.execution = Copyrightdata.execution;
            track.copyrightdata.sourcenr = Copyrightdata.sourcenr;
            track.copyrightdata.sourcetitle = Copyrightdata.sourcetitle;
            track.copyrightdata.isrccode = Copyrightdata.isrccode;
            track.copyrightdata.label = Copyrightdata.labelid;
            track.copyrightdata.orcherstra = Copyrightdata.orcherstra;
            track.copyrightdata.part = Copyrightdata.part;
            track.copyrightdata.title = Copyrightdata.title;

            //Keywords
            //Eerst verwijderen
            var keywordstoremove = track.keywords.ToList();
            // Works on a ToList snapshot so that removals from track.keywords don't disturb the
            // loop; entity keywords whose id is absent from Keywords are removed. Example: an
            // entity holding {A, B} with Keywords {B, C} loses A here and gains C below, and B is
            // left untouched.
            foreach (var k in keywordstoremove)
            {
                if (Keywords.Where(a => a.id == k.id).FirstOrDefault() == null)
                {
                    track.keywords.Remove(k);
                }
            }

            //Dan toevoegen
            foreach (var le in Keywords)
            {
                if (track.keywords.Where(a => a.id == le.id).FirstOrDefault() == null)
                {
                    // Adds the context's own keyword entity, not the ListEntity; First throws if
                    // dc.keywords has no row with that id.
                    track.keywords.Add(dc.keywords.Where(a => a.id == le.id).First());
                }
            }

        }

        /// <summary>
        /// The tracks of the content database (collection Tracks of database carmen) that match the
        /// filter and the search text, sorted. The text is looked for, ignoring case, in Artist,
        /// Title and Year (Title only with pTitleOnly), as a whole word with pExactText; with
        /// pMinimumTextLength a text under three characters is ignored when there is no filter.
        /// A given index key replaces the collection's indexes. Tracks of the keep type (BewaarIn)
        /// are left out unless pIncludeBewaarTracks.
        /// </summary>
        public static RavenDB.DataRepositories.DataSetTracks GetTracks(bool pExactText, bool pTitleOnly, string pText, SortDefinition<Track> pSort, FilterDefinition<Track> pFilter, IndexKeysDefinition<Track> pIndexKey, bool pMinimumTextLength, bool pIncludeBewaarTracks)
        {
            // A MongoClient built without settings connects to the default local server, and a new
            // client is created on each call.
            IMongoCollection<Track> collection = new MongoClient().GetDatabase("carmen").GetCollection<Track>("Tracks");
            if (pIndexKey != null)
            {
                // Runs on every call that passes a key: DropAll removes all indexes except the one
                // on _id, and the given key becomes the only other index.
                collection.Indexes.DropAll();
                collection.Indexes.CreateOne(new CreateIndexModel<Track>(pIndexKey));
            }
            var builder = Builders<Track>.Filter;
            // A null pFilter becomes an empty filter that matches every document.
            FilterDefinition<Track> filter = pFilter ?? builder.Empty;
            string text = (pText ?? string.Empty).Trim();
            // The text is skipped when it is empty after trimming. It is also skipped when
            // pMinimumTextLength is set, it has fewer than three characters and no filter was
            // given. Example: "ab" with pMinimumTextLength and no filter returns every track,
            // still minus keep types; with a filter, "ab" is searched.
            if (text.Length > 0 && !(pMinimumTextLength && text.Length < 3 && pFilter == null))
            {
                // Escape makes characters such as '.' or '(' match literally, and the "i" option
                // ignores case. With pExactText the ^ and $ anchors require the whole field to
                // equal the text; otherwise the text may appear anywhere in the field.
                var regex = new BsonRegularExpression(pExactText ? "^" + System.Text.RegularExpressions.Regex.Escape(text) + "$" : System.Text.RegularExpressions.Regex.Escape(text), "i");
                // The text condition is ANDed with the given filter, and Year is named by its
                // field string rather than by a lambda.
                filter &= pTitleOnly ? builder.Regex(a => a.Title, regex) : builder.Regex(a => a.Artist, regex) | builder.Regex(a => a.Title, regex) | builder.Regex("Year", regex);
            }
            if (!pIncludeBewaarTracks)
            {
                // The entity context is opened only to find the keep type ids and is disposed
                // before the Mongo query runs.
                using (var dc = new AlnofenEntities())
                {
                    byte bewaarIn = (byte)DigitalTrackTypeEnum.BewaarIn;
                    Guid?[] bewaar = dc.digitaltracktypes.Where(a => a.type == bewaarIn).Select(a => (Guid?)a.id).ToArray();
                    // No condition is added when no keep type exists. $nin also keeps tracks whose
                    // TrackTypeId is null or missing.
                    if (bewaar.Length > 0) filter &= builder.Nin(a => a.TrackTypeId, bewaar);
                }
            }
            // ToList runs the query and loads every match into memory before wrapping it in
            // DataSetTracks.
            return new RavenDB.DataRepositories.DataSetTracks(collection.Find(filter).Sort(pSort).ToList());
        }
    }
}
