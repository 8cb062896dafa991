/*
 * Checks rules of the data model classes on objects that are only in memory. The rules cover: the
 * text form of repeat data and its defaults; where fade lengths come from; wrappers that hide rows
 * whose record status marks them removed; when a campaign counts as complete; how playlist and
 * server rows label themselves; and when a lookup row has a relation. No database is involved.
 */
using System;
using Alnofen.DataModel;
using Xunit;

namespace Carmen.Tests;

/// <summary>
/// The rules that the data model's own classes hold and that the builder, the server and the
/// commercial planning rest on, checked on objects in memory.
/// </summary>
public class DataModelRulesTests
{
    [Fact]
    public void FormatDataRepeat_round_trips_through_its_text_form_and_falls_back_to_a_default()
    {
        // The Date type is set with its weekday fields filled as well, so the round trip must keep
        // every field.
        var repeat = new FormatDataRepeat { Type = FormatDataRepeat.TypeRepeat.Date, Weekday_DayofWeek = 3, Weekday_HourLocal = 14, Date_SelectedDate = new DateTime(2024, 3, 5), Date_HourLocal = 9 };

        var back = FormatDataRepeat.FromJson(repeat.ToJson());

        Assert.Equal(FormatDataRepeat.TypeRepeat.Date, back.Type);
        Assert.Equal(3, back.Weekday_DayofWeek);
        Assert.Equal(14, back.Weekday_HourLocal);
        Assert.Equal(new DateTime(2024, 3, 5), back.Date_SelectedDate);
        Assert.Equal(9, back.Date_HourLocal);
        // A Date repeat reads as the date in dd-MM-yyyy followed by the hour with "u", so hour 9
        // gives "9u".
        Assert.Equal("05-03-2024, 9u", back.ToString());
        // The logcom selection of the builder reads a weekday repeat as a weekly pattern.
        Assert.Equal(FormatDataRepeat.TypeRepeat.Weeklypattern, FormatDataRepeat.FromJson("0|1|9|01-01-2024|0").Type);
        // A text with fewer fields leaves the weekday hour at 0.
        Assert.Equal(0, FormatDataRepeat.FromJson("1|2|3").Weekday_HourLocal);
        // A null text gives the default Weekday repeat.
        Assert.Equal(FormatDataRepeat.TypeRepeat.Weekday, FormatDataRepeat.FromJson(null).Type);
    }

    [Fact]
    public void Fade_data_takes_its_length_from_the_fade_row_or_from_the_mix_point()
    {
        var fade = new digitalfade { id = Guid.NewGuid(), fadetime = 500 };

        // The length is taken from the fade row's fadetime; with no row it is 0, and the
        // parameterless constructor throws.
        Assert.Equal(500, new FadeData(-300, fade).fadelength);
        Assert.Equal(0, new FadeData(-300, (digitalfade)null).fadelength);
        Assert.Throws<InvalidOperationException>(() => new FadeData());

        // A jingle fades with its fade row, a spot without one by the size of its mix point.
        Assert.Equal(500, new jingles { mix = 1000, digitalfade = fade }.FadeOutData.fadelength);
        var spot = new cplanaudiofiles { mix = -300 };
        // A spot with mix -300 and no row fades for the size of the mix point, 300, starting at
        // -300.
        Assert.Equal(300, spot.FadeOutData.fadelength);
        Assert.Equal(-300, spot.FadeOutData.fadestart);
        // An explicit length of 1200 replaces the length taken from the mix point.
        spot.FadeOutDataTimeLength(1200);
        Assert.Equal(1200, spot.FadeOutData.fadelength);
    }

    [Fact]
    public void Removed_rows_are_hidden_by_the_available_wrappers()
    {
        var open = new cplanpingles { name = "open", record_status = (int)RecordStatusEnum.Available };
        var removed = new cplanpingles { name = "weg", record_status = (int)RecordStatusEnum.NotAvailable };
        var block = new cplancommercialblock { cplanpingles = open, cplanpingles1 = removed, cplanpingles2 = null };

        // Each wrapper returns the pingle only when its record status is Available; a removed
        // pingle and a missing one both give null.
        Assert.Same(open, block.cplanpinglesStartAvailable);
        Assert.Null(block.cplanpinglesBetweenAvailable);
        Assert.Null(block.cplanpinglesLastAvailable);

        var voice = new cplanvoices { record_status = 0 };
        // A voice with record status 0 is hidden, and the same voice with status 1 is returned.
        Assert.Null(new cplanaudiofiles { cplanvoices = voice }.cplanvoicesIfAvailable);
        voice.record_status = 1;
        Assert.Same(voice, new cplanaudiofiles { cplanvoices = voice }.cplanvoicesIfAvailable);
    }

