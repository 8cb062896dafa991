/*
 * Seeds and looks up jingle categories, keyed by a byte type. For every JinglesCategoryTypeEnum
 * value that has no row, it adds a system category with a new Guid and the enum name as its
 * description.
 */
using Alnofen.DataModel;

using System;
using System.Linq;

namespace JalleRio.Alnofen.CarmenSystem.BusinessEntities
{
    public class jinglescategoriesBE
    {
        public static void CreateTheSystemJingleTypes(AlnofenEntities pDc)
        {
            foreach(JinglesCategoryTypeEnum type in Enum.GetValues(typeof(JinglesCategoryTypeEnum))) 
            {

                var query = from x in pDc.jinglescategorie
                            where x.type == (byte)type
                            select x;
                jinglescategorie category = query.FirstOrDefault();
                if (category == null)
                {
                    category = new jinglescategorie { id = Guid.NewGuid(), type = (byte)type, description = type.ToString(), systemcategory = (byte)JinglesSystemCategoryEnum.System };
                    pDc.jinglescategorie.Add(category);
                }
            }
            // One save after the loop commits all the added categories at once.
            pDc.SaveChanges();
        }




        public static jinglescategorie GetSystemItem(AlnofenEntities pDc, JinglesCategoryTypeEnum pType)
        {
            // First throws when no row has that type, so seeding must have run before this is
            // called.
            return pDc.jinglescategorie.Where(f => f.type == (byte)pType).First();
        }
    }
}
