/*
 * Ten named on-screen touch zones and controls, from navigator to knifeThrow.
 */
using UnityEngine;


public enum TouchPosition
{
	navigator,
	aiming,
	left,
	right,
	weaponChange,
	combatMode,
	sneakMode,
	RunSprintWalk,
	rightBottom,
	knifeThrow
}
