using UnityEngine;

public class InjureIDOfEnemy : MonoBehaviour
{
    /// <summary>
    /// Type of injury an enemy deals: 0 sword, 1 trap, 2 poison.
    /// </summary>
    public int TypeOfInjure; //0 - sword 1- trap 2- poison etc
}
