/*
 * Inspector attribute that takes a display name in its constructor.
 */
using UnityEngine;

//检视面板显示的中文名
public class CNNameAttribute : PropertyAttribute
{
    public CNNameAttribute(string name) { }
}
