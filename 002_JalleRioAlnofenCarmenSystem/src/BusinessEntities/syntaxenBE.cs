/*
 * Deletes syntax records together with their conditions, and gives any stored syntax that has no
 * track type the system Muziek type.
 */
using System.Collections.Generic;
using System.Linq;
using Alnofen.DataModel;

namespace JalleRio.Alnofen.CarmenSystem.BusinessEntities
{
    public class syntaxenBE
    {
        /// <summary>
        /// Conditions are removed first from a ToList copy. The caller must save.
        /// </summary>
        public static void RemoveSyntax(AlnofenEntities pDc, syntaxen pSyntax)
        {
            foreach (var item in pSyntax.conditions.ToList())
            {
                pDc.conditions.Remove(item);
            }

            pDc.syntaxen.Remove(pSyntax);
        }

        /// <summary>
        /// Fills in every syntax whose digitaltracktypes is null and saves at once.
        /// </summary>
        public static void CheckAndRepairSyntax(AlnofenEntities pDc)
        {
            var tt = digitaltracktypeBE.GetSystemObject(pDc, DigitalTrackTypeEnum.Muziek);
            foreach (var item in pDc.syntaxen)
            {
                if (item.digitaltracktypes == null)
                {
                    item.digitaltracktypes = tt;
                }
            }
            pDc.SaveChanges();
        }
    }
}
