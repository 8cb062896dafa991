/*
 * Entities keyed by a settable Guid id; the user and voice-track classes implement it.
 */
using System;

namespace Alnofen.DataModel.Interfaces
{
	public interface IDataEntitie
	{
		Guid id { get; set; }
	}
}
