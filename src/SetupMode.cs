/// <summary>
/// Setup steps; account data, registering and bankroll sync each have start, waiting and done
/// values.
/// </summary>
enum SetupMode
{
    testingConnection,
    promptNoConnection,
    startGettingAccountData,
    waitingForAccountData,
    doneGettingAccountData,
    startRegistering,
    waitingForRegistering,
    doneRegistering,
    startSyncBankroll,
    waitingSyncBankroll,
    doneSyncBankroll,
    start
}
