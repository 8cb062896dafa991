/*
 * Query helpers on the AlnofenEntities context that return the rows of several tables whose
 * record_status is 1. Some variants also eager-load related rows. Each method only builds an
 * IQueryable, so nothing runs against the database until the caller enumerates it. Callers can add
 * further Where, OrderBy or paging before that.
 */
using System.Linq;

namespace Alnofen.DataModel
{
    public static class ContextExtensions
    {
        public static IQueryable<cplancampagnes> cplancampagnesAvailable(this AlnofenEntities context)
        {
            return context.cplancampagnes.Where(a => a.record_status == 1);
        }

        /// <summary>
        /// The dotted path loads the rotate-block rows and, through them, their audio files. The
        /// record_status filter applies only to the campaigns themselves, so included related rows
        /// come back whatever their own status.
        /// </summary>
        public static IQueryable<cplancampagnes> cplancampagnesAvailableWithRelatedObjects(this AlnofenEntities context)
        {
            return context.cplancampagnes
                .Include("cplanaudiofiles").Include("cplanaudiofiles1").Include("cplanaudiofiles2").Include("cplancampagnes_rotateblock.cplanaudiofiles").Include("cplancustomers").Include("cplansectoren")
                .Where(a => a.record_status == 1);
        }

        public static IQueryable<cplanaudiofiles> cplanaudiofilesAvailable(this AlnofenEntities context)
        {
            return context.cplanaudiofiles.Where(a => a.record_status == 1);
        }

        public static IQueryable<cplanaudiofiles> cplanaudiofilesAvailableWithRelatedObjects(this AlnofenEntities context)
        {
            return context.cplanaudiofiles.Include("cplanvoices").Where(a => a.record_status == 1);
        }

        public static IQueryable<cplanvoices> cplanvoicesAvailable(this AlnofenEntities context)
        {
            return context.cplanvoices.Where(a => a.record_status == 1);
        }

        public static IQueryable<cplansectoren> cplansectorenAvailable(this AlnofenEntities context)
        {
            return context.cplansectoren.Where(a => a.record_status == 1);
        }

        public static IQueryable<cplancustomers> cplancustomersAvailable(this AlnofenEntities context)
        {
            return context.cplancustomers.Where(a => a.record_status == 1);
        }


        /// <summary>
        /// Uses the same filter as cplancustomersAvailable and also loads the customers' sector
        /// rows; those sectors are not filtered by record_status.
        /// </summary>
        public static IQueryable<cplancustomers> cplancustomersAvailableWithRelatedObjects(this AlnofenEntities context)
        {
            return context.cplancustomers.Include("cplansectoren").Where(a => a.record_status == 1);
        }



        public static IQueryable<cplanpingles> cplanpinglesAvailable(this AlnofenEntities context)
        {
            return context.cplanpingles.Where(a => a.record_status == 1);
        }


    }
}
