/*
 * Creates and removes week schemas in an Entity Framework context without saving. Each new schema
 * gets one programmering row for every hour from 0 to 23, and every row starts with the default
 * format in all seven format slots.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alnofen.DataModel;

namespace JalleRio.Alnofen.CarmenSystem.BusinessEntities
{
    public class weekschemaBE
    {
        public static weekschemas Create(global::Alnofen.DataModel.AlnofenEntities pDc, string pTitle)
        {
            var lWk = new weekschemas();
            lWk.id = Guid.NewGuid();
            lWk.title = pTitle;

            var lFormat = formatBE.GetDefaultFormat(pDc);
            // 24 rows, one for each hour of the day, with each of the seven format references set
            // to the same default format.
            for (byte i = 0; i <= 23; i++)
            {
                var lPr = new global::Alnofen.DataModel.programmering();
                lPr.id = Guid.NewGuid();
                lPr.weekschemas = lWk;
                lPr.hour = i;
                lPr.formats = lFormat;
                lPr.formats1 = lFormat;
                lPr.formats2 = lFormat;
                lPr.formats3 = lFormat;
                lPr.formats4 = lFormat;
                lPr.formats5 = lFormat;
                lPr.formats6 = lFormat;
                pDc.programmering.Add(lPr);
            }
            pDc.weekschemas.Add(lWk);
            return lWk;
        }


        public static void Remove(global::Alnofen.DataModel.AlnofenEntities pDc, weekschemas pWk)
        {
            // Uses ToList so the rows can be removed from the context while the schema's own
            // collection is enumerated. The rows are removed before the schema.
            foreach (var lPr in pWk.programmering.ToList())
            {
                pDc.programmering.Remove(lPr);
            }
            pDc.weekschemas.Remove(pWk);
        }


    }
}
