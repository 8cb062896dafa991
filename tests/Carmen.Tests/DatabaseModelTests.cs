/*
 * Installs the station database and checks every DbSet property of AlnofenEntities by running a
 * Count query against it. Next it saves a campaign graph in one context: customer, sector, voice,
 * a spot used both directly and in a rotate block, plus a removed spot and a pingle. A second
 * context then reads the graph back with lazy loading off, so every related object must come from
 * the Available query helpers.
 */
using System;
using System.Collections;
using System.Data.Entity;
using System.Linq;
using Alnofen.DataModel;
using JalleRio.Alnofen.CarmenSystem.CarmenStartupAndInit;
using Xunit;

namespace Carmen.Tests;

/// <summary>
/// The station database as the startup makes it: every entity set maps onto its table, and a
/// commercial campaign saved with its spots, customer and sector reads back through the
/// ContextExtensions queries that filter removed rows.
/// </summary>
[Collection("Station")]
public class DatabaseModelTests
{
    [Fact]
    [Trait("Category", "Database")]
    public void Every_set_maps_and_a_campaign_graph_reads_back_through_the_available_queries()
    {
        using (var station = new TestStation())
        {
            station.Install();
            using (var dc = new AlnofenEntities())
            {
                // Finds the Queryable.Count overload that takes only a source and makes it generic
                // for each set's entity type. A count is never below zero, so the loop really
                // checks that every set's query runs against its table; the set name is the
                // failure message.
                var count = typeof(Queryable).GetMethods().First(m => m.Name == "Count" && m.GetParameters().Length == 1);
                foreach (var set in typeof(AlnofenEntities).GetProperties().Where(p => p.PropertyType.IsGenericType && p.PropertyType.GetGenericTypeDefinition() == typeof(DbSet<>)))
                    Assert.True((int)count.MakeGenericMethod(set.PropertyType.GetGenericArguments()[0]).Invoke(null, new[] { set.GetValue(dc) }) >= 0, set.Name);

                var sector = new cplansectoren { id = Guid.NewGuid(), sector = "Horeca", record_status = 1 };
                var voice = new cplanvoices { id = Guid.NewGuid(), description = "Stem", record_status = 1 };
                var customer = new cplancustomers { id = Guid.NewGuid(), name = "Bakker", cplansectoren = sector, record_status = 1 };
                var spot = new cplanaudiofiles { id = Guid.NewGuid(), name = "Spot", cplanvoices = voice, record_status = 1 };
                // Record status 0 marks this spot as removed, so the Available queries must leave
                // it out.
                var removedSpot = new cplanaudiofiles { id = Guid.NewGuid(), name = "Oud", record_status = 0 };
                var campaign = new cplancampagnes
                {
                    id = Guid.NewGuid(), name = "Voorjaar", record_status = 1, type = (byte)cplancampagnes.TypeEnum.RotateBlock,
                    cplancustomers = customer, cplansectoren = sector, cplanaudiofiles = spot,
                    startdate = DateTime.Today, enddate = DateTime.Today.AddDays(7)
                };
                // The same spot also sits in the rotate block, so the campaign is complete under
                // the RotateBlock rule.
                campaign.cplancampagnes_rotateblock.Add(new cplancampagnes_rotateblock { id = Guid.NewGuid(), cplanaudiofiles = spot, position = 1 });
                dc.cplancampagnes.Add(campaign);
                dc.cplanaudiofiles.Add(removedSpot);
                dc.cplanpingles.Add(new cplanpingles { id = Guid.NewGuid(), name = "Open", record_status = 1 });
                dc.SaveChanges();
            }

            using (var dc = new AlnofenEntities())
            {
                // With lazy loading off, related objects are present only when the query itself
                // loads them.
                dc.Configuration.LazyLoadingEnabled = false;
                // Single also proves that the graph produced exactly one campaign.
                cplancampagnes campaign = dc.cplancampagnesAvailableWithRelatedObjects().Single();
                Assert.Equal("Bakker", campaign.cplancustomers.name);
                Assert.Equal("Horeca", campaign.cplansectoren.sector);
                Assert.Equal("Spot", campaign.cplanaudiofiles.name);
                Assert.Equal("Spot", campaign.cplancampagnes_rotateblock.Single().cplanaudiofiles.name);
                Assert.True(campaign.IsValidateAndComplete());

                Assert.Equal("Stem", dc.cplanaudiofilesAvailableWithRelatedObjects().Single().cplanvoices.description);
                Assert.Equal("Horeca", dc.cplancustomersAvailableWithRelatedObjects().Single().cplansectoren.sector);
                // Only the active spot is returned; the removed one is filtered out.
                Assert.Single(dc.cplanaudiofilesAvailable());
                Assert.Equal(1, dc.cplanvoicesAvailable().Count());
                Assert.Equal(1, dc.cplansectorenAvailable().Count());
                Assert.Equal("Open", dc.cplanpinglesAvailable().Single().name);
            }
        }
    }
}
