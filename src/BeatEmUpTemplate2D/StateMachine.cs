/*
 * Holds the unit's settings and its current state; SetState replaces the state and enters the new
 * one.
 */
using UnityEngine;

namespace BeatEmUpTemplate2D
{
    public class StateMachine : MonoBehaviour
    {
        [HideInInspector] public UnitSettings settings;
        public State currentState;

        void Awake()
        {
            settings = GetComponent<UnitSettings>();
        }

        public void SetState(State state)
        {
            currentState = state;
            state.stateMachine = this;
            state.Enter();
        }
    }
}
