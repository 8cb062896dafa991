/*
 * Output targets for external communication: Rds (0) or Website (1).
 */
using System.Runtime.CompilerServices;

namespace Alnofen.DataModel
{
    public enum ExternCommunicationTypeOutputEnum
    {
        Rds = 0,
        Website = 1
    }
}
