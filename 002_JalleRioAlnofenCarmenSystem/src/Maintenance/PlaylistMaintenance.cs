/*
 * Deletes stored playlists hour by hour on a background thread and reports progress through
 * ProcessMessageEvent. Start records the range and then launches Clean. Clean fills in an open end
 * from the latest playlist after the start and stretches the end to that day's last second. It
 * then visits each hour and removes every playlist stamped with exactly that hour, together with
 * its commercial blocks, info plan lines and tijdsein links. One SaveChanges at the end commits
 * everything. Errors are reported with percentage -1.
 */
using JalleRio.Alnofen.CarmenSystem.BusinessEntities;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading;
using Alnofen.DataModel;

namespace JalleRio.Alnofen.CarmenSystem.Maintenance
{
	public class PlaylistMaintenance
	{
		public delegate void ProcessMessageDelegate(object sender, string pMessage, int pPercentage);
		public event ProcessMessageDelegate ProcessMessageEvent;

		private DateTime _startdate;
		private DateTime? _enddate;

		private Thread _runningthread;
		public void Start(DateTime pStartDateHour, DateTime? pEndDateHour)
		{
			// Both fields are read by the worker thread, so they must be set before it starts.
			_startdate = pStartDateHour;
			_enddate = pEndDateHour;

			_runningthread = new Thread(Clean);
			_runningthread.Start();
		}

		private void Clean(object StateInfo)
		{
			using (AlnofenEntities model = new AlnofenEntities())
			{
				try
				{
					if (_enddate == null)
					{
						// This picks the newest playlist strictly after the start. If there is
						// none, only the start day is cleaned.
						playlists onlinePlaylists = model.playlists.Where(x => x.datehour > _startdate).OrderByDescending(x => x.datehour).FirstOrDefault();
						if (onlinePlaylists == null)
						{
							_enddate = _startdate;
						}
						else
						{
							_enddate = onlinePlaylists.datehour;
						}
					}

					// Extends the end to the last second of that day, e.g. 10:00 on one day
					// becomes 23:59:59 on the same day.
					_enddate = _enddate.Value.Date.AddDays(1).AddSeconds(-1);

					// Example: start 10:00 and end 23:59:59 give 13.99 hours, which truncates to
					// 13, plus 1 makes 14 loop passes (10:00 to 23:00).
					int aantalUren = (int)(_enddate.Value - _startdate).TotalHours + 1;
					double progress = 0;
					for (DateTime iTime = _startdate; iTime <= _enddate.Value; iTime = iTime.AddHours(1))
					{
						progress++;
						// progress is a double so the division isn't integer division. The 5th of
						// 14 hours reports 35.
						ProcessMessageEvent?.Invoke(this, string.Format("Bezig met uur: {0}", iTime), (int)((progress / aantalUren) * 100));

						// Matching needs an exact datehour. A start that isn't on the hour (say
						// 10:30) only finds playlists at :30 times.
						foreach (playlists iPlaylist in model.playlists.Where(x => x.datehour.Equals(iTime)).ToList())
						{
							playlistBE.ClearPlaylist(model, iPlaylist);

							// Each loop walks a copy, so the loop is not disturbed if removing an
							// item changes the live collection.
							foreach (playlistcommercialblock iBlock in iPlaylist.playlistcommercialblock.ToList())
							{
								playlistcommercialblockBE.Remove(model, iBlock);
							}
							iPlaylist.playlistcommercialblock.Clear();
							foreach (playlistinfoplan iLineItems in iPlaylist.playlistinfoplan.ToList())
							{
								playlistinfoplanBE.Remove(model, iLineItems, true);
							}
							iPlaylist.playlistinfoplan.Clear();
							foreach (tijdsein_playlist iTijdseinen in iPlaylist.tijdsein_playlist.ToList())
							{
								tijdsein_playlistBE.RemoveTijdseinPlaylistByObject(model, iTijdseinen);
							}

							model.playlists.Remove(iPlaylist);
						}
					}


					// Nothing is written until this call. An exception earlier leaves the database
					// unchanged.
					model.SaveChanges();
				}
				catch (ThreadAbortException)
				{
					ProcessMessageEvent?.Invoke(this, "Afgebroken.", -1);
				}
				catch (Exception ex)
				{
					ProcessMessageEvent?.Invoke(this, ex.Message, -1);
				}

			}
			ProcessMessageEvent?.Invoke(this, "Gereed", 100);
		}
	}
}
