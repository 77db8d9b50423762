/*
 * Receivers for messages sent by name from movement events: they log text, set the yaw, walk a
 * navigation agent to a target, or show an object for a while. The coroutines cast their argument
 * straight to GameObject, so a target of any other type fails at the cast.
 */
using UnityEngine;
using System.Collections;
using SWS;

public class MessageReceiver : MonoBehaviour {

    void MyMethod() {
        // invoked with SendMessage by any operation or event
    }

    void PrintText(string text) {
        Debug.Log(text);
    }

    /// <summary>
    /// Only the y Euler angle changes; x and z are kept as they are.
    /// </summary>
    void RotateSprite(float newRot) {
        Vector3 newRotation = transform.eulerAngles;
        newRotation.y = newRot;
        transform.eulerAngles = newRotation;
    }

    IEnumerator SetDestination(Object target) {
        var agent = GetComponent<UnityEngine.AI.NavMeshAgent>();
        var myMove = GetComponent<navMove>();
        var tar = (GameObject)target;
        myMove.Pause(false);
        myMove.ChangeSpeed(4);
        // send the agent to the target, wait until path calculated
        agent.SetDestination(tar.transform.position);
        while (agent.pathPending)
            yield return null;

        // wait till the agent has reached the target
        var remain = agent.remainingDistance;
        // Remaining distance reads as Infinity until it is known, so the loop also waits for a
        // complete path that ends within the stopping distance.
        while (remain == Mathf.Infinity || ((remain - agent.stoppingDistance > Mathf.Epsilon ||
            agent.pathStatus != UnityEngine.AI.NavMeshPathStatus.PathComplete)))
        {
            remain = agent.remainingDistance;
            yield return null;
        }

        yield return new WaitForSeconds(4);
        myMove.ChangeSpeed(1.5f);
        myMove.Resume();
    }

    IEnumerator ActivateForTime(Object target) {
        var tar = (GameObject)target;
        tar.SetActive(true);
        yield return new WaitForSeconds(6);
        tar.SetActive(false);
    }

}
