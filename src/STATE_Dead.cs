/// <summary>
/// The player's death state: entering it shows the death menu.
/// </summary>
public class STATE_Dead : State
{
    public override void OnStateEnter(object owner)
    {
        base.OnStateEnter(owner);
        MenuManager.ShowDeathMenu();
    }
}
