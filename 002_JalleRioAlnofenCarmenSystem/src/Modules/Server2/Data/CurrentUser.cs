/*
 * Keeps the current user account and notifies subscribers through CurrentUserChangedEvent each
 * time the account is assigned.
 */
using Alnofen.DataModel;

namespace JalleRio.Alnofen.CarmenSystem.Modules.Server2.Data
{
    public class CurrentUser
    {
        private users_account _currentuser;

        public event CurrentUserChangedDelegate CurrentUserChangedEvent;

        public users_account CurrentUserAccount
        {
            get { return _currentuser; }
            set
            {
                _currentuser = value;
                // Fires on every set, including when null or the same account is assigned again.
                if (CurrentUserChangedEvent != null)
                {
                    CurrentUserChangedEvent(this, _currentuser);
                }
            }
        }
    }
}
