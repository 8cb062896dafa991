-- The station database: one table per entity set of AlnofenEntities (see AlnofenModel.ssdl).

CREATE TABLE "audiofiles" (
    "id" uniqueidentifier NOT NULL PRIMARY KEY,
    "sounddisk" nvarchar,
    "duration" int NOT NULL,
    "soundpath" nvarchar,
    "soundfile" nvarchar,
    "autostart" int NOT NULL,
    "mix" int NOT NULL,
    "fade" uniqueidentifier,
    "title" nvarchar,
    "peakfilename" nvarchar,
    "sourceid" int NOT NULL,
    "checksum" nvarchar,
    "lasttimeonair" datetime,
    "timesonair" int NOT NULL,
    "bitrate" int,
    FOREIGN KEY ("fade") REFERENCES "digitalfade" ("id")
);

CREATE TABLE "conditions" (
    "id" uniqueidentifier NOT NULL PRIMARY KEY,
    "syntaxen_id" uniqueidentifier NOT NULL,
    "conditionumber" tinyint NOT NULL,
    "active" tinyint NOT NULL,
    "mustcondition" tinyint NOT NULL,
    "typecondition" tinyint NOT NULL,
    "value" nvarchar,
    FOREIGN KEY ("syntaxen_id") REFERENCES "syntaxen" ("id")
);

CREATE TABLE "copyrightdata" (
    "id" uniqueidentifier NOT NULL PRIMARY KEY,
    "artist1" nvarchar,
    "artist2" nvarchar,
    "title" nvarchar,
    "comp1" nvarchar,
    "comp2" nvarchar,
    "arranger" nvarchar,
    "orcherstra" nvarchar,
    "conductor" nvarchar,
    "part" nvarchar,
    "execution" nvarchar,
    "sourcetitle" nvarchar,
    "sourcenr" nvarchar,
    "label" uniqueidentifier,
    "catalognr" nvarchar,
    "isrccode" nvarchar,
    "capacitycode" nvarchar,
    "catmusic" nvarchar,
    FOREIGN KEY ("label") REFERENCES "copyrightdatalabel" ("id")
);

CREATE TABLE "copyrightdatalabel" (
    "id" uniqueidentifier NOT NULL PRIMARY KEY,
    "description" nvarchar
);

CREATE TABLE "cplanaudiofiles" (
    "id" uniqueidentifier NOT NULL PRIMARY KEY,
    "name" nvarchar,
    "cplanvoices_id" uniqueidentifier,
    "active" bit NOT NULL,
    "componist" nvarchar,
    "producent" nvarchar,
    "isrccode" nvarchar,
    "catalognummer" nvarchar,
    "mix" int NOT NULL,
    "sounddisk" nvarchar,
    "soundpath" nvarchar,
    "soundfile" nvarchar,
    "duration" int NOT NULL,
    "fade" uniqueidentifier,
    "peakfilename" nvarchar,
    "checksum" nvarchar,
    "record_status" int NOT NULL,
    FOREIGN KEY ("cplanvoices_id") REFERENCES "cplanvoices" ("id"),
    FOREIGN KEY ("fade") REFERENCES "digitalfade" ("id")
);

CREATE TABLE "cplancampagnes" (
    "id" uniqueidentifier NOT NULL PRIMARY KEY,
    "name" nvarchar,
    "cplancustomer_id" uniqueidentifier,
    "type" tinyint,
    "plancycle" int NOT NULL,
    "editions_planonsametimes" bit,
    "hours_sunday" nvarchar,
    "hours_monday" nvarchar,
    "hours_tuesday" nvarchar,
    "hours_wednesday" nvarchar,
    "hours_thursday" nvarchar,
    "hours_friday" nvarchar,
    "hours_saturday" nvarchar,
    "planbloks" nvarchar,
    "spots_sunday" int NOT NULL,
    "spots_monday" int NOT NULL,
    "spots_tuesday" int NOT NULL,
    "spots_wednesday" int NOT NULL,
    "spots_thursday" int NOT NULL,
    "spots_friday" int NOT NULL,
    "spots_saturday" int NOT NULL,
    "cplansectoren_id" uniqueidentifier,
    "reminder_spot_cplanaudiofile_id" uniqueidentifier,
    "reminder_spot_position" int,
    "reminder_spot1_cplanaudiofile_id" uniqueidentifier,
    "reminder_spot1_position" int,
    "reminder_spot2_cplanaudiofile_id" uniqueidentifier,
    "reminder_spot2_position" int,
    "reminder_spot1_spotsbefore" int,
    "reminder_spot2_spotsbefore" int,
    "dontuseperiodplanner" bit NOT NULL,
    "startdate" datetime NOT NULL,
    "enddate" datetime NOT NULL,
    "record_status" int NOT NULL,
    FOREIGN KEY ("reminder_spot_cplanaudiofile_id") REFERENCES "cplanaudiofiles" ("id"),
    FOREIGN KEY ("reminder_spot1_cplanaudiofile_id") REFERENCES "cplanaudiofiles" ("id"),
    FOREIGN KEY ("reminder_spot2_cplanaudiofile_id") REFERENCES "cplanaudiofiles" ("id"),
    FOREIGN KEY ("cplancustomer_id") REFERENCES "cplancustomers" ("id"),
    FOREIGN KEY ("cplansectoren_id") REFERENCES "cplansectoren" ("id")
);

