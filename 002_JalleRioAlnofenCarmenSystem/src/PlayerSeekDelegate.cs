/*
 * Handler shape passing the player, its playlist id, and the from and to positions of a seek.
 */
using System;
using JalleRio.Alnofen.CarmenSystem.Audio.Player;

namespace JalleRio.Alnofen.CarmenSystem;

public delegate void PlayerSeekDelegate(object sender, CarmenAudioPlayer pCap, short pPlaylistId, TimeSpan pFromPosition, TimeSpan pToPosition);
