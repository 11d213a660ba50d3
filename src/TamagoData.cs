/*
 * Saved counters for the egg walk: remaining steps start at 100, and the arrays hold per-egg and
 * per-monster counts indexed by number.
 */
using UnityEngine;

public class TamagoData
{
	public float walkLimit = 100;
	public int gotGold;
	public int[] tamagoGotList = new int[100];
	public int[] monsterGotList = new int[200];
	public int[] firstPlayNumberList = new int[20];
	public int totalGotTamagoCount;
	public int nowGotTamago;
	public int nowGotMonster;
	public int reviewBoolInt = 0;
}
