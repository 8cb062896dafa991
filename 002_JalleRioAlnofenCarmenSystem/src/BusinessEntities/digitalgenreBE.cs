using Alnofen.DataModel;
using Alnofen.DataModel.Interfaces;

using JalleRio.Alnofen.CarmenSystem.Configuration;
using JalleRio.Alnofen.CarmenSystem.IO;


namespace JalleRio.Alnofen.CarmenSystem.BusinessEntities
{
    /// <summary>
    /// Holds no members.
    /// </summary>
    public class digitalgenreBE
    {
    }
}
