namespace JalleRio.Alnofen.CarmenSystem.BusinessEntities
{
    using global::Alnofen.DataModel;
    using System;
    using System.Linq;


    public class digitaltracktypeBE
    {
        public static void CreateTheSystemDigitalTrackTypes(AlnofenEntities pDc)
        {
            var lType = Enum.GetValues(typeof(DigitalTrackTypeEnum));

            foreach (DigitalTrackTypeEnum type in lType)
            {
                // Existing rows are matched on type alone, so a non-system row with the same
                // number also counts as present. GetSystemObject, however, also requires
                // systemtracktype 1.
                var lDigitalTrackType = pDc.digitaltracktypes.Where(x => x.type == (byte)type).FirstOrDefault();
                if (lDigitalTrackType == null)
                {
                    lDigitalTrackType = new digitaltracktypes
                                        {
                                            id = Guid.NewGuid(),
                                            type = (byte)type,
                                            description = type.ToString(),
                                            systemtracktype = 1
                                        };
                    pDc.digitaltracktypes.Add(lDigitalTrackType);
                }
            }

            pDc.SaveChanges();
        }

       public static void CheckDigitalTracks(AlnofenEntities pDc)
        {
            foreach (var digitaltrack in pDc.digitaltracks)
            {
                if (digitaltrack.copyrightdata == null)
                {
                    // Only the id is set, so the text fields stay null unless
                    // digitaltrackBE.CheckAllRecords fills them.
                    digitaltrack.copyrightdata = new copyrightdata
                                                 {
                                                     id = Guid.NewGuid()
                                                 };
                    pDc.copyrightdata.Add(digitaltrack.copyrightdata);
                }
            }

            pDc.SaveChanges();
        }

        public static digitaltracktypes GetSystemObject(AlnofenEntities pDc, DigitalTrackTypeEnum pType)
        {
            return pDc.digitaltracktypes.Where(t => t.type == (byte) pType && t.systemtracktype == 1).First();
        }
    }
}
