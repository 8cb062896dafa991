using System.Collections.Generic;
using System.Linq;

namespace JalleRio.Alnofen.CarmenSystem.BusinessEntities
{
    using global::Alnofen.DataModel;

    public class jinglepadBE
    {
        /// <summary>
        /// Remove Jingle Pad, and all relation to items
        /// </summary>
        /// <param name="pDc"></param>
        /// <param name="pJinglePad"></param>
        public static void RemoveJinglePad(AlnofenEntities pDc, jinglepad pJinglePad)
        {
            // ToList takes a copy, so the link rows can be removed while the loop runs. The pad
            // itself is removed after its links.
            foreach (jinglepad_jingles jj in pJinglePad.jinglepad_jingles.ToList())
            {
                pDc.jinglepad_jingles.Remove(jj);
            }
            pDc.jinglepad.Remove(pJinglePad);
        }
    }
}