CREATE TABLE "cplancampagnes_editions" (
    "id" uniqueidentifier NOT NULL PRIMARY KEY,
    "systemeditions_id" uniqueidentifier NOT NULL,
    "cplancampagne_id" uniqueidentifier NOT NULL,
    FOREIGN KEY ("cplancampagne_id") REFERENCES "cplancampagnes" ("id"),
    FOREIGN KEY ("systemeditions_id") REFERENCES "systemeditions" ("id")
);

CREATE TABLE "cplancampagnes_rotateblock" (
    "id" uniqueidentifier NOT NULL PRIMARY KEY,
    "cplancampagne_id" uniqueidentifier NOT NULL,
    "cplanaudiofiles_id" uniqueidentifier NOT NULL,
    "position" int NOT NULL,
    FOREIGN KEY ("cplancampagne_id") REFERENCES "cplancampagnes" ("id"),
    FOREIGN KEY ("cplanaudiofiles_id") REFERENCES "cplanaudiofiles" ("id")
);

CREATE TABLE "cplancommercialblock" (
    "id" uniqueidentifier NOT NULL PRIMARY KEY,
    "number" tinyint NOT NULL,
    "formatposition" int NOT NULL,
    "maxlength" int,
    "open_cplanpingle_id" uniqueidentifier,
    "middle_cplanpingle_id" uniqueidentifier,
    "close_cplanpingle_id" uniqueidentifier,
    "maxlengthenabled" bit,
    FOREIGN KEY ("open_cplanpingle_id") REFERENCES "cplanpingles" ("id"),
    FOREIGN KEY ("middle_cplanpingle_id") REFERENCES "cplanpingles" ("id"),
    FOREIGN KEY ("close_cplanpingle_id") REFERENCES "cplanpingles" ("id")
);

CREATE TABLE "cplancustomers" (
    "id" uniqueidentifier NOT NULL PRIMARY KEY,
    "cplansector_id" uniqueidentifier,
    "name" nvarchar,
    "contactperson" nvarchar,
    "email" nvarchar,
    "telephone" nvarchar,
    "fax" nvarchar,
    "telephone2" nvarchar,
    "address" nvarchar,
    "addresshousenumber" nvarchar,
    "postcode" nvarchar,
    "city" nvarchar,
    "country" nvarchar,
    "vatnumber" nvarchar,
    "discount" decimal,
    "comments" nvarchar,
    "record_status" int NOT NULL,
    FOREIGN KEY ("cplansector_id") REFERENCES "cplansectoren" ("id")
);

CREATE TABLE "cplanpingles" (
    "id" uniqueidentifier NOT NULL PRIMARY KEY,
    "name" nvarchar,
    "record_status" int NOT NULL,
    "sounddisk" nvarchar,
    "soundpath" nvarchar,
    "soundfile" nvarchar,
    "peakfilename" nvarchar,
    "checksum" nvarchar,
    "autostart" int NOT NULL,
    "mix" int NOT NULL,
    "duration" int NOT NULL,
    "fade" uniqueidentifier,
    FOREIGN KEY ("fade") REFERENCES "digitalfade" ("id")
);

CREATE TABLE "cplanschema" (
    "id" uniqueidentifier NOT NULL PRIMARY KEY,
    "cplancommercialblock_id" uniqueidentifier NOT NULL,
    "monday" nvarchar,
    "tuesday" nvarchar,
    "wednesday" nvarchar,
    "thursday" nvarchar,
    "friday" nvarchar,
    "saturday" nvarchar,
    "sunday" nvarchar,
    FOREIGN KEY ("cplancommercialblock_id") REFERENCES "cplancommercialblock" ("id")
);

CREATE TABLE "cplansectoren" (
    "id" uniqueidentifier NOT NULL PRIMARY KEY,
    "sector" nvarchar,
    "record_status" int NOT NULL
);

CREATE TABLE "cplansettings" (
    "id" uniqueidentifier NOT NULL PRIMARY KEY,
    "defaultblocks" nvarchar,
    "defaulthours" nvarchar,
    "defaultplanconsecutiveenabled" bit NOT NULL,
    "defaultpreferenceblockenabled" bit NOT NULL,
    "defaultplanneraction" tinyint NOT NULL,
    "cplancommercialblock_id" uniqueidentifier,
    FOREIGN KEY ("cplancommercialblock_id") REFERENCES "cplancommercialblock" ("id")
);

CREATE TABLE "cplanvoices" (
    "id" uniqueidentifier NOT NULL PRIMARY KEY,
    "description" nvarchar,
    "record_status" int NOT NULL
);

CREATE TABLE "digitalartist" (
    "id" uniqueidentifier NOT NULL PRIMARY KEY,
    "artist" nvarchar
);

CREATE TABLE "digitalartist_relations" (
    "id" uniqueidentifier NOT NULL PRIMARY KEY,
    "digitalartist_id" uniqueidentifier NOT NULL,
    "digitalartist_related_id" uniqueidentifier NOT NULL,
    FOREIGN KEY ("digitalartist_id") REFERENCES "digitalartist" ("id"),
    FOREIGN KEY ("digitalartist_related_id") REFERENCES "digitalartist" ("id")
);

CREATE TABLE "digitalfade" (
    "id" uniqueidentifier NOT NULL PRIMARY KEY,
    "description" nvarchar,
    "fadetime" smallint NOT NULL,
    "systemfade" tinyint NOT NULL
);

