using Alnofen.DataModel;

using JalleRio.Alnofen.CarmenSystem.Configuration;

using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace JalleRio.Alnofen.CarmenSystem.BusinessEntities
{
    public class systemeditionsBE
    {
        /// <summary>
        /// Cached for the whole process after the first read, so editions added or removed later
        /// are not reflected until restart.
        /// </summary>
        static System.Nullable<bool> _editionsAvailable;
        /// <summary>
        /// Als er Niet-Default Editons zijn = true, anders false
        /// </summary>
        public static bool EditionsAvailable
        {
            get
            {
                if (!_editionsAvailable.HasValue)
                {
                    using (AlnofenEntities dc = new AlnofenEntities())
                    {
                        // True when at least one edition is not the default (isdefault 0).
                        _editionsAvailable = dc.systemeditions.Where(x => x.isdefault == 0).Count() > 0;
                    }
                }
                return _editionsAvailable.Value;
            }
        }


        /// <summary>
        /// Is deze de Default-Edition
        /// </summary>
        /// <param name="pEdition"></param>
        /// <returns></returns>
        public static bool IsDefault(systemeditions pEdition)
        {
            return pEdition.isdefault == (byte)1;
        }

        /// <summary>
        /// Is deze edition actief ?
        /// </summary>
        /// <param name="pEdition"></param>
        /// <returns></returns>
        public static bool IsActief(systemeditions pEdition)
        {
            return pEdition.active == (byte)1;
        }

        /// <summary>
        /// De Locatie opbouw: POS, Provincie, Land
        /// </summary>
        /// <param name="pEdition"></param>
        /// <returns></returns>
        public static string GetLocation(systemeditions pEdition)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // Empty parts are skipped. Later parts are joined with " ," (space before the comma),
            // e.g. "Gent ,Vlaanderen ,België".
            if (!string.IsNullOrEmpty(pEdition.city))
            {
                sb.Append(pEdition.city);
            }
            if (!string.IsNullOrEmpty(pEdition.province))
            {
                if (sb.Length > 0)
                {
                    sb.AppendFormat(" ,{0}", pEdition.province);
                }
                else
                {
                    sb.Append(pEdition.province);
                }

            }
            if (!string.IsNullOrEmpty(pEdition.country))
            {
                if (sb.Length > 0)
                {
                    sb.AppendFormat(" ,{0}", pEdition.country);
                }
                else
                {
                    sb.Append(pEdition.country);
                }
            }
            return sb.ToString();
        }


        /// <summary>
        /// Verwijder alle gerelateerde entiteiten
        /// </summary>
        /// <param name="pDc"></param>
        /// <param name="pEdition"></param>
        public static void RemoveRelations(AlnofenEntities pDc, systemeditions pEdition)
        {
            //Alle playlisten gaan we hier gaan we hier wissen
            foreach (playlists p in pDc.playlists.Where(p => p.systemeditions.id.Equals(pEdition.id)))
            {
                playlistBE.ClearPlaylist(pDc, p);
                pDc.playlists.Remove(p);
            }

        }


        /// <summary>
        /// haal de Hostname en Port uit het communicate_http veld
        /// </summary>
        /// <param name="pEdition"></param>
        /// <param name="pHostname"></param>
        /// <param name="pPort"></param>
        public static void GetHostnameAndPort(systemeditions pEdition, out string pHostname, out int pPort)
        {
            pHostname = string.Empty;
            // Port stays 80 and host stays empty when no address is set. An address that is not an
            // absolute URI makes the Uri constructor throw.
            pPort = 80;
            if (!string.IsNullOrEmpty(pEdition.communicate_http))
            {
                Uri u = new Uri(pEdition.communicate_http);
                pHostname = u.Host;
                pPort = u.Port;
            }
        }


        /// <summary>
        /// Opbouwen van de URI voor http
        /// </summary>
        /// <param name="pIPOrHost"></param>
        /// <param name="pPort"></param>
        /// <returns></returns>
        public static string GetHttpAddress(string pIPOrHost, string pPort)
        {
            return string.Format("http://{0}:{1}", pIPOrHost, pPort);
        }


        /// <summary>
        /// Haal de de Default op
        /// </summary>
        /// <param name="pDc"></param>
        /// <returns></returns>
        public static systemeditions GetDefault(AlnofenEntities pDc)
        {
            // Throws when no edition is marked as default.
            return pDc.systemeditions.Where(x => x.isdefault == 1).First();
        }
    }
}
