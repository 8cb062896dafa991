/*
 * Reads and writes named status strings in the systemstatus table, where each row is found by the
 * NamesEnum member's name as text. Each call opens and disposes its own context, and SetValue
 * saves at once, so callers never manage a context or call SaveChanges.
 */
using Alnofen.DataModel;

using System;
using System.Linq;

namespace JalleRio.Alnofen.CarmenSystem.BusinessEntities
{
    public class systemstatusBE
    {
        public enum NamesEnum { BusyBuildingPlaylist, Init, PlayingPlaylist };

        public static string GetValue(NamesEnum pName)
        {
            using (AlnofenEntities dc = new AlnofenEntities())
            {
                string name = pName.ToString();
                var query = from s in dc.systemstatus
                            where s.name.Equals(name)
                            select s;
                // A missing row reads as an empty string rather than null.
                if (query.Count() == 0)
                {
                    return string.Empty;
                }
                else
                {
                    return query.First().value;
                }
            }
        }

        public static void SetValue(NamesEnum pName, string pValue)
        {
            using (AlnofenEntities dc = new AlnofenEntities())
            {
                string name = pName.ToString();
                var query = from s in dc.systemstatus
                            where s.name.Equals(name)
                            select s;

                systemstatus systemstatusObj = null;
                // A missing name gets a new row, while an existing one is updated in place. The
                // name is assigned in both cases.
                if (query.Count() == 0)
                {
                    systemstatusObj = new systemstatus();
                    dc.systemstatus.Add(systemstatusObj);
                }
                else
                {
                    systemstatusObj = query.First();
                }
                systemstatusObj.name = pName.ToString();
                systemstatusObj.value = pValue;
                dc.SaveChanges();
            }

        }
    }
}
