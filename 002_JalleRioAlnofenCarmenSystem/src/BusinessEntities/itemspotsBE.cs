namespace JalleRio.Alnofen.CarmenSystem.BusinessEntities
{
    using System.IO;
    using global::Alnofen.DataModel;
    using global::Alnofen.DataModel.Interfaces;

    /// <summary>
    /// Prepares a spot for playback by reading its duration from the audio file once.
    /// </summary>
    public class itemspotsBE
    {
        /// <summary>
        /// Check the Audiofile 
        /// </summary>
        /// <returns> True if the Audiofile is online</returns>
        public static IAudioItem GetAudioItem(itemspots pItem)
        {
            if (pItem.AsAudioItemReady)
                return pItem;

            // The duration is reset first, so a spot whose file is missing ends up with duration
            // 0.
            pItem.duration = 0;

            // kompletten Dateinamen setzen
            string completeFileName = AudioItemBE.GetFullAudioFile(pItem);
            
            // ermitteln ob Datei existiert
            if (File.Exists(completeFileName))
            {
                // Länge ermitteln
                AudioItemBE.ReadDurationFromAudiofile(pItem);
            }

            pItem.AsAudioItemReady = true;
            return pItem;
        }
        
    }
}
