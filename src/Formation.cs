using UnityEngine;
public enum eArmy { DWARF, GOBLIN}
/// <summary>
/// Unity serializes enums as integers, so append new shapes, never reorder.
/// </summary>
public enum FormationType
{
    GATHER,
    ROW,
    COLUMN,
    SQUARE,
    SPEAR,
    PIGSHEAD
}
