/*
 * Holds a heading label and a grid object that reward rows are added under.
 */
using UnityEngine;

public class ChildContent : MonoBehaviour
{

    public UILabel top;
    public GameObject childGrid;
}
