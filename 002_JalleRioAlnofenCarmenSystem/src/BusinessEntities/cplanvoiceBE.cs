/*
 * Builds a new cplanvoices entity with a fresh id and record_status 1, not added to any context.
 */
using Alnofen.DataModel;
using System;

namespace JalleRio.Alnofen.CarmenSystem.BusinessEntities
{
    public class cplanvoiceBE
    {
        public static cplanvoices Create(AlnofenEntities dc)
        {
            return new cplanvoices()
            {
                id = Guid.NewGuid(),
                record_status = 1,
            };
        }
    }
}
