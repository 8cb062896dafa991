/*
 * Manages formats. Removal only marks a format and its format lists inactive. CreateDefaultFormat
 * adds an "Alle genres" default when no format has isdefault 1. The getters return the default
 * format, or a single active format with its lists and their related data loaded.
 */
namespace JalleRio.Alnofen.CarmenSystem.BusinessEntities
{
    using global::Alnofen.DataModel;
    using System;
    using System.Data.Entity;
    using System.Linq;


    public class formatBE
    {
        public static void RemoveFormat(AlnofenEntities pDc, formats pFormat)
        {
            // The lists are deactivated through a copied list, and nothing is saved here.
            foreach (var item in pFormat.formatslists.ToList())
            {
                item.active = 0;
            }
            pFormat.active = 0;
        }

        public static void CreateDefaultFormat(AlnofenEntities pDc)
        {
            formats lFormat = pDc.formats.Where(x => x.isdefault == 1).FirstOrDefault();

            if (lFormat == null)
            {
                lFormat = new formats
                          {
                              id = Guid.NewGuid(),
                              isdefault = 1,
                              description = "Alle genres"
                          };
                pDc.formats.Add(lFormat);
                pDc.SaveChanges();
            }
        }

        public static formats GetDefaultFormat(AlnofenEntities pDc)
        {
            // Any positive isdefault counts as the default here. Without one, the first format is
            // returned, and First throws when the table is empty.
            formats lDefault = pDc.formats.Where(p => p.isdefault > 0).FirstOrDefault();
            if (lDefault != null)
            {
                return lDefault;
            }

            return pDc.formats.First();
        }

        public static formats GetFormat(AlnofenEntities pDc, Guid pFormatId)
        {
            // Eager-loads the format lists and their related collections in one query. Returns
            // null when the id is unknown or the format is inactive.
            return pDc.formats
                .Include(f => f.formatslists)
                .Include("formatslists.cplancommercialblock")
                .Include("formatslists.feeds")
                .Include("formatslists.infoplanblocks")
                .Include("formatslists.newsitems")
                .Include("formatslists.newsitems")
                .Include("formatslists.syntaxen")
                .Include("formatslists.items")
                .Include("formatslists.streams")
                .Where(a => a.active == 1)
                .FirstOrDefault(a => a.id == pFormatId);
        }
    }
}
