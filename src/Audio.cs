/*
 * Names of music and sound effect clips, valued from zero upward in declaration order.
 */
using UnityEngine;

public enum Audio {
	BgmGame,
	BgmTitle,
	SeAllButton,
	SeDeath,
	SeBestScore,
	SeDailyBest,
	BgmGame2,
	BgmGame3,
	SeLine,
	NewSeBigShadow1,
	NewSeBigShadow2,
	NewSeGasaGasa,
	SeFrog,
	SeBackRain,
	SeBackJungle,
}
