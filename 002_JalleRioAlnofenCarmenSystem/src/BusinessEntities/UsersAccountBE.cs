/*
 * Static helpers for user accounts. It seeds the default system policies, accounts and function
 * codes, builds display names, checks credentials, tests whether a user's policy grants a
 * function, and reads hour-by-hour weekly permission masks. GetPolicyFunctions caches the ids of
 * two function rows, looked up by code. CheckUserOnPolicyFunction depends on that cache, so those
 * rows must exist (CreateDefaultUsersAndPolicies adds them) before the cache is first read. Each
 * weekday mask is a 24-character string with one character per local hour, where '1' means
 * allowed.
 */
using Alnofen.DataModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace JalleRio.Alnofen.CarmenSystem.BusinessEntities
{
    public class UsersAccountBE
    {
        /// <summary>
        /// Keys into the cached map from policy function to user_functions id; each member
        /// corresponds to one function code looked up in GetPolicyFunctions.
        /// </summary>
        public enum PolicyFunctions
        {
            ChangPassword,
            CloseServer,
        }

        /// <summary>
        /// Null until GetPolicyFunctions is first read, then kept for the life of the process and
        /// never refreshed, so ids changed in the database afterwards are not seen.
        /// </summary>
        private static Dictionary<PolicyFunctions, Guid> _policyfunctions;
        public const string AdministratorsUsername = "administrator";
        public const string AnonymouseUserName = "anoniem";

        /// <summary>
        /// On first access, opens its own context and fetches the rows with codes "ACCN05" and
        /// "MAIN90" using First, which throws InvalidOperationException if either row is absent.
        /// Later calls return the cached dictionary without touching the database.
        /// </summary>
        public static Dictionary<PolicyFunctions, Guid> GetPolicyFunctions
        {
            get
            {
                if (_policyfunctions == null)
                {
                    _policyfunctions = new Dictionary<PolicyFunctions, Guid>();
                    using (AlnofenEntities lDcAlnofen = new AlnofenEntities())
                    {
                        user_functions lUserFunctions;
                        lUserFunctions = lDcAlnofen.user_functions
                    .Where(x => x.code == "ACCN05").First();
                        _policyfunctions.Add(PolicyFunctions.ChangPassword, lUserFunctions.id);

                        lUserFunctions = lDcAlnofen.user_functions
                    .Where(x => x.code == "MAIN90").First();
                        _policyfunctions.Add(PolicyFunctions.CloseServer, lUserFunctions.id);
                    }
                }

                return _policyfunctions;
            }
        }

        /// <summary>
        /// The admin flag wins over the anonymous flag, and both win over the name fields.
        /// Otherwise the result is "lastname, firstname", or whichever part is non-empty; for
        /// example lastname "A" with firstname "B" gives "A, B", and firstname "B" alone gives "B".
        /// </summary>
        public static String GetFullName(users_account pUserAccount)
        {
            StringBuilder lFullName = new StringBuilder();
            if (pUserAccount.isadmin == 1)
            {
                lFullName.Append("Administrator");
                return lFullName.ToString();
            }

            if (pUserAccount.isanonymouse == 1)
            {
                lFullName.Append("Niet aangemeld");
                return lFullName.ToString();
            }

            if (!String.IsNullOrEmpty(pUserAccount.lastname))
            {
                lFullName.Append(pUserAccount.lastname);
            }
            if (!String.IsNullOrEmpty(pUserAccount.firstname))
            {
                // The separator is added only when a last name was already appended, so a lone
                // first name carries no leading comma.
                if (lFullName.Length > 0)
                {
                    lFullName.Append(", ");
                }
                lFullName.Append(pUserAccount.firstname);
            }

            // With both name parts empty, the username is returned unchanged, which may itself be
            // empty or null.
            if (lFullName.Length == 0)
            {
                return pUserAccount.username;
            }

            return lFullName.ToString();
        }

        /// <summary>
        /// Only the id is set; every other column keeps its default until the caller fills it.
        /// </summary>
        public static users_account CreateInitUserAccount()
        {
            return new users_account() { id = Guid.NewGuid() }; 
        }

        /// <summary>
        /// Idempotent seeding on the caller's context: each required row is looked up first and
        /// added only when missing, and SaveChanges runs once at the end, only if something was
        /// added. Running it again on a seeded database changes nothing.
        /// </summary>
        public static void CreateDefaultUsersAndPolicies(AlnofenEntities pDc)
        {
            bool lSaveChanges = false;

            // System policies are matched on issystem and an exact description, so renaming
            // "Admin" in the database causes a second one to be created on the next run.
            user_policy lAdminPolicy = pDc.user_policy.Where(x => x.issystem == 1 && x.description == "Admin")
                .FirstOrDefault();
            if (lAdminPolicy == null)
            {
                lAdminPolicy = new user_policy() { id = Guid.NewGuid(), description = "Admin", issystem = 1 };
                pDc.user_policy.Add(lAdminPolicy);
                lSaveChanges = true;
            }

            user_policy lNonePolicy = pDc.user_policy.Where(x => x.issystem == 1 && x.description == "None")
                .FirstOrDefault();
            if (lNonePolicy == null)
            {
                lNonePolicy = new user_policy() { id = Guid.NewGuid(), description = "None", issystem = 1 };
                pDc.user_policy.Add(lNonePolicy);
                lSaveChanges = true;
            }

            // The admin account is found by its flags rather than by username, so renaming it does
            // not trigger a duplicate.
            users_account lAdminAccount = pDc.users_account.Where(x => x.isadmin == 1 && x.issystem == 1)
                .FirstOrDefault();
            if (lAdminAccount == null)
            {
                lAdminAccount = new users_account() { id = Guid.NewGuid() };
                lAdminAccount.issystem = 1;
                lAdminAccount.isadmin = 1;
                lAdminAccount.username = AdministratorsUsername;
                // VerifyAccount compares the stored password verbatim, so this account matches
                // only a login that passes an empty string.
                lAdminAccount.password = string.Empty;
                // Each of the 24 characters covers one local hour, 0 to 23. All '1' means every
                // hour is permitted by ISLoginAllowed for the plain day fields and by ISVTAllowed
                // for the vt_ fields.
                lAdminAccount.monday = new string('1', 24);
                lAdminAccount.tuesday = new string('1', 24);
                lAdminAccount.wednesday = new string('1', 24);
                lAdminAccount.thursday = new string('1', 24);
                lAdminAccount.friday = new string('1', 24);
                lAdminAccount.saturday = new string('1', 24);
                lAdminAccount.sunday = new string('1', 24);
                lAdminAccount.vt_monday = new string('1', 24);
                lAdminAccount.vt_tuesday = new string('1', 24);
                lAdminAccount.vt_wednesday = new string('1', 24);
                lAdminAccount.vt_thursday = new string('1', 24);
                lAdminAccount.vt_friday = new string('1', 24);
                lAdminAccount.vt_saturday = new string('1', 24);
                lAdminAccount.vt_sunday = new string('1', 24);

                // Links the account through the policy's navigation collection, so the
                // relationship is stored in the same SaveChanges. The policy may be an existing
                // one or the one just added above.
                lAdminPolicy.users_account.Add(lAdminAccount);
                pDc.users_account.Add(lAdminAccount);
                lSaveChanges = true;
            }

            users_account lAnonymouseAccount = pDc.users_account.Where(x => x.isanonymouse == 1 && x.issystem == 1)
                .FirstOrDefault();
            if (lAnonymouseAccount == null)
            {
                lAnonymouseAccount = new users_account() { id = Guid.NewGuid() };
                lAnonymouseAccount.issystem = 1;
                lAnonymouseAccount.isanonymouse = 1;
                lAnonymouseAccount.username = AnonymouseUserName;
                lAnonymouseAccount.password = string.Empty;
                lAnonymouseAccount.monday = new string('1', 24);
                lAnonymouseAccount.tuesday = new string('1', 24);
                lAnonymouseAccount.wednesday = new string('1', 24);
                lAnonymouseAccount.thursday = new string('1', 24);
                lAnonymouseAccount.friday = new string('1', 24);
                lAnonymouseAccount.saturday = new string('1', 24);
                lAnonymouseAccount.sunday = new string('1', 24);
                lAnonymouseAccount.vt_monday = new string('1', 24);
                lAnonymouseAccount.vt_tuesday = new string('1', 24);
                lAnonymouseAccount.vt_wednesday = new string('1', 24);
                lAnonymouseAccount.vt_thursday = new string('1', 24);
                lAnonymouseAccount.vt_friday = new string('1', 24);
                lAnonymouseAccount.vt_saturday = new string('1', 24);
                lAnonymouseAccount.vt_sunday = new string('1', 24);

                lNonePolicy.users_account.Add(lAnonymouseAccount);
                pDc.users_account.Add(lAnonymouseAccount);
                lSaveChanges = true;
            }

            // Creates "DJ 1" through "DJ 3" as non-system policies. Unlike the system ones they
            // are matched on description alone, so an existing row with that name is reused
            // whatever its issystem value.
            for (int i = 1; i <= 3; i++)
            {
                string policyName = string.Format("DJ {0}", i.ToString());
                user_policy p = pDc.user_policy.Where(x => x.description == policyName)
                    .FirstOrDefault();
                if (p == null)
                {
                    p = new user_policy() { id = Guid.NewGuid(), description = policyName, issystem = 0 };
                    pDc.user_policy.Add(p);
                    lSaveChanges = true;
                }
            }

            // These codes are the ones GetPolicyFunctions reads with First, so this seeding must
            // have run before that property is first accessed.
            user_functions lUserFunction = pDc.user_functions.Where(x => x.code == "ACCN05").FirstOrDefault();
            if (lUserFunction == null)
            {
                lUserFunction = new user_functions() { id = Guid.NewGuid(), description = "Wijzigen van persoonlijk wachtwoord toestaan", code = "ACCN05" };
                pDc.user_functions.Add(lUserFunction);
                lSaveChanges = true;
            }

            lUserFunction = pDc.user_functions.Where(x => x.code == "MAIN90").FirstOrDefault();
            if (lUserFunction == null)
            {
                lUserFunction = new user_functions() { id = Guid.NewGuid(), description = "Afsluiten van het programma", code = "MAIN90" };
                pDc.user_functions.Add(lUserFunction);
                lSaveChanges = true;
            }

            // One save covers every policy, account, link and function added above.
            if (lSaveChanges)
            {
                pDc.SaveChanges();
            }
        }

        /// <summary>
        /// Opens its own context and reloads the account by id; First throws if it no longer
        /// exists. It then gets the function id from the cache and returns true when at least one
        /// userpolicy_function row links the account's policy to that function.
        /// </summary>
        public static bool CheckUserOnPolicyFunction(users_account pUserAccount, PolicyFunctions pPolicyFunction)
        {
            using (AlnofenEntities lDc = new AlnofenEntities())
            {
                users_account lUserAccount = lDc.users_account.Where(x => x.id == pUserAccount.id).First();
                Guid lIdFunction = GetPolicyFunctions.Where(x => x.Key == pPolicyFunction).First().Value;
                return lDc.userpolicy_function.Where(x => x.user_policy_id == lUserAccount.user_policy.id &&
                    x.user_functions.id == lIdFunction).Count() > 0;
            }
        }

        /// <summary>
        /// Username and password must both match exactly; the first matching account is returned
        /// through the out parameter. By default anonymous accounts are refused.
        /// </summary>
        public static Boolean VerifyAccount(string pUsername, string pPassword, AlnofenEntities pDc, out users_account pUseraccount,
             Boolean pDenyAnonymous = true)
        {
            pUseraccount = pDc.users_account.Where(x => x.username.Equals(pUsername) && x.password.Equals(pPassword)).FirstOrDefault();
            if (pUseraccount == null) return false;           
            // When the anonymous check fails, the out parameter still holds the found account even
            // though false is returned.
            if (pDenyAnonymous && pUseraccount.isanonymouse != 0) return false;
            return true;
        }

        /// <summary>
        /// Converts the UTC moment to local time, chooses the vt_ mask for the local weekday and
        /// reads the character at the local hour. For example, a local Tuesday at 14:xx reads
        /// vt_tuesday[14]. A mask shorter than hour + 1 characters throws IndexOutOfRangeException.
        /// </summary>
        public static Boolean ISVTAllowed(users_account pUserAccount, DateTime pHourUtc)
        {
            DateTime lDateLocal = pHourUtc.ToLocalTime();
            switch (lDateLocal.DayOfWeek)
            {
                case DayOfWeek.Friday:
                    return pUserAccount.vt_friday[lDateLocal.Hour] =='1' ? true : false;
                case DayOfWeek.Monday:
                    return pUserAccount.vt_monday[lDateLocal.Hour] == '1' ? true : false;
                case DayOfWeek.Saturday:
                    return pUserAccount.vt_saturday[lDateLocal.Hour] == '1' ? true : false;
                case DayOfWeek.Sunday:
                    return pUserAccount.vt_sunday[lDateLocal.Hour] == '1' ? true : false;
                case DayOfWeek.Thursday:
                    return pUserAccount.vt_thursday[lDateLocal.Hour] == '1' ? true : false;
                case DayOfWeek.Tuesday:
                    return pUserAccount.vt_tuesday[lDateLocal.Hour] == '1' ? true : false;
                case DayOfWeek.Wednesday:
                    return pUserAccount.vt_wednesday[lDateLocal.Hour] == '1' ? true : false;
            }
            // Reached only for a DayOfWeek value outside the seven named days, because every named
            // day has a case above.
            return false;
        }

        /// <summary>
        /// Same lookup as ISVTAllowed, but it reads the plain weekday masks that govern login.
        /// </summary>
        public static Boolean ISLoginAllowed(users_account pUserAccount, DateTime CurrentTimeUtc)
        {
            DateTime lDateLocal = CurrentTimeUtc.ToLocalTime();
            switch (lDateLocal.DayOfWeek)
            {
                case DayOfWeek.Friday:
                    return pUserAccount.friday[lDateLocal.Hour] == '1' ? true : false;
                case DayOfWeek.Monday:
                    return pUserAccount.monday[lDateLocal.Hour] == '1' ? true : false;
                case DayOfWeek.Saturday:
                    return pUserAccount.saturday[lDateLocal.Hour] == '1' ? true : false;
                case DayOfWeek.Sunday:
                    return pUserAccount.sunday[lDateLocal.Hour] == '1' ? true : false;
                case DayOfWeek.Thursday:
                    return pUserAccount.thursday[lDateLocal.Hour] == '1' ? true : false;
                case DayOfWeek.Tuesday:
                    return pUserAccount.tuesday[lDateLocal.Hour] == '1' ? true : false;
                case DayOfWeek.Wednesday:
                    return pUserAccount.wednesday[lDateLocal.Hour] == '1' ? true : false;
            }
            return false;
        }
    }
}
