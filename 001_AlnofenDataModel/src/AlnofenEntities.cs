/*
 * Defines the Entity Framework 6 database-first context for the Alnofen database. Each context
 * opens its connection from the configuration entry named AlnofenEntities and exposes one DbSet
 * per entity class in this namespace. The static CommandTimeout is shared by every context in the
 * process. It is read only while a context is being constructed, so callers must set it before
 * creating contexts. Refusing Code First model building means the mapping must come from the
 * metadata that the connection string points to.
 */
using Alnofen.DataModel;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;



namespace Alnofen.DataModel
{
    public class AlnofenEntities : DbContext
    {
        /// <summary>
        /// Timeout in seconds applied to each new context. The default 0, and any negative value,
        /// leave the provider's own timeout in place. Changing it later does not affect contexts
        /// that already exist.
        /// </summary>
        public static int CommandTimeout { get; set; }
        /// <summary>
        /// The connection string is looked up by the name AlnofenEntities in the application
        /// configuration file.
        /// </summary>
        public AlnofenEntities()
            : base("name=AlnofenEntities")
        {
            // The guard keeps a zero or unset value from overriding the provider default. For
            // example, setting CommandTimeout = 120 before construction gives this context's
            // Database.CommandTimeout a value of 120.
            if (CommandTimeout > 0)
            {
                this.Database.CommandTimeout = CommandTimeout;
            }
        }

        /// <summary>
        /// Throwing UnintentionalCodeFirstException makes EF fail whenever it tries to build the
        /// model from these classes by convention. That happens when the connection string lacks
        /// EDMX metadata, so the mapping can only come from the model files.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            throw new UnintentionalCodeFirstException();
        }

        /// <summary>
        /// Each DbSet is queried and saved through the mapped entity set of the same name. Property
        /// names match the entity class names exactly, including lowercase and underscores, so
        /// renaming one side without the model breaks the mapping.
        /// </summary>
        public virtual DbSet<audiofiles> audiofiles { get; set; }
        public virtual DbSet<conditions> conditions { get; set; }
        public virtual DbSet<copyrightdata> copyrightdata { get; set; }
        public virtual DbSet<copyrightdatalabel> copyrightdatalabel { get; set; }
        public virtual DbSet<cplanaudiofiles> cplanaudiofiles { get; set; }
        public virtual DbSet<cplancampagnes> cplancampagnes { get; set; }
        public virtual DbSet<cplancampagnes_editions> cplancampagnes_editions { get; set; }
        public virtual DbSet<cplancampagnes_rotateblock> cplancampagnes_rotateblock { get; set; }
        public virtual DbSet<cplancommercialblock> cplancommercialblock { get; set; }
        public virtual DbSet<cplancustomers> cplancustomers { get; set; }
        public virtual DbSet<cplanpingles> cplanpingles { get; set; }
        public virtual DbSet<cplanschema> cplanschema { get; set; }
        public virtual DbSet<cplansectoren> cplansectoren { get; set; }
        public virtual DbSet<cplansettings> cplansettings { get; set; }
        public virtual DbSet<cplanvoices> cplanvoices { get; set; }
        public virtual DbSet<digitalartist> digitalartist { get; set; }
        public virtual DbSet<digitalartist_relations> digitalartist_relations { get; set; }
        public virtual DbSet<digitalfade> digitalfade { get; set; }
        public virtual DbSet<digitalgenre> digitalgenre { get; set; }
        public virtual DbSet<digitallanguage> digitallanguage { get; set; }
        public virtual DbSet<digitalmood> digitalmood { get; set; }
        public virtual DbSet<digitalnationality> digitalnationality { get; set; }
        public virtual DbSet<digitalsubgenre> digitalsubgenre { get; set; }
        public virtual DbSet<digitaltempo> digitaltempo { get; set; }
        public virtual DbSet<digitaltracks> digitaltracks { get; set; }
        public virtual DbSet<digitaltracktypes> digitaltracktypes { get; set; }
        public virtual DbSet<digitalvoice> digitalvoice { get; set; }
        public virtual DbSet<feeds> feeds { get; set; }
        public virtual DbSet<formats> formats { get; set; }
        public virtual DbSet<formatslists> formatslists { get; set; }
        public virtual DbSet<infoplanpingles> infoplanpingles { get; set; }
        public virtual DbSet<infoplansectoren> infoplansectoren { get; set; }
        public virtual DbSet<infoplansettings> infoplansettings { get; set; }
        public virtual DbSet<infoplanspots> infoplanspots { get; set; }
        public virtual DbSet<jinglepad> jinglepad { get; set; }
        public virtual DbSet<jinglepad_jingles> jinglepad_jingles { get; set; }
        public virtual DbSet<jingles> jingles { get; set; }
        public virtual DbSet<jingles_editions> jingles_editions { get; set; }
        public virtual DbSet<jinglescategorie> jinglescategorie { get; set; }
        public virtual DbSet<keywords> keywords { get; set; }
        public virtual DbSet<newsitems> newsitems { get; set; }
        public virtual DbSet<playlistcommercialblock> playlistcommercialblock { get; set; }
        public virtual DbSet<playlistcommercialblockitems> playlistcommercialblockitems { get; set; }
        public virtual DbSet<playlistinfoplan> playlistinfoplan { get; set; }
        public virtual DbSet<playlistinfoplan_items> playlistinfoplan_items { get; set; }
        public virtual DbSet<playlistitems> playlistitems { get; set; }
        public virtual DbSet<playlists> playlists { get; set; }
        public virtual DbSet<programmering> programmering { get; set; }
        public virtual DbSet<server_tijdsein> server_tijdsein { get; set; }
        public virtual DbSet<serverplaylist> serverplaylist { get; set; }
        public virtual DbSet<syntaxen> syntaxen { get; set; }
        public virtual DbSet<systemeditions> systemeditions { get; set; }
        public virtual DbSet<systemstatus> systemstatus { get; set; }
        public virtual DbSet<tijdsein_audioitem> tijdsein_audioitem { get; set; }
        public virtual DbSet<tijdsein_audioschema> tijdsein_audioschema { get; set; }
        public virtual DbSet<tijdsein_blok> tijdsein_blok { get; set; }
        public virtual DbSet<tijdsein_playlist> tijdsein_playlist { get; set; }
        public virtual DbSet<tijdsein_playlistitem> tijdsein_playlistitem { get; set; }
        public virtual DbSet<user_functions> user_functions { get; set; }
        public virtual DbSet<user_policy> user_policy { get; set; }
        public virtual DbSet<userpolicy_function> userpolicy_function { get; set; }
        public virtual DbSet<users_account> users_account { get; set; }
        public virtual DbSet<voicetracks> voicetracks { get; set; }
        public virtual DbSet<weekschemas> weekschemas { get; set; }
        /// <summary>
        /// These sets follow the same pattern as those above.
        /// </summary>
        public virtual DbSet<infoplanblocks> infoplanblocks { get; set; }
        public virtual DbSet<items> items { get; set; }
        public virtual DbSet<itemspots> itemspots { get; set; }
        public virtual DbSet<playlistitems_mixdata> playlistitems_mixdata { get; set; }
        public virtual DbSet<actions> actions { get; set; }
        public virtual DbSet<externcommunication> externcommunication { get; set; }
        public virtual DbSet<streams> streams { get; set; }
        public virtual DbSet<streamsurls> streamsurls { get; set; }

    }
}
