/*
 * Follows the player's position every frame, freezes its animator while GameManager reports a
 * pause, and fires left or right fly triggers on the player's strafe events.
 */
using UnityEngine;

public class KrishnaSinghamFollower : MonoBehaviour {

    public Animator animator;

    void OnEnable() {
        // Subscribed on enable and removed on disable, so a disabled follower gets no strafe
        // calls.
        PlayerController.instance.FlyStrafe += FlyStrafe;
    }

    void OnDisable() {
        PlayerController.instance.FlyStrafe -= FlyStrafe;
    }

    void Start() {
    }

    // Update is called once per frame
    void Update() {

        this.transform.position = PlayerController.instance.transform.position;

        if (GameManager.instance._gamePaused) {
            animator.speed = 0;
        }
        else
            animator.speed = 1;
    }

    public void FlyStrafe(bool right) {
        if (right) {
            animator.SetTrigger("FlyRight");
        }
        else {
            animator.SetTrigger("FlyLeft");
        }
    }
}
