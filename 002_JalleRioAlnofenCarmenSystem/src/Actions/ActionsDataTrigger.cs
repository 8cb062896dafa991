using JalleRio.Alnofen.CarmenSystem.Actions.SettingForms;
using System;
using System.Collections.Generic;

namespace JalleRio.Alnofen.CarmenSystem.Actions
{
    /// <summary>
    /// One kind of trigger, with the value saved for it and the actions run when it fires.
    /// </summary>
    public class ActionsDataTrigger
    {
        /// <summary>
        /// Fixed ids that saved rules store in their trigger column; changing them leaves those
        /// rules unmatched.
        /// </summary>
        public static readonly Guid TriggerFeedPlayingId = new Guid("aa97bcc8-4d2e-4a2c-bdda-727c4492744d");
        public static readonly Guid TriggerFeedStoppingId = new Guid("46fd85e4-c36f-414a-91ca-bfb1e53310d7");

        /// <summary>
        /// ID van de actie
        /// </summary>
        public Guid Id { get; set; }
        /// <summary>
        /// Korte samenvatting van de trigger. Deze wordt getoond op het overzicht scherm
        /// </summary>
        public string Description { get; set; }
        /// <summary>
        /// Waardes die de actie gebruikt
        /// </summary>
        public string Values { get; set; }
        /// <summary>
        /// Langere omschrijving van.
        /// </summary>
        public string ValuesDescription
        {
            get
            {
                if (string.IsNullOrEmpty(Values))
                {
                    return string.Empty;
                }

                if (Id == TriggerFeedPlayingId || Id == TriggerFeedStoppingId)
                {
                    // Values holds the zero-based feed number and the display adds one, so "0"
                    // shows "Feed 1"; non-numeric text throws.
                    var howManyEmptyStrings = int.Parse(Values) + 1;
                    return string.Format("Feed {0}", howManyEmptyStrings);
                }

                // Any other trigger id shows a question mark.
                return "?";
            }
        }
        /// <summary>
        /// Welke GUI type hoort bij deze actie om deze te kunnen concretiseren
        /// </summary>
        public Type UserControlType { get; set; }

        /// <summary>
        /// De acties die van toepassing zijn op deze trigger
        /// </summary>
        public List<ActionsDataAction> Actions { get; set; }

        public override string ToString()
        {
            return Description ?? base.ToString();
        }
    }

}