CREATE TABLE "digitalgenre" (
    "id" uniqueidentifier NOT NULL PRIMARY KEY,
    "description" nvarchar
);

CREATE TABLE "digitallanguage" (
    "id" uniqueidentifier NOT NULL PRIMARY KEY,
    "description" nvarchar
);

CREATE TABLE "digitalmood" (
    "id" uniqueidentifier NOT NULL PRIMARY KEY,
    "description" nvarchar
);

CREATE TABLE "digitalnationality" (
    "id" uniqueidentifier NOT NULL PRIMARY KEY,
    "description" nvarchar
);

CREATE TABLE "digitalsubgenre" (
    "id" uniqueidentifier NOT NULL PRIMARY KEY,
    "description" nvarchar
);

CREATE TABLE "digitaltempo" (
    "id" uniqueidentifier NOT NULL PRIMARY KEY,
    "description" nvarchar
);

CREATE TABLE "digitaltracks" (
    "id" uniqueidentifier NOT NULL PRIMARY KEY,
    "title" nvarchar,
    "year" smallint NOT NULL,
    "importdate" datetime NOT NULL,
    "timesonair" int NOT NULL,
    "lasttimeonair" datetime,
    "tracktype" uniqueidentifier,
    "artist1" uniqueidentifier NOT NULL,
    "artist2" uniqueidentifier,
    "fade" uniqueidentifier NOT NULL,
    "genre_1" uniqueidentifier,
    "genre_2" uniqueidentifier,
    "genre_3" uniqueidentifier,
    "language" uniqueidentifier,
    "mood" uniqueidentifier,
    "nationality" uniqueidentifier,
    "tempo" uniqueidentifier,
    "voice" uniqueidentifier,
    "comment" nvarchar,
    "sounddisk" nvarchar,
    "soundpath" nvarchar,
    "soundfile" nvarchar,
    "intro" int NOT NULL,
    "cue" int NOT NULL,
    "outtro" int NOT NULL,
    "mix" int NOT NULL,
    "autostart" int NOT NULL,
    "startref" int NOT NULL,
    "stopref" int NOT NULL,
    "score" tinyint NOT NULL,
    "waveimage" blob,
    "filecheck" nvarchar,
    "strmonday" nvarchar,
    "strtuesday" nvarchar,
    "strwednesday" nvarchar,
    "strthursday" nvarchar,
    "strfriday" nvarchar,
    "strsaturday" nvarchar,
    "strsunday" nvarchar,
    "strmonth" nvarchar,
    "hourseperation" tinyint NOT NULL,
    "settings" tinyint NOT NULL,
    "subgenre_1" uniqueidentifier,
    "subgenre_2" uniqueidentifier,
    "subgenre_3" uniqueidentifier,
    "duration" int NOT NULL,
    "peakfilename" nvarchar,
    "checksum" nvarchar,
    "rdstitle" nvarchar,
    "rdsartist" nvarchar,
    "webtitle" nvarchar,
    "webartist" nvarchar,
    "request" bit,
    "requestmax" int,
    "requesthourswait" int,
    "bmp" int,
    "bitrate" int,
    "infourlsonginfo" nvarchar,
    "copyright" uniqueidentifier,
    "voicetrackintro" int NOT NULL,
    "sourceid" int NOT NULL,
    FOREIGN KEY ("copyright") REFERENCES "copyrightdata" ("id"),
    FOREIGN KEY ("artist1") REFERENCES "digitalartist" ("id"),
    FOREIGN KEY ("artist2") REFERENCES "digitalartist" ("id"),
    FOREIGN KEY ("fade") REFERENCES "digitalfade" ("id"),
    FOREIGN KEY ("genre_1") REFERENCES "digitalgenre" ("id"),
    FOREIGN KEY ("genre_2") REFERENCES "digitalgenre" ("id"),
    FOREIGN KEY ("genre_3") REFERENCES "digitalgenre" ("id"),
    FOREIGN KEY ("subgenre_1") REFERENCES "digitalsubgenre" ("id"),
    FOREIGN KEY ("subgenre_2") REFERENCES "digitalsubgenre" ("id"),
    FOREIGN KEY ("subgenre_3") REFERENCES "digitalsubgenre" ("id"),
    FOREIGN KEY ("language") REFERENCES "digitallanguage" ("id"),
    FOREIGN KEY ("mood") REFERENCES "digitalmood" ("id"),
    FOREIGN KEY ("nationality") REFERENCES "digitalnationality" ("id"),
    FOREIGN KEY ("tempo") REFERENCES "digitaltempo" ("id"),
    FOREIGN KEY ("voice") REFERENCES "digitalvoice" ("id"),
    FOREIGN KEY ("tracktype") REFERENCES "digitaltracktypes" ("id")
);

CREATE TABLE "digitaltracktypes" (
    "id" uniqueidentifier NOT NULL PRIMARY KEY,
    "description" nvarchar,
    "systemtracktype" tinyint NOT NULL,
    "type" tinyint NOT NULL
);

CREATE TABLE "digitalvoice" (
    "id" uniqueidentifier NOT NULL PRIMARY KEY,
    "description" nvarchar
);

CREATE TABLE "feeds" (
    "id" uniqueidentifier NOT NULL PRIMARY KEY,
    "feednumber" tinyint NOT NULL,
    "active" tinyint NOT NULL,
    "volume" int NOT NULL,
    "soundcard_description" nvarchar,
    "soundcard_guid" nvarchar,
    "channel_description" nvarchar,
    "channgel_guid" nvarchar,
    "driver_type" tinyint NOT NULL,
    "soundfile" nvarchar,
    "peakfilename" nvarchar
);

