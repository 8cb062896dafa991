using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Data.Entity;
using Alnofen.DataModel;
using Alnofen.DataModel.Interfaces;
using System.Globalization;

namespace JalleRio.Alnofen.CarmenSystem.BusinessEntities
{
    /// <summary>
    /// Works out which file a playlist item plays: a spot picked at random for the play time, or a
    /// file named by a date pattern.
    /// </summary>
    public class itemsBE
    {
        /// <summary>
        /// The syntax names that GetFileBySyntax handles. Any other value adds no date part to the
        /// name.
        /// </summary>
        public static List<string> DynamicSyntaxen = new List<string>(new string[] { "ddmmyyyy", "ddmmyyyyhh", "ww","mm" });

        /// <summary>
        /// Read Informations for the current selected datasheet and mark the object by flag  "AsAudioItemReady" as Ready
        /// "ItemSpots" will be Loaded and checked for a selected item for current time
        /// 
        /// </summary>
        /// <returns>itemobj marked for Flag "AsAudioItemReady" is ready</returns>
        public static IAudioItem GetAudioItem(items itemsObj, DateTime pWhenPlayingUtc)
        {
            // The item is worked out only once; after that the cached state is returned, even if
            // the play time has changed.
            if (itemsObj.AsAudioItemReady)
                return itemsObj;

            if (itemsObj.typeplay == (int)items.enumPlaymode.PlayItemMode)
            {
                if (itemsObj.active)
                {
                    // The spots are loaded only when the collection is empty. The short-lived
                    // context attaches the object so the load can fill its navigation property.
                    if (itemsObj.itemspots.Count == 0)
                    {
                        using (AlnofenEntities dc = new AlnofenEntities())
                        {
                            dc.items.Attach(itemsObj);
                            dc.Entry(itemsObj).Collection(p => p.itemspots).Load();
                        }
                    }
                    if (itemsObj.itemspots.Count > 0)
                    {
                        // The play time is compared in local time. A window includes its startdate
                        // and excludes its enddate.
                        List<itemspots> list = itemsObj.itemspots.Where(a => pWhenPlayingUtc.ToLocalTime() >= a.startdate && pWhenPlayingUtc.ToLocalTime() < a.enddate).ToList();
                        if (list.Count > 0)
                        {
                            // A random spot is picked from the windows that match, and its audio
                            // fields are copied onto the item. If none match, the item keeps its
                            // earlier values.
                            itemsObj.SelectedItemSpotsByRandom = (itemspots) itemspotsBE.GetAudioItem(list.ElementAt(_random.Next(0, list.Count)));
                            itemsObj.duration = itemsObj.SelectedItemSpotsByRandom.duration;
                            itemsObj.mix = itemsObj.SelectedItemSpotsByRandom.mix;
                            itemsObj.sounddisk = itemsObj.SelectedItemSpotsByRandom.sounddisk;
                            itemsObj.soundpath = itemsObj.SelectedItemSpotsByRandom.soundpath;
                            itemsObj.soundfile = itemsObj.SelectedItemSpotsByRandom.soundfile;
                            itemsObj.FullPath = AudioItemBE.GetFullAudioFile(itemsObj);
                        }
                    }
                }
                else
                {
                    // An inactive item is marked ready with zero duration and zero mix.
                    itemsObj.SelectedItemSpotsByRandom = null;
                    itemsObj.duration = 0;
                    itemsObj.mix = 0;
                }
            }
            else if (itemsObj.typeplay == (int)items.enumPlaymode.SyntaxMode)
            {
                
                string filename=GetFileBySyntax(itemsObj, pWhenPlayingUtc);
                string fullfilename = System.IO.Path.Combine(itemsObj.dynamic_path,filename);

                //Path, Filename

                string sounddisk;
                string soundpath;
                string soundfile;
                AudioItemBE.GetEntitiesOfAudioFile(fullfilename, out sounddisk, out soundpath, out soundfile);


                itemsObj.soundfile = soundfile;
                itemsObj.soundpath = soundpath;
                itemsObj.sounddisk = sounddisk;
                itemsObj.FullPath = fullfilename;

                if (System.IO.File.Exists(fullfilename) && itemsObj.active)
                {
                    AudioItemBE.ReadDurationFromAudiofile(itemsObj);
                    // dynamic_mix is stored as a positive value and becomes a negative mix, which
                    // makes the next item start earlier. A null value gives 0.
                    itemsObj.mix = 0-(itemsObj.dynamic_mix.HasValue?itemsObj.dynamic_mix.Value:0);
                }
                else
                {
                    itemsObj.mix = 0;
                    itemsObj.duration = 0;
                }
            }
            itemsObj.AsAudioItemReady = true;
            return itemsObj;
        }

        
        public static string GetFileBySyntax(items itemsObj,DateTime pUtcTime)
        {
            return GetFileBySyntax(itemsObj.dynamic_fixname, itemsObj.dynamic_syntax, itemsObj.dynamic_fileeextension, pUtcTime);  
        }

