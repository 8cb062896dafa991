/*
 * Display model for a list row whose ToString returns the first non-empty value of description,
 * artist or keyword, and the type name when all three are empty.
 */
using System;

namespace JalleRio.Alnofen.CarmenSystem.UC.Models;

public class ListEntity
{
    public Guid id { get; set; }
    public string description { get; set; }
    public string artist { get; set; }
    public short fadetime { get; set; }
    public string keyword { get; set; }

    public override string ToString()
    {
        if (!string.IsNullOrEmpty(description)) return description;
        if (!string.IsNullOrEmpty(artist)) return artist;
        if (!string.IsNullOrEmpty(keyword)) return keyword;
        return base.ToString();
    }
}
