/*
 * Static helpers that keep the chosen special power, the spell count and the gold count in
 * SPlayerPrefs under the keys specialpower, spells and gold. Every setter saves after writing.
 */
using UnityEngine;

public class Preferences : MonoBehaviour {

public static void SetSpecialPower(int numOfPower)
{
    SPlayerPrefs.SetInt("specialpower", numOfPower);
    SPlayerPrefs.Save();
}

public static int GetSpecialPower ()
{
   return SPlayerPrefs.GetInt ("specialpower");
}

public static void AddSpell (int spells)
{
    int val = SPlayerPrefs.GetInt ("spells");
    SPlayerPrefs.SetInt ("spells", val + spells);
    SPlayerPrefs.Save ();
}

public static int GetSpells ()
{
    return SPlayerPrefs.GetInt ("spells");
}

/// <summary>
/// Removal is all or nothing: with 5 spells, removing 8 leaves 5, while removing 3 leaves 2. Save
/// still runs when nothing changed.
/// </summary>
public static void RemoveSpells (int spells)
{
    int val = SPlayerPrefs.GetInt ("spells");

    if (val - spells >= 0)
    {
        SPlayerPrefs.SetInt ("spells", val - spells);
    }

    SPlayerPrefs.Save ();
}

public static void AddGold (int gold)
{
    int val = SPlayerPrefs.GetInt ("gold");

    SPlayerPrefs.SetInt ("gold", val + gold);

    SPlayerPrefs.Save ();
}

public static int GetGold ()
{
    return SPlayerPrefs.GetInt ("gold");
}

/// <summary>
/// Same all-or-nothing rule as RemoveSpells: a gold balance never goes below zero through this
/// method.
/// </summary>
public static void RemoveGold (int gold)
{
    int val = SPlayerPrefs.GetInt ("gold");

    if (val - gold >= 0)
    {
        SPlayerPrefs.SetInt ("gold", val - gold);
    }

    SPlayerPrefs.Save ();
}

}
