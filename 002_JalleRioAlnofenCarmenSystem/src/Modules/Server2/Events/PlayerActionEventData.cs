/*
 * Describes one event coming from an audio player: when it happened, which player and audio file
 * it concerns, and which action flag applies.
 */
using System;
using JalleRio.Alnofen.CarmenSystem.Audio.Player;

namespace JalleRio.Alnofen.CarmenSystem.Modules.Server2.Events
{
    public class PlayerActionEventData
    {
        public DateTime EventTime { get; set; }

        public CarmenAudioPlayer CarmenAudioPlayerObject { get; set; }

        public PlayerActionEventFlags ActionFlags { get; set; }

        public int JumpToEndMinusMsSec { get; set; }

        public CarmenAudioFile CarmenAudioFileObject { get; set; }

        public override string ToString()
        {
            return string.Format("PlayerActionEventData. CarmenAudioPlayerObject: {0}, ActionFlags: {1}, CarmenAudioFileObject: {2}", CarmenAudioPlayerObject, ActionFlags, CarmenAudioFileObject);
        }

        /// <summary>
        /// None is the first member and so the default, which means an instance built without
        /// setting ActionFlags reports no action.
        /// </summary>
        public enum PlayerActionEventFlags
        {
            None,
            SoundPlay,
            SoundStopped,
            MixPositionReached
        }
    }
}
