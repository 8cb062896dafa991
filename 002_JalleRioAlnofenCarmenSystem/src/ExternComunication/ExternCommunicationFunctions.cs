using System;
using log4net;

namespace JalleRio.Alnofen.CarmenSystem.ExternComunication
{
    /// <summary>
    /// Reports what the master server plays to systems outside Carmen; each report is written to
    /// the log, where outside systems read it.
    /// </summary>
    public static class ExternCommunicationFunctions
    {
        private static readonly ILog log = LogManager.GetLogger(typeof(ExternCommunicationFunctions));

        public static void TijdseinStarted()
        {
            log.Info("Extern: tijdsein gestart.");
        }

        public static void IsPlaying(Guid pId, int pType, DateTime pPlayTimeUtc)
        {
            log.InfoFormat("Extern: speelt {0} (type {1}) vanaf {2:u}.", pId, pType, pPlayTimeUtc);
        }
    }
}
