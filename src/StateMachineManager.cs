/// <summary>
/// Updates every registered state machine once per MasterController update.
/// </summary>
public class StateMachineManager
{
    /// <summary>
    /// Updates run only while this MasterController raises OnUpdate.
    /// </summary>
    public StateMachineManager(MasterController owner)
    {
        owner.OnUpdate += Update;
    }

    void Update()
    {
        // Count is read on every pass, so a machine registered during this loop is updated in the
        // same pass. Null entries are skipped.
        for (int i = 0; i < GameInfo.stateMachines.Count; ++i)
        {
            if (GameInfo.stateMachines[i] != null)
                GameInfo.stateMachines[i].Update();
        }
    }

    public static void RegisterStateMachine(StateMachine stateMachine)
    {
        GameInfo.stateMachines.Add(stateMachine);
    }

    public static void UnregisterStateMachine(StateMachine stateMachine)
    {
        // List.Remove drops only the first occurrence of a machine that was registered twice.
        GameInfo.stateMachines.Remove(stateMachine);
    }
}
