using System;
using System.Collections.Generic;
using Alnofen.DataModel;
using JalleRio.Alnofen.CarmenSystem.Modules.CPlan;
using Xunit;

namespace Carmen.Tests;

/// <summary>
/// The commercial planning's rules.
/// </summary>
public class CPlanTests
{
    [Fact]
    public void A_rotating_campaign_gets_its_least_planned_spot()
    {
        var spotA = new cplanaudiofiles { id = Guid.NewGuid() };
        var spotB = new cplanaudiofiles { id = Guid.NewGuid() };
        var campaign = new cplancampagnes { id = Guid.NewGuid() };
        var rotateA = new cplancampagnes_rotateblock { cplanaudiofiles = spotA };
        var rotateB = new cplancampagnes_rotateblock { cplanaudiofiles = spotB };
        campaign.cplancampagnes_rotateblock.Add(rotateA);
        campaign.cplancampagnes_rotateblock.Add(rotateB);
        CommBlock Block(cplanaudiofiles pSpot) => new CommBlock { CurrentPlaylistBlock = { new CommBlock.CommBlockPlaylistItem { Campagne = campaign, PlaylistItem = new playlistcommercialblockitems { cplanaudiofiles = pSpot } } } };

        // A is planned in two blocks, B in one: B is next; once B is planned twice as well, either may be.
        Assert.Same(rotateB, CPlanSupport.SelectRotateItem(campaign, DateTime.Today, null, new List<CommBlock> { Block(spotA), Block(spotA), Block(spotB) }));
        Assert.Same(rotateA, CPlanSupport.SelectRotateItem(campaign, DateTime.Today, null, new List<CommBlock> { Block(spotB), new CommBlock() }));

        // One spot is always that spot; a campaign without spots has none.
        campaign.cplancampagnes_rotateblock.Remove(rotateB);
        Assert.Same(rotateA, CPlanSupport.SelectRotateItem(campaign, DateTime.Today, null, new List<CommBlock> { Block(spotA) }));
        campaign.cplancampagnes_rotateblock.Clear();
        Assert.Null(CPlanSupport.SelectRotateItem(campaign, DateTime.Today, null, new List<CommBlock>()));
    }
}
