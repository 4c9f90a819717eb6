/*
 * Enums naming dialog ids, dialog types and incentive types with explicit values.
 */
using UnityEngine;
using UnityEngine.UI;

public enum DialogId
{
    Initialize = 1,
}

public enum DialogIfType
{
    VersionUp = 1,
    Stage = 2,

}

public enum DialogIncentiveType
{
    Test = 1,
}
