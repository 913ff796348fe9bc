/*
 * Moves one reel column: Quay tweens it linearly from local y 1450 + kc back to its current
 * position over time seconds after delay.
 */
using Sfs2X.Core;
using UnityEngine;

public class PokerColumn : MonoBehaviour {
    public int index;

    private float time;

    private MiniPokerView gp;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void Quay(MiniPokerView gp, int kc, float time, float delay)
    {
        this.time = time;
        this.gp = gp;
        iTween.MoveFrom(gameObject, iTween.Hash("y", 1450 + kc, "time", time, "delay", delay, "islocal", true
            , "easetype", iTween.EaseType.linear));
    }
}
