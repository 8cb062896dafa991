/*
 * Handler shape passing the users_account that became the current one.
 */
using Alnofen.DataModel;

namespace JalleRio.Alnofen.CarmenSystem.Modules.Server2.Data;

public delegate void CurrentUserChangedDelegate(object sender, users_account pNewAccount);
