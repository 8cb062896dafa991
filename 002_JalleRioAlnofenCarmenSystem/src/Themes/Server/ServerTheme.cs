/*
 * Holds the playlist colours read from a configuration section, one attribute per colour. Every
 * getter follows the same pattern: it reads the attribute and, if the value still equals
 * Color.Empty, stores a fixed default back into the section before returning it. Later reads then
 * find that default already in place. No property has a setter, so these colours change only
 * through the configuration source or through the getters' own default writes.
 */
using System.Configuration;
using System.Drawing;

namespace JalleRio.Alnofen.CarmenSystem.Themes.Server
{
    public class ServerTheme : ConfigurationSection
    {
        /// <summary>
        /// Commercial tracks pair this text colour with the background below; unset, it falls back
        /// to Black, the same as the digital-track, feed and news-item text colours.
        /// </summary>
        [ConfigurationProperty("AutomaatPlaylistCommercialTrackForeColor")]
        public Color AutomaatPlaylistCommercialTrackForeColor
        {
            get
            {
                // Only Color.Empty triggers the fallback, so any configured colour, even one equal
                // to the default, is returned as read.
                if ((System.Drawing.Color)this["AutomaatPlaylistCommercialTrackForeColor"] == System.Drawing.Color.Empty)
                {
                    this["AutomaatPlaylistCommercialTrackForeColor"] = System.Drawing.Color.Black;
                }
                // Reading back through the indexer gives one return path for both the configured
                // case and the fallback case.
                return (System.Drawing.Color)this["AutomaatPlaylistCommercialTrackForeColor"];
            }
        }

        /// <summary>
        /// Unset, this background falls back to LightGray; with the Black default above, commercial
        /// tracks show dark text on grey.
        /// </summary>
        [ConfigurationProperty("AutomaatPlaylistCommercialTrackBackColor")]
        public Color AutomaatPlaylistCommercialTrackBackColor
        {
            get
            {
                if ((System.Drawing.Color)this["AutomaatPlaylistCommercialTrackBackColor"] == System.Drawing.Color.Empty)
                {
                    this["AutomaatPlaylistCommercialTrackBackColor"] = System.Drawing.Color.LightGray;
                }
                return (System.Drawing.Color)this["AutomaatPlaylistCommercialTrackBackColor"];
            }
        }

        /// <summary>
        /// Digital tracks get only a text colour here; this section has no background property for
        /// them.
        /// </summary>
        [ConfigurationProperty("AutomaatPlaylistDigitalTrackForeColor")]
        public Color AutomaatPlaylistDigitalTrackForeColor
        {
            get
            {
                if ((System.Drawing.Color)this["AutomaatPlaylistDigitalTrackForeColor"] == System.Drawing.Color.Empty)
                {
                    this["AutomaatPlaylistDigitalTrackForeColor"] = System.Drawing.Color.Black;
                }
                return (System.Drawing.Color)this["AutomaatPlaylistDigitalTrackForeColor"];
            }
        }


        /// <summary>
        /// Jingle text falls back to DarkRed, the same default as the PaniekItem colour, so the two
        /// match unless one of them is configured.
        /// </summary>
        [ConfigurationProperty("AutomaatPlaylistJingleForeColor")]
        public Color AutomaatPlaylistJingleForeColor
        {
            get
            {
                if ((System.Drawing.Color)this["AutomaatPlaylistJingleForeColor"] == System.Drawing.Color.Empty)
                {
                    this["AutomaatPlaylistJingleForeColor"] = System.Drawing.Color.DarkRed;
                }
                return (System.Drawing.Color)this["AutomaatPlaylistJingleForeColor"];
            }
        }



        /// <summary>
        /// Audio-file text falls back to DarkGreen, the same colour the playing background uses by
        /// default.
        /// </summary>
        [ConfigurationProperty("AutomaatPlaylistAudioFileForeColor")]
        public Color AutomaatPlaylistAudioFileForeColor
        {
            get
            {
                if ((System.Drawing.Color)this["AutomaatPlaylistAudioFileForeColor"] == System.Drawing.Color.Empty)
                {
                    this["AutomaatPlaylistAudioFileForeColor"] = System.Drawing.Color.DarkGreen;
                }
                return (System.Drawing.Color)this["AutomaatPlaylistAudioFileForeColor"];
            }
        }

        /// <summary>
        /// Feed text falls back to Black; only explicit configuration sets it apart from the other
        /// Black-default colours.
        /// </summary>
        [ConfigurationProperty("AutomaatPlaylistFeedForeColor")]
        public Color AutomaatPlaylistFeedForeColor
        {
            get
            {
                if ((System.Drawing.Color)this["AutomaatPlaylistFeedForeColor"] == System.Drawing.Color.Empty)
                {
                    this["AutomaatPlaylistFeedForeColor"] = System.Drawing.Color.Black;
                }
                return (System.Drawing.Color)this["AutomaatPlaylistFeedForeColor"];
            }
        }


