/*
 * Keeps an in-memory copy of tracks, jingles, artist play slots, artist relations and system track
 * types, loaded by LoadData through raw SQL, and picks tracks and jingles from it at random under
 * a list of conditions. LoadData must run before any query, since the lists are null until then
 * and the artist lists are filled only when a LastPlayUntil is given. Each condition becomes a
 * LINQ expression combined with PredicateBuilder. QueryTrack and QueryJingle first try the strict
 * conditions and fall back to the loose ones, then narrow by play hour, separation, type and
 * recent artists. ChangePlayTimeTrack, ChangeArtist and ChangePlayTimeJingle record placements so
 * later picks take them into account.
 */
using DataModel = Alnofen.DataModel;
using JalleRio.Alnofen.CarmenSystem.BusinessEntities;
using JalleRio.Alnofen.CarmenSystem.Configuration;
using JalleRio.Alnofen.CarmenSystem.Modules;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Expressions;

namespace JalleRio.Alnofen.CarmenSystem.Caching
{
    public class CacheObjects
    {
        /// <summary>
        /// Created on the first read of DefaultInstance and returned after that; the public
        /// constructor still allows other instances.
        /// </summary>
        private static CacheObjects _defaultInstance;
        /// <summary>
        /// Shared by every random pick in this class.
        /// </summary>
        private Random _randomizer;
        private List<JingleData> _jingleData;
        private List<TrackData> _trackData;
        private List<ArtistData> _artistData;
        /// <summary>
        /// Filled only when LoadData receives a LastPlayUntil other than DateTime.MinValue; the
        /// artist filter in QueryTrack and ChangeArtist read the artist lists.
        /// </summary>
        private List<DataModel.digitalartist_relations> _artistRelatedData;
        /// <summary>
        /// Only system track types; QueryTrack and RandomTrackForPanic look up the BewaarIn id
        /// here, and First throws if it isn't loaded.
        /// </summary>
        private List<TrackTypeData> _tracktypesData;

        public static CacheObjects DefaultInstance
        {
            get 
            { 
                if(_defaultInstance == null)
                {
                    _defaultInstance = new CacheObjects();
                }
                return _defaultInstance;
            }
        }

        /// <summary>
        /// Receives load progress as a whole percentage; per-row reports go out asynchronously
        /// through BeginInvoke and only when the percentage changes, the closing 100 synchronously.
        /// </summary>
        public event BuilderBusyPreparePlaylistGeneratorDelegate BuilderBusyPreparePlaylistGeneratorEvent;

        public CacheObjects()
        {
            _randomizer = new Random();
            // MinValue marks a cache that was never loaded.
            WhenLoaded = DateTime.MinValue;
        }

