/*
 * Checks the account rules of UsersAccountBE on an installed station. It covers which installed
 * accounts verify, how a day's hour string gates login, and how a policy's function rows grant
 * rights. The policy check also sees a function row that was added and saved in a separate
 * context.
 */
using System;
using System.Linq;
using Alnofen.DataModel;
using JalleRio.Alnofen.CarmenSystem.BusinessEntities;
using Xunit;

namespace Carmen.Tests;

/// <summary>
/// User accounts: the installed accounts, their hours and the policy functions.
/// </summary>
[Collection("Station")]
public class UsersTests
{
    [Fact]
    [Trait("Category", "Database")]
    public void Accounts_are_allowed_by_their_hours_and_their_policys_functions()
    {
        using (var station = new TestStation())
        {
            station.Install();
            users_account admin;
            using (var dc = new AlnofenEntities())
            {
                // After installation the administrator account verifies with an empty password.
                Assert.True(UsersAccountBE.VerifyAccount(UsersAccountBE.AdministratorsUsername, "", dc, out admin));
                Assert.Equal("Administrator", UsersAccountBE.GetFullName(admin));
                // The anonymous account is refused by default but accepted when the last argument
                // is false.
                Assert.False(UsersAccountBE.VerifyAccount(UsersAccountBE.AnonymouseUserName, "", dc, out _));
                Assert.True(UsersAccountBE.VerifyAccount(UsersAccountBE.AnonymouseUserName, "", dc, out _, false));

                // A Monday at local 10:00, passed in UTC.
                DateTime mondayTenUtc = new DateTime(2026, 12, 14, 10, 0, 0, DateTimeKind.Local).ToUniversalTime();
                // One character per hour, 24 in all, with only index 10 set to '0'. The asserts
                // expect 09:00 to be allowed (index 9 is '1') and 10:00 to be refused (index 10 is
                // '0').
                admin.monday = new string('1', 10) + "0" + new string('1', 13);
                Assert.True(UsersAccountBE.ISLoginAllowed(admin, mondayTenUtc.AddHours(-1)));
                Assert.False(UsersAccountBE.ISLoginAllowed(admin, mondayTenUtc));
            }

            // Before the function row exists, the administrator's policy does not grant
            // CloseServer.
            Assert.False(UsersAccountBE.CheckUserOnPolicyFunction(admin, UsersAccountBE.PolicyFunctions.CloseServer));
            using (var dc = new AlnofenEntities())
            {
                var policy = dc.users_account.Single(a => a.id == admin.id).user_policy;
                // Linking the user_functions row with code MAIN90 to the account's policy makes
                // CloseServer pass below, while ChangPassword stays refused.
                dc.userpolicy_function.Add(new userpolicy_function { id = Guid.NewGuid(), user_policy = policy, user_functions = dc.user_functions.Single(f => f.code == "MAIN90") });
                dc.SaveChanges();
            }
            Assert.True(UsersAccountBE.CheckUserOnPolicyFunction(admin, UsersAccountBE.PolicyFunctions.CloseServer));
            Assert.False(UsersAccountBE.CheckUserOnPolicyFunction(admin, UsersAccountBE.PolicyFunctions.ChangPassword));
        }
    }
}
