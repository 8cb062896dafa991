using Alnofen.DataModel;

using JalleRio.Alnofen.CarmenSystem.BusinessEntities.Utils;
using JalleRio.Alnofen.CarmenSystem.Configuration;
using JalleRio.Alnofen.CarmenSystem.IO;
using JalleRio.Alnofen.CarmenSystem.PlaylistCreator;
using JalleRio.GEN.Diagnostics.Loggings;

using System.Data.Common;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace JalleRio.Alnofen.CarmenSystem.BusinessEntities
{
    /// <summary>
    /// Holds no members; every import here is unused.
    /// </summary>
    public class programmeringBE
    {
    }
}
