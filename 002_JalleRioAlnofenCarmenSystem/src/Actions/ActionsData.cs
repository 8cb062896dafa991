/*
 * Builds the list of enabled stored trigger/action pairs by checking each database row against the
 * fixed catalogue of triggers and actions, and keeps the result in static fields for five minutes.
 * GetAvailableTriggers creates a fresh catalogue on every call. GetSavedTriggers uses that
 * catalogue to drop rows whose trigger or action id it does not know. Each kept row becomes its
 * own trigger entry holding exactly one action, with both values strings taken from the row.
 */
using Alnofen.DataModel;
using JalleRio.Alnofen.CarmenSystem.Actions.SettingForms;
using System;
using System.Collections.Generic;
using System.Linq;

namespace JalleRio.Alnofen.CarmenSystem.Actions
{
    public class ActionsData
    {
        /// <summary>
        /// Geeft de tot nu toe opgeslagen triggers of actions
        /// </summary>
        /// <returns></returns>
        public static List<ActionsDataTrigger> GetSavedTriggers()
        {
            // The field holds an expiry time in UTC, and its MinValue start forces a load on the
            // first call. For example, after a load at 12:00 UTC the same list is returned until
            // 12:05.
            if (_savedTriggersLastUpdate <= DateTime.Now.ToUniversalTime())
            {
                var alleTriggers = GetAvailableTriggers();

                // A new list is assigned instead of clearing the old one, so a list returned by an
                // earlier call is not changed by this reload.
                _savedTriggers = new List<ActionsDataTrigger>();

                using (var ctx = new AlnofenEntities())
                {
                    //Controleer voor alle opgeslagen triggers of de trigger bestaat en of de action die erbij gaat bestaat.
                    foreach (var dbAction in ctx.actions.Where(a => a.enable))
                    {
                        var trigger = alleTriggers.FirstOrDefault(a => a.Id == dbAction.whentrigger);
                        // An unknown trigger id, or an action id the trigger does not allow,
                        // leaves actionType null and the row is skipped.
                        var actionType = (trigger == null) ? null : trigger.Actions.FirstOrDefault(a => a.Id == dbAction.action);
                        if (actionType != null)
                        {
                            // The copy takes its values from the row, not the catalogue, so the
                            // same trigger id can appear once per matching row.
                            ActionsDataTrigger temp = new ActionsDataTrigger() { Id = trigger.Id, Description = trigger.Description, Values = dbAction.whenvalues };
                            temp.Actions = new List<ActionsDataAction>();
                            temp.Actions.Add(new ActionsDataAction() { Id = actionType.Id, Description = actionType.Description, Values = dbAction.actionvalues });
                            _savedTriggers.Add(temp);
                        }
                    }
                }

                // The expiry only moves forward after the loop finishes, so if loading throws, the
                // next call loads again.
                _savedTriggersLastUpdate = DateTime.Now.AddMinutes(5).ToUniversalTime();
            }

            return _savedTriggers;
        }

        /// <summary>
        /// The cached result and its expiry time are shared by all callers.
        /// </summary>
        private static List<ActionsDataTrigger> _savedTriggers = null;
        private static DateTime _savedTriggersLastUpdate = DateTime.MinValue;


        /// <summary>
        /// Het bestaande definitie van alle beschikbare triggers en hun actions.
        /// </summary>
        /// <returns></returns>
        public static List<ActionsDataTrigger> GetAvailableTriggers()
        {
            var result = new List<ActionsDataTrigger>();

            //Het enige action die er op dit moment bestaat is de velleman.
            ActionsDataAction actionVelleman = new ActionsDataAction() { Id = ActionsDataAction.ActionVellemanId, Description = "Stuur velleman een signaal", UserControlType = typeof(FormActionVelleman) };

            // Both triggers offer the same action object and open the same settings form type.
            ActionsDataTrigger triggerFeedPlaying = new ActionsDataTrigger() { Id = ActionsDataTrigger.TriggerFeedPlayingId, Description = "Wanneer een feed wordt afgespeeld", UserControlType = typeof(FormTriggerFeed), Actions = new List<ActionsDataAction>() { actionVelleman } };
            result.Add(triggerFeedPlaying);
            ActionsDataTrigger triggerFeedStopping = new ActionsDataTrigger() { Id = ActionsDataTrigger.TriggerFeedStoppingId, Description = "Wanneer een feed wordt gestopt", UserControlType = typeof(FormTriggerFeed), Actions = new List<ActionsDataAction>() { actionVelleman } };
            result.Add(triggerFeedStopping);

            return result;
        }

    }
}
