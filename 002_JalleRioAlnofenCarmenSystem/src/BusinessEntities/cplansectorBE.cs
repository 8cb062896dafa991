/*
 * Builds a new cplansectoren entity with a fresh id and record_status 1, without adding it to the
 * given context.
 */
using Alnofen.DataModel;
using JalleRio.Alnofen.CarmenSystem.Support;
using System;
using System.Transactions;

namespace JalleRio.Alnofen.CarmenSystem.BusinessEntities
{
    public class cplansectorBE
    {
        public static cplansectoren Create(AlnofenEntities dc)
        {
            return new cplansectoren()
            {
                id = Guid.NewGuid(),
                record_status = 1,
            };
        }
    }
}