CREATE TABLE "formats" (
    "id" uniqueidentifier NOT NULL PRIMARY KEY,
    "description" nvarchar,
    "active" tinyint NOT NULL,
    "isdefault" tinyint NOT NULL,
    "hours" int NOT NULL DEFAULT 1
);

CREATE TABLE "formatslists" (
    "id" uniqueidentifier NOT NULL PRIMARY KEY,
    "formats_id" uniqueidentifier NOT NULL,
    "item_type" tinyint NOT NULL,
    "active" tinyint NOT NULL,
    "position" int NOT NULL,
    "formatdata" nvarchar,
    "syntaxen_id" uniqueidentifier,
    "feeds_id" uniqueidentifier,
    "newsitems_id" uniqueidentifier,
    "cplancommercialblock_id" uniqueidentifier,
    "infoplanblocks_id" uniqueidentifier,
    "items_id" uniqueidentifier,
    "streams_id" uniqueidentifier,
    FOREIGN KEY ("formats_id") REFERENCES "formats" ("id"),
    FOREIGN KEY ("syntaxen_id") REFERENCES "syntaxen" ("id"),
    FOREIGN KEY ("feeds_id") REFERENCES "feeds" ("id"),
    FOREIGN KEY ("newsitems_id") REFERENCES "newsitems" ("id"),
    FOREIGN KEY ("cplancommercialblock_id") REFERENCES "cplancommercialblock" ("id"),
    FOREIGN KEY ("infoplanblocks_id") REFERENCES "infoplanblocks" ("id"),
    FOREIGN KEY ("items_id") REFERENCES "items" ("id"),
    FOREIGN KEY ("streams_id") REFERENCES "streams" ("id")
);

CREATE TABLE "infoplanpingles" (
    "id" uniqueidentifier NOT NULL PRIMARY KEY,
    "name" nvarchar,
    "sounddisk" nvarchar,
    "soundpath" nvarchar,
    "soundfile" nvarchar,
    "peakfilename" nvarchar,
    "checksum" nvarchar,
    "autostart" int NOT NULL,
    "mix" int NOT NULL,
    "duration" int NOT NULL,
    "fade" uniqueidentifier,
    FOREIGN KEY ("fade") REFERENCES "digitalfade" ("id")
);

CREATE TABLE "infoplansectoren" (
    "id" uniqueidentifier NOT NULL PRIMARY KEY,
    "sector" nvarchar
);

CREATE TABLE "infoplansettings" (
    "id" uniqueidentifier NOT NULL PRIMARY KEY,
    "defaultblocks" nvarchar
);

CREATE TABLE "infoplanspots" (
    "id" uniqueidentifier NOT NULL PRIMARY KEY,
    "name" nvarchar,
    "sounddisk" nvarchar,
    "soundpath" nvarchar,
    "soundfile" nvarchar,
    "peakfilename" nvarchar,
    "checksum" nvarchar,
    "autostart" int NOT NULL,
    "mix" int NOT NULL,
    "duration" int NOT NULL,
    "fade" uniqueidentifier,
    FOREIGN KEY ("fade") REFERENCES "digitalfade" ("id")
);

CREATE TABLE "jinglepad" (
    "id" uniqueidentifier NOT NULL PRIMARY KEY
);

CREATE TABLE "jinglepad_jingles" (
    "id" uniqueidentifier NOT NULL PRIMARY KEY,
    "jinglepad_id" uniqueidentifier NOT NULL,
    "jingle_id" uniqueidentifier NOT NULL,
    "number" tinyint NOT NULL,
    FOREIGN KEY ("jinglepad_id") REFERENCES "jinglepad" ("id"),
    FOREIGN KEY ("jingle_id") REFERENCES "jingles" ("id")
);

CREATE TABLE "jingles" (
    "id" uniqueidentifier NOT NULL PRIMARY KEY,
    "title" nvarchar,
    "description" nvarchar,
    "comment" nvarchar,
    "tag" nvarchar,
    "active" tinyint NOT NULL,
    "category" uniqueidentifier NOT NULL,
    "fade" uniqueidentifier NOT NULL,
    "tempo" uniqueidentifier,
    "hourseperation" tinyint NOT NULL,
    "settings" tinyint NOT NULL,
    "strmonday" nvarchar,
    "strtuesday" nvarchar,
    "strwednesday" nvarchar,
    "strthursday" nvarchar,
    "strfriday" nvarchar,
    "strsaturday" nvarchar,
    "strsunday" nvarchar,
    "strmonth" nvarchar,
    "sounddisk" nvarchar,
    "soundpath" nvarchar,
    "soundfile" nvarchar,
    "peakfilename" nvarchar,
    "checksum" nvarchar,
    "intro" int NOT NULL,
    "outtro" int NOT NULL,
    "mix" int NOT NULL,
    "autostart" int NOT NULL,
    "duration" int NOT NULL,
    "sourceid" int NOT NULL,
    "timesonair" int NOT NULL,
    "lasttimeonair" datetime,
    "waveimage" blob,
    FOREIGN KEY ("fade") REFERENCES "digitalfade" ("id"),
    FOREIGN KEY ("category") REFERENCES "jinglescategorie" ("id"),
    FOREIGN KEY ("tempo") REFERENCES "digitaltempo" ("id")
);