        /// <summary>
        /// Reads everything over one SqlConnection in a fixed order. Track types come first, since
        /// their BewaarStaging id is a parameter of the count and track queries. Then follow the
        /// progress total, tracks, artist slots and relations, the largest jingle separation and
        /// finally jingles, whose play window depends on it. Each run replaces the lists held.
        /// DateTime.MinValue skips play history: play times stay at MinValue and the artist lists
        /// aren't reloaded.
        /// </summary>
        public void LoadData(DateTime LastPlayUntil)
        {
            String con = null;

            //Connectiestring ophalen
            using (DataModel.AlnofenEntities entities = new DataModel.AlnofenEntities())
            {
                // Only the connection string is taken from the entity context; all reads below go
                // through SqlClient directly.
                con = entities.Database.Connection.ConnectionString;
            }


            //Data ophalen
            using (SqlConnection scon = new SqlConnection(con))
            {
                scon.Open();

                //Tracktypes ophalen
                _tracktypesData = new List<TrackTypeData>();
                // Only rows flagged as system track types are cached.
                String selectStatement = String.Format(@"SELECT id, type FROM digitaltracktypes WHERE systemtracktype = 1");
                using (SqlCommand cmd = new SqlCommand(selectStatement, scon))
                {
                    // Each reader is closed before the next command runs on the shared connection.
                    SqlDataReader dr = cmd.ExecuteReader();
                    while (dr.Read())
                    {
                        _tracktypesData.Add(new TrackTypeData()
                        {
                            id = dr.GetGuid(0),
                            Type = (DataModel.DigitalTrackTypeEnum)dr.GetByte(1)
                            
                        });
                    }
                    dr.Close();
                }

                //BewaarStaging id ophalen
                Guid bewaarStaginId = _tracktypesData.Where(a => a.Type == DataModel.DigitalTrackTypeEnum.BewaarStaging).First().id;

                //Totalen ophalen voor de voortgangsindicator
                Int32 total = 0;
                // Sums tracks outside the BewaarStaging type, jingles and artists into one row; it
                // is the denominator of the progress percentage.
                selectStatement = "SELECT (SELECT COUNT(*) FROM digitaltracks WHERE tracktype <> @tracktypeBewaarId) + (SELECT COUNT(*) FROM jingles) + (SELECT COUNT(*) FROM digitalartist) AS total";
                using (SqlCommand cmd = new SqlCommand(selectStatement, scon))
                {
                    cmd.Parameters.Add(new SqlParameter("@tracktypeBewaarId", bewaarStaginId));
                    total = Convert.ToInt32(cmd.ExecuteScalar());
                }

                // Starts at -1 so the first row read counts as 0; with a total of 200, the third
                // row gives current 2 and 1 percent.
                Int32 current = -1;
                Int32 oldPercentage = -1;
                Int32 percentage = 0;

                // Column order matters because the reader reads by index: 0-14 id, separation,
                // genres, attributes, year and score; 15 the settings bit byte; 16-22 Monday to
                // Sunday hour masks; 23 the month mask; 24-26 artists and type; 27-28 the two play
                // times filled in by the format below.
                selectStatement = @"SELECT digitaltracks.id, hourseperation,
			                    genre_1,genre_2,genre_3,
			                    subgenre_1,subgenre_2,subgenre_3,
			                    [language],tempo,voice,mood,nationality,
			                    [year],[score],[settings],
                                [strmonday],[strtuesday],[strwednesday],[strthursday],[strfriday],[strsaturday],[strsunday],[strmonth],
                                artist1, artist2,tracktype,
		                        {0}
		                    FROM 
		                      digitaltracks
                            WHERE
                                (tracktype IS NOT NULL AND tracktype != @tracktypeBewaarId)
                                ";

                // With LastPlayUntil set, each track gets its latest play in the hourseperation
                // hours before LastPlayUntil and its latest play in the hourseperation hours after
                // it. For example, LastPlayUntil 12:00 and separation 4 give windows 08:00-12:00
                // and 12:00-16:00. Without LastPlayUntil both columns are NULL.
                selectStatement = String.Format(selectStatement,
                    LastPlayUntil != DateTime.MinValue ?  @"(SELECT TOP 1 playlists.datehour    
                                    FROM (playlistitems INNER JOIN playlists ON playlists.id = playlistitems.id_playlist) 
			                        WHERE playlistitems.digitaltrack_id = digitaltracks.id
                                     AND (
                                        playlists.datehour >= DATEADD(hh, 0-digitaltracks.hourseperation, @lastPlayUntil) AND
										playlists.datehour <= @lastPlayUntil
									) 
			                        ORDER BY playlists.datehour DESC) AS LatestPlayTimeBefore,

									(SELECT TOP 1 playlists.datehour    
                                    FROM (playlistitems INNER JOIN playlists ON playlists.id = playlistitems.id_playlist) 
			                        WHERE playlistitems.digitaltrack_id = digitaltracks.id
                                     AND (
                                        playlists.datehour <= DATEADD(hh, digitaltracks.hourseperation, @lastPlayUntil) AND
										playlists.datehour >= @lastPlayUntil
									) 
			                        ORDER BY playlists.datehour DESC) AS LatestPlayTimeAfter " : "NULL as LatestPlayTimeBefore, NULL as LatestPlayTimeAfter ");


                _trackData = new List<TrackData>();
                using (SqlCommand cmd = new SqlCommand(selectStatement, scon))
                {
                    cmd.Parameters.Add(new SqlParameter("@tracktypeBewaarId", bewaarStaginId));
                    // The parameter is added only when the subqueries that use it were formatted
                    // into the statement.
                    if (LastPlayUntil != DateTime.MinValue)
                    {
                        cmd.Parameters.Add(new SqlParameter("@lastPlayUntil", LastPlayUntil));
                    }
                    SqlDataReader dr = cmd.ExecuteReader();
                    if (dr.HasRows)
                    {
                        while (dr.Read())
                        {
                            current += 1;
                            if (BuilderBusyPreparePlaylistGeneratorEvent != null)
                            {
                                // Decimal arithmetic then truncation, e.g. current 199 of total
                                // 400 gives 49.
                                percentage = (Int32)(((decimal)current * 100 / (decimal)total));
                                if (percentage != oldPercentage)
                                {
                                    oldPercentage = percentage;
                                    BuilderBusyPreparePlaylistGeneratorEvent.BeginInvoke(this, percentage, null, null);

                                }
                            }

                            // Artist1 is read without a null check and the track type through
                            // .Value, so both columns must hold a value in every loaded row; NULL
                            // play times become DateTime.MinValue.
                            TrackData track = new TrackData()
                            {
                                id = dr.GetGuid(0),
                                HourSeperation = dr.GetByte(1),
                                Genre_1 = GetGuid(dr, 2),
                                Genre_2 = GetGuid(dr, 3),
                                Genre_3 = GetGuid(dr, 4),
                                SubGenre_1 = GetGuid(dr, 5),
                                SubGenre_2 = GetGuid(dr, 6),
                                SubGenre_3 = GetGuid(dr, 7),
                                Language = GetGuid(dr, 8),
                                Tempo = GetGuid(dr, 9),
                                Voice = GetGuid(dr, 10),
                                Mood = GetGuid(dr, 11),
                                Nationality = GetGuid(dr, 12),
                                Year = dr.GetInt16(13),
                                Score = dr.GetByte(14),
                                MonthsPlay = dr.GetString(23),
                                Artist1 = dr.GetGuid(24),
                                Artist2 = GetGuid(dr, 25),
                                TrackType = GetGuid(dr, 26).Value,
                                LatestPlayTimeBefore = dr[27] == DBNull.Value ? DateTime.MinValue : dr.GetDateTime(27),
                                LatestPlayTimeAfter = dr[28] == DBNull.Value ? DateTime.MinValue : dr.GetDateTime(28),
                            };

                            // Masks are keyed by DayOfWeek so CanSelectedByDateTime can look them
                            // up by the play time's day.
                            track.WeekdayPlayHours.Add(DayOfWeek.Monday, dr.GetString(16));
                            track.WeekdayPlayHours.Add(DayOfWeek.Tuesday, dr.GetString(17));
                            track.WeekdayPlayHours.Add(DayOfWeek.Wednesday, dr.GetString(18));
                            track.WeekdayPlayHours.Add(DayOfWeek.Thursday, dr.GetString(19));
                            track.WeekdayPlayHours.Add(DayOfWeek.Friday, dr.GetString(20));
                            track.WeekdayPlayHours.Add(DayOfWeek.Saturday, dr.GetString(21));
                            track.WeekdayPlayHours.Add(DayOfWeek.Sunday, dr.GetString(22));

                            // The settings byte is a bit set: 0x1 automation use, 0x4 Opener, 0x8
                            // Volger; e.g. 13 (8+4+1) sets all three.
                            track.Opener = (dr.GetByte(15) & 0x4) == 0x4;
                            track.Volger = (dr.GetByte(15) & 0x8) == 0x8;
                            track.UseInAutomation = (dr.GetByte(15) & 0x1) == 0x1;

                            _trackData.Add(track);

                        }
                    }
                    dr.Close();
                }


                if (LastPlayUntil != DateTime.MinValue)
                {
                    //Artist data laden
                    _artistData = new List<ArtistData>();
                    // The CTE keeps each track's most recent playlist item inside the window. Each
                    // artist of those tracks, as artist1 or artist2, then keeps only its own
                    // newest row, so the result holds one slot per artist.
                    selectStatement = @";with t2 as  (
                        -- Make list of all playlistitems. Order by datehour (latest first)
	                    SELECT 
			                    playlistitems.id,
			                    ROW_NUMBER() OVER (PARTITION BY digitaltrack_id ORDER BY playlists.datehour DESC) AS rn
	                    FROM 	playlistitems 
			                    LEFT JOIN playlists ON playlistitems.id IS NOT NULL AND playlistitems.id_playlist = playlists.id
			                    WHERE playlistitems.digitaltrack_id IS NOT NULL 
                                {0}
	                    ) 
	                    -- Select artist and track from these
	                    SELECT id, position, datehour FROM 
		                    (SELECT digitalartist.id, playlistitems.position, playlists.datehour
						                    ,ROW_NUMBER() OVER (PARTITION BY digitalartist.id ORDER BY playlists.datehour DESC) AS rn3
			                    FROM t2
			                    LEFT JOIN playlistitems ON playlistitems.id = t2.id
			                    LEFT JOIN playlists ON playlists.id = playlistitems.id_playlist
			                    LEFT JOIN digitaltracks ON digitaltracks.id = playlistitems.digitaltrack_id 
			                    LEFT JOIN digitalartist ON (digitalartist.id = digitaltracks.artist1 OR digitalartist.id = digitaltracks.artist2)
			                    WHERE rn = 1
		                    ) a
                    WHERE a.rn3 = 1";
                    // The window is the 30 days before LastPlayUntil, with both ends excluded.
                    selectStatement = String.Format(selectStatement,
                        LastPlayUntil != DateTime.MinValue ? " AND datehour < @lastPlayUntil AND datehour > @artistPlayFrom" : String.Empty);

                    using (SqlCommand cmd = new SqlCommand(selectStatement, scon))
                    {
                        cmd.Parameters.Add(new SqlParameter("@lastPlayUntil", LastPlayUntil));
                        cmd.Parameters.Add(new SqlParameter("@artistPlayFrom", LastPlayUntil.AddDays(-30)));
                        SqlDataReader dr = cmd.ExecuteReader();
                        if (dr.HasRows)
                        {
                            while (dr.Read())
                            {
                                current += 1;
                                if (BuilderBusyPreparePlaylistGeneratorEvent != null)
                                {
                                    percentage = (Int32)(((decimal)current * 100 / (decimal)total));
                                    if (percentage != oldPercentage)
                                    {
                                        oldPercentage = percentage;
                                        BuilderBusyPreparePlaylistGeneratorEvent.BeginInvoke(this, percentage, null, null);

                                    }
                                }

                                // Find-or-create keeps a single ArtistData per id even if an id
                                // comes back more than once.
                                ArtistData artiestdata = _artistData.Where(a => a.id == dr.GetGuid(0)).FirstOrDefault();
                                if (artiestdata == null)
                                {
                                    artiestdata = new ArtistData() { id = dr.GetGuid(0) };
                                    _artistData.Add(artiestdata);
                                }
                                // Position is read as a byte, so the column must hold a byte-sized
                                // value.
                                artiestdata.Position.Add(new ArtistData.LatestPosition() { Position = dr.GetByte(1), PlayHour = dr.GetDateTime(2) });

                            }
                        }
                        dr.Close();
                    }

                    //Artiest relaties ophalen
                    _artistRelatedData = new List<DataModel.digitalartist_relations>();
                    // The whole relation table is cached; QueryTrack matches it in both
                    // directions.
                    selectStatement = String.Format(@"SELECT id, digitalartist_id, digitalartist_related_id FROM [digitalartist_relations]");

                    using (SqlCommand cmd = new SqlCommand(selectStatement, scon))
                    {
                        SqlDataReader dr = cmd.ExecuteReader();
                        while (dr.Read())
                        {
                            _artistRelatedData.Add(new DataModel.digitalartist_relations()
                            {
                                id = dr.GetGuid(0),
                                digitalartist_id = dr.GetGuid(1),
                                digitalartist_related_id = dr.GetGuid(2)
                            });
                        }
                        dr.Close();
                    }

                }


                Int32 jingleSeperation = 0;
                //Langste hourseperation van de jingles ophalen voor laden van playcount
                selectStatement = "SELECT hourseperation FROM jingles ORDER BY hourseperation DESC";
                using (SqlCommand cmd = new SqlCommand(selectStatement, scon))
                {
                    object res = cmd.ExecuteScalar();
                    if (res != null)
                    {
                        jingleSeperation = Convert.ToInt32(res);
                    }
                }

                // Jingle column order: 0 id, 1 separation, 2 category, 3 tempo, 4 settings byte,
                // 5-11 Monday to Sunday masks, 12 month mask, 13 LatestPlayTime.
                selectStatement = @"SELECT id, hourseperation,
			                category,tempo,[settings],
                            [strmonday],[strtuesday],[strwednesday],[strthursday],[strfriday],[strsaturday],[strsunday],[strmonth],";
                if (LastPlayUntil != DateTime.MinValue)
                {
                    // The {0} placeholder receives the play window filter through String.Format
                    // below.
                    selectStatement += @"(SELECT TOP 1 playlists.datehour 
			                FROM (playlistitems INNER JOIN playlists ON playlists.id = playlistitems.id_playlist) 
			                WHERE playlistitems.jingle_id = jingles.id
                                {0} 
			                ORDER BY playlists.datehour DESC) AS LatestPlayTime ";
                }
                else
                {
                    selectStatement += "NULL AS LatestPlayTime ";
                }
                // Only active jingles are loaded.
                selectStatement += @"FROM 
		                  jingles 
		                WHERE active = 1 ";

