/*
 * Holds one pending achievement event count per slot, marked serializable so JsonUtility can store
 * it.
 */
using System;

[Serializable]
public class SerializedEventsForAchievements {

	public int[] registredEvents;
}
