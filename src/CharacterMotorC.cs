/*
 * Declares two serializable enums: character movement states and jump movement-transfer modes,
 * with explicit values.
 */
using UnityEngine;
using System;


[Serializable]
public enum CharacterState{
	Idle = 0, 
	Walking = 1, 
	Trotting = 2, 
	Running = 3, 
	Jumping = 4, 
}
[Serializable]
public enum MovementTransferOnJump{
	None = 0,
	InitTransfer = 1,
	PermaTransfer = 2,
	PermaLocked = 3,
}