        /// <summary>
        /// Builds fixname plus a date part from local time plus the extension. Example: fixname
        /// "news", syntax "ddmmyyyy", extension "mp3" and 5 March 2024 give "news05032024.mp3".
        /// </summary>
        public static string GetFileBySyntax(string fixname,string syntax,string extension,DateTime pUtcTime)
        {
            StringBuilder FileName = new StringBuilder(fixname);

            DateTime localtime = pUtcTime.ToLocalTime();
            switch (syntax)
            {
                case "ddmmyyyy":
                    FileName.Append(localtime.ToString("ddMMyyyy"));
                    break;
                case "ddmmyyyyhh":
                    FileName.Append(localtime.ToString("ddMMyyyyHH"));
                    break;
                case "ww":
                    CultureInfo myCI = CultureInfo.CurrentCulture;
                    Calendar myCal = myCI.Calendar;
                    // The week number depends on the current culture's week rule and first day of
                    // week, so the same date can give different names on machines with different
                    // cultures.
                    int week = myCal.GetWeekOfYear(localtime, myCI.DateTimeFormat.CalendarWeekRule, myCI.DateTimeFormat.FirstDayOfWeek);
                    FileName.Append(week.ToString("00"));
                    break;
                case "mm":
                    FileName.Append(localtime.ToString("MM"));
                    break;
        
            }
            
            
            // A dot is added only when the extension does not already start with one.
            if(!extension.StartsWith("."))
                FileName.Append(".");
            
            FileName.Append(extension);

            return FileName.ToString();

        }


        /// <summary>
        /// Get the Times for an AudioItem. Check if the audiofiles exists first, then the times are only set if there is a duration in the dataset
        /// </summary>
        /// <param name="pStartTime">Time after that the audio streaming has to stop</param>
        /// <param name="pMixTime">Time after that the next audiofile can start streaming</param>
        /// <param name="pEoP">End of Item Time</param>
        /// <param name="pDuration">Duration of the Audiofile</param>
        /// <param name="pItemsObj"></param>
        public static void GetTimes(items pItemsObj, out TimeSpan pStartTime, out TimeSpan pMixTime, out TimeSpan pEoP, out TimeSpan pDuration)
        {


            // Init Output-Params
            pStartTime=TimeSpan.Zero;
            pMixTime=TimeSpan.Zero;
            pEoP=TimeSpan.Zero;
            pDuration=TimeSpan.Zero;

            // An inactive item returns all-zero timings.
            if(!pItemsObj.active)
                return;

            // ermitteln ob Datei existiert
            if (pItemsObj.FullPath == null ||  !File.Exists(pItemsObj.FullPath))
            {
                // A missing file also resets the stored duration to 0.
                pItemsObj.duration = 0;
                return;
            }

            // Ist die Länge der Audiodatei nicht bekannt, dann die Länge ermitteln
            if (pItemsObj.duration == 0)
                AudioItemBE.ReadDurationFromAudiofile(pItemsObj);

            pDuration = TimeSpan.FromMilliseconds(pItemsObj.duration);

            // noch immer nicht ?? no luck, sorry
            if (pDuration <= TimeSpan.Zero)
                return;



            // Zeitpunkt an dem gestartet wird
            pStartTime=TimeSpan.FromMilliseconds(pItemsObj.autostart);

            // Zeitpunkt an dem der nächste Titel starten darf
            pMixTime=pDuration.Add(TimeSpan.FromMilliseconds(pItemsObj.mix));

            // Zeitpunkt wann das End of Item erreicht ist
            pEoP=pDuration;

        }


        /// <summary>
        /// Removes all relations to  a item object
        /// </summary>
        /// <param name="dc"></param>
        /// <param name="Item"></param>
        public static void Remove(AlnofenEntities dc, items Item)
        {
            // The links and dependent rows are cleared before the item itself is marked for
            // deletion, all in the same context.
            Item.itemspots.Clear();
            foreach (playlistitems pi in Item.playlistitems.ToList())
            {
                PlaylistItemBE.Remove(pi, dc);
            }
            Item.playlistitems.Clear();
            foreach (formatslists fl in Item.formatslists.ToList())
            {
                formatlistsBE.Remove(fl, dc);
            }
            Item.formatslists.Clear();

            dc.items.Remove(Item);
        }

        /// <summary>
        /// One shared generator, so random picks made close together do not repeat the same seed.
        /// </summary>
        private static Random _random = new Random();

    }
}