                selectStatement = String.Format(selectStatement,
                       LastPlayUntil != DateTime.MinValue ? " AND (playlists.datehour < @lastPlayUntil AND playlists.datehour >= @jinglePlayFrom) " : String.Empty);

                _jingleData = new List<JingleData>();
                using (SqlCommand cmd = new SqlCommand(selectStatement, scon))
                {
                    if (LastPlayUntil != DateTime.MinValue)
                    {
                        cmd.Parameters.Add(new SqlParameter("@lastPlayUntil", LastPlayUntil));
                        // Reaches back one hour plus the largest separation, so every jingle's
                        // separation is covered. For example, LastPlayUntil 12:00 and a largest
                        // separation of 3 read plays from 08:00 up to, not including, 12:00.
                        cmd.Parameters.Add(new SqlParameter("@jinglePlayFrom", LastPlayUntil.AddHours(-1).AddHours(0 - jingleSeperation)));
                    }
                    SqlDataReader dr = cmd.ExecuteReader();
                    if (dr.HasRows)
                    {
                        while (dr.Read())
                        {
                            current += 1;
                            if (BuilderBusyPreparePlaylistGeneratorEvent != null)
                            {
                                percentage = (Int32)(((decimal)current * 100 / (decimal)total));
                                if (percentage != oldPercentage)
                                {
                                    oldPercentage = percentage;
                                    BuilderBusyPreparePlaylistGeneratorEvent.BeginInvoke(this, percentage, null, null);
                                }
                            }

                            JingleData jing = new JingleData() 
                            { 
                                id = dr.GetGuid(0),
                                HourSeperation = dr.GetByte(1),
                                Category = dr.GetGuid(2),
                                Tempo = GetGuid(dr,3),
                                MonthsPlay = dr.GetString(12),
                                LatestPlayTime = dr[13] == DBNull.Value ? DateTime.MinValue : dr.GetDateTime(13)
                            };

                            jing.WeekdayPlayHours.Add(DayOfWeek.Monday, dr.GetString(5));
                            jing.WeekdayPlayHours.Add(DayOfWeek.Tuesday, dr.GetString(6));
                            jing.WeekdayPlayHours.Add(DayOfWeek.Wednesday, dr.GetString(7));
                            jing.WeekdayPlayHours.Add(DayOfWeek.Thursday, dr.GetString(8));
                            jing.WeekdayPlayHours.Add(DayOfWeek.Friday, dr.GetString(9));
                            jing.WeekdayPlayHours.Add(DayOfWeek.Saturday, dr.GetString(10));
                            jing.WeekdayPlayHours.Add(DayOfWeek.Sunday, dr.GetString(11));

                            // Same settings bits as tracks: 0x1 automation, 0x4 Opener, 0x8
                            // Volger.
                            jing.Opener = (dr.GetByte(4) & 0x4) == 0x4;
                            jing.Volger = (dr.GetByte(4) & 0x8) == 0x8;
                            jing.UseInAutomation = (dr.GetByte(4) & 0x1) == 0x1;

                            _jingleData.Add(jing);
                        }
                    }
                    dr.Close();
                }

