/*
 * Computes playback time points for a tijdsein_audioitem: start is always zero, duration is the
 * item's duration in milliseconds read after AudioItemBE.ReadDurationFromAudiofile is called, and
 * the mix and end-of-play points follow from it. A negative duration returns early and leaves the
 * other points at zero.
 */
using Alnofen.DataModel;
using Alnofen.DataModel.Interfaces;

using System;

namespace JalleRio.Alnofen.CarmenSystem.BusinessEntities
{
    public class TijdseinAudioItemBE
    {
        public static void RemoveRelations(AlnofenEntities pDc, tijdsein_audioitem pItem)
        {
        }


        public static void GetTimes(tijdsein_audioitem pTijdseinAudioitem, out TimeSpan pStartTime, out TimeSpan pMixTime, out TimeSpan pEoP, out TimeSpan pDuration)
        {
            pStartTime = TimeSpan.Zero;
            pMixTime = TimeSpan.Zero;
            pEoP = TimeSpan.Zero;
            pDuration = TimeSpan.Zero;

            //de duration staat hier al in milliseconds in
            AudioItemBE.ReadDurationFromAudiofile(pTijdseinAudioitem, false);
            pDuration = TimeSpan.FromMilliseconds(pTijdseinAudioitem.duration);
            if (pDuration < TimeSpan.Zero)
                return;

            pStartTime = TimeSpan.Zero;
            // The mix point is the duration plus the stored mix offset. For example, a duration of
            // 10000 ms with a mix of -2000 gives a mix point of 8000 ms.
            pMixTime = pDuration.Add(TimeSpan.FromMilliseconds(pTijdseinAudioitem.mix));
            pEoP = pMixTime.Add(TimeSpan.FromMilliseconds(pTijdseinAudioitem.FadeOutData.fadelength));

        }
    }
}
