/*
 * Declares an empty business-entity class for digital genres that defines no members.
 */
using Alnofen.DataModel;
using Alnofen.DataModel.Interfaces;

using JalleRio.Alnofen.CarmenSystem.Configuration;


namespace JalleRio.Alnofen.CarmenSystem.BusinessEntities
{
    public class digitalgenreBE
    {
    }
}