                // Raised synchronously once all rows are read.
                if (BuilderBusyPreparePlaylistGeneratorEvent != null)
                {
                    BuilderBusyPreparePlaylistGeneratorEvent(this, 100);
                }
                scon.Close();
            }
            // Set only when every read succeeded; an exception leaves the earlier value.
            WhenLoaded = DateTime.UtcNow;

        }

        /// <summary>
        /// Maps a NULL column to null instead of letting GetGuid throw.
        /// </summary>
        private Guid? GetGuid(SqlDataReader dr, int ColumnNr)
        {
            if(dr.IsDBNull(ColumnNr))
            {
                return null;
            }
            return dr.GetGuid(ColumnNr);
        }

        /// <summary>
        /// Takes the panic condition from the server setting when running as server with a
        /// non-empty genre, and from the builder setting otherwise. It then searches all cached
        /// track types through the BewaarIn id, with no artist interval. The first try honours each
        /// track's hour separation; if nothing is left, the second try drops it. Guid.Empty means
        /// no track matched.
        /// </summary>
        public Guid RandomTrackForPanic(DateTime PlayHourUtc)
        {
            DataModel.conditions conditie = null;
            if (CarmenKernel.Module == ModulesEnum.Server && ServerConfiguration.Default.AutomaatSection.ServerPanicGenre.Length > 0)
            {
                // new Guid throws FormatException when the setting isn't a valid Guid string.
                conditie = conditionBE.GetPanicConditionTrack(new Guid(ServerConfiguration.Default.AutomaatSection.ServerPanicGenre));                
            }
            else
            {
                conditie = conditionBE.GetPanicConditionTrack(BuilderConfiguration.Default.BuilderSection.PaniekGenreTracksId);
            }

            Guid bewaarTrackTypeId = _tracktypesData.Where(a => a.Type == DataModel.DigitalTrackTypeEnum.BewaarIn).First().id;
            List<TrackData> items = QueryTrack(bewaarTrackTypeId, new List<DataModel.conditions>() {conditie}, 0, 0, PlayHourUtc, true, null);
            if (items.Count == 0)
            {
                items = QueryTrack(bewaarTrackTypeId, new List<DataModel.conditions>() { conditie }, 0, 0, PlayHourUtc, false, null);
            }
            if (items.Count > 0)
            {
                // Uniform pick among the candidates.
                return items[_randomizer.Next(items.Count)].id;
            }
            return Guid.Empty;
        }

        /// <summary>
        /// Any cached track, with no condition or time filter; Guid.Empty when the cache holds
        /// none.
        /// </summary>
        public Guid RandomTrackAny()
        {
            List<TrackData> alleTracks = _trackData.ToList();
            if (alleTracks.Count > 0)
            {
                return alleTracks[_randomizer.Next(alleTracks.Count)].id;
            }
            return Guid.Empty;
        }

        /// <summary>
        /// Only active conditions of the syntax are used; QueryTrackForAutomaat appends to this
        /// ToList copy, so the syntax's own collection is unchanged.
        /// </summary>
        public Guid RandomTrackForAutomaat(Guid TrackTypeId, DataModel.syntaxen pSyntax, int ArtistInterval, int PositionInPlaylist, DateTime PlayHourUtc, List<Guid> SkipArtists)
        {
            List<DataModel.conditions> conditions = pSyntax.conditions.Where(a => a.active == 1).ToList();
            List<TrackData> items = QueryTrackForAutomaat(TrackTypeId, conditions, ArtistInterval, PositionInPlaylist, PlayHourUtc, SkipArtists);
            if (items.Count == 0)
            {
                return Guid.Empty;
            }
            return items[_randomizer.Next(items.Count)].id;
        }

        /// <summary>
        /// Appends a mustcondition 2 entry, so both passes of QueryTrack require UseInAutomation.
        /// The entry stays in the caller's list, so calling twice with one list adds it twice.
        /// </summary>
        public List<TrackData> QueryTrackForAutomaat(Guid TrackTypeId, List<DataModel.conditions> Conditions, int ArtistInterval, int PositionInPlaylist, DateTime PlayHourUtc, List<Guid> SkipArtists)
        {
            Conditions.Add(new DataModel.conditions()
            {
                active = 1,
                mustcondition = 2,
                conditionumber = (Byte)Conditions.Count,
                typecondition = (Byte)DataModel.TypeConditionEnum.AutomatiekSchema,
                value = String.Empty
            });

            return QueryTrack(TrackTypeId, Conditions, ArtistInterval, PositionInPlaylist, PlayHourUtc, true, SkipArtists);
            
        }

        /// <summary>
        /// With no conditions, starts from all tracks for BewaarIn, or those of the type, with no
        /// time filter; otherwise it builds predicates in two passes. Then it drops tracks of other
        /// types unless BewaarIn was asked, tracks by artists of the latest ArtistInterval slots
        /// and their related artists, and tracks by SkipArtists. The result is a new list the
        /// caller may change.
        /// </summary>
        public List<TrackData> QueryTrack(Guid TrackTypeId, List<DataModel.conditions> Conditions, Int32 ArtistInterval, Int32 PositionInPlaylist, DateTime PlayHourUtc, Boolean UseHourSeperation, List<Guid> SkipArtists)
        {
            List<TrackData> items = null;
            // Asking for the BewaarIn type accepts every track type, so the type filter further
            // down is skipped.
            Boolean bewaarin = (TrackTypeId == _tracktypesData.Where(a => a.Type == DataModel.DigitalTrackTypeEnum.BewaarIn).First().id);
            if (Conditions.Count == 0)
            {
                if (bewaarin)
                {
                    items = _trackData.ToList();
                }
                else
                {
                    items = _trackData.Where(a => a.TrackType == TrackTypeId).ToList();
                }
            }
            else
            {
                items = new List<TrackData>();

                //Eerst de harde must-condities proberen
                while (true)
                {
                    // Strict pass: every mustcondition 1 and 2 entry must hold, plus the play hour
                    // rules. It runs only with at least one mustcondition 1 entry, so a list
                    // holding only mustcondition 2 entries yields no tracks.
                    if (Conditions.Where(a => a.mustcondition == 1).Count() > 0)
                    {
                        Expression<Func<TrackData, Boolean>> trackqrybuilder = PredicateBuilder.True<TrackData>();
                        foreach (var cond in Conditions.Where(a => a.mustcondition == 1 || a.mustcondition == 2))
                        {
                            trackqrybuilder = PredicateBuilder.And(trackqrybuilder, BuildPredicateQueryTrack(cond));
                        }
                        AddPlayHourSelectionTrack(ref trackqrybuilder, PlayHourUtc, UseHourSeperation);
                        items.AddRange(_trackData.AsQueryable().Where(trackqrybuilder).ToList());
                        if (items.Count > 0)
                        {
                            //Eerste hardheid uitvoeren
                            break;
                        }
                    }
                    //Tweede hardheid uitvoeren
                    if (Conditions.Where(a => a.mustcondition == 0).Count() > 0)
                    {
                        // Loose pass: at least one mustcondition 0 entry and every mustcondition 2
                        // entry, plus the play hour rules. For example, Genre A (0), Mood B (0)
                        // and automation (2) accept tracks with genre A or mood B that are marked
                        // for automation.
                        Expression<Func<TrackData, Boolean>> trackqrybuilder = PredicateBuilder.False<TrackData>();
                        foreach (var cond in Conditions.Where(a => a.mustcondition == 0))
                        {
                            trackqrybuilder = PredicateBuilder.Or(trackqrybuilder, BuildPredicateQueryTrack(cond));
                        }
                        foreach (var cond in Conditions.Where(a => a.mustcondition == 2))
                        {
                            trackqrybuilder = PredicateBuilder.And(trackqrybuilder, BuildPredicateQueryTrack(cond));
                        }
                        AddPlayHourSelectionTrack(ref trackqrybuilder, PlayHourUtc, UseHourSeperation);
                        items.AddRange(_trackData.AsQueryable().Where(trackqrybuilder).ToList());
                    }
                    break;
                }

            }


            // The conditioned passes don't filter by type, so tracks of other types are removed
            // here unless BewaarIn was asked.
            if (!bewaarin)
            {
                //Store tracks verwijderen het ivm de playtijd van nummers.
                List<Guid> removeTracks = items.Where(a => a.TrackType != TrackTypeId).Select(a => a.id).ToList();
                items.RemoveAll(a => removeTracks.Contains(a.id));
            }


            // Each artist contributes its latest slot before this play hour and position. Slots
            // are grouped so both artists of one track count once, sorted newest first, and the
            // ArtistInterval newest groups are kept. For example, interval 2 with A and B at 10:00
            // #4, C at #3 and D at #2 blocks A, B and C but not D. This needs the artist lists
            // loaded.
            if (ArtistInterval > 0 && PlayHourUtc != DateTime.MinValue)
            {
                //Artiesten wegfilteren die op het moment van afspelen al aan de interval voldoet
                List<IGrouping<Hit<DateTime, int>, LatestPositionHits<ArtistData.LatestPosition, Guid>>> latest = _artistData
                .Where(a => a.GetBeforePosition(PlayHourUtc, PositionInPlaylist) != null)
                .Select(a => new LatestPositionHits<ArtistData.LatestPosition, Guid>(a.GetBeforePosition(PlayHourUtc, PositionInPlaylist), a.id))
                .GroupBy(a => new Hit<DateTime, int>(a.LatestPosition.PlayHour, a.LatestPosition.Position))
                .OrderByDescending(a => a.Key.PlayHour)
                .ThenByDescending(a => a.Key.Position)
                .Take(ArtistInterval)
                .ToList();

                foreach (var group in latest)
                {
                    foreach (var artist in group)
                    {
                        // Removes tracks where the artist is first or second artist.
                        items.RemoveAll(a => a.Artist1 == artist.ArtistId || (a.Artist2.HasValue && a.Artist2 == artist.ArtistId));

                        //Relaties opzoeken
                        List<DataModel.digitalartist_relations> relations = _artistRelatedData.Where(a =>
                                (a.digitalartist_id == artist.ArtistId || a.digitalartist_related_id == artist.ArtistId)
                            ).ToList();

                        // Related artists are blocked too: a relation from A to B blocks B when A
                        // played and A when B played.
                        if (relations.Any())
                        {
                            foreach (var related in relations)
                            {
                                items.RemoveAll(a => a.Artist1 == related.digitalartist_id || (a.Artist2.HasValue && a.Artist2 == related.digitalartist_id));

                                items.RemoveAll(a => a.Artist1 == related.digitalartist_related_id || (a.Artist2.HasValue && a.Artist2 == related.digitalartist_related_id));
                            }
                        }
                    }
                }

            }

            // Blocks further artists regardless of play history; a null or empty list skips this.
            if (SkipArtists!= null && SkipArtists.Any())
            {
                foreach (var artist in SkipArtists)
                {
                    items.RemoveAll(a => a.Artist1 == artist || (a.Artist2.HasValue && a.Artist2 == artist));
                }
            }



            return items;
        }

        /// <summary>
        /// Turns one condition into a predicate. The value is split on '|'; index 1 holds the
        /// comparison and later indexes the ids, except for Year and Score, and index 0 isn't read.
        /// A condition type without a case adds no filter.
        /// </summary>
        private Expression<Func<TrackData, Boolean>> BuildPredicateQueryTrack(DataModel.conditions cond)
        {
            Expression<Func<TrackData, Boolean>> trackqrybuilder = PredicateBuilder.True<TrackData>(); //Default alles wat beschikbaar is selecteren

            DataModel.TypeConditionEnum tc = (DataModel.TypeConditionEnum)cond.typecondition;
            String[] values = cond.value.Split(new Char[] { '|' });

            switch (tc)
            {
                case DataModel.TypeConditionEnum.Genre:

                    conditionBE.CompareValuesEnum comepare1 = conditionBE.GetCompareValueByString(values[1]);
                    List<Guid> guids1 = new List<Guid>();
                    // Each part from index 2 on must parse as a Guid, or new Guid throws
                    // FormatException.
                    for (int a = 2; a < values.Length; a++)
                    {
                        guids1.Add(new Guid(values[a]));
                    }

                    // Starts from False so each id is OR-ed in; with no ids, or a comparison other
                    // than Equal or NotEqual, the condition matches no track.
                    Expression<Func<TrackData, Boolean>> gexpre = PredicateBuilder.False<TrackData>();
                    switch (comepare1)
                    {
                        case conditionBE.CompareValuesEnum.Equal:
                            foreach (var value in guids1)
                            {
                                gexpre = gexpre.Or(a => a.IsSelectedForGenre(value));
                            }
                            break;
                        case conditionBE.CompareValuesEnum.NotEqual:
                            foreach (var value in guids1)
                            {
                                gexpre = gexpre.Or(a => a.IsNotSelectedForGenre(value));
                            }
                            break;
                    }
                    trackqrybuilder = trackqrybuilder.And(gexpre);

                    break;
                // SubGenre, Language, Tempo, Mood, Voice and Nationality below repeat the Genre
                // pattern, each with its own selected/not-selected predicate pair.
                case DataModel.TypeConditionEnum.SubGenre:

                    conditionBE.CompareValuesEnum comepare13 = conditionBE.GetCompareValueByString(values[1]);
                    List<Guid> guids13 = new List<Guid>();
                    for (int a = 2; a < values.Length; a++)
                    {
                        guids13.Add(new Guid(values[a]));
                    }

                    Expression<Func<TrackData, Boolean>> gexpre13 = PredicateBuilder.False<TrackData>();
                    switch (comepare13)
                    {
                        case conditionBE.CompareValuesEnum.Equal:
                            foreach (var value in guids13)
                            {
                                gexpre13 = gexpre13.Or(a => a.IsSelectedForSubGenre(value));
                            }
                            break;
                        case conditionBE.CompareValuesEnum.NotEqual:
                            foreach (var value in guids13)
                            {
                                gexpre13 = gexpre13.Or(a => a.IsNotSelectedForSubGenre(value));
                            }
                            
                            break;
                    }
                    trackqrybuilder = trackqrybuilder.And(gexpre13);

                    break;

                case DataModel.TypeConditionEnum.Language:
                    
                    conditionBE.CompareValuesEnum comepare2 = conditionBE.GetCompareValueByString(values[1]);
                    List<Guid> guids2 = new List<Guid>();
                    for (int a = 2; a < values.Length; a++)
                    {
                        guids2.Add(new Guid(values[a]));
                    }
                    
                    Expression<Func<TrackData, Boolean>> expre = PredicateBuilder.False<TrackData>();
                    switch (comepare2)
                    {
                        case conditionBE.CompareValuesEnum.Equal:
                            foreach (var value in guids2)
                            {
                                expre = expre.Or(a => a.IsSelectedForLanguage(value));
                            }
                            break;
                        case conditionBE.CompareValuesEnum.NotEqual:
                            foreach (var value in guids2)
                            {
                                expre = expre.Or(a => a.IsNotSelectedForLanguage(value));
                            }
                            break;
                    }
                    trackqrybuilder = trackqrybuilder.And(expre);

                    break;

                case DataModel.TypeConditionEnum.Tempo:

                    conditionBE.CompareValuesEnum comepare3 = conditionBE.GetCompareValueByString(values[1]);
                    List<Guid> guids3 = new List<Guid>();
                    for (int a = 2; a < values.Length; a++)
                    {
                        guids3.Add(new Guid(values[a]));
                    }

                    Expression<Func<TrackData, Boolean>> expre2 = PredicateBuilder.False<TrackData>();
                    switch (comepare3)
                    {
                        case conditionBE.CompareValuesEnum.Equal:
                            foreach (var value in guids3)
                            {
                                expre2 = expre2.Or(a => a.IsSelectedForTempo(value));
                            }
                            break;
                        case conditionBE.CompareValuesEnum.NotEqual:
                            foreach (var value in guids3)
                            {
                                expre2 = expre2.Or(a => a.IsNotSelectedForTempo(value));
                            }
                            break;
                    }
                    trackqrybuilder = trackqrybuilder.And(expre2);

                    break;

                case DataModel.TypeConditionEnum.Mood:

                    conditionBE.CompareValuesEnum comepare4 = conditionBE.GetCompareValueByString(values[1]);
                    List<Guid> guids4 = new List<Guid>();
                    for (int a = 2; a < values.Length; a++)
                    {
                        guids4.Add(new Guid(values[a]));
                    }

                    Expression<Func<TrackData, Boolean>> expre3 = PredicateBuilder.False<TrackData>();
                    switch (comepare4)
                    {
                        case conditionBE.CompareValuesEnum.Equal:
                            foreach (var value in guids4)
                            {
                                expre3 = expre3.Or(a => a.IsSelectedForMood(value));
                            }
                            break;
                        case conditionBE.CompareValuesEnum.NotEqual:
                            foreach (var value in guids4)
                            {
                                expre3 = expre3.Or(a => a.IsNotSelectedForMood(value));
                            }
                            break;
                    }
                    trackqrybuilder = trackqrybuilder.And(expre3);

                    break;

                case DataModel.TypeConditionEnum.Voice:

                    conditionBE.CompareValuesEnum comepare5 = conditionBE.GetCompareValueByString(values[1]);
                    List<Guid> guids5 = new List<Guid>();
                    for (int a = 2; a < values.Length; a++)
                    {
                        guids5.Add(new Guid(values[a]));
                    }

                    Expression<Func<TrackData, Boolean>> expre4 = PredicateBuilder.False<TrackData>();
                    switch (comepare5)
                    {
                        case conditionBE.CompareValuesEnum.Equal:
                            foreach (var value in guids5)
                            {
                                expre4 = expre4.Or(a => a.IsSelectedForVoice(value));
                            }
                            break;
                        case conditionBE.CompareValuesEnum.NotEqual:
                            foreach (var value in guids5)
                            {
                                expre4 = expre4.Or(a => a.IsNotSelectedForVoice(value));
                            }
                            break;
                    }
                    trackqrybuilder = trackqrybuilder.And(expre4);

                    break;

                case DataModel.TypeConditionEnum.Nationality:

                    conditionBE.CompareValuesEnum comepare6 = conditionBE.GetCompareValueByString(values[1]);
                    List<Guid> guids6 = new List<Guid>();
                    for (int a = 2; a < values.Length; a++)
                    {
                        guids6.Add(new Guid(values[a]));
                    }

                    Expression<Func<TrackData, Boolean>> expre5 = PredicateBuilder.False<TrackData>();
                    switch (comepare6)
                    {
                        case conditionBE.CompareValuesEnum.Equal:
                            foreach (var value in guids6)
                            {
                                expre5 = expre5.Or(a => a.IsSelectedForNationality(value));
                            }
                            break;
                        case conditionBE.CompareValuesEnum.NotEqual:
                            foreach (var value in guids6)
                            {
                                expre5 = expre5.Or(a => a.IsNotSelectedForNationality(value));
                            }
                            break;
                    }
                    trackqrybuilder = trackqrybuilder.And(expre5);

                    break;
                    
                // Year layout: index 1 first comparison, 2 first year, 3 optional second
                // comparison (empty when absent), 4 second year; the value needs at least four
                // parts. One comparison gives one year test; two are AND-ed, e.g. HigherThan 1980
                // and LowerThan 1990 need both YearHigherThan(1980) and YearLowerThan(1990). A
                // NotSet first comparison adds no year test.
                case DataModel.TypeConditionEnum.Year:
                    conditionBE.CompareValuesEnum comepare7 = conditionBE.GetCompareValueByString(values[1]);
                    int yearValue1 = int.Parse(values[2]);
                    conditionBE.CompareValuesEnum comepare8 = conditionBE.CompareValuesEnum.NotSet;
                    int yearValue2 = 0;
                    if (values[3] != "")
                    {
                        comepare8 = conditionBE.GetCompareValueByString(values[3]);
                        yearValue2 = int.Parse(values[4]);
                    }

                    if (comepare7 != conditionBE.CompareValuesEnum.NotSet && comepare8 == conditionBE.CompareValuesEnum.NotSet)
                    {
                        Expression<Func<TrackData, Boolean>> expre6 = PredicateBuilder.False<TrackData>();
                        switch (comepare7)
                        {
                            case conditionBE.CompareValuesEnum.Equal:
                                expre6 = expre6.Or(a => a.YearEqual(yearValue1));
                                break;
                            case conditionBE.CompareValuesEnum.LowerThan:
                                expre6 = expre6.Or(a => a.YearLowerThan(yearValue1));
                                break;
                            case conditionBE.CompareValuesEnum.HigherThan:
                                expre6 = expre6.Or(a => a.YearHigherThan(yearValue1));
                                break;
                        }
                        trackqrybuilder = trackqrybuilder.And(expre6);

                    }
                    else if (comepare7 != conditionBE.CompareValuesEnum.NotSet && comepare8 != conditionBE.CompareValuesEnum.NotSet)
                    {
                        Expression<Func<TrackData, Boolean>> expre6 = PredicateBuilder.True<TrackData>();
                        switch (comepare7)
                        {
                            case conditionBE.CompareValuesEnum.Equal:
                                expre6 = expre6.And(a => a.YearEqual(yearValue1));
                                break;
                            case conditionBE.CompareValuesEnum.LowerThan:
                                expre6 = expre6.And(a => a.YearLowerThan(yearValue1));
                                break;
                            case conditionBE.CompareValuesEnum.HigherThan:
                                expre6 = expre6.And(a => a.YearHigherThan(yearValue1));
                                break;
                        }
                        switch (comepare8)
                        {
                            case conditionBE.CompareValuesEnum.Equal:
                                expre6 = expre6.And(a => a.YearEqual(yearValue2));
                                break;
                            case conditionBE.CompareValuesEnum.LowerThan:
                                expre6 = expre6.And(a => a.YearLowerThan(yearValue2));
                                break;
                            case conditionBE.CompareValuesEnum.HigherThan:
                                expre6 = expre6.And(a => a.YearHigherThan(yearValue2));
                                break;
                        }
                        trackqrybuilder = trackqrybuilder.And(expre6);
                    }

                    break;
                case DataModel.TypeConditionEnum.Score:
                    // Index 1 must parse as an int, or int.Parse throws FormatException.
                    int scoreValue = int.Parse(values[1]);
                    trackqrybuilder = trackqrybuilder.And(a => a.IsScore(scoreValue));
                    break;

                case DataModel.TypeConditionEnum.Opener:
                    trackqrybuilder = trackqrybuilder.And(a => a.Opener);

                    break;
                case DataModel.TypeConditionEnum.Volger:
                    trackqrybuilder = trackqrybuilder.And(a => a.Volger);
                    break;

                // Added by the ForAutomaat methods; it restricts results to items marked for
                // automation.
                case DataModel.TypeConditionEnum.AutomatiekSchema:
                    trackqrybuilder = trackqrybuilder.And(a => a.UseInAutomation);
                    break;


            }
            return trackqrybuilder;
        }


        /// <summary>
        /// No time filter when PlayHourUtc is MinValue. The day, hour and month masks are tested
        /// against the play time converted to local time, while the separation check receives the
        /// UTC value and runs only when UseHourSeperation is set.
        /// </summary>
        private void AddPlayHourSelectionTrack(ref Expression<Func<TrackData, Boolean>> trackqrybuilder, DateTime PlayHourUtc, Boolean UseHourSeperation)
        {
            if (PlayHourUtc != DateTime.MinValue)
            {
                trackqrybuilder = trackqrybuilder.And(a => a.CanSelectedByDateTime(PlayHourUtc.ToLocalTime()));
                if (UseHourSeperation)
                {
                    trackqrybuilder = trackqrybuilder.And(a => a.CanSelectedAfterDateTime(PlayHourUtc));
                }
            }
        }

        /// <summary>
        /// Sets both play times of the track to this hour so later separation checks count the new
        /// play; First throws if the id isn't cached.
        /// </summary>
        public void ChangePlayTimeTrack(Guid AudioItemId, DateTime PlayHourAsUtc)
        {
            //PlayDataDateTimes nummer Data
            _trackData.Where(a => a.id == AudioItemId).First().LatestPlayTimeBefore = PlayHourAsUtc;
            _trackData.Where(a => a.id == AudioItemId).First().LatestPlayTimeAfter = PlayHourAsUtc;

        }
        /// <summary>
        /// Records the slot for one or both artists, creating entries for new artists. It then
        /// removes that same hour and position from every other artist, so a slot belongs only to
        /// the artists placed there last. For example, replacing C's track by D's at 10:00 #4 moves
        /// the slot from C to D. Needs the artist list loaded.
        /// </summary>
        public void ChangeArtist(Guid ArtistId, Guid? ArtistId2, DateTime PlayHourAsUtc, Int32 PositionInPlaylist)
        {
            ArtistData artist = _artistData.Where(a => a.id == ArtistId).FirstOrDefault();
            if (artist == null)
            {
                artist = new ArtistData() { id = ArtistId };
                _artistData.Add(artist);
            }
            artist.Position.Add(new ArtistData.LatestPosition() { PlayHour = PlayHourAsUtc, Position = PositionInPlaylist });
            if (ArtistId2.HasValue)
            {
                artist = _artistData.Where(a => a.id == ArtistId2.Value).FirstOrDefault();
                if (artist == null)
                {
                    artist = new ArtistData() { id = ArtistId2.Value };
                    _artistData.Add(artist);
                }
                artist.Position.Add(new ArtistData.LatestPosition() { PlayHour = PlayHourAsUtc, Position = PositionInPlaylist });

            }

            // Both ToList calls take snapshots, so removing from Position doesn't disturb the
            // enumeration.
            foreach (var artiest in _artistData.Where(at => at.Position.Any(b => b.PlayHour == PlayHourAsUtc && b.Position == PositionInPlaylist) && (at.id != ArtistId && (!ArtistId2.HasValue || ArtistId2.Value != at.id))).ToList())
            {
                foreach (var aip in artiest.Position.Where(b => b.PlayHour == PlayHourAsUtc && b.Position == PositionInPlaylist).ToList())
                {
                    artiest.Position.Remove(aip);
                }
            }
        }

        /// <summary>
        /// Uses only the builder's panic jingle setting, with each jingle's separation applied;
        /// Guid.Empty when no jingle fits.
        /// </summary>
        public Guid RandomJingleForPanic(DateTime PlayHourUtc)
        {

            DataModel.conditions conditie = conditionBE.GetPanicConditionJingle(BuilderConfiguration.Default.BuilderSection.PaniekGenreJinglesId);
            List<JingleData> items = QueryJingle(new List<DataModel.conditions>() { conditie }, PlayHourUtc);
            if (items.Count > 0)
            {
                return items[_randomizer.Next(items.Count)].id;
            }
            return Guid.Empty;
        }

        /// <summary>
        /// Only active conditions are used; the appended automation entry goes into this copy, not
        /// into the syntax.
        /// </summary>
        public Guid RandomJingleForAutomaat(DataModel.syntaxen pSyntax, DateTime PlayHourUtc)
        {
           
            List<DataModel.conditions> conditions = pSyntax.conditions.Where(a => a.active == 1).ToList();
            List<JingleData> items = QueryJingleForAutomaat(conditions, PlayHourUtc);
            if (items.Count == 0)
            {
                return Guid.Empty;
            }
            return items[_randomizer.Next(items.Count)].id;
        }

        /// <summary>
        /// Uses the given conditions as they are, without the automation condition.
        /// </summary>
        public Guid RandomJingle(List<DataModel.conditions> Conditions, DateTime PlayHourUtc)
        {
            List<JingleData> items = QueryJingle(Conditions, PlayHourUtc);
            if (items.Count == 0)
            {
                return Guid.Empty;
            }
            return items[_randomizer.Next(items.Count)].id;
        }

        /// <summary>
        /// Appends the same mustcondition 2 automation entry as for tracks, and it stays in the
        /// caller's list.
        /// </summary>
        public List<JingleData> QueryJingleForAutomaat(List<DataModel.conditions> Conditions, DateTime PlayHourUtc)
        {
            Conditions.Add(new DataModel.conditions()
            {
                active = 1,
                mustcondition = 2,
                conditionumber = (Byte)Conditions.Count,
                typecondition = (Byte)DataModel.TypeConditionEnum.AutomatiekSchema,
                value = String.Empty
            });

            return QueryJingle(Conditions, PlayHourUtc);
        }

        /// <summary>
        /// Same two-pass selection as QueryTrack, without the type, artist or skip filters. With no
        /// conditions, all jingles are returned with no time filter.
        /// </summary>
        public List<JingleData> QueryJingle(List<DataModel.conditions> Conditions, DateTime PlayHourUtc)
        {
            List<JingleData> items = null;
            if (Conditions.Count == 0)
            {
                items = _jingleData.ToList();
            }
            else
            {
                items = new List<JingleData>();

                //Eerst de harde must-condities proberen
                while (true)
                {
                    if (Conditions.Where(a => a.mustcondition == 1).Count() > 0)
                    {
                        Expression<Func<JingleData, Boolean>> trackqrybuilder = PredicateBuilder.True<JingleData>();
                        foreach (var cond in Conditions.Where(a => a.mustcondition == 1 || a.mustcondition == 2))
                        {
                            trackqrybuilder = trackqrybuilder.And(BuildPredicateQueryJingle(cond));
                        }
                        AddPlayHourSelectionJingle(ref trackqrybuilder, PlayHourUtc);
                        items.AddRange(_jingleData.AsQueryable().Where(trackqrybuilder).ToList());
                        if (items.Count > 0)
                        {
                            //Eerste hardheid uitvoeren
                            break;
                        }
                    }
                    //Tweede hardheid uitvoeren
                    if (Conditions.Where(a => a.mustcondition == 0).Count() > 0)
                    {
                        Expression<Func<JingleData, Boolean>> trackqrybuilder = PredicateBuilder.False<JingleData>();
                        foreach (var cond in Conditions.Where(a => a.mustcondition == 0))
                        {
                            trackqrybuilder = trackqrybuilder.Or(BuildPredicateQueryJingle(cond));
                        }
                        foreach (var cond in Conditions.Where(a => a.mustcondition == 2))
                        {
                            trackqrybuilder = trackqrybuilder.And(BuildPredicateQueryJingle(cond));
                        }
                        AddPlayHourSelectionJingle(ref trackqrybuilder, PlayHourUtc);
                        // Union merges the loose-pass jingles into items without repeating an
                        // entry.
                        items = items.Union(_jingleData.AsQueryable().Where(trackqrybuilder).ToList()).ToList();
                    }
                    break;
                }

            }

            return items;
        }

        /// <summary>
        /// Jingles support Category, Tempo and the three flags; other condition types add no
        /// filter.
        /// </summary>
        private Expression<Func<JingleData, Boolean>> BuildPredicateQueryJingle(DataModel.conditions cond)
        {
            Expression<Func<JingleData, Boolean>> trackqrybuilder = PredicateBuilder.True<JingleData>(); //Default alles wat beschikbaar is selecteren

            DataModel.TypeConditionEnum tc = (DataModel.TypeConditionEnum)cond.typecondition;
            String[] values = cond.value.Split(new Char[] { '|' });
            switch (tc)
            {
                case DataModel.TypeConditionEnum.Category:
                    conditionBE.CompareValuesEnum comepare1 = conditionBE.GetCompareValueByString(values[1]);
                    List<Guid> guids1 = new List<Guid>();
                    for (int a = 2; a < values.Length; a++)
                    {
                        guids1.Add(new Guid(values[a]));
                    }

                    // Starts from False as for tracks; no ids or an unknown comparison rejects
                    // every jingle.
                    Expression<Func<JingleData, Boolean>> gexpre = PredicateBuilder.False<JingleData>();
                    switch (comepare1)
                    {
                        case conditionBE.CompareValuesEnum.Equal:
                            foreach (var value in guids1) { gexpre = gexpre.Or(a => a.IsSelectedForCategory(value)); } break;
                        case conditionBE.CompareValuesEnum.NotEqual:
                            foreach (var value in guids1) { gexpre = gexpre.Or(a => a.IsNotSelectedForCategory(value)); } break;
                    }
                    trackqrybuilder = trackqrybuilder.And(gexpre);
                    break;

                case DataModel.TypeConditionEnum.Tempo:
                    conditionBE.CompareValuesEnum comepare3 = conditionBE.GetCompareValueByString(values[1]);
                    List<Guid> guids3 = new List<Guid>();
                    for (int a = 2; a < values.Length; a++)
                    {
                        guids3.Add(new Guid(values[a]));
                    }

                    Expression<Func<JingleData, Boolean>> expre2 = PredicateBuilder.False<JingleData>();
                    switch (comepare3)
                    {
                        case conditionBE.CompareValuesEnum.Equal:
                            foreach (var value in guids3) { expre2 = expre2.Or(a => a.IsSelectedForTempo(value)); }
                            break;
                        case conditionBE.CompareValuesEnum.NotEqual:
                            foreach (var value in guids3) { expre2 = expre2.Or(a => a.IsNotSelectedForTempo(value)); }break;
                    }
                    trackqrybuilder = trackqrybuilder.And(expre2);

                    break;

                case DataModel.TypeConditionEnum.Opener:
                    trackqrybuilder = trackqrybuilder.And(a => a.Opener == true);
                    break;
                case DataModel.TypeConditionEnum.Volger:
                    trackqrybuilder = trackqrybuilder.And(a => a.Volger == true);
                    break;

                case DataModel.TypeConditionEnum.AutomatiekSchema:
                    trackqrybuilder = trackqrybuilder.And(a => a.UseInAutomation);
                    break;
            }
            return trackqrybuilder;
        }


        /// <summary>
        /// Unlike tracks, separation is always checked here: e.g. last play 10:00 and separation 3
        /// allow PlayHourUtc from 13:00 on.
        /// </summary>
        private void AddPlayHourSelectionJingle(ref Expression<Func<JingleData, Boolean>> trackqrybuilder, DateTime PlayHourUtc)
        {
            if (PlayHourUtc != DateTime.MinValue)
            {
                trackqrybuilder = trackqrybuilder.And(a => a.CanSelectedByDateTime(PlayHourUtc.ToLocalTime()));
                trackqrybuilder = trackqrybuilder.And(a => PlayHourUtc >= a.CanSelectedAfterDateTime);
            }
        }
        /// <summary>
        /// Only LatestPlayTime changes; First throws if the id isn't cached.
        /// </summary>
        public void ChangePlayTimeJingle(Guid AudioItemId, DateTime PlayHourAsUtc)
        {
            //PlayDataDateTimes nummer Data
            _jingleData.Where(a => a.id == AudioItemId).First().LatestPlayTime = PlayHourAsUtc;

        }

        /// <summary>
        /// True before the first load and when the load found no tracks.
        /// </summary>
        public Boolean IsEmpty
        {
            get
            { return (_trackData == null || _trackData.Count == 0); }
        }

        /// <summary>
        /// UTC time of the last completed LoadData, MinValue before that.
        /// </summary>
        public DateTime WhenLoaded { get; private set; }
    }
}
