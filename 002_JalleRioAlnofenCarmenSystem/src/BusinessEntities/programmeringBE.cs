/*
 * Declares an empty business-entity class for programming that defines no members.
 */
using Alnofen.DataModel;

using JalleRio.Alnofen.CarmenSystem.Configuration;

using System.Data.Common;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace JalleRio.Alnofen.CarmenSystem.BusinessEntities
{
    public class programmeringBE
    {
    }
}
