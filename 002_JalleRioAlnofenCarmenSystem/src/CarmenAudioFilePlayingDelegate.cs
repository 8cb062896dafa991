/*
 * Handler shape passing a playlist id, the playing CarmenAudioFile and the DateTime at which
 * playing started.
 */
using System;
using JalleRio.Alnofen.CarmenSystem.Audio.Player;

namespace JalleRio.Alnofen.CarmenSystem;

public delegate void CarmenAudioFilePlayingDelegate(object sender, short pPlaylistId, CarmenAudioFile pCarmenAudioFileServerData, DateTime StartTimePlaying);
