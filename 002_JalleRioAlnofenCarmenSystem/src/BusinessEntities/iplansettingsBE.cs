/*
 * Reads and seeds the info-plan settings, where the first infoplansettings row serves as the
 * default profile. CheckAndCreastDefaultCPlanSettings saves a new profile when the table is empty.
 */
using System;
using System.Linq;
using JalleRio.Alnofen.CarmenSystem.Configuration;
using System.Collections.ObjectModel;
using Alnofen.DataModel;

namespace JalleRio.Alnofen.CarmenSystem.BusinessEntities
{
    public class iplansettingsBE
    {
        public static infoplansettings GetDefaultSettings(AlnofenEntities pDc)
        {
            // Returns null when no row exists. There is no ordering, so when several rows exist
            // the database decides which comes first.
            return pDc.infoplansettings.FirstOrDefault();
        }

        public static Collection<Int32> GetDefaultBroadcastBlocksForInfoPlan(AlnofenEntities pDc)
        {
            infoplansettings wSettings = GetDefaultSettings(pDc);
            Collection<Int32> wResult = new Collection<Int32>();
            
            // Each character of defaultblocks is one block, and a '1' at index i yields block
            // number i + 1, so "1101000000" gives 1, 2 and 4. Throws NullReferenceException when
            // no settings row exists.
            for (Int32 iLoop = 0; iLoop < wSettings.defaultblocks.Length; iLoop++)
            {
                if (wSettings.defaultblocks[iLoop] == '1')
                {
                    wResult.Add(iLoop + 1);
                }
            }
            return wResult;
        }

        public static infoplansettings CreateNewSettingsProfile()
        {
            // A new profile enables all ten blocks.
            return new infoplansettings()
            {
                id = Guid.NewGuid(),
                defaultblocks = new string('1', 10),
            };
        }

        public static void CheckAndCreastDefaultCPlanSettings(AlnofenEntities pDc)
        {
            infoplansettings wSetting =  GetDefaultSettings(pDc);
            if (wSetting == null)
            {
                wSetting = CreateNewSettingsProfile();
                pDc.infoplansettings.Add(wSetting);
                pDc.SaveChanges();
            }
        }
    }
}
