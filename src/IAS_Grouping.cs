/*
 * Serializable pair of a screen ID and a list of slot ID strings; the list starts empty, not null.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class IAS_Grouping
{
	int _ScreenID;
	List<string> _SlotIDs = new List<string>();

	public int ScreenID
	{
		get
		{
			return _ScreenID;
		}
		set
		{
			_ScreenID = value;
		}
	}

	public List<string> SlotIDs
	{
		get
		{
			return _SlotIDs;
		}
		set
		{
			_SlotIDs = value;
		}
	}
} // IAS_Grouping
