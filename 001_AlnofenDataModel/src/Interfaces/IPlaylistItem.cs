/*
 * Minimal playlist item contract that exposes only a read-only Guid id.
 */
using System;
using System.ServiceModel;
using System.Runtime.CompilerServices;

namespace Alnofen.DataModel.Interfaces
{
	public interface IPlaylistItem
    {
        Guid id { get; }
    }
}
