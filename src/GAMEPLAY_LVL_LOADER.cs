/*
 * Activates the assigned event_system object seven seconds after this component starts, using a
 * coroutine.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class GAMEPLAY_LVL_LOADER : MonoBehaviour
{
    public GameObject event_system;

    void Start(){
        StartCoroutine(EnableEventSystemAfter(7.0f));
    }

    IEnumerator EnableEventSystemAfter(float waitTime){
        // WaitForSeconds counts scaled time, so a Time.timeScale of zero holds the activation back
        // until time resumes.
        yield return new WaitForSeconds(waitTime);
        event_system.SetActive(true);
    }

    void Update()
    {
       
    }
}