    [Fact]
    public void A_campaign_is_complete_only_with_an_available_spot_of_its_kind()
    {
        var active = new cplanaudiofiles { record_status = 1 };
        var removed = new cplanaudiofiles { record_status = 0 };

        // A Reminders campaign whose only spot, cplanaudiofiles1, is removed is incomplete; an
        // active spot in cplanaudiofiles2 completes it.
        var reminders = new cplancampagnes { record_status = 1, type = (byte)cplancampagnes.TypeEnum.Reminders, cplanaudiofiles1 = removed };
        Assert.False(reminders.IsValidateAndComplete());
        reminders.cplanaudiofiles2 = active;
        Assert.True(reminders.IsValidateAndComplete());

        var rotate = new cplancampagnes { record_status = 1, type = (byte)cplancampagnes.TypeEnum.RotateBlock };
        rotate.cplancampagnes_rotateblock.Add(new cplancampagnes_rotateblock { cplanaudiofiles = removed });
        // A RotateBlock campaign needs at least one rotate entry with an available spot.
        Assert.False(rotate.IsValidateAndComplete());
        rotate.cplancampagnes_rotateblock.Add(new cplancampagnes_rotateblock { cplanaudiofiles = active });
        Assert.True(rotate.IsValidateAndComplete());

        // A removed campaign is never complete, even with valid spots.
        rotate.record_status = 0;
        Assert.False(rotate.IsValidateAndComplete());
    }

    [Fact]
    public void Playlist_and_server_rows_are_labelled_and_classified_by_their_type()
    {
        var jingle = new jingles { title = "Station ID" };
        var item = new playlistitems { type_item = (byte)PlaylistItemTypeEnum.Jingle, jingles = jingle };
        // A playlist item labels itself as its type in brackets followed by the title.
        Assert.Equal("[Jingle] Station ID", item.ToString());
        Assert.False(item.IsBlockOfPlaylistItems);
        // InfoBlock counts as a block of playlist items; a jingle does not.
        Assert.True(new playlistitems { type_item = (byte)PlaylistItemTypeEnum.InfoBlock }.IsBlockOfPlaylistItems);

        var pingle = new serverplaylist { type = (int)ServerPlaylistTypeEnum.InfoPlanPingle, infoplanpingles = new infoplanpingles { name = "Info open" } };
        Assert.True(pingle.IsInfoplanPingle);
        Assert.Equal("Info open", pingle.ToString());
        var track = new serverplaylist { type = (int)ServerPlaylistTypeEnum.Playlist, playlistitems = item };
        Assert.False(track.IsInfoplanPingle);
        // A playlist-type server row shows its playlist item's text with the "(SP) " prefix.
        Assert.Equal("(SP) [Jingle] Station ID", track.ToString());

        // The item type is chosen from the runtime class of the audio item.
        Assert.Equal(PlaylistItemTypeEnum.Feeds, JalleRio.Alnofen.CarmenSystem.BusinessEntities.PlaylistItemBE.GetTypeByAudioItem(new feeds()));
        Assert.Equal(PlaylistItemTypeEnum.Newsitems, JalleRio.Alnofen.CarmenSystem.BusinessEntities.PlaylistItemBE.GetTypeByAudioItem(new newsitems()));
    }

    [Fact]
    public void Lookup_rows_report_a_relation_only_when_tracks_use_them()
    {
        var mood = new digitalmood { description = "Rustig" };
        // A lookup row reports a relation once its digitaltracks collection holds a track.
        Assert.False(mood.CheckOnRelation());
        mood.digitaltracks.Add(new digitaltracks());
        Assert.True(mood.CheckOnRelation());
    }
}
