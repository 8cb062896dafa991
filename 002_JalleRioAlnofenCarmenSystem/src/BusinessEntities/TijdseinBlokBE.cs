/*
 * Declares an empty business-entity class with only a parameterless constructor.
 */
namespace JalleRio.Alnofen.CarmenSystem.BusinessEntities
{
    public class TijdseinBlokBE
    {
        public TijdseinBlokBE() { }
    }
}
