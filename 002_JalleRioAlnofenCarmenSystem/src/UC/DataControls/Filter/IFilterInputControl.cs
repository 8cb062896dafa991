/*
 * Filter input contract that turns a control's value into MongoDB filter definitions for Track or
 * Jingle documents and signals changes through an event.
 */
using System;
using MongoDB.Driver;
using JalleRio.Alnofen.CarmenSystem.RavenDB.DataModels;

namespace JalleRio.Alnofen.CarmenSystem.UC.DataControls.Filter;

public interface IFilterInputControl {
    event EventHandler DataChangedEvent;
    FilterData.FilterOption FilterOption { get; set; }
    FilterDefinition<Track> GetValueForTrack();
    FilterDefinition<Jingle> GetValueForJingle();
    bool FilterSelected();
    void SetValue(string Value);
}
