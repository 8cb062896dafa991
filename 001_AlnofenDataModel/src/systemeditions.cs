/*
 * Entity for a station edition, holding its name, location, active and default flags, and the
 * settings used to reach it over FTP or HTTP. It owns the edition's playlists and its campaign and
 * jingle edition links, and can point to a week schema. ToString returns the station name.
 */
using System;
using System.Collections.Generic;
using Alnofen.DataModel.Interfaces;

namespace Alnofen.DataModel
{
	public class systemeditions : IDataEntitie
    {
        /// <summary>
        /// List property available for autoapply filter in all TextBox.
        /// </summary>
        /// <value>As string value</value>
        public static string GetPropertyForDisplay => "stationname";

		/// <summary>
		/// COmmunication enum
		/// </summary>
		public enum CommunicationEnum { NoCommunication = 0, Http = 1 }

		public systemeditions()
		{
			this.cplancampagnes_editions = new HashSet<cplancampagnes_editions>();
			this.jingles_editions = new HashSet<jingles_editions>();
			this.playlists = new HashSet<playlists>();
		}

		public Guid id { get; set; }
		public string stationname { get; set; }
		public string description { get; set; }
		/// <summary>
		/// Stored as a byte rather than a bool, and the same holds for active below.
		/// </summary>
		public byte isdefault { get; set; }
		public byte active { get; set; }
		public string city { get; set; }
		public string province { get; set; }
		public string country { get; set; }
		/// <summary>
		/// Nullable byte, while CommunicationEnum is int-based, so comparisons need a cast.
		/// </summary>
		public byte? communicate { get; set; }
		public string communicate_ftpserver { get; set; }
		public string communicate_ftpuser { get; set; }
		public string communicate_ftppassword { get; set; }
		public string communicate_http { get; set; }
		public Guid? weekschema_id { get; set; }

		public virtual ICollection<cplancampagnes_editions> cplancampagnes_editions { get; set; }
		public virtual ICollection<jingles_editions> jingles_editions { get; set; }
		public virtual ICollection<playlists> playlists { get; set; }
		/// <summary>
		/// Loaded through the optional weekschema_id; it is null when no schema is assigned.
		/// </summary>
		public virtual weekschemas weekschemas { get; set; }

		/// <summary>
		/// Gets the current (this) value
		/// </summary>
		public systemeditions This => this;

		public bool CheckOnRelation()
		{
			return true;
		}

		/// <summary>
		/// Returns null when stationname is not set.
		/// </summary>
		public override string ToString()
		{
			return stationname;
		}
	}
}
