/*
 * Editable copy of a stream record. GetObject builds it from a streams data object, and
 * FillDcObject writes the edited title, description, comments, fade and URL back into one. Only
 * the first URL is carried in either direction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Alnofen.DataModel;
using Alnofen.DataModel.Interfaces;

namespace JalleRio.Alnofen.CarmenSystem.UC.Models;

public class streamsLocal
{
    public streamsLocal()
    {
        // Starts empty so GetObject can add the loaded URL to it.
        Urls = [];
    }

    public static streamsLocal GetObject(streams obj)
    {
        streamsLocal streamsUpdatable = new()
        {
            id = obj.id,
            title = obj.title,
            description = obj.description,
            comments = obj.comments,
            FadeOutData = new FadeData(0, obj.fadeid)
        };
        // Only the first URL is loaded, matching the entry written back by FillDcObject; with none, Urls stays empty.
        streamsurls stream = obj.streamsurls.FirstOrDefault();
        if (stream is not null) streamsUpdatable.Urls.Add(stream.url);
        return streamsUpdatable;
    }

    public void FillDcObject(ref streams stream)
    {
        stream.title = title;
        stream.description = description;
        stream.comments = comments;
        stream.fadeid = FadeOutData.digitalfade.id;
        // A stream with no URL rows gets a placeholder entry (priority 10, empty url), so the next
        // line has a row to overwrite.
        if (!stream.streamsurls.Any())
        {
            stream.streamsurls.Add(new streamsurls
            {
                id = Guid.NewGuid(),
                priority = 10,
                url = string.Empty
            });
        }

        // Urls must hold at least one entry, otherwise First throws InvalidOperationException.
        stream.streamsurls.First().url = Urls.First();
    }

    public Guid id { get; set; }
    public string title { get; set; }
    public IFadeData FadeOutData { get; set; }
    public string description { get; set; }
    public string comments { get; set; }
    public List<string> Urls { get; set; }
}
