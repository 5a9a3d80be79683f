using UnityEngine;
public enum eArmy { DWARF, GOBLIN}
public enum FormationType
{
    GATHER,
    ROW,
    COLUMN,
    SQUARE,
    SPEAR,
    PIGSHEAD
}

public class Formation : MonoBehaviour
{
    public Rigidbody2D rb;
    public Selector selector;

    /// <summary>
    /// Replaces any rb set in the Inspector with this GameObject's Rigidbody2D, or null if there is
    /// none.
    /// </summary>
    void Start() => rb = GetComponent<Rigidbody2D>();
}