CREATE TABLE "jingles_editions" (
    "id" uniqueidentifier NOT NULL PRIMARY KEY,
    "systemeditions_id" uniqueidentifier NOT NULL,
    "jingle_id" uniqueidentifier NOT NULL,
    FOREIGN KEY ("systemeditions_id") REFERENCES "systemeditions" ("id"),
    FOREIGN KEY ("jingle_id") REFERENCES "jingles" ("id")
);

CREATE TABLE "jinglescategorie" (
    "id" uniqueidentifier NOT NULL PRIMARY KEY,
    "description" nvarchar,
    "type" tinyint NOT NULL,
    "systemcategory" tinyint NOT NULL
);

CREATE TABLE "keywords" (
    "id" uniqueidentifier NOT NULL PRIMARY KEY,
    "keyword" nvarchar
);

CREATE TABLE "newsitems" (
    "id" uniqueidentifier NOT NULL PRIMARY KEY,
    "typeitem" smallint NOT NULL,
    "soundfile" nvarchar,
    "hoursofage" smallint NOT NULL,
    "mix" int NOT NULL,
    "checksum" nvarchar,
    "lastmodifiedfile" datetime,
    "strsunday" nvarchar,
    "strmonday" nvarchar,
    "strtuesday" nvarchar,
    "strwednesday" nvarchar,
    "strthursday" nvarchar,
    "strfriday" nvarchar,
    "strsaturday" nvarchar,
    "fade" uniqueidentifier,
    "peakfilename" nvarchar,
    "description" nvarchar,
    "bitrate" int,
    FOREIGN KEY ("fade") REFERENCES "digitalfade" ("id")
);

CREATE TABLE "playlistcommercialblock" (
    "id" uniqueidentifier NOT NULL PRIMARY KEY,
    "cplancommercialblock_id" uniqueidentifier NOT NULL,
    "playlist_id" uniqueidentifier NOT NULL,
    FOREIGN KEY ("cplancommercialblock_id") REFERENCES "cplancommercialblock" ("id"),
    FOREIGN KEY ("playlist_id") REFERENCES "playlists" ("id")
);

CREATE TABLE "playlistcommercialblockitems" (
    "id" uniqueidentifier NOT NULL PRIMARY KEY,
    "cplanaudiofile_id" uniqueidentifier,
    "position" int NOT NULL,
    "playlistcommercialblock_id" uniqueidentifier NOT NULL,
    "position_type" int NOT NULL,
    "cplancampagne_id" uniqueidentifier NOT NULL,
    FOREIGN KEY ("cplanaudiofile_id") REFERENCES "cplanaudiofiles" ("id"),
    FOREIGN KEY ("cplancampagne_id") REFERENCES "cplancampagnes" ("id"),
    FOREIGN KEY ("playlistcommercialblock_id") REFERENCES "playlistcommercialblock" ("id")
);

CREATE TABLE "playlistinfoplan" (
    "id" uniqueidentifier NOT NULL PRIMARY KEY,
    "playlist_id" uniqueidentifier NOT NULL,
    "infoplanblock_id" uniqueidentifier NOT NULL,
    FOREIGN KEY ("playlist_id") REFERENCES "playlists" ("id"),
    FOREIGN KEY ("infoplanblock_id") REFERENCES "infoplanblocks" ("id")
);

CREATE TABLE "playlistinfoplan_items" (
    "id" uniqueidentifier NOT NULL PRIMARY KEY,
    "infoplanspot_id" uniqueidentifier NOT NULL,
    "playlistinfoplan_id" uniqueidentifier NOT NULL,
    FOREIGN KEY ("infoplanspot_id") REFERENCES "infoplanspots" ("id"),
    FOREIGN KEY ("playlistinfoplan_id") REFERENCES "playlistinfoplan" ("id")
);

CREATE TABLE "playlistitems" (
    "id_playlist" uniqueidentifier NOT NULL,
    "position" tinyint NOT NULL,
    "id" uniqueidentifier NOT NULL PRIMARY KEY,
    "type_item" tinyint NOT NULL,
    "digitaltrack_id" uniqueidentifier,
    "jingle_id" uniqueidentifier,
    "audiofile" uniqueidentifier,
    "server_status" tinyint,
    "panic_status" tinyint,
    "feed_id" uniqueidentifier,
    "newsitems_id" uniqueidentifier,
    "playlistitems_mixdata_id" uniqueidentifier,
    "voicetrack_id" uniqueidentifier,
    "formatslists_id" uniqueidentifier,
    "cplancommercialblock_id" uniqueidentifier,
    "infoplanblocks_id" uniqueidentifier,
    "items_id" uniqueidentifier,
    "data" nvarchar,
    "stream_id" uniqueidentifier,
    FOREIGN KEY ("id_playlist") REFERENCES "playlists" ("id"),
    FOREIGN KEY ("digitaltrack_id") REFERENCES "digitaltracks" ("id"),
    FOREIGN KEY ("jingle_id") REFERENCES "jingles" ("id"),
    FOREIGN KEY ("audiofile") REFERENCES "audiofiles" ("id"),
    FOREIGN KEY ("feed_id") REFERENCES "feeds" ("id"),
    FOREIGN KEY ("newsitems_id") REFERENCES "newsitems" ("id"),
    FOREIGN KEY ("playlistitems_mixdata_id") REFERENCES "playlistitems_mixdata" ("id"),
    FOREIGN KEY ("voicetrack_id") REFERENCES "voicetracks" ("id"),
    FOREIGN KEY ("formatslists_id") REFERENCES "formatslists" ("id"),
    FOREIGN KEY ("cplancommercialblock_id") REFERENCES "cplancommercialblock" ("id"),
    FOREIGN KEY ("infoplanblocks_id") REFERENCES "infoplanblocks" ("id"),
    FOREIGN KEY ("items_id") REFERENCES "items" ("id"),
    FOREIGN KEY ("stream_id") REFERENCES "streams" ("id")
);

