/*
 * Holds inspector-set data for one playable character: store item id, text, price and multipliers.
 */
using System;
using UnityEngine;

[Serializable]
public class Character : MonoBehaviour
{
	public string itemId;
	public string name;
	public string description;
	public bool buyable;
	public string price = "0";
	public int goldMultiplier = 1;
	public int scoreMultiplier = 1;
	public int sequence;
}
