/*
 * Read-only fade settings: start, length and an optional digitalfade row. FadeData implements it
 * and takes the length from the row when one is given.
 */
using System.ServiceModel;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace Alnofen.DataModel.Interfaces
{
	[ServiceContract]
    public interface IFadeData
    {
        [DataMember]
        int fadestart { get; }
        [DataMember]
        digitalfade digitalfade { get; }
        [DataMember]
        int fadelength { get; }
    }
}