        /// <summary>
        /// News-item text also falls back to Black, the fourth property in this section with that
        /// default.
        /// </summary>
        [ConfigurationProperty("AutomaatPlaylistNewsItemForeColor")]
        public Color AutomaatPlaylistNewsItemForeColor
        {
            get
            {
                if ((System.Drawing.Color)this["AutomaatPlaylistNewsItemForeColor"] == System.Drawing.Color.Empty)
                {
                    this["AutomaatPlaylistNewsItemForeColor"] = System.Drawing.Color.Black;
                }
                return (System.Drawing.Color)this["AutomaatPlaylistNewsItemForeColor"];
            }
        }




        /// <summary>
        /// Tijdsein text falls back to DarkSlateBlue, while its block variant below uses
        /// LightSlateGray.
        /// </summary>
        [ConfigurationProperty("AutomaatPlaylistTijdseinForeColor")]
        public Color AutomaatPlaylistTijdseinForeColor
        {
            get
            {
                if ((System.Drawing.Color)this["AutomaatPlaylistTijdseinForeColor"] == System.Drawing.Color.Empty)
                {
                    this["AutomaatPlaylistTijdseinForeColor"] = System.Drawing.Color.DarkSlateBlue;
                }
                return (System.Drawing.Color)this["AutomaatPlaylistTijdseinForeColor"];
            }
        }

        /// <summary>
        /// Block variant of the Tijdsein colour; unset, it becomes LightSlateGray.
        /// </summary>
        [ConfigurationProperty("AutomaatPlaylistTijdseinBlockForeColor")]
        public Color AutomaatPlaylistTijdseinBlockForeColor
        {
            get
            {
                if ((System.Drawing.Color)this["AutomaatPlaylistTijdseinBlockForeColor"] == System.Drawing.Color.Empty)
                {
                    this["AutomaatPlaylistTijdseinBlockForeColor"] = System.Drawing.Color.LightSlateGray;
                }
                return (System.Drawing.Color)this["AutomaatPlaylistTijdseinBlockForeColor"];
            }
        }


        /// <summary>
        /// With both defaults, playing items show White text on DarkGreen; configuring only one of
        /// the pair can lose that contrast.
        /// </summary>
        [ConfigurationProperty("AutomaatPlaylistPlayingForeColor")]
        public Color AutomaatPlaylistPlayingForeColor
        {
            get
            {
                if ((System.Drawing.Color)this["AutomaatPlaylistPlayingForeColor"] == System.Drawing.Color.Empty)
                {
                    this["AutomaatPlaylistPlayingForeColor"] = System.Drawing.Color.White;
                }
                return (System.Drawing.Color)this["AutomaatPlaylistPlayingForeColor"];
            }
        }

        /// <summary>
        /// Unset, the playing background becomes DarkGreen, which equals the audio-file text
        /// default.
        /// </summary>
        [ConfigurationProperty("AutomaatPlaylistPlayingBackColor")]
        public Color AutomaatPlaylistPlayingBackColor
        {
            get
            {
                if ((System.Drawing.Color)this["AutomaatPlaylistPlayingBackColor"] == System.Drawing.Color.Empty)
                {
                    this["AutomaatPlaylistPlayingBackColor"] = System.Drawing.Color.DarkGreen;
                }
                return (System.Drawing.Color)this["AutomaatPlaylistPlayingBackColor"];
            }
        }



        /// <summary>
        /// Unlike the other properties, this name has no ForeColor or BackColor suffix; its default
        /// is DarkRed, the same as the jingle text.
        /// </summary>
        [ConfigurationProperty("AutomaatPlaylistPaniekItem")]
        public Color AutomaatPlaylistPaniekItem
        {
            get
            {
                if ((System.Drawing.Color)this["AutomaatPlaylistPaniekItem"] == System.Drawing.Color.Empty)
                {
                    this["AutomaatPlaylistPaniekItem"] = System.Drawing.Color.DarkRed;
                }
                return (System.Drawing.Color)this["AutomaatPlaylistPaniekItem"];
            }
        }


        /// <summary>
        /// Follow-up background falls back to LightPink; the section's only other background
        /// defaults are LightGray and DarkGreen.
        /// </summary>
        [ConfigurationProperty("AutomaatPlaylistFollowUpBackColor")]
        public Color AutomaatPlaylistFollowUpBackColor
        {
            get
            {
                if ((System.Drawing.Color)this["AutomaatPlaylistFollowUpBackColor"] == System.Drawing.Color.Empty)
                {
                    this["AutomaatPlaylistFollowUpBackColor"] = System.Drawing.Color.LightPink;
                }
                return (System.Drawing.Color)this["AutomaatPlaylistFollowUpBackColor"];
            }
        }
    }
}
