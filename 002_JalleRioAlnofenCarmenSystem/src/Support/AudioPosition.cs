/*
 * Maps a position type to whether its value counts from the audio file's start or end; mix, the
 * only type, counts from the end.
 */
using System;

namespace JalleRio.Alnofen.CarmenSystem.Support
{
    public class AudioPosition
    {
        public enum PositionValueTypeEnum
        {
            ValueIsFromEndingOfAudioFile,
            ValueIsFromBeginningOfAudioFile
        }

        public enum TypePositionsEnum
        {
            mix
        }


        public static PositionValueTypeEnum GetPositionValueOfType(AudioPosition.TypePositionsEnum pTypePosition)
        {
            if (pTypePosition == TypePositionsEnum.mix)
            {
                return PositionValueTypeEnum.ValueIsFromEndingOfAudioFile;
            }
            else
            {
                // Reached only by values outside the enum, such as an integer cast to it.
                throw new ArgumentOutOfRangeException();
            }
        }
    }

}
