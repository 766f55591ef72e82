/*
 * Concrete ScatterIcon that adds nothing; all state and behaviour come from the base class.
 */
using UnityEngine;
using WelriMex.Logic;

public class ScatterDeathIcon : ScatterIcon 
{

}
