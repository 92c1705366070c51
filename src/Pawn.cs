using UnityEngine;

public class Pawn : MonoBehaviour
{
    /// <summary>
    /// State Machine that deals with it's own logic
    /// </summary>
    protected StateMachine stateMachine;

    /// <summary>
    /// This pawn's current health
    /// </summary>
    public int health;

    /// <summary>
    /// This pawn's max health
    /// </summary>
    public int maxHealth;

    public bool bGodMode;

    protected State defaultState;

    protected State deathState;

    /// <summary>
    /// Subclasses must set defaultState and deathState before calling base.Awake, or the default
    /// state is never entered.
    /// </summary>
    protected virtual void Awake()
    {
        stateMachine = new StateMachine(this);
        // Health always starts full, taken from maxHealth as it stands at Awake.
        health = maxHealth;

        if (defaultState != null)
        {
            stateMachine.ChangeState(defaultState);
        }
    }

    /// <summary>
    /// Deals with everything that happens when taking damage
    /// </summary>
    /// <param name="dmg">the damage to deal</param>
    public virtual void TakeDamage(int dmg)
    {
        // God mode ignores every call, including negative values that would otherwise raise
        // health.
        if (bGodMode)
            return;

        health -= dmg;

        // Compares state types so that further lethal hits do not enter the death state again.
        if (health <= 0
            && deathState != null
            && stateMachine.currentState.GetType() != deathState.GetType())
        {
            stateMachine.ChangeState(deathState);
        }
    }
}