CREATE TABLE "playlists" (
    "id" uniqueidentifier NOT NULL PRIMARY KEY,
    "datehour" datetime NOT NULL,
    "status" tinyint NOT NULL,
    "panicplaylist" bit,
    "systemedition_id" uniqueidentifier,
    "startplaying" datetime,
    "buildwithformat_id" uniqueidentifier,
    "locked" bit NOT NULL,
    "lockedby" uniqueidentifier,
    "lockedtype" int NOT NULL,
    FOREIGN KEY ("systemedition_id") REFERENCES "systemeditions" ("id"),
    FOREIGN KEY ("buildwithformat_id") REFERENCES "formats" ("id"),
    FOREIGN KEY ("lockedby") REFERENCES "users_account" ("id")
);

CREATE TABLE "programmering" (
    "id" uniqueidentifier NOT NULL PRIMARY KEY,
    "hour" tinyint NOT NULL,
    "weekschema_id" uniqueidentifier NOT NULL,
    "formatday0_id" uniqueidentifier NOT NULL,
    "formatday1_id" uniqueidentifier NOT NULL,
    "formatday2_id" uniqueidentifier NOT NULL,
    "formatday3_id" uniqueidentifier NOT NULL,
    "formatday4_id" uniqueidentifier NOT NULL,
    "formatday5_id" uniqueidentifier NOT NULL,
    "formatday6_id" uniqueidentifier NOT NULL,
    FOREIGN KEY ("weekschema_id") REFERENCES "weekschemas" ("id"),
    FOREIGN KEY ("formatday0_id") REFERENCES "formats" ("id"),
    FOREIGN KEY ("formatday1_id") REFERENCES "formats" ("id"),
    FOREIGN KEY ("formatday2_id") REFERENCES "formats" ("id"),
    FOREIGN KEY ("formatday3_id") REFERENCES "formats" ("id"),
    FOREIGN KEY ("formatday4_id") REFERENCES "formats" ("id"),
    FOREIGN KEY ("formatday5_id") REFERENCES "formats" ("id"),
    FOREIGN KEY ("formatday6_id") REFERENCES "formats" ("id")
);

CREATE TABLE "server_tijdsein" (
    "weekday" int NOT NULL,
    "hour" int NOT NULL,
    "value" int NOT NULL,
    "id" uniqueidentifier NOT NULL PRIMARY KEY
);

CREATE TABLE "serverplaylist" (
    "id" uniqueidentifier NOT NULL PRIMARY KEY,
    "playlistitem_id" uniqueidentifier,
    "serverid" uniqueidentifier NOT NULL,
    "status" tinyint NOT NULL,
    "followupid" uniqueidentifier,
    "displaystatus" tinyint NOT NULL,
    "playtime" datetime NOT NULL,
    "inerror" bit NOT NULL,
    "playlistcommercialblockitem_id" uniqueidentifier,
    "type" int NOT NULL,
    "position" int NOT NULL,
    "cplanpingel_id" uniqueidentifier,
    "playlistcommercialblockforpingel_id" uniqueidentifier,
    "playlistinfoplanitem_id" uniqueidentifier,
    "infoplanpingle_id" uniqueidentifier,
    "playlistinfoplanrelated_id" uniqueidentifier,
    "tijdsein_playlistitem_id" uniqueidentifier,
    FOREIGN KEY ("playlistitem_id") REFERENCES "playlistitems" ("id"),
    FOREIGN KEY ("playlistcommercialblockitem_id") REFERENCES "playlistcommercialblockitems" ("id"),
    FOREIGN KEY ("cplanpingel_id") REFERENCES "cplanpingles" ("id"),
    FOREIGN KEY ("playlistcommercialblockforpingel_id") REFERENCES "playlistcommercialblock" ("id"),
    FOREIGN KEY ("playlistinfoplanitem_id") REFERENCES "playlistinfoplan_items" ("id"),
    FOREIGN KEY ("infoplanpingle_id") REFERENCES "infoplanpingles" ("id"),
    FOREIGN KEY ("playlistinfoplanrelated_id") REFERENCES "playlistinfoplan" ("id"),
    FOREIGN KEY ("tijdsein_playlistitem_id") REFERENCES "tijdsein_playlistitem" ("id")
);

CREATE TABLE "syntaxen" (
    "id" uniqueidentifier NOT NULL PRIMARY KEY,
    "description" nvarchar,
    "category" tinyint NOT NULL,
    "digitaltracktype_group" uniqueidentifier,
    FOREIGN KEY ("digitaltracktype_group") REFERENCES "digitaltracktypes" ("id")
);

