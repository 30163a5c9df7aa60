/*
 * Loads the Intro scene as soon as this component starts, through a small state machine. Start
 * enters ExitState, whose Enter calls SceneManager.LoadScene("Intro"). SwitchState calls Exit on
 * the outgoing state before Enter on the new one. Update forwards each frame to the static current
 * state.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class SetupUI : MonoBehaviour {
    private static SetupState currentState;

    private void Start() {
        SwitchState(new ExitState());
    }

    private void Update() {
        currentState.Update();
    }

    private static void SwitchState(SetupState newState) {
        if (currentState != null) {
            currentState.Exit();
        }

        currentState = newState;

        if (currentState != null) {
            currentState.Enter();
        }
    }

    private abstract class SetupState {
        public abstract void Enter();
        public abstract void Exit();
        public abstract void Update();
    }

    private class ExitState : SetupState {
        public override void Enter() {
            SceneManager.LoadScene("Intro");
        }

        public override void Exit() { }

        public override void Update() { }
    }
}
