/*
 * Three colour themes, valued zero to two in declaration order.
 */
using UnityEngine;

public enum Theme
{
	Blue,
	Green,
	Red,
}