CREATE TABLE "systemeditions" (
    "id" uniqueidentifier NOT NULL PRIMARY KEY,
    "stationname" nvarchar,
    "description" nvarchar,
    "isdefault" tinyint NOT NULL,
    "active" tinyint NOT NULL,
    "city" nvarchar,
    "province" nvarchar,
    "country" nvarchar,
    "communicate" tinyint,
    "communicate_ftpserver" nvarchar,
    "communicate_ftpuser" nvarchar,
    "communicate_ftppassword" nvarchar,
    "communicate_http" nvarchar,
    "weekschema_id" uniqueidentifier,
    FOREIGN KEY ("weekschema_id") REFERENCES "weekschemas" ("id")
);

CREATE TABLE "systemstatus" (
    "name" nvarchar NOT NULL PRIMARY KEY,
    "value" nvarchar
);

CREATE TABLE "tijdsein_audioitem" (
    "id" uniqueidentifier NOT NULL PRIMARY KEY,
    "title" nvarchar,
    "description" nvarchar,
    "soundfile" nvarchar,
    "checksum" nvarchar,
    "mix" int NOT NULL,
    "voorlooptijd" int NOT NULL,
    "lastplayed" datetime NOT NULL,
    "countplayed" int NOT NULL,
    "fade" uniqueidentifier,
    "peakfilename" nvarchar,
    "duration" int NOT NULL,
    "sounddisk" nvarchar,
    "soundpath" nvarchar,
    "sourceid" int NOT NULL,
    "timesonair" int NOT NULL,
    "lasttimeonair" datetime,
    "bitrate" int,
    FOREIGN KEY ("fade") REFERENCES "digitalfade" ("id")
);

CREATE TABLE "tijdsein_audioschema" (
    "id" uniqueidentifier NOT NULL PRIMARY KEY,
    "tijdsein_audioitem_id" uniqueidentifier,
    "weekday" tinyint NOT NULL,
    "hour" tinyint NOT NULL,
    FOREIGN KEY ("tijdsein_audioitem_id") REFERENCES "tijdsein_audioitem" ("id")
);

CREATE TABLE "tijdsein_blok" (
    "id" uniqueidentifier NOT NULL PRIMARY KEY,
    "blokgroup" smallint NOT NULL,
    "number" smallint NOT NULL,
    "newsitem_id" uniqueidentifier,
    "type" smallint NOT NULL,
    "cplancommercialblock_id" uniqueidentifier,
    "infoplanblocks_id" uniqueidentifier,
    FOREIGN KEY ("newsitem_id") REFERENCES "newsitems" ("id"),
    FOREIGN KEY ("cplancommercialblock_id") REFERENCES "cplancommercialblock" ("id"),
    FOREIGN KEY ("infoplanblocks_id") REFERENCES "infoplanblocks" ("id")
);

CREATE TABLE "tijdsein_playlist" (
    "id" uniqueidentifier NOT NULL PRIMARY KEY,
    "status" tinyint NOT NULL,
    "playlist_id" uniqueidentifier NOT NULL,
    FOREIGN KEY ("playlist_id") REFERENCES "playlists" ("id")
);

CREATE TABLE "tijdsein_playlistitem" (
    "id" uniqueidentifier NOT NULL PRIMARY KEY,
    "position" int NOT NULL,
    "tijdsein_audioitem_id" uniqueidentifier,
    "tijdsein_newsitem_id" uniqueidentifier,
    "type_item" tinyint NOT NULL,
    "id_tijdseinplaylist" uniqueidentifier NOT NULL,
    "tijdsein_cplanpingles_id" uniqueidentifier,
    "tijdsein_cplanaudiofiles_id" uniqueidentifier,
    "tijdsein_infoplanpingles_id" uniqueidentifier,
    "tijdsein_infoplanspots_id" uniqueidentifier,
    "blokgroup" int NOT NULL,
    FOREIGN KEY ("id_tijdseinplaylist") REFERENCES "tijdsein_playlist" ("id"),
    FOREIGN KEY ("tijdsein_audioitem_id") REFERENCES "tijdsein_audioitem" ("id"),
    FOREIGN KEY ("tijdsein_newsitem_id") REFERENCES "newsitems" ("id"),
    FOREIGN KEY ("tijdsein_cplanpingles_id") REFERENCES "cplanpingles" ("id"),
    FOREIGN KEY ("tijdsein_cplanaudiofiles_id") REFERENCES "cplanaudiofiles" ("id"),
    FOREIGN KEY ("tijdsein_infoplanpingles_id") REFERENCES "infoplanpingles" ("id"),
    FOREIGN KEY ("tijdsein_infoplanspots_id") REFERENCES "infoplanspots" ("id")
);

CREATE TABLE "user_functions" (
    "id" uniqueidentifier NOT NULL PRIMARY KEY,
    "description" nvarchar,
    "code" nvarchar
);

CREATE TABLE "user_policy" (
    "id" uniqueidentifier NOT NULL PRIMARY KEY,
    "description" nvarchar,
    "issystem" tinyint NOT NULL
);

CREATE TABLE "userpolicy_function" (
    "id" uniqueidentifier NOT NULL PRIMARY KEY,
    "user_policy_id" uniqueidentifier NOT NULL,
    "function_id" uniqueidentifier NOT NULL,
    FOREIGN KEY ("user_policy_id") REFERENCES "user_policy" ("id"),
    FOREIGN KEY ("function_id") REFERENCES "user_functions" ("id")
);

