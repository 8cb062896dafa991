using Alnofen.DataModel;
using JalleRio.Alnofen.CarmenSystem.Actions.SettingForms;
using JalleRio.Alnofen.CarmenSystem.Modules.Server2.Data;
using System;
using System.Linq;

namespace JalleRio.Alnofen.CarmenSystem.Actions
{
    /// <summary>
    /// Een bestaande actie
    /// </summary>
    public class ActionsDataAction
    {
        /// <summary>
        /// Fixed id that saved rules store in their action column; changing it leaves those rules
        /// unmatched.
        /// </summary>
        public static readonly Guid ActionVellemanId = new Guid("a99c1641-6fbc-4ea9-8944-901d4d36504e");

        /// <summary>
        /// ID van de actie
        /// </summary>
        public Guid Id { get; set; }
        /// <summary>
        /// Korte samenvatting van de actie. Deze wordt getoond in lijsten.
        /// </summary>
        public string Description { get; set; }
        /// <summary>
        /// Waardes die de actie gebruikt
        /// </summary>
        public string Values { get; set; }
        /// <summary>
        /// Langere omschrijving van
        /// </summary>
        public string ValuesDescription
        {
            get
            {
                // Null or empty values show nothing instead of reaching the formatter.
                if (string.IsNullOrEmpty(Values))
                {
                    return string.Empty;
                }

                if (Id == ActionsDataAction.ActionVellemanId)
                {
                    return FormActionVelleman.GetValueDescription(Values);
                }

                // Any other action id shows a question mark.
                return "?";
            }
        }

        /// <summary>
        /// Welke GUI type hoort bij deze actie om deze te kunnen concretiseren
        /// </summary>
        public Type UserControlType { get; set; }

        /// <summary>
        /// Deze action runnen (dus uitvoeren)
        /// </summary>
        public void RunAction()
        {
            // Does nothing when no hardware object is running or when the id belongs to another
            // action.
            if (Id == ActionsDataAction.ActionVellemanId && ServerData.Default.VellemanHardwareRunningObject != null)
            {
                // Values must be a comma-separated list of integers; an empty or non-numeric entry
                // throws FormatException.
                var valueArray = Values.Split(',').Select(a => int.Parse(a)).ToList();
                for (int i = 0; i < valueArray.Count; i++)
                {
                    // Zero entries are skipped, so a zero never changes a channel.
                    if (valueArray[i] != 0)
                    {
                        if (i <= 7)
                        {
                            // Entries 0 to 7 drive digital channels 1 to 8; 1 switches on and any
                            // other nonzero value switches off. For example "0,1,2" turns channel
                            // 2 on and channel 3 off.
                            ServerData.Default.VellemanHardwareRunningObject.SetDigitalChannel(i + 1, valueArray[i] == 1);
                        }
                        else if (i <= 15)
                        {
                            ServerData.Default.VellemanHardwareRunningObject.SetAnalogChannel(i - 8, valueArray[i]);
                        }
                    }
                }

            }
        }
        public override string ToString()
        {
            return Description ?? base.ToString();
        }
    }
}
