/*
 * Kinds of tijdsein playlist item, numbered 0 to 5: audio item, news item, CPlan pingle, CPlan
 * audio file, InfoPlan pingle and InfoPlan spot audio. The six aliases below reuse these same
 * numbers.
 */
using System.Runtime.CompilerServices;

namespace Alnofen.DataModel
{
	public enum TijdseinPlaylistItemTypeEnum
    {
        TijdseinAudioItem = 0,
        TijdseinNewsItem = 1,
        TijdseinCPlanPingle = 2,
        TijdseinCPlanAudioFile = 3,
        TijdseinInfoPlanPingle = 4,
        TijdseinInfoPlanSpotAudio = 5,
        // The names the rest of the program uses for the same kinds.
        Tijdseinitem = TijdseinAudioItem,
        TSNewsItem = TijdseinNewsItem,
        CPlanCommercialPingle = TijdseinCPlanPingle,
        CPlanCommercialItem = TijdseinCPlanAudioFile,
        PlaylistInfoPlanPingle = TijdseinInfoPlanPingle,
        PlaylistInfoPlanSpot = TijdseinInfoPlanSpotAudio
    }
}
