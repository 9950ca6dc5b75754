/*
 * A unit's state, run by its StateMachine: SetState hands it the machine and enters it.
 */
namespace BeatEmUpTemplate2D
{
    public abstract class State
    {
        public StateMachine stateMachine;

        public abstract void Enter();
    }
}
