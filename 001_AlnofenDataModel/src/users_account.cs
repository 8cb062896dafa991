/*
 * Stores a login account with its names, password column, flags, optional policy link and two sets
 * of seven weekday hour strings: the plain set for the studio and the vt_ set for voice tracking.
 * The isadmin, isanonymouse and issystem flags are bytes rather than bools. CheckOnRelation
 * reports whether the account owns any playlists, and ToString and GetPropertyForDisplay both use
 * username.
 */
namespace Alnofen.DataModel
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// User account with its policy and the hours (24 × '0'/'1' per weekday) it may use the studio and voice tracking.
    /// </summary>
    public class users_account : Interfaces.IDataEntitie
    {
        public users_account()
        {
            this.playlists = new HashSet<playlists>();
        }

        public System.Guid id { get; set; }
        public string username { get; set; }
        public string password { get; set; }
        public string firstname { get; set; }
        public string lastname { get; set; }
        public byte isadmin { get; set; }
        public byte isanonymouse { get; set; }
        public byte issystem { get; set; }
        /// <summary>
        /// Null when the account has no policy; user_policy is the matching navigation.
        /// </summary>
        public Nullable<System.Guid> user_policy_id { get; set; }
        public string monday { get; set; }
        public string tuesday { get; set; }
        public string wednesday { get; set; }
        public string thursday { get; set; }
        public string friday { get; set; }
        public string saturday { get; set; }
        public string sunday { get; set; }
        public string vt_monday { get; set; }
        public string vt_tuesday { get; set; }
        public string vt_wednesday { get; set; }
        public string vt_thursday { get; set; }
        public string vt_friday { get; set; }
        public string vt_saturday { get; set; }
        public string vt_sunday { get; set; }

        public virtual user_policy user_policy { get; set; }
        public virtual ICollection<playlists> playlists { get; set; }

        public bool CheckOnRelation() { return playlists.Count > 0; }

        public override string ToString() { return username; }

        public static string GetPropertyForDisplay { get { return "username"; } }
    }
}
