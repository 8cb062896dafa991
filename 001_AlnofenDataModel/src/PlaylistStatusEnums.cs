namespace Alnofen.DataModel
{
	/// <summary>
	/// playlists.status as the server sets it: a new or closed playlist is 0, one being opened 1 (playlists.StatusEnum Unknown and Ready).
	/// </summary>
	public enum PlaylistStatusEnum : byte
	{
		ClosedPlaying = playlists.StatusEnum.Unknown,
		Opening = playlists.StatusEnum.Ready
	}

	/// <summary>
	/// playlists.status as the Powergold import reads it: a new playlist is 0, a filled one 1.
	/// </summary>
	public enum PlaylistStatus : byte
	{
		EMPTY = playlists.StatusEnum.Unknown,
		CONCEPT = playlists.StatusEnum.Ready
	}

	/// <summary>
	/// playlists.status as the builder reads it: a new playlist is 0, a generated one 1.
	/// </summary>
	public enum playlistitemsstatus : byte
	{
		GenerationPending = playlists.StatusEnum.Unknown,
		New = playlists.StatusEnum.Ready
	}

	/// <summary>
	/// playlists.lockedtype, with the values of playlists.LockedType.
	/// </summary>
	public enum PlaylistLockTypeEnum : short
	{
		NotLocked = playlists.LockedType.None,
		LockToVoicetracking = playlists.LockedType.VTRec
	}

	/// <summary>
	/// playlistitems.server_status as the builder sets it.
	/// </summary>
	public enum PlaylistItemServerStatus : byte
	{
		NiceToHave = PlaylistItemServerPlayStatus.Idle
	}

	/// <summary>
	/// playlistitems.server_status of an item the server has not handled yet.
	/// </summary>
	public enum PlaylistItemServerStatusEnum : byte
	{
		ServerItemStatusNew = PlaylistItemServerPlayStatus.Idle
	}

	/// <summary>
	/// cplancampagnes.type: a campaign booked on a time slot, or a placeholder whose audio comes later.
	/// </summary>
	public enum EnumCampagneType
	{
		Timeslot = 0,
		PlaceholderAudio = 1
	}

	/// <summary>
	/// jinglescategorie.systemcategory: 1 marks a category the program creates itself.
	/// </summary>
	public enum JinglesSystemCategoryEnum : byte
	{
		User = 0,
		System = 1
	}
}
