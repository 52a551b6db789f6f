/*
 * Tests three save-side rules. Currency counts ignore a removal that would go below zero, and they
 * keep their values across an engine reset. SecureInt stores a shifted number but reports and
 * combines the true values. SerializableDictionary round-trips through JsonUtility as two parallel
 * arrays.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

public class SaveRulesTests : GameTest {
	[Fact]
	public void CurrencyIsSavedAndARemovalBelowZeroIsIgnored() {
		Preferences.AddSpell(5);
		Preferences.AddGold(10);
		// Removing 7 of 5 spells and 15 of 10 gold would both go negative, so the asserts expect
		// both counts to stay where they were.
		Preferences.RemoveSpells(7);
		Preferences.RemoveGold(15);
		Assert.Equal(5, Preferences.GetSpells());
		Assert.Equal(10, Preferences.GetGold());
		// These removals fit, so spells become 5 - 5 + 3 = 3 and gold 10 - 4 = 6, and the totals
		// are expected to survive Engine.Reset.
		Preferences.RemoveSpells(5);
		Preferences.RemoveGold(4);
		Preferences.AddSpell(3);
		Engine.Reset();
		Assert.Equal(3, Preferences.GetSpells());
		Assert.Equal(6, Preferences.GetGold());
	}

	[Fact]
	public void SecureIntKeepsTheNumberShiftedAndItsOperatorsLeaveOperandsUnchanged() {
		// Fixes the UnityEngine.Random seed so every run is the same; the next assert reads the
		// private field value by reflection and expects it to differ from the 5 passed in.
		Random.InitState(7);
		var a = new SecureInt(5);
		var b = new SecureInt(3);
		Assert.NotEqual(5, (int)typeof(SecureInt).GetField("value", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(a));
		Assert.Equal(8, (a + b).GetValue());
		Assert.Equal(2, (a - b).GetValue());
		// c starts from a and goes 5 + 1 = 6, then 6 - 2 = 4; the final asserts expect a and b to
		// keep 5 and 3.
		var c = a;
		c++;
		Assert.Equal(6, c.GetValue());
		c--;
		c--;
		Assert.Equal("4", c.ToString());
		Assert.Equal(5, a.GetValue());
		Assert.Equal(3, b.GetValue());
	}

	[Fact]
	public void SerializableDictionaryRoundTripsThroughJsonAndADuplicateKeyKeepsItsLastValue() {
		var levels = new SerializableDictionary<string, int> { ["shield"] = 2, ["restore"] = 5 };
		var back = JsonUtility.FromJson<SerializableDictionary<string, int>>(JsonUtility.ToJson(levels));
		Assert.Equal(levels, back);
		// The JSON holds parallel m_keys and m_values arrays; the repeated key "a" is expected to
		// end with its later value 2.
		var twice = JsonUtility.FromJson<SerializableDictionary<string, int>>("{\"m_keys\":[\"a\",\"a\"],\"m_values\":[1,2]}");
		Assert.Equal(new Dictionary<string, int> { ["a"] = 2 }, twice);
		// With fewer values than keys, the result is expected to be empty rather than partly
		// filled.
		Assert.Empty(JsonUtility.FromJson<SerializableDictionary<string, int>>("{\"m_keys\":[\"a\"],\"m_values\":[]}"));
	}
}
