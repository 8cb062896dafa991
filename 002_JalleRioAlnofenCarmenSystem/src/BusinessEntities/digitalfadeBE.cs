using Alnofen.DataModel;
using Alnofen.DataModel.Interfaces;

using JalleRio.Alnofen.CarmenSystem.Configuration;

using System;
using System.Linq;

namespace JalleRio.Alnofen.CarmenSystem.BusinessEntities
{
    /// <summary>
    /// BusinessEntity die alle acties op Digital Fade ondersteund binnen Carmen
    /// </summary>
    public class digitalfadeBE
    {
        /// <summary>
        /// The fixed id of the Normaal system fade; streamsBE.NewStream uses the same literal.
        /// </summary>
        public const string GuidNormaal = "C8AF9FFE-899B-4160-9365-A8B5352A1D3E";


        //Als we dit aanpassen moeten er ook wijzigingen gemaakt worden bij de procedures die er gebruik van maken
        public enum SystemDigitalFadeEnum { Normaal };


        /// <summary>
        /// Maak de Standaard fades 
        /// </summary>
        /// <param name="pDc"></param>
        public static void CreateSystemFadeItems(AlnofenEntities pDc)
        {

            //Alleen Normaal krijgt een plaats in DigitalFade
            digitalfade dFade =  pDc.digitalfade.Where(x => x.id.Equals(new System.Guid(GuidNormaal))).FirstOrDefault();
            if (dFade == null)
            {
                // The fade time is stored in milliseconds: 1 second is 1000.
                dFade = new digitalfade { id = new System.Guid(GuidNormaal), description = "Normaal", systemfade = (byte)1, fadetime = 1 * 1000 };
                pDc.digitalfade.Add(dFade);
                pDc.SaveChanges();
            }
        }

        /// <summary>
        /// Haal items op op basis van de SystemItem en het Datamodel
        /// </summary>
        /// <param name="pDc"></param>
        /// <param name="pSystemItem"></param>
        /// <returns></returns>
        public static digitalfade GetSystemItem(AlnofenEntities pDc, SystemDigitalFadeEnum pSystemItem)
        {
            // Every enum member must have a case here. An unmatched value keeps Guid.Empty, and
            // First() then throws.
            Guid guid = Guid.Empty; 
            switch (pSystemItem) {

                case SystemDigitalFadeEnum.Normaal:
                    guid = new System.Guid(GuidNormaal); break;
            }
            return pDc.digitalfade.Where(a => a.id == guid).First();
        }



        /// <summary>
        /// Haal de DefaultItem op de Carmen definieert
        /// </summary>
        /// <param name="pDc"></param>
        /// <param name="pType"></param>
        /// <returns></returns>
        public static digitalfade GetDefaultFade(AlnofenEntities pDc, TypeAudioItemsEnum pType)
        {
            string fadeDescription = null;
            switch (pType)
            {
                case TypeAudioItemsEnum.Music:
                    fadeDescription = DigitalConfiguration.Default.DigitalSection.FadeoutTrack;
                    break;
                case TypeAudioItemsEnum.Jingle:
                    fadeDescription = DigitalConfiguration.Default.DigitalSection.FadeoutJingle;
                    break;
            }

            // When no fade is configured for the type, including types other than Music or Jingle,
            // the Normaal fade is used. A configured description that matches no fade returns
            // null.
            if (string.IsNullOrEmpty(fadeDescription))
            {
                System.Guid normaal = new System.Guid(GuidNormaal);
                return pDc.digitalfade.Where(a => a.id == normaal).FirstOrDefault();
            }
            else
            {
                return pDc.digitalfade.Where(x => x.description == fadeDescription).FirstOrDefault();
            }
        }
    }
}
