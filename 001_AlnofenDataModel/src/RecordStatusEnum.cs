/*
 * Record status that reuses the DataFields constants: NotAvailable is 0 and Available is 1.
 */
using System.Runtime.CompilerServices;

namespace Alnofen.DataModel
{
    public enum RecordStatusEnum
    {
        NotAvailable = DataFields.RecordRemoved,
        Available = DataFields.RecordAvailable
    }
}
