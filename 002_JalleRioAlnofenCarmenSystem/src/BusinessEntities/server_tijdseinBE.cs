/*
 * Seeds the server_tijdsein table with one row per weekday and hour, 7 × 24 = 168 combinations in
 * all. Each row gets the value 0, and only combinations that are missing are added.
 */
using Alnofen.DataModel;

using System;
using System.Data.Entity;
using System.Linq;

namespace JalleRio.Alnofen.CarmenSystem.BusinessEntities
{
    public class server_tijdseinBE
    {
        public static void CreateSchema(AlnofenEntities pDc)
        {
            // Records whether any row was added, so SaveChanges runs only when there is something
            // new to store.
            bool dosave = false;
            //we vullen de tabel tijdsein met de standaard instellingen. Deze wijzigen we later in de interface
            foreach (DayOfWeek day in Enum.GetValues(typeof(DayOfWeek)))
            {
                // Hour runs from 0 through 23 inclusive, and the loop ends when hour reaches 24,
                // which still fits in a byte.
                for (byte hour = 00; hour <= 23; hour++)
                {
                    var query = from a in pDc.server_tijdsein
                                where a.weekday == (byte)day && a.hour == hour
                                select a;

                    server_tijdsein t = query.FirstOrDefault();
                    if (t == null)
                    {
                        t = new server_tijdsein() { id = Guid.NewGuid() };
                        t.hour = hour;
                        t.weekday = (byte)day;
                        t.value = (byte)0;
                        pDc.server_tijdsein.Add(t);
                        dosave = true;
                    }
                }
            }
            if (dosave)
            {
                pDc.SaveChanges();
            }
        }
    }
}
