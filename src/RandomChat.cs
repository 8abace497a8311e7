/*
 * Runs a lobby chat loop: after a two-second pause it picks a random holder from chatobject, plays
 * that holder's lines alternately in its boy and girl text boxes, then hands control back to the
 * lobby instance's Start to pick again. The lobby instance does the picking, while each chosen
 * instance supplies its own lines, limit and counter. A pick equal to the previous one skips the
 * dialogue and goes straight back to the restart.
 */
using System;
using UnityScript.Lang;
using System.Collections;
using System.Collections.Generic;
using Boo.Lang;
using UnityEngine;
using UnityEngine.SocialPlatforms;

[Serializable]
public class RandomChat : MonoBehaviour
{
    public string[] chattext01;
    public int chat01limit = 4;
    public int chatrange = 3;
    public int rotationnumber;
    public int addnum;
    public GameObject lobbyrandomchat;
    public GameObject boychatbox;
    public GameObject girlchatbox;
    public GameObject[] chatobject;
    private RandomChat randomchat;
    public bool ChatControl;
    public int repeatednumber;
    public virtual IEnumerator Start()
    {
        boychatbox.guiText.text = string.Empty;
        girlchatbox.guiText.text = string.Empty;
        yield return new WaitForSeconds(2);
        if (ChatControl) StartCoroutine(RotationChat());
    }
    public virtual IEnumerator RotationChat()
    {
        // Integer Range excludes the maximum, so chatrange 3 yields 0, 1 or 2.
        rotationnumber = UnityEngine.Random.Range(0, chatrange);
        yield return null;
        StartCoroutine(ChatObject());
    }
    public virtual IEnumerator ChatObject()
    {
        // repeatednumber starts at 0, so a first pick of 0 also counts as a repeat and only
        // restarts the two-second wait.
        if (rotationnumber == repeatednumber)
        {
            Debug.Log("Same Dialogue");
            Reset();
            yield break;
        }
        yield return null;
        randomchat = chatobject[rotationnumber].GetComponent("RandomChat") as RandomChat;
        StartCoroutine(randomchat.Chat01());
        repeatednumber = rotationnumber;
    }
    public virtual IEnumerator Chat01()
    {
        while (true)
        {
            boychatbox.guiText.text = chattext01[addnum];
            yield return new WaitForSeconds(3);
            boychatbox.guiText.text = string.Empty;
            ++addnum;
            girlchatbox.guiText.text = chattext01[addnum];
            yield return new WaitForSeconds(3);
            girlchatbox.guiText.text = string.Empty;
            ++addnum;
            // Each pass consumes two lines: with chat01limit 4, addnum reaches 2 and loops, then
            // reaches 4 and stops.
            if (addnum > chat01limit - 1)
            {
                Reset();
                yield break;
            }
        }
    }
    public virtual void Reset()
    {
        addnum = 0;
        randomchat = lobbyrandomchat.GetComponent("RandomChat") as RandomChat;
        StartCoroutine(randomchat.Start());
    }
    public virtual void Main()
    {

    }
}
