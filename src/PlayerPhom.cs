/*
 * A Phom player on PlayerBase, constructible with or without user info.
 */
using UnityEngine;

public class PlayerPhom : PlayerBase {

	public PlayerPhom(ESide side, UserInfo info):base(side, info){
	}

	public PlayerPhom(ESide side):base(side, null){
		currentSide = side;
	}
}