CREATE TABLE "users_account" (
    "id" uniqueidentifier NOT NULL PRIMARY KEY,
    "username" nvarchar,
    "password" nvarchar,
    "firstname" nvarchar,
    "lastname" nvarchar,
    "isadmin" tinyint NOT NULL,
    "isanonymouse" tinyint NOT NULL,
    "issystem" tinyint NOT NULL,
    "user_policy_id" uniqueidentifier,
    "monday" nvarchar,
    "tuesday" nvarchar,
    "wednesday" nvarchar,
    "thursday" nvarchar,
    "friday" nvarchar,
    "saturday" nvarchar,
    "sunday" nvarchar,
    "vt_monday" nvarchar,
    "vt_tuesday" nvarchar,
    "vt_wednesday" nvarchar,
    "vt_thursday" nvarchar,
    "vt_friday" nvarchar,
    "vt_saturday" nvarchar,
    "vt_sunday" nvarchar,
    FOREIGN KEY ("user_policy_id") REFERENCES "user_policy" ("id")
);

CREATE TABLE "voicetracks" (
    "id" uniqueidentifier NOT NULL PRIMARY KEY,
    "isrecorded" bit NOT NULL,
    "soundfile" nvarchar,
    "duration" int NOT NULL,
    "fade" uniqueidentifier,
    "peakfilename" nvarchar,
    FOREIGN KEY ("fade") REFERENCES "digitalfade" ("id")
);

CREATE TABLE "weekschemas" (
    "id" uniqueidentifier NOT NULL PRIMARY KEY,
    "title" nvarchar
);

CREATE TABLE "infoplanblocks" (
    "id" uniqueidentifier NOT NULL PRIMARY KEY,
    "number" tinyint NOT NULL,
    "open_infoplanpingle_id" uniqueidentifier,
    "middle_infoplanpingle_id" uniqueidentifier,
    "close_infoplanpingle_id" uniqueidentifier,
    FOREIGN KEY ("open_infoplanpingle_id") REFERENCES "infoplanpingles" ("id"),
    FOREIGN KEY ("middle_infoplanpingle_id") REFERENCES "infoplanpingles" ("id"),
    FOREIGN KEY ("close_infoplanpingle_id") REFERENCES "infoplanpingles" ("id")
);

CREATE TABLE "items" (
    "id" uniqueidentifier NOT NULL PRIMARY KEY,
    "active" bit NOT NULL,
    "typeplay" int NOT NULL,
    "dynamic_path" nvarchar,
    "dynamic_fixname" nvarchar,
    "dynamic_syntax" nvarchar,
    "dynamic_fileeextension" nvarchar,
    "dynamic_mix" int,
    "name" nvarchar,
    "fade" uniqueidentifier,
    FOREIGN KEY ("fade") REFERENCES "digitalfade" ("id")
);

CREATE TABLE "itemspots" (
    "id" uniqueidentifier NOT NULL PRIMARY KEY,
    "items_id" uniqueidentifier NOT NULL,
    "startdate" datetime NOT NULL,
    "enddate" datetime NOT NULL,
    "sounddisk" nvarchar,
    "soundpath" nvarchar,
    "soundfile" nvarchar,
    "peakfilename" nvarchar,
    "checksum" nvarchar,
    "mix" int NOT NULL,
    "duration" int NOT NULL,
    "fade" uniqueidentifier,
    FOREIGN KEY ("fade") REFERENCES "digitalfade" ("id"),
    FOREIGN KEY ("items_id") REFERENCES "items" ("id")
);

CREATE TABLE "playlistitems_mixdata" (
    "id" uniqueidentifier NOT NULL PRIMARY KEY,
    "fadeinstart" real NOT NULL,
    "fadeinlength" real NOT NULL,
    "fadeoutstart" real NOT NULL,
    "fadeoutlength" real NOT NULL,
    "mix" real NOT NULL,
    "cue" real NOT NULL
);

CREATE TABLE "actions" (
    "id" uniqueidentifier NOT NULL PRIMARY KEY,
    "whentrigger" uniqueidentifier NOT NULL,
    "whenvalues" nvarchar,
    "action" uniqueidentifier NOT NULL,
    "actionvalues" nvarchar,
    "enable" bit NOT NULL
);

CREATE TABLE "externcommunication" (
    "name" nvarchar NOT NULL PRIMARY KEY,
    "value" nvarchar
);

CREATE TABLE "streams" (
    "id" uniqueidentifier NOT NULL PRIMARY KEY,
    "title" nvarchar,
    "description" nvarchar,
    "lasttimeonair" datetime NOT NULL,
    "timesonair" int NOT NULL,
    "comments" nvarchar,
    "fadeid" uniqueidentifier NOT NULL,
    "listid" uniqueidentifier NOT NULL,
    "bitrate" int,
    FOREIGN KEY ("fadeid") REFERENCES "digitalfade" ("id")
);

CREATE TABLE "streamsurls" (
    "id" uniqueidentifier NOT NULL PRIMARY KEY,
    "streamsid" uniqueidentifier NOT NULL,
    "url" nvarchar,
    "priority" int NOT NULL,
    FOREIGN KEY ("streamsid") REFERENCES "streams" ("id")
);

CREATE TABLE "digitaltracks_keywords" (
    "digitaltrack_id" uniqueidentifier NOT NULL REFERENCES "digitaltracks" ("id"),
    "keyword_id" uniqueidentifier NOT NULL REFERENCES "keywords" ("id"),
    PRIMARY KEY ("digitaltrack_id", "keyword_id")
);

-- The version of the schema, which CarmenKernel.DbVersion accepts.
INSERT INTO "systemstatus" ("name", "value") VALUES ('dbversion', '1.3');
